using System.Collections.Generic;

/// <summary>
/// Map ids and the scene each map is played in. Main maps are 1..12; a sub-map hangs off main map n
/// and has the id n * 100.
/// </summary>
public class WorldMapDef
{
	public class MAP_ID
	{
		public const int NORMAL_MAP_1 = 1;
		public const int NORMAL_MAP_2 = 2;
		public const int NORMAL_MAP_3 = 3;
		public const int NORMAL_MAP_4 = 4;
		public const int NORMAL_MAP_5 = 5;
		public const int NORMAL_MAP_6 = 6;
		public const int NORMAL_MAP_7 = 7;
		public const int NORMAL_MAP_8 = 8;
		public const int NORMAL_MAP_9 = 9;
		public const int NORMAL_MAP_10 = 10;
		public const int NORMAL_MAP_11 = 11;
		public const int NORMAL_MAP_12 = 12;
		public const int SUB_MAP_200 = 200;
		public const int SUB_MAP_300 = 300;
		public const int SUB_MAP_500 = 500;
	}

	// Main maps follow the tutorial's map 1 scene, "M1_v01"; sub-map 500's scene holds the
	// object "Map500_v01_Combine" (SubMap5Controller).
	public static readonly Dictionary<int, string> mapNames = new Dictionary<int, string>
	{
		{ MAP_ID.NORMAL_MAP_1, "M1_v01" },
		{ MAP_ID.NORMAL_MAP_2, "M2_v01" },
		{ MAP_ID.NORMAL_MAP_3, "M3_v01" },
		{ MAP_ID.NORMAL_MAP_4, "M4_v01" },
		{ MAP_ID.NORMAL_MAP_5, "M5_v01" },
		{ MAP_ID.NORMAL_MAP_6, "M6_v01" },
		{ MAP_ID.NORMAL_MAP_7, "M7_v01" },
		{ MAP_ID.NORMAL_MAP_8, "M8_v01" },
		{ MAP_ID.NORMAL_MAP_9, "M9_v01" },
		{ MAP_ID.NORMAL_MAP_10, "M10_v01" },
		{ MAP_ID.NORMAL_MAP_11, "M11_v01" },
		{ MAP_ID.NORMAL_MAP_12, "M12_v01" },
		{ MAP_ID.SUB_MAP_200, "Map200_v01" },
		{ MAP_ID.SUB_MAP_300, "Map300_v01" },
		{ MAP_ID.SUB_MAP_500, "Map500_v01" }
	};
}
