/// <summary>
/// The player's opened maps: one WorldMapElem per map and difficulty. The list comes in the login,
/// end battle and unlock answers: key 0 the count, keys 1.. the elements.
/// </summary>
public class WorldMapInfo
{
	/// <summary>
	/// Highest main map opened, 0 before the first answer.
	/// </summary>
	public int maxMapId;
	/// <summary>
	/// maxMapId as last announced; the menu shows the unlock popup when maxMapId passes it.
	/// </summary>
	public int maxMapIdOld;

	private WorldMapElem[] listWorldMap = new WorldMapElem[0];

	public void LoadData(byte[] bin)
	{
		FBDecode de = new FBDecode();
		if (!de.decode(bin))
		{
			Utils.LogError("Can't decode world map info");
			return;
		}
		int count = de.getInt(FUKeys.KEY_WM_LIST_LENGTH);
		listWorldMap = new WorldMapElem[count];
		maxMapId = 0;
		for (int i = 0; i < count; i++)
		{
			listWorldMap[i] = new WorldMapElem();
			listWorldMap[i].LoadData(de.getBinary(FUKeys.KEY_WM_LIST_ITEM + i));
			if (listWorldMap[i].getMapId() < 100 && listWorldMap[i].getMapId() > maxMapId)
			{
				maxMapId = listWorldMap[i].getMapId();
			}
		}
		// The maps a player already has when the first answer comes are not announced as new.
		if (maxMapIdOld == 0)
		{
			maxMapIdOld = maxMapId;
		}
	}

	public int getNumOfList()
	{
		return listWorldMap.Length;
	}

	public WorldMapElem[] getListWorldMap()
	{
		return listWorldMap;
	}

	/// <summary>
	/// Highest difficulty opened on the map, -1 when the map is not opened.
	/// </summary>
	public int getMaxDiffOnMap(int mapId)
	{
		int maxDiff = -1;
		for (int i = 0; i < listWorldMap.Length; i++)
		{
			if (listWorldMap[i].getMapId() == mapId && listWorldMap[i].getMapLevel() > maxDiff)
			{
				maxDiff = listWorldMap[i].getMapLevel();
			}
		}
		return maxDiff;
	}

	/// <summary>
	/// Stars still asked for the difficulty, 0 when nothing is asked or it is not in the list.
	/// </summary>
	public int getPriceOnMap(int mapId, int mapDiff)
	{
		for (int i = 0; i < listWorldMap.Length; i++)
		{
			if (listWorldMap[i].getMapId() == mapId && listWorldMap[i].getMapLevel() == mapDiff)
			{
				return listWorldMap[i].getPriceUnlock();
			}
		}
		return 0;
	}
}
