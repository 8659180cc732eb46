/*
 * Decodes a list of inventory items, with the count at index 0 and each item's binary after it,
 * then searches or reorders them. A decode failure keeps the previous Items, and a count of 0
 * leaves Items null, which the lookups and the sort both accept.
 */
using UnityEngine;

public class ItemStock
{
	public InventoryItem[] Items;
	public ItemStock()
	{

	}

	public void LoadData(byte[] bin)
	{
		FBDecode de = new FBDecode();
		if(!de.decode(bin))
		{
			Utils.LogError("stock can't decode data");
			return;
		}

		int count = de.getInt(0);
		Items = null;
		if(count == 0) return;
		Items = new InventoryItem[count];
		for(int i = 0; i<count;i++)
		{
			Items[i] = InventoryItem.CreateItem(de.getBinary(1+i));
		}			
	}

	public InventoryItem GetItem(int id)
	{
		// Matches the instance id m_id and logs a miss; GetItemByIDItem below matches item id and
		// rarity and returns null silently.
		for(int i = 0 ; Items != null && i < Items.Length; i++)
		{
			if(Items[i].m_id == id)
			{
				return Items[i];
			}
		}
		Utils.LogError("Get item in stock error");
		return null;
	}

	public InventoryItem GetItemByIDItem(int id, int rare)
	{
		for(int i = 0 ; Items != null && i < Items.Length; i++)
		{
			if(Items[i].m_item_id == id && Items[i].m_rare == rare)
			{
				return Items[i];
			}
		}
		return null;
	}

	public void SortItem()
	{
		if(Items == null) return;
		// Within each m_type, items are swapped so the one with the larger first-property value
		// plus bonus comes first; items of other types keep their slots.
		for(int i = 0; i < Items.Length-1; i++)
		{
			for(int j = i +1; j < Items.Length; j++)
			{
				if(Items[i].m_type == Items[j].m_type)
				{
					float val1 = Items[i].m_properties[0].m_value + Items[i].m_properties[0].m_bonus;
					float val2 = Items[j].m_properties[0].m_value + Items[j].m_properties[0].m_bonus;
					if(val1 < val2)
					{
						InventoryItem item = Items[i];
						Items[i] = Items[j];
						Items[j] = item;
					}
				}
			}
		}
	}
}
