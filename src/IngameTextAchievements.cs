/// <summary>
/// Defines integer keys for achievement text: each achievement has a title key and a description
/// key, with every title on an even number and its description on the next odd number. The keys run
/// without gaps from 0 to 77, and TOTAL_ID_COUNTER sits one past the last key. Nothing here holds
/// the text itself; the class only fixes the numbering that code reading achievement text relies
/// on.
/// </summary>
public class IngameTextAchievements
{
	/// <summary>
	/// Achievement k, counting from 0, has title key 2k and description key 2k + 1. For example,
	/// HEADSHOT is the tenth achievement (k = 9), so its title is 18 and its description is 19.
	/// Keep each title directly before its description so this pairing stays true.
	/// </summary>
	public const int ID_ACHIEVEMENT_TITLE_GENEROUS_GOD = 0;
	public const int ID_ACHIEVEMENT_DES_GENEROUS_GOD = 1;
	public const int ID_ACHIEVEMENT_TITLE_IMORTAL = 2;
	public const int ID_ACHIEVEMENT_DES_IMORTAL = 3;
	public const int ID_ACHIEVEMENT_TITLE_IN_OUT_BATTLE = 4;
	public const int ID_ACHIEVEMENT_DES_IN_OUT_BATTLE = 5;
	public const int ID_ACHIEVEMENT_TITLE_DIE_IMMEDIATE = 6;
	public const int ID_ACHIEVEMENT_DES_DIE_IMMEDIATE = 7;
	public const int ID_ACHIEVEMENT_TITLE_MASSECURE = 8;
	public const int ID_ACHIEVEMENT_DES_MASSECURE = 9;
	public const int ID_ACHIEVEMENT_TITLE_MASS_MERDER = 10;
	public const int ID_ACHIEVEMENT_DES_MASS_MERDER = 11;
	public const int ID_ACHIEVEMENT_TITLE_GRILL_THE_BACON = 12;
	public const int ID_ACHIEVEMENT_DES_GRILL_THE_BACON = 13;
	public const int ID_ACHIEVEMENT_TITLE_MOTHER_OF_NUCLEAR = 14;
	public const int ID_ACHIEVEMENT_DES_MOTHER_OF_NUCLEAR = 15;
	public const int ID_ACHIEVEMENT_TITLE_MOTHER_OF_ROF = 16;
	public const int ID_ACHIEVEMENT_DES_MOTHER_OF_ROF = 17;
	/// <summary>
	/// The numbering has no gaps, so changing or removing any key shifts the pairing unless every
	/// later key is renumbered along with it.
	/// </summary>
	public const int ID_ACHIEVEMENT_TITLE_HEADSHOT = 18;
	public const int ID_ACHIEVEMENT_DES_HEADSHOT = 19;
	public const int ID_ACHIEVEMENT_TITLE_DARE_THE_LUCK = 20;
	public const int ID_ACHIEVEMENT_DES_DARE_THE_LUCK = 21;
	public const int ID_ACHIEVEMENT_TITLE_DIE_HARD = 22;
	public const int ID_ACHIEVEMENT_DES_DIE_HARD = 23;
	public const int ID_ACHIEVEMENT_TITLE_EARTH_WORM_HUNTER = 24;
	public const int ID_ACHIEVEMENT_DES_EARTH_WORM_HUNTER = 25;
	public const int ID_ACHIEVEMENT_TITLE_MILLIONAIR = 26;
	public const int ID_ACHIEVEMENT_DES_MILLIONAIR = 27;
	public const int ID_ACHIEVEMENT_TITLE_ALWAY_IMPROVING = 28;
	public const int ID_ACHIEVEMENT_DES_ALWAY_IMPROVING = 29;
	public const int ID_ACHIEVEMENT_TITLE_HELL_RECORD = 30;
	public const int ID_ACHIEVEMENT_DES_HELL_RECORD = 31;
	public const int ID_ACHIEVEMENT_TITLE_MAKE_LEGEND_ITEM = 32;
	public const int ID_ACHIEVEMENT_DES_MAKE_LEGEND_ITEM = 33;
	public const int ID_ACHIEVEMENT_TITLE_SMITH_KING = 34;
	public const int ID_ACHIEVEMENT_DES_SMITH_KING = 35;
	public const int ID_ACHIEVEMENT_TITLE_STRONGER = 36;
	public const int ID_ACHIEVEMENT_DES_STRONGER = 37;
	/// <summary>
	/// The four colour collection pairs (blue, green, yellow, orange) take keys 38 through 45, in
	/// that order.
	/// </summary>
	public const int ID_ACHIEVEMENT_TITLE_ITEM_BLUE_COLLECTION = 38;
	public const int ID_ACHIEVEMENT_DES_ITEM_BULE_COLLECTION = 39;
	public const int ID_ACHIEVEMENT_TITLE_ITEM_GREEN_COLLECTION = 40;
	public const int ID_ACHIEVEMENT_DES_ITEM_GREEN_COLLECTION = 41;
	public const int ID_ACHIEVEMENT_TITLE_ITEM_YELLOW_COLLECTION = 42;
	public const int ID_ACHIEVEMENT_DES_ITEM_YELLOW_COLLECTION = 43;
	public const int ID_ACHIEVEMENT_TITLE_ITEM_ORANGE_COLLECTION = 44;
	public const int ID_ACHIEVEMENT_DES_ITEM_ORANGE_COLLECTION = 45;
	public const int ID_ACHIEVEMENT_TITLE_STARS_HUNTER = 46;
	public const int ID_ACHIEVEMENT_DES_STARS_HUNTER = 47;
	public const int ID_ACHIEVEMENT_TITLE_SHOP_FARMER = 48;
	public const int ID_ACHIEVEMENT_DES_SHOP_FARMER = 49;
	/// <summary>
	/// This pair is separate from the numbered BOSS1 to BOSS7 series that starts at key 64.
	/// </summary>
	public const int ID_ACHIEVEMENT_TITLE_MINIBOSS4_KILLER = 50;
	public const int ID_ACHIEVEMENT_DES_MINIBOSS4_KILLER = 51;
	public const int ID_ACHIEVEMENT_TITLE_DESTRUCTIVE_KING = 52;
	public const int ID_ACHIEVEMENT_DES_DESTRUCTIVE_KING = 53;
	public const int ID_ACHIEVEMENT_TITLE_GUN_COLLECTION = 54;
	public const int ID_ACHIEVEMENT_DES_GUN_COLLECTION = 55;
	public const int ID_ACHIEVEMENT_TITLE_WINGS_COLLECTION = 56;
	public const int ID_ACHIEVEMENT_DES_WINGS_COLLECTION = 57;
	public const int ID_ACHIEVEMENT_TITLE_BODY_COLLECTION = 58;
	public const int ID_ACHIEVEMENT_DES_BODY_COLLECTION = 59;
	/// <summary>
	/// The seven boss pairs run in boss order, so boss n has title 62 + 2n and description 63 + 2n.
	/// For example, boss 4 gives 70 and 71.
	/// </summary>
	public const int ID_ACHIEVEMENT_TITLE_ENGINE_COLLECTION = 60;
	public const int ID_ACHIEVEMENT_DES_ENGINE_COLLECTION = 61;
	public const int ID_ACHIEVEMENT_TITLE_CAPTAIN_COLLECTION = 62;
	public const int ID_ACHIEVEMENT_DES_CAPTAIN_COLLECTION = 63;
	public const int ID_ACHIEVEMENT_TITLE_BOSS1_KILLER = 64;
	public const int ID_ACHIEVEMENT_DES_BOSS1_KILLER = 65;
	public const int ID_ACHIEVEMENT_TITLE_BOSS2_KILLER = 66;
	public const int ID_ACHIEVEMENT_DES_BOSS2_KILLER = 67;
	public const int ID_ACHIEVEMENT_TITLE_BOSS3_KILLER = 68;
	public const int ID_ACHIEVEMENT_DES_BOSS3_KILLER = 69;
	public const int ID_ACHIEVEMENT_TITLE_BOSS4_KILLER = 70;
	public const int ID_ACHIEVEMENT_DES_BOSS4_KILLER = 71;
	public const int ID_ACHIEVEMENT_TITLE_BOSS5_KILLER = 72;
	public const int ID_ACHIEVEMENT_DES_BOSS5_KILLER = 73;
	public const int ID_ACHIEVEMENT_TITLE_BOSS6_KILLER = 74;
	public const int ID_ACHIEVEMENT_DES_BOSS6_KILLER = 75;
	public const int ID_ACHIEVEMENT_TITLE_BOSS7_KILLER = 76;
	public const int ID_ACHIEVEMENT_DES_BOSS7_KILLER = 77;
	/// <summary>
	/// This equals 39 pairs times 2, so valid keys are 0 up to but not including 78. A new
	/// achievement would take keys 78 and 79, and this counter would then need to become 80.
	/// </summary>
	public const int TOTAL_ID_COUNTER = 78;
	/// <summary>
	/// This count is not one of the text keys and plays no part in the pairing.
	/// </summary>
	public const int TOTAL_COLUMNS_COUNTER = 4;
}
