using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh game: the engine loop reset, every static of the game's classes (and the billing and
// Facebook stand-ins') back to its initial value, a new data folder, and the server stand-in started anew on this machine (GAME_SERVER_HOST points at it).
public static class Harness
{
	static readonly string root = FindRoot();

	public static void Fresh()
	{
		EngineLoop.Reset();
		foreach (Type type in typeof(GameInstance).Assembly.GetTypes().Append(typeof(AnalyticsScript).BaseType).Append(typeof(Unibiller)).Append(typeof(FB)).Where(t => !t.ContainsGenericParameters))
		{
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly)
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (type.TypeInitializer == null)
				continue;
			// The static constructor runs again (TypeInitializer.Invoke would not run one that has run).
			DynamicMethod cctor = new DynamicMethod("cctor", null, Type.EmptyTypes, type.Module, true);
			ILGenerator il = cctor.GetILGenerator();
			il.Emit(OpCodes.Call, type.TypeInitializer);
			il.Emit(OpCodes.Ret);
			cctor.Invoke(null, null);
		}
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", Directory.CreateTempSubdirectory("game").FullName);
		GameServer.Stop();
		Environment.SetEnvironmentVariable("GAME_SERVER_HOST", "127.0.0.1:" + GameServer.Start(0, Path.Combine(root, "data")));
		Program.SetUpScenes();
	}

	// The program's own start: the boot scene, run until the main menu has started.
	public static void Boot()
	{
		Program.LoadScene("FirstLoading");
		Assert.True(EngineLoop.RunUntil(() => MenuMng.Instance != null, 60f), "the boot did not reach the main menu");
	}

	// A returning guest who has chosen an aircraft and done the tutorials: the boot logs in and the menu opens on
	// the world map. setup changes the player's state on the server stand-in before the login; returns that state.
	public static Player Menu(Action<Player> setup = null)
	{
		Player p = GameServer.NewPlayer(SystemInfo.deviceUniqueIdentifier, DefineIDs.LOGIN_TYPE_GUEST, GameServer.Now());
		p.tutorialId = -1;
		p.chooseAvatar = true;
		if (setup != null)
			setup(p);
		GameLoop.instance.gameSettings.isFirstLoginGame = false;
		GameLoop.instance.SaveSettings();
		Boot();
		Assert.True(EngineLoop.RunUntil(() => MenuMng.Instance.getState() == MenuDef.MENUSTATE.MAINMENU_WORLDMAP, 10f), "the menu did not open on the world map");
		return p;
	}

	static string FindRoot([CallerFilePath] string here = "")
	{
		return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", ".."));
	}
}
