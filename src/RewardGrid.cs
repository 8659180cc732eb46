/*
 * Shows a set of level-up rewards in a grid. Star and diamond amounts are summed into their single
 * views, while each item reward clones the ItemShortcut template under this object and draws it by
 * its fx rarity. With _showInfo, each clone also gets a built InventoryItem so its details can be
 * read later.
 */
using UnityEngine;

public class RewardGrid : MonoBehaviour {
	public GameObject ItemShortcut;
	public GameObject Stars;
	public GameObject Diamond;
	/// <summary>
	/// These sums are fields and UpdateLevelUpItem never resets them, so a second call adds to the
	/// first: two calls each giving 50 stars show 100.
	/// </summary>
	private int totalStars;
	private int totalExp;
	private UIGrid grid;
	
	void Start(){
		grid = this.gameObject.GetComponent<UIGrid>();
	}
	
	public void UpdateLevelUpItem(RewardLevelUpElem[] items, bool _showInfo = false){
		Stars.SetActive(false);
		Diamond.SetActive(false);
		ItemShortcut.SetActive(false);
		// A null array only hides the three views.
		for(int i=0; items!=null && i<items.Length;i++){
			switch(items[i].getType()){
			case 0:
				if(Stars != null){
					// Entries with zero or negative value are skipped and do not make their view
					// visible.
					if (items [i].getValue() > 0) {
						Stars.SetActive (true);
						UILabel txtStars = Stars.transform.FindChild ("BG/ItemGlow/ItemIcon/txt_stars").GetComponent<UILabel> () as UILabel;
						totalStars = totalStars + items [i].getValue ();
						txtStars.text = totalStars.ToString ();
					}
				}else{
					Utils.Log("<color=red>Error: Missing obj Stars</color>");
				}
				break;
			case 3:
				if(Diamond != null){
					if (items [i].getValue () > 0) {
						Diamond.SetActive (true);
						UILabel txtDiamond = Diamond.transform.FindChild ("BG/ItemGlow/ItemIcon/txt_diamond").GetComponent<UILabel> () as UILabel;
						totalExp = totalExp + items [i].getValue ();
						txtDiamond.text = totalExp.ToString ();
					}
				}else{
					Utils.Log("<color=red>Error: Missing obj Diamond</color>");
				}
				break;
			case 2:
				if(ItemShortcut != null){
					// The template itself is activated as well as cloned, so it stays active
					// beside the clones.
					ItemShortcut.SetActive(true);
					GameObject itemShortcutC = Instantiate(ItemShortcut,Vector3.zero, Quaternion.identity) as GameObject;
					itemShortcutC.transform.parent = this.transform;
					itemShortcutC.transform.localScale = new Vector3(1f,1f,1f);
					InventoryItemShortcut itemShortcut = itemShortcutC.GetComponent<InventoryItemShortcut>();
					if(GameCore.Instance.inventoryitemData == null){
						TextAsset res = GameInstance.bundleBinary.Load(DataConst.ID_TEXTASSET_INVENTORY_ITEM.NAME,typeof(TextAsset)) as TextAsset;
						GameCore.Instance.inventoryitemData = new InventoryItemData(res.bytes);
					}
					InventoryCoreItem data = GameCore.Instance.inventoryitemData.GetCoreItem(items[i].getValue());
					int prolength = 0;
					for(int j=0; j<items[i].getArrValues().Length; j++)
					{
						if(items[i].getArrValues()[j] != 0)
						{
							prolength++;
						}
					}
					int rare = items[i].getFx();
					itemShortcut.RefreshDisplay(data.m_sprite_name, rare, 1);
					// SetItem runs after RefreshDisplay, so the shown picture comes from the raw
					// values and the item is only stored.
					if(_showInfo){
						InventoryItem item = InventoryItem.CreateItem(data,rare);
						itemShortcut.SetItem(item);
					}
				}else{
					Utils.Log("<color=red>Error: Missing obj ItemShortcut</color>");
				}
				break;
			default:
				break;
			}
		}
	}
	
}
