/*
 * Round-trip test for the FBEncode/FBDecode key-value format. getEncode fills static arrays with
 * random values of each kind it tests, adds each value under its own numeric key, and returns the
 * encoded bytes. checkDecode decodes those bytes and compares each key against the same static
 * arrays, logging success or fail per kind. The two methods share state only through those static
 * arrays and the one Random instance. checkDecode therefore gives meaningful results only after
 * getEncode has run in the same process, with no later getEncode call overwriting the arrays in
 * between.
 */
using UnityEngine;
using System.Linq;

public class FBProtocolTest
{
	/// <summary>
	/// Character pool for GenRandomstring: digits, ASCII punctuation (including the escaped quote
	/// and backslash), accented non-ASCII letters and a tab, so test strings are not limited to
	/// plain ASCII.
	/// </summary>
	static readonly char[] CODE_CHARS = "0123456789~!@#$%^&*()_+`-=[]{}\\|;':\",./<>?AĂÂBCDĐEÊFGHIJKLMNOÔƠPQRSTUƯVWXYZaăâbcdđeêfghijklmnoôơpqrstuưvwxyz\t".ToCharArray ();
	/// <summary>
	/// Used as the exclusive upper bound of r.Next, so each index of the pool, from 0 to its length
	/// minus one, can be picked.
	/// </summary>
	static int CODE_CHARS_LENGTH = CODE_CHARS.Length;

	/// <summary>
	/// Unseeded, so each run produces different test data; every random value in this class comes
	/// from this one instance.
	/// </summary>
	public static System.Random r = new System.Random();

	/// <summary>
	/// Key layout: each kind has a base key and its i-th value goes under base + i, so the fifth
	/// int is stored at 10004; bases are at least 10000 apart and counts are at most 128, so no two
	/// entries share a key.
	/// </summary>
	static int KEY_BOOLEAN_TRUE = 0;
	static int KEY_BOOLEAN_FALSE = 1;

	static int KEY_INT = 10000;
	static int NUM_INT = 128;
	/// <summary>
	/// Keeps the values written by getEncode so checkDecode can compare against them after
	/// decoding.
	/// </summary>
	static int[] dataInt = new int[NUM_INT];

	static int KEY_LONG = 100000;
	static int NUM_LONG = 128;
	static long[] dataLong = new long[NUM_LONG];
	
	static int KEY_FLOAT = 200000;
	static int NUM_FLOAT = 128;
	static float[] dataFloat = new float[NUM_FLOAT];
	
	static int KEY_DOUBLE = 300000;
	static int NUM_DOUBLE = 128;
	static double[] dataDouble = new double[NUM_DOUBLE];
	
	static int KEY_STRING = 400000;
	static int NUM_STRING = 16;
    static string[] datastring = new string[NUM_STRING];
	
	static int KEY_BINARY = 500000;
	static int NUM_BINARY = 16;
	/// <summary>
	/// Jagged array: each entry is allocated separately with its own random length.
	/// </summary>
	static byte[][] dataBinary = new byte[NUM_BINARY][];

	static int KEY_ARRAY_SHORT = 600000;
	static int NUM_ARRAY_SHORT = 16;
	static short[][] dataArrayShort = new short[NUM_ARRAY_SHORT][];

	static int KEY_ARRAY_INT = 700000;
	static int NUM_ARRAY_INT = 16;
	static int[][] dataArrayInt = new int[NUM_ARRAY_INT][];
	
	static int KEY_ARRAY_LONG = 800000;
	static int NUM_ARRAY_LONG = 16;
	static long[][] dataArrayLong = new long[NUM_ARRAY_LONG][];
	
	static int KEY_ARRAY_FLOAT = 900000;
	static int NUM_ARRAY_FLOAT = 16;
	static float[][] dataArrayFloat = new float[NUM_ARRAY_FLOAT][];
	
	static int KEY_ARRAY_STRING = 1000000;
	static int NUM_ARRAY_STRING = 16;
    static string[][] dataArraystring = new string[NUM_ARRAY_STRING][];
	
	/// <summary>
	/// Has no count of its own; the binary array reuses the NUM_BINARY entries of dataBinary.
	/// </summary>
	static int KEY_ARRAY_BINARY = 1100000;
	
	static int KEY_ARRAY_DOUBLE = 1200000;
	static int NUM_ARRAY_DOUBLE = 16;
	static double[][] dataArrayDouble = new double[NUM_ARRAY_DOUBLE][];

	/// <summary>
	/// Keys inside the nested object are read back through its own FBDecode, so they repeat
	/// top-level key numbers without clashing.
	/// </summary>
	static int KEY_OBJECT = 1300000;

	static int KEY_ARRAY_OBJECT = 1400000;
	static int NUM_ARRAY_OBJECT = 16;

	/// <summary>
	/// Builds a single encoder, adds the entries in a fixed order (booleans, scalars, strings,
	/// nested object, object array, binaries, typed arrays, binary array) and serializes them with
	/// toByteArray; as a side effect it overwrites the static arrays that checkDecode compares
	/// against.
	/// </summary>
	public static byte[] getEncode()
	{
        Utils.Log("*** Begin doTest1 ***");
		FBEncode encoder = new FBEncode ();

		//BOOLEAN
		encoder.addBoolean (KEY_BOOLEAN_TRUE, true);
		encoder.addBoolean (KEY_BOOLEAN_FALSE, false);

		//INT
		for (int i = 0; i < NUM_INT; i++) {
			// r.Next() yields only values from 0 to int.MaxValue - 1, so negative ints are not
			// exercised here.
			dataInt[i] = r.Next ();

			encoder.addInt (KEY_INT + i, dataInt [i]);
		}
		
		//LONG
		for (int i = 0; i < NUM_LONG / 2; i++) {
			// First half of the longs stay below 2^31; the second half, from LongRandom, spans
			// roughly ±1e15 and includes negatives.
			dataLong[i] = (long) r.Next();
			encoder.addLong (KEY_LONG + i, dataLong [i]);
		}

		for (int i = NUM_LONG / 2; i < NUM_LONG; i++) {
			dataLong[i] = (long) LongRandom(-1000000000000000, 1000000000000000);
			encoder.addLong (KEY_LONG + i, dataLong [i]);
		}
		
		//FLOAT
		for (int i = 0; i < NUM_FLOAT; i++) {
			// NextFloat reinterprets random bits, so this can store NaN, infinities or very small
			// values, not just ordinary numbers.
			dataFloat[i] = NextFloat();
			
			encoder.addFloat (KEY_FLOAT + i, dataFloat [i]);
		}
		
		//DOUBLE
		for (int i = 0; i < NUM_DOUBLE; i++) {
			// NextDouble returns values in [0, 1).
			dataDouble[i] = r.NextDouble();

			encoder.addDouble (KEY_DOUBLE + i, dataDouble [i]);
		}
		
		//STRING
		for (int i = 0; i < NUM_STRING; i++) {
            datastring[i] = GenRandomstring();

			encoder.addString (KEY_STRING + i, datastring [i]);
		}
		
		//FBENCODE
		FBEncode childEncode = new FBEncode ();
		childEncode.addBoolean (KEY_BOOLEAN_TRUE, true);
		childEncode.addBoolean (KEY_BOOLEAN_FALSE, false);
		childEncode.addInt (KEY_INT, KEY_INT);
		childEncode.addFloat (KEY_FLOAT, KEY_FLOAT);
		childEncode.addDouble (KEY_DOUBLE, KEY_DOUBLE);

		encoder.addFBEncode (KEY_OBJECT, childEncode);
		
		//ARRAY OBJECT
		FBEncode[] dataArrayObject = new FBEncode[NUM_ARRAY_OBJECT];

		for (int i = 0; i < NUM_ARRAY_OBJECT; i++) {
			childEncode = new FBEncode();
			childEncode.addBoolean (KEY_BOOLEAN_TRUE, true);
			childEncode.addBoolean (KEY_BOOLEAN_FALSE, false);
			// Each child stores its index as int, float and double, so checkDecode can tell the
			// children apart and confirm their order.
			childEncode.addInt (KEY_INT, i);
			childEncode.addFloat (KEY_FLOAT, i);
			childEncode.addDouble (KEY_DOUBLE, i);
			
			dataArrayObject[i] = childEncode;
		}

		encoder.addArrayFBEncode (KEY_ARRAY_OBJECT, dataArrayObject);
		
		//BINARY
		for (int i = 0; i < NUM_BINARY; i++) {
			// Length is 1 + (0..255), so 1 to 256 bytes and never empty; for example r.Next() =
			// 0x1234 gives 0x34 = 52, so 53 bytes.
			byte[] data = new byte[1 + (r.Next() & 0xff)];
			r.NextBytes(data);
			dataBinary [i] = data;
			
			encoder.addBinary (KEY_BINARY + i, dataBinary [i]);
		}
		
		//ARRAY SHORT
		for (int i = 0; i < NUM_ARRAY_SHORT; i++) {
			int dataLen = 1 + (r.Next() & 0xff);
			short[] data = new short[dataLen];
			
			for(int k=0; k < dataLen; k++)
			{
				// The cast keeps only the low 16 bits, so negative shorts occur too; 98304
				// (0x18000) becomes -32768.
				data[k] = (short) r.Next();
			}
			
			dataArrayShort [i] = data;
			
			encoder.addArrayShort(KEY_ARRAY_SHORT + i, dataArrayShort [i]);
		}
		
		//ARRAY INT
		for (int i = 0; i < NUM_ARRAY_INT; i++) {
			int dataLen = 1 + (r.Next() & 0xff);
			int[] data = new int[dataLen];
			
			for(int k=0; k < dataLen; k++)
			{
				data[k] = r.Next();
			}
			
			dataArrayInt [i] = data;
			
			encoder.addArrayInt(KEY_ARRAY_INT + i, dataArrayInt [i]);
		}
		
		//ARRAY LONG
		for (int i = 0; i < NUM_ARRAY_LONG; i++) {
			int dataLen = 1 + (r.Next() & 0xff);
			long[] data = new long[dataLen];
			
			for(int k=0; k < dataLen; k++)
			{
				data[k] = (long) LongRandom(-1000000000000000, 1000000000000000);
			}
			
			dataArrayLong [i] = data;
			
			encoder.addArrayLong(KEY_ARRAY_LONG + i, dataArrayLong [i]);
		}
		
		//ARRAY FLOAT
		for (int i = 0; i < NUM_ARRAY_FLOAT; i++) {
			int dataLen = 1 + (r.Next() & 0xff);
			float[] data = new float[dataLen];
			
			for(int k=0; k < dataLen; k++)
			{
				data[k] = NextFloat();
			}
			
			dataArrayFloat [i] = data;
			
			encoder.addArrayFloat(KEY_ARRAY_FLOAT + i, dataArrayFloat [i]);
		}
		
		//ARRAY DOUBLE
		for (int i = 0; i < NUM_ARRAY_DOUBLE; i++) {
			int dataLen = 1 + (r.Next() & 0xff);
			double[] data = new double[dataLen];
			
			for(int k=0; k < dataLen; k++)
			{
				data[k] = r.NextDouble();
			}
			
			dataArrayDouble [i] = data;
			
			encoder.addArrayDouble(KEY_ARRAY_DOUBLE + i, dataArrayDouble [i]);
		}
		
		//ARRAY STRING
		for (int i = 0; i < NUM_ARRAY_STRING; i++) {
			int dataLen = 1 + (r.Next() & 0xff);
			string[] data = new string[dataLen];
			
			for(int k=0; k < dataLen; k++)
			{
				data[k] = GenRandomstring();
			}
			
			dataArraystring [i] = data;
			
			encoder.addArrayString(KEY_ARRAY_STRING + i, dataArraystring [i]);
		}
		
		//ARRAY BINARY
		encoder.addArrayBinary (KEY_ARRAY_BINARY, dataBinary);
		
		// Only entries added before this call are included in the returned bytes.
		return encoder.toByteArray ();
	}
	/// <summary>
	/// When decode succeeds, checks each group in the order getEncode wrote them and logs one
	/// success or fail line per group; scalar groups stop at the first mismatch and log the
	/// expected and decoded values, array groups use SequenceEqual, which fails on a length or
	/// element difference.
	/// </summary>
	public static void checkDecode(byte[] bin)
	{
        Utils.Log ("---DATA LEN: " + bin.Length + "---");

        bool bool_true = true;
		
		bool boolReturn;

		//decode
        FBDecode decode = new FBDecode();
		if (decode.decode (bin)) {
            // Passes only if the true key reads true and the false key reads false.
            boolReturn = decode.getBoolean(KEY_BOOLEAN_TRUE) && (!decode.getBoolean(KEY_BOOLEAN_FALSE));
            Utils.Log("KEY_BOOLEAN: " + (boolReturn ? "success" : "fail"));

			boolReturn = true;
			for (int i = 0; i < NUM_INT; i++) {
                if (dataInt[i] != decode.getInt(KEY_INT + i))
                {
					boolReturn = false;
                    Utils.Log("KEY_INT: ERROR : " + dataInt[i] + "   " + decode.getInt(KEY_INT + i));
					break;
				}
			}
            Utils.Log("KEY_INT: " + (boolReturn ? "success" : "fail"));

			//LONG
			boolReturn = true;
			for (int i = 0; i < NUM_LONG; i++) {
                if (dataLong[i] != decode.getLong(KEY_LONG + i))
                {
					boolReturn = false;
                    Utils.Log("KEY_LONG: ERROR : " + dataLong[i] + "   " + decode.getLong(KEY_LONG + i));
					break;
				}
			}
            Utils.Log("KEY_LONG: " + (boolReturn ? "success" : "fail"));
			
			//FLOAT
			boolReturn = true;
			for (int i = 0; i < NUM_FLOAT; i++) {
                // Equals rather than != because NextFloat can produce NaN: float.Equals treats NaN
                // as equal to NaN, while != reports NaN as always different; SequenceEqual in the
                // float array check uses the same Equals.
                if (!dataFloat[i].Equals(decode.getFloat(KEY_FLOAT + i))) {
					boolReturn = false;
                    Utils.Log("KEY_FLOAT: ERROR : " + dataFloat[i] + "   " + decode.getFloat(KEY_FLOAT + i));
					break;
				}
			}
            Utils.Log("KEY_FLOAT: " + (boolReturn ? "success" : "fail"));
			
			//DOUBLE
			boolReturn = true;
			for (int i = 0; i < NUM_DOUBLE; i++) {
                if (dataDouble[i] != decode.getDouble(KEY_DOUBLE + i)) {
					boolReturn = false;
                    Utils.Log("KEY_DOUBLE: ERROR : " + dataDouble[i] + "   " + decode.getDouble(KEY_DOUBLE + i));
					break;
				}
			}
            Utils.Log("KEY_DOUBLE: " + (boolReturn ? "success" : "fail"));
			
			//STRING
			boolReturn = true;
			for (int i = 0; i < NUM_STRING; i++) {
                if (!datastring[i].Equals(decode.getString(KEY_STRING + i))) {
					boolReturn = false;
                    // Only the lengths are logged, not the random string contents.
                    Utils.Log("KEY_STRING: ERROR : " + datastring[i].Length + "   " + decode.getString(KEY_STRING + i).Length);
					break;
				}
			}
            Utils.Log("KEY_STRING: " + (boolReturn ? "success" : "fail"));
			
			//FBENCODE
			FBDecode childDecode = decode.getFBDecode (KEY_OBJECT);
			boolReturn = true;
			// &= evaluates every check without short-circuiting; the result is false if any one
			// fails.
			boolReturn &= childDecode.getBoolean (KEY_BOOLEAN_TRUE) == bool_true;
			boolReturn &= (!childDecode.getBoolean(KEY_BOOLEAN_FALSE));
			boolReturn &= childDecode.getInt(KEY_INT) == KEY_INT;
			// The int constant is promoted to float for the comparison, which is exact for 200000.
			boolReturn &= childDecode.getFloat (KEY_FLOAT) == KEY_FLOAT;
			boolReturn &= childDecode.getDouble (KEY_DOUBLE) == KEY_DOUBLE;

            Utils.Log("KEY_OBJECT: " + (boolReturn ? "success" : "fail"));

			//BINARY
			boolReturn = true;
			for (int i = 0; i < NUM_BINARY; i++) {
				if (!(dataBinary[i]).SequenceEqual(decode.getBinary(KEY_BINARY + i))) {
					boolReturn = false;
					break;
				}
			}
            Utils.Log("KEY_BINARY: " + (boolReturn ? "success" : "fail"));
			
			//ARRAY SHORT
			boolReturn = true;
			for (int i = 0; i < NUM_ARRAY_SHORT; i++) {
				if (!(dataArrayShort[i]).SequenceEqual(decode.getArrayShort(KEY_ARRAY_SHORT + i))) {
					boolReturn = false;
                    Utils.Log("KEY_ARRAY_SHORT: ERROR : " + dataArrayShort[i].Length + "   " + decode.getArrayShort(KEY_ARRAY_SHORT + i).Length);
					break;
				}
			}
            Utils.Log("KEY_ARRAY_SHORT: " + (boolReturn ? "success" : "fail"));
			
			//ARRAY INT
			boolReturn = true;
			for (int i = 0; i < NUM_ARRAY_INT; i++) {
				if (!(dataArrayInt[i]).SequenceEqual(decode.getArrayInt(KEY_ARRAY_INT + i))) {
					boolReturn = false;

                    // On a mismatch these checks log which side is null, if any, before the
                    // lengths are logged.
                    if (dataArrayInt == null)
				    {
					    Utils.Log("KEY_ARRAY_INT: NULL dataArrayInt NULL");
				    }
				    if (dataArrayInt[i] == null)
				    {
					    Utils.Log("KEY_ARRAY_INT: NULL dataArrayInt " + i);
				    }
				    if (decode.getArrayInt(KEY_ARRAY_INT + i) == null)
				    {
					    Utils.Log("KEY_ARRAY_INT: NULL getArrayInt " + i + "   " + dataArrayInt[i].Length);
				    }

                    Utils.Log("KEY_ARRAY_INT: ERROR : " + dataArrayInt[i].Length + "   " + decode.getArrayInt(KEY_ARRAY_INT + i).Length);

					break;
				}
			}

           	Utils.Log("KEY_ARRAY_INT: " + (boolReturn ? "success" : "fail"));
			
			//ARRAY LONG
			boolReturn = true;
			for (int i = 0; i < NUM_ARRAY_LONG; i++) {
				if (!(dataArrayLong[i]).SequenceEqual(decode.getArrayLong(KEY_ARRAY_LONG + i))) {
					boolReturn = false;
                    Utils.Log("KEY_ARRAY_LONG: ERROR : " + dataArrayLong[i].Length + "   " + decode.getArrayLong(KEY_ARRAY_LONG + i).Length);
					break;
				}
			}

          	Utils.Log("KEY_ARRAY_LONG: " + (boolReturn ? "success" : "fail"));
			
			//ARRAY FLOAT
			boolReturn = true;
			for (int i = 0; i < NUM_ARRAY_FLOAT; i++) {
				if (!(dataArrayFloat[i]).SequenceEqual(decode.getArrayFloat(KEY_ARRAY_FLOAT + i))) {
					boolReturn = false;
                    Utils.Log("KEY_ARRAY_FLOAT: ERROR : " + dataArrayFloat[i].Length + "   " + decode.getArrayFloat(KEY_ARRAY_FLOAT + i).Length);
                    float[] data = decode.getArrayFloat(KEY_ARRAY_FLOAT + i);
                    // Logs each differing element pair, walking the expected array's length.
                    for (int k = 0, max = dataArrayFloat[i].Length; k < max; k++)
                    {
                        if (dataArrayFloat[i][k] != data[k])
                        {
                            Utils.Log(dataArrayFloat[i][k] + "   " + data[k]);
                        }
                    }
					break;
				}
			}

          	Utils.Log("KEY_ARRAY_FLOAT: " + (boolReturn ? "success" : "fail"));
			
			//ARRAY DOUBLE
			boolReturn = true;
			for (int i = 0; i < NUM_ARRAY_DOUBLE; i++) {
				if (!(dataArrayDouble[i]).SequenceEqual(decode.getArrayDouble(KEY_ARRAY_DOUBLE + i))) {
					boolReturn = false;
                    Utils.Log("KEY_ARRAY_DOUBLE: ERROR : " + dataArrayDouble[i].Length + "   " + decode.getArrayDouble(KEY_ARRAY_DOUBLE + i).Length);
                    double[] data = decode.getArrayDouble(KEY_ARRAY_DOUBLE + i);
                    for (int k = 0, max = dataArrayDouble[i].Length; k < max; k++)
                    {
                        if (dataArrayDouble[i][k] != data[k])
                        {
                            Utils.Log(dataArrayDouble[i][k] + "   " + data[k]);
                        }
                    }
					break;
				}
			}

          	Utils.Log("KEY_ARRAY_DOUBLE: " + (boolReturn ? "success" : "fail"));
			
			//ARRAY STRING
			boolReturn = true;
			for (int i = 0; i < NUM_ARRAY_STRING; i++) {
                if (!(dataArraystring[i]).SequenceEqual(decode.getArrayString(KEY_ARRAY_STRING + i))) {
					boolReturn = false;
                    Utils.Log("KEY_ARRAY_STRING: ERROR : " + dataArraystring[i].Length + "   " + decode.getArrayString(KEY_ARRAY_STRING + i).Length);
					break;
				}
			}

          	Utils.Log("KEY_ARRAY_STRING: " + (boolReturn ? "success" : "fail"));
			
			//ARRAY BINARY
			boolReturn = true;
			// The loop bound is the decoded array's length, not NUM_BINARY.
			byte[][] dataArrayBinary = decode.getArrayBinary(KEY_ARRAY_BINARY);
			for (int i = 0; i < dataArrayBinary.Length; i++) {
				if (!(dataBinary[i]).SequenceEqual(dataArrayBinary[i])) {
					boolReturn = false;
                    Utils.Log("KEY_ARRAY_BINARY: ERROR : " + dataBinary[i].Length + "   " + dataArrayBinary[i].Length);
					break;
				}
			}

          	Utils.Log("KEY_ARRAY_BINARY: " + (boolReturn ? "success" : "fail"));
			
			//ARRAY OBJECT
			FBDecode[] dataArraychildDecode = decode.getArrayFBDecode (KEY_ARRAY_OBJECT);
			
			boolReturn = true;
			// No early break: &= accumulates over all 16 children, and each must hold its own
			// index i in all three numeric fields.
			for(int i = 0; i < NUM_ARRAY_OBJECT; i++){
				childDecode = dataArraychildDecode[i];
				
				boolReturn &= childDecode.getBoolean (KEY_BOOLEAN_TRUE) == bool_true;
				boolReturn &= (!childDecode.getBoolean(KEY_BOOLEAN_FALSE));
				boolReturn &= childDecode.getInt(KEY_INT) == i;
				boolReturn &= childDecode.getFloat (KEY_FLOAT) == i;
				boolReturn &= childDecode.getDouble (KEY_DOUBLE) == i;
			}

           	Utils.Log("KEY_ARRAY_OBJECT: " + (boolReturn ? "success" : "fail"));

		} else {
           // Decoding failed, so none of the groups are checked.
           Utils.Log("decode fail");
		}
        Utils.Log("*** End doTest1 ***");
        Utils.Log(string.Empty);
        Utils.Log(string.Empty);
	}
	
	private static string GenRandomstring()
	{
        System.Text.StringBuilder sb = new System.Text.StringBuilder(); 
		// Starts i at 1..256 and runs down to 0 inclusive, so strings have 2 to 257 characters;
		// when the masked value is 0 the loop runs for i = 1 and 0, giving 2 characters.
		for (int i = 1 + (r.Next () & 0xff); i >= 0; i--) {
			sb.Append (CODE_CHARS [r.Next(CODE_CHARS_LENGTH)]);
		}
		return sb.ToString ();
	}
	
	private static long LongRandom(long min, long max)
	{
		byte [] buffer = new byte[8];
		// Fills 8 bytes, so the long read below can take any 64-bit value.
		r.NextBytes (buffer);
		
		long longRand = System.BitConverter.ToInt64 (buffer, 0);
		
		// The remainder keeps the sign of longRand and lies within ±(max - min), Abs folds it into
		// [0, max - min), and adding min shifts it into [min, max); for min = -1e15, max = 1e15
		// and longRand = -3e15 + 5, the remainder is -1e15 + 5, its Abs is 1e15 - 5, and the
		// result is -5.
		return (System.Math.Abs (longRand % (max - min)) + min);
	}

	private static float NextFloat()
	{
		byte [] data = new byte[4];
		
		r.NextBytes (data);
		// Any 4-byte pattern becomes a float, including NaN and infinities.
		return System.BitConverter.ToSingle (data, 0);
	}
}
