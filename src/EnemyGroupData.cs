using System.IO;

/// <summary>
/// The CE (enemy group) list of the generated levels, indexed by the entries of CEMapFormat.
/// Format: a 2-byte big-endian count, then per group: id (int), Z, ZRemain, ZOffset (floats),
/// aircraft, turret and rocket counts, PercentType1, PercentType2, drop item (0/1), the count of
/// path difficulties and those difficulties (ints) (Utils.ReadInt / ReadFloat).
/// </summary>
public class EnemyGroupData
{
	public EnemyGroup[] listCE;

	public EnemyGroupData(byte[] data)
	{
		MemoryStream stream = new MemoryStream(data);
		BinaryReader reader = new BinaryReader(stream);
		int count = (reader.ReadByte() << 8) | reader.ReadByte();
		listCE = new EnemyGroup[count];
		for (int i = 0; i < count; i++)
		{
			EnemyGroup ce = new EnemyGroup();
			ce.Id = Utils.ReadInt(reader);
			ce.Z = Utils.ReadFloat(reader);
			ce.ZRemain = Utils.ReadFloat(reader);
			ce.ZOffset = Utils.ReadFloat(reader);
			ce.NumberOfAircraft = Utils.ReadInt(reader);
			ce.NumberOfTurret = Utils.ReadInt(reader);
			ce.NumberOfRocket = Utils.ReadInt(reader);
			ce.PercentType1 = Utils.ReadInt(reader);
			ce.PercentType2 = Utils.ReadInt(reader);
			ce.requestAircraftDropItem = Utils.ReadInt(reader) != 0;
			ce.diffPathIds = new int[Utils.ReadInt(reader)];
			for (int j = 0; j < ce.diffPathIds.Length; j++)
			{
				ce.diffPathIds[j] = Utils.ReadInt(reader);
			}
			listCE[i] = ce;
		}
		stream.Close();
	}
}
