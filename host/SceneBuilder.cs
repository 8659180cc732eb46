// Builds a scene's objects from host/scenes/<scene>.txt: the blank objects and components that the scene's code
// finds by path or reads from inspector fields. No art and no content: only names, components and links.
//   <Scene                        the lines of Scene.txt
//   path[ : Type Type ... #Tag]   an object (parents made on the way); a leading '-' makes it start inactive
//   [Res/path]/child/path ...     the content of the prefab that Resources.Load(Res/path) answers: built once,
//                                 kept under an inactive holder so it never runs; Instantiate copies it
//   @path:Type.field = value      an inspector field: a path (GameObject, Transform or a component of that type,
//                                 comma-separated for an array, empty for an empty array), or a number, text or
//                                 enum name; Type.field[i] sets one array element and Type.field[i].sub or
//                                 Type.field.sub a field of a plain serializable object (made when missing);
//                                 an NGUI EventDelegate is path:Type.Method (the script and the method it
//                                 calls), a list of them (a tween's onFinished) is comma-separated
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class SceneBuilder
{
	static readonly Assembly game = Assembly.Load("Game");
	public static string folder = Path.Combine(AppContext.BaseDirectory, "scenes");
	static Dictionary<string, GameObject> prefabParts = new Dictionary<string, GameObject>();
	static GameObject prefabHolder;

	public static bool Build(string scene)
	{
		string file = Path.Combine(folder, scene + ".txt");
		if (!File.Exists(file))
			return false;
		if (prefabHolder == null)
			ForgetPrefabs();
		Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>(prefabParts);
		List<GameObject> roots = new List<GameObject>();
		List<GameObject> inactive = new List<GameObject>();
		List<string> links = new List<string>();
		foreach (string raw in Lines(file))
		{
			string line = raw.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			if (line.StartsWith("@"))
			{
				links.Add(line.Substring(1));
				continue;
			}
			bool off = line.StartsWith("-");
			string[] parts = line.TrimStart('-').Split(':');
			if (prefabParts.ContainsKey(parts[0].Trim()))
				continue;
			GameObject go = Get(objects, roots, parts[0].Trim());
			if (off)
				inactive.Add(go);
			if (parts.Length > 1)
				foreach (string type in parts[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
					if (type.StartsWith("#"))
						go.tag = type.Substring(1);
					else
						go.AddComponent(TypeOf(type));
		}
		foreach (KeyValuePair<string, GameObject> part in objects)
			if (part.Key.StartsWith("["))
				prefabParts[part.Key] = part.Value;
		foreach (string link in links)
		{
			string[] sides = link.Split('=', 2);
			string[] target = sides[0].Trim().Split(':');
			string[] steps = target[1].Split('.');
			object owner = objects[target[0]].GetComponent(TypeOf(steps[0]));
			for (int i = 1; i < steps.Length; i++)
				owner = Set(owner, steps[i], i == steps.Length - 1 ? sides[1].Trim() : null, objects);
		}
		foreach (GameObject go in inactive)
			go.SetActive(false);
		foreach (GameObject root in roots)
			if (!inactive.Contains(root))
				root.SetActive(true);
		return true;
	}

	// Sets one step of a link (field or field[i]); a step before the last makes a missing array
	// element or plain serializable object and goes on into it.
	static object Set(object owner, string step, string text, Dictionary<string, GameObject> objects)
	{
		int index = -1;
		int bracket = step.IndexOf('[');
		if (bracket >= 0)
		{
			index = int.Parse(step.Substring(bracket + 1, step.Length - bracket - 2));
			step = step.Substring(0, bracket);
		}
		FieldInfo field = owner.GetType().GetField(step, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		Type type = index >= 0 ? field.FieldType.GetElementType() : field.FieldType;
		object value;
		if (index < 0)
		{
			value = text != null ? Value(type, text, objects) : field.GetValue(owner) ?? Activator.CreateInstance(type);
			field.SetValue(owner, value);
			return value;
		}
		Array array = (Array)field.GetValue(owner);
		if (array == null || array.Length <= index)
		{
			Array longer = Array.CreateInstance(type, index + 1);
			if (array != null)
				array.CopyTo(longer, 0);
			field.SetValue(owner, array = longer);
		}
		value = text != null ? Value(type, text, objects) : array.GetValue(index) ?? Activator.CreateInstance(type);
		array.SetValue(value, index);
		return value;
	}

	// After EngineLoop.Reset the prefabs' content is gone: strip the prefabs so that they are built again.
	static void ForgetPrefabs()
	{
		foreach (KeyValuePair<string, GameObject> part in prefabParts)
			if (part.Key.EndsWith("]"))
			{
				foreach (Component c in part.Value.GetComponents<Component>())
					if (!(c is Transform))
						UnityEngine.Object.DestroyImmediate(c);
				foreach (Transform child in part.Value.transform.Cast<Transform>().ToArray())
					child.parent = null;
			}
		prefabParts.Clear();
	}

	// A line "<Scene" stands for the lines of Scene.txt.
	static IEnumerable<string> Lines(string file)
	{
		return File.ReadAllLines(file).SelectMany(l => l.StartsWith("<") ? Lines(Path.Combine(folder, l.Substring(1).Trim() + ".txt")) : new string[] { l });
	}

	static GameObject Get(Dictionary<string, GameObject> objects, List<GameObject> roots, string path)
	{
		GameObject go;
		if (objects.TryGetValue(path, out go))
			return go;
		int slash = path.LastIndexOf('/');
		if (path.EndsWith("]"))
		{
			if (prefabHolder == null)
			{
				prefabHolder = new GameObject("Prefabs");
				prefabHolder.SetActive(false);
				UnityEngine.Object.DontDestroyOnLoad(prefabHolder);
			}
			go = Resources.Load<GameObject>(path.Trim('[', ']'));
			go.transform.parent = prefabHolder.transform;
		}
		else if (slash < 0)
		{
			go = new GameObject(path);
			go.SetActive(false);
			roots.Add(go);
		}
		else
		{
			go = new GameObject(path.Substring(slash + 1));
			go.transform.parent = Get(objects, roots, path.Substring(0, slash)).transform;
		}
		objects[path] = go;
		return go;
	}

	static Type TypeOf(string name)
	{
		return game.GetType(name) ?? typeof(GameObject).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name);
	}

	static object Value(Type type, string text, Dictionary<string, GameObject> objects)
	{
		if (type.IsArray || type == typeof(List<EventDelegate>))
		{
			Type item = type.IsArray ? type.GetElementType() : typeof(EventDelegate);
			string[] items = text.Split(',', StringSplitOptions.RemoveEmptyEntries);
			Array array = Array.CreateInstance(item, items.Length);
			for (int i = 0; i < items.Length; i++)
				array.SetValue(Value(item, items[i].Trim(), objects), i);
			return type.IsArray ? array : new List<EventDelegate>((EventDelegate[])array);
		}
		if (type == typeof(EventDelegate))
		{
			int colon = text.LastIndexOf(':'), dot = text.LastIndexOf('.');
			return new EventDelegate((MonoBehaviour)objects[text.Substring(0, colon)].GetComponent(TypeOf(text.Substring(colon + 1, dot - colon - 1))), text.Substring(dot + 1));
		}
		if (type == typeof(GameObject))
			return objects[text];
		if (typeof(Component).IsAssignableFrom(type))
			return type == typeof(Transform) ? objects[text].transform : objects[text].GetComponent(type);
		if (type.IsEnum)
			return Enum.Parse(type, text);
		return Convert.ChangeType(text.Trim('"'), type, CultureInfo.InvariantCulture);
	}
}
