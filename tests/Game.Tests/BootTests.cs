/*
 * These boot and login tests each start from Harness.Fresh and drive the game through scenes,
 * button OnClick messages and simulated frames. They then compare the client's player data with
 * GameServer's records. A test reaches its starting point through Harness.Menu, Harness.Boot or
 * MenuHarness.Login, then steps the engine until a condition holds within a time limit.
 */
using System;
using UnityEngine;
using Xunit;

// Boot and login, from the program's start.
public class BootTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test begins from Harness.Fresh.
	/// </summary>
	public BootTests() { Harness.Fresh(); }

	[Fact]
	public void ReturningGuestBootDownloadsTheDataLogsInAndOpensTheWorldMap()
	{
		Player p = Harness.Menu();
		Assert.Equal("MenuManager", Application.loadedLevelName);
		Assert.NotNull(GameInstance.staticControls);
		Assert.True(GameLoop.instance.IsLogonSuccess());
		Assert.Equal(p.session, GameInstance.mainPlayerInfo.session);
	}

	[Fact]
	public void BootWithoutServerOrDataShowsNoConnectionAndRetryGoesOnOnceBothAreBack()
	{
		// The port is read back from GAME_SERVER_HOST so that each restarted server listens where
		// StubNet.Redirect sends requests.
		int port = new Uri("http://" + Environment.GetEnvironmentVariable("GAME_SERVER_HOST")).Port;
		// With the server stopped, the first scene's requests fail, and the NoConnection panel has
		// to appear.
		GameServer.Stop();
		Program.LoadScene("FirstLoading");
		GameObject panel = GameObject.Find("FirstLoading").transform.Find("NoConnection").gameObject;
		Assert.True(EngineLoop.RunUntil(() => panel.activeSelf, 10f));
		// One more second of frames shows that the boot does not reach the menu while it is
		// offline.
		EngineLoop.RunFor(1f);
		Assert.Null(MenuMng.Instance);
		string data = GameServer.dataDir;
		GameServer.Start(port, data + "-missing"); // the bundle download fails: back to Retry
		panel.transform.Find("Retry").gameObject.SendMessage("OnClick");
		// The Retry click hides the panel at once, before any frame runs.
		Assert.False(panel.activeSelf);
		Assert.True(EngineLoop.RunUntil(() => panel.activeSelf, 10f));
		// The server is restarted on the same port with the real data folder, so the second Retry
		// has to reach the menu.
		GameServer.Stop();
		GameServer.Start(port, data);
		panel.transform.Find("Retry").gameObject.SendMessage("OnClick");
		Assert.True(EngineLoop.RunUntil(() => MenuMng.Instance != null, 30f));
	}

	[Fact]
	public void FirstTimePlayerChoosesGuestAndGetsTheServersNewPlayer()
	{
		Harness.Boot();
		Assert.Equal(MenuDef.MENUSTATE.POPUP_SERVERCONNECTING, MenuMng.Instance.getState());
		MenuMng.Instance.PopUp.transform.FindChild("ServerConnecting/Info/ConnectAG").gameObject.SendMessage("OnClick");
		Assert.True(EngineLoop.RunUntil(() => GameLoop.instance.IsLogonSuccess(), 10f));
		Player p = GameServer.players[SystemInfo.deviceUniqueIdentifier];
		Assert.Equal(p.userId, GameInstance.mainPlayerInfo.userId);
		Assert.Equal(p.star, GameInstance.mainPlayerInfo.star);
		// The server's price array holds four values for each price the client ends up listing.
		Assert.Equal(GameServer.gamePrices.Length / 4, GameInstance.gamePrices.Count);
		Assert.False(GameLoop.instance.gameSettings.isFirstLoginGame);
	}

	// A player with no aircraft yet picks twice in turn, each step waiting for the aircraft to move; Go takes
	// the last pick.
	[Fact]
	public void PlayerWithoutAnAircraftPicksTwoInTurnAndGoTakesTheLast()
	{
		Player p = MenuHarness.Login(q => q.chooseAvatar = false);
		Assert.Equal(MenuDef.MENUSTATE.POPUP_REGISTER, MenuMng.Instance.getState());
		MenuMng.Instance.setAvatarIdClick(1);
		MenuHarness.Click(333);
		MenuHarness.Click(333);
		MenuHarness.Click((int)MenuMng.BUTTONID.PROGRESSREGISTERVIEW_GO);
		Assert.True(p.chooseAvatar);
		// An avatarId of 2, after starting from pick 1, shows that Go saved the last pick and not
		// the first.
		Assert.Equal(2, p.avatarId);
	}
}
