/// <summary>
/// The player's missions (challenges). Progress seen in battle is counted here (SIDE.CLIENT) and
/// sent later by SendUpdateMission; progress the server counts (SIDE.SERVER) comes with a new list.
/// A mission that gets done shows the mission popup of the current screen.
/// </summary>
public class Mission
{
	public enum SIDE
	{
		CLIENT,
		SERVER
	}

	public const int MISSION_UPGRADEITEM = DefineIDs.MISSION_ID_UPGRADE_ITEMS;
	public const int MISSION_SELLITEM = DefineIDs.MISSION_ID_SELL_ITEMS;
	public const int MISSION_GACHA = DefineIDs.MISSION_ID_BUY_BANANABOX;

	public MissionObj[] missions = new MissionObj[0];

	// The list before the last LoadData, to tell which missions the server has just finished.
	private MissionObj[] previous = new MissionObj[0];

	public Mission(byte[] bin, bool isNotify)
	{
		LoadData(bin, -1, isNotify);
	}

	/// <summary>
	/// Main map n is mission id n - 1; sub-map n * 100 is mission id 11 + n.
	/// </summary>
	public static int ConvertMapIDtoMissionID(int mapId)
	{
		if (mapId < 100)
		{
			return DefineIDs.MISSION_ID_DOMINATE_MAP_1 + mapId - 1;
		}
		return DefineIDs.MISSION_ID_DOMINATE_SUB_MAP_1 + mapId / 100 - 1;
	}

	/// <summary>
	/// Takes the server's list (key 0 the count, keys 1.. the missions). Progress not sent yet is
	/// kept. With isNotify, missions the new list shows done for the first time pop up, except those
	/// of missionId, which the caller's CheckStatus handles.
	/// </summary>
	public void LoadData(byte[] bin, int missionId, bool isNotify = true)
	{
		FBDecode de = new FBDecode();
		if (!de.decode(bin))
		{
			Utils.LogError("Can't decode missions");
			return;
		}
		previous = missions;
		missions = new MissionObj[de.getInt(FUKeys.KEY_MISSIONLIST_LENGTH)];
		for (int i = 0; i < missions.Length; i++)
		{
			missions[i] = new MissionObj(de.getBinary(FUKeys.KEY_MISSIONLIST_ELEMENT + i));
			MissionObj old = Find(previous, missions[i]);
			if (old != null && old.getDeltaCount() > 0)
			{
				missions[i].increaseQuantity(old.getDeltaCount());
				missions[i].increaseDeltaCount(old.getDeltaCount());
			}
			if (isNotify && missions[i].getId() != missionId && IsNewlyDone(missions[i]))
			{
				ShowPopup(missions[i]);
			}
		}
	}

	/// <summary>
	/// For the active missions of missionId at difficulty or below (any difficulty when it is
	/// negative): CLIENT adds amount to their progress, SERVER looks at what the last list brought.
	/// </summary>
	public void CheckStatus(int missionId, int difficulty, SIDE side, int amount)
	{
		for (int i = 0; i < missions.Length; i++)
		{
			MissionObj mission = missions[i];
			if (mission.getId() != missionId || !mission.isActive() || (difficulty >= 0 && mission.getDifficulty() > difficulty))
			{
				continue;
			}
			if (side == SIDE.CLIENT)
			{
				if (mission.isDone())
				{
					continue;
				}
				int before = mission.getCrtQuantity();
				mission.increaseQuantity(amount);
				mission.increaseDeltaCount(mission.getCrtQuantity() - before);
				if (mission.isDone())
				{
					ShowPopup(mission);
				}
			}
			else if (IsNewlyDone(mission))
			{
				ShowPopup(mission);
			}
		}
	}

	/// <summary>
	/// Sends the progress counted since the last send; UpdateMissionResponse clears it.
	/// </summary>
	public void SendUpdateMission()
	{
		for (int i = 0; i < missions.Length; i++)
		{
			if (missions[i].getDeltaCount() > 0)
			{
				GameInstance.httpInst.SendUpdateMission(missions[i].getId(), missions[i].getDifficulty(), missions[i].getDeltaCount());
			}
		}
	}

	public int CountDoneMission()
	{
		int count = 0;
		for (int i = 0; i < missions.Length; i++)
		{
			if (missions[i].isDone())
			{
				count++;
			}
		}
		return count;
	}

	private bool IsNewlyDone(MissionObj mission)
	{
		MissionObj old = Find(previous, mission);
		return mission.isDone() && (old == null || !old.isDone());
	}

	private static MissionObj Find(MissionObj[] list, MissionObj mission)
	{
		for (int i = 0; i < list.Length; i++)
		{
			if (list[i].getId() == mission.getId() && list[i].getDifficulty() == mission.getDifficulty())
			{
				return list[i];
			}
		}
		return null;
	}

	private static void ShowPopup(MissionObj mission)
	{
		if (IGMMng.Instance != null)
		{
			IGMMng.Instance.ShowMissionPopup(mission);
		}
		else if (MenuMng.Instance != null)
		{
			MenuMng.Instance.ShowMissionPopup(mission);
		}
	}
}
