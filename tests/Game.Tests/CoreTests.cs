/*
 * These tests cover saved settings, bundle texts, scene loading and the analytics log, and each
 * starts from Harness.Fresh. The saving test compares XmlSerializer output from before and after a
 * restart. The text test serves a rewritten copy of the data bundle, so each text shows which
 * language column it came from. The rest step the engine and check menu state, the loaded scene
 * and the captured log lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

// Saved data, texts and data tables, scene changes, the analytics log.
public class CoreTests
{
	public CoreTests() { Harness.Fresh(); }

	/// <summary>
	/// Serializing the whole object lets two instances be compared by their full saved form. Equal
	/// field values give equal strings.
	/// </summary>
	static string Xml(object o)
	{
		StringWriter w = new StringWriter();
		new XmlSerializer(o.GetType()).Serialize(w, o);
		return w.ToString();
	}

	[Fact]
	public void SettingsAndMapInfoSavedByGameLoopComeBackAfterARestart()
	{
		GameLoop loop = GameLoop.instance;
		loop.gameSettings.langIndex = 2;
		loop.gameSettings.isBGSounds = false;
		loop.gameSettings.draggingDelay = 0.5f;
		loop.gameSettings.countConversationMapV2[3] = new int[] { 1, 2 };
		loop.fuMapInfo.MapUnlock = 4;
		loop.fuMapInfo.levelMainMap[2] = 3;
		loop.SaveSettings();
		// The expected text is taken after SaveSettings, so it holds exactly the values that were
		// written.
		string saved = Xml(loop.gameSettings) + Xml(loop.fuMapInfo);
		string data = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
		Harness.Fresh();
		// The data path is set again after Fresh, so the second boot reads the same saved files.
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", data);
		Harness.Boot();
		// A different GameLoop instance shows that the values came back from disk and not from the
		// old object.
		Assert.NotSame(loop, GameLoop.instance);
		Assert.Equal(saved, Xml(GameLoop.instance.gameSettings) + Xml(GameLoop.instance.fuMapInfo));
	}

	// The data bundle with each text marked by its language column.
	static string MarkedData()
	{
		// A temporary copy leaves the shared data folder untouched.
		string dir = Directory.CreateTempSubdirectory("data").FullName;
		foreach (string f in Directory.GetFiles(GameServer.dataDir))
			File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
		foreach (string name in new string[] { "IngameText_Main", "IngameText_Menu" })
		{
			string file = Path.Combine(dir, name + ".bytes");
			BinaryReader r = new BinaryReader(new MemoryStream(File.ReadAllBytes(file)));
			MemoryStream o = new MemoryStream();
			BinaryWriter w = new BinaryWriter(o);
			// Each text file starts with a two-byte big-endian count. That count is followed by
			// three length-prefixed strings per entry.
			byte hi = r.ReadByte(), lo = r.ReadByte();
			w.Write(hi);
			w.Write(lo);
			// For example, count bytes 0x01 0x02 give 258 entries and 774 strings. String i gets
			// the mark " #" + i % 3, so the three columns read #0, #1 and #2.
			for (int i = 0; i < (hi << 8 | lo) * 3; i++)
				w.Write(r.ReadString() + " #" + i % 3);
			File.WriteAllBytes(file, o.ToArray());
		}
		return dir;
	}

	[Fact]
	public void TextsComeFromTheBundleInTheChosenLanguageAndMenuTablesLoad()
	{
		GameServer.Stop();
		// Port 0 leaves the choice of port to the server. The number Start returns goes into
		// GAME_SERVER_HOST, which StubNet.Redirect then uses.
		Environment.SetEnvironmentVariable("GAME_SERVER_HOST", "127.0.0.1:" + GameServer.Start(0, MarkedData()));
		// Language index 2 is saved before boot, so the texts load from the third column and carry
		// "#2".
		GameLoop.instance.gameSettings.langIndex = 2;
		GameLoop.instance.SaveSettings();
		Harness.Boot();
		Assert.Equal("Lostconnection #2", TextResource.Instance.GetText(124));
		Assert.Equal("Upgrade #2", TextResource.Instance.GetMenuText(0));
		Assert.NotEmpty(MenuResource.Instance.inventoryitemData.listItem);
		// The same instance shows that GameCore uses the menu's table instead of loading its own.
		Assert.Same(MenuResource.Instance.inventoryitemData, GameCore.Instance.inventoryitemData);
		Assert.NotNull(MenuResource.Instance.mapmissionData);
	}

	[Fact]
	public void LoadSceneShowsTheLoadingScreenAndResetGameGoesBackToBoot()
	{
		Harness.Menu();
		MenuMng menu = MenuMng.Instance;
		LoadingScreen screen = menu.GetLoadingScreen().GetComponent<LoadingScreen>();
		LoadScene.Instance.Load("MenuManager");
		// A single step is enough for the menu to enter LOADING with the screen at 0%.
		EngineLoop.Step();
		Assert.Equal(MenuDef.MENUSTATE.LOADING, menu.getState());
		Assert.True(menu.GetLoadingScreen().activeSelf);
		Assert.Equal("0%", screen.Percent.text);
		// The reload creates a new MenuMng, while menu still holds the old one.
		Assert.True(EngineLoop.RunUntil(() => MenuMng.Instance != menu && MenuMng.Instance != null, 5f));
		Assert.True(EngineLoop.RunUntil(() => MenuMng.Instance.getState() == MenuDef.MENUSTATE.MAINMENU_WORLDMAP, 5f));
		// resetGame returns to FirstLoading within one step and clears the player's data.
		LoadScene.Instance.resetGame();
		EngineLoop.Step();
		Assert.Equal("FirstLoading", Application.loadedLevelName);
		Assert.False(GameInstance.mainPlayerInfo.hasData);
		Assert.NotNull(GameObject.Find("FirstLoading").GetComponent<FirstLoading>());
	}

	[Fact]
	public void AnalyticsWritesTheSessionAndScreensToTheLog()
	{
		List<string> log = new List<string>();
		// Only lines starting with "[Analytics]" are kept, so other logging cannot shift the
		// indices checked below.
		Application.RegisterLogCallback((text, stack, type) => { if (text.StartsWith("[Analytics]")) log.Add(text); });
		Harness.Menu();
		MenuHarness.Escape();
		// Escape followed by Yes quits the game, and that must end the session.
		MenuMng.Instance.OnClick(MenuMng._MESSAGEBOX_YES, -1);
		// Only the first seven lines are checked in order. Lines between them and the final
		// StopSession line are not checked.
		Assert.Equal(new string[] {
			"[Analytics] StartSession",
			"[Analytics] Screen: [FL] Download First Package",
			"[Analytics] Screen: [FL] Init Game Libs",
			"[Analytics] Screen: [FL] Extract Const",
			"[Analytics] Screen: [FL] Login to server",
			"[Analytics] Screen: [FL] Complete",
			"[Analytics] Screen: [MM] WorldMap" }, log.GetRange(0, 7));
		Assert.StartsWith("[Analytics] StopSession after ", log[log.Count - 1]);
		Assert.True(EngineLoop.QuitRequested);
	}
}
