/// <summary>
/// Field keys of the records the server sends, the server's order of the bonus properties and the
/// tutorial step the mail list waits on.
/// </summary>
public class Constant
{
	// Slots of PlayerInfo.bonusInfos, in the server's item property order (DefineIDs.ITEM_PROPERTY_*);
	// the missile values follow the 16 item properties.
	public enum BONUS_PROPERTIES_INDEX
	{
		HP = DefineIDs.ITEM_PROPERTY_HP,
		FIREDAMAGE = DefineIDs.ITEM_PROPERTY_DAMAGE,
		CRITICAL = DefineIDs.ITEM_PROPERTY_CRITICAL,
		REGEN = DefineIDs.ITEM_PROPERTY_REGEN,
		FIRE_RATE = DefineIDs.ITEM_PROPERTY_ATTACK_SPEED,
		FIXHP = DefineIDs.ITEM_PROPERTY_FIX_HP,
		EXCELLENT = DefineIDs.ITEM_PROPERTY_EXCELLENT_DAMAGE,
		FIXDAMAGE = DefineIDs.ITEM_PROPERTY_FIX_DAMAGE,
		ITEMDROPRATE = DefineIDs.ITEM_PROPERTY_ITEM_DROPRATE,
		FIXATTACKSPEED = DefineIDs.ITEM_PROPERTY_FIX_ATTACK_SPEED,
		FIXCRITICAL = DefineIDs.ITEM_PROPERTY_FIX_CRITICAL,
		MISS = DefineIDs.ITEM_PROPERTY_TOTAL,
		BONUSMISS = DefineIDs.ITEM_PROPERTY_TOTAL + 1,
	}

	public enum ACCOUNT_TYPE
	{
		NOT_DEFINE = -1,
	}

	public enum BATTLE_INFO_INDEX
	{
		PRIVATEKEY = FUKeys.KEY_BTLINFO_PRIVATE_KEY,
	}

	public enum CREDIT_INFO_INDEX
	{
		COIN_PAY = FUKeys.KEY_CREDIT_COIN_PAYMENT,
		COIN_BONUS = FUKeys.KEY_CREDIT_COIN_BONUS,
	}

	public class TUTORIAL_STEP
	{
		// The mail list is open and the tutorial points at "get all".
		public const int WAIT_PRESS_MAIL = (int)Tutorial.TUTORIAL_BASIC_ID.GETREWARD_STEP_GETALLMAIL;
	}
}
