/*
 * Integer field keys that tag values inside game data objects and inside request and response
 * messages, grouped by the object or message they belong to. Data-object keys mostly restart at 0
 * in each group and request keys restart at 100 in each request. Response keys share one numbering
 * from 100 upward in which no value repeats. A number therefore identifies a field only together
 * with the group it is read under. Many fields appear under two numbers, one inside the game
 * object and one as a response key. As const fields, their values are compiled into every place
 * that uses them.
 */
using UnityEngine;

public class FUKeys
{
	
	
	//KEY BASIC------------------------
	
	//KEY : GameObjectInfo
	public const int KEY_GAME_USERID 								= 0;
	/// <summary>
	/// Game-object keys run from 0 to 33 with no gaps, so a new field takes 34. Changing an
	/// existing number makes code built with the old value read a different field.
	/// </summary>
	public const int KEY_GAME_NICKNAME 								= 1;
	public const int KEY_GAME_AVATAR_ID 							= 2;
	public const int KEY_GAME_REGISTER_TIME 						= 3;
	public const int KEY_GAME_LAST_LOGIN 							= 4;
	public const int KEY_GAME_LEVEL 								= 5;
	public const int KEY_GAME_EXP 									= 6;
	public const int KEY_GAME_STAR 									= 7;
	public const int KEY_GAME_STAMINAR 								= 8;
	/// <summary>
	/// Several fields here have a response-level twin with an unrelated number, for example BASEHP
	/// 9 and KEY_RESP_USER_BASE_HP 630, BASEFIRERATE 10 and 631, and BASEFIREDAMAGE 11 and 632.
	/// Editing one constant does not move its twin.
	/// </summary>
	public const int KEY_GAME_BASEHP 								= 9;
	public const int KEY_GAME_BASEFIRERATE 							= 10;
	public const int KEY_GAME_BASEFIREDAMAGE 						= 11; 
	public const int KEY_GAME_BONUS_PROPERTIES 						= 12; 
	public const int KEY_GAME_MY_EQUIP_ITEMS 						= 13; 
	public const int KEY_GAME_MY_GIFT_CODE 							= 14; 
	public const int KEY_GAME_MY_GIFT_CODE_FLAG 					= 15; 
	public const int KEY_GAME_EXP_NEED_FOR_CRT_LEVEL				= 16; 
	public const int KEY_GAME_MY_POWER 								= 17; 
	public const int KEY_GAME_LOGIN_CONTINUOUS 						= 18; 
	/// <summary>
	/// Keys 19 to 25 line up with response keys 604, 605, 606, 610, 611, 616 and 620 for boost
	/// items, achievements, tutorials, reborn counter, share counter, video ads counter and
	/// missions. They follow the same order, but not at a fixed offset.
	/// </summary>
	public const int KEY_GAME_BOOST_ITEMS 							= 19; 
	public const int KEY_GAME_ACHIEVEMENTS 							= 20; 
	public const int KEY_GAME_TUTORIALS 							= 21; 
	public const int KEY_GAME_FREE_REBORN_COUNTER 					= 22; 
	public const int KEY_GAME_SHARE_FACEBOOK_COUNTER 				= 23; 
	public const int KEY_GAME_VIDEOADS_COUNTER 						= 24; 
	public const int KEY_GAME_MISSIONS 								= 25; 
	public const int KEY_GAME_IS_SET_AIRCRAFT_FREE 					= 26; 
	/// <summary>
	/// CAT_ALIVE 27 and CAT_CAN 28 also exist as response keys 623 and 624 and as end-battle
	/// request keys 110 and 111, so each field has three numbers depending on the group.
	/// </summary>
	public const int KEY_GAME_CAT_ALIVE 							= 27; 
	public const int KEY_GAME_CAT_CAN 								= 28; 
	public const int KEY_GAME_SEND_GIFT_COUNTER 					= 29;
	public const int KEY_GAME_BASE_STAMINAR 						= 30;
	public const int KEY_GAME_SURVEY_ID 							= 31; 
	public const int KEY_GAME_FLAG_INVITE_FRIENDS					= 32;
	public const int KEY_GAME_TOTAL_FB_FRIENDS						= 33;
	

	//KEY : CreditPackage
	public const int KEY_CREDIT_COIN_PAYMENT 						= 0; 
	/// <summary>
	/// These credit package keys share the values 0 and 1 with KEY_GAME_USERID and
	/// KEY_GAME_NICKNAME, so only the group being read tells them apart.
	/// </summary>
	public const int KEY_CREDIT_COIN_BONUS 							= 1; 
	
	//KEY : GiftInbox
	public const int KEY_GIFTINBOX_ID								= 0; 
	public const int KEY_GIFTINBOX_TYPE								= 1; 
	public const int KEY_GIFTINBOX_REASON							= 2; 
	public const int KEY_GIFTINBOX_MESSAGE							= 3; 
	public const int KEY_GIFTINBOX_RECEIVE_TIME						= 4; 
	public const int KEY_GIFTINBOX_GIFT_OBJ							= 5; 
	
	//KEY : InboxManager
	public const int KEY_INBOX_SIZE									= 0; 
	/// <summary>
	/// The size key at 0 and element key at 1 match the length-and-element pairing at 0 and 1 used
	/// by the bonus property, item manager, gift rewards array, world map, achievement list and
	/// mission list groups.
	/// </summary>
	public const int KEY_INBOX_ELEMENT								= 1; 
	
	//KEY : BonusProperty
	public const int KEY_BONUSPROPERTIES_LENGTH						= 0; 
	public const int KEY_BONUSPROPERTIES_ELEMENT					= 1; 
	
	//KEY : ItemProperty
	public const int KEY_ITEM_PROPERTY_ID 							= 0; 
	public const int KEY_ITEM_PROPERTY_TYPE							= 1; 
	public const int KEY_ITEM_PROPERTY_VALUE 						= 2; 
	public const int KEY_ITEM_PROPERTY_ENHANCEBONUS 				= 3; 
	
	//KEY : Item
	public const int KEY_ITEM_PID 									= 0; 
	/// <summary>
	/// KEY_ITEM_PID at 0 and KEY_ITEM_ID at 1 are separate fields. The equip request also keys them
	/// separately, as KEY_REQ_EQUIP_ITEM_PID 100 and KEY_REQ_EQUIP_ITEM_ID 101.
	/// </summary>
	public const int KEY_ITEM_ID 									= 1; 
	public const int KEY_ITEM_TYPE 									= 2; 
	public const int KEY_ITEM_LEVEL 								= 3; 
	public const int KEY_ITEM_FX 									= 4; 
	public const int KEY_ITEM_DURATION_EXPIRE						= 5; 
	public const int KEY_ITEM_COUNTER_EXPIRE						= 6; 
	/// <summary>
	/// Unlike the standalone list groups, the property length and element keys sit at 7 and 8,
	/// after the item's own fields 0 to 6.
	/// </summary>
	public const int KEY_ITEM_PROPERTIES_LENGTH						= 7; 
	public const int KEY_ITEM_PROPERTIES							= 8; 
	
	//KEY : ItemManager
	public const int KEY_ITEMS_LENGTH								= 0; 
	public const int KEY_ITEMS										= 1; 
	
	//KEY : ItemsShop
	public const int KEY_ITEMSSHOP_LAST_REFRESH						= 0; 
	public const int KEY_ITEMSSHOP_LENGTH							= 1; 
	/// <summary>
	/// The length and element pair moves up to 1 and 2 here because 0 already holds the last
	/// refresh field.
	/// </summary>
	public const int KEY_ITEMSSHOP									= 2; 
	
	//KEY : ItemPackaeManager
	public const int KEY_ITEMPACKAGEMANAGER_LENGTH					= 0; 
	public const int KEY_ITEMPACKAGEMANAGER_ELEMENT					= 1; 
	/// <summary>
	/// 127 lies far above the length and element keys at 0 and 1, leaving 2 to 126 unused in this
	/// group. KEY_WM_TOTAL_MEDALS uses 127 in the same way.
	/// </summary>
	public const int KEY_ITEMPACKAGEMANAGER_NEXT_REFRESH			= 127; 
	
	//KEY : BTLInfo
	public const int KEY_BTLINFO_PRIVATE_KEY						= 0; 

	//KEY : WorldMapStatus
	public const int KEY_WM_MAP_ID									= 0; 
	public const int KEY_WM_MAP_LEVEL								= 1; 
	public const int KEY_WM_MAP_STATUS								= 2; 
	public const int KEY_WM_MAP_COMPLETED_POINT						= 3; 
	public const int KEY_WM_MAP_VISIT_COUNTER						= 4; 
	public const int KEY_WM_MAP_PRICE_UNLOCK						= 5; 
	public const int KEY_WM_MAP_MISSION_STAR						= 6; 
	public const int KEY_WM_MAP_MISSION_OFFLINE_REWARDS				= 7;
	/// <summary>
	/// World map status keys run 0 to 8 with no gaps, so a new field takes 9.
	/// </summary>
	public const int KEY_WM_MAP_MISSION_STAR_EXTRA					= 8;
	
	//KEY : WorldMap
	public const int KEY_WM_LIST_LENGTH								= 0; 
	public const int KEY_WM_LIST_ITEM								= 1; 
	public const int KEY_WM_TOTAL_MEDALS							= 127; 

	//commonkey
	public const int KEY_CMD_ID 									= 0;
	/// <summary>
	/// Command keys 0 to 4 sit below the 100-and-up range of every request and response key, so
	/// their values never equal those of the request or response fields.
	/// </summary>
	public const int KEY_CMD_RESULT 								= 1;
	public const int KEY_CMD_REASON_FAIL							= 2;
	public const int KEY_CMD_USER_ID								= 3;
	public const int KEY_CMD_SESSION								= 4;

	
	//KEY : gift reward
	public const int KEY_GIFTREWARD_TYPE							= 0; 
	public const int KEY_GIFTREWARD_VALUE1							= 1; 
	/// <summary>
	/// VALUE1 is a single key with its own FX key at 2. VALUE2 is given as a length at 3 and
	/// elements at 4, the same pairing that list groups use elsewhere in this class.
	/// </summary>
	public const int KEY_GIFTREWARD_VALUE1_FX						= 2; 
	public const int KEY_GIFTREWARD_VALUE2_LENGTH					= 3; 
	public const int KEY_GIFTREWARD_VALUE2_ELEMENT					= 4; 
	
	//KEY : gifts reward array
	public const int KEY_GIFTREWARDS_LENGTH							= 0; 
	public const int KEY_GIFTREWARDS_ELEMENT						= 1; 
	
	//KEY : fb ranking
	public const int KEY_FBRANKING_USERID							= 0; 
	public const int KEY_FBRANKING_MAP_SCORE						= 1; 
	public const int KEY_FBRANKING_AIRCRAFT_ID						= 2; 
	public const int KEY_FBRANKING_DONATE_SMN_INFO					= 3; 
	public const int KEY_FBRANKING_INFOS							= 4; 
	

	//KEY : reasonfail
	public const int GAME_REASON_ID									= 0; 
	/// <summary>
	/// These reason keys lack the KEY_ prefix that every other constant in this class has, so a
	/// search for KEY_ will not find them.
	/// </summary>
	public const int GAME_REASON_PARAMS								= 1; 
	public const int GAME_REASON_STRING_PARAMS						= 2; 
	
	//KEY : ItemBoostManager
	public const int KEY_ITEMBOOST_ID								= 0; 
	public const int KEY_ITEMBOOST_COUNTER							= 1; 
	/// <summary>
	/// The stock length and element keys reuse 0 and 1, the values of KEY_ITEMBOOST_ID and
	/// KEY_ITEMBOOST_COUNTER just above. The two pairs can only be told apart by which structure is
	/// being read.
	/// </summary>
	public const int KEY_ITEMBOOST_STOCK_LENGTH						= 0; 
	public const int KEY_ITEMBOOST_STOCK_ELEMENT					= 1; 
	
	
	//KEY : Archievement
	public const int KEY_ACHIOBJ_ID 								= 0; 
	public const int KEY_ACHIOBJ_LEVEL 								= 1; 
	public const int KEY_ACHIOBJ_CRT_QUANTITY 						= 2; 
	public const int KEY_ACHIOBJ_TOTAL_QUANTITY 					= 3; 
	
	/// <summary>
	/// Achievement list keys follow the same 0 and 1 length-and-element layout as the mission list
	/// below.
	/// </summary>
	public const int KEY_ACHILIST_LENGTH 							= 0; 
	public const int KEY_ACHILIST_ELEMENT 							= 1; 
	
	//KEY : Tutorial
	public const int KEY_TUTORIAL_BASIC_ID							= 0; 
	public const int KEY_TUTORIAL_ADVANCE_ID_LIST					= 1;

	//KEY : server achievement config
	public const int KEY_ACHIOBJ_CONST_ID = 0; 
	public const int KEY_ACHIOBJ_CONST_LEVEL = 1; 
	public const int KEY_ACHIOBJ_CONST_REWARDS = 2; 
	/// <summary>
	/// These list keys start at 100, so they never equal any of the per-entry keys 0 to 2 in this
	/// group.
	/// </summary>
	public const int KEY_ACHIOBJ_CONSTLIST_LENGTH = 100; 
	public const int KEY_ACHIOBJ_CONSTLIST_ELEMENT = 101; 
	
	//KEY : Mission
	public const int KEY_MISSIONOBJ_ID								= 0; 
	public const int KEY_MISSIONOBJ_DIFFICULTY						= 1; 
	public const int KEY_MISSIONOBJ_LEVEL							= 2; 
	public const int KEY_MISSIONOBJ_CRT_QUANTITY					= 3; 
	public const int KEY_MISSIONOBJ_TOTAL_QUANTITY					= 4; 
	public const int KEY_MISSIONOBJ_REWARD_EXP						= 5; 
	public const int KEY_MISSIONOBJ_REWARD_DIAMOND					= 6; 
	public const int KEY_MISSIONOBJ_ON_MAP_ID						= 7; 
	public const int KEY_MISSIONOBJ_IS_ACTIVE						= 8; 
	public const int KEY_MISSIONOBJ_PID								= 9; 
	public const int KEY_MISSIONOBJ_CAN_BUY							= 10; 
	public const int KEY_MISSIONOBJ_SPECIAL_TYPE					= 11;
	public const int KEY_MISSIONOBJ_GROUP_ID						= 12;
	/// <summary>
	/// Mission keys run 0 to 13 with no gaps, so a new field takes 14.
	/// </summary>
	public const int KEY_MISSIONOBJ_REWARD_STAR						= 13;

	public const int KEY_MISSIONLIST_LENGTH							= 0; 
	public const int KEY_MISSIONLIST_ELEMENT						= 1; 

	//KEY RESP
	public const int KEY_SHOP_PACKAGE_MANAGER = 0; 
	
	//KEY for packet message-----------------
	
	//KEY : ReqLogin
	public const int KEY_REQ_LOGIN_USER_ACCOUNT_TYPE				= 100;
	/// <summary>
	/// Each request group below starts its own keys at 100; the login keys run from 100 to 109.
	/// </summary>
	public const int KEY_REQ_LOGIN_DEVICE_ID						= 101;
	public const int KEY_REQ_LOGIN_CLIENT_VERSION					= 102;
	public const int KEY_REQ_LOGIN_OS_PLATFORM						= 103;
	public const int KEY_REQ_LOGIN_OS_VERSION						= 104; 
	public const int KEY_REQ_LOGIN_DEVICE_NAME						= 105;
	public const int KEY_REQ_LOGIN_CONNECTION_TYPE					= 106;
	public const int KEY_REQ_LOGIN_DOWNLOAD_SOURCE					= 107;
	public const int KEY_REQ_LOGIN_NOTIFICATION_CLIENT_ID			= 108;
	public const int KEY_REQ_LOGIN_REGION_CODE			= 109;

	//KEY : Create Role
	public const int KEY_REQ_CREATEROLE_NICKNAME 					= 100;
	public const int KEY_REQ_CREATEROLE_AVATAR_ID 					= 101;

	//KEY : EnterBlt
	public const int KEY_REQ_ENTERBLT_BTL_ID 						= 100;
	public const int KEY_REQ_ENTERBLT_BTL_LEVEL						= 101;
	public const int KEY_REQ_ENTERBLT_IS_RESTART					= 102;
	public const int KEY_REQ_ENTERBLT_ITEMBOOSTUSE					= 103;
	public const int KEY_REQ_ENTERBLT_ACHIEVEMENTINFOS				= 104;

	//KEY : EndBlt
	public const int KEY_REQ_ENDBLT_BTL_ID 							= 100;
	public const int KEY_REQ_ENDBLT_BTL_LEVEL 						= 101;
	/// <summary>
	/// Private-key fields carry a different number in each place: 0 in the battle info group, 103
	/// as a response key, 102 here, and 102 again in the survey submit request.
	/// </summary>
	public const int KEY_REQ_ENDBLT_PRIVATE_KEY 					= 102;
	public const int KEY_REQ_ENDBLT_EXP_COLLECT						= 103;
	public const int KEY_REQ_ENDBLT_STAR_COLLECT					= 104;
	public const int KEY_REQ_ENDBLT_IS_WIN							= 105;
	public const int KEY_REQ_ENDBLT_IS_RECEIVED_GIFT				= 106;
	public const int KEY_REQ_ENDBLT_IS_RECEIVED_SCORE				= 107;
	/// <summary>
	/// End-battle keys repeat enter-battle fields at other numbers. Battle ID and level stay at 100
	/// and 101, but boost use moves from 103 to 108 and achievement infos from 104 to 109. One
	/// request's numbers therefore cannot be used for the other.
	/// </summary>
	public const int KEY_REQ_ENDBLT_ITEMBOOSTUSE					= 108;
	public const int KEY_REQ_ENDBLT_ACHIEVEMENTINFOS				= 109;
	public const int KEY_REQ_ENDBLT_CAT_ALIVE						= 110;
	public const int KEY_REQ_ENDBLT_CAT_CAN							= 111;
	/// <summary>
	/// End-battle keys run from 100 to 112 with no gaps.
	/// </summary>
	public const int KEY_REQ_ENDBLT_MISSION_STAR					= 112;

	//KEY : EquipItem
	public const int KEY_REQ_EQUIP_ITEM_PID							= 100; 
	public const int KEY_REQ_EQUIP_ITEM_ID							= 101; 

	//KEY : TakeOffItem
	public const int KEY_REQ_TAKEOFF_ITEM_SLOTID					= 100;

	//KEY : EnhanceItem
	public const int KEY_REQ_ENHANCE_ITEM_PID						= 100;
	public const int KEY_REQ_ENHANCE_IS_STOCK						= 101;

	//KEY : ReqSellingItem
	public const int KEY_REQ_SELLING_ITEM_PID						= 100;
	
	//KEY : sendreq ranking
	public const int KEY_REQ_RANING_FACEBOOK_FRIENDLIST_PLUS		= 100; 
	/// <summary>
	/// PLUS is at 100 and MINUS at 101 here. The invite-friends request below uses the same two
	/// names at 101 and 102, after an ID at 100.
	/// </summary>
	public const int KEY_REQ_RANING_FACEBOOK_FRIENDLIST_MINUS		= 101; 
	public const int KEY_REQ_RANING_FACEBOOK_REQUEST_REWARDS_INFOS	= 102; 
	
	//KEY : ReqInboxItem
	public const int KEY_REQ_INBOX_ITEM_PIDS						= 100; 
	
	//KEY : askSelling
	public const int KEY_REQ_ASK_SELLING_ITEM_PID					= 100; 
	public const int KEY_REQ_ASK_SELLING_ITEM_ISSTOCK				= 101; 
	
	/// <summary>
	/// These ranking-ask keys have no heading comment and reuse 100 and 101, like every other
	/// request group.
	/// </summary>
	public const int KEY_REQ_ASKFBRANKING_MAP_ID					= 100; 
	public const int KEY_REQ_ASKFBRANKING_MAP_LEVEL					= 101; 
	
	//KEY : ShopGacha
	public const int KEY_REQ_SHOPGACHA_ITEMS_TYPE					= 100; 
	public const int KEY_REQ_SHOPGACHA_ITEMS_COUNT					= 101;
	
	//KEY : buyboostitem
	public const int KEY_REQ_BOOST_ITEM_ID							= 100; 
	public const int KEY_REQ_BOOST_ITEM_QUANTITY					= 101; 
	
	//KEY : use boost item
	public const int KEY_REQ_USE_BOOST_ITEM_ID						= 100;
	
	//KEY : archiUpdate
	public const int KEY_REQ_ACHIEVEMENT_ID							= 100; 
	public const int KEY_REQ_ACHIEVEMENT_LEVEL						= 101; 
	public const int KEY_REQ_ACHIEVEMENT_QUANTITY					= 102; 
	
	//KEY : req msg for tuto
	public const int KEY_REQ_TUTORIAL_IS_ADVANCE_TUTO				= 100; 
	public const int KEY_REQ_TUTORIAL_ADVANCE_TUTO_ID				= 101; 
	
	//KEY : Verify Payment
	public const int KEY_REQ_VERIFYPAYMENT_CHANNEL_ID				= 100; 
	public const int KEY_REQ_VERIFYPAYMENT_SIGNDATA					= 101; 
	
	//KEY : Register FBAccount
	public const int KEY_REQ_REGISTER_FBACC_FACEBOOK_ID				= 100; 
	public const int KEY_REQ_REGISTER_FBACC_DEVICE_ID				= 101; 
	public const int KEY_REQ_REGISTER_FBACC_CHOOSE_FORCE_ID			= 102; 
	
	//KEY : Buy Star Via IAP
	public const int KEY_REQ_BUY_STAR_PACKAGE_ID					= 100; 

	public const int KEY_REQ_MISSION_ID								= 100;
	/// <summary>
	/// These mission request keys are separate from the buy-mission request's 100 and 101, even
	/// where the names look alike.
	/// </summary>
	public const int KEY_REQ_MISSION_DIFFICULTY						= 101; 
	public const int KEY_REQ_MISSION_DELTA_QUANTITY					= 102;

	//KEY : Tracking
	public const int KEY_REQ_TRACKING_ID							= 100;
	public const int KEY_REQ_TRACKING_STEP_ID						= 101;
	
	//KEY for packet response---------------------------------------
	
	//KEY : RESP GameObj
	public const int KEY_RESP_GAME_OBJ								= 100; 
	
	//key : resp inventory
	public const int KEY_RESP_INVENTORY								= 101; 

	//key resp InboxManager
	public const int KEY_RESP_INBOX									= 102; 

	//key resp private key
	public const int KEY_RESP_BTL_PRIVATEKEY						= 103; 

	//key resp user equip item
	public const int KEY_RESP_GAME_MYEQUIP_ITEMS					= 104; 

	//key resp bonus user properties
	public const int KEY_RESP_GAME_BONUS_PROPERTIES					= 105; 

	//key resp world map
	public const int KEY_RESP_WORLDMAP								= 106; 

	//key resp item
	public const int KEY_RESP_ITEM									= 107; 
	
	//key resp is battle win
	public const int KEY_RESP_IS_BATTLE_WIN							= 108; 
	
	//key resp is enhance item in stock
	public const int KEY_RESP_IS_ENHANCE_ITEM_IN_STOCK				= 109;
	
	//key resp is new register
	public const int KEY_RESP_IS_NEW_REGISTER						= 110; 
	/// <summary>
	/// From 110 to 113 the response keys carry the avatar, nickname and star alongside the
	/// new-register flag. Inside the game object, the same fields are 2, 1 and 7.
	/// </summary>
	public const int KEY_RESP_AVATAR_ID								= 111; 
	public const int KEY_RESP_NICKNAME								= 112; 
	public const int KEY_RESP_STAR									= 113; 
	
	//key resp num item droped when battle end
	public const int KEY_RESP_NUM_ITEM_DROPED						= 114; 
	
	public const int KEY_RESP_ENHANCE_PROPERTIES					= 115;

	/// <summary>
	/// The enhance price keys jump to 135 and 145, leaving 116 to 134 and 136 to 144 unassigned.
	/// Here the length key is numbered above the price key it goes with.
	/// </summary>
	public const int KEY_RESP_ENHANCE_PRICE							= 135; 
	public const int KEY_RESP_ENHANCE_PRICE_LENGTH					= 145; 

	//KEY : server time
	public const int KEY_RESP_SERVER_TIME							= 146;

	//KEY : credit
	public const int KEY_RESP_CREDIT								= 147;
	
	public const int KEY_RESP_LEVELUP_REWARDS						= 148;
	public const int KEY_RESP_USER_TOTAL_POWER						= 149;
	
	public const int KEY_RESP_FBRANKING_LENGTH						= 150; 
	public const int KEY_RESP_FBRANKING_ELEMENT						= 151;

	/// <summary>
	/// Response keys jump here from 151 to 500, then from 505 to 600 and from 640 to 700, leaving
	/// those ranges unassigned.
	/// </summary>
	public const int KEY_RESP_FACEBOOK_FRIENDLIST 					= 500;
	public const int KEY_RESP_CLIENT_VERSION						= 501; 
	
	public const int KEY_RESP_ASK_ITEM_SELLING_PRICE				= 502; 
	
	//key resp new item id
	public const int KEY_RESP_INBOX_ITEM_PID_NEW					= 503; 
	
	//key resp item shop gacha
	public const int KEY_RESP_SHOP_GACHA_ITEM_LENGTH				= 504; 
	public const int KEY_RESP_SHOP_GACHA_ITEM_ELEMENT				= 505; 

	//key resp shop price ( yolo-diamond & banana-star )
	public const int KEY_RESP_SHOP_DIAMOND_YOLO_PRICE				= 600; 
	public const int KEY_RESP_SHOP_STAR_BANANA_PRICE				= 601; 
	
	//key resp user stamina
	public const int KEY_RESP_USER_STAMINA							= 602; 
	
	//key resp boost items price
	public const int KEY_RESP_BOOSTITEM_PRICES						= 603; 
	
	//key resp boost item
	public const int KEY_RESP_BOOST_ITEMS							= 604; 
	
	//key resp achievements for battle
	public const int KEY_RESP_ACHIEVEMENTS							= 605; 
	
	//key resp tutorial progress ( unlock )
	public const int KEY_RESP_TUTORIALS								= 606; 
	
	//key resp achievement for battle;
	public const int KEY_RESP_ACHIEVEMENTS_UNLOCK					= 607; 
	
	//key resp game prices
	public const int KEY_RESP_GAME_PRICES							= 608; 
	
	//key market rates
	public const int KEY_RESP_MARKET_RATES							= 609; 
	
	public const int KEY_RESP_FREE_REBORN_COUNTER					= 610; 
	public const int KEY_RESP_SHARE_FACEBOOK_COUNTER				= 611; 
	
	//key resp daily reward
	public const int KEY_RESP_DAILY_REWARDS							= 612; 
	
	public const int KEY_RESP_CLIENT_DATA_VERSION					= 613; 
	
	public const int KEY_RESP_IS_NEW_DAY							= 614; 
	public const int KEY_RESP_DAILY_GIFT_USERGOT					= 615; 
	public const int KEY_RESP_WATCH_VIDEO_ADS_COUNTER				= 616; 
	
	
	public const int KEY_RESP_MISSION_ID							= 617; 
	public const int KEY_RESP_MISSION_DIFFICULTY					= 618; 
	public const int KEY_RESP_MISSION_REWARDS						= 619; 

	//key resp game missions
	public const int KEY_RESP_GAME_MISSION							= 620; 
	
	public const int KEY_RESP_BEGIN_AIRCRAFT_INFOS					= 621; 
	public const int KEY_RESP_BANANA_BOX_PRICE						= 622; 

	public const int KEY_RESP_CAT_ALIVE								= 623; 
	public const int KEY_RESP_CAT_CAN								= 624; 
	public const int KEY_RESP_SEND_GIFT_COUNTER						= 625; 

	public const int KEY_RESP_FRIEND_INFOS_EQUIP_ITEMS				= 626; 
	public const int KEY_RESP_FRIEND_INFOS_POWER					= 627; 
	public const int KEY_RESP_FRIEND_INFOS_LEVEL					= 628;
	 
	public const int KEY_RESP_SURVEY_ID								= 629; 
	
	public const int KEY_RESP_USER_BASE_HP							= 630; 
	public const int KEY_RESP_USER_BASE_FIRERATE					= 631; 
	public const int KEY_RESP_USER_BASE_FIREDAMAGE					= 632; 
	
	/// <summary>
	/// 633 is the response-key counterpart of KEY_SHOP_PACKAGE_MANAGER, which is 0 under the KEY
	/// RESP heading; the two values are not interchangeable.
	/// </summary>
	public const int KEY_RESP_SHOP_PACKAGE_MANAGER					= 633; 
	
	public const int KEY_RESP_REGISTER_FB_FAIL_ACCOUNT_EXIST_LEVEL	= 634;
	public const int KEY_RESP_REGISTER_FB_REQUEST_RE_LOGIN			= 635; 
	
	public const int KEY_RESP_SHOP_CURRENT_INDEX					= 636;
	public const int KEY_RESP_SHOP_CURRENT_CONTENTS					= 637;
	
	public const int KEY_RESP_CONNECT_FB_REWARDS					= 638;
	
	/// <summary>
	/// The invite rewards length and element keys close the 600 block at 639 and 640, and the
	/// invite status flag then opens the 700 block.
	/// </summary>
	public const int KEY_RESP_INVITE_FB_FRIENDS_REWARDS_LENGTH		= 639;
	public const int KEY_RESP_INVITE_FB_FRIENDS_REWARDS_ELEMENT		= 640;
	public const int KEY_RESP_INVITE_FRIENDS_STATUS_FLAG			= 700;
	
	public const int KEY_RESP_FRIENDS_FB_TOTAL						= 701;
	public const int KEY_RESP_LOGIN_ACCOUNT_TYPE			= 702;
	public const int KEY_RESP_STARTER_7DAYS_ON_DAY					= 703;	
	
	/// <summary>
	/// The request groups from here on return to 100-based numbering after the response keys, and
	/// each group again begins at 100.
	/// </summary>
	public const int KEY_REQ_GGFROM_INV_FRIENDS_ID					= 100;
	public const int KEY_REQ_GGFROM_INV_FRIENDLIST_PLUS				= 101;
	public const int KEY_REQ_GGFROM_INV_FRIENDLIST_MINUS			= 102;

	public const int KEY_REQ_BROADCASTFB_FRIENDLIST					= 100;
	public const int KEY_REQ_BROADCASTFB_USER_NICKNAME				= 101;

	public const int KEY_REQ_SENDGIFT_STAMINA_FRIEND_FB_ID			= 100;
	public const int KEY_REQ_SENDGIFT_STAMINA_MY_NICKNAME			= 101;

	public const int KEY_REQ_FRIENDINFOS_FRIEND_ID					= 100;

	//KEY : reqSubmitSurvey
	public const int KEY_REQ_SUBMIT_SURVEY_ID						= 100;
	public const int KEY_REQ_SUBMIT_SURVEY_CONTENT					= 101;
	public const int KEY_REQ_SUBMIT_SURVEY_PRIVATE_KEY				= 102;

	public const int KEY_REQ_BUYMISSION_MISSION_ID					= 100;
	public const int KEY_REQ_BUYMISSION_MISSION_DIFF				= 101;

	/// <summary>
	/// Unlock-map keys are 100 and 101, the same values as the buy-mission keys, so only the
	/// request kind separates them.
	/// </summary>
	public const int KEY_REQ_UNLOCKMAP_MAP_ID						= 100;
	public const int KEY_REQ_UNLOCKMAP_MAP_DIFFICULTY				= 101;
}
