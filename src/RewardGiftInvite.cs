/*
 * Displays one tier of the friend-invite rewards. UpdateReward compares the player's total invited
 * count with the tier's friend requirement and shows the tier as reached or dimmed.
 * UpdateLevelUpItem labels the tier with its friend count and shows at most one of three reward
 * views, stars, diamonds or an item, chosen by the reward type.
 */
using UnityEngine;

public class RewardGiftInvite : MonoBehaviour {
	
	public GameObject ItemShortcut;
	public GameObject Stars;
	public GameObject Diamond;
	
	public UILabel txtNum;
	int index = 0;
	public UISprite bg;
	public GameObject check;
	
	/// <summary>
	/// Tests bit flag+1 of the player's invite flags; for example flag 0 tests the bit with value
	/// 2.
	/// </summary>
	private bool isFlagInvite(int flag){
		int value = GameInstance.mainPlayerInfo.inviteFriendsFlag;
		return ((value & (1 << (flag+1))) != 0);
	}
	
	public void UpdateReward(int _index){
		index = _index;
		int num = GameCore.Instance.invFriendsConst.cells[_index].numFriends;
		int realcount = GameInstance.mainPlayerInfo.friendsFBInviteTotal;
		// Example: with a requirement of 5 and 3 invited, the background is grayed to 0.6 and the
		// check mark hidden; at 5 or more it is white and checked.
		if(realcount>=num){
			bg.color = new Color(1,1,1);
			check.SetActive(true);
		}else{
			bg.color = new Color(0.6f,0.6f,0.6f);
			check.SetActive(false);
		}
	}
	
	public void UpdateLevelUpItem(RewardLevelUpElem items, int _index){
		Utils.PingLog("Update Item: Type = " + items.getType() + " Index = " + _index);
		// A negative index leaves the friend-count label unchanged.
		if(_index >= 0){
			txtNum.text = GameCore.Instance.invFriendsConst.cells[_index].numFriends + " Friends";
		}
		
		Stars.SetActive(false);
		Diamond.SetActive(false);
		ItemShortcut.SetActive(false);
		// Type 0 shows stars, 3 diamonds and 2 an item; any other type leaves all three hidden.
		switch(items.getType()){
		case 0:
			if(Stars != null){
				Stars.SetActive(true);
				
				UILabel txtStars = Stars.transform.FindChild("BG/ItemGlow/ItemIcon/txt_stars").GetComponent<UILabel>() as UILabel;
				
				int star = items.getValue();
				txtStars.text = "x" + star.ToString();
			}
			break;
		case 3:
		if (Diamond != null) {
		   		Diamond.SetActive(true);
				
				UILabel txtDiamond = Diamond.transform.FindChild("BG/ItemGlow/ItemIcon/txt_diamond").GetComponent<UILabel>() as UILabel;
				
				int diamond = items.getValue();
				txtDiamond.text = "x" + diamond.ToString();
			}
			break;
		case 2:
			if(ItemShortcut != null){
				InventoryItemShortcut itemShortcut = ItemShortcut.GetComponent<InventoryItemShortcut>();
				// The item table is loaded from the bundle on first use and cached on GameCore for
				// later calls.
				if(GameCore.Instance.inventoryitemData == null){
					TextAsset res = GameInstance.bundleBinary.Load(DataConst.ID_TEXTASSET_INVENTORY_ITEM.NAME,typeof(TextAsset)) as TextAsset;
					GameCore.Instance.inventoryitemData = new InventoryItemData(res.bytes);
				}
				InventoryCoreItem data = GameCore.Instance.inventoryitemData.GetCoreItem(items.getValue());
				int prolength = 0;
				for(int j=0; j<items.getArrValues().Length; j++)
				{
					if(items.getArrValues()[j] != 0)
					{
						prolength++;
					}
				}
				// The reward's fx value serves as the rarity, and the level is always shown as 1.
				int rare = items.getFx();
				itemShortcut.RefreshDisplay(data.m_sprite_name, rare, 1);
				ItemShortcut.SetActive(true);
			}else{
				Utils.Log("<color=red>Error: Missing obj ItemShortcut</color>");
			}
			break;
		default:
			break;
		}
	}
}
