/*
 * Builds the runtime view of an owned item and turns its stats into display text. Four CreateItem
 * overloads make items: from explicit ids, from a catalogue id plus a per-property value array,
 * from an InventoryCoreItem, or from an FBDecode binary record. The binary one reuses the first to
 * copy name, sprite and collection from the catalogue in MenuResource.Instance.inventoryitemData.
 * Each ItemPropertiesInfo in m_properties keeps raw integers beside values adjusted by
 * PlayerInfo.correctValue, and the formatters pick one or the other per property id before calling
 * ItemPropertiesInfo's string builders.
 */
using System;

public class InventoryItem
    {
		public bool m_isused;

		public int m_id;
		public string m_name; // Refer to InventoryCoreItem
		public int m_type;	// Refer to InventoryCoreItem
		/// <summary>
		/// Stays null when no property data is supplied, and becomes an empty array when a supplied
		/// value array has no positive entry.
		/// </summary>
		public ItemPropertiesInfo[] m_properties;
		
		// UI only
		public string m_sprite_name; // Refer to InventoryCoreItem
		
		// Refer
		public int m_item_id;
		public int m_collection_id; // Refer to InventoryCoreItem
		
		public int m_level;
        public int m_rare;

        public InventoryItem()
        {
        }

		/// <summary>
		/// Returns null when itemid is not -1 and has no catalogue entry. An itemid of -1 skips the
		/// lookup and yields an item with only ids and type set, which the binary overload returns
		/// as its error placeholder.
		/// </summary>
		public static InventoryItem CreateItem(int id, int itemid, int type, int[] properties = null)
		{
			InventoryItem item = new InventoryItem();
			item.m_id = id;
			item.m_item_id = itemid;
			item.m_type = type;
			
			if (itemid != -1)
			{
				InventoryCoreItem icore = MenuResource.Instance.inventoryitemData.GetCoreItem(itemid);
				if (icore == null)
				{
					Utils.LogError("Get item error");
					return null;
				}
				
				item.m_name = icore.m_name;
				item.m_sprite_name = icore.m_sprite_name;
				item.m_collection_id = icore.m_collection_id; // Get from datababse

				// Index i is used as both property id and type, with value properties[i] and bonus
				// 0. Only positive entries are kept, and the array grows one slot per kept entry,
				// so {0, 50, 0, 12} gives two entries: id 1 with 50 and id 3 with 12.
				if (properties != null && properties.Length != 0)
				{
					item.m_properties = new ItemPropertiesInfo[0];

					for (int i = 0; i < properties.Length; ++i)
					{
						if (properties[i] > 0)
						{
							Array.Resize(ref item.m_properties,item.m_properties.Length+1);
							item.m_properties[item.m_properties.Length-1] = new ItemPropertiesInfo(i,i,properties[i],0);
						}
					}
				}
			}
			
			return item;
		}
		/// <summary>
		/// Same steps as the first overload, but the type comes from the catalogue entry and m_id
		/// is -1. An unknown itemid still returns null.
		/// </summary>
		public static InventoryItem CreateItem(int itemid, int rare, int[] properties)
		{
			InventoryItem item = new InventoryItem();
			item.m_id = -1;
			item.m_item_id = itemid;
			
			if (itemid != -1)
			{
				InventoryCoreItem icore = MenuResource.Instance.inventoryitemData.GetCoreItem(itemid);
				if (icore == null)
				{
					Utils.LogError("Get item error");
					return null;
				}
                item.m_type = icore.m_type;
				item.m_name = icore.m_name;
				item.m_sprite_name = icore.m_sprite_name;
				item.m_collection_id = icore.m_collection_id; // Get from datababse
				

					if (properties != null && properties.Length != 0)
					{
						item.m_properties = new ItemPropertiesInfo[0];
						
						for (int i = 0; i < properties.Length; ++i)
						{
							if (properties[i] > 0)
							{
								Array.Resize(ref item.m_properties,item.m_properties.Length+1);
								item.m_properties[item.m_properties.Length-1] = new ItemPropertiesInfo(i,i,properties[i],0);
							}
						}
					}
				}
			
			return item;
		}
        /// <summary>
        /// Builds a display-only item straight from a catalogue entry with no lookup. m_properties
        /// stays null and m_id is -1. coreitem must not be null.
        /// </summary>
        public static InventoryItem CreateItem(InventoryCoreItem coreitem, int rare)
        {
            InventoryItem item = new InventoryItem();
            item.m_id = -1;
            item.m_item_id = coreitem.m_id;
            item.m_type = coreitem.m_type;
            item.m_name = coreitem.m_name;
            item.m_sprite_name = coreitem.m_sprite_name;
            item.m_collection_id = coreitem.m_collection_id; // Get from datababse
            item.m_rare = rare;
            return item;
        }

		/// <summary>
		/// Top-level fields are read by index: 0 id, 1 catalogue id, 2 type, 3 level, 4 rare, 7
		/// property count. Property i is a nested blob at field 8 + i, whose fields 0 to 3 are id,
		/// type, value and bonus. A decode failure or an unknown catalogue id returns the -1
		/// placeholder item, not null.
		/// </summary>
		public static InventoryItem CreateItem(byte[] bin)
		{
			FBDecode dataItem = new FBDecode();
			if (!dataItem.decode(bin))
			{
				Utils.LogError("item can't decode data");
				return CreateItem(-1,-1,-1);
			}
			
			int id = dataItem.getInt(0);
			int itemid = dataItem.getInt(1);
			int type = dataItem.getInt(2);
			int rare = dataItem.getInt(4);
			int level = dataItem.getInt(3);
			long timerare= dataItem.getLong(5);
			int numbProperty= dataItem.getInt(6);
			InventoryItem item = InventoryItem.CreateItem(id, itemid, type);
			if (item == null) return CreateItem(-1,-1,-1);
            item.m_level = level;
            item.m_rare = rare;
			if (itemid != -1)
			{
				int num = dataItem.getInt(7);
				// A count of zero is only logged, and the item then carries an empty property
				// array.
				if (num <= 0)
				{
					Utils.LogError("item properties error");
				}
				item.m_properties = new ItemPropertiesInfo[num];
				
				for (int i = 0; i < num; ++i)
				{
					FBDecode dataPro = new FBDecode();
					if (!dataPro.decode(dataItem.getBinary(8+i)))
					{
						Utils.LogError("item properties can't decode data");
						return CreateItem(-1,-1,-1);
					}
					
					int propid = dataPro.getInt(0);
					int proptype = dataPro.getInt(1);
					int propvalue = dataPro.getInt(2);
					int propbonus = dataPro.getInt(3);
					item.m_properties[i] = new ItemPropertiesInfo(propid,proptype,propvalue,propbonus);
				}
			}
			
			return item;
		}
        /// <summary>
        /// Maps tiers 0 to 4 to their names. Any other value, negatives included, returns NORMAL.
        /// </summary>
        public static string GetRareString(int rare)
        {
            string s = "NORMAL";
            switch (rare)
            {
                case 0:
                    s = "NORMAL";
                    break;
                case 1:
                    s = "UNCOMMON";
                    break;
                case 2:
                    s = "RARE";
                    break;
                case 3:
                    s = "EPIC";
                    break;
                case 4:
                    s = "LEGENDARY";
                    break;
            }
            return s;
        }

		/// <summary>
		/// Every property line ends in a newline, so a non-empty result ends with one. A null list
		/// returns an empty string, and an empty list is logged and also gives an empty string.
		/// </summary>
		public string GetPropertiesString()
		{
			string value = string.Empty;
			
			if (m_properties == null) return value;
			if (m_properties.Length==0)
			{
				Utils.LogError("item error: there's no properties");
			}

			
			for (int i = 0; i < m_properties.Length; ++i)
			{
                // CRITICAL and ASPEED are formatted from the raw stored integers passed through
                // PlayerInfo.div10Only. Every other id uses m_value and m_bonus, which the
                // ItemPropertiesInfo constructor already ran through PlayerInfo.correctValue.
                if (m_properties[i].m_id == (int)commonDef.ITEM_PROPERTIES.CRITICAL ||
                    m_properties[i].m_id == (int)commonDef.ITEM_PROPERTIES.ASPEED)
                {
                    value = value + ItemPropertiesInfo.GetStringProperty(m_properties[i].m_id, 
                        PlayerInfo.div10Only(m_properties[i].m_originalValue), 
                        PlayerInfo.div10Only(m_properties[i].m_originalBonus),
						m_collection_id) + "\n";
                }
                else
                {
                    value = value + ItemPropertiesInfo.GetStringProperty(m_properties[i].m_id, m_properties[i].m_value, m_properties[i].m_bonus,
						m_collection_id) + "\n";
                }
			}

			return value;
		}
        /// <summary>
        /// Array properties item string
        /// </summary>
        /// <returns></returns>
        public string[] GetArrayPropertiesString()
        {
            // Unlike GetPropertiesString, both a null and an empty list return null. Otherwise the
            // array is parallel to m_properties, with one string per entry and no newlines.
            if (m_properties == null) return null;

            if (m_properties.Length == 0)
            {
                Utils.LogError("item error: there's no properties");
                return null;
            }
            string[] proStr = new string[m_properties.Length];
            string pro = string.Empty;
            for (int i = 0; i < m_properties.Length; ++i)
            {
                if (m_properties[i].m_id == (int)commonDef.ITEM_PROPERTIES.CRITICAL ||
                    m_properties[i].m_id == (int)commonDef.ITEM_PROPERTIES.ASPEED)
                {
                    pro = ItemPropertiesInfo.GetStringProperty(m_properties[i].m_id, 
                                                               PlayerInfo.div10Only(m_properties[i].m_originalValue), 
                                                               PlayerInfo.div10Only(m_properties[i].m_originalBonus),
						 m_collection_id);
                }
                else
                {
                    pro = ItemPropertiesInfo.GetStringProperty(m_properties[i].m_id, m_properties[i].m_value, m_properties[i].m_bonus,
						m_collection_id);
                } 
                proStr[i] = pro;
            }
            return proStr;
        }

        /// <summary>
        /// Range form of GetPropertiesString built from the min and max fields. Entries are joined
        /// with no separator, and no collection is passed, so ARMOR always gets the default label.
        /// </summary>
        public string GetPropertiesStringByRange()
        {
            string value = string.Empty;

            if (m_properties == null) return value;
            if (m_properties.Length == 0)
            {
                Utils.LogError("item error: there's no properties");
            }


            for (int i = 0; i < m_properties.Length; ++i)
            {
                if (m_properties[i].m_id == (int)commonDef.ITEM_PROPERTIES.CRITICAL ||
                    m_properties[i].m_id == (int)commonDef.ITEM_PROPERTIES.ASPEED)
                {
                    value = value + ItemPropertiesInfo.GetStringPropertyByRange(m_properties[i].m_id,
                        PlayerInfo.div10Only(m_properties[i].m_originalMin),
                        PlayerInfo.div10Only(m_properties[i].m_originalMax));
                }
                else
                {
                    value = value + ItemPropertiesInfo.GetStringPropertyByRange(m_properties[i].m_id, m_properties[i].m_min, m_properties[i].m_max);
                }
            }
            return value;
        }
		/// <summary>
		/// Returns null for a null list, an empty list (after logging) or a null enhanceinfo.
		/// Otherwise it returns one value per property, parallel to m_properties.
		/// </summary>
		public int[] GetArrayPropertiesBonus(EnhanceInfo enhanceinfo)
		{
			int[] value = null;
			if (m_properties == null) return value;
			if (m_properties.Length == 0)
			{
				Utils.LogError("item error: there's no properties");
			} 
			else 
			{
				if (enhanceinfo != null)
				{
					value = new int[m_properties.Length];
					for (int i = 0; i < m_properties.Length; ++i)
					{
                        // enhanceinfo.m_properties is indexed by property id, so it must be long
                        // enough for every id present.
                        value[i] = enhanceinfo.m_properties[m_properties[i].m_id] + m_properties[i].m_originalBonus;
                        value[i] -= m_properties[i].m_originalBonus;
					}
				}
			}

			
			return value;
		}



		/// <summary>
		/// Takes a per-type base index and steps 5 text entries per collection, with collection ids
		/// starting at 1. A SHIELD in collection 3 gives 31 + (3 - 1) * 5 = 41. An unlisted type
		/// keeps base 0.
		/// </summary>
		public string GetDescription()
		{
			int startindex = 0;
			switch (m_type)
			{
			case (int)commonDef.ITEM_TYPE.WEAPON:
				startindex = 28;
				break;
			case (int)commonDef.ITEM_TYPE.ARMOR:
				startindex = 29;
				break;
			case (int)commonDef.ITEM_TYPE.SHIELD:
				startindex = 31;
				break;
			case (int)commonDef.ITEM_TYPE.MISSLE:
				startindex = 30;
				break;
			case (int)commonDef.ITEM_TYPE.ENGINE:
				startindex = 27;
				break;				
			}
			
			startindex = startindex + (m_collection_id - 1) * 5;

			return TextResource.Instance.GetText(startindex);
		}
        /// <summary>
        /// Text is wrapped in bracketed colour tags closed by [-]. The map title, read at
        /// m_collection_id - 1, appears only when rare is below 4. Rare 0 or 1 names the normal box
        /// and higher values the epic box. So rare 2 gives map title, comma, epic box, and rare 4
        /// gives the epic box alone.
        /// </summary>
        public string GetStringLocation()
        {
            string desc = string.Empty;
            string mapString = TextResource.Instance.GetMapTitleText(m_collection_id - 1);
            string rareString = TextResource.Instance.GetText((int)commonDef.INVENTORY_RARE.TEXT_RARENORMALBOX);
            string epicString = TextResource.Instance.GetText((int)commonDef.INVENTORY_RARE.TEXT_EPICBOX);
            if (m_rare < 4)
            {
                desc = desc + "[acff19]" + mapString + "[-], ";
            }
            if (m_rare <= 1)
            {
                desc = desc + "[a5aff3]" + rareString + " Box[-]";
            }
            else
            {
                desc = desc + "[fad354]" + epicString + " Box[-]";
            }
            return desc;
        }
		/// <summary>
		/// Prints, one line each, every property's value and its original bonus plus the
		/// enhancement stored for its id. enhanceinfo and m_properties must both be non-null.
		/// Passing -1 as collection gives ARMOR the default label.
		/// </summary>
		public string GetPropertiesUpgradeString(EnhanceInfo enhanceinfo)
		{
			string value = string.Empty;
			
		
			if (m_properties.Length==0)
			{
				Utils.LogError("item error: there's no properties");
			}
			
			for (int i = 0; i < m_properties.Length; ++i)
			{
                float oldvalue= 0;
                float oldBonus= 0;
                float val = 0;
                // CRITICAL and ASPEED go through PlayerInfo.div10Only on raw integers. Other ids
                // go through PlayerInfo.correctValue applied to the summed raw bonus.
                if (m_properties[i].m_id == (int)commonDef.ITEM_PROPERTIES.CRITICAL ||
                    m_properties[i].m_id== (int)commonDef.ITEM_PROPERTIES.ASPEED)
                {
                    oldBonus = PlayerInfo.div10Only(enhanceinfo.m_properties[m_properties[i].m_id]+
                        m_properties[i].m_originalBonus);
                    oldvalue = PlayerInfo.div10Only(m_properties[i].m_originalValue);

                    val = PlayerInfo.div10Only(enhanceinfo.m_properties[m_properties[i].m_id]);
                }
                else
                {
                    oldBonus = PlayerInfo.correctValue(m_properties[i].m_id,
                        enhanceinfo.m_properties[m_properties[i].m_id] + m_properties[i].m_originalBonus);
                    oldvalue = m_properties[i].m_value;

                    val = PlayerInfo.correctValue(m_properties[i].m_id, enhanceinfo.m_properties[m_properties[i].m_id]);
                }
                value = value + ItemPropertiesInfo.GetStringProperty(m_properties[i].m_id, oldvalue, oldBonus, -1) + "\n";
			}

			return value;
		}


}
