public partial class MenuDef
{
	#region STANDARD MENU
	/// <summary>
	/// Each value is a literal node name or a slash-separated path of nested names. Because these
	/// are const, the value is compiled into every place that uses it, so a changed value takes
	/// effect only where that code is rebuilt.
	/// </summary>
	public const string MENUMANAGER = "MenuManager";
	public const string WORLDMAP_MAP = "Map";
	public const string WORLDMAP_MAP_INFO = "Info";
	public const string WORLDMAP_MAP_INFO_MAPID = "MapID";
	public const string WORLDMAP_MAP_INFO_ROADID = "RoadID";
	
	public const string WORLDMAP_MAP_MENUBUTTON = "MenuButton";
	public const string WORLDMAP_MAP_MENUBUTTON_STROLLMENU = "StrollMenu_2";
	
	/// <summary>
	/// These six button names are single segments with no "Info/" parent, unlike most popup button
	/// paths below.
	/// </summary>
	public const string WORLDMAP_MAP_MENUBUTTON_BTNBACK = "btnBack";
	public const string WORLDMAP_MAP_MENUBUTTON_BTNFIGHT = "btnFight";
	public const string WORLDMAP_MAP_MENUBUTTON_BTNSETTING = "btnSetting";
	public const string WORLDMAP_MAP_MENUBUTTON_BTNEMAIL = "btnEmail";
	public const string WORLDMAP_MAP_MENUBUTTON_BTNQUEST = "btnQuest";
	public const string WORLDMAP_MAP_MENUBUTTON_BTNEVENT = "btnEvent";
	
	public const string WORLDMAP_MAP_PLAYER = "Player";
	
	#endregion
	
	#region POPUP
	public const string POPUP_SERVERCONNECTING = "ServerConnecting";
	/// <summary>
	/// Both paths go through the same "Info" node, so renaming that node means changing both
	/// strings.
	/// </summary>
	public const string POPUP_SERVERCONNECTING_BTNLOGINFB = "Info/ConnectFB";
	public const string POPUP_SERVERCONNECTING_BTNPLAYASGUEST = "Info/ConnectAG";
	
	public const string POPUP_REGISTER = "Register";
	public const string POPUP_REGISTER_BTNGO = "Info/btnGo";
	/// <summary>
	/// The path goes four levels deep, ending at the Label under txtBox/control rather than at
	/// txtBox itself.
	/// </summary>
	public const string POPUP_REGISTER_TXTBOX = "Info/txtBox/control/Label";
	public const string POPUP_REGISTER_LISTAVATAR = "Info/Avatar/ScrollView/Grid";
	public const string POPUP_REGISTER_LIST_PLAYER = "Player/Player";
	public const string POPUP_REGISTER_INFOPLAYER = "InfoPlayer";
	public const string POPUP_REGISTER_LIST_EQUIPMENTS = "Equipments";
	
	/// <summary>
	/// POPUP_ALPHABLEND holds the same string as IGM_ALPHABLEND. Equal strings compare equal, so
	/// code that compares names cannot tell these two apart by value.
	/// </summary>
	public const string POPUP_ALPHABLEND = "AlphaBlend";
	public const string POPUP_PURCHASE_BAR = "PurchaseBar";
	
	public const string POPUP_USERINFO = "UserInfo";
	public const string POPUP_USERINFO_INFO = "Info";
	public const string POPUP_USERINFO_INFO_PLAYERNAME_TEXT = "Info/PlayerName/Label";
	/// <summary>
	/// The level text and the exp bar below are siblings under "Info/Level/Exp": one ends in Label,
	/// the other in Panel.
	/// </summary>
	public const string POPUP_USERINFO_INFO_LEVEL_TEXT = "Info/Level/Exp/Label";
	public const string POPUP_USERINFO_INFO_INFO_POWERUP_TEXT = "Info/Info/PowerUp/Label";
	public const string POPUP_USERINFO_INFO_INFO_STAR_TEXT = "Info/Info/Star/Label";
	public const string POPUP_USERINFO_INFO_INFO_DIAMON_TEXT = "Info/Info/Diamon/Label";
	public const string POPUP_USERINFO_INFO_INFO_ENERGY_TEXT = "Info/Info/Power/Label";
	public const string POPUP_USERINFO_INFO_AVATAR_SPRITE = "Info/Avatar/MyAvatar";
	public const string POPUP_USERINFO_INFO_LEVEL_EXPBAR = "Info/Level/Exp/Panel";
	
	public const string POPUP_STARTGAME = "StartGame";
	/// <summary>
	/// This path passes through "Bg". The left and right buttons below sit directly under
	/// "Info/Difficuslt", so they are not children of the node named here.
	/// </summary>
	public const string POPUP_STARTGAME_INFO_DIFF = "Info/Bg/Difficuslt"; 
	public const string POPUP_STARTGAME_INFO_BTNFIGHT = "Info/btnFight";
	public const string POPUP_STARTGAME_INFO_DIFF_BTNLEFT = "Info/Difficuslt/btnLeft";
	public const string POPUP_STARTGAME_INFO_DIFF_BTNRIGHT = "Info/Difficuslt/btnRight";
	/// <summary>
	/// Unlike the other StartGame paths, this label name has no "Info/" prefix.
	/// </summary>
	public const string POPUP_STARTGAME_TXTENEGRY = "EnegryLabel";
	public const string POPUP_STARTGAME_REWARD = "Info/Rewards/Reward";
	
	//================INFO PURCHASE==============
	public const string POPUP_PURCHASEBAR_STAR_TEXT = "Star/txt_amount";
	/// <summary>
	/// Like the star path above, these end in the shared leaf "txt_amount", so only the first
	/// segment tells the three amounts apart.
	/// </summary>
	public const string POPUP_PURCHASEBAR_DIAMOND_TEXT = "Diamond/txt_amount";
	public const string POPUP_PURCHASEBAR_ENERGY_TEXT = "Energy/txt_amount";
	
	public const string POPUP_SETTING = "Setting";
	/// <summary>
	/// Each toggle sits at Info/&lt;Group&gt;/btn&lt;Group&gt;. The language, accounts and contact
	/// buttons sit directly under Info.
	/// </summary>
	public const string POPUP_SETTING_BTNNOTIFICATION = "Info/Notification/btnNotification";
	public const string POPUP_SETTING_BTNMUSIC = "Info/Music/btnMusic";
	public const string POPUP_SETTING_BTNSOUND = "Info/Sound/btnSound";
	public const string POPUP_SETTING_BTNEFFECTS = "Info/Effects/btnEffects";
	public const string POPUP_SETTING_BTNLANGUAGE = "Info/btnLanguage";
	public const string POPUP_SETTING_BTNACCOUNTS = "Info/btnAccounts";
	public const string POPUP_SETTING_BTNCONTACT = "Info/btnContact";
	
	public const string POPUP_RANKING = "Ranking";
	public const string POPUP_RANKING_BTNBACK = "Info/btnBack";
	
	
	public const string POPUP_SHOWITEM = "ShowItem_Info";
	
	public const string POPUP_FRIENDINFO = "FriendInfo";
	
	public const string POPUP_LOCALRANK = "LocalRank";
	
	public const string POPUP_CONNETFB = "ConnetFacebook";
	
	/// <summary>
	/// String equality in C# is case-sensitive by default, so this value's lowercase first letter
	/// must stay as it is wherever the name is matched.
	/// </summary>
	public const string POPUP_CONFLICTEDFB = "conflictedFacebook";
	
	public const string POPUP_GETGIFT = "GetGift";
	
	public const string POPUP_DAILYGIFT = "DailyGift";
	/// <summary>
	/// The info and scratch names extend "DailyGift" with an underscore suffix, so a prefix test on
	/// "DailyGift" matches all three popups.
	/// </summary>
	public const string POPUP_DAILYGIFTINFO = "DailyGift_Info";
	public const string POPUP_DAILYGIFTSCRATCH = "DailyGift_Scratch";
	
	public const string POPUP_ACHIEVEMENT = "Achievement";
	public const string POPUP_ACHIEVEMENT_BTNBACK = "Buttons/btnBack";
	
	public const string POPUP_7DAY = "WeekGift";
	
	public const string POPUP_PLAYVIDEO = "PlayVideo";
	
	/// <summary>
	/// Lookups by value use "Challenge", "ChallengeLite" and "Challenge_Info", not the MISSION
	/// wording of the constant names.
	/// </summary>
	public const string POPUP_MISSION = "Challenge";
	public const string POPUP_MISSIONLITE = "ChallengeLite";
	public const string POPUP_MISSIONINFO = "Challenge_Info";
	
	public const string POPUP_LEVELUP = "LevelUp";
	
	public const string POPUP_SURVEY = "Survey";
	

	/// <summary>
	/// static readonly fixes only the array reference. Elements can still be assigned, and such a
	/// write changes the ids every later reader of the array sees.
	/// </summary>
	public static readonly int[] TEXT_IDS_UPGRADEITEM = {5, 0};
	public static readonly int[] TEXT_IDS_INVENTORY = {11, 10, 12};

	public static readonly int[] TEXT_IDS_MAILBOX = {4, 1};

	public static readonly int[] TEXT_IDS_ACHIEVEMENT = {7};

	public static readonly int[] TEXT_IDS_SHOP_OPENBOX = {6};

	/// <summary>
	/// The first id, 6, is also the single id of TEXT_IDS_SHOP_OPENBOX.
	/// </summary>
	public static readonly int[] TEXT_IDS_SHOP = {6, 2, 2};

	public static readonly int[] TEXT_IDS_LOCAL_RANK = {14, 15, 18};

	/// <summary>
	/// This is TEXT_IDS_LOCAL_RANK with 8 put in front, so index i of the local-rank list lines up
	/// with index i + 1 here.
	/// </summary>
	public static readonly int[] TEXT_IDS_RANKING = {8, 14, 15, 18};

	public static readonly int[] TEXT_IDS_CONNECT = {28, 29};

	public static readonly int[] TEXT_IDS_CHOOSE_AVATAR = {27, 3};
	
	public static readonly int[] TEXT_IDS_DAILYGIFT = {34};
	
	public static readonly int[] TEXT_IDS_DAILYGIFT_INFO = {41};
	
	public static readonly int[] TEXT_IDS_DAILYGIFT_SCRATCH = {42};
	
	public static readonly int[] TEXT_IDS_CONFLICTED = {48, 49};
	
	public static readonly int[] TEXT_IDS_WEEKGIFT = {50};

	#endregion

	#region IGM
	
	public const string MESSAGEBOX = "MessageBox";
	/// <summary>
	/// Unlike IGM_INGAMEHUD and most screen names here, this value is a two-segment path.
	/// </summary>
	public const string IGM = "Menu/IGM";
	public const string IGM_INGAMEHUD = "IngameHud";
	
	/// <summary>
	/// These paths start at "Header". The HUD_* paths below reach the same "Header/Info/Collection"
	/// with a leading "IngameHud", which is the value of IGM_INGAMEHUD.
	/// </summary>
	public const string IGM_INGAMEHUD_COLLECTION_CAT = "Header/Info/Collection/Cat";
	public const string IGM_INGAMEHUD_COLLECTION_CAN = "Header/Info/Collection/Can";
	
	public const string IGM_SLOWGAME = "SlowGame";
	/// <summary>
	/// This is IGM_SLOWGAME's value plus "/Cheat", so renaming the SlowGame node means changing
	/// both.
	/// </summary>
	public const string IGM_CHEAT = "SlowGame/Cheat";
	public const string IGM_POWERUP = "PowerUp";
	public const string IGM_BOOST = "Boost";
	public const string IGM_PLAYERINFO = "PlayerInfo";
	public const string IGM_SLOWGAME_BTNPAUSE = "btnPause";
	
	public const string IGM_PAUSEGAME = "PauseGame";
	public const string IGM_PAUSEGAME_TITLE = "Info/LocationName/label";
	public const string IGM_PAUSEGAME_DES = "Info/Rewards/Bg/Des";
	public const string IGM_PAUSEGAME_CHAPTERNAME = "Info/Rewards/Bg/ChapterName";
	public const string IGM_PAUSEGAME_BTNHOME = "Info/btnHome";
	public const string IGM_PAUSEGAME_BTNRESUME = "Info/btnResume";
	public const string IGM_PAUSEGAME_BTNREPLAY = "Info/btnRePlay";
	public const string IGM_PAUSEGAME_BTNSETTING = "Info/btnSetting";
	/// <summary>
	/// This label lives under the node named by IGM_PAUSEGAME_BTNREPLAY, so the two paths must
	/// change together.
	/// </summary>
	public const string IGM_PAUSEGAME_TXTENERGY = "Info/btnRePlay/txtEnergy";
	
	
	public const string IGM_POPUP = "PopUp";
	
	public const string IGM_LOSEGAME = "LoseGame";
	/// <summary>
	/// The replay segment here is "btnReplay", matching IGM_LOSEGAME_BTNREPLAY. The pause and
	/// victory screens use "btnRePlay", and a case-sensitive match treats these as different names.
	/// </summary>
	public const string IGM_LOSEGAME_TXTENERGY = "Info/btnReplay/txtEnergy";
	/// <summary>
	/// These two strings equal IGM_PAUSEGAME_DES and IGM_PAUSEGAME_CHAPTERNAME.
	/// </summary>
	public const string IGM_LOSEGAME_TXTDES = "Info/Rewards/Bg/Des";
	public const string IGM_LOSEGAME_TXTCHAPTERNAME = "Info/Rewards/Bg/ChapterName";
	
	public const string IGM_EXOLODEDTIME = "ExplodedTime";
	
	/// <summary>
	/// The same string as POPUP_GETGIFT. IGM_LEVELUP and IGM_SETTING likewise share values with
	/// POPUP_LEVELUP and POPUP_SETTING.
	/// </summary>
	public const string IGM_GETGIFT = "GetGift";
	
	public const string IGM_OPENTHEBOX = "OpenTheBox";
	
	public const string IGM_LOSEGAME_BTNMAP = "Info/btnMap";
	public const string IGM_LOSEGAME_BTNREPLAY = "Info/btnReplay";
	public const string IGM_LOSEGAME_BTNSTATS = "Info/btnStats";
	public const string IGM_EXPLODEDTIME_BTNREVIVE = "Info/btnRevive";
	
	public const string IGM_GETGIFT_BTNPREGIFT = "Info/btnPreGift";
	public const string IGM_GETGIFT_BTNNEXTGIFT = "Info/btnNextGift";
	/// <summary>
	/// The same string serves IGM_VICTORYGAME_BTNNEXT and IGM_LEVELUP_BTNNEXT.
	/// </summary>
	public const string IGM_GETGIFT_BTNNEXT = "Info/btnNext";
	
	public const string IGM_LEVELUP_LEVEL = "Info/Lv/Label";
	public const string IGM_GETGIFT_NAMEITEM = "Info/NameItem";
	public const string IGM_GETGIFT_INFOITEM = "Info/InfoItem";
	public const string IGM_GETGIFT_ITEMSHORTCUT = "Info/Item/ItemShortcut";
	
	public const string IGM_OPENTHEBOX_BTNOPENALL = "Info/btnOpenAll";
	public const string IGM_OPENTHEBOX_BTNOPEN = "Info/btnOpen";
	
	public const string IGM_VICTORYGAME = "VictoryGame";
	public const string IGM_VICTORYGAME_BTNSHARE = "Info/btnShare";
	public const string IGM_VICTORYGAME_BTNSHAREBONUS = "Info/btnShareBonus";
	public const string IGM_VICTORYGAME_BTNNEXT = "Info/btnNext";
	public const string IGM_VICTORYGAME_BTNREPLAY = "Info/btnRePlay";
	public const string IGM_VICTORYGAME_BTNSTATS = "Info/btnStats";
	/// <summary>
	/// This label lives under IGM_VICTORYGAME_BTNREPLAY's node, so renaming that button changes
	/// both paths.
	/// </summary>
	public const string IGM_VICTORYGAME_TXTENERGY = "Info/btnRePlay/txtEnergy";
	public const string IGM_VICTORYGAME_TXTSCORE = "Info/Score";
	/// <summary>
	/// All six point paths have the form "Info/Point/&lt;Kind&gt;/Point", so only the kind segment
	/// tells them apart.
	/// </summary>
	public const string IGM_VICTORYGAME_TXTAIR = "Info/Point/Air/Point";
	public const string IGM_VICTORYGAME_TXTTURRET = "Info/Point/Turret/Point";
	public const string IGM_VICTORYGAME_TXTSHIP = "Info/Point/Ship/Point";
	public const string IGM_VICTORYGAME_TXTTANK = "Info/Point/Tank/Point";
	public const string IGM_VICTORYGAME_TXTCONTAINER = "Info/Point/Container/Point";
	public const string IGM_VICTORYGAME_TXTSTAR = "Info/Point/Star/Point";
	public const string IGM_VICTORYGAME_DIFFICUSLT = "Info/Difficuslt/Label";
	/// <summary>
	/// The victory description sits under "MiniChallenge". The pause and lose screens use "Rewards"
	/// instead.
	/// </summary>
	public const string IGM_VICTORYGAME_TXTDES = "Info/MiniChallenge/Bg/Des";
	public const string IGM_VICTORYGAME_TXTCHAPTERNAME = "Info/MiniChallenge/Bg/ChapterName";
	
	public const string IGM_LEVELUP = "LevelUp";
	/// <summary>
	/// These three values equal the victory screen's share-bonus, share and next button strings.
	/// </summary>
	public const string IGM_LEVELUP_BTNSHAREBONUS = "Info/btnShareBonus";
	public const string IGM_LEVELUP_BTNSHARE = "Info/btnShare";
	public const string IGM_LEVELUP_BTNNEXT = "Info/btnNext";
	
	public const string IGM_SETTING = "Setting";
	public const string IGM_SETTING_BTNMUSIC = "Info/Music/btnMusic";
	public const string IGM_SETTING_BTNSOUND = "Info/Sound/btnSound";
	public const string IGM_SETTING_BTNEFFECT = "Info/Effect/btnEffect";
	/// <summary>
	/// Both settings screens are named "Setting", but their inner paths differ. This one uses
	/// "Effect/btnEffect" and has FingerMove and DraggingDelay nodes, while POPUP_SETTING uses
	/// "Effects/btnEffects".
	/// </summary>
	public const string IGM_SETTING_BTNFINGER = "Info/FingerMove/btnFingerMove";
	public const string IGM_SETTING_BTNDELAY = "Info/DraggingDelay/sldDraggingDelay";
	public const string IGM_SETTING_BTNBACK = "Info/btnBack";
	
	
	
	public const string IGM_ALPHABLEND = "AlphaBlend";
	public const string IGM_WAITING = "Waiting";
	public const string IGM_DEVSCENE = "DevScene";
	public const string IGM_ONTOUCH = "OnTouch";
	public const string IGM_ONPLAYERTOUCH = "OnPlayerTouch";
	
	public const string IGM_LOADINGSCREEN = "LoadingScreen";
	
	public const string IGM_RECUNLOAD = "RecUnLoad";
	
	/// <summary>
	/// The same string as IGM_SETTING_BTNBACK and POPUP_RANKING_BTNBACK.
	/// </summary>
	public const string IGM_BOOSTINFO_BTNBACK = "Info/btnBack";
	
	
	
	/// <summary>
	/// Values run from 1000 to 1006 in steps of one, so (int)ITEMBOOST_ID_SHIELD is 1003 and
	/// subtracting 1000 gives a position from 0 to 6. default(BUTTONBOOSTSKILL) is 0, which names
	/// no member.
	/// </summary>
	public enum BUTTONBOOSTSKILL
	{
		ITEMBOOST_ID_NUCLEAR = 1000,
		ITEMBOOST_ID_LAZER = 1001,
		ITEMBOOST_ID_RAINOFFIRE = 1002,
		ITEMBOOST_ID_SHIELD = 1003,
		ITEMBOOST_ID_X2_STAR = 1004,
		ITEMBOOST_ID_X2_EXP = 1005,
		ITEMBOOST_ID_MAGNET = 1006
	}
	#endregion
	
	#region HUD
	/// <summary>
	/// These text nodes share the "IngameHudText" parent, which is a different segment from
	/// "IngameHud".
	/// </summary>
	public const string HUD_DAMAGETEXT = "IngameHudText/DamageText";
	public const string HUD_EXPTEXT = "IngameHudText/EXPText";
	public const string HUD_COMBOTEXT = "IngameHudText/ComboText";
	public const string HUD_BOSSWARNING = "IngameHudText/BossWarning";
	public const string HUD_CHEATWEAPON = "Cheat/Weapon/Weapon";
	public const string HUD_CHEATWEAPON_BTNNEXT = "Cheat/Weapon/WeaponNext";
	public const string HUD_CHEATWEAPON_BTNPRE = "Cheat/Weapon/WeaponPre";
	public const string HUD_CHEATSPEED = "Cheat/Bullet/BulletPerSecond";
	public const string HUD_CHEATBULLETSPEED_BTNNEXT = "Cheat/Bullet/BulletNext";
	public const string HUD_CHEATBULLETSPEED_BTNPRE = "Cheat/Bullet/BulletPre";
	
	public const string HUD_SKILLLIST = "IngameHud/Skill";
	
	/// <summary>
	/// Like the user-info exp bar, the HP bar path ends at a Panel node inside the bar.
	/// </summary>
	public const string HUD_HPBAR = "IngameHud/Header/Info/HPBar/Panel";
	public const string HUD_CBBAR = "IngameHud/Header/Info/CombBar";
	public const string HUD_SCOREBAR = "IngameHud/Header/Info/ScoreBar";
	public const string HUD_BOSSHPBAR = "IngameHud/BossHP";
	public const string HUD_COLLECTION_STARS = "IngameHud/Header/Info/Collection/Star/txt_stars";
	public const string HUD_COLLECTION_BOXS = "IngameHud/Header/Info/Collection/Box/txt_boxs";
	
	public const string HUD_FPS = "FPS/FPS";
	public const string HUD_VER = "FPS/Version";
	public const string HUD_TOTALPW = "FPS/TotalPower";
	#endregion

	#region INVENTORY
	public const string INVENTORY = "Inventory";
	#endregion
	#region INVENTORY
	/// <summary>
	/// Members without an explicit value count up from the one before, so BACK is 0,
	/// WORLDMAP_MAPID_1 is 7 and SUBMAP_1 is 19. Inserting or reordering a member above renumbers
	/// every later implicit member, which changes any stored or compared integer.
	/// </summary>
	public enum BUTTONID
	{
		BACK = 0,
		NEXT,
		TAB,
		HELP,
		LOGIN_FB,
		PLAY_AS_GUEST,
		RG_GO,
		
		/// <summary>
		/// The twelve map ids run from 7 to 18, so WORLDMAP_MAPID_k equals WORLDMAP_MAPID_1 + k -
		/// 1; for example, WORLDMAP_MAPID_5 is 11.
		/// </summary>
		WORLDMAP_MAPID_1,
		WORLDMAP_MAPID_2,
		WORLDMAP_MAPID_3,
		WORLDMAP_MAPID_4,
		WORLDMAP_MAPID_5,
		WORLDMAP_MAPID_6,
		WORLDMAP_MAPID_7,
		WORLDMAP_MAPID_8,
		WORLDMAP_MAPID_9,
		WORLDMAP_MAPID_10,
		WORLDMAP_MAPID_11,
		WORLDMAP_MAPID_12,
		
		SUBMAP_1,
		SUBMAP_2,
		SUBMAP_3,
		SUBMAP_4,
		SUBMAP_5,
		SUBMAP_6,
		SUBMAP_7,
		SUBMAP_8,
		SUBMAP_9,
		SUBMAP_10,
		SUBMAP_11,
		SUBMAP_12,
		FIGHT,
		UNLOCK_MAP,
		STROLL_SHOW,
		STROLL_INVENTORY,
		STROLL_SHOP,
		STROLL_CHALLENGE,
		STROLL_LIBRARY,
		STROLL_RANK,
		STROLL_ACHIEVE,
		SETTING,
		EMAIL,
		QUEST,
		EVENT,
		GIFT7DAY,
		
		CHANGE_LV_LEFT,
		CHANGE_LV_RIGHT,
		
		SG_TOPRANKING,
		
		
		SETTING_NOTIFICATION,
		SETTING_MUSIC,
		SETTING_SOUND,
		SETTING_FMOVE_TRUE,
		SETTING_FMOVE_FALSE,
		SETTING_DDELAY,
		SETTING_EFFECTS,
		SETTING_LANGUAGE,
		SETTING_ACCOUNTS,
		SETTING_CONTACT,
		SETTING_FANPAGE,
		SETTING_LANGL,
		SETTING_LANGR,
		
		RANKING_BACK,
		RANKING_NEXT,
		RANKING_PRE,
		RANKING_DONATE,
		
		/// <summary>
		/// 65 is also what counting gives after RANKING_DONATE (64). Adding a member above would
		/// make RANKING_DONATE 65 as well, and a switch with cases for both would then fail to
		/// compile.
		/// </summary>
		FB_OLD = 65,
		FB_CURRENT,
		CHECKALL,
		SEARCH,
		INVITE,
		BTN_ITEM,
		
		IGM_SLOWGAME_PAUSEGAME,
		
		IGM_PAUSEGAME_HOME,
		IGM_PAUSEGAME_MAINMENU,
		IGM_PAUSEGAME_RESUME,
		IGM_PAUSEGAME_REPLAY,
		IGM_PAUSEGAME_REPLAY_CONFIRM,
		IGM_PAUSEGAME_SETTING,
		
		IGM_LOSEGAME_MAP,
		IGM_LOSEGAME_MAIN_MENU,
		IGM_LOSEGAME_REPLAY,
		IGM_LOSEGAME_STATS,
		IGM_EXPLODEDTIME_REVIVE,
		
		IGM_GETGIFT_PREGIFT,
		IGM_GETGIFT_NEXTGIFT,
		IGM_GETGIFT_NEXT,
		
		IGM_OPENTHEBOX_OPENALL,
		IGM_OPENTHEBOX_OPEN,
		
		IGM_VICTORY_SHARE,
		IGM_VICTORY_NEXT,
		IGM_VICTORY_REPLAY,
		IGM_VICTORY_STATS,
		
		IGM_LEVELUP_SHARE,
		IGM_LEVELUP_NEXT,
		
		IGM_SETTING_MUSIC,
		IGM_SETTING_SOUND,
		IGM_SETTING_EFFECT,
		IGM_SETTING_FINGER_TRUE,
		IGM_SETTING_FINGER_FALSE,
		IGM_SETTING_DELAY,
		IGM_SETTING_BACK,
		
		IGM_ONTOUCH,
		IGM_ONPLAYERTOUCH,

		/// <summary>
		/// The five items are consecutive, so item k is IGM_ENDGAME_ITEM_1 + k - 1.
		/// </summary>
		IGM_ENDGAME_ITEM_1,
		IGM_ENDGAME_ITEM_2,
		IGM_ENDGAME_ITEM_3,
		IGM_ENDGAME_ITEM_4,
		IGM_ENDGAME_ITEM_5,
		
		HUD_CHEATWEAPON_BTNNEXT,
		HUD_CHEATWEAPON_BTNPRE,
		HUD_CHEATBULLETSPEED_BTNNEXT,
		HUD_CHEATBULLETSPEED_BTNPRE,
		
		INVENTORY_TAB_CAPTION,
		INVENTORY_TAB_GUN,
		INVENTORY_TAB_ENGINE,
		INVENTORY_TAB_BODY,
		INVENTORY_TAB_WING,
		INVENTORY_TAB_OTHER,
		INVENTORY_TAB_SKIN,
		INVENTORY_TAB_NEW,
		INVENTORY_BUTTON_ITEM_INFO,
		INVENTORY_BUTTON_ITEM_UPGRADE,
		INVENTORY_BUTTON_TAP_UPGRADE,
		INVENTORY_BUTTON_ITEM_EQUIP,
		INVENTORY_BUTTON_ITEM_UNEQUIP,
		INVENTORY_BUTTON_ITEM_SELL,
		/// <summary>
		/// The slot order (gun, engine, captain, wing, body) differs from the tab order above
		/// (caption, gun, engine, body, wing), so a tab's offset does not carry over to a slot.
		/// </summary>
		INVENTORY_BUTTON_GUN_SLOT,
		INVENTORY_BUTTON_ENGINE_SLOT,
		INVENTORY_BUTTON_CAPTAIN_SLOT,
		INVENTORY_BUTTON_WING_SLOT,
		INVENTORY_BUTTON_BODY_SLOT,
		INVENTORY_BUTTON_BACK_UPGRADE,
		
		
		
		MESSAGE_BOX_BTN_OK,
		MESSAGE_BOX_BTN_YES,
		MESSAGE_BOX_BTN_NO,
		MESSAGE_BOX_BTN_OKINFO,
		MESSAGE_BOX_BTN_LATER,
		
		MAILBOX_CLOSE,
		MAILBOX_GETITEM,
		MAILBOX_OPENALL,
		
		PUR_BANANA,
		PUR_YOLO,
		PUR_YOLO_BODY,
		PUR_YOLO_WINGS,
		PUR_YOLO_GUN,
		PUR_YOLO_CAPTAIN,
		PUR_YOLO_ENGINE,
		/// <summary>
		/// The six packs are consecutive, and STAR_PACK_1 follows directly, so PUR_PACK_6 + 1 is
		/// STAR_PACK_1.
		/// </summary>
		PUR_PACK_1,
		PUR_PACK_2,
		PUR_PACK_3,
		PUR_PACK_4,
		PUR_PACK_5,
		PUR_PACK_6,
		STAR_PACK_1,
		STAR_PACK_2,
		ENEGRE_PACK_1,
		ENEGRE_PACK_2,
		PUR_BOOST,
		
		ADD_STAR,
		ADD_DIAMON,
		ADD_ENERGY,
		
		ITEMBOOST_INFO,
		ITEMBOOST_INFO_BACK,
		
		TUTORIAL_TOUCHSCREEN,
		TUTORIAL_NEXTCONVERSATION,
		
		DAILYGIFT_ITEM_1,
		DAILYGIFT_ITEM_2,
		DAILYGIFT_ITEM_3,
		
		DAILYGIFT_ITEM_4,
		DAILYGIFT_ITEM_5,
		DAILYGIFT_ITEM_6,
		
		/// <summary>
		/// ITEM_8 is declared before ITEM_7, so ITEM_8 is DAILYGIFT_ITEM_1 + 6 and ITEM_7 is
		/// DAILYGIFT_ITEM_1 + 7.
		/// </summary>
		DAILYGIFT_ITEM_8,
		DAILYGIFT_ITEM_7,
		DAILYGIFT_ITEM_9,
		
		DAILYGIFT_DUST_1, 
		DAILYGIFT_DUST_2,
		DAILYGIFT_DUST_3,
		
		DAILYGIFT_DUST_4,
		DAILYGIFT_DUST_5,
		DAILYGIFT_DUST_6,
		
		/// <summary>
		/// As with the items, DUST_8 is DAILYGIFT_DUST_1 + 6 and DUST_7 is DAILYGIFT_DUST_1 + 7.
		/// </summary>
		DAILYGIFT_DUST_8,
		DAILYGIFT_DUST_7,
		DAILYGIFT_DUST_9,
		
		/// <summary>
		/// Each mission group of three is consecutive, so adding 0 to 2 to its first member selects
		/// within the group; for example, MISSION_HINT1 + 2 is MISSION_HINT3.
		/// </summary>
		MISSION_GO1,
		MISSION_GO2,
		MISSION_GO3,
		
		MISSION_HINT1,
		MISSION_HINT2,
		MISSION_HINT3,
		
		MISSION_DONE1,
		MISSION_DONE2,
		MISSION_DONE3,
		
		MISSION_SKIP1,
		MISSION_SKIP2,
		MISSION_SKIP3,
		
		MISSION_SHORTCUT_1,
		MISSION_SHORTCUT_2,
		MISSION_SHORTCUT_3,
		
		LEVELUP_SHARE_BONUS,
		LEVELUP_SHARE,
		
		RANKING_SEND_ENERGY,
		RANKING_USER_INFO,
		RANKING_ITEM_BODY,
		RANKING_ITEM_WING,
		RANKING_ITEM_GUN,
		RANKING_ITEM_CAPTIAN,
		RANKING_ITEM_ENGINE,
		
		SURVEY_YES,
		SURVEY_NO,
		SURVEY_OK,
		SURVEY_BACK,
		SURVEY_NEXT,
		SURVEY_ANSWER,
		
		CHEAT_Z,
		CHEAT_X,
		CHEAT_C,
		CHEAT_V,
		CHEAT_B,
		CHEAT_N,
		CHEAT_M,
		CHEAT_A,
		CHEAT_F,
		CHEAT_SPACE,
		CHEAT_W,
		CHEAT_L,

		// Other names for the ids above, as the screens that set them use them.
		MAP1 = WORLDMAP_MAPID_1,
		/// <summary>
		/// Each alias shares its target's integer. A switch can hold a case for only one of the two
		/// names, and ToString on such a value may return either name.
		/// </summary>
		MAP100 = SUBMAP_1,
		ACHIEVE = MISSION_SHORTCUT_1,
		GOTO = SURVEY_ANSWER,
		RANDITEM0 = DAILYGIFT_ITEM_1,
		CHOOSEITEM0 = DAILYGIFT_DUST_1,
		ITEM0 = RANKING_ITEM_BODY,
		MISSION_GO_1 = MISSION_GO1,
		MISSION_HINT_1 = MISSION_HINT1,
		MISSION_DONE_1 = MISSION_DONE1,
		MISSION_SKIP_1 = MISSION_SKIP1,
		/// <summary>
		/// PACK_START equals PUR_YOLO_ENGINE, the member just before PUR_PACK_1, so PACK_START + n
		/// is PUR_PACK_n for n from 1 to 6.
		/// </summary>
		PACK_START = PUR_PACK_1 - 1,
		/// <summary>
		/// This equals PUR_PACK_6. Adding 1 gives STAR_PACK_1, adding 2 gives STAR_PACK_2, and
		/// adding 3 already reaches ENEGRE_PACK_1.
		/// </summary>
		BUYSTAR_COIN_START = STAR_PACK_1 - 1,
		YOLOCUSTOM_1 = PUR_YOLO_BODY,
		HELP_INFO = HELP,
		HELP_MENU = ITEMBOOST_INFO,
		BUTTON_LOSE_GAME_SHOP = STROLL_SHOP,
		BUTTON_LOSE_GAME_GARAGE = STROLL_INVENTORY,
		/// <summary>
		/// The aliases come last. A new member with no value placed after them would get
		/// STROLL_CHALLENGE + 1, which is STROLL_LIBRARY, so new ids belong above this block.
		/// </summary>
		BUTTON_LOSE_GAME_MISSION = STROLL_CHALLENGE
	}
	
	#endregion
	
	/// <summary>
	/// default(ISSUE) is ERROR, so an unassigned field of this type reads as ERROR.
	/// </summary>
	public enum ISSUE
	{
		ERROR = 0,
		SUCCESSFUL
	};

	public enum STATEEVEN
	{
		/// <summary>
		/// Only the last four members are tied to BUTTONID. PUR_BANANA and PUR_YOLO here are 4 and
		/// 5, not BUTTONID's values of the same names.
		/// </summary>
		RG_GO = 0,
		SIGNINFB,
		SIGNINONLINE,
		
		OPENINVENTORY,
		PUR_BANANA,
		PUR_YOLO,

		// Ids given to buttons by MenuMng.SetUpButtonID; they match the handlers' BUTTONID cases.
		BACK = (int)BUTTONID.BACK,
		/// <summary>
		/// This equals 0, the same as BACK and RG_GO, and differs from BUTTONID.MAILBOX_CLOSE.
		/// </summary>
		MAIL_LIST_CLOSE = (int)BUTTONID.BACK,
		MAIL_LIST_OPENALL = (int)BUTTONID.MAILBOX_OPENALL,
		MESSAGE_DELETE = (int)BUTTONID.MAILBOX_GETITEM
	}
	
	/// <summary>
	/// default(NAMEINPUT) is OK, so an unset result reads as a valid name.
	/// </summary>
	public enum NAMEINPUT
	{
		OK = 0,
		TOO_SHORT,
		TOO_LONG,
		FORBIDDEN
	}
	
	public enum MESSAGEBOXQUESTION
	{
		SELL_ITEM = 0,
		EXIT_GAME,
		BACK_TO_WORLD_MAP,
		FAILE_BACK_TO_MAIN_MENU,
		RESTART_BATTLE,
		BUY_FULL_STAMINA,
		RATING_GAME,
		BUY_DIAMON,
		BUY_STAR,
		GO_TO_RESCUE_MAP,
		SKIP_MISSION,
		CONFLICTED_FB
	}
	
	public enum MENU
	{
		NONE = 0,
		MAINMN,
		IGM
	}
	
	public enum LEVELGAMEID
	{
		EASY = 0,
		NORMAL,
		HARD,
		NIGHTMARE
	}
	
	/// <summary>
	/// Because ERROR is -1, default(MENUSTATE) and an unset field read as MAINMENU_WORLDMAP (0),
	/// not ERROR.
	/// </summary>
	public enum MENUSTATE
	{
		ERROR = -1,
		MAINMENU_WORLDMAP = 0,
		MAINMENU_WORLDMAP_FIGHT,
		POPUP_SERVERCONNECTING,
		POPUP_REGISTER,
		POPUP_ALPHABLEND,
		POPUP_USERINFO,
		POPUP_STARTGAME,
		POPUP_SETTING,
		POPUP_RANKING,
		
		POPUP_FRIENDINFO,
		POPUP_LOCALRANK,
		
		POPUP_GETGIFT,
		POPUP_DAILYGIFT,
		POPUP_DAILYGIFTINFO,
		POPUP_DAILYGIFTSCRATCH,
		POPUP_LIBRARY,
		POPUP_WEEKGIFT,
		
		POPUP_PLAYVIDEO,
		POPUP_MISSION,
		POPUP_MISSIONLITE,
		POPUP_MISSIONINFO,
		POPUP_LEVELUP,
		POPUP_SURVEY,
		
		POPUP_CONNETFACEBOOK,
		POPUP_CONFLICTEDFACEBOOK,
		
		ON_START_GAME,
		ON_GAME_PLAYING,
		IGM_SLOWGAME,
		IGM_PAUSEGAME,
		IGM_POPUP,
		IGM_LOSEGAME,
		IGM_VICTORYGAME,
		IGM_OPENTHEBOX,
		IGM_GETGIFT,
		IGM_LEVELUP,
		IGM_SETTING,
		IGM_EXPLODEDTIME,
		IGM_BOOSTINFO,
		
		INVENTORY_EQUIP,
		INVENTORY_UPGRADE,
		GAME_STORY,
		MAIL_BOX,
		MAIL_BOX_MESSAGE,
		SHOP,
		APPREQUEST,
		ACHIEVEMENT,
		TUTORIAL,
		
		WAITTOSERVER_CONNECTING,
		LOADING,
		
		NON_STATE,

		/// <summary>
		/// MAP_INDEX shares 0 with MAINMENU_WORLDMAP. A new member with no value placed after it
		/// would get 1 and collide with MAINMENU_WORLDMAP_FIGHT.
		/// </summary>
		MAP_INDEX = MAINMENU_WORLDMAP
	}
	
	public enum LANGUAGE
	{
		ENGLISH = 0,
		VIETNAMESE,
		THAILAN,
		
		/// <summary>
		/// TOTAL is 3, the number of languages before it. It stays a count only if new languages go
		/// above it.
		/// </summary>
		TOTAL
	}
	
	public enum SHOP_TAB
	{
		BOX = 0,
		DIAMOND,
		STAR,
		SPEC
	}
}
