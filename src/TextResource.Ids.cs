/// <summary>
/// Text ids the screens name: rows of the main table (GetText), the menu table (GetMenuText) and
/// the mission table (GetMissionsText), as the IngameText* tables number them.
/// </summary>
public partial class TextResource
{
	public class idtext
	{
		public const int LIFE = IngameTextMain.ID_ITEM_ENERGY;
		public const int STAR_COIN = IngameTextMain.ID_ITEM_STAR;
		public const int YOLO_COIN = IngameTextMain.ID_ITEM_DIAMOND;
		public const int MN_EASY = IngameTextMain.ID_MAP_LEVEL_EASY;
		public const int MN_MEDIUM = IngameTextMain.ID_MAP_LEVEL_NORMAL;
		public const int MN_HARD = IngameTextMain.ID_MAP_LEVEL_HARD;
		public const int MN_NIGHTMARE = IngameTextMain.ID_MAP_LEVEL_NIGHTMARE;
		public const int TAP_UNLOCK_MAP = IngameTextMain.ID_TXT_RULE_UNLOCKMAP;
	}

	public class idTextMenu
	{
		// The three language names follow in language order.
		public const int lbl_lang = IngameTextMenu.ID_MM_SETTING_LANG_EN;
		public const int AccountText01 = IngameTextMenu.ID_MM_SETTING_SYNCFB;
	}

	public enum CONST_STRINGS
	{
		EASY = IngameTextMain.ID_MAP_LEVEL_EASY,
		// The boost texts follow in DefineIDs.ITEMBOOST_ID_* order.
		BOMB = IngameTextMain.ID_TEXT_BOOST_NUCLEAR,
		GO = IngameTextMissions.ID_MISSION_GO,
		HINT = IngameTextMissions.ID_MISSION_HINT,
		COMPLETE = IngameTextMissions.ID_MISSION_COMPLETE,
		SKIP = IngameTextMissions.ID_MISSION_SKIP,
		// Mission names follow in mission id order.
		CONTENT_0 = IngameTextMissions.ID_MISSION_ID_DOMINATE_MAP_1
	}
}
