/// <summary>
/// The score a map and difficulty is rated against on the end screen (MapValueTable format).
/// </summary>
public class MapScore : MapValueTable
{
	public MapScore(byte[] data) : base(data)
	{
	}

	public int GetValue(int mapId, int difficulty)
	{
		return GetMapValue(mapId, difficulty);
	}
}
