using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The aircraft paths of the generated levels (EnemySpawnController), with the indexes of the
/// paths of each path difficulty and of the high-level paths. Format: a 2-byte big-endian count,
/// then per path: difficulty, high level (0/1), special (0/1), aircraft count (-1 keeps the
/// group's) as ints, the side value as a float, the point count as an int and the points as x, y, z
/// floats (Utils.ReadInt / ReadFloat).
/// </summary>
public class AircraftPathData
{
	public AircraftPath[] ListPath;
	public List<int> highLevels = new List<int>();
	public List<int>[] diffPaths;

	public AircraftPathData(byte[] data)
	{
		MemoryStream stream = new MemoryStream(data);
		BinaryReader reader = new BinaryReader(stream);
		int count = (reader.ReadByte() << 8) | reader.ReadByte();
		ListPath = new AircraftPath[count];
		int[] diffs = new int[count];
		int maxDiff = -1;
		for (int i = 0; i < count; i++)
		{
			diffs[i] = Utils.ReadInt(reader);
			maxDiff = Mathf.Max(maxDiff, diffs[i]);
			if (Utils.ReadInt(reader) != 0)
			{
				highLevels.Add(i);
			}
			AircraftPath path = new AircraftPath();
			path.isSpecialPath = Utils.ReadInt(reader) != 0;
			path.numAircraft = Utils.ReadInt(reader);
			path.Value = Utils.ReadFloat(reader);
			path.Path = new Vector3[Utils.ReadInt(reader)];
			for (int j = 0; j < path.Path.Length; j++)
			{
				path.Path[j] = new Vector3(Utils.ReadFloat(reader), Utils.ReadFloat(reader), Utils.ReadFloat(reader));
			}
			ListPath[i] = path;
		}
		stream.Close();

		diffPaths = new List<int>[maxDiff + 1];
		for (int i = 0; i < diffPaths.Length; i++)
		{
			diffPaths[i] = new List<int>();
		}
		for (int i = 0; i < count; i++)
		{
			diffPaths[diffs[i]].Add(i);
		}
	}
}
