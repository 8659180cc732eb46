using System.IO;

/// <summary>
/// Words a player name may not contain. Format: a 2-byte big-endian count, then the words
/// (BinaryReader.ReadString).
/// </summary>
public class ForbiddenNameData
{
	private string[] words;

	public ForbiddenNameData(byte[] data)
	{
		MemoryStream stream = new MemoryStream(data);
		BinaryReader reader = new BinaryReader(stream);
		int count = (reader.ReadByte() << 8) | reader.ReadByte();
		words = new string[count];
		for (int i = 0; i < count; i++)
		{
			words[i] = reader.ReadString().ToLower();
		}
		stream.Close();
	}

	/// <summary>
	/// False when the name contains a forbidden word, whatever its case.
	/// </summary>
	public bool IsTrueName(string name)
	{
		string lower = name.ToLower();
		for (int i = 0; i < words.Length; i++)
		{
			if (lower.Contains(words[i]))
			{
				return false;
			}
		}
		return true;
	}
}
