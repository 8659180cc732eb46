/*
 * Loads per-collection visual effect records from a binary blob that uses the catalogue's
 * two-byte, high-first count header. Each record holds a collection id, body effect id, missile
 * name, main gun name, captain effect id and engine effect id. Both lookups return the first
 * record matching the collection id, or an empty string when none matches.
 */
using System.IO;

public class InventoryItemEffect
{
	public int m_collection_id;
	public int m_body_effect_id;
	public string m_missle_name;
	public string m_main_gun_name;
	public int m_captain_effect_id;
	public int m_engine_effect_id;

	public InventoryItemEffect(int collectionid, int bodyeffect, string misslename, string maingunname, int captaineffect, int engine)
	{
		m_collection_id = collectionid;
		m_body_effect_id = bodyeffect;
		m_missle_name = misslename;
		m_main_gun_name = maingunname;
		m_captain_effect_id = captaineffect;
		m_engine_effect_id = engine;
	}
}

public class InventoryItemEffectData
	{
		public InventoryItemEffect[] listItemEffects;

	public InventoryItemEffectData(byte[] data)
	{
		MemoryStream stream = new MemoryStream(data);
		BinaryReader reader = new BinaryReader(stream);
		int length = reader.ReadByte();
		// A 16-bit count, so a blob can hold at most 65535 records.
		length = ((length & 0xFF)<<8) | reader.ReadByte() & 0xFF;
		
		listItemEffects = new InventoryItemEffect[length];
		
		for (int i = 0; i < length; ++i)
		{
			int collectionid = Utils.ReadInt(reader);
			int bodyeffect = Utils.ReadInt(reader);
			string missle = reader.ReadString();
			string maingun = reader.ReadString();
			int captaineffect = Utils.ReadInt(reader);
			int engine = Utils.ReadInt(reader);

			listItemEffects[i] = new InventoryItemEffect(collectionid, bodyeffect, missle, maingun, captaineffect, engine);
		}
	}

	public string GetGunName(int collection_id)
	{
		for (int i = 0; i < listItemEffects.Length; ++i)
		{
			if(listItemEffects[i].m_collection_id == collection_id)
			{
				return listItemEffects[i].m_main_gun_name;
			}
		}
		return string.Empty;
	}
	public string GetMissleName(int collection_id)
	{
		for (int i = 0; i < listItemEffects.Length; ++i)
		{
			if(listItemEffects[i].m_collection_id == collection_id)
			{
				return listItemEffects[i].m_missle_name;
			}
		}
		return string.Empty;
	}
	}
