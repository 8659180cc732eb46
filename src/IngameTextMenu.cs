using UnityEngine;
#if UNITY_EDITOR
#endif

public class IngameTextMenu
{
	public const int ID_BUTTON_UPGRADE = 0;
	public const int ID_BUTTON_OPENALL = 1;
	public const int ID_BUTTON_PURCHASE = 2;
	public const int ID_BUTTON_GO = 3;
	public const int ID_MAILBOX_TITLE = 4;
	public const int ID_UPGRADE_TITLE = 5;
	public const int ID_SHOP_TITLE = 6;
	public const int ID_ACHIEVEMENT_TITLE = 7;
	public const int ID_RANKING_TITLE = 8;
	public const int ID_STARTGAME_TITLE = 9;
	public const int ID_PROPERTY_DAMAGE = 10;
	public const int ID_PROPERTY_HP = 11;
	public const int ID_PROPERTY_ATT_SPEED = 12;
	public const int ID_REWARD = 13;
	public const int ID_RANK = 14;
	public const int ID_PLAYER = 15;
	public const int ID_LEVEL = 16;
	public const int ID_SCORE = 17;
	public const int ID_HIGHSCORE = 18;
	public const int ID_HIGHSCORE2 = 19;
	public const int ID_DIFF_EASY = 20;
	public const int ID_DIFF_NORMAL = 21;
	public const int ID_DIFF_HARD = 22;
	public const int ID_DIFF_NIGHTMARE = 23;
	public const int ID_DROP_ITEM = 24;
	public const int ID_MINI_CHALLENGE = 25;
	public const int ID_UPT_NEXT_VERSION = 26;
	public const int ID_CHOOSE_AVATAR = 27;
	public const int ID_LOGIN_FACEBOOK = 28;
	public const int ID_LOGIN_GUEST = 29;
	public const int ID_MM_SETTING_LANG_EN = 30;
	public const int ID_MM_SETTING_LANG_VI = 31;
	public const int ID_MM_SETTING_LANG_TH = 32;
	public const int ID_MM_SETTING_SYNCFB = 33;	
	public const int ID_MM_DAILYGIFT_TITLE = 34;
	public const int ID_MM_DAILYGIFT_TEXT1 = 35;
	public const int ID_MM_DAILYGIFT_TEXT2 = 36;
	public const int ID_MM_DAILYGIFT_TEXT3 = 37;
	public const int ID_MM_DAILYGIFT_TEXT4 = 38;
	public const int ID_MM_DAILYGIFT_TEXT5 = 39;
	public const int ID_MM_DAILYGIFT_TEXT6 = 40;
	public const int ID_MM_DAILYGIFT_INFO_TITLE = 41;
	public const int ID_MM_DAILYGIFT_SCRATCH_TITLE = 42;
	public const int ID_MM_DAILYGIFT_SCRATCH_TEXT1 = 43;
	public const int ID_MM_DAILYGIFT_SCRATCH_TEXT2 = 44;
	public const int ID_MM_DAILYGIFT_SCRATCH_TEXT3 = 45;
	public const int ID_MM_DAILYGIFT_SCRATCH_TEXT4 = 46;
	public const int ID_MM_DAILYGIFT_SCRATCH_TEXTTOTAL = 47;
	public const int ID_MM_FB_TITLE_CONFLICTED = 48;
	public const int ID_MM_FB_DES_CONFLICTED = 49;
	public const int ID_MM_GIFT7DAY_TITLE = 50;
	
	public const int TOTAL_ID_COUNTER = 51;
	public const int TOTAL_COLUMNS_COUNTER = 4;
} // IngameTextMenu
