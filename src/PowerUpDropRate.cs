/// <summary>
/// The chance in percent that an enemy of a map and difficulty carries a power-up (MapValueTable
/// format).
/// </summary>
public class PowerUpDropRate : MapValueTable
{
	public PowerUpDropRate(byte[] data) : base(data)
	{
	}

	public float getDroprate(int mapId, int difficulty)
	{
		return GetMapValue(mapId, difficulty);
	}
}
