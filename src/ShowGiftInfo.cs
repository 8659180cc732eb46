/*
 * Fills a detail view for one gift reward each time the object is enabled. setData or
 * setDataFromInvite must store the reward before activation, because OnEnable reads it. OnEnable
 * draws the icon through DailyGift.UpdateItem, then fills the name, properties and description
 * labels according to the reward type.
 */
using UnityEngine;

public class ShowGiftInfo : MonoBehaviour {
	public GameObject Item;
	public GameObject Name;
	public GameObject Properties;
	public GameObject Description;
    public GiftRewardsElem reward;
    public void setData(GiftRewardsElem _item)
    {
        reward = _item;
    }
    /// <summary>
    /// Copies the type, value, fx and array values of the first reward element in the invite reward
    /// at _index into a new GiftRewardsElem.
    /// </summary>
    public void setDataFromInvite(int _index)
    {
        RewardLevelUpElem rEle = GameInstance.mainPlayerInfo.rewardInvite[_index].getRewardElem()[0];
        reward = new GiftRewardsElem(rEle.getType(), rEle.getValue(), rEle.getFx(), rEle.getArrValues());
    }
	// Use this for initialization
	void OnEnable ()
    {
        DailyGift.UpdateItem(ref Item, reward);
		// The labels are cleared first, so reward types that set only the name, or nothing, show
		// no text left from the previous reward.
		Name.GetComponent<UILabel>().text = string.Empty;
		Properties.GetComponent<UILabel>().text = string.Empty;
		Description.GetComponent<UILabel>().text = string.Empty;
        switch (reward.getType())
        {
            case GiftReward.mRewardType.LIFE:
                {
                    Name.GetComponent<UILabel>().text = TextResource.Instance.GetText(TextResource.idtext.LIFE);
                    break;
                }
            case GiftReward.mRewardType.COIN_FARM:
                {
                    Name.GetComponent<UILabel>().text = TextResource.Instance.GetText(TextResource.idtext.YOLO_COIN);
                    break;
                }
            case GiftReward.mRewardType.COIN_STAR:
                {
                    Name.GetComponent<UILabel>().text = TextResource.Instance.GetText(TextResource.idtext.STAR_COIN);
                    break;
                }
            case GiftReward.mRewardType.ITEM:
                {
                    // For an item reward, the value is a core item id. An InventoryItem built from
                    // it with the reward's array values supplies the texts, and the reward's fx
                    // picks the colour of the name and properties.
                    ItemPropertiesColor pColor = transform.GetComponent<ItemPropertiesColor>();
                    InventoryCoreItem bItem = GameCore.Instance.inventoryitemData.GetCoreItem(reward.getValue());
                    InventoryItem inventoryItem = (InventoryItem)InventoryItem.CreateItem(-1, bItem.m_id, bItem.m_type, reward.getArrValues());
                    Name.GetComponent<UILabel>().text = inventoryItem.m_name;
                    // Color Item
                    Name.GetComponent<UILabel>().color = pColor.GetPropertiesColor(reward.getFx());
                    // Properties
                    Properties.GetComponent<UILabel>().text = inventoryItem.GetPropertiesString();
                    Properties.GetComponent<UILabel>().color = pColor.GetPropertiesColor(reward.getFx());
                    // Description
                    Description.GetComponent<UILabel>().text = inventoryItem.GetDescription();
                    break;
                }
            default: break;
        }
	}
}
