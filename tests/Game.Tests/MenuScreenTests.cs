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

	// J20: the first visit asks the rewards table, then lists every achievement; a count reaching a level's total
	// unlocks it on the server, mails its reward and shows the unlock popup.
	[Fact]
	public void AchievementsListAfterAskingTheRewardsAndAnUnlockShowsItsPopup()
	{
		Player p = Screens.Login(q => q.achiCount[Achievement.FIRE_TURRETS] = 4);
		Screens.Click((int)MenuMng.BUTTONID.STROLL_ACHIEVEMENT);
		Assert.Equal(MenuDef.MENUSTATE.ACHIEVEMENT, Screens.State);
		Assert.NotNull(GameInstance.AchievementRewardDatas);
		Assert.Equal(p.achiLevel.Length, GameObject.Find("UI Root").transform.Find("PopUp/Achievement/AchievementList/Achievements/ScrollView/UIGrid").childCount);
		GameInstance.httpInst.SendUpdateAchievement(Achievement.FIRE_TURRETS, 1);
		EngineLoop.RunFor(1f);
		Assert.Equal(2, p.achiLevel[Achievement.FIRE_TURRETS]);
		Assert.Contains(p.inbox, m => m.reason == DefineIDs.INBOX_REASON_ACHIEVEMENT);
		Assert.Equal(2, GameInstance.mainPlayerInfo.achievements.getLevelOfAchi(Achievement.FIRE_TURRETS));
		Transform popup = GameObject.Find("UI Root").transform.Find("MessageBoxManager/Achievement");
		Assert.True(popup.gameObject.activeSelf);
		Assert.Equal(TextResource.Instance.GetAchievementText(Achievement.Create(Achievement.FIRE_TURRETS, 1, 5).m_textid_name), popup.Find("Title").GetComponent<UILabel>().text);
	}

	// J21: a done mission pays its rewards at once; skipping one not done costs diamonds and mails its rewards.
	[Fact]
	public void MissionsCompleteADoneOneAndSkipAnotherForDiamonds()
	{
		Player p = Screens.Login(q => { q.missions.RemoveRange(2, q.missions.Count - 2); q.missions[0].crtQuantity = 1; q.missions[0].isActive = true; });
		Screens.Click((int)MenuMng.BUTTONID.STROLL_MISSION);
		Assert.Equal(MenuDef.MENUSTATE.POPUP_MISSION, Screens.State);
		Screens.Click((int)MenuDef.BUTTONID.MISSION_DONE1);
		Assert.Equal(new[] { 600, 600, 22, 22, 1 }, new[] { p.star, GameInstance.mainPlayerInfo.star, p.Diamonds, GameInstance.mainPlayerInfo.creditInfos.getCoin(), p.missions[0].difficulty });
		Screens.Click((int)MenuDef.BUTTONID.MISSION_SKIP2);
		Screens.Click(MenuMng._MESSAGEBOX_YES);
		Assert.Equal(new[] { 17, 17 }, new[] { p.Diamonds, GameInstance.mainPlayerInfo.creditInfos.getCoin() });
		Assert.Equal(3, p.inbox.Count(m => m.reason == DefineIDs.INBOX_REASON_MISSION));
		Assert.Equal(1, p.missions[1].difficulty);
	}

	// J22: clicking a mail's row collects its attachment and removes the row; get all collects the rest.
	[Fact]
	public void MailboxCollectsOneMailThenAllTheRest()
	{
		int gun = GameServer.Items().listItem.First(c => c.m_type == DefineIDs.ITEM_TYPE_GUN).m_id;
		Player p = Screens.Login(q =>
		{
			q.lastLoginDay = GameServer.Now() / 86400;
			q.AddMail(DefineIDs.INBOX_REASON_DAILYGIFT, null, new Reward(DefineIDs.REWARD_TYPE_DIAMOND, 10), 0);
			q.AddMail(DefineIDs.INBOX_REASON_DAILYGIFT, null, new Reward(DefineIDs.REWARD_TYPE_STAR, 100), 0);
			q.AddMail(DefineIDs.INBOX_REASON_DAILYGIFT, null, new Reward(DefineIDs.REWARD_TYPE_ITEM, gun), 0);
		});
		Screens.Click((int)MenuMng.BUTTONID.STROLL_MAIL);
		Assert.Equal(MenuDef.MENUSTATE.MAIL_BOX, Screens.State);
		Transform grid = GameObject.Find("UI Root").transform.Find("MailBox/MailList/Mails/ScrollView/UIGrid");
		Assert.Equal(3, grid.childCount);
		grid.GetComponentsInChildren<MailBoxItemDisplay>().First(m => m.m_mail.m_id == p.inbox[0].id).SendMessage("OnClick");
		EngineLoop.RunFor(1f);
		Assert.Equal(new[] { 30, 30, 2, 2 }, new[] { p.Diamonds, GameInstance.mainPlayerInfo.creditInfos.getCoin(), p.inbox.Count, grid.childCount });
		Screens.Click(MenuMng._MAILBOX_GET_ALL_ITEM);
		Assert.Equal(new[] { 600, 600, 0, gun, gun }, new[] { p.star, GameInstance.mainPlayerInfo.star, p.inbox.Count, p.stock.Single().itemId, GameInstance.mainPlayerInfo.stock.Items.Single().m_item_id });
		Assert.Equal(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, Screens.State);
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
