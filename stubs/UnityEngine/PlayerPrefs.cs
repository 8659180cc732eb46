// Stand-in for UnityEngine.PlayerPrefs (engine not available): string values by key, written to
// PlayerPrefs.json in Application.persistentDataPath on every change (reloaded if that folder changes).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		sealed class Store
		{
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;
		static string storePath;

		static Store Data
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
				if (store == null || path != storePath)
				{
					storePath = path;
					store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
				}
				return store;
			}
		}

		public static void Save()
		{
			Store data = Data;
			File.WriteAllText(storePath, JsonSerializer.Serialize(data));
		}

		public static void SetString(string key, string value)
		{
			Data.strings[key] = value;
			// Every change is written to disk at once, where Unity keeps changes in memory until
			// Save is called or the application quits.
			Save();
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string v;
			return Data.strings.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Data.strings.ContainsKey(key);
		}
	}
}
