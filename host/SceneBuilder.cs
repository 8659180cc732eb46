// Builds a scene's objects from host/scenes/<scene>.txt: the blank objects and components that the scene's code
// finds by path or reads from inspector fields. No art and no content: only names, components and links.
//   path[ : Type Type ...]        an object (parents made on the way); a leading '-' makes it start inactive
//   @path:Type.field = value      an inspector field: a path (GameObject, Transform or a component of that type,
//                                 comma-separated for an array), or a number, text or enum name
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

	public static bool Build(string scene)
	{
		string file = Path.Combine(folder, scene + ".txt");
		if (!File.Exists(file))
			return false;
		Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
		List<GameObject> roots = new List<GameObject>();
		List<GameObject> inactive = new List<GameObject>();
		List<string> links = new List<string>();
		foreach (string raw in File.ReadAllLines(file))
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
			GameObject go = Get(objects, roots, parts[0].Trim());
			if (off)
				inactive.Add(go);
			if (parts.Length > 1)
				foreach (string type in parts[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
					go.AddComponent(TypeOf(type));
		}
		foreach (string link in links)
		{
			string[] sides = link.Split('=', 2);
			string[] target = sides[0].Trim().Split(':');
			string[] member = target[1].Split('.');
			Component comp = objects[target[0]].GetComponent(TypeOf(member[0]));
			FieldInfo field = comp.GetType().GetField(member[1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			field.SetValue(comp, Value(field.FieldType, sides[1].Trim(), objects));
		}
		foreach (GameObject go in inactive)
			go.SetActive(false);
		foreach (GameObject root in roots)
			if (!inactive.Contains(root))
				root.SetActive(true);
		return true;
	}

	static GameObject Get(Dictionary<string, GameObject> objects, List<GameObject> roots, string path)
	{
		GameObject go;
		if (objects.TryGetValue(path, out go))
			return go;
		int slash = path.LastIndexOf('/');
		go = new GameObject(path.Substring(slash + 1));
		if (slash < 0)
		{
			go.SetActive(false);
			roots.Add(go);
		}
		else
			go.transform.parent = Get(objects, roots, path.Substring(0, slash)).transform;
		objects[path] = go;
		return go;
	}

	static Type TypeOf(string name)
	{
		return game.GetType(name) ?? typeof(GameObject).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name);
	}

	static object Value(Type type, string text, Dictionary<string, GameObject> objects)
	{
		if (type.IsArray)
		{
			string[] items = text.Split(',', StringSplitOptions.RemoveEmptyEntries);
			Array array = Array.CreateInstance(type.GetElementType(), items.Length);
			for (int i = 0; i < items.Length; i++)
				array.SetValue(Value(type.GetElementType(), items[i].Trim(), objects), i);
			return array;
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
