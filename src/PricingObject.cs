/// <summary>
/// One price from the login answer: four ints per entry, in the order object id, material id,
/// amount of that material, bonus. gamePrices and boostItemPrices are lists of these.
/// </summary>
public class PricingObject
{
	public enum ValueId
	{
		DIAMOND = DefineIDs.MATERIAL_DIAMOND
	}

	private int objId;
	private int matId;
	private int matValue;
	private int bonus;

	public PricingObject(int _objId, int _matId, int _matValue, int _bonus)
	{
		objId = _objId;
		matId = _matId;
		matValue = _matValue;
		bonus = _bonus;
	}

	public int getobjId()
	{
		return objId;
	}

	public int getMatId()
	{
		return matId;
	}

	public int getMatValue()
	{
		return matValue;
	}

	public int getBonus()
	{
		return bonus;
	}
}
