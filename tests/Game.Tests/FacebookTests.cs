using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static MenuHarness;

// The Facebook account, friends, ranking and energy, and the share, with the Facebook stand-in signed in.
public class FacebookTests
{
	public FacebookTests() { Harness.Fresh(); }

	// A returning Facebook player (the server's account holds the stand-in's id) logged in by the boot's Facebook path.
	static Player FbLogin(Action<Player> setup)
	{
		return Login(q => { q.fbId = FB.UserId; q.accountType = DefineIDs.LOGIN_TYPE_FACEBOOK; GameLoop.instance.gameSettings.isFacebookLogin = true; setup(q); });
	}

	[Fact]
	public void FirstTimePlayerChoosesFacebookAndGetsAFacebookAccount()
	{
		Harness.Boot();
		Assert.Equal(MenuDef.MENUSTATE.POPUP_SERVERCONNECTING, State);
		MenuMng.Instance.PopUp.transform.FindChild("ServerConnecting/Info/ConnectFB").gameObject.SendMessage("OnClick");
		Assert.True(EngineLoop.RunUntil(() => GameLoop.instance.IsLogonSuccess(), 10f));
		Player p = GameServer.players.Values.Single();
		Assert.Equal(new object[] { FB.UserId, DefineIDs.LOGIN_TYPE_FACEBOOK, null }, new object[] { p.fbId, p.accountType, p.deviceId });
		Assert.Equal(p.userId, GameInstance.mainPlayerInfo.userId);
		Assert.True(GameLoop.instance.gameSettings.isFacebookLogin);
	}

	// A guest connects Facebook from the settings on a second device, while another account holds that Facebook id:
	// the conflict shows both levels; keeping the old account restarts the game logged in to it.
	[Fact]
	public void ConnectingATakenFacebookIdShowsTheConflictAndTheKeptAccountIsLoggedInAfterTheReset()
	{
		Player old = GameServer.NewPlayer(FB.UserId, DefineIDs.LOGIN_TYPE_FACEBOOK, GameServer.Now());
		old.level = 7;
		old.tutorialId = -1;
		old.chooseAvatar = true;
		old.loginDays = 7;
		Player p = Login(q => { });
		Click((int)MenuDef.BUTTONID.SETTING);
		Click((int)MenuDef.BUTTONID.SETTING_ACCOUNTS);
		Click((int)MenuDef.BUTTONID.NEXT);
		Assert.Equal(MenuDef.MENUSTATE.POPUP_CONFLICTEDFACEBOOK, State);
		Assert.Equal(new[] { "Level 7", "Level 1" }, new[] { Text("PopUp/conflictedFacebook/Info/OldLevel"), Text("PopUp/conflictedFacebook/Info/CurrentLevel") });
		Click((int)MenuDef.BUTTONID.FB_OLD);
		Click(MenuMng._MESSAGEBOX_YES);
		Assert.True(EngineLoop.RunUntil(() => MenuMng.Instance != null && State == MenuDef.MENUSTATE.MAINMENU_WORLDMAP && GameLoop.instance.IsLogonSuccess(), 20f));
		Assert.Equal(new object[] { old.userId, 7 }, new object[] { GameInstance.mainPlayerInfo.userId, GameInstance.mainPlayerInfo.level });
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, old.deviceId);
	}

	// The ranking lists the player and the friend the stand-in gives, best first; the friend's energy button sends
	// one energy, and a second time the same day is refused.
	[Fact]
	public void FriendRankingShowsBothPlayersAndSendsTheFriendEnergyOnceADay()
	{
		FB.testFriends["2001"] = "Bob";
		Player friend = GameServer.NewPlayer("2001", DefineIDs.LOGIN_TYPE_FACEBOOK, GameServer.Now());
		friend.maps[0].completedPoint = 500;
		friend.stamina = 10;
		Player p = FbLogin(q => q.maps[0].completedPoint = 1234);
		Click((int)MenuDef.BUTTONID.STROLL_RANK);
		Assert.Equal(MenuDef.MENUSTATE.POPUP_RANKING, State);
		RankInfoIndex[] rows = UI("PopUp/Ranking/Info/RankInfo/List").GetComponentsInChildren<RankInfoIndex>();
		Assert.Equal(new[] { "1 " + TextResource.Instance.GetText(237) + " 1234", "2 Bob 500" }, rows.Select(r => r.txtRank.text + " " + r.txtName.text + " " + r.txtScore.text));
		FriendIDClick energy = rows[1].btnSendEnergy;
		energy.gameObject.SendMessage("OnClick");
		EngineLoop.RunFor(1f);
		Assert.Equal(TextResource.Instance.GetText(220), Text("MessageBoxManager/Ok/txt"));
		Assert.Equal(new[] { 29, 11, DefineIDs.INBOX_REASON_GIFT_FROM_FRIEND }, new[] { p.stamina, friend.stamina + friend.inbox.Single().reward.value, friend.inbox.Single().reason });
		Click((int)MenuDef.BUTTONID.MESSAGE_BOX_BTN_OK);
		energy.gameObject.SendMessage("OnClick");
		EngineLoop.RunFor(1f);
		Assert.Equal(TextResource.Instance.GetText(216), Text("MessageBoxManager/Ok/txt"));
		Assert.Equal(new[] { 29, 1 }, new[] { p.stamina, friend.inbox.Count });
	}

	// The invite list of a player with no invitable friend finishes loading, empty.
	[Fact]
	public void InviteListWithNoInvitableFriendFinishesLoading()
	{
		FbLogin(q => { });
		Click((int)MenuDef.BUTTONID.STROLL_RANK);
		Click((int)MenuDef.BUTTONID.INVITE);
		Assert.Equal(MenuDef.MENUSTATE.APPREQUEST, State);
		Assert.False(UI("AppRequest/Loading").gameObject.activeSelf);
		Assert.Equal(0, UI("AppRequest/Friends/Grid").childCount);
	}

	// Select-all on a list of 101 invitable friends sends the invite to the first 100 of them.
	[Fact]
	public void InviteToMoreThanAHundredFriendsGoesToTheFirstHundred()
	{
		for (int i = 0; i < 101; i++)
			FB.testFriends["3" + i.ToString("000")] = "Friend " + i;
		FbLogin(q => { });
		Click((int)MenuDef.BUTTONID.STROLL_RANK);
		Click((int)MenuDef.BUTTONID.INVITE);
		Assert.True(EngineLoop.RunUntil(() => !UI("AppRequest/Loading").gameObject.activeSelf, 10f));
		Click(MenuMng._APPREQUEST_CHECK);
		Assert.Equal(101, GameInstance.fbData.InviteTo.Count);
		Click(MenuMng._APPREQUEST_INVITE);
		Assert.Equal(100, GameInstance.fbData.excludeID.Count);
		Assert.Empty(GameInstance.fbData.InviteTo);
	}

	// Sharing a win posts to the feed and the server mails the share reward.
	[Fact]
	public void ShareAfterAWinMailsTheShareReward()
	{
		Player p = FbLogin(q => { });
		Level.Fight(1);
		Level.Start();
		IGMMng.Instance.ShowEndGame(true);
		Assert.True(Level.Shows(MenuDef.MENUSTATE.IGM_VICTORYGAME));
		IGMMng.Instance.OnClick((int)MenuDef.BUTTONID.IGM_VICTORY_SHARE);
		EngineLoop.RunFor(1f);
		Assert.Equal(new[] { 1, 1 }, new[] { p.fbShared, GameInstance.mainPlayerInfo.facebookSharedCounter });
		Mail share = p.inbox.Single(m => m.reason == DefineIDs.INBOX_REASON_SHARE_FACEBOOK);
		Assert.Contains(GameInstance.inbox.m_maillist, m => m.m_id == share.id);
	}
}
