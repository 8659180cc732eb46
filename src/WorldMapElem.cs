/// <summary>
/// One opened difficulty of one map, from the world map answer (FUKeys.KEY_WM_MAP_*).
/// </summary>
public class WorldMapElem
{
	private int mapId;
	private int mapLevel;
	private int completedPoint;
	private int priceUnlock;

	public void LoadData(byte[] bin)
	{
		FBDecode de = new FBDecode();
		if (!de.decode(bin))
		{
			Utils.LogError("Can't decode world map element");
			return;
		}
		mapId = de.getInt(FUKeys.KEY_WM_MAP_ID);
		mapLevel = de.getInt(FUKeys.KEY_WM_MAP_LEVEL);
		completedPoint = de.getInt(FUKeys.KEY_WM_MAP_COMPLETED_POINT);
		priceUnlock = de.getInt(FUKeys.KEY_WM_MAP_PRICE_UNLOCK);
	}

	public int getMapId()
	{
		return mapId;
	}

	public int getMapLevel()
	{
		return mapLevel;
	}

	/// <summary>
	/// The best score on this map and difficulty.
	/// </summary>
	public int getCompletedPoint()
	{
		return completedPoint;
	}

	/// <summary>
	/// Stars still asked for this difficulty; 0 when nothing is asked.
	/// </summary>
	public int getPriceUnlock()
	{
		return priceUnlock;
	}
}
