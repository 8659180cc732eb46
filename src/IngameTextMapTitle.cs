using UnityEngine;
#if UNITY_EDITOR
#endif

public class IngameTextMapTitle
{
	public const int ID_MAP_TITLE_1 = 0;
	public const int ID_MAP_TITLE_2 = 1;
	public const int ID_MAP_TITLE_3 = 2;
	public const int ID_MAP_TITLE_4 = 3;
	public const int ID_MAP_TITLE_5 = 4;
	public const int ID_MAP_TITLE_6 = 5;
	public const int ID_MAP_TITLE_7 = 6;
	public const int ID_MAP_TITLE_8 = 7;
	public const int ID_MAP_TITLE_9 = 8;
	public const int ID_MAP_TITLE_10 = 9;
	public const int ID_MAP_TITLE_11 = 10;
	public const int ID_MAP_TITLE_12 = 11;
	public const int ID_MAP_TITLE_100 = 12;
	public const int ID_MAP_TITLE_200 = 13;
	public const int ID_MAP_TITLE_300 = 14;
	public const int ID_MAP_TITLE_400 = 15;
	public const int ID_MAP_TITLE_500 = 16;
	public const int ID_MAP_TITLE_600 = 17;
	public const int ID_MAP_TITLE_700 = 18;
	public const int ID_MAP_TITLE_800 = 19;
	public const int ID_MAP_DES_1 = 20;
	public const int ID_MAP_DES_2 = 21;
	public const int ID_MAP_DES_3 = 22;
	public const int ID_MAP_DES_4 = 23;
	public const int ID_MAP_DES_5 = 24;
	public const int ID_MAP_DES_6 = 25;
	public const int ID_MAP_DES_7 = 26;
	public const int ID_MAP_DES_8 = 27;
	public const int ID_MAP_DES_9 = 28;
	public const int ID_MAP_DES_10 = 29;
	public const int ID_MAP_DES_11 = 30;
	public const int ID_MAP_DES_12 = 31;
	public const int ID_MAP_DES_200 = 32;
	public const int ID_MAP_DES_300 = 33;
	public const int ID_MAP_DES_500 = 34;
	public const int TOTAL_ID_COUNTER = 35;
	public const int TOTAL_COLUMNS_COUNTER = 4;
} // IngameTextMapTitle
