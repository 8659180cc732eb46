using System.IO;

public class ZombieInfo
{
	public int id;
	public string lifeName;
}

/// <summary>
/// Wrecks that some enemies leave: the enemy's object name (lifeName) and the poolZombie id of its
/// wreck. Format: a 2-byte big-endian count, then per row the id (Utils.ReadInt) and the name
/// (BinaryReader.ReadString).
/// </summary>
public class ZombieData
{
	public ZombieInfo[] zombie;

	public ZombieData(byte[] data)
	{
		MemoryStream stream = new MemoryStream(data);
		BinaryReader reader = new BinaryReader(stream);
		int count = (reader.ReadByte() << 8) | reader.ReadByte();
		zombie = new ZombieInfo[count];
		for (int i = 0; i < count; i++)
		{
			zombie[i] = new ZombieInfo();
			zombie[i].id = Utils.ReadInt(reader);
			zombie[i].lifeName = reader.ReadString();
		}
		stream.Close();
	}
}
