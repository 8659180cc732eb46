using System.IO;

public class ComboSkillInfo
{
	public int m_id;
	public string m_description;
}

/// <summary>
/// The text shown for each player skill id. Format: a 2-byte big-endian count, then per row the
/// skill id (Utils.ReadInt) and the text (BinaryReader.ReadString).
/// </summary>
public class ComboSkillData
{
	public ComboSkillInfo[] m_comboskill;

	public ComboSkillData(byte[] data)
	{
		MemoryStream stream = new MemoryStream(data);
		BinaryReader reader = new BinaryReader(stream);
		int count = (reader.ReadByte() << 8) | reader.ReadByte();
		m_comboskill = new ComboSkillInfo[count];
		for (int i = 0; i < count; i++)
		{
			m_comboskill[i] = new ComboSkillInfo();
			m_comboskill[i].m_id = Utils.ReadInt(reader);
			m_comboskill[i].m_description = reader.ReadString();
		}
		stream.Close();
	}
}
