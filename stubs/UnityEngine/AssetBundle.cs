// Stand-in for UnityEngine.AssetBundle and UnityEngine.Caching (engine not available). Bundle format of this
// stand-in: a zip archive (System.IO.Compression); each entry is one text asset, its name the entry's file name
// without folder and extension (e.g. "GameSetting_ObjVersions.bytes" -> asset "GameSetting_ObjVersions").
// Load hands back a TextAsset with the entry's bytes, or null when the name is not in the bundle.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		readonly Dictionary<string, byte[]> assets = new Dictionary<string, byte[]>();

		internal static AssetBundle CreateFromMemoryImmediate(byte[] binary)
		{
			AssetBundle bundle = new AssetBundle();
			try
			{
				using (ZipArchive zip = new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read))
					foreach (ZipArchiveEntry entry in zip.Entries)
					{
						if (entry.Name.Length == 0)
							continue;
						MemoryStream data = new MemoryStream();
						using (Stream s = entry.Open())
							s.CopyTo(data);
						bundle.assets[Path.GetFileNameWithoutExtension(entry.Name)] = data.ToArray();
					}
			}
			catch (InvalidDataException e)
			{
				Debug.LogError("The asset bundle can't be loaded: " + e.Message);
				return null;
			}
			return bundle;
		}

		public Object Load(string name, Type type)
		{
			byte[] data;
			if (!assets.TryGetValue(name, out data) || !type.IsAssignableFrom(typeof(TextAsset)))
				return null;
			return new TextAsset(name, data);
		}
	}

	public static class Caching
	{
		public static bool ready
		{
			get { return true; }
		}
	}
}
