/*
 * Writes an item's name and property text into two labels, colored by rarity with NGUI color tags;
 * UpdateInfo takes the item from the shortcut the scroll manager currently shows.
 */
using UnityEngine;

public class ShopItemInfo : MonoBehaviour {
	public UILabel txt_name;
	public UILabel txt_pro;
	public UIScrollManager scrollmng;
	
	
	public void UpdateInfo(){
		if(scrollmng==null)
			return;
		UIScrollElement elem = scrollmng.GetCurrentDisplay();
        InventoryItem item = elem.gameObject.GetComponent<InventoryItemShortcut> ().GetItem ();
		if(item!=null)
			UpdateInfoItem(item);
	}
	public void UpdateInfoItem(InventoryItem item){
		if(item==null)
			return;
		
			string color;
			switch(item.m_rare){
				case 0: color = "[FFFFFF]";        	break;//white
				case 1: color = "[4994FF]";        	break;//blue
				case 2: color = "[7AFE04]";        	break;//green
				case 3: color = "[FEAF00]";        	break;//yellow
				case 4: color = "[FC0A0A]";        	break;//red
				default:color = "[FFFFFF]";        	break;//white
			}

			// The color tag opens the text and "[-]" closes it; rarities outside 0 to 4 are white.
			txt_name.text =  color + item.m_name+"[-]";
			txt_pro.text = color + item.GetPropertiesString() + "[-]";
	}
}
