using System.IO;

/// <summary>
/// The CE list of each map and difficulty of the generated levels. Format: a 2-byte big-endian
/// count, then per row: map id, difficulty, entry count and the entries (ints, Utils.ReadInt; see
/// CEMapFormat for what an entry means).
/// </summary>
public class CEControl
{
	private int[] mapIds;
	private int[] difficulties;
	private CEMapFormat[] formats;

	public CEControl(byte[] data)
	{
		MemoryStream stream = new MemoryStream(data);
		BinaryReader reader = new BinaryReader(stream);
		int count = (reader.ReadByte() << 8) | reader.ReadByte();
		mapIds = new int[count];
		difficulties = new int[count];
		formats = new CEMapFormat[count];
		for (int i = 0; i < count; i++)
		{
			mapIds[i] = Utils.ReadInt(reader);
			difficulties[i] = Utils.ReadInt(reader);
			formats[i] = new CEMapFormat();
			formats[i].ceInfos = new int[Utils.ReadInt(reader)];
			for (int j = 0; j < formats[i].ceInfos.Length; j++)
			{
				formats[i].ceInfos[j] = Utils.ReadInt(reader);
			}
		}
		stream.Close();
	}

	/// <summary>
	/// Null when the map and difficulty have no row.
	/// </summary>
	public CEMapFormat getCEFormat(int mapId, int difficulty)
	{
		for (int i = 0; i < formats.Length; i++)
		{
			if (mapIds[i] == mapId && difficulties[i] == difficulty)
			{
				return formats[i];
			}
		}
		return null;
	}
}
