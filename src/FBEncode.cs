using System.IO;
using System.Text;

/// <summary>
/// Writes a key/value map in the wire format that FBDecode reads. An object is FBTYPE_OBJECT_START,
/// its entries, FBTYPE_OBJECT_END. An entry is a type tag (1 byte), the key (4 bytes) and the value;
/// numbers are big-endian, floats and doubles are written as their raw bits, strings and binaries
/// carry a 4-byte length, arrays a 4-byte count. A nested object entry is OBJECT_START, the key,
/// the child's entries and OBJECT_END. A null value is not written, so it reads back as absent.
/// </summary>
public class FBEncode
{
	private MemoryStream body = new MemoryStream();

	public void addBoolean(int key, bool value)
	{
		putHead(value ? FBType.FBTYPE_BOOLEAN_TRUE : FBType.FBTYPE_BOOLEAN_FALSE, key);
	}

	public void addInt(int key, int value)
	{
		putHead(FBType.FBTYPE_SINT32, key);
		put(value, 4);
	}

	public void addLong(int key, long value)
	{
		putHead(FBType.FBTYPE_SINT64, key);
		put(value, 8);
	}

	public void addFloat(int key, float value)
	{
		putHead(FBType.FBTYPE_FLOAT, key);
		put(System.BitConverter.SingleToInt32Bits(value), 4);
	}

	public void addDouble(int key, double value)
	{
		putHead(FBType.FBTYPE_DOUBLE, key);
		put(System.BitConverter.DoubleToInt64Bits(value), 8);
	}

	public void addString(int key, string value)
	{
		if (value == null)
			return;
		putHead(FBType.FBTYPE_STRING_UTF8, key);
		putBytes(Encoding.UTF8.GetBytes(value));
	}

	public void addBinary(int key, byte[] value)
	{
		if (value == null)
			return;
		putHead(FBType.FBTYPE_BINARY, key);
		putBytes(value);
	}

	public void addArrayShort(int key, short[] value)
	{
		if (value == null)
			return;
		putHead(FBType.FBTYPE_ARRAY_SHORT, key);
		put(value.Length, 4);
		foreach (short v in value)
			put(v, 2);
	}

	public void addArrayInt(int key, int[] value)
	{
		if (value == null)
			return;
		putHead(FBType.FBTYPE_ARRAY_INT, key);
		put(value.Length, 4);
		foreach (int v in value)
			put(v, 4);
	}

	public void addArrayLong(int key, long[] value)
	{
		if (value == null)
			return;
		putHead(FBType.FBTYPE_ARRAY_LONG, key);
		put(value.Length, 4);
		foreach (long v in value)
			put(v, 8);
	}

	public void addArrayFloat(int key, float[] value)
	{
		if (value == null)
			return;
		putHead(FBType.FBTYPE_ARRAY_FLOAT, key);
		put(value.Length, 4);
		foreach (float v in value)
			put(System.BitConverter.SingleToInt32Bits(v), 4);
	}

	public void addArrayDouble(int key, double[] value)
	{
		if (value == null)
			return;
		putHead(FBType.FBTYPE_ARRAY_DOUBLE, key);
		put(value.Length, 4);
		foreach (double v in value)
			put(System.BitConverter.DoubleToInt64Bits(v), 8);
	}

	public void addArrayString(int key, string[] value)
	{
		if (value == null)
			return;
		putHead(FBType.FBTYPE_ARRAY_STRING_UTF8, key);
		put(value.Length, 4);
		foreach (string v in value)
			putBytes(Encoding.UTF8.GetBytes(v));
	}

	public void addArrayBinary(int key, byte[][] value)
	{
		if (value == null)
			return;
		putHead(FBType.FBTYPE_ARRAY_BINARY, key);
		put(value.Length, 4);
		foreach (byte[] v in value)
			putBytes(v);
	}

	public void addFBEncode(int key, FBEncode value)
	{
		if (value == null)
			return;
		putHead(FBType.FBTYPE_OBJECT_START, key);
		value.body.WriteTo(body);
		body.WriteByte(FBType.FBTYPE_OBJECT_END);
	}

	public void addArrayFBEncode(int key, FBEncode[] value)
	{
		if (value == null)
			return;
		putHead(FBType.FBTYPE_ARRAY_OBJECT, key);
		put(value.Length, 4);
		foreach (FBEncode v in value)
			body.Write(v.toByteArray());
	}

	public byte[] toByteArray()
	{
		MemoryStream o = new MemoryStream();
		o.WriteByte(FBType.FBTYPE_OBJECT_START);
		body.WriteTo(o);
		o.WriteByte(FBType.FBTYPE_OBJECT_END);
		return o.ToArray();
	}

	private void putHead(int type, int key)
	{
		body.WriteByte((byte)type);
		put(key, 4);
	}

	private void putBytes(byte[] data)
	{
		put(data.Length, 4);
		body.Write(data, 0, data.Length);
	}

	private void put(long value, int size)
	{
		for (int i = size - 1; i >= 0; i--)
			body.WriteByte((byte)(value >> (8 * i)));
	}
}
