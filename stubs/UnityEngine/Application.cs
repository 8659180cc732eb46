// Stand-in for UnityEngine.Application (engine not available): scene loading through the host's sceneLoader hook
// (see EngineLoop.RequestLevel), Quit as a flag the loop runner reads, the log callback, and the data folder
// (env var GAME_DATA_PATH, else a folder under the temp dir).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		// Set by the host: builds the root objects of the named scene.
		public static Action<string> sceneLoader;
		internal static LogCallback logCallback;

		// Set by the host: the scene names by build index, for LoadLevel(int).
		public static string[] levels = new string[0];

		public static int targetFrameRate = -1;
		public static string loadedLevelName { get; internal set; } = "";

		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Path.GetTempPath(), "GameData");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(string name)
		{
			EngineLoop.RequestLevel(name, null);
		}

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= levels.Length)
				Debug.LogError("Level index " + index + " is not in Application.levels");
			else
				LoadLevel(levels[index]);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation operation = new AsyncOperation();
			EngineLoop.RequestLevel(name, operation);
			return operation;
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			EngineLoop.QuitRequested = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}

		public static void RegisterLogCallback(LogCallback handler)
		{
			logCallback = handler;
		}

		internal static void Reset()
		{
			sceneLoader = null;
			levels = new string[0];
			logCallback = null;
			loadedLevelName = "";
			targetFrameRate = -1;
		}
	}
}
