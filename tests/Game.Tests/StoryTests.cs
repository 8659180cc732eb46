/*
 * Plays whole in-level flows on the loop and checks both the client objects and the server's
 * Player record at the end. The tutorial test starts from a booted game and picks online in the
 * connecting popup. The conversation test enters a level directly. Each wait reports the current
 * tutorial step or the missing stage when it times out.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// In-level story conversations and the tutorial.
public class StoryTests
{
	public StoryTests() { Harness.Fresh(); }

	// The tutorial map's scripted steps run on by its conversation; the test plays the boss (its warning, then its
	// end) and the taps the hints ask for.
	[Fact]
	public void FirstTimeGuestPlaysTheTutorialMapAndItsCompletionReachesTheServer()
	{
		Harness.Boot();
		Assert.True(EngineLoop.RunUntil(() => MenuMng.Instance.getState() == MenuDef.MENUSTATE.POPUP_SERVERCONNECTING, 10f));
		// Picking online in the connecting popup is what lets a first-time guest reach the
		// tutorial map.
		MenuMng.Instance.OnClick((int)MenuMng.BUTTONID.PROGRESSSERVERCONNECTING_ONLINE);
		// Waits until M1_v01 has loaded and its in-game manager exists, so IGMMng.Instance can be
		// used below.
		Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == "M1_v01" && IGMMng.Instance != null, 30f), "the tutorial map did not start");
		Tutorial t = GameInstance.mainPlayerInfo.tutorial;
		Assert.True(EngineLoop.RunUntil(() => t.CurrentTutorialStep() == 1003, 30f), "step " + t.CurrentTutorialStep());
		// Pressing 102 at step 1003 moves the script on to 1004.
		IGMMng.Instance.OnPress(102);
		Assert.True(EngineLoop.RunUntil(() => t.CurrentTutorialStep() == 1004, 30f), "step " + t.CurrentTutorialStep());
		// Showing the boss warning moves the script from 1004 to 1006.
		IGMMng.Instance.ShowBossWarning(true);
		Assert.True(EngineLoop.RunUntil(() => t.CurrentTutorialStep() == 1006, 30f), "step " + t.CurrentTutorialStep());
		IGMMng.Instance.OnPress(101);
		// Ends the map as a win with a one-second timer after pressing 101.
		IGMMng.Instance.ShowEndGameWithTimer(true, 1f);
		// Single throws unless the server holds exactly one player, so the guest login must have
		// created just one.
		Player p = GameServer.players.Values.Single();
		Assert.True(EngineLoop.RunUntil(() => p.tutorialId == 1, 30f), "the server did not record the tutorial's end");
		// One more second of the loop before checking the client's tutorial and missions and the
		// server's missions and inbox.
		EngineLoop.RunFor(1f);
		Assert.True(t.NeedToDoTutorial(1));
		Assert.All(GameInstance.mainPlayerInfo.mission.missions, m => Assert.True(m.isActive()));
		Assert.All(p.missions, m => Assert.True(m.isActive));
		// The server must have put an inbox entry with the tutorial-done reason into the player's
		// inbox.
		Assert.Contains(p.inbox, m => m.reason == DefineIDs.INBOX_REASON_DONE_TUTOTRIAL2);
	}

	[Fact]
	public void LevelConversationPlaysAndItsEndIsCountedAndSaved()
	{
		Level.Enter();
		// One second of the loop before the press, so the level is running when 102 arrives.
		EngineLoop.RunFor(1f);
		IGMMng.Instance.OnPress(102);
		Assert.True(EngineLoop.RunUntil(() => ConversationController.isshowing, 30f), "the opening conversation did not show");
		// The opening line is read from the conversation's TextLeft label.
		UILabel text = IGMMng.Instance.getIGMConversation().transform.Find("TextLeft").GetComponent<UILabel>();
		Assert.True(EngineLoop.RunUntil(() => text.text.Contains("Map 1 start"), 5f));
		Assert.True(EngineLoop.RunUntil(() => !ConversationController.isshowing, 30f), "the opening conversation did not end");
		// Ending the game as a win with the default timer must bring up the closing conversation.
		IGMMng.Instance.ShowEndGameWithTimer(true);
		Assert.True(EngineLoop.RunUntil(() => ConversationController.isshowing, 5f), "the closing conversation did not show");
		// Clicking the conversation closes it, and the victory screen must follow.
		IGMMng.Instance.getIGMConversation().SendMessage("OnClick");
		Assert.True(Level.Shows(MenuDef.MENUSTATE.IGM_VICTORYGAME, 30f), "the closing conversation did not lead to the result");
		// Reloads the settings so the count checked is the saved value, not just the one in
		// memory.
		GameLoop.instance.LoadSetting();
		Assert.Equal(1, GameLoop.instance.gameSettings.countConversationMapV2[0][0]);
		// Once the conversation has been counted, CheckConversation reports nothing left to show.
		Assert.False(ConversationController.CheckConversation());
	}
}
