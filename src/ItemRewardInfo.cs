/*
 * Loads reward definitions from a binary blob and renders a reward's stats as plain text.
 * ItemRewardData reads the two-byte, high-first count. Each record then holds an id, item id,
 * colour, level and one int per property up to commonDef.ITEM_PROPERTIES.NUM_PROPERTIES, and
 * becomes an ItemRewardInfo. getRewardElem finds a record by its id.
 */
using UnityEngine;
using System.IO;

public class ItemRewardInfo
{
    public int m_ID;
    public int m_ItemID;
    public int m_ItemColor;
    public int m_ItemLevel;
    public int[] properties_value;
    /// <summary>
    /// Copies _value element by element into a new array, so later changes to the caller's array do
    /// not reach this reward. _value must not be null.
    /// </summary>
    public ItemRewardInfo(int _id, int _itemID, int _itemColor, int _itemLevel,int[] _value)
    {
        m_ID =_id;
        m_ItemID = _itemID;
        m_ItemColor = _itemColor;
        m_ItemLevel = _itemLevel;
        properties_value = new int[_value.Length];
        for (int i = 0; i < properties_value.Length; ++i)
        {
            properties_value[i] = _value[i];
        }
    }

    /// <summary>
    /// Emits one "LABEL value" line per positive entry, using fixed English labels keyed by array
    /// index rather than TextResource text. Index 2 holding 40 gives "DAMAGE 40" plus a newline.
    /// Zero or negative entries, and indices past 15, produce nothing.
    /// </summary>
    public string getStringPropertyItem()
    {
        string value = string.Empty;
        for (int i = 0; i < properties_value.Length; i++)
        {
            if (properties_value[i] > 0)
            {
                switch (i)
                {
                    case 0:
                        value += "HP " + properties_value[i] + "\n";
                        break;
                    case 1:
                        value += "%HP " + properties_value[i] + "\n";
                        break;
                    case 2:
                        value += "DAMAGE " + properties_value[i] + "\n";
                        break;
                    case 3:
                        value += "%DAMAGE " + properties_value[i] + "\n";
                        break;
                    case 4:
                        value += "AMOR " + properties_value[i] + "\n";
                        break;
                    case 5:
                        value += "%AMOR " + properties_value[i] + "\n";
                        break;
                    case 6:
                        value += "CRITICAL " + properties_value[i] + "\n";
                        break;
                    case 7:
                        value += "REGEN " + properties_value[i] + "\n";
                        break;
                    case 8:
                        value += "ATTACK SPEED " + properties_value[i] + "\n";
                        break;
                    case 9:
                        value += "%ATTACK SPEED " + properties_value[i] + "\n";
                        break;
                    case 10:
                        value += "LIFE STEAL " + properties_value[i] + "\n";
                        break;
                    case 11:
                        value += "EXCELLENT DAMAGE " + properties_value[i] + "\n";
                        break;
                    case 12:
                        value += "EXP PER SKILL " + properties_value[i] + "\n";
                        break;
                    case 13:
                        value += "ITEM DROPRATE " + properties_value[i] + "\n";
                        break;
                    case 14:
                        value += "STAR DROPRATE " + properties_value[i] + "\n";
                        break;
                    case 15:
                        value += "POWERUP DROPRATE " + properties_value[i] + "\n";
                        break;
                    default:
                        break;
                }
            }
        }
        return value;

    } // end function
}

public class ItemRewardData
{
    public ItemRewardInfo[] listReward;

    public ItemRewardData(byte[] _data)
    {
        MemoryStream stream = new MemoryStream(_data);
        BinaryReader reader = new BinaryReader(stream);
        int length = reader.ReadByte();
        length = ((length & 0xFF) << 8) | reader.ReadByte() & 0xFF;
        Utils.YellowLog("listReward = new ItemRewardInfo[length] : " + length);
        listReward = new ItemRewardInfo[length];


        for (int i = 0; i < length; ++i)
        {
            int id = Utils.ReadInt(reader);
            int item_id = Utils.ReadInt(reader);
            int item_color = Utils.ReadInt(reader);
            int item_level = Utils.ReadInt(reader);
            // The per-record property count comes from the enum. The data layout must match it
            // exactly, or every later record is misread.
            int[] pro = new int[(int)commonDef.ITEM_PROPERTIES.NUM_PROPERTIES];
            for (int j = 0; j < (int)commonDef.ITEM_PROPERTIES.NUM_PROPERTIES; ++j)
            {
                pro[j] = Utils.ReadInt(reader);
            }
            listReward[i] = new ItemRewardInfo(id, item_id, item_color, item_level, pro);
        }
    }

    /// <summary>
    /// Linear scan on m_ID that returns the first match, or null when none matches.
    /// </summary>
    public ItemRewardInfo getRewardElem(int _id)
    {
        
        for (int i = 0; i < listReward.Length; ++i)
        {
            if (listReward[i].m_ID == _id)
            {
                return listReward[i];
            }
        }
        return null;
    }
}
