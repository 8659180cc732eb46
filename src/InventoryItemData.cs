/*
 * Loads the item catalogue from a binary blob and answers lookups on it. The blob starts with a
 * two-byte record count, high byte first. Each record then holds an id, a BinaryReader
 * length-prefixed name, a type, a sprite name and a collection id, with the ints read through
 * Utils.ReadInt.
 */
using System.IO;

public class InventoryCoreItem
	{
		public int m_id;
		public string m_name;
		public int m_type;
		public string m_sprite_name;
		public int m_collection_id;
		
		public InventoryCoreItem(int id, int type, string name, string gfx, int collection)
		{
			m_id = id;
			m_name = name;
			m_type = type;
			m_sprite_name = gfx;
			m_collection_id = collection;
		}
	}
	
	public class InventoryItemData
	{
		
		public InventoryCoreItem[] listItem;
		
		public InventoryItemData(byte[] _data)
		{
			MemoryStream stream = new MemoryStream(_data);
			BinaryReader reader = new BinaryReader(stream);
			int length = reader.ReadByte();
			// High byte first, so bytes 0x01 0x2C give 300.
			length = ((length & 0xFF)<<8) | reader.ReadByte() & 0xFF;

			listItem = new InventoryCoreItem[length];
			
			for (int i = 0; i < length; ++i)
			{
			int itemid = Utils.ReadInt(reader);
			string itemname = reader.ReadString();
			int itemtype = Utils.ReadInt(reader);
			string itemgfx = reader.ReadString();
			int itemCollection = Utils.ReadInt(reader);		
				listItem[i] = new InventoryCoreItem(itemid, itemtype, itemname, itemgfx, itemCollection);
			}
		}
		
		/// <summary>
		/// Linear scan that returns the first match, or null when none matches.
		/// </summary>
		public InventoryCoreItem GetCoreItem(int itemid)
		{
			for (int i = 0; i < listItem.Length; ++i)
			{
				if (listItem[i].m_id == itemid)
				{
					return listItem[i];
				}
			}
			return null;
		}
		/// <summary>
		/// Returns a fixed array of 5 filled in catalogue order. Slots past the matches found stay
		/// null, and matches beyond five are ignored. GetCollectionItemByType works the same way
		/// with 9 slots keyed on type.
		/// </summary>
		public InventoryCoreItem[] GetCollectionItem(int collectionid)
		{
			InventoryCoreItem[] itemList = new InventoryCoreItem[5];
			int pos=0;
			for (int i = 0; i < listItem.Length; ++i)
			{
				if (listItem[i].m_collection_id == collectionid)
				{
					itemList[pos]=listItem[i];
					pos++;
					if(pos==5)
						break;
				}
			}
		
			return itemList;
		}
		public InventoryCoreItem[] GetCollectionItemByType(int type)
		{
			InventoryCoreItem[] itemList = new InventoryCoreItem[9];
			int pos=0;
			for (int i = 0; i < listItem.Length; ++i)
			{
				if (listItem[i].m_type == type)
				{
					itemList[pos]=listItem[i];
					pos++;
					if(pos==9)
						break;
				}
			}
		
			return itemList;
		}
	}
