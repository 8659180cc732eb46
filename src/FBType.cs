/// <summary>
/// Integer tags naming the kinds of value in the FB format, numbered 0 to 19: two boolean tags,
/// unsigned and signed 32- and 64-bit integers, float, double, UTF-8 string, binary, typed arrays,
/// and start, end and array markers for objects. FBTYPE_SHIFT_TIME stands apart from that numbered
/// sequence.
/// </summary>
public class FBType
{
	//object types
	public  const int FBTYPE_BOOLEAN_TRUE 	 = 0;
	public const int FBTYPE_BOOLEAN_FALSE = 1;
	public const int FBTYPE_UINT32 = 2;
	public const int FBTYPE_SINT32 = 3;
	public const int FBTYPE_UINT64 = 4;
	public const int FBTYPE_SINT64 = 5;
	public const int FBTYPE_FLOAT = 6;
	public const int FBTYPE_DOUBLE = 7;
    public const int FBTYPE_STRING_UTF8 = 8;
	public const int FBTYPE_BINARY = 9;
	public const int FBTYPE_ARRAY_SHORT = 10;
	public const int FBTYPE_ARRAY_INT = 11;
	public const int FBTYPE_ARRAY_LONG = 12;
	public const int FBTYPE_ARRAY_FLOAT = 13;
	public const int FBTYPE_ARRAY_DOUBLE = 14;
	public const int FBTYPE_ARRAY_STRING_UTF8 = 15;
	public const int FBTYPE_ARRAY_BINARY = 16;
	public const int FBTYPE_OBJECT_START = 17;
	public const int FBTYPE_OBJECT_END = 18;
	public const int FBTYPE_ARRAY_OBJECT = 19;
	
	public const int FBTYPE_SHIFT_TIME = 1388541600;
};
