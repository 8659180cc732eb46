/// <summary>
/// Holds fixed integer ids for in-game mission text, numbered without gaps from 0 to 118. General
/// mission labels come first, then one title id per mission, then one hint id per mission in the
/// same mission order. TOTAL_ID_COUNTER equals the number of ids, and TOTAL_COLUMNS_COUNTER is a
/// separate count that is not an id.
/// </summary>
public class IngameTextMissions {
  /// <summary>
  /// Ids 0 to 8 are general labels that belong to no single mission.
  /// </summary>
  public const int ID_MISSION_TITLE = 0;
  public const int ID_MISSION_LEVEL = 1;
  public const int ID_MISSION_ACCEPT = 2;
  public const int ID_MISSION_WAITING = 3;
  public const int ID_MISSION_DONE = 4;
  public const int ID_MISSION_GO = 5;
  public const int ID_MISSION_HINT = 6;
  public const int ID_MISSION_COMPLETE = 7;
  public const int ID_MISSION_SKIP = 8;
  /// <summary>
  /// Mission title ids run from 9 to 63, 55 in all, and map n has id 8 + n. The hint block follows
  /// the same order, so each hint id is its mission id plus 55: 9 maps to 64.
  /// </summary>
  public const int ID_MISSION_ID_DOMINATE_MAP_1 = 9;
  public const int ID_MISSION_ID_DOMINATE_MAP_2 = 10;
  public const int ID_MISSION_ID_DOMINATE_MAP_3 = 11;
  public const int ID_MISSION_ID_DOMINATE_MAP_4 = 12;
  public const int ID_MISSION_ID_DOMINATE_MAP_5 = 13;
  public const int ID_MISSION_ID_DOMINATE_MAP_6 = 14;
  public const int ID_MISSION_ID_DOMINATE_MAP_7 = 15;
  public const int ID_MISSION_ID_DOMINATE_MAP_8 = 16;
  public const int ID_MISSION_ID_DOMINATE_MAP_9 = 17;
  public const int ID_MISSION_ID_DOMINATE_MAP_10 = 18;
  public const int ID_MISSION_ID_DOMINATE_MAP_11 = 19;
  public const int ID_MISSION_ID_DOMINATE_MAP_12 = 20;
  /// <summary>
  /// Sub-map entries follow the twelve map entries, so sub-map n has id 20 + n; sub-map 12 is 32.
  /// </summary>
  public const int ID_MISSION_ID_DOMINATE_SUB_MAP_1 = 21;
  public const int ID_MISSION_ID_DOMINATE_SUB_MAP_2 = 22;
  public const int ID_MISSION_ID_DOMINATE_SUB_MAP_3 = 23;
  public const int ID_MISSION_ID_DOMINATE_SUB_MAP_4 = 24;
  public const int ID_MISSION_ID_DOMINATE_SUB_MAP_5 = 25;
  public const int ID_MISSION_ID_DOMINATE_SUB_MAP_6 = 26;
  public const int ID_MISSION_ID_DOMINATE_SUB_MAP_7 = 27;
  public const int ID_MISSION_ID_DOMINATE_SUB_MAP_8 = 28;
  public const int ID_MISSION_ID_DOMINATE_SUB_MAP_9 = 29;
  public const int ID_MISSION_ID_DOMINATE_SUB_MAP_10 = 30;
  public const int ID_MISSION_ID_DOMINATE_SUB_MAP_11 = 31;
  public const int ID_MISSION_ID_DOMINATE_SUB_MAP_12 = 32;
  /// <summary>
  /// The five aircraft colours take ids 33 to 37, and their hints take 88 to 92.
  /// </summary>
  public const int ID_MISSION_ID_DESTROY_GREEN_AIRCRAFTS = 33;
  public const int ID_MISSION_ID_DESTROY_RED_AIRCRAFTS = 34;
  public const int ID_MISSION_ID_DESTROY_BLUE_AIRCRAFTS = 35;
  public const int ID_MISSION_ID_DESTROY_BLACK_AIRCRAFTS = 36;
  public const int ID_MISSION_ID_DESTROY_YELLOW_AIRCRAFTS = 37;
  public const int ID_MISSION_ID_DESTROY_BARRELS = 38;
  public const int ID_MISSION_ID_DESTROY_CONTAINERS = 39;
  /// <summary>
  /// Power-up entries take 40 to 47, with two separate shield ids, 43 and 44.
  /// </summary>
  public const int ID_MISSION_ID_POWER_UP_MASTER_ROF = 40;
  public const int ID_MISSION_ID_POWER_UP_MASTER_NUCLEAR = 41;
  public const int ID_MISSION_ID_POWER_UP_MASTER_LASER = 42;
  public const int ID_MISSION_ID_POWER_UP_MASTER_SHIELD_TIMECOUNTDOWN = 43;
  public const int ID_MISSION_ID_POWER_UP_MASTER_SHIELD_USEDCOUNTDOWN = 44;
  public const int ID_MISSION_ID_POWER_UP_MASTER_X2_STAR = 45;
  public const int ID_MISSION_ID_POWER_UP_MASTER_X2_EXP = 46;
  public const int ID_MISSION_ID_POWER_UP_MASTER_MAGNET = 47;
  public const int ID_MISSION_ID_SAIYAN_POWER_CRITICAL = 48;
  public const int ID_MISSION_ID_SAIYAN_POWER_DEAL_DAMAGE = 49;
  public const int ID_MISSION_ID_COLLECT_STARS = 50;
  public const int ID_MISSION_ID_SAVE_ALIVE_CATS = 51;
  public const int ID_MISSION_ID_COLLECT_CAN_CATS = 52;
  public const int ID_MISSION_ID_COLLECT_ITEM_BOX_ONMAP = 53;
  public const int ID_MISSION_ID_EARTHWORM_HUNTER = 54;
  public const int ID_MISSION_ID_UPGRADE_ITEMS = 55;
  public const int ID_MISSION_ID_SELL_ITEMS = 56;
  public const int ID_MISSION_ID_BUY_BANANABOX = 57;
  /// <summary>
  /// The battleship, tank, wood box and aircraft entries close the mission block at 63.
  /// </summary>
  public const int ID_MISSION_ID_DESTROY_BATTLESHIP_1 = 58;
  public const int ID_MISSION_ID_DESTROY_BATTLESHIP_2 = 59;
  public const int ID_MISSION_ID_DESTROY_TANK_3 = 60;
  public const int ID_MISSION_ID_DESTROY_TANK_4 = 61;
  public const int ID_MISSION_ID_DESTROY_WOOD_BOX = 62;
  public const int ID_MISSION_ID_DESTROY_AIRCRAFT = 63;
  /// <summary>
  /// Hint ids start right after the last mission id, 63, so the hint for DOMINATE_MAP n is 63 + n.
  /// </summary>
  public const int ID_MISSIONHINT_ID_DOMINATE_MAP_1 = 64;
  public const int ID_MISSIONHINT_ID_DOMINATE_MAP_2 = 65;
  public const int ID_MISSIONHINT_ID_DOMINATE_MAP_3 = 66;
  public const int ID_MISSIONHINT_ID_DOMINATE_MAP_4 = 67;
  public const int ID_MISSIONHINT_ID_DOMINATE_MAP_5 = 68;
  public const int ID_MISSIONHINT_ID_DOMINATE_MAP_6 = 69;
  public const int ID_MISSIONHINT_ID_DOMINATE_MAP_7 = 70;
  public const int ID_MISSIONHINT_ID_DOMINATE_MAP_8 = 71;
  public const int ID_MISSIONHINT_ID_DOMINATE_MAP_9 = 72;
  public const int ID_MISSIONHINT_ID_DOMINATE_MAP_10 = 73;
  public const int ID_MISSIONHINT_ID_DOMINATE_MAP_11 = 74;
  public const int ID_MISSIONHINT_ID_DOMINATE_MAP_12 = 75;
  /// <summary>
  /// Sub-map hints take 76 to 87, so the hint for sub-map n is 75 + n.
  /// </summary>
  public const int ID_MISSIONHINT_ID_DOMINATE_SUB_MAP_1 = 76;
  public const int ID_MISSIONHINT_ID_DOMINATE_SUB_MAP_2 = 77;
  public const int ID_MISSIONHINT_ID_DOMINATE_SUB_MAP_3 = 78;
  public const int ID_MISSIONHINT_ID_DOMINATE_SUB_MAP_4 = 79;
  public const int ID_MISSIONHINT_ID_DOMINATE_SUB_MAP_5 = 80;
  public const int ID_MISSIONHINT_ID_DOMINATE_SUB_MAP_6 = 81;
  public const int ID_MISSIONHINT_ID_DOMINATE_SUB_MAP_7 = 82;
  public const int ID_MISSIONHINT_ID_DOMINATE_SUB_MAP_8 = 83;
  public const int ID_MISSIONHINT_ID_DOMINATE_SUB_MAP_9 = 84;
  public const int ID_MISSIONHINT_ID_DOMINATE_SUB_MAP_10 = 85;
  public const int ID_MISSIONHINT_ID_DOMINATE_SUB_MAP_11 = 86;
  public const int ID_MISSIONHINT_ID_DOMINATE_SUB_MAP_12 = 87;
  /// <summary>
  /// The offset of 55 holds from here on: DESTROY_GREEN_AIRCRAFTS is 33 as a mission and 88 as a
  /// hint.
  /// </summary>
  public const int ID_MISSIONHINT_ID_DESTROY_GREEN_AIRCRAFTS = 88;
  public const int ID_MISSIONHINT_ID_DESTROY_RED_AIRCRAFTS = 89;
  public const int ID_MISSIONHINT_ID_DESTROY_BLUE_AIRCRAFTS = 90;
  public const int ID_MISSIONHINT_ID_DESTROY_BLACK_AIRCRAFTS = 91;
  public const int ID_MISSIONHINT_ID_DESTROY_YELLOW_AIRCRAFTS = 92;
  public const int ID_MISSIONHINT_ID_DESTROY_BARRELS = 93;
  public const int ID_MISSIONHINT_ID_DESTROY_CONTAINERS = 94;
  /// <summary>
  /// Power-up hints take 95 to 102, mirroring mission ids 40 to 47.
  /// </summary>
  public const int ID_MISSIONHINT_ID_POWER_UP_MASTER_ROF = 95;
  public const int ID_MISSIONHINT_ID_POWER_UP_MASTER_NUCLEAR = 96;
  public const int ID_MISSIONHINT_ID_POWER_UP_MASTER_LASER = 97;
  public const int ID_MISSIONHINT_ID_POWER_UP_MASTER_SHIELD_TIMECOUNTDOWN = 98;
  public const int ID_MISSIONHINT_ID_POWER_UP_MASTER_SHIELD_USEDCOUNTDOWN = 99;
  public const int ID_MISSIONHINT_ID_POWER_UP_MASTER_X2_STAR = 100;
  public const int ID_MISSIONHINT_ID_POWER_UP_MASTER_X2_EXP = 101;
  public const int ID_MISSIONHINT_ID_POWER_UP_MASTER_MAGNET = 102;
  public const int ID_MISSIONHINT_ID_SAIYAN_POWER_CRITICAL = 103;
  public const int ID_MISSIONHINT_ID_SAIYAN_POWER_DEAL_DAMAGE = 104;
  public const int ID_MISSIONHINT_ID_COLLECT_STARS = 105;
  public const int ID_MISSIONHINT_ID_SAVE_ALIVE_CATS = 106;
  public const int ID_MISSIONHINT_ID_COLLECT_CAN_CATS = 107;
  public const int ID_MISSIONHINT_ID_COLLECT_ITEM_BOX_ONMAP = 108;
  public const int ID_MISSIONHINT_ID_EARTHWORM_HUNTER = 109;
  public const int ID_MISSIONHINT_ID_UPGRADE_ITEMS = 110;
  public const int ID_MISSIONHINT_ID_SELL_ITEMS = 111;
  public const int ID_MISSIONHINT_ID_BUY_BANANABOX = 112;
  /// <summary>
  /// Battleship and tank hints take 113 to 116, mirroring mission ids 58 to 61.
  /// </summary>
  public const int ID_MISSIONHINT_ID_DESTROY_BATTLESHIP_1 = 113;
  public const int ID_MISSIONHINT_ID_DESTROY_BATTLESHIP_2 = 114;
  public const int ID_MISSIONHINT_ID_DESTROY_TANK_3 = 115;
  public const int ID_MISSIONHINT_ID_DESTROY_TANK_4 = 116;
  public const int ID_MISSIONHINT_ID_DESTROY_WOOD_BOX = 117;
  /// <summary>
  /// This is the highest id, and TOTAL_ID_COUNTER is one more than it. Appending an id means
  /// raising the counter. Inserting one mid-list shifts every later id and breaks the 55 offset
  /// between missions and hints.
  /// </summary>
  public const int ID_MISSIONHINT_ID_DESTROY_AIRCRAFT = 118;
  
  //! Don't add new constant after that
  public const int TOTAL_ID_COUNTER = 119;
  /// <summary>
  /// This count of 4 is not an id and stays the same when ids are added or removed.
  /// </summary>
  public const int TOTAL_COLUMNS_COUNTER = 4;
}
