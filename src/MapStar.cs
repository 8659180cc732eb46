/// <summary>
/// The most stars a map and difficulty can give (MapValueTable format).
/// </summary>
public class MapStar : MapValueTable
{
	public MapStar(byte[] data) : base(data)
	{
	}

	public int getMaxValue(int mapId, int difficulty)
	{
		return GetMapValue(mapId, difficulty);
	}
}
