// The start: plays the engine's part and no more. It creates the boot scene's root object, builds the root of
// each scene the code loads, and runs the frame loop until the code quits or the time is up.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

static class Program
{
	static readonly Assembly game = Assembly.Load("Game");

	static int Main(string[] args)
	{
		float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 120f;
		Application.levels = new string[] { "FirstLoading", "MenuManager" };
		Application.sceneLoader = LoadScene;
		LoadScene("FirstLoading");
		EngineLoop.RunUntil(() => EngineLoop.QuitRequested, seconds);
		Debug.Log("[host] stopped at " + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s in scene " + Application.loadedLevelName);
		return 0;
	}

	// A scene's root: its components, and blank objects for the inspector fields that its code reads without a null check.
	public static void LoadScene(string scene)
	{
		Debug.Log("[host] scene " + scene);
		if (scene == "FirstLoading")
			Root(scene, new string[] { "FirstLoading" }, "NoConnection", "loadingStatus", "loadingStatusDotDotDot", "loadingPercent", "loadingBar1", "loadingBar2", "loadingStatusGroup");
		else if (scene == "MenuManager")
			Root(scene, new string[] { "MenuMng" });
		else
			Root(scene, new string[] { "AdventureController", "IGMMng", "EnemyControl" });
	}

	static GameObject Root(string name, string[] components, params string[] fields)
	{
		GameObject root = new GameObject(name);
		root.SetActive(false);
		foreach (string c in components)
		{
			Type type = game.GetType(c);
			if (type == null)
			{
				Debug.LogWarning("[host] " + c + " is not in the build");
				continue;
			}
			Component comp = root.AddComponent(type);
			foreach (string f in fields)
			{
				FieldInfo field = type.GetField(f, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (field != null)
					field.SetValue(comp, Blank(field.FieldType, f, root));
			}
		}
		root.SetActive(true);
		return root;
	}

	static object Blank(Type type, string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return type == typeof(GameObject) ? (object)child : child.AddComponent(type);
	}
}
