/// <summary>
/// The energy a map and difficulty costs to enter (MapValueTable format).
/// </summary>
public class MapStamina : MapValueTable
{
	public MapStamina(byte[] data) : base(data)
	{
	}

	public int getEnegry(int mapId, int difficulty)
	{
		return GetMapValue(mapId, difficulty);
	}
}
