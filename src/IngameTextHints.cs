/*
 * Gives fixed integer indexes to loading-screen hint entries, numbered 0 to 31 without gaps. Index
 * 0 is NUMSECTION, 1 to 3 are three SECTION entries, the numbered hints 01 to 27 take 4 to 30, and
 * LAST takes 31.
 */
using UnityEngine;

public class IngameTextHints {

	public const int ID_HINT_LOADING_SCREEN_NUMSECTION = 0;
	public const int ID_HINT_LOADING_SCREEN_SECTION1 = 1;
	public const int ID_HINT_LOADING_SCREEN_SECTION2 = 2;
	public const int ID_HINT_LOADING_SCREEN_SECTION3 = 3;
	/// <summary>
	/// Numbered hint n sits at index n + 3, so ID_HINT_LOADING_SCREEN_01 is 4 and _27 is 30.
	/// </summary>
	public const int ID_HINT_LOADING_SCREEN_01 = 4;
	public const int ID_HINT_LOADING_SCREEN_02 = 5;
	public const int ID_HINT_LOADING_SCREEN_03 = 6;
	public const int ID_HINT_LOADING_SCREEN_04 = 7;
	public const int ID_HINT_LOADING_SCREEN_05 = 8;
	public const int ID_HINT_LOADING_SCREEN_06 = 9;
	public const int ID_HINT_LOADING_SCREEN_07 = 10;
	public const int ID_HINT_LOADING_SCREEN_08 = 11;
	public const int ID_HINT_LOADING_SCREEN_09 = 12;
	public const int ID_HINT_LOADING_SCREEN_10 = 13;
	public const int ID_HINT_LOADING_SCREEN_11 = 14;
	public const int ID_HINT_LOADING_SCREEN_12 = 15;
	public const int ID_HINT_LOADING_SCREEN_13 = 16;
	public const int ID_HINT_LOADING_SCREEN_14 = 17;
	public const int ID_HINT_LOADING_SCREEN_15 = 18;
	public const int ID_HINT_LOADING_SCREEN_16 = 19;
	public const int ID_HINT_LOADING_SCREEN_17 = 20;
	public const int ID_HINT_LOADING_SCREEN_18 = 21;
	public const int ID_HINT_LOADING_SCREEN_19 = 22;
	public const int ID_HINT_LOADING_SCREEN_20 = 23;
	public const int ID_HINT_LOADING_SCREEN_21 = 24;
	public const int ID_HINT_LOADING_SCREEN_22 = 25;
	public const int ID_HINT_LOADING_SCREEN_23 = 26;
	public const int ID_HINT_LOADING_SCREEN_24 = 27;
	public const int ID_HINT_LOADING_SCREEN_25 = 28;
	public const int ID_HINT_LOADING_SCREEN_26 = 29;
	public const int ID_HINT_LOADING_SCREEN_27 = 30;
	public const int ID_HINT_LOADING_SCREEN_LAST = 31;
	/// <summary>
	/// Equals LAST + 1 (32), the count of indexes. Adding a hint before LAST pushes both LAST and
	/// this value up by one.
	/// </summary>
	public const int TOTAL_ID_COUNTER = 32;
	public const int TOTAL_COLUMNS_COUNTER = 4;


}
