// Stand-in for UnityEngine.Resources (engine not available): the game's resource folders are not in the
// repository. A prefab load (GameObject or Transform) answers a blank prefab named after
// the path's last part, the same object for the same path, since its callers instantiate it without a check;
// so does an untyped load (its one caller, PaymentManager, stops billing when the billing plug-in's inventory is
// missing); other asset types answer null, as the engine does for a missing resource, and LoadAll finds nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static Object Load(string path)
		{
			return Load<GameObject>(path);
		}

		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) != typeof(GameObject) && typeof(T) != typeof(Transform))
				return null;
			GameObject prefab;
			if (!prefabs.TryGetValue(path, out prefab))
				prefabs[path] = prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
			return typeof(T) == typeof(Transform) ? (T)(Object)prefab.transform : (T)(Object)prefab;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			return new T[0];
		}

		public static void UnloadAsset(Object assetToUnload)
		{
		}
	}
}
