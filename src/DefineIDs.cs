/// <summary>
/// Integer identifier groups for a game: login types, payment channels, price entries, items and
/// their attributes, rewards, inbox entries, boosts, achievements, missions and ranking categories.
/// Nearly every group counts up from zero in declaration order, and several end with a _TOTAL
/// member that sits one past the last entry, which suits use as an array length or loop bound.
/// Values repeat freely across groups, so a bare int only has meaning once the caller knows which
/// group it came from. Because these are const fields, C# copies each value into the code that
/// reads it, so a change only takes effect in code that is recompiled against this class.
/// </summary>
public class DefineIDs
{
    /// <summary>
    /// Only two login types exist, 0 and 1; the same numbers also appear as the first two payment
    /// channels and price entries, so these ids should not be mixed with those groups.
    /// </summary>
    public const int LOGIN_TYPE_GUEST = 0;
    public const int LOGIN_TYPE_FACEBOOK = 1;
    /// <summary>
    /// Channels run 0 to 3 without gaps, and PAYMENT_CHANNEL_TOTAL = 4 is one past the last, so a
    /// loop with c &lt; PAYMENT_CHANNEL_TOTAL visits all four; adding a channel means giving it 4
    /// and raising the total to 5.
    /// </summary>
    public const int PAYMENT_CHANNEL_GOOGLE = 0;
    public const int PAYMENT_CHANNEL_APPLE = 1;
    public const int PAYMENT_CHANNEL_MICROSOFT = 2;
    public const int PAYMENT_CHANNEL_AMAZON = 3;
    public const int PAYMENT_CHANNEL_TOTAL = 4;
    /// <summary>
    /// Price entries run 0 to 15 with GAME_PRICE_TOTAL = 16, so an array sized by the total has its
    /// last slot at GAME_PRICE_SHOP_YOLO_CUSTOM_PACK_CAPTAIN = 15.
    /// </summary>
    public const int GAME_PRICE_SHOP_YOLO_BOX = 0;
    public const int GAME_PRICE_SHOP_BANANA_BOX = 1;
    public const int GAME_PRICE_BATTLE_REBORN = 2;
    public const int GAME_PRICE_RECHARGE_STAMINAR = 3;
    public const int GAME_PRICE_FEED_FACEBOOK = 4;
    public const int GAME_PRICE_STAR_PACKAGE_1 = 5;
    public const int GAME_PRICE_STAR_PACKAGE_2 = 6;
    /// <summary>
    /// The three daily gift entries are consecutive, so the nth one is GAME_PRICE_DAILYGIFT_1ST +
    /// (n - 1); for n = 3 that gives 7 + 2 = 9, the 3RD entry.
    /// </summary>
    public const int GAME_PRICE_DAILYGIFT_1ST = 7;
    public const int GAME_PRICE_DAILYGIFT_2ND = 8;
    public const int GAME_PRICE_DAILYGIFT_3RD = 9;
    public const int GAME_PRICE_MISSION_AUTO_PASS = 10;
    /// <summary>
    /// These five pack entries are ITEM_TYPE + 11 only for body, wings and gun; engine and captain
    /// come in the opposite order (engine 14 and captain 15, while ITEM_TYPE_ENGINE is 4 and
    /// ITEM_TYPE_CAPTIAN is 3), so mapping an item type to its price entry cannot use a fixed
    /// offset.
    /// </summary>
    public const int GAME_PRICE_SHOP_YOLO_CUSTOM_PACK_BODY = 11;
    public const int GAME_PRICE_SHOP_YOLO_CUSTOM_PACK_WINGS = 12;
    public const int GAME_PRICE_SHOP_YOLO_CUSTOM_PACK_GUN = 13;
    public const int GAME_PRICE_SHOP_YOLO_CUSTOM_PACK_ENGINE = 14;
    public const int GAME_PRICE_SHOP_YOLO_CUSTOM_PACK_CAPTAIN = 15;
    public const int GAME_PRICE_TOTAL = 16;
    /// <summary>
    /// Rate packs run 0 to 5 with no _TOTAL member; the entry with value 5 is spelled with the
    /// prefix GAME_RATE_PACK_, so a search for GAME_RATES_PACK_ finds only 0 to 4.
    /// </summary>
    public const int GAME_RATES_PACK_DYEL = 0;
    public const int GAME_RATES_PACK_CHALLENGES_ACCEPTED = 1;
    public const int GAME_RATES_PACK_YUNO_GETTHIS = 2;
    public const int GAME_RATES_PACK_OH_LORD_JESUS_IT_A_FIRE = 3;
    public const int GAME_RATES_PACK_NSFW = 4;
    public const int GAME_RATE_PACK_FAP = 5;
    /// <summary>
    /// Three aircraft ids, 0 to 2, with AIRCRAFT_ID_TOTAL = 3 as the count and loop bound.
    /// </summary>
    public const int AIRCRAFT_ID_0 = 0;
    public const int AIRCRAFT_ID_1 = 1;
    public const int AIRCRAFT_ID_2 = 2;
    public const int AIRCRAFT_ID_TOTAL = 3;
    /// <summary>
    /// Each ITEM_ID_n equals n for n from 0 to 60, which makes 61 ids; no _TOTAL member exists, so
    /// any bound on item ids has to be kept elsewhere.
    /// </summary>
    public const int ITEM_ID_0 = 0;
    public const int ITEM_ID_1 = 1;
    public const int ITEM_ID_2 = 2;
    public const int ITEM_ID_3 = 3;
    public const int ITEM_ID_4 = 4;
    public const int ITEM_ID_5 = 5;
    public const int ITEM_ID_6 = 6;
    public const int ITEM_ID_7 = 7;
    public const int ITEM_ID_8 = 8;
    public const int ITEM_ID_9 = 9;
    public const int ITEM_ID_10 = 10;
    public const int ITEM_ID_11 = 11;
    public const int ITEM_ID_12 = 12;
    public const int ITEM_ID_13 = 13;
    public const int ITEM_ID_14 = 14;
    public const int ITEM_ID_15 = 15;
    public const int ITEM_ID_16 = 16;
    public const int ITEM_ID_17 = 17;
    public const int ITEM_ID_18 = 18;
    public const int ITEM_ID_19 = 19;
    public const int ITEM_ID_20 = 20;
    public const int ITEM_ID_21 = 21;
    public const int ITEM_ID_22 = 22;
    public const int ITEM_ID_23 = 23;
    public const int ITEM_ID_24 = 24;
    public const int ITEM_ID_25 = 25;
    public const int ITEM_ID_26 = 26;
    public const int ITEM_ID_27 = 27;
    public const int ITEM_ID_28 = 28;
    public const int ITEM_ID_29 = 29;
    public const int ITEM_ID_30 = 30;
    public const int ITEM_ID_31 = 31;
    public const int ITEM_ID_32 = 32;
    public const int ITEM_ID_33 = 33;
    public const int ITEM_ID_34 = 34;
    public const int ITEM_ID_35 = 35;
    public const int ITEM_ID_36 = 36;
    public const int ITEM_ID_37 = 37;
    public const int ITEM_ID_38 = 38;
    public const int ITEM_ID_39 = 39;
    public const int ITEM_ID_40 = 40;
    public const int ITEM_ID_41 = 41;
    public const int ITEM_ID_42 = 42;
    public const int ITEM_ID_43 = 43;
    public const int ITEM_ID_44 = 44;
    public const int ITEM_ID_45 = 45;
    public const int ITEM_ID_46 = 46;
    public const int ITEM_ID_47 = 47;
    public const int ITEM_ID_48 = 48;
    public const int ITEM_ID_49 = 49;
    public const int ITEM_ID_50 = 50;
    public const int ITEM_ID_51 = 51;
    public const int ITEM_ID_52 = 52;
    public const int ITEM_ID_53 = 53;
    public const int ITEM_ID_54 = 54;
    public const int ITEM_ID_55 = 55;
    public const int ITEM_ID_56 = 56;
    public const int ITEM_ID_57 = 57;
    public const int ITEM_ID_58 = 58;
    public const int ITEM_ID_59 = 59;
    public const int ITEM_ID_60 = 60;
    /// <summary>
    /// Item types that can be equipped run 0 to 4, and ITEM_TYPE_OTHER takes the next value, 5.
    /// </summary>
    public const int ITEM_TYPE_BODY = 0;
    public const int ITEM_TYPE_WINGS = 1;
    public const int ITEM_TYPE_GUN = 2;
    public const int ITEM_TYPE_CAPTIAN = 3;
    public const int ITEM_TYPE_ENGINE = 4;
    public const int ITEM_TYPE_OTHER = 5;
    public const int ITEM_TYPE_TOTAL = 5;
    /// <summary>
    /// Three property types, 0 to 2, with ITEM_PROPERTY_TYPE_TOTAL = 3 one past the last.
    /// </summary>
    public const int ITEM_PROPERTY_TYPE_NORMAL = 0;
    public const int ITEM_PROPERTY_TYPE_SPECIAL = 1;
    public const int ITEM_PROPERTY_TYPE_RARE = 2;
    public const int ITEM_PROPERTY_TYPE_TOTAL = 3;
    /// <summary>
    /// Colors run white 0 to orange 4 with ITEM_COLOR_TOTAL = 5; the color achievements further
    /// down follow this order, each one 18 above its color.
    /// </summary>
    public const int ITEM_COLOR_WHITE = 0;
    public const int ITEM_COLOR_BLUE = 1;
    public const int ITEM_COLOR_GREEN = 2;
    public const int ITEM_COLOR_YELLOW = 3;
    public const int ITEM_COLOR_ORANGE = 4;
    public const int ITEM_COLOR_TOTAL = 5;
    /// <summary>
    /// Sixteen properties, 0 to 15, with ITEM_PROPERTY_TOTAL = 16; flat and PERCENT_ variants sit
    /// in adjacent pairs for HP (0,1), damage (2,3), AMOUR (4,5) and attack speed (8,9), so flat +
    /// 1 gives the percent partner only for those four, while the FIX_ variants are scattered at
    /// 10, 12, 14 and 15.
    /// </summary>
    public const int ITEM_PROPERTY_HP = 0;
    public const int ITEM_PROPERTY_PERCENT_HP = 1;
    public const int ITEM_PROPERTY_DAMAGE = 2;
    public const int ITEM_PROPERTY_PERCENT_DAMAGE = 3;
    public const int ITEM_PROPERTY_AMOUR = 4;
    public const int ITEM_PROPERTY_PERCENT_AMOUR = 5;
    public const int ITEM_PROPERTY_CRITICAL = 6;
    public const int ITEM_PROPERTY_REGEN = 7;
    public const int ITEM_PROPERTY_ATTACK_SPEED = 8;
    public const int ITEM_PROPERTY_PERCENT_ATTACK_SPEED = 9;
    public const int ITEM_PROPERTY_FIX_HP = 10;
    public const int ITEM_PROPERTY_EXCELLENT_DAMAGE = 11;
    public const int ITEM_PROPERTY_FIX_DAMAGE = 12;
    public const int ITEM_PROPERTY_ITEM_DROPRATE = 13;
    public const int ITEM_PROPERTY_FIX_ATTACK_SPEED = 14;
    public const int ITEM_PROPERTY_FIX_CRITICAL = 15;
    public const int ITEM_PROPERTY_TOTAL = 16;
    /// <summary>
    /// Four difficulty levels, 0 to 3, with no _TOTAL member.
    /// </summary>
    public const int MAP_LEVEL_EASY = 0;
    public const int MAP_LEVEL_NORMAL = 1;
    public const int MAP_LEVEL_HARD = 2;
    public const int MAP_LEVEL_NIGHTMARE = 3;
    /// <summary>
    /// Collections start at 1, not 0, so an array indexed directly by these values needs length 13
    /// to reach COLLECTION_12, or else each index must be reduced by 1 first.
    /// </summary>
    public const int COLLECTION_1 = 1;
    public const int COLLECTION_2 = 2;
    public const int COLLECTION_3 = 3;
    public const int COLLECTION_4 = 4;
    public const int COLLECTION_5 = 5;
    public const int COLLECTION_6 = 6;
    public const int COLLECTION_7 = 7;
    public const int COLLECTION_8 = 8;
    public const int COLLECTION_9 = 9;
    public const int COLLECTION_10 = 10;
    public const int COLLECTION_11 = 11;
    public const int COLLECTION_12 = 12;
    /// <summary>
    /// The three rule groups that follow each hold ten values, 0 to 9, where the numeric suffix of
    /// each name equals its value; the groups overlap numerically and are told apart only by their
    /// prefix.
    /// </summary>
    public const int COLORTABLE_RULE_0 = 0;
    public const int COLORTABLE_RULE_1 = 1;
    public const int COLORTABLE_RULE_2 = 2;
    public const int COLORTABLE_RULE_3 = 3;
    public const int COLORTABLE_RULE_4 = 4;
    public const int COLORTABLE_RULE_5 = 5;
    public const int COLORTABLE_RULE_6 = 6;
    public const int COLORTABLE_RULE_7 = 7;
    public const int COLORTABLE_RULE_8 = 8;
    public const int COLORTABLE_RULE_9 = 9;
    public const int ITEMTYPETABLE_RULE_0 = 0;
    public const int ITEMTYPETABLE_RULE_1 = 1;
    public const int ITEMTYPETABLE_RULE_2 = 2;
    public const int ITEMTYPETABLE_RULE_3 = 3;
    public const int ITEMTYPETABLE_RULE_4 = 4;
    public const int ITEMTYPETABLE_RULE_5 = 5;
    public const int ITEMTYPETABLE_RULE_6 = 6;
    public const int ITEMTYPETABLE_RULE_7 = 7;
    public const int ITEMTYPETABLE_RULE_8 = 8;
    public const int ITEMTYPETABLE_RULE_9 = 9;
    public const int COLLECTIONTABLE_RULE_0 = 0;
    public const int COLLECTIONTABLE_RULE_1 = 1;
    public const int COLLECTIONTABLE_RULE_2 = 2;
    public const int COLLECTIONTABLE_RULE_3 = 3;
    public const int COLLECTIONTABLE_RULE_4 = 4;
    public const int COLLECTIONTABLE_RULE_5 = 5;
    public const int COLLECTIONTABLE_RULE_6 = 6;
    public const int COLLECTIONTABLE_RULE_7 = 7;
    public const int COLLECTIONTABLE_RULE_8 = 8;
    public const int COLLECTIONTABLE_RULE_9 = 9;
    /// <summary>
    /// Materials run 0 to 3 with MATERIAL_TOTAL = 4; the same four resources carry other numbers in
    /// the reward and inbox groups (diamond is 1 here, 3 as a reward type and 1 as an inbox item
    /// type), so converting between groups needs an explicit mapping.
    /// </summary>
    public const int MATERIAL_STAR = 0;
    public const int MATERIAL_DIAMOND = 1;
    public const int MATERIAL_CAT_ALIVE = 2;
    public const int MATERIAL_CAT_CAN = 3;
    public const int MATERIAL_TOTAL = 4;
    /// <summary>
    /// A single promotion event with value 0.
    /// </summary>
    public const int PROMOTION_EVENT_HANGRONG = 0;
    /// <summary>
    /// Fifteen reward item ids, 0 to 14, with the suffix equal to the value and no _TOTAL member.
    /// </summary>
    public const int ITEM_REWARD_ID_0 = 0;
    public const int ITEM_REWARD_ID_1 = 1;
    public const int ITEM_REWARD_ID_2 = 2;
    public const int ITEM_REWARD_ID_3 = 3;
    public const int ITEM_REWARD_ID_4 = 4;
    public const int ITEM_REWARD_ID_5 = 5;
    public const int ITEM_REWARD_ID_6 = 6;
    public const int ITEM_REWARD_ID_7 = 7;
    public const int ITEM_REWARD_ID_8 = 8;
    public const int ITEM_REWARD_ID_9 = 9;
    public const int ITEM_REWARD_ID_10 = 10;
    public const int ITEM_REWARD_ID_11 = 11;
    public const int ITEM_REWARD_ID_12 = 12;
    public const int ITEM_REWARD_ID_13 = 13;
    public const int ITEM_REWARD_ID_14 = 14;
    /// <summary>
    /// Reward ids 1 to 4 hold the invite thresholds 5, 10, 20 and 30 in increasing order, and they
    /// match the INVITE_FB_FRIEND_FLAG_ values further down for the same thresholds.
    /// </summary>
    public const int REWARD_ID_REGISTER_FB_ACCOUNT = 0;
    public const int REWARD_ID_INVITE_FB_FRIENDS_5 = 1;
    public const int REWARD_ID_INVITE_FB_FRIENDS_10 = 2;
    public const int REWARD_ID_INVITE_FB_FRIENDS_20 = 3;
    public const int REWARD_ID_INVITE_FB_FRIENDS_30 = 4;
    public const int REWARD_ID_NEW_REGISTER_USER = 5;
    /// <summary>
    /// Reward types run 0 to 6; only STAR shares its number (0) with MATERIAL_ and
    /// INBOX_ITEM_TYPE_, while EXP, DIAMOND, CAT_ALIVE and CAT_CAN differ from their counterparts
    /// in those groups.
    /// </summary>
    public const int REWARD_TYPE_STAR = 0;
    public const int REWARD_TYPE_EXP = 1;
    public const int REWARD_TYPE_ITEM = 2;
    public const int REWARD_TYPE_DIAMOND = 3;
    public const int REWARD_TYPE_STAMINA = 4;
    public const int REWARD_TYPE_CAT_ALIVE = 5;
    public const int REWARD_TYPE_CAT_CAN = 6;
    /// <summary>
    /// Inbox item types run 0 to 7; compared with REWARD_TYPE_, EXP and DIAMOND trade places (EXP
    /// is 3 here and 1 there), and MESSAGE at 5 shifts CAT_ALIVE and CAT_CAN up by one, to 6 and 7,
    /// so REWARD_TYPE_CAT_CAN 6 corresponds to INBOX_ITEM_TYPE_CAT_CAN 7.
    /// </summary>
    public const int INBOX_ITEM_TYPE_STAR = 0;
    public const int INBOX_ITEM_TYPE_DIAMOND = 1;
    public const int INBOX_ITEM_TYPE_STAMINA = 2;
    public const int INBOX_ITEM_TYPE_EXP = 3;
    public const int INBOX_ITEM_TYPE_ITEM = 4;
    public const int INBOX_ITEM_TYPE_MESSAGE = 5;
    public const int INBOX_ITEM_TYPE_CAT_ALIVE = 6;
    public const int INBOX_ITEM_TYPE_CAT_CAN = 7;
    /// <summary>
    /// One bonus effect, with INBOX_ITEM_BONUS_FX_TOTAL = 1 as the count.
    /// </summary>
    public const int INBOX_ITEM_BONUS_FX_INCREASE_LEVEL = 0;
    public const int INBOX_ITEM_BONUS_FX_TOTAL = 1;
    /// <summary>
    /// Ten values, 0 to 9, with the suffix equal to the value.
    /// </summary>
    public const int IBSHOP_AI_0 = 0;
    public const int IBSHOP_AI_1 = 1;
    public const int IBSHOP_AI_2 = 2;
    public const int IBSHOP_AI_3 = 3;
    public const int IBSHOP_AI_4 = 4;
    public const int IBSHOP_AI_5 = 5;
    public const int IBSHOP_AI_6 = 6;
    public const int IBSHOP_AI_7 = 7;
    public const int IBSHOP_AI_8 = 8;
    public const int IBSHOP_AI_9 = 9;
    /// <summary>
    /// Three values, 0 to 2.
    /// </summary>
    public const int USERSHOP_BY_STAR = 0;
    public const int USERSHOP_FIRST_TIME = 1;
    public const int USERSHOP_DAILYCOUNTER = 2;
    /// <summary>
    /// Two values, EX_EQUALS 0 and EX_INRANGE 1.
    /// </summary>
    public const int EX_EQUALS = 0;
    public const int EX_INRANGE = 1;
    /// <summary>
    /// The five diamond pack modes equal ITEM_TYPE + 2 for every equippable type: body 0 to 2,
    /// wings 1 to 3, gun 2 to 4, captain 3 to 5 and engine 4 to 6. Star and plain diamond take 0
    /// and 1.
    /// </summary>
    public const int SHOP_GACHA_ITEM_BY_STAR = 0;
    public const int SHOP_GACHA_ITEM_BY_DIAMOND = 1;
    public const int SHOP_GACHA_ITEM_BY_DIAMOND_PACK_BODY = 2;
    public const int SHOP_GACHA_ITEM_BY_DIAMOND_PACK_WINGS = 3;
    public const int SHOP_GACHA_ITEM_BY_DIAMOND_PACK_GUN = 4;
    public const int SHOP_GACHA_ITEM_BY_DIAMOND_PACK_CAPTAIN = 5;
    public const int SHOP_GACHA_ITEM_BY_DIAMOND_PACK_ENGINE = 6;
    /// <summary>
    /// Eighteen inbox reasons, 0 to 17, with no _TOTAL member; a new reason would take 18.
    /// </summary>
    public const int INBOX_REASON_EVENT_SYSTEM = 0;
    public const int INBOX_REASON_SHOP = 1;
    public const int INBOX_REASON_BATTLE = 2;
    public const int INBOX_REASON_LEVEL_UP = 3;
    public const int INBOX_REASON_DAILYGIFT = 4;
    public const int INBOX_REASON_ACHIEVEMENT = 5;
    public const int INBOX_REASON_SHARE_FACEBOOK = 6;
    public const int INBOX_REASON_GM_WANT_THIS = 7;
    public const int INBOX_REASON_DONE_TUTOTRIAL2 = 8;
    public const int INBOX_REASON_OFFLINE_RECALL = 9;
    public const int INBOX_REASON_MISSION = 10;
    public const int INBOX_REASON_GIFT_FROM_FRIEND = 11;
    public const int INBOX_REASON_GIFT_BACK_WHEN_SEND_TO_FRIEND = 12;
    public const int INBOX_REASON_SUBMIT_SURVEY = 13;
    public const int INBOX_REASON_CONNECT_FB_SUCCESS = 14;
    public const int INBOX_REASON_INVITE_FB_FRIENDS = 15;
    public const int INBOX_REASON_MISSION_MAP_OFFLINE = 16;
    public const int INBOX_REASON_STARTER_LOGIN_7_DAYS = 17;
    /// <summary>
    /// Sender kinds 0 to 2 are a separate group from the reasons above, since INBOX_FROM_FRIEND is
    /// 2 while INBOX_REASON_GIFT_FROM_FRIEND is 11.
    /// </summary>
    public const int INBOX_FROM_SYSTEM = 0;
    public const int INBOX_FROM_SHOP = 1;
    public const int INBOX_FROM_FRIEND = 2;
    /// <summary>
    /// Seven boosts, 0 to 6, with ITEMBOOST_ID_TOTAL = 7; the power-up missions below list the same
    /// boosts in another order and at other numbers.
    /// </summary>
    public const int ITEMBOOST_ID_NUCLEAR = 0;
    public const int ITEMBOOST_ID_LAZER = 1;
    public const int ITEMBOOST_ID_RAINOFFIRE = 2;
    public const int ITEMBOOST_ID_SHIELD = 3;
    public const int ITEMBOOST_ID_X2_STAR = 4;
    public const int ITEMBOOST_ID_X2_EXP = 5;
    public const int ITEMBOOST_ID_MAGNET = 6;
    public const int ITEMBOOST_ID_TOTAL = 7;
    /// <summary>
    /// Achievements run 0 to 38 with ACHIEVEMENT_ID_TOTAL = 39 one past the last.
    /// </summary>
    public const int ACHIEVEMENT_ID_GENEROUS_GOD = 0;
    public const int ACHIEVEMENT_ID_IMORTAL = 1;
    public const int ACHIEVEMENT_ID_IN_OUT_BATTLE = 2;
    public const int ACHIEVEMENT_ID_DIE_IMMEDIATE = 3;
    public const int ACHIEVEMENT_ID_MASSECURE = 4;
    public const int ACHIEVEMENT_ID_MASS_MURDER = 5;
    public const int ACHIEVEMENT_ID_GRILL_THE_BACON = 6;
    public const int ACHIEVEMENT_ID_MOTHER_OF_NUCLEAR = 7;
    public const int ACHIEVEMENT_ID_MOTHER_OF_ROF = 8;
    public const int ACHIEVEMENT_ID_HEADSHOT = 9;
    public const int ACHIEVEMENT_ID_DARE_THE_LUCK = 10;
    public const int ACHIEVEMENT_ID_DIE_HARD = 11;
    public const int ACHIEVEMENT_ID_EARTH_WORM_HUNTER = 12;
    public const int ACHIEVEMENT_ID_MILLIONAIR = 13;
    public const int ACHIEVEMENT_ID_ALWAY_IMPROVING = 14;
    public const int ACHIEVEMENT_ID_HELL_RECORD = 15;
    public const int ACHIEVEMENT_ID_MAKE_LEGEND_ITEM = 16;
    public const int ACHIEVEMENT_ID_SMITH_KING = 17;
    public const int ACHIEVEMENT_ID_STRONGER = 18;
    /// <summary>
    /// The four color collection achievements are ITEM_COLOR_ + 18, for example blue 1 + 18 = 19
    /// and orange 4 + 18 = 22; white has no entry.
    /// </summary>
    public const int ACHIEVEMENT_ID_ITEM_BLUE_COLLECTION = 19;
    public const int ACHIEVEMENT_ID_ITEM_GREEN_COLLECTION = 20;
    public const int ACHIEVEMENT_ID_ITEM_YELLOW_COLLECTION = 21;
    public const int ACHIEVEMENT_ID_ITEM_ORANGE_COLLECTION = 22;
    public const int ACHIEVEMENT_ID_STAR_COLLECTED = 23;
    public const int ACHIEVEMENT_ID_SHOP_FARMER = 24;
    public const int ACHIEVEMENT_ID_MINIBOSS4_KILLER = 25;
    public const int ACHIEVEMENT_ID_DESTRUCTIVE_KING = 26;
    public const int ACHIEVEMENT_ID_GUN_COLLECTION = 27;
    public const int ACHIEVEMENT_ID_WINGS_COLLECTION = 28;
    public const int ACHIEVEMENT_ID_BODY_COLLECTION = 29;
    public const int ACHIEVEMENT_ID_ENGINE_COLLECTION = 30;
    public const int ACHIEVEMENT_ID_CAPTIAN_COLLECTION = 31;
    /// <summary>
    /// Boss kill achievements are consecutive, so boss k maps to 31 + k, for example BOSS7 gives 31
    /// + 7 = 38.
    /// </summary>
    public const int ACHIEVEMENT_ID_BOSS1_KILLER = 32;
    public const int ACHIEVEMENT_ID_BOSS2_KILLER = 33;
    public const int ACHIEVEMENT_ID_BOSS3_KILLER = 34;
    public const int ACHIEVEMENT_ID_BOSS4_KILLER = 35;
    public const int ACHIEVEMENT_ID_BOSS5_KILLER = 36;
    public const int ACHIEVEMENT_ID_BOSS6_KILLER = 37;
    public const int ACHIEVEMENT_ID_BOSS7_KILLER = 38;
    public const int ACHIEVEMENT_ID_TOTAL = 39;
    /// <summary>
    /// Levels are numbered from 1 in the names but from 0 in value, so ACHIEVEMENT_LEVEL_n equals n
    /// - 1; ACHIEVEMENT_LEVEL_TOTAL = 3 is the count.
    /// </summary>
    public const int ACHIEVEMENT_LEVEL_1 = 0;
    public const int ACHIEVEMENT_LEVEL_2 = 1;
    public const int ACHIEVEMENT_LEVEL_3 = 2;
    public const int ACHIEVEMENT_LEVEL_TOTAL = 3;
    /// <summary>
    /// Three comparison operators, 0 to 2.
    /// </summary>
    public const int CONDITION_OP_SMALLER = 0;
    public const int CONDITION_OP_EQUALS = 1;
    public const int CONDITION_OP_LARGER = 2;
    /// <summary>
    /// Five condition subjects, 0 to 4.
    /// </summary>
    public const int CONDITION_OBJ_MAP_ID = 0;
    public const int CONDITION_OBJ_MAP_DIFFICULTY = 1;
    public const int CONDITION_OBJ_USER_LEVEL = 2;
    public const int CONDITION_OBJ_MAP_EXISTS = 3;
    public const int CONDITION_OBJ_USER_POWER = 4;
    /// <summary>
    /// Missions run 0 to 54 with MISSION_ID_TOTAL = 55; main map n sits at n - 1 and sub map n sits
    /// at n + 11, so SUB_MAP_12 is 12 + 11 = 23.
    /// </summary>
    public const int MISSION_ID_DOMINATE_MAP_1 = 0;
    public const int MISSION_ID_DOMINATE_MAP_2 = 1;
    public const int MISSION_ID_DOMINATE_MAP_3 = 2;
    public const int MISSION_ID_DOMINATE_MAP_4 = 3;
    public const int MISSION_ID_DOMINATE_MAP_5 = 4;
    public const int MISSION_ID_DOMINATE_MAP_6 = 5;
    public const int MISSION_ID_DOMINATE_MAP_7 = 6;
    public const int MISSION_ID_DOMINATE_MAP_8 = 7;
    public const int MISSION_ID_DOMINATE_MAP_9 = 8;
    public const int MISSION_ID_DOMINATE_MAP_10 = 9;
    public const int MISSION_ID_DOMINATE_MAP_11 = 10;
    public const int MISSION_ID_DOMINATE_MAP_12 = 11;
    public const int MISSION_ID_DOMINATE_SUB_MAP_1 = 12;
    public const int MISSION_ID_DOMINATE_SUB_MAP_2 = 13;
    public const int MISSION_ID_DOMINATE_SUB_MAP_3 = 14;
    public const int MISSION_ID_DOMINATE_SUB_MAP_4 = 15;
    public const int MISSION_ID_DOMINATE_SUB_MAP_5 = 16;
    public const int MISSION_ID_DOMINATE_SUB_MAP_6 = 17;
    public const int MISSION_ID_DOMINATE_SUB_MAP_7 = 18;
    public const int MISSION_ID_DOMINATE_SUB_MAP_8 = 19;
    public const int MISSION_ID_DOMINATE_SUB_MAP_9 = 20;
    public const int MISSION_ID_DOMINATE_SUB_MAP_10 = 21;
    public const int MISSION_ID_DOMINATE_SUB_MAP_11 = 22;
    public const int MISSION_ID_DOMINATE_SUB_MAP_12 = 23;
    /// <summary>
    /// The five aircraft color missions are consecutive, 24 to 28.
    /// </summary>
    public const int MISSION_ID_DESTROY_GREEN_AIRCRAFTS = 24;
    public const int MISSION_ID_DESTROY_RED_AIRCRAFTS = 25;
    public const int MISSION_ID_DESTROY_BLUE_AIRCRAFTS = 26;
    public const int MISSION_ID_DESTROY_BLACK_AIRCRAFTS = 27;
    public const int MISSION_ID_DESTROY_YELLOW_AIRCRAFTS = 28;
    public const int MISSION_ID_DESTROY_BARRELS = 29;
    public const int MISSION_ID_DESTROY_CONTAINERS = 30;
    /// <summary>
    /// Power-up missions span 31 to 38 with two shield entries, so they do not line up with
    /// ITEMBOOST_ID_ by any offset: nuclear is 32 here and 0 there, and the boost spelled
    /// RAINOFFIRE has its mission at 31.
    /// </summary>
    public const int MISSION_ID_POWER_UP_MASTER_ROF = 31;
    public const int MISSION_ID_POWER_UP_MASTER_NUCLEAR = 32;
    public const int MISSION_ID_POWER_UP_MASTER_LASER = 33;
    public const int MISSION_ID_POWER_UP_MASTER_SHIELD_TIMECOUNTDOWN = 34;
    public const int MISSION_ID_POWER_UP_MASTER_SHIELD_USEDCOUNTDOWN = 35;
    public const int MISSION_ID_POWER_UP_MASTER_X2_STAR = 36;
    public const int MISSION_ID_POWER_UP_MASTER_X2_EXP = 37;
    public const int MISSION_ID_POWER_UP_MASTER_MAGNET = 38;
    public const int MISSION_ID_SAIYAN_POWER_CRITICAL = 39;
    public const int MISSION_ID_SAIYAN_POWER_DEAL_DAMAGE = 40;
    public const int MISSION_ID_COLLECT_STARS = 41;
    public const int MISSION_ID_SAVE_ALIVE_CATS = 42;
    public const int MISSION_ID_COLLECT_CAN_CATS = 43;
    public const int MISSION_ID_COLLECT_ITEM_BOX_ONMAP = 44;
    public const int MISSION_ID_EARTHWORM_HUNTER = 45;
    public const int MISSION_ID_UPGRADE_ITEMS = 46;
    public const int MISSION_ID_SELL_ITEMS = 47;
    public const int MISSION_ID_BUY_BANANABOX = 48;
    public const int MISSION_ID_DESTROY_BATTLESHIP_01 = 49;
    public const int MISSION_ID_DESTROY_BATTLESHIP_02 = 50;
    public const int MISSION_ID_DESTROY_TANK_03 = 51;
    public const int MISSION_ID_DESTROY_TANK_04 = 52;
    public const int MISSION_ID_DESTROY_WOOD_BOX = 53;
    public const int MISSION_ID_DESTROY_AIRCRAFT = 54;
    public const int MISSION_ID_TOTAL = 55;
    /// <summary>
    /// Three ranking categories, 0 to 2, with FRIEND_RANKING_TOTAL = 3.
    /// </summary>
    public const int FRIEND_RANKING_LEVEL = 0;
    public const int FRIEND_RANKING_POWER = 1;
    public const int FRIEND_RANKING_SCORE_SUBMAP_ENDLESS = 2;
    public const int FRIEND_RANKING_TOTAL = 3;
    /// <summary>
    /// Flags start at 1 and, threshold by threshold, hold the same numbers as
    /// REWARD_ID_INVITE_FB_FRIENDS_, for example FLAG_20 and FRIENDS_20 are both 3.
    /// </summary>
    public const int INVITE_FB_FRIEND_FLAG_5 = 1;
    public const int INVITE_FB_FRIEND_FLAG_10 = 2;
    public const int INVITE_FB_FRIEND_FLAG_20 = 3;
    public const int INVITE_FB_FRIEND_FLAG_30 = 4;
    /// <summary>
    /// One special mission type, with MISSION_SPECIAL_TYPE_TOTAL = 1 as the count.
    /// </summary>
    public const int MISSION_SPECIAL_TYPE_X2_DAILY = 0;
    public const int MISSION_SPECIAL_TYPE_TOTAL = 1;
    /// <summary>
    /// Value 0 is kept for UNCONTROL and group n has value n for n from 1 to 3.
    /// </summary>
    public const int MISSION_GROUP_UNCONTROL = 0;
    public const int MISSION_GROUP_01 = 1;
    public const int MISSION_GROUP_02 = 2;
    public const int MISSION_GROUP_03 = 3;
    /// <summary>
    /// Two signs: 0 for increase and 1 for decrease.
    /// </summary>
    public const int OP_SIGN_INCREASE = 0;
    public const int OP_SIGN_DECREASE = 1;
};
