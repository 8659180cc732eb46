using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh game: the engine loop reset, every static of the game's classes back to its initial
// value, a new data folder, and the server stand-in started anew on this machine (GAME_SERVER_HOST points at it).
public static class Harness
{
	static readonly string root = FindRoot();

	public static void Fresh()
	{
		EngineLoop.Reset();
		foreach (Type type in typeof(GameInstance).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters).Append(typeof(AnalyticsScript).BaseType))
		{
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly)
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (type.TypeInitializer != null)
				type.TypeInitializer.Invoke(null, null);
		}
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", Directory.CreateTempSubdirectory("game").FullName);
		GameServer.Stop();
		Environment.SetEnvironmentVariable("GAME_SERVER_HOST", "127.0.0.1:" + GameServer.Start(0, Path.Combine(root, "data")));
		Application.levels = new string[] { "FirstLoading", "MenuManager" };
		Application.sceneLoader = Program.LoadScene;
	}

	// The program's own start: the boot scene, run until the main menu has started.
	public static void Boot()
	{
		Program.LoadScene("FirstLoading");
		Assert.True(EngineLoop.RunUntil(() => MenuMng.Instance != null, 60f), "the boot did not reach the main menu");
	}

	static string FindRoot([CallerFilePath] string here = "")
	{
		return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", ".."));
	}
}
