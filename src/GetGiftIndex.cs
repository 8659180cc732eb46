/*
 * Shows the item just received, GameInstance.mainPlayerInfo.newItem, in a GetGiftBox, and shows
 * its name and properties in labels colored by rarity. SetUpButtonID tags the next button with the
 * NEXT id.
 */
using UnityEngine;

public class GetGiftIndex: MonoBehaviour {
	
	public UIButton btnNext;
	
	public GameObject item;
	
	public UILabel nameItem;
	public UILabel infoItem;
	
    #region SETUP ID
    public void SetUpButtonID()
    {
        setMenuButtonId(btnNext, MenuDef.BUTTONID.NEXT);
    }
	
	private void setMenuButtonId(UIButton obj, MenuDef.BUTTONID id)
	{
		MenuButtonID buttonID;
		int checkID = (int)id;
		buttonID = obj.GetComponent<MenuButtonID>();
		buttonID.setButtonId(checkID);
	}
    #endregion

    public void HideObj(bool value, GameObject obj)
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
	
	public void UpdateGetGiftItem()
	{
		// A missing item object is logged. A missing GetGiftBox is not logged, and the box is left
		// as it was. The labels are filled in either case.
		if(item){
			GetGiftBox itemShortCut = item.GetComponent<GetGiftBox>();
			if(itemShortCut){
				// The box is first given the new item, then redrawn and labelled.
				itemShortCut.SetItem(GameInstance.mainPlayerInfo.newItem, false);
			    itemShortCut.RefreshDisplay();
                itemShortCut.SetLabelItem();
			}
		}
		else
		{
			Utils.Log("<color=red>Error: UpdateGetGiftItem null itemShortCut</color>");
		}
		
		nameItem.text = GameInstance.mainPlayerInfo.newItem.m_name;
		nameItem.gameObject.GetComponent<ItemPropertiesColor>().UpdatePropertiesColor(GameInstance.mainPlayerInfo.newItem.m_rare);
		
		infoItem.text = GameInstance.mainPlayerInfo.newItem.GetPropertiesString();
		infoItem.gameObject.GetComponent<ItemPropertiesColor>().UpdatePropertiesColor(GameInstance.mainPlayerInfo.newItem.m_rare);
	}
}
