using System.IO;

public class InvFriendsCell
{
	public int numFriends;
}

/// <summary>
/// The steps of the invite-friends reward, in order: how many invited friends each one asks.
/// Format: a 2-byte big-endian count, then per step the friend count (Utils.ReadInt).
/// </summary>
public class InvFriendsConst
{
	public InvFriendsCell[] cells;

	public InvFriendsConst(byte[] data)
	{
		MemoryStream stream = new MemoryStream(data);
		BinaryReader reader = new BinaryReader(stream);
		int count = (reader.ReadByte() << 8) | reader.ReadByte();
		cells = new InvFriendsCell[count];
		for (int i = 0; i < count; i++)
		{
			cells[i] = new InvFriendsCell();
			cells[i].numFriends = Utils.ReadInt(reader);
		}
		stream.Close();
	}
}
