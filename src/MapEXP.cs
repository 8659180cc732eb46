/// <summary>
/// The most EXP a map and difficulty can give (MapValueTable format).
/// </summary>
public class MapEXP : MapValueTable
{
	public MapEXP(byte[] data) : base(data)
	{
	}

	public int getMaxValue(int mapId, int difficulty)
	{
		return GetMapValue(mapId, difficulty);
	}
}
