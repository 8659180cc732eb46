using System.Linq;
using UnityEngine;
using Xunit;
using static MenuHarness;

public class MenuScreenTests
{
	public MenuScreenTests() { Harness.Fresh(); }

	// A new day opens the board with its two free gifts, which closes once both are scratched; buying opens
	// one more, scratching it shows it, the next opening costs the price the button shows, and a scratch is saved.
	[Fact]
	public void DailyGiftBoardBuysScratchesAndSavesTheBoard()
	{
		Player p = Login(q => q.lastLoginDay = -1);
		Assert.Equal(MenuDef.MENUSTATE.POPUP_DAILYGIFT, State);
		Click((int)MenuDef.BUTTONID.DAILYGIFT_DUST_1);
		Click((int)MenuDef.BUTTONID.NEXT);
		Click((int)MenuDef.BUTTONID.DAILYGIFT_DUST_2);
		Click((int)MenuDef.BUTTONID.NEXT);
		Escape();
		Assert.Equal(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, State);
		Click((int)MenuMng.BUTTONID.STROLL_EVENT);
		Assert.Equal(MenuDef.MENUSTATE.POPUP_DAILYGIFT, State);
		Click((int)MenuDef.BUTTONID.NEXT);
		Assert.Equal(new[] { 18, 18, 3, 3 }, new[] { p.Diamonds, Diamonds, GameInstance.dailyGift.dailyGiftsUserGot.Length, p.inbox.Count(m => m.reason == DefineIDs.INBOX_REASON_DAILYGIFT) });
		Click((int)MenuDef.BUTTONID.DAILYGIFT_DUST_3);
		Assert.Equal(MenuDef.MENUSTATE.POPUP_DAILYGIFTSCRATCH, State);
		Click((int)MenuDef.BUTTONID.NEXT);
		Assert.Equal(new[] { 3, 2 }, new[] { GameInstance.dailyGift.countOpen, GameInstance.dailyGift.giftPosSelect[2] });
		Click((int)MenuDef.BUTTONID.NEXT);
		Assert.Equal(new[] { 16, 16, 4 }, new[] { p.Diamonds, Diamonds, p.inbox.Count });
		Click((int)MenuDef.BUTTONID.DAILYGIFT_DUST_4);
		DailyGift board = GameInstance.dailyGift;
		GameLoop.instance.LoadDailyGiftInfo();
		Assert.Equal(board.giftPosRandom, GameInstance.dailyGift.giftPosRandom);
		Assert.Equal(board.giftPosSelect, GameInstance.dailyGift.giftPosSelect);
	}

	// On the third login day the week gift opens by itself, marks days 1-3 claimed and lists each day's rewards.
	[Fact]
	public void WeekGiftOpensOnANewDayWithTheClaimedDaysAndEachDaysRewards()
	{
		Player p = Login(q => { q.loginDays = 2; q.lastLoginDay = -1; });
		Assert.Equal(MenuDef.MENUSTATE.POPUP_WEEKGIFT, State);
		EngineLoop.RunFor(1f);
		Transform days = UI("PopUp/WeekGift/Info/Days");
		Assert.Equal(new[] { true, true, true, false, false, false, false }, Enumerable.Range(1, 7).Select(d => days.Find("Day" + d + "/Claim").gameObject.activeSelf));
		Assert.Equal(Enumerable.Range(1, 6).Select(d => GameCore.Instance.starter7Days.getGiftElem(d).listItem.Length), Enumerable.Range(1, 6).Select(d => days.Find("Day" + d + "/Grid").childCount));
		Assert.Equal(GameCore.Instance.starter7Days.getGiftElem(3).listItem.Length, p.inbox.Count(m => m.reason == DefineIDs.INBOX_REASON_STARTER_LOGIN_7_DAYS));
	}

	// The first visit asks the rewards table, then lists every achievement; a count reaching a level's total
	// unlocks it on the server, mails its reward and shows the unlock popup, which then closes.
	[Fact]
	public void AchievementsListAfterAskingTheRewardsAndAnUnlockShowsItsPopup()
	{
		Player p = Login(q => q.achiCount[Achievement.FIRE_TURRETS] = 4);
		Click((int)MenuMng.BUTTONID.STROLL_ACHIEVEMENT);
		Assert.Equal(MenuDef.MENUSTATE.ACHIEVEMENT, State);
		Assert.NotNull(GameInstance.AchievementRewardDatas);
		Assert.Equal(p.achiLevel.Length, UI("PopUp/Achievement/AchievementList/Achievements/ScrollView/UIGrid").childCount);
		GameInstance.httpInst.SendUpdateAchievement(Achievement.FIRE_TURRETS, 1);
		EngineLoop.RunFor(1f);
		Assert.Equal(2, p.achiLevel[Achievement.FIRE_TURRETS]);
		Assert.Contains(p.inbox, m => m.reason == DefineIDs.INBOX_REASON_ACHIEVEMENT);
		Assert.Equal(2, GameInstance.mainPlayerInfo.achievements.getLevelOfAchi(Achievement.FIRE_TURRETS));
		Transform popup = UI("MessageBoxManager/Achievement");
		Assert.True(popup.gameObject.activeSelf);
		Assert.Equal(TextResource.Instance.GetAchievementText(Achievement.Create(Achievement.FIRE_TURRETS, 1, 5).m_textid_name), popup.Find("Title").GetComponent<UILabel>().text);
		Assert.True(EngineLoop.RunUntil(() => !popup.gameObject.activeSelf, 5f), "the unlock popup did not close");
	}

	// Go starts a mission on both sides and opens its map; once done it pays its rewards at once; skipping one
	// not done costs diamonds and mails its rewards.
	[Fact]
	public void MissionsCompleteADoneOneAndSkipAnotherForDiamonds()
	{
		Player p = Login(q => q.missions[0].crtQuantity = 1);
		Click((int)MenuMng.BUTTONID.STROLL_MISSION);
		Assert.Equal(MenuDef.MENUSTATE.POPUP_MISSION, State);
		Click((int)MenuDef.BUTTONID.MISSION_GO1);
		Assert.Equal(MenuDef.MENUSTATE.POPUP_STARTGAME, State);
		Assert.Equal(new[] { true, true }, new[] { p.missions[0].isActive, GameInstance.mainPlayerInfo.mission.missions[0].isActive() });
		Click(MenuMng._BACK);
		Click((int)MenuMng.BUTTONID.STROLL_MISSION);
		Click((int)MenuDef.BUTTONID.MISSION_DONE1);
		Assert.Equal(new[] { 600, 600, 22, 22, 1 }, new[] { p.star, GameInstance.mainPlayerInfo.star, p.Diamonds, Diamonds, p.missions[0].difficulty });
		Click((int)MenuDef.BUTTONID.MISSION_SKIP2);
		Click(MenuMng._MESSAGEBOX_YES);
		Assert.Equal(new[] { 17, 17 }, new[] { p.Diamonds, Diamonds });
		Assert.Equal(3, p.inbox.Count(m => m.reason == DefineIDs.INBOX_REASON_MISSION));
		Assert.Equal(1, p.missions[1].difficulty);
		// a done mission in the same visit, once the skipped one's rewards have dropped
		Assert.True(EngineLoop.RunUntil(() => !MissionIndex.ItemIsDropping, 5f));
		p.missions[2].crtQuantity = p.missions[2].totalQuantity;
		p.missions[2].isActive = true;
		Click((int)MenuDef.BUTTONID.MISSION_DONE3);
		Assert.Equal(2, p.missions[2].level);
	}

	// Clicking a mail's row collects its attachment and removes the row; get all collects the rest, and a message
	// mail is deleted.
	[Fact]
	public void MailboxCollectsOneMailThenAllTheRestAndDeletesAMessage()
	{
		int gun = GameServer.Items().listItem.First(c => c.m_type == DefineIDs.ITEM_TYPE_GUN).m_id;
		Player p = Login(q =>
		{
			q.lastLoginDay = GameServer.Now() / 86400;
			q.AddMail(DefineIDs.INBOX_REASON_DAILYGIFT, null, new Reward(DefineIDs.REWARD_TYPE_DIAMOND, 10), 0);
			q.AddMail(DefineIDs.INBOX_REASON_DAILYGIFT, null, new Reward(DefineIDs.REWARD_TYPE_STAR, 100), 0);
			q.AddMail(DefineIDs.INBOX_REASON_DAILYGIFT, null, new Reward(DefineIDs.REWARD_TYPE_ITEM, gun), 0);
			q.AddMail(DefineIDs.INBOX_REASON_EVENT_SYSTEM, null, null, 0);
		});
		Click((int)MenuMng.BUTTONID.STROLL_MAIL);
		Assert.Equal(MenuDef.MENUSTATE.MAIL_BOX, State);
		Transform grid = UI("MailBox/MailList/Mails/ScrollView/UIGrid");
		Assert.Equal(4, grid.childCount);
		grid.GetComponentsInChildren<MailBoxItemDisplay>().First(m => m.m_mail.m_id == p.inbox[0].id).gameObject.SendMessage("OnClick");
		EngineLoop.RunFor(1f);
		Assert.Equal(new[] { 30, 30, 3, 3 }, new[] { p.Diamonds, Diamonds, p.inbox.Count, grid.childCount });
		Click(MenuMng._MAILBOX_GET_ALL_ITEM);
		Assert.Equal(new[] { 600, 600, 1, 1, gun, gun }, new[] { p.star, GameInstance.mainPlayerInfo.star, p.inbox.Count, grid.childCount, p.stock.Single().itemId, GameInstance.mainPlayerInfo.stock.Items.Single().m_item_id });
		// The message mail left opens in the message view, whose Delete takes it out.
		grid.GetComponentsInChildren<MailBoxItemDisplay>().Single().gameObject.SendMessage("OnClick");
		Click(MenuMng._CHATBOX_GET_ITEM);
		Assert.Equal(new[] { 0, 0 }, new[] { p.inbox.Count, grid.childCount });
		Assert.Equal(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, State);
	}

	// A guest is asked to connect Facebook for the ranking; a map's top five still comes from the server, with
	// the player as "Me" and a friend that the server's account lists, nameless before the Facebook friends are loaded.
	[Fact]
	public void FacebookRankingWithoutLoginAsksToConnectAndAMapTopFiveShowsThePlayerAndAFriend()
	{
		GameServer.NewPlayer("2001", DefineIDs.LOGIN_TYPE_FACEBOOK, GameServer.Now()).maps[0].completedPoint = 500;
		Login(q => { q.maps[0].completedPoint = 1234; q.fbFriends = "2001;"; });
		Click((int)MenuMng.BUTTONID.STROLL_RANK);
		Assert.Equal(MenuDef.MENUSTATE.POPUP_CONNETFACEBOOK, State);
		Click(MenuMng._BACK);
		Click((int)MenuMng.BUTTONID.WORLDMAP_MAPID_1);
		Click((int)MenuMng.BUTTONID.PROGRESSSTARTGAMEVIEW_FRIEND_RANKING);
		Assert.Equal(MenuDef.MENUSTATE.POPUP_LOCALRANK, State);
		Assert.Equal(new[] { StringKey.MY_SCORE + 1234, "500" }, GameInstance.mainPlayerInfo.localRankFBInfo.Select(r => r.userName + r.userScore));
	}

	// The gun tab lists the guns; a gun's preview starts at level 1 and the level buttons step it by four.
	[Fact]
	public void LibraryTabListsItsItemsAndLevelButtonsStepTheGunPreview()
	{
		Login(q => { });
		Click((int)MenuMng.BUTTONID.STROLL_ENCYCLOPEDIA);
		Assert.Equal(MenuDef.MENUSTATE.POPUP_LIBRARY, State);
		MenuMng.Instance.OnClick((int)MenuDef.BUTTONID.TAB, DefineIDs.ITEM_TYPE_GUN);
		Transform library = UI("Library");
		InventoryItemLibrary[] slots = library.Find("Info/Items/Grid").GetComponentsInChildren<InventoryItemLibrary>();
		Assert.Equal(45, slots.Length);
		Assert.All(slots, s => Assert.Equal(DefineIDs.ITEM_TYPE_GUN, s.GetItem().m_type));
		slots[0].gameObject.SendMessage("OnClick");
		UILabel level = library.Find("Item/Level").GetComponent<UILabel>();
		Assert.Equal("Level 1", level.text);
		string steps = "";
		foreach (int id in new[] { 45, 45, 45, 46 })
		{
			Click(id);
			steps += level.text + ",";
		}
		Assert.Equal("Level 4,Level 8,Level 12,Level 8,", steps);
	}

	// The language arrows switch the text language (wrapping past the first), music and sound switch off, and
	// back saves them: a new GameLoop loads them again.
	[Fact]
	public void SettingsSwitchLanguageAndSoundsAndBackSavesThem()
	{
		Login(q => { });
		Click((int)MenuMng.BUTTONID.STROLL_SETTING);
		Assert.Equal(MenuDef.MENUSTATE.POPUP_SETTING, State);
		Click((int)MenuMng.BUTTONID.PROGRESSSETTINGVIEW_LANG_R);
		Assert.Equal(1, TextResource.Instance.GetLanguageId());
		Click((int)MenuMng.BUTTONID.PROGRESSSETTINGVIEW_LANG_L);
		Click((int)MenuMng.BUTTONID.PROGRESSSETTINGVIEW_LANG_L);
		Assert.Equal(2, TextResource.Instance.GetLanguageId());
		Assert.Equal(TextResource.Instance.GetMenuText(TextResource.idTextMenu.lbl_lang + 2), Text("PopUp/Setting/Language/txt_language"));
		Click((int)MenuMng.BUTTONID.PROGRESSSETTINGVIEW_MUSIC);
		Click((int)MenuMng.BUTTONID.PROGRESSSETTINGVIEW_SOUND);
		Click(MenuMng._BACK);
		Assert.Equal(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, State);
		GameLoop fresh = new GameObject().AddComponent<GameLoop>();
		fresh.LoadSetting();
		Assert.Equal(new object[] { 2, false, false }, new object[] { fresh.gameSettings.langIndex, fresh.gameSettings.isBGSounds, fresh.gameSettings.isSFXSounds });
	}

	// Answering every question and closing the end page submits the survey: the server marks it answered and
	// mails the reward, and the client takes the new survey id.
	[Fact]
	public void SurveyAnsweredToTheEndIsSubmittedAndRewarded()
	{
		Player p = Login(q => q.lastLoginDay = GameServer.Now() / 86400);
		Click((int)MenuMng.BUTTONID.STROLL_SURVEY);
		Assert.Equal(MenuDef.MENUSTATE.POPUP_SURVEY, State);
		Click(MenuMng._SURVEY_CONTINUE);
		SurveyIndex survey = UI("PopUp/Survey").GetComponent<SurveyIndex>();
		for (int n = survey.Survey_NumOfQuestion; n > 0; n--)
		{
			Click(MenuMng._SURVEY_ANSWER * SurveyIndex.BUTTON_MASK + 1);
			Click(MenuMng._SURVEY_NEXT);
		}
		Assert.Equal(SurveyIndex.SURVEY_STATE.SURVEY_FINISH, survey.Survey_State);
		Assert.All(survey.GetAnswerArray(), a => Assert.Equal(1, a));
		Click(MenuMng._SURVEY_GOOD);
		Assert.Equal(new[] { MenuMng.Instance.currentSurveyId, MenuMng.Instance.currentSurveyId, DefineIDs.INBOX_REASON_SUBMIT_SURVEY }, new[] { p.surveyId, GameInstance.mainPlayerInfo.surveyId, p.inbox.Single().reason });
		Assert.Equal(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, State);
	}
}
