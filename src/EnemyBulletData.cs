using System.IO;
using UnityEngine;

public class EnemyBulletInfo
{
	public Vector3 m_rootscale;
}

/// <summary>
/// Enemy bullet kinds, indexed by bullet id (BarrelInfo.iBulletID). Format: a 2-byte big-endian
/// count, then per bullet the local scale of its instances as x, y, z (Utils.ReadFloat).
/// </summary>
public class EnemyBulletData
{
	public EnemyBulletInfo[] m_enemybullet;

	public EnemyBulletData(byte[] data)
	{
		MemoryStream stream = new MemoryStream(data);
		BinaryReader reader = new BinaryReader(stream);
		int count = (reader.ReadByte() << 8) | reader.ReadByte();
		m_enemybullet = new EnemyBulletInfo[count];
		for (int i = 0; i < count; i++)
		{
			m_enemybullet[i] = new EnemyBulletInfo();
			m_enemybullet[i].m_rootscale = new Vector3(Utils.ReadFloat(reader), Utils.ReadFloat(reader), Utils.ReadFloat(reader));
		}
		stream.Close();
	}
}
