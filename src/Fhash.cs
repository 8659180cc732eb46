/// <summary>
/// Checksum of a request payload, sent in the request header before the payload (see
/// HTTPConnector.SendToServer): 32-bit FNV-1a over every byte.
/// </summary>
public class Fhash
{
	public static int hash(byte[] data)
	{
		uint h = 2166136261u;
		foreach (byte b in data)
			h = (h ^ b) * 16777619u;
		return (int)h;
	}
}
