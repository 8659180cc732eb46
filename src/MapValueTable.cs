using System.IO;

/// <summary>
/// One value per map and difficulty. Format: a 2-byte big-endian row count, then per row the map id
/// and the values for difficulties 0..3, five ints read through Utils.ReadInt.
/// </summary>
public class MapValueTable
{
	private int[] mapIds;
	private int[][] values;

	public MapValueTable(byte[] data)
	{
		MemoryStream stream = new MemoryStream(data);
		BinaryReader reader = new BinaryReader(stream);
		int count = (reader.ReadByte() << 8) | reader.ReadByte();
		mapIds = new int[count];
		values = new int[count][];
		for (int i = 0; i < count; i++)
		{
			mapIds[i] = Utils.ReadInt(reader);
			values[i] = new int[4];
			for (int j = 0; j < 4; j++)
			{
				values[i][j] = Utils.ReadInt(reader);
			}
		}
		stream.Close();
	}

	/// <summary>
	/// 0 for a map the table does not list.
	/// </summary>
	protected int GetMapValue(int mapId, int difficulty)
	{
		for (int i = 0; i < mapIds.Length; i++)
		{
			if (mapIds[i] == mapId)
			{
				return values[i][difficulty];
			}
		}
		return 0;
	}
}
