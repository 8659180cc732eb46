/*
 * Parses the bytes into a dictionary from key to boxed value. decode resets the map and runs
 * readObject, which checks the start tag and hands off to readEntries; that loop reads a tag, a
 * 4-byte key and the value from readValue until the end tag. Every reader moves the shared pos
 * through data, nested objects included, which this instance reads into a fresh FBDecode's map. An
 * out-of-range index or a FormatException anywhere ends the parse in decode's catch.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Reads the key/value map written by FBEncode (layout described there). decode returns false,
/// and keeps no values, when the bytes are null, cut short, carry an unknown tag or trail past the
/// end marker. A get of an absent key, or of a key holding another type, gives the type's default:
/// 0, false or null.
/// </summary>
public class FBDecode
{
	private Dictionary<int, object> values = new Dictionary<int, object>();
	private byte[] data;
	private int pos;

	public bool decode(byte[] bin)
	{
		Clear();
		if (bin == null)
			return false;
		data = bin;
		pos = 0;
		try
		{
			readObject(values);
			if (pos != data.Length)
				throw new System.FormatException();
			return true;
		}
		catch (System.Exception)
		{
			// Catching every exception also covers the IndexOutOfRangeException thrown when
			// data[pos++] runs past a short input; entries read before the failure are dropped
			// here.
			Clear();
			return false;
		}
		finally
		{
			data = null;
		}
	}

	public void Clear()
	{
		values.Clear();
	}

	public bool containsKey(int key)
	{
		return values.ContainsKey(key);
	}

	public bool getBoolean(int key) { return get<bool>(key); }
	public int getInt(int key) { return get<int>(key); }
	public long getLong(int key) { return get<long>(key); }
	public float getFloat(int key) { return get<float>(key); }
	public double getDouble(int key) { return get<double>(key); }
	public string getString(int key) { return get<string>(key); }
	public byte[] getBinary(int key) { return get<byte[]>(key); }
	public short[] getArrayShort(int key) { return get<short[]>(key); }
	public int[] getArrayInt(int key) { return get<int[]>(key); }
	public long[] getArrayLong(int key) { return get<long[]>(key); }
	public float[] getArrayFloat(int key) { return get<float[]>(key); }
	public double[] getArrayDouble(int key) { return get<double[]>(key); }
	public string[] getArrayString(int key) { return get<string[]>(key); }
	public byte[][] getArrayBinary(int key) { return get<byte[][]>(key); }
	public FBDecode getFBDecode(int key) { return get<FBDecode>(key); }
	public FBDecode[] getArrayFBDecode(int key) { return get<FBDecode[]>(key); }

	private T get<T>(int key)
	{
		object v;
		// The is test needs the exact boxed type: an entry written by addInt is a boxed int, so
		// getLong on that key gives 0, not the number.
		return values.TryGetValue(key, out v) && v is T ? (T)v : default(T);
	}

	private void readObject(Dictionary<int, object> into)
	{
		if (data[pos++] != FBType.FBTYPE_OBJECT_START)
			throw new System.FormatException();
		readEntries(into);
	}

	private void readEntries(Dictionary<int, object> into)
	{
		int type;
		while ((type = data[pos++]) != FBType.FBTYPE_OBJECT_END)
		{
			int key = (int)read(4);
			// A repeated key overwrites the earlier value, so the last occurrence wins.
			into[key] = readValue(type);
		}
	}

	private object readValue(int type)
	{
		switch (type)
		{
		case FBType.FBTYPE_BOOLEAN_TRUE:
			return true;
		case FBType.FBTYPE_BOOLEAN_FALSE:
			return false;
		// Signed and unsigned tags share one reader; the 4 bytes are cast to int, so FF FF FF FF
		// gives -1 either way.
		case FBType.FBTYPE_UINT32:
		case FBType.FBTYPE_SINT32:
			return (int)read(4);
		case FBType.FBTYPE_UINT64:
		case FBType.FBTYPE_SINT64:
			return read(8);
		case FBType.FBTYPE_FLOAT:
			return System.BitConverter.Int32BitsToSingle((int)read(4));
		case FBType.FBTYPE_DOUBLE:
			return System.BitConverter.Int64BitsToDouble(read(8));
		case FBType.FBTYPE_STRING_UTF8:
			return Encoding.UTF8.GetString(readBytes());
		case FBType.FBTYPE_BINARY:
			return readBytes();
		case FBType.FBTYPE_ARRAY_SHORT:
			short[] shorts = new short[count(2)];
			for (int i = 0; i < shorts.Length; i++)
				shorts[i] = (short)read(2);
			return shorts;
		case FBType.FBTYPE_ARRAY_INT:
			int[] ints = new int[count(4)];
			for (int i = 0; i < ints.Length; i++)
				ints[i] = (int)read(4);
			return ints;
		case FBType.FBTYPE_ARRAY_LONG:
			long[] longs = new long[count(8)];
			for (int i = 0; i < longs.Length; i++)
				longs[i] = read(8);
			return longs;
		case FBType.FBTYPE_ARRAY_FLOAT:
			float[] floats = new float[count(4)];
			for (int i = 0; i < floats.Length; i++)
				floats[i] = System.BitConverter.Int32BitsToSingle((int)read(4));
			return floats;
		case FBType.FBTYPE_ARRAY_DOUBLE:
			double[] doubles = new double[count(8)];
			for (int i = 0; i < doubles.Length; i++)
				doubles[i] = System.BitConverter.Int64BitsToDouble(read(8));
			return doubles;
		case FBType.FBTYPE_ARRAY_STRING_UTF8:
			string[] strings = new string[count(4)];
			for (int i = 0; i < strings.Length; i++)
				strings[i] = Encoding.UTF8.GetString(readBytes());
			return strings;
		case FBType.FBTYPE_ARRAY_BINARY:
			byte[][] binaries = new byte[count(4)][];
			for (int i = 0; i < binaries.Length; i++)
				binaries[i] = readBytes();
			return binaries;
		// The start tag was already consumed as this entry's type and its key read, so only the
		// entries and end tag remain; this instance's reader fills the child's map, leaving the
		// child's own data unset.
		case FBType.FBTYPE_OBJECT_START:
			FBDecode child = new FBDecode();
			readEntries(child.values);
			return child;
		// Each element is a whole object with its own start and end tag, as FBEncode writes it
		// through toByteArray, hence a minimum of 2 bytes per element.
		case FBType.FBTYPE_ARRAY_OBJECT:
			FBDecode[] children = new FBDecode[count(2)];
			for (int i = 0; i < children.Length; i++)
			{
				children[i] = new FBDecode();
				readObject(children[i].values);
			}
			return children;
		}
		throw new System.FormatException();
	}

	private byte[] readBytes()
	{
		byte[] bytes = new byte[count(1)];
		System.Array.Copy(data, pos, bytes, 0, bytes.Length);
		pos += bytes.Length;
		return bytes;
	}

	// Reads a 4-byte count and checks that that many items of at least minSize bytes can still follow.
	private int count(int minSize)
	{
		int n = (int)read(4);
		// The product is taken as long so a huge count cannot wrap: n = 0x40000000 with minSize 4
		// is 4 GiB, above any remaining length, and throws before the array is allocated.
		if (n < 0 || (long)n * minSize > data.Length - pos)
			throw new System.FormatException();
		return n;
	}

	private long read(int size)
	{
		long v = 0;
		// Big-endian: each byte shifts the total left by 8, so 00 00 01 2C gives 300; running off
		// the end throws from the array index.
		for (int i = 0; i < size; i++)
			v = (v << 8) | data[pos++];
		return v;
	}
}
