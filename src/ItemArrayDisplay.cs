/*
 * Fills each slot with the item at the same index and shows the first item's details; Items needs
 * at least as many slots as items has entries.
 */
using UnityEngine;

public class ItemArrayDisplay : MonoBehaviour {
	public InventoryItemShortcut[] Items;
	public ShopItemInfo ItemInfo;
	public void Display(InventoryItem[] items){
		for(int i=0;i<items.Length;i++){
			Items[i].SetItem(items[i]);
			Items[i].RefreshDisplay();
		}
		
		if(ItemInfo!=null)
			ItemInfo.UpdateInfoItem(items[0]); 
	}
}
