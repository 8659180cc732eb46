using System.Collections.Generic;
using System.IO;

/// <summary>
/// The map missions (mini challenges) of every map and difficulty, with their progress in this run.
/// Format: a 2-byte big-endian count, then per mission: map id, difficulty (1..4), challenge count,
/// per challenge its kind (MapChallengeType) and amount, then the reward's byte length and bytes
/// (a RewardLevelUp in the server's encoding; length 0 for none). Ints are read through
/// Utils.ReadInt.
/// </summary>
public class MapMissionData
{
	private List<int> mapIds = new List<int>();
	private List<int> difficulties = new List<int>();
	private List<MapMission> missions = new List<MapMission>();

	public MapMissionData(byte[] data)
	{
		MemoryStream stream = new MemoryStream(data);
		BinaryReader reader = new BinaryReader(stream);
		int count = (reader.ReadByte() << 8) | reader.ReadByte();
		for (int i = 0; i < count; i++)
		{
			mapIds.Add(Utils.ReadInt(reader));
			difficulties.Add(Utils.ReadInt(reader));
			MapMissionElem[] elems = new MapMissionElem[Utils.ReadInt(reader)];
			for (int j = 0; j < elems.Length; j++)
			{
				elems[j] = new MapMissionElem(Utils.ReadInt(reader), Utils.ReadInt(reader), 0);
			}
			RewardLevelUp reward = null;
			int rewardLength = Utils.ReadInt(reader);
			if (rewardLength > 0)
			{
				reward = new RewardLevelUp();
				reward.LoadData(reader.ReadBytes(rewardLength));
			}
			missions.Add(new MapMission(elems, reward));
		}
		stream.Close();
	}

	/// <summary>
	/// Null when the map has no mission at that difficulty (1..4).
	/// </summary>
	public MapMission GetMission(int mapId, int difficulty)
	{
		for (int i = 0; i < missions.Count; i++)
		{
			if (mapIds[i] == mapId && difficulties[i] == difficulty)
			{
				return missions[i];
			}
		}
		return null;
	}

	/// <summary>
	/// The endless sub-map's missions are played one after the other: the first one not completed,
	/// or its last one once all are.
	/// </summary>
	public MapMission GetCurrentMissionSubMap5()
	{
		MapMission current = null;
		for (int i = 0; i < missions.Count; i++)
		{
			if (mapIds[i] == WorldMapDef.MAP_ID.SUB_MAP_500)
			{
				current = missions[i];
				if (!IsCompleted(current))
				{
					break;
				}
			}
		}
		return current;
	}

	/// <summary>
	/// All challenges done on all maps; stars unlock maps and difficulties.
	/// </summary>
	public int GetTotalStars()
	{
		int stars = 0;
		for (int i = 0; i < missions.Count; i++)
		{
			stars += missions[i].GetTotalStars();
		}
		return stars;
	}

	/// <summary>
	/// The lowest difficulty (1..4) of the map whose mission is not completed; 0 when all are.
	/// </summary>
	public int GetMinFailMission(int mapId)
	{
		int min = 0;
		for (int i = 0; i < missions.Count; i++)
		{
			if (mapIds[i] == mapId && !IsCompleted(missions[i]) && (min == 0 || difficulties[i] < min))
			{
				min = difficulties[i];
			}
		}
		return min;
	}

	/// <summary>
	/// Stars of the mission the map's node shows: the lowest one not completed, else the hardest.
	/// </summary>
	public int GetMissionStatus(int mapId)
	{
		int difficulty = GetMinFailMission(mapId);
		MapMission mission = GetMission(mapId, difficulty > 0 ? difficulty : 4);
		return mission != null ? mission.GetTotalStars() : 0;
	}

	/// <summary>
	/// Whether the map has stars won since this was last asked; asking marks them as shown.
	/// </summary>
	public bool GetMissionStatusEffect(int mapId)
	{
		bool isNew = false;
		for (int i = 0; i < missions.Count; i++)
		{
			if (mapIds[i] != mapId)
			{
				continue;
			}
			foreach (MapMissionElem elem in missions[i].missionelement)
			{
				isNew |= elem.IsNew;
				elem.IsNew = false;
			}
		}
		return isNew;
	}

	private bool IsCompleted(MapMission mission)
	{
		return mission.GetTotalStars() == mission.missionelement.Length;
	}
}
