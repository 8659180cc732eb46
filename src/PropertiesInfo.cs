/*
 * Loads stat ranges per collection and property, and formats the main stat range for an item type.
 * Each data record is a collection id, a property id and ten ints. The ten ints form five min-max
 * pairs, one per rarity tier, and getPropertyRangeString selects one by its rare index.
 */
using UnityEngine;
using System.IO;

public class PropertyRange
{
    public int min = 0;
    public int max = 0;
}
public class PropertiesInfo
{
    public int id;
    public int collection_id;
    public PropertyRange[] properties_value;
    public PropertiesInfo(int _col, int _id,int[] _value)
    {
        id = _id;
        collection_id = _col;
        // Consecutive pairs become ranges and an odd trailing value is dropped, so ten values give
        // five ranges.
        properties_value = new PropertyRange[_value.Length/2];
        for (int i = 0; i < properties_value.Length; ++i)
        {
            properties_value[i] = new PropertyRange();
            properties_value[i].min = _value[i * 2];
            properties_value[i].max = _value[i * 2 + 1];
        }
    }

}
public class PropertiesInfoData
{
    public PropertiesInfo[] listProprty;

    public PropertiesInfoData(byte[] _property)
    {
        MemoryStream stream = new MemoryStream(_property);
        BinaryReader reader = new BinaryReader(stream);
        int length = reader.ReadByte();
        length = ((length & 0xFF) << 8) | reader.ReadByte() & 0xFF;
        listProprty = new PropertiesInfo[length];

        for (int i = 0; i < length; ++i)
        {
            int column = Utils.ReadInt(reader);
            int id = Utils.ReadInt(reader);
            int[] pro = new int[10];
            for (int j = 0; j < 10; ++j)
            {
                pro[j]=Utils.ReadInt(reader);
            }
            listProprty[i] = new PropertiesInfo(column, id,pro);
        }
    }
    /// <summary>
    /// Returns the first record in the collection whose property is the main stat for the type:
    /// ARMOR uses HP, ENGINE uses ARMOR, WEAPON uses DAMAGE, SHIELD uses CRITICAL, and MISSLE uses
    /// ASPEED. Returns null when nothing matches, including for any other type.
    /// </summary>
    public PropertiesInfo getNormalProperties(int _col, int _type)
    {
        for(int i=0;i<listProprty.Length;++i)
        {
           if (listProprty[i].collection_id == _col)
           {
               if(
                  (_type == (int)commonDef.ITEM_TYPE.ARMOR && listProprty[i].id == (int)commonDef.ITEM_PROPERTIES.HP) ||
                  (_type == (int)commonDef.ITEM_TYPE.ENGINE && listProprty[i].id == (int)commonDef.ITEM_PROPERTIES.ARMOR) ||
                  (_type == (int)commonDef.ITEM_TYPE.WEAPON && listProprty[i].id == (int)commonDef.ITEM_PROPERTIES.DAMAGE) ||
                  (_type == (int)commonDef.ITEM_TYPE.SHIELD && listProprty[i].id == (int)commonDef.ITEM_PROPERTIES.CRITICAL) ||
                  (_type == (int)commonDef.ITEM_TYPE.MISSLE && listProprty[i].id == (int)commonDef.ITEM_PROPERTIES.ASPEED)
                )
               {
                   return listProprty[i];
               }
           }
        } // for
        return null;
    }
    public string getPropertyRangeString(int _col, int _type, int _rare)
    {
        PropertiesInfo _pro = getNormalProperties(_col, _type);
        if (_pro!=null)
        {
            // _rare indexes the five ranges, so it must be 0 to 4 for records read here.
            PropertyRange _propertyRange = _pro.properties_value[_rare];
            float _min = _propertyRange.min;
            float _max = _propertyRange.max;
            if (_pro.id == (int)commonDef.ITEM_PROPERTIES.CRITICAL ||
                     _pro.id == (int)commonDef.ITEM_PROPERTIES.ASPEED)
            {
                // CRITICAL and ASPEED ranges are divided by 10 in float, so 15 to 30 prints as 1.5
                // - 3. ARMOR's division by 100 happens inside GetStringPropertyByRange.
                _min /= 10;
                _max /= 10;
            }
            return ItemPropertiesInfo.GetStringPropertyByRange(_pro.id, _min, _max, _col);
        }
        return string.Empty;
    }
}
