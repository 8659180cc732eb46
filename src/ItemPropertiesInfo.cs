/*
 * Holds one item stat and renders stat text. Each instance keeps the raw integers it was built
 * from beside floats produced by PlayerInfo.correctValue, so formatters can use either. The two
 * static builders pick a TextResource template by property id and fill it through
 * Utils.ParseString with one formatted argument: a value with its bonus, or a min-max range.
 */
using UnityEngine;

public class ItemPropertiesInfo
{
	public int m_id;
	public int m_type;
	public float m_value;
	public int m_originalValue;
	public float m_bonus;
	public int m_originalBonus;
    public InventoryItem m_item;

    //For inventory detail
    public int m_originalMin;
    public float m_min;
    public int m_originalMax;
    public float m_max;

	/// <summary>
	/// min and max default to 0, so callers that omit them get a zero range. Each raw value goes
	/// through PlayerInfo.correctValue with the same id.
	/// </summary>
	public ItemPropertiesInfo(int id, int type, int value, int bonus, int min = 0, int max = 0)
	{
		m_id = id;
		m_type = type;

		m_originalValue = value;
		m_value = PlayerInfo.correctValue(id,value);

		m_originalBonus = bonus;
        m_bonus = PlayerInfo.correctValue(id, bonus);

        //For inventory detail
        m_originalMin = min;
        m_min = PlayerInfo.correctValue(id, min);

        m_originalMax = max;
        m_max = PlayerInfo.correctValue(id, max);
	}
    /// <summary>
    /// Formats a stat as "min - max". ARMOR divides both ends by 100 and uses text 21 instead of 20
    /// for collections 5 and 8.
    /// </summary>
    public static string GetStringPropertyByRange(int id, float min, float max, int collection = -1)
    {
       
        string value = string.Empty;
        switch (id)
        {
            case (int)commonDef.ITEM_PROPERTIES.HP:
                value = TextResource.Instance.GetText(4);
                break;
            case (int)commonDef.ITEM_PROPERTIES.PERHP:
                value = TextResource.Instance.GetText(5);
                break;
            case (int)commonDef.ITEM_PROPERTIES.DAMAGE:
                value = TextResource.Instance.GetText(6);
                break;
            case (int)commonDef.ITEM_PROPERTIES.PERDAMAGE:
                value = TextResource.Instance.GetText(7);
                break;
            case (int)commonDef.ITEM_PROPERTIES.ARMOR:
                // For example, ARMOR bounds 250 and 400 print as 2.5 - 4.
                min = min / 100;
                max = max / 100;
                if (collection == 5 || collection == 8)
                {
                    value = TextResource.Instance.GetText(21);
                }
                else
                {
                    value = TextResource.Instance.GetText(20);
                }
                break;
            case (int)commonDef.ITEM_PROPERTIES.PERARMOR:
                value = TextResource.Instance.GetText(9);
                break;
            case (int)commonDef.ITEM_PROPERTIES.CRITICAL:
                value = TextResource.Instance.GetText(10);
                break;
            case (int)commonDef.ITEM_PROPERTIES.REGEN:
                value = TextResource.Instance.GetText(11);
                break;
            case (int)commonDef.ITEM_PROPERTIES.ASPEED:
                value = TextResource.Instance.GetText(12);
                break;
            case (int)commonDef.ITEM_PROPERTIES.PERASPEED:
                value = TextResource.Instance.GetText(13);
                break;
            case (int)commonDef.ITEM_PROPERTIES.LIFESTEAL:
                value = TextResource.Instance.GetText(14);
                break;
            case (int)commonDef.ITEM_PROPERTIES.EXCELLENTDAMAGE_RATE:
                value = TextResource.Instance.GetText(15);
                break;
            case (int)commonDef.ITEM_PROPERTIES.EXP_PER_SKILL:
                value = TextResource.Instance.GetText(16);
                break;
            case (int)commonDef.ITEM_PROPERTIES.ITEM_DROPRATE:
                value = TextResource.Instance.GetText(17);
                break;
            case (int)commonDef.ITEM_PROPERTIES.STAR_DROPRATE:
                value = TextResource.Instance.GetText(18);
                break;
            case (int)commonDef.ITEM_PROPERTIES.POWERUP_DROPRATE:
                value = TextResource.Instance.GetText(19);
                break;
        } // switch

        // The error is only logged, and formatting goes on with the empty template.
        if (value == string.Empty)
        {
            Utils.LogError("Get property text error");
        }

        string valueStr = string.Empty;
        valueStr = min.ToString()+" - "+max.ToString();

		return Utils.ParseString(value, new string[]{valueStr});
    }
	/// <summary>
	/// Formats a stat's value with its bonus. Outside ARMOR in collections 5 and 8, a bonus of zero
	/// or below is dropped and a positive one is appended with a plus. So value 30 with bonus 5
	/// gives "30 + 5", and with bonus -5 gives "30".
	/// </summary>
	public static string GetStringProperty(int id, float value, float bonus, int collection = -1)
	{
		string valueString = string.Empty;
		switch (id)
		{
		case (int)commonDef.ITEM_PROPERTIES.HP:
			valueString = TextResource.Instance.GetText(4);
			break;
		case (int)commonDef.ITEM_PROPERTIES.PERHP:
			valueString = TextResource.Instance.GetText(5);
			break;
		case (int)commonDef.ITEM_PROPERTIES.DAMAGE:
			valueString = TextResource.Instance.GetText(6);
			break;
		case (int)commonDef.ITEM_PROPERTIES.PERDAMAGE:
			valueString = TextResource.Instance.GetText(7);
			break;
		case (int)commonDef.ITEM_PROPERTIES.ARMOR:
                // Collections 5 and 8 get their own ARMOR label, the same choice the range builder
                // makes.
                if (collection == 5 || collection == 8)
			{
                    valueString = TextResource.Instance.GetText(21);
			}
			else
			{
                    valueString = TextResource.Instance.GetText(20);
			}
			break;
		case (int)commonDef.ITEM_PROPERTIES.PERARMOR:
			valueString = TextResource.Instance.GetText(9);
			break;
		case (int)commonDef.ITEM_PROPERTIES.CRITICAL:
			valueString = TextResource.Instance.GetText(10);
			break;
		case (int)commonDef.ITEM_PROPERTIES.REGEN:
			valueString = TextResource.Instance.GetText(11);
			break;
		case (int)commonDef.ITEM_PROPERTIES.ASPEED:
			valueString = TextResource.Instance.GetText(12);
			break;
		case (int)commonDef.ITEM_PROPERTIES.PERASPEED:
			valueString = TextResource.Instance.GetText(13);
			break;			
		case (int)commonDef.ITEM_PROPERTIES.LIFESTEAL:
			valueString = TextResource.Instance.GetText(14);
			break;
		case (int)commonDef.ITEM_PROPERTIES.EXCELLENTDAMAGE_RATE:
			valueString = TextResource.Instance.GetText(15);
			break;
		case (int)commonDef.ITEM_PROPERTIES.EXP_PER_SKILL:
			valueString = TextResource.Instance.GetText(16);
			break;
		case (int)commonDef.ITEM_PROPERTIES.ITEM_DROPRATE:
			valueString = TextResource.Instance.GetText(17);
			break;
		case (int)commonDef.ITEM_PROPERTIES.STAR_DROPRATE:
			valueString = TextResource.Instance.GetText(18);
			break;
		case (int)commonDef.ITEM_PROPERTIES.POWERUP_DROPRATE:
			valueString = TextResource.Instance.GetText(19);
			break;
		} // switch

		if (valueString == string.Empty)
		{
			Utils.LogError("Get property text error");
		}
        string valueStr2=string.Empty;
        // ARMOR in collections 5 and 8 shows any non-zero bonus after a minus as its magnitude, so
        // value 30 with bonus 5 or -5 gives "30 - 5". It returns here without reaching the general
        // rule.
        if (id == (int)commonDef.ITEM_PROPERTIES.ARMOR)
        {
            if (collection == 5 || collection == 8)
            {
                Utils.Log("value: " + value + "  bonus: " + bonus);
                if (bonus != 0)
                    valueStr2 = value.ToString() + " - " + Mathf.Abs(bonus).ToString();
                else
                    valueStr2 = value.ToString();
                
                return Utils.ParseString(valueString, new string[] { valueStr2 });
            }
        }
            
    		if (bonus <= 0)
    			valueStr2 = value.ToString();
    		else
    			valueStr2 = value.ToString() + " + " + bonus.ToString();
    
    		return Utils.ParseString(valueString, new string[]{valueStr2});
    }
}
