/*
 * Shows one inventory slot: background sprite, glow color, icon, level, name, rarity and property
 * labels, a count, and new and highlight markers. It draws either from its stored InventoryItem or
 * from raw values passed to the RefreshDisplay overloads, picking the background by rarity through
 * the GetBGSprite helpers. SetItem with effect on starts a two-second spin in Update that redraws
 * the display partway through. Clicking clears the new mark and hands the item to the menu
 * manager, unless the tutorial holds input.
 */
using UnityEngine;

public class InventoryItemShortcut : MonoBehaviour {
	
	public GameObject 	m_background;
	public GameObject 	m_backgroundGlow;
	public GameObject 	m_icon;
	public GameObject 	m_level;
	public GameObject 	m_name;
	public GameObject 	m_count;
	public GameObject 	m_propery;
	public GameObject 	m_rare;
	public GameObject	m_HL;
	public GameObject 	m_new;
	
	private InventoryItem			m_item;
	/// <summary>
	/// Keeps the id of the last non-null item set; SetItem with null does not clear it.
	/// </summary>
	[HideInInspector]
	public int						m_itemid;
	
	public const string SHORTCUT_BG_1			= "BG_Rare01";
	public const string SHORTCUT_BG_2			= "BG_Rare02";
	public const string SHORTCUT_BG_3			= "BG_Rare03";
	public const string SHORTCUT_BG_4			= "BG_Rare04";
	public const string SHORTCUT_BG_5			= "BG_Rare05";
	
	public const string SHORTCUT_ICON_STAR		= "item-star-icon-pur";
	public const string SHORTCUT_ICON_CAT		= "item-cat-icon-pur";
	public const string SHORTCUT_ICON_FOOD		= "item-food-icon-pur";
	public const string SHORTCUT_ICON_DIAMON	= "item-diamond-icon-pur";
	public const string SHORTCUT_ICON_EXP		= "item-exp-icon-pur";
	public const string SHORTCUT_ICON_ENGINE	= "item-enegry-icon-pur";

	/// <summary>
	/// Glow tints indexed by rarity, chosen in GetBGGlow.
	/// </summary>
	private Color C_NORMAL	=  new Color(1.0f, 1.0f, 1.0f);
	private Color C_UNCOMMON	= new Color(0.604f, 0.976f, 1.0f);
	private Color C_RARE		= new Color(0.858f, 1.0f, 0.604f);
	private Color C_EPIC		= new Color(0.988f, 1.0f, 0.498f);
	private Color C_LEGENDARY	= new Color(1.0f, 0.976f, 0.682f);
	private Color C_MYTHICAL	= new Color(0.984f, 0.682f, 1.0f);

	/// <summary>
	/// State of the spin effect: changeeffect turns it on, effecttime is its length in seconds,
	/// timeactiveeffect its start time and bgdepth the sprite depth to restore.
	/// </summary>
	private bool changeeffect;
	private float effecttime = 2f;
	private float timeactiveeffect;
	private int bgdepth;
	
	/// <summary>
	/// The item is stored even when null, so IsAvailable then reports false; the effect start is
	/// recorded only when effect is true, and passing false does not stop a spin already running.
	/// </summary>
	public void SetItem(InventoryItem item, bool effect = false){
		m_item = item;
		if(m_item!=null)
			m_itemid = m_item.m_id;
		
		if(effect){
			changeeffect 	= effect;
			bgdepth			= gameObject.GetComponent<UISprite>().depth;
			timeactiveeffect = Time.time;
		}
	}
	
	void Update(){
		if(changeeffect)
			UpdateChangeItemEffect();
	}
	
	/// <summary>
	/// Spins 180 degrees per second. Example with start at 10 s and effecttime 2: between 10.5 and
	/// 11.5 s the depth is bgdepth times 10 and the display is redrawn each frame, after 11.5 s the
	/// depth goes back, and after 12 s the rotation resets and the effect ends, about one full turn
	/// in all.
	/// </summary>
	void UpdateChangeItemEffect(){
		gameObject.transform.Rotate(0,Time.deltaTime*180,0);
		if(Time.time > timeactiveeffect+0.25f*effecttime && Time.time < timeactiveeffect+0.75f*effecttime){
			gameObject.GetComponent<UISprite>().depth = bgdepth * 10;
			RefreshDisplay();
		}
		if(Time.time > timeactiveeffect+0.75f*effecttime)
			gameObject.GetComponent<UISprite>().depth = bgdepth;
		if(Time.time > timeactiveeffect+effecttime){
			gameObject.transform.rotation = Quaternion.identity;
			changeeffect = false;
		}
	}
	
	public InventoryItem GetItem(){
		return m_item;
	}
	
	public bool IsAvailable(){
		if (m_item == null) return false;
		return true;
	}
	
	/// <summary>
	/// No stored item counts as not in use.
	/// </summary>
	public bool IsInUsed(){
		if (m_item != null)
		{
			return m_item.m_isused;
		}
		return false;
	}
	/// <summary>
	/// Needs a stored item; unlike IsInUsed it does not check for null.
	/// </summary>
	public void UnUsedItem(){
		m_item.m_isused = false;
	}
	
	
	/// <summary>
	/// Needs a stored item, since the icon, level and label values read m_item directly; each
	/// optional child object is skipped when unassigned.
	/// </summary>
	public void RefreshDisplay(){
		UISprite bg = m_background.GetComponent<UISprite>();
		UISprite bgglow = m_backgroundGlow.GetComponent<UISprite>();
		UISprite icon = m_icon.GetComponent<UISprite>();
		if (bg){
			bg.spriteName 	= GetBGSprite();
		}
		if (bgglow){
			bgglow.color 	= GetBGGlow();
		}
		if (icon){
			icon.spriteName = m_item.m_sprite_name;
		}
		if (m_level!=null)
		{
			UILabel level = m_level.GetComponent<UILabel>();
			if(level){ 
				level.text = "Lv." + m_item.m_level + "/12";
			}
		}
		
		// The rarity label takes its tint from the ItemPropertiesColor on the name object; if the
		// name object has none, itemcolor becomes null and the rarity label keeps its color.
		ItemPropertiesColor itemcolor = new ItemPropertiesColor();
		if (m_name!=null)
		{
			UILabel name = m_name.GetComponent<UILabel>();
			if(name){ 
				name.text =  m_item.m_name;
			}
			itemcolor = m_name.GetComponent<ItemPropertiesColor>();
			if(itemcolor){
				name.color = itemcolor.GetPropertiesColor(m_item.m_rare);
			}
		}
		
		if (m_rare!=null)
		{
			UILabel rare = m_rare.GetComponent<UILabel>();
			if(rare){ 
				rare.text = InventoryItem.GetRareString(m_item.m_rare);
			}
			if(itemcolor!=null){
				rare.color = itemcolor.GetPropertiesColor(m_item.m_rare);
			}
		}
		
		if (m_propery!=null)
		{
			UILabel propery = m_propery.GetComponent<UILabel>();
			if(propery){
				propery.text = m_item.GetPropertiesString();
			}
		}
		// The new marker follows the player's new-item list and is left untouched when no item is
		// stored.
		if(m_new && m_item !=null){
			bool isnew = GameInstance.mainPlayerInfo.InNewItem (m_item);
			m_new.SetActive(isnew);
		}
	}
	
	/// <summary>
	/// Draws a preview without a stored item: difflevel picks the background and name color, and
	/// the name shows the rarity string plus " ITEM"; glow, rarity and property labels keep their
	/// values.
	/// </summary>
	public void RefreshDisplay(string displayname, int difflevel, int level){
		UISprite bg = m_background.GetComponent<UISprite>();
		UISprite icon = m_icon.GetComponent<UISprite>();
		if (bg){
			bg.spriteName 	= GetBGSpriteByRare(difflevel);
		}
		if (icon){
			icon.spriteName = displayname;
		}
		if (m_level!=null)
		{
			UILabel c_level = m_level.GetComponent<UILabel>();
			if(c_level){ 
				c_level.text = "Lv."+level + "/12";
			}
		}
		
		if (m_name!=null)
		{
			UILabel name = m_name.GetComponent<UILabel>();
			if(name){ 
				name.text =  InventoryItem.GetRareString(difflevel) + " ITEM";
			}
			ItemPropertiesColor itemcolor = m_name.GetComponent<ItemPropertiesColor>();
			if(itemcolor){
				name.color = itemcolor.GetPropertiesColor(difflevel);
			}
		}
	}
	
	/// <summary>
	/// Like the preview overload, but with caller-given name and property text; here the rarity
	/// string with " ITEM" goes to the rarity label instead of the name.
	/// </summary>
	public void RefreshDisplay(string displayname, int rare, int level, string name, string property){
		UISprite bg = m_background.GetComponent<UISprite>();
		UISprite icon = m_icon.GetComponent<UISprite>();
		if (bg){
			bg.spriteName 	= GetBGSpriteByRare(rare);
		}
		if (icon){
			icon.spriteName = displayname;
		}
		if (m_level!=null)
		{
			UILabel c_level = m_level.GetComponent<UILabel>();
			if(c_level){ 
				c_level.text = "Lv."+level + "/12";
			}
		}
		
		ItemPropertiesColor itemcolor = new ItemPropertiesColor();
		if (m_name!=null)
		{
			UILabel c_name = m_name.GetComponent<UILabel>();
			if(c_name){ 
				c_name.text =  name;
			}
			itemcolor = m_name.GetComponent<ItemPropertiesColor>();
			if(itemcolor){
				c_name.color = itemcolor.GetPropertiesColor(rare);
			}
		}
		
		if (m_rare!=null)
		{
			UILabel c_rare = m_rare.GetComponent<UILabel>();
			if(c_rare){ 
				c_rare.text =  InventoryItem.GetRareString(rare) + " ITEM";
			}
			if(itemcolor!=null){
				c_rare.color = itemcolor.GetPropertiesColor(rare);
			}
		}
		
		if (m_propery!=null)
		{
			UILabel propery = m_propery.GetComponent<UILabel>();
			if(propery){
				propery.text = property;
			}
		}
	}
	
	/// <summary>
	/// For non-item rewards: a fixed BG_Rare02 background, an icon by type, level and name cleared,
	/// and the count shown.
	/// </summary>
	public void RefreshDisplayOtherItem(int _type, int _count){
		UISprite bg = m_background.GetComponent<UISprite>();
		UISprite icon = m_icon.GetComponent<UISprite>();
		if (bg){
			bg.spriteName 	= SHORTCUT_BG_2;
		}
		if (icon){
			icon.spriteName = GetDisplayNameOtherItem(_type);
		}
		if (m_level!=null)
		{
			UILabel c_level = m_level.GetComponent<UILabel>();
			if(c_level){ 
				c_level.text = string.Empty;
			}
		}
		if (m_name!=null)
		{
			UILabel c_name = m_name.GetComponent<UILabel>();
			if(c_name){ 
				c_name.text = string.Empty;
			}
		}
		if (m_count!= null)
		{
			UILabel c_count = m_count.GetComponent<UILabel>();
			if(c_count){ 
				c_count.text = _count.ToString();
			}
		}
	}
	
	/// <summary>
	/// Maps 0 to 3 onto the first four backgrounds; any other value, including 4, falls back to the
	/// first. Example: 2 gives BG_Rare03, 4 gives BG_Rare01.
	/// </summary>
	public string GetBGSprite(int difflevel){
		if (difflevel == 0)
			return SHORTCUT_BG_1;
		else {
			if (difflevel == 1)
				return SHORTCUT_BG_2;
			else {
				if (difflevel == 2)
					return SHORTCUT_BG_3;
				else {
					if (difflevel == 3)
						return SHORTCUT_BG_4;
				}
					
			}
		}
		return SHORTCUT_BG_1;
	}
	
	/// <summary>
	/// Maps 1 to 5 onto the five backgrounds, one step off from the rarity mapping; 0 or more than
	/// 5 gives the first.
	/// </summary>
	public string GetBGSpriteByProLength(int length){
		if (length == 1)
			return SHORTCUT_BG_1;
		else {
			if (length == 2)
				return SHORTCUT_BG_2;
			else {
				if (length == 3)
					return SHORTCUT_BG_3;
				else {
					if (length == 4)
						return SHORTCUT_BG_4;
					else {
						if (length == 5)
						return SHORTCUT_BG_5;
					}
				}
					
			}
		}
		return SHORTCUT_BG_1;
	}
	
	/// <summary>
	/// Rarity 0 to 4 picks the five backgrounds in order and other values keep BG_Rare01. Example:
	/// rarity 3 gives BG_Rare04.
	/// </summary>
	public string GetBGSpriteByRare(int rare){
		string bg = SHORTCUT_BG_1;
		
		switch(rare){
			case 0:bg= SHORTCUT_BG_1; break;
			case 1:bg= SHORTCUT_BG_2; break;
			case 2:bg= SHORTCUT_BG_3; break;
			case 3:bg= SHORTCUT_BG_4; break;
			case 4:bg= SHORTCUT_BG_5; break;
		}
		return bg;
	}
	
	/// <summary>
	/// Same mapping as GetBGSpriteByRare, read from the stored item, but an item without properties
	/// gets the first background.
	/// </summary>
	public string GetBGSprite(){
		if (m_item.m_properties == null) {
			Utils.Log("item properties null");
			return SHORTCUT_BG_1;
		}
		string bg = SHORTCUT_BG_1;
		switch(m_item.m_rare){
			case 0:bg= SHORTCUT_BG_1; break;
			case 1:bg= SHORTCUT_BG_2; break;
			case 2:bg= SHORTCUT_BG_3; break;
			case 3:bg= SHORTCUT_BG_4; break;
			case 4:bg= SHORTCUT_BG_5; break;
		}
		return bg;
	}
	
	/// <summary>
	/// Glow by stored rarity; missing properties or a rarity outside 0 to 4 give the plain white
	/// tint.
	/// </summary>
	public Color GetBGGlow(){
		if (m_item.m_properties == null) {
			Utils.Log("item properties null");
			return C_NORMAL;
		}
		Color m_color = C_NORMAL;
		switch (m_item.m_rare) {
			case 0:	m_color = C_NORMAL; 		break;
			case 1:	m_color = C_UNCOMMON; 		break;
			case 2:	m_color = C_RARE; 		break;
			case 3:	m_color = C_EPIC; 		break;
			case 4:	m_color = C_LEGENDARY; 		break;
		}
		return m_color;
	}
	
	/// <summary>
	/// Codes 0, 1, 3, 4, 5 and 6 map to icons; code 2 and any other code give an empty sprite name.
	/// </summary>
	public string GetDisplayNameOtherItem(int _type){
		string display = string.Empty;
		switch(_type){
			case 6:display = SHORTCUT_ICON_FOOD; break;
			case 5:display = SHORTCUT_ICON_CAT; break;
			case 3:display = SHORTCUT_ICON_DIAMON; break;
			case 1:display = SHORTCUT_ICON_EXP; break;
			case 4:display = SHORTCUT_ICON_ENGINE; break;
			case 0:display = SHORTCUT_ICON_STAR; break;
		}
		return display;
	}
	
	/// <summary>
	/// While tutorial 1 is pending, only a click at step 2013 goes through and moves it to step
	/// 2014; a click at any other step does nothing.
	/// </summary>
	void OnClick(){
		if(GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1)){
			if(GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2013){
				GameInstance.mainPlayerInfo.tutorial.DoTutorial(2014);
			}else{
				return;
			}
		}
		// Marking the item old and redrawing hides the new marker before the menu reacts.
		if(m_item!=null){
			bool isnew = GameInstance.mainPlayerInfo.InNewItem (m_item);
			if(isnew){
				GameInstance.mainPlayerInfo.SetItemIsOld(m_item);
 				RefreshDisplay();
			}
		}
		if(m_item!=null)
			MenuMng.Instance.OnClickInventoryShortcut(m_item);
	}
	
	public void SetSelect(bool isselect){
		if(m_HL)
			m_HL.SetActive(isselect);	
	}
}
