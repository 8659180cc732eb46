/*
 * Shows the reward revealed by one pick and flies it to the mail target. OnEnable reads
 * dailyGiftsUserGot at index countOpen, records currentPos as the slot picked, advances countOpen
 * and saves. DropItem later reads index countOpen - 1 to get the same reward, so it has to run
 * after OnEnable.
 */
using UnityEngine;

public class DailyGiftScratchIndex : MonoBehaviour 
{
	public GameObject Item;
	public GameObject BtnCollect;
	
	public GameObject DropTarget_Mail;
	public GameObject DropTarget_Star;
	public GameObject DropTarget_Diamond;
	public GameObject DropTarget_Staminar;
	public GameObject DropTarget_Exp;
	public GameObject DropTarget_Item;
	
	public GameObject DropStarTemplate;
	public GameObject DropDiamondTemplate;
	public GameObject DropStaminarTemplate;
	public GameObject DropExpTemplate;
	public GameObject DropItemTemplate;
	
	/// <summary>
	/// Reset on each enable so that each reveal can spawn at most one drop.
	/// </summary>
	private bool ReceivedGift = false;
	
	void OnEnable()
	{
		GiftRewardsElem[] giftReward = GameInstance.dailyGift.gifts.getRewardElem();
		
		GiftRewardsElem userGot = giftReward[GameInstance.dailyGift.dailyGiftsUserGot[(GameInstance.dailyGift.countOpen)]];
		DailyGift.UpdateItem(ref Item, userGot);
		// Post-increment: the pick is stored at the old count, then the count advances. For
		// example, countOpen 2 stores giftPosSelect[2] and leaves countOpen at 3.
		GameInstance.dailyGift.giftPosSelect[GameInstance.dailyGift.countOpen++] = GameInstance.dailyGift.currentPos;
		// Saving right after the increment keeps the stored progress in step with the pick just
		// made.
		GameLoop.instance.SaveDailyGiftInfo();
		ReceivedGift = false;
	}
	
	public void SetUpButtonID()
	{
		setMenuButtonId(BtnCollect, MenuDef.BUTTONID.NEXT);
	}
	
	private void setMenuButtonId(GameObject obj, MenuDef.BUTTONID id)
	{
		MenuButtonID buttonID;
		int checkID = (int)id;
		
		buttonID = obj.GetComponent<MenuButtonID>();
		buttonID.setButtonId(checkID);
	}
	
    public  void HideObj(bool value, GameObject obj)
    {
        if (obj != null && value != obj.activeSelf)
        {
            obj.SetActive(value);
        }
    }
	

	
    private void HideMulObj(bool value, params GameObject[] obj)
    {
        for (int i = 0; i < obj.Length; ++i)
        {
            if ((obj[i] != null) && (obj[i].activeSelf != value))
            {
                obj[i].SetActive(value);
            }
        }
    }
	
	public void DropItem()
	{
		// Repeat calls after the first do nothing until the panel is enabled again.
		if (!ReceivedGift)
		{
			ReceivedGift = true;
			GiftRewardsElem[] giftReward = GameInstance.dailyGift.gifts.getRewardElem();
			// countOpen was already advanced in OnEnable, so minus one gives back the reward being
			// shown.
			GiftRewardsElem userGot = giftReward[GameInstance.dailyGift.dailyGiftsUserGot[(GameInstance.dailyGift.countOpen-1)]];
			
			GameObject obj = null;
			InboxDropItem drop = null;
			// Every case flies to DropTarget_Mail; only the template differs. A type with no case
			// spawns nothing.
			switch((GiftTypeEnum)userGot.getType())
			{
				case GiftTypeEnum.SCORE:
					// The template is instantiated under MenuMng.Instance.DropItem and placed on
					// the revealed item before it starts flying.
					obj = NGUITools.AddChild(MenuMng.Instance.DropItem, DropStarTemplate);
					obj.transform.position = Item.transform.position;
					
					drop = obj.GetComponent<InboxDropItem>();
					drop.SetTarget(DropTarget_Mail.transform.position);
					drop.SetData(userGot);
					break;
				case GiftTypeEnum.DIAMOND:
					obj = NGUITools.AddChild(MenuMng.Instance.DropItem, DropDiamondTemplate);
					obj.transform.position = Item.transform.position;
					
					drop = obj.GetComponent<InboxDropItem>();
					drop.SetTarget(DropTarget_Mail.transform.position);
					drop.SetData(userGot);
					break;
				case GiftTypeEnum.STARMINA:
					obj = NGUITools.AddChild(MenuMng.Instance.DropItem, DropStaminarTemplate);
					obj.transform.position = Item.transform.position;
					
					drop = obj.GetComponent<InboxDropItem>();
					drop.SetTarget(DropTarget_Mail.transform.position);
					drop.SetData(userGot);
					break;
				case GiftTypeEnum.EXP:
					obj = NGUITools.AddChild(MenuMng.Instance.DropItem, DropExpTemplate);
					obj.transform.position = Item.transform.position;
					
					drop = obj.GetComponent<InboxDropItem>();
					drop.SetTarget(DropTarget_Mail.transform.position);
					drop.SetData(userGot);
					break;
				case GiftTypeEnum.ITEM:
					obj = NGUITools.AddChild(MenuMng.Instance.DropItem, DropItemTemplate);
					obj.transform.position = Item.transform.position;
					
					drop = obj.GetComponent<InboxDropItem>();
					drop.SetTarget(DropTarget_Mail.transform.position);
					drop.SetData(userGot);
					break;
			}
		}
	}
}
