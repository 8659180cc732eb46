// Small id tables of the menu screens. Values come from the shared tables (DefineIDs, MenuDef,
// MessageBox, IngameTextSurvey) that the server and the other screens use.

public class ItemTypeDef
{
	// Reward types, as the drop animation reads them.
	public enum MAT_ID
	{
		MAT_STAR = DefineIDs.REWARD_TYPE_STAR,
		MAT_EXP = DefineIDs.REWARD_TYPE_EXP,
		MAT_DIAMON = DefineIDs.REWARD_TYPE_DIAMOND
	}
}

// Item rarity 0..4 (NORMAL..LEGENDARY), BG_Rare01..05; the rarity is the item's colour.
public enum EquipmentRareEnum
{
	COMPONENT = DefineIDs.ITEM_COLOR_WHITE,
	POD = DefineIDs.ITEM_COLOR_BLUE,
	GIRL_FRIEND = DefineIDs.ITEM_COLOR_GREEN,
	WIFE = DefineIDs.ITEM_COLOR_YELLOW,
	UNIT = DefineIDs.ITEM_COLOR_ORANGE
}

public enum BonusPropertyType
{
	HP = (int)Constant.BONUS_PROPERTIES_INDEX.HP
}

// Shop gacha ids sent with SendGachaItem.
public class SHOP_ITEM_TYPE
{
	public const int BANANA_BOOM = DefineIDs.SHOP_GACHA_ITEM_BY_STAR;
	public const int YOLO_RANDOM = DefineIDs.SHOP_GACHA_ITEM_BY_DIAMOND;
	public const int YOLO_SKIN = DefineIDs.SHOP_GACHA_ITEM_BY_DIAMOND_PACK_BODY;
	public const int YOLO_WING = DefineIDs.SHOP_GACHA_ITEM_BY_DIAMOND_PACK_WINGS;
	public const int YOLO_GUN = DefineIDs.SHOP_GACHA_ITEM_BY_DIAMOND_PACK_GUN;
	public const int YOLO_CAPTAIN = DefineIDs.SHOP_GACHA_ITEM_BY_DIAMOND_PACK_CAPTAIN;
	public const int YOLO_ENGINE = DefineIDs.SHOP_GACHA_ITEM_BY_DIAMOND_PACK_ENGINE;
}

public class FUShopTab
{
	public const int _COIN = (int)MenuDef.SHOP_TAB.DIAMOND;
	public const int _STAR = (int)MenuDef.SHOP_TAB.STAR;
}

// Reward types of the daily gift.
public enum GiftTypeEnum
{
	SCORE = DefineIDs.REWARD_TYPE_STAR,
	EXP = DefineIDs.REWARD_TYPE_EXP,
	ITEM = DefineIDs.REWARD_TYPE_ITEM,
	DIAMOND = DefineIDs.REWARD_TYPE_DIAMOND,
	STARMINA = DefineIDs.REWARD_TYPE_STAMINA
}

public class GiftReward
{
	public class mRewardType
	{
		public const int COIN_STAR = DefineIDs.REWARD_TYPE_STAR;
		public const int ITEM = DefineIDs.REWARD_TYPE_ITEM;
		public const int COIN_FARM = DefineIDs.REWARD_TYPE_DIAMOND;
		public const int LIFE = DefineIDs.REWARD_TYPE_STAMINA;
	}
}

// Ranking kinds a friend has scores for (FBInfo.RankFBInfo.rankingInfos).
public enum RANKING_FRIENDS
{
	MAX = DefineIDs.FRIEND_RANKING_TOTAL
}

// Box types for MenuMng.ShowMess.
public class TextMessageDialog
{
	public const int TYPE_BUTTON_OK = MessageBox.MESSAGE_BOX_OK;
	// A box without buttons: the game has to be restarted.
	public const int TYPE_BUTTON_RESTART = MessageBox.MESSAGE_BOX_MSS;
}

public enum MessageBoxType
{
	NormalBox = MessageBox.MESSAGE_BOX_OK,
	ConfirmationBox = MessageBox.MESSAGE_BOX_YES_NO
}

public class Answer
{
	// The cat rescue map (SubMap2Controller), offered when cats are short.
	public const int REQUEST_ACTIVE_SUPERMAP = WorldMapDef.MAP_ID.SUB_MAP_200;
}

public enum SURVEYTEXT
{
	SURVEY_BEGIN = IngameTextSurvey.ID_SURVEY_CONFIRM,
	SURVEY_END = IngameTextSurvey.ID_SURVEY_THANK_YOU
}

public class MissionManager
{
	// MissionObj.getType(); daily missions give double rewards.
	public enum Mission_Type
	{
		Daily = DefineIDs.MISSION_SPECIAL_TYPE_X2_DAILY
	}
}
