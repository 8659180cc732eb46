/// <summary>
/// Item types (as the server numbers them), the item property slots of the item tables, and the ids
/// of a menu sound and of the box texts.
/// </summary>
public class commonDef
{
	public enum ITEM_TYPE
	{
		ARMOR = DefineIDs.ITEM_TYPE_BODY,
		ENGINE = DefineIDs.ITEM_TYPE_WINGS,
		WEAPON = DefineIDs.ITEM_TYPE_GUN,
		SHIELD = DefineIDs.ITEM_TYPE_CAPTIAN,
		MISSLE = DefineIDs.ITEM_TYPE_ENGINE,
	}

	public enum ITEM_PROPERTIES
	{
		HP,
		PERHP,
		DAMAGE,
		PERDAMAGE,
		ARMOR,
		PERARMOR,
		CRITICAL,
		REGEN,
		ASPEED,
		PERASPEED,
		LIFESTEAL,
		EXCELLENTDAMAGE_RATE,
		EXP_PER_SKILL,
		ITEM_DROPRATE,
		STAR_DROPRATE,
		POWERUP_DROPRATE,
		NUM_PROPERTIES,
	}

	public enum SOUND
	{
		SELECT = GameResourceSound.MENU_CLICK,
	}

	public enum INVENTORY_RARE
	{
		TEXT_RARENORMALBOX = IngameTextMain.ID_SHOP_TYPE_BANANA,
		TEXT_EPICBOX = IngameTextMain.ID_SHOP_TYPE_YOLO,
	}
}
