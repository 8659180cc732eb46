// The start: plays the engine's part and no more. It starts the server stand-in unless GAME_SERVER_HOST names one,
// creates the boot scene's root object, builds the objects of each scene the code loads, and runs the frame loop
// until the code quits or the time is up.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	static int Main(string[] args)
	{
		float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 120f;
		// Without a server named by GAME_SERVER_HOST, the server stand-in runs in this process.
		if (Environment.GetEnvironmentVariable("GAME_SERVER_HOST") == null)
			Environment.SetEnvironmentVariable("GAME_SERVER_HOST", "127.0.0.1:" + GameServer.Start());
		SetUpScenes();
		LoadScene("FirstLoading");
		// Each further argument names a button the player taps, in order, once it is on screen (as NGUI sends OnClick).
		int tap = 1;
		while (!EngineLoop.QuitRequested && Time.time < seconds)
		{
			EngineLoop.Step();
			GameObject button = tap < args.Length ? GameObject.Find(args[tap]) : null;
			if (button != null && button.activeInHierarchy)
			{
				Debug.Log("[host] tap " + args[tap++]);
				button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			}
		}
		Debug.Log("[host] stopped at " + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s in scene " + Application.loadedLevelName);
		return 0;
	}

	// The engine's scene list (for LoadLevel by index) and its scene loader.
	public static void SetUpScenes()
	{
		Application.levels = new string[] { "FirstLoading", "MenuManager" };
		Application.sceneLoader = LoadScene;
	}

	// A scene's objects come from host/scenes/<scene>.txt; every level scene shares Level.txt.
	public static void LoadScene(string scene)
	{
		Debug.Log("[host] scene " + scene);
		if (!SceneBuilder.Build(scene))
			SceneBuilder.Build("Level");
	}
}
