/// <summary>
/// Command codes numbered consecutively from 100 to 144, one per request kind, with FU_CMD_TOTAL =
/// 145 sitting one past the last.
/// </summary>
public class FUCmds
{
    /// <summary>
    /// Codes start at 100 rather than 0, so a table indexed by command needs code - FU_CMD_LOGIN;
    /// for example FU_CMD_DEBUG = 130 maps to slot 30, and the table length is FU_CMD_TOTAL -
    /// FU_CMD_LOGIN = 45.
    /// </summary>
    public const int FU_CMD_LOGIN = 100;
    public const int FU_CMD_CREATE_ROLE = 101;
    public const int FU_CMD_ENTER_BATTLE = 102;
    public const int FU_CMD_END_BATTLE = 103;
    public const int FU_CMD_EQUIP_ITEM = 104;
    public const int FU_CMD_TAKEOFF_ITEM = 105;
    public const int FU_CMD_ITEM_ENHANCE = 106;
    public const int FU_CMD_SELLING_ITEM = 107;
    public const int FU_CMD_ASK_ENHANCE_INFO = 108;
    public const int FU_CMD_BATTLE_REBORN = 109;
    public const int FU_CMD_RANKING_FRIEND_FACEBOOK = 110;
    public const int FU_CMD_GET_INBOX_ITEM = 111;
    public const int FU_CMD_ASK_SELLING_ITEM_INFO = 112;
    public const int FU_CMD_OPEN_INBOX = 113;
    public const int FU_CMD_ASK_FBFRIENDS_LOCAL_RANKING = 114;
    public const int FU_CMD_SHOP_GACHA_ITEM = 115;
    public const int FU_CMD_SHOP_OPEN = 116;
    public const int FU_CMD_SHOP_BUY_STAMINA = 117;
    public const int FU_CMD_BUY_BOOST_ITEM = 118;
    public const int FU_CMD_USE_BOOST_ITEM = 119;
    public const int FU_CMD_INCREASE_ACHIEVEMENT = 120;
    public const int FU_CMD_COMPLETE_TUTORIAL = 121;
    public const int FU_CMD_ASK_ACHIEVEMENTS_CONST = 122;
    public const int FU_CMD_VERIFY_PAYMENT_TRANSACTION = 123;
    public const int FU_CMD_COMPLETE_PAYMENT_TRANSACTION = 124;
    public const int FU_CMD_CHEAT = 125;
    public const int FU_CMD_FACEBOOK_SHARED = 126;
    public const int FU_CMD_REGISTER_FACEBOOK_ACCOUNT = 127;
    public const int FU_CMD_BUY_STAR = 128;
    public const int FU_CMD_BUY_DAILY_GIFT = 129;
    public const int FU_CMD_DEBUG = 130;
    public const int FU_CMD_COMPLETE_WATCH_ADS_VIDEO = 131;
    public const int FU_CMD_SET_AIRCRAFT_FREE = 132;
    public const int FU_CMD_UPDATE_MISSION = 133;
    public const int FU_CMD_START_MISSION = 134;
    public const int FU_CMD_COMPLETE_MISSION = 135;
    public const int FU_CMD_RECORD_LOGS = 136;
    public const int FU_CMD_BROADCAST_FB_FRIENDS = 137;
    public const int FU_CMD_SEND_GIFT_STAMINA = 138;
    public const int FU_CMD_REQUEST_FRIEND_INFOS = 139;
    public const int FU_CMD_SUBMIT_SURVEY = 140;
    public const int FU_CMD_COMPLETE_MISSION_BY_DIAMOND = 141;
    public const int FU_CMD_UNLOCK_MAP_BY_STAR = 142;
    public const int FU_CMD_ASK_CURRENT_SHOP_PACKAGE = 143;
    public const int FU_CMD_GET_GIFT_FROM_INVITE_FRIENDS = 144;
    /// <summary>
    /// FU_CMD_TOTAL is an upper bound, not a count of commands; a new command would take 145 and
    /// the total would move to 146.
    /// </summary>
    public const int FU_CMD_TOTAL = 145;
};
