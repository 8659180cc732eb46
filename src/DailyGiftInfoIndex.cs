/*
 * Fills a reward detail panel from one of two sources: a GiftRewardsElem (a daily gift or an
 * invite reward) or an InventoryItem. The set methods only store the source, and OnEnable does all
 * the drawing, so a set method has to be called before the panel is enabled. A non-null reward
 * takes priority. setDataFromItem clears reward so that the inventory branch runs, and the other
 * setters clear itemInventory.
 */
using UnityEngine;

public class DailyGiftInfoIndex : MonoBehaviour 
{
	public GameObject Item;
	public GameObject Name;
	public GameObject Properties;
	public GameObject Description;
	public GiftRewardsElem reward = null;
	public InventoryItem itemInventory = null;
	
	
	public void setData(GiftRewardsElem _item)
	{
		reward = _item;
	}
	public void setDataFromItem(InventoryItem _item)
	{
		itemInventory = _item;
		reward = null;
	}
	public void setDataFromInvite(int _index)
	{
		itemInventory = null;		
		RewardLevelUpElem rw_Temp = GameInstance.mainPlayerInfo.rewardInvite[_index].getRewardElem()[0];
		// Only the first element of the invite reward is used, copied into a GiftRewardsElem so it
		// takes the same display path as daily gifts.
		reward = new GiftRewardsElem(rw_Temp.getType(), rw_Temp.getValue(), rw_Temp.getFx(), rw_Temp.getArrValues());
	}	
	public void setDataFromDailyGift(int _index)
	{
		itemInventory = null;		
		GiftRewardsElem[] rewardElem = GameInstance.dailyGift.gifts.getRewardElem();
		// Uses the same slot-to-reward mapping as the board, so _index is a board slot, not a
		// reward index.
		reward = rewardElem[(int)GameInstance.dailyGift.giftPosRandom[_index]];
	}	
	void OnEnable()
	{
		if (reward != null)
		{
			DailyGift.UpdateItem(ref Item, reward);
			// Labels are cleared first, so the SCORE, DIAMOND and STARMINA types end up showing
			// only a name. Any type without a case shows blank labels.
			Name.GetComponent<UILabel>().text = string.Empty;
			Properties.GetComponent<UILabel>().text = string.Empty;
			Description.GetComponent<UILabel>().text = string.Empty;

			switch((GiftTypeEnum)reward.getType())
			{
			case GiftTypeEnum.SCORE:
				Name.GetComponent<UILabel>().text = TextResource.Instance.GetText(228);
				break;			
			case GiftTypeEnum.DIAMOND:
				Name.GetComponent<UILabel>().text = TextResource.Instance.GetText(229);
				break;			
			case GiftTypeEnum.STARMINA:
				Name.GetComponent<UILabel>().text = TextResource.Instance.GetText(227);
				break;
			case GiftTypeEnum.ITEM:
				ItemPropertiesColor propertiesColor = transform.GetComponent<ItemPropertiesColor>();
				InventoryCoreItem itemCore = GameCore.Instance.inventoryitemData.GetCoreItem(reward.getValue());
				// A throwaway item with id -1 is built from the core data and the reward's value
				// array, only to read its name, properties and description.
				InventoryItem itemInven = InventoryItem.CreateItem(-1, itemCore.m_id, itemCore.m_type, reward.getArrValues());


				Name.GetComponent<UILabel>().text = itemInven.m_name;
				Name.GetComponent<UILabel>().color = propertiesColor.GetPropertiesColor(reward.getFx());
				Properties.GetComponent<UILabel>().text = itemInven.GetPropertiesString();
				Properties.GetComponent<UILabel>().color = propertiesColor.GetPropertiesColor(reward.getFx());
				Description.GetComponent<UILabel>().text = itemInven.GetDescription();
				break;	
			}
		}
		else
		{
			UpdateItem(itemInventory);
			ItemPropertiesColor color = transform.GetComponent<ItemPropertiesColor>();
			Name.GetComponent<UILabel>().text = itemInventory.m_name;
			Name.GetComponent<UILabel>().color = color.GetPropertiesColor(itemInventory.m_rare);
			// Items with no fixed property text fall back to the property range for their
			// collection, type and rarity.
			if (itemInventory.GetPropertiesString() != string.Empty)
            {
                Properties.GetComponent<UILabel>().text = itemInventory.GetPropertiesString();
            }

            else
            {
                Properties.GetComponent<UILabel>().text = MenuResource.Instance.PropetyInfoData.getPropertyRangeString(itemInventory.m_collection_id, itemInventory.m_type, itemInventory.m_rare);
            }
			
			Properties.GetComponent<UILabel>().color = color.GetPropertiesColor(itemInventory.m_rare);
			Description.GetComponent<UILabel>().text = itemInventory.GetDescription();
		}
	}
	
	private void UpdateItem(InventoryItem reward)
	{
		UISprite background = Item.transform.FindChild("BG").GetComponent<UISprite>();
		UISprite spriteItemReward = Item.transform.FindChild("BG/ItemGlow/ItemIcon").GetComponent<UISprite>();
		UILabel lblAmount = Item.transform.FindChild("BG/ItemGlow/ItemIcon/Amount").GetComponent<UILabel>();
		
		// A rarity outside the five listed cases leaves the background sprite unchanged.
		switch (reward.m_rare)
		{
		case (int)(EquipmentRareEnum.COMPONENT): background.spriteName = "BG_Rare01"; break;
		case (int)(EquipmentRareEnum.POD): background.spriteName = "BG_Rare02"; break;
		case (int)(EquipmentRareEnum.GIRL_FRIEND): background.spriteName = "BG_Rare03"; break;
		case (int)(EquipmentRareEnum.WIFE): background.spriteName = "BG_Rare04"; break;
		case (int)(EquipmentRareEnum.UNIT): background.spriteName = "BG_Rare05"; break;
		}
		
		spriteItemReward.spriteName = reward.m_sprite_name;
		
		spriteItemReward.width = 100;
		spriteItemReward.height = 100;
		
		// A level of zero or below is shown as 1; for example, m_level 0 displays as Lv.1/12.
		if (reward.m_level <= 0)
			lblAmount.text = "Lv."+ 1 +"/12";
		else
			lblAmount.text = "Lv."+ reward.m_level +"/12";
	}	
	
	public void SetUpButtonID()
	{
	}
	
	private void setMenuButtonId(GameObject obj, MenuDef.BUTTONID id)
	{
		MenuButtonID buttonID;
		int checkID = (int)id;
		buttonID = obj.GetComponent<MenuButtonID>();
		buttonID.setButtonId(checkID);
	}
}
