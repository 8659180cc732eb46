using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Helpers of the menu screen tests.
public static class Screens
{
	// Harness.Menu with the player's server state set up before the login (past the 7-day gift unless set).
	public static Player Login(Action<Player> setup)
	{
		Player p = GameServer.NewPlayer(SystemInfo.deviceUniqueIdentifier, DefineIDs.LOGIN_TYPE_GUEST, GameServer.Now());
		p.tutorialId = -1;
		p.chooseAvatar = true;
		p.loginDays = 7;
		setup(p);
		GameLoop.instance.gameSettings.isFirstLoginGame = false;
		GameLoop.instance.SaveSettings();
		Harness.Boot();
		Assert.True(EngineLoop.RunUntil(() => State == MenuDef.MENUSTATE.MAINMENU_WORLDMAP, 10f));
		EngineLoop.RunFor(1f);
		return p;
	}

	public static MenuDef.MENUSTATE State
	{
		get { return MenuMng.Instance.getState(); }
	}

	public static void Click(int id)
	{
		MenuMng.Instance.OnClick(id, -1);
		EngineLoop.RunFor(1f);
	}
}

public class MenuScreenTests
{
	public MenuScreenTests() { Harness.Fresh(); }

	// J18: a day whose two free gifts are scratched; buying opens one more, scratching it shows it, and the
	// next opening costs the price the button shows.
	[Fact]
	public void DailyGiftBoardBuysScratchesAndSavesTheBoard()
	{
		Player p = Screens.Login(q => { q.lastLoginDay = GameServer.Now() / 86400; q.dailyGiftGot.AddRange(new[] { 0, 1 }); });
		Screens.Click((int)MenuMng.BUTTONID.STROLL_EVENT);
		Assert.Equal(MenuDef.MENUSTATE.POPUP_DAILYGIFT, Screens.State);
		Screens.Click((int)MenuDef.BUTTONID.NEXT);
		Assert.Equal(new[] { 18, 18, 3 }, new[] { p.Diamonds, GameInstance.mainPlayerInfo.creditInfos.getCoin(), GameInstance.dailyGift.dailyGiftsUserGot.Length });
		Assert.Equal(DefineIDs.INBOX_REASON_DAILYGIFT, p.inbox.Single().reason);
		Screens.Click((int)MenuDef.BUTTONID.DAILYGIFT_DUST_3);
		Assert.Equal(MenuDef.MENUSTATE.POPUP_DAILYGIFTSCRATCH, Screens.State);
		Screens.Click((int)MenuDef.BUTTONID.NEXT);
		Assert.Equal(new[] { 3, 2 }, new[] { GameInstance.dailyGift.countOpen, GameInstance.dailyGift.giftPosSelect[2] });
		Screens.Click((int)MenuDef.BUTTONID.NEXT);
		Assert.Equal(new[] { 16, 16, 2 }, new[] { p.Diamonds, GameInstance.mainPlayerInfo.creditInfos.getCoin(), p.inbox.Count });
		DailyGift board = GameInstance.dailyGift;
		GameLoop.instance.LoadDailyGiftInfo();
		Assert.Equal(board.giftPosRandom, GameInstance.dailyGift.giftPosRandom);
		Assert.Equal(board.giftPosSelect, GameInstance.dailyGift.giftPosSelect);
	}

	// J19: on the third login day the week gift opens by itself, marks days 1-3 claimed and lists each day's rewards.
	[Fact]
	public void WeekGiftOpensOnANewDayWithTheClaimedDaysAndEachDaysRewards()
	{
		Player p = Screens.Login(q => q.loginDays = 2);
		Assert.Equal(MenuDef.MENUSTATE.POPUP_WEEKGIFT, Screens.State);
		EngineLoop.RunFor(1f);
		Transform days = GameObject.Find("UI Root").transform.Find("PopUp/WeekGift/Info/Days");
		Assert.Equal(new[] { true, true, true, false, false, false, false }, Enumerable.Range(1, 7).Select(d => days.Find("Day" + d + "/Claim").gameObject.activeSelf));
		Assert.Equal(Enumerable.Range(1, 6).Select(d => GameCore.Instance.starter7Days.getGiftElem(d).listItem.Length), Enumerable.Range(1, 6).Select(d => days.Find("Day" + d + "/Grid").childCount));
		Assert.Equal(GameCore.Instance.starter7Days.getGiftElem(3).listItem.Length, p.inbox.Count(m => m.reason == DefineIDs.INBOX_REASON_STARTER_LOGIN_7_DAYS));
	}

	[Fact]
	public void Scratch()
	{
		Player p = Screens.Login(q => { q.lastLoginDay = GameServer.Now() / 86400; q.dailyGiftGot.AddRange(new[] { 0, 1 }); });
		Console.WriteLine("DG countOpen=" + GameInstance.dailyGift.countOpen + " got=" + GameInstance.dailyGift.dailyGiftsUserGot.Length + " inbox=" + p.inbox.Count + " state=" + Screens.State);
		Screens.Click((int)MenuMng.BUTTONID.STROLL_EVENT);
		Console.WriteLine("STATE " + Screens.State);
		Screens.Click(1);
		Console.WriteLine("STATE " + Screens.State + " dia=" + p.Diamonds + " inbox=" + p.inbox.Count + " got=" + GameInstance.dailyGift.dailyGiftsUserGot.Length + " countOpen=" + GameInstance.dailyGift.countOpen);
		Screens.Click(174);
		Console.WriteLine("STATE " + Screens.State);
		Screens.Click(1);
		Console.WriteLine("STATE " + Screens.State + " countOpen=" + GameInstance.dailyGift.countOpen);
	}
}
