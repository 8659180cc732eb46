/*
 * Shows a friend's profile from GameInstance.currFriendInfo. It displays equipped items in five
 * slots, details of the first equipped item, power and level, and, after a one-second delay, the
 * aircraft chosen by AircraftID with weapon and wing effects. Both Start and OnEnable call Init,
 * which looks up child objects only once, guarded by IsInit. OnEnable then calls UpdateInfo.
 * Values change only when the panel is enabled or UpdateInfo is called.
 */
using UnityEngine;
using System.Collections;

public class FriendInfoIndex : MonoBehaviour 
{
	public GameObject[] Aircrafts;
	private GameObject[] EquipmentSlots;
	private InventoryItemShortcut[] EquipmentItem;
	private GameObject Inventory_Info_ItemInfo;
	private InventoryItemShortcut ItemSlot;
	private UILabel ItemName;
	private UILabel ItemRare;
	private UILabel ItemProperties;
	private ItemPropertiesColor PropertiesColor;
	private UILabel ItemDescription;
	
	
	public int AircraftID;
	public UITexture UserAvatar;
	public UILabel UserName;
	public UILabel UserPower;
	public UILabel UserLevel;
	public UILabel UserScore;
	
	public bool IsInit = false;
	
	void Start ()
	{
		Init();
	}
	
	void OnEnable()
	{
		Init();
		UpdateInfo();
	}
	
	public void Init()
	{
		if (IsInit) return;
		
		IsInit = true;
		// Array order is gun 0, wing 1, caption 2, body 3, engine 4, which differs from the order
		// the children are looked up.
		EquipmentSlots = new GameObject[5];
		EquipmentSlots[0] = transform.FindChild("Info/Equipments/GunSlot/ItemShortcut").gameObject;
		EquipmentSlots[1] = transform.FindChild("Info/Equipments/WingSlot/ItemShortcut").gameObject;
		EquipmentSlots[3] = transform.FindChild("Info/Equipments/BodySlot/ItemShortcut").gameObject;
		EquipmentSlots[2] = transform.FindChild("Info/Equipments/CaptionSlot/ItemShortcut").gameObject;
		EquipmentSlots[4] = transform.FindChild("Info/Equipments/EngineSlot/ItemShortcut").gameObject;
		
		//setup BtnID
		for(int i=0; i<EquipmentSlots.Length; ++i)
		{
			// Button ids go on the slot's parent, and GetSlotIndex(i) picks which slot receives
			// ITEM0+i.
			setMenuButtonId(EquipmentSlots[MenuMng.Instance.GetSlotIndex(i)].transform.parent.gameObject, MenuDef.BUTTONID.ITEM0+i);
		}
		
		EquipmentItem = new InventoryItemShortcut[5];
		
		Inventory_Info_ItemInfo 				= transform.FindChild("Info/ItemInfo/BG").gameObject;
        GameObject objItemSlot                  = transform.FindChild("Info/ItemInfo/BG/ItemSlot/ItemShortcut").gameObject;
        GameObject objName                      = transform.FindChild("Info/ItemInfo/BG/Name").gameObject;
        GameObject objRare                      = transform.FindChild("Info/ItemInfo/BG/ItemSlot/Rare/txt_rare").gameObject;
        GameObject objProperties                = transform.FindChild("Info/ItemInfo/BG/Properties").gameObject;
        GameObject objDescription               = transform.FindChild("Info/ItemInfo/BG/Description").gameObject;
		GameObject objUserAvatar			    = transform.FindChild("Info/Avatar/Avatar").gameObject;
		GameObject objUserName					= transform.FindChild("Info/Avatar/Name/Label").gameObject;
		GameObject objUserPower					= transform.FindChild("Info/Stats/Power/txt_power").gameObject;
		GameObject objUserLevel					= transform.FindChild("Info/Stats/Level/Label").gameObject;
		GameObject objUserScore					= transform.FindChild("Info/Stats/Score/Label").gameObject;

        ItemSlot = objItemSlot.GetComponent<InventoryItemShortcut>();
        ItemName = objName.GetComponent<UILabel>();
        ItemRare = objRare.GetComponent<UILabel>();
        ItemProperties = objProperties.GetComponent<UILabel>();
		PropertiesColor = objProperties.GetComponent<ItemPropertiesColor>();
        ItemDescription = objDescription.GetComponent<UILabel>();
		UserAvatar = objUserAvatar.GetComponent<UITexture>();
		UserName = objUserName.GetComponent<UILabel>();
		UserPower = objUserPower.GetComponent<UILabel>();
		UserLevel = objUserLevel.GetComponent<UILabel>();
		UserScore = objUserScore.GetComponent<UILabel>();
	}
	
	public void UpdateInfo()
	{
		// EquipmentSlots has five entries, so SLOT_INDEX.MAX must not exceed five. Every slot is
		// hidden first, then only equipped ones are shown again.
		for (int i=0;i<(int)(MenuMng.SLOT_INDEX.MAX); ++i)
		{
			EquipmentSlots[i].SetActive(false);
			EquipmentItem[i] = EquipmentSlots[i].GetComponent<InventoryItemShortcut>();
		}

		// Only the first equipped item fills the detail panel; if nothing is equipped, the panel
		// is hidden.
		bool isChangeItemInfo = false;
		InventoryItem[] equipmentItem = GameInstance.currFriendInfo.equipmentItems.Items;
		for (int i=0; i<equipmentItem.Length; ++i)
		{
			// The slot comes from the item through GetSlotIndex, not from the loop index, so item
			// order in the array does not matter.
			int index = MenuMng.Instance.GetSlotIndex(equipmentItem[i]);
			// An m_id of -1 marks an empty equipment entry.
			if (equipmentItem[i].m_id != -1)
			{
				if (!isChangeItemInfo)
				{
					isChangeItemInfo = true;
					ShowItemInfo(equipmentItem[i]);
				}
				EquipmentSlots[index].SetActive(true);
				EquipmentItem[index].SetItem(equipmentItem[i], false);
				EquipmentItem[index].RefreshDisplay();
			}
			else EquipmentSlots[index].SetActive(false);
		}
		
		Inventory_Info_ItemInfo.SetActive(isChangeItemInfo);

		// Prepending string.Empty turns the number into text.
		UserPower.text = string.Empty + GameInstance.currFriendInfo.totalPower;
		UserLevel.text = TextResource.Instance.GetMenuText((int)(TextMenuEnum.LEVEL)) +": "+ GameInstance.currFriendInfo.level;
		
		// Unity stops this coroutine if the object is deactivated within the second, so the
		// aircraft only appears if the panel stays open.
		StartCoroutine(ShowAircraftWithDelay(AircraftID));
	}
	
	public void ShowItemInfo(InventoryItem item)
	{
		// An empty item (m_id -1) hides the panel instead of showing stale details.
		if (item.m_id != -1)
        {
            Inventory_Info_ItemInfo.SetActive(true);
            ItemName.text = item.m_name;
			ItemName.gameObject.GetComponent<ItemPropertiesColor>().UpdatePropertiesColor(item.m_rare);
            ItemSlot.SetItem(item, false);
            ItemSlot.RefreshDisplay();
            ItemRare.text = InventoryItem.GetRareString(item.m_rare);
			ItemRare.gameObject.GetComponent<ItemPropertiesColor>().UpdatePropertiesColor(item.m_rare);
            string prop = item.GetPropertiesString();
            ItemProperties.text = prop;
			PropertiesColor.UpdatePropertiesColor(item.m_rare);
            ItemDescription.text = item.GetDescription();
        }
        else
        {
            Inventory_Info_ItemInfo.SetActive(false);
        }
	}

	public void ShowAircraft(int id)
	{
		// Only Aircrafts[id] is shown; an id outside the array hides all of them.
		for(int i=0;i<Aircrafts.Length;i++)
		{
			if(id==i) {
				Aircrafts[i].SetActive(true);
				//GameInstance.currFriendInfo.equipmentItems.Items[2]:weapon, 1:wing
				InventoryItem wingItem =GameInstance.currFriendInfo.equipmentItems.Items[(int)(MenuMng.SLOT_INDEX.WING)];
				InventoryItem weaponItem =GameInstance.currFriendInfo.equipmentItems.Items[(int)(MenuMng.SLOT_INDEX.WEAPON)];
				
				Aircrafts[i].GetComponent<PlayerMenu>().UpdatePlayerWeaponEffectCustom(weaponItem,wingItem);
			}else {
				Aircrafts[i].SetActive(false);
			}
		}
	}
	
	private IEnumerator ShowAircraftWithDelay(int id)
	{
		yield return new WaitForSeconds(1.0f);
		
			ShowAircraft(id);
	}
	
    #region SETUP ID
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
    #endregion
}
