/*
 * Drives the inventory screen. It caches labels and equipment-slot objects from the child
 * hierarchy, maps item types to equipment slots and to tab button ids, and pushes the main
 * player's stats, equipped items and selected item into the UI. InitInventory must run first,
 * because it builds the PlayerInfos, EmptySlots, EquipmentSlots and EquipmentItem arrays that
 * later methods index. Each equipment slot is a pair of objects: a background shown when the slot
 * is empty and an item shortcut shown when it is filled. Tab ids 112 to 118 are assigned in
 * SetUpButtonID, and the tab handlers translate between those ids and item types.
 */
using UnityEngine;

public class InventoryIndex : MonoBehaviour
{
	/// <summary>
	/// Positions in the PlayerInfos array. InitInventory fills these nine entries and
	/// UpdatePlayerInfos writes them by the same literal indices.
	/// </summary>
	public const int PLAYER_INFO_INDEX_NAME = 0;

	public const int PLAYER_INFO_INDEX_LEVEL = 1;

	public const int PLAYER_INFO_INDEX_POWER = 2;

	public const int PLAYER_INFO_INDEX_HP = 3;

	public const int PLAYER_INFO_INDEX_HP_BONUS = 4;

	public const int PLAYER_INFO_INDEX_DAMAGE = 5;

	public const int PLAYER_INFO_INDEX_DAMAGE_BONUS = 6;

	public const int PLAYER_INFO_INDEX_ATTACK_SPEED = 7;

	public const int PLAYER_INFO_INDEX_ATTACK_SPEED_BONUS = 8;

	/// <summary>
	/// Length of PlayerInfos, matching the literal size that InitInventory allocates.
	/// </summary>
	public const int PLAYER_INFO_TOTAL = 9;

	/// <summary>
	/// Indices into EmptySlots, EquipmentSlots and EquipmentItem. GetSlotIndex maps item types onto
	/// them, for example type 2 to GUN (0) and type 0 to BODY (3).
	/// </summary>
	public const int EQUIPMENT_SLOT_GUN = 0;

	public const int EQUIPMENT_SLOT_WING = 1;

	public const int EQUIPMENT_SLOT_CAPTION = 2;

	public const int EQUIPMENT_SLOT_BODY = 3;

	public const int EQUIPMENT_SLOT_ENGINE = 4;

	/// <summary>
	/// Slot count. The three slot arrays built in InitInventory have this length, and its setup
	/// loop runs over it.
	/// </summary>
	public const int EQUIPMENT_SLOT_TOTAL = 5;

	public UITabManager InventoryTab;

	public InventoryGrid myInventoryGrid;

	public InventoryItemShortcut ItemSlot;

	public UILabel ItemName;

	public UILabel ItemRare;

	public UILabel ItemProperties;

	public UILabel ItemDescription;

	public ItemPropertiesColor PropertiesColor;

	/// <summary>
	/// Labels for the stats panel, indexed by the PLAYER_INFO_INDEX constants. The field is null
	/// until InitInventory runs.
	/// </summary>
	private UILabel[] PlayerInfos;

	/// <summary>
	/// Per-slot background objects shown while a slot holds nothing, indexed by the EQUIPMENT_SLOT
	/// constants.
	/// </summary>
	private GameObject[] EmptySlots;

	/// <summary>
	/// Per-slot shortcut objects shown while a slot holds an item. Every method here toggles them
	/// opposite to the matching EmptySlots entry.
	/// </summary>
	private GameObject[] EquipmentSlots;

	/// <summary>
	/// InventoryItemShortcut components taken from EquipmentSlots at the same indices. They hold
	/// the equipped items that UpdateSelectItem compares by id.
	/// </summary>
	private InventoryItemShortcut[] EquipmentItem;

	public UITab tagCaption;

	public UITab tagGun;

	public UITab tagEngine;

	public UITab tagBody;

	public UITab tagWing;

	public UITab tagOther;

	public UITab tagSkin;

	public GameObject btnInfoUpgrade;

	public GameObject btnInfoEquip;

	public GameObject btnInfoUnEquip;

	public GameObject btnInfoInfo;

	public GameObject btnInfoSell;

	public GameObject btnUpUpgrade;

	public GameObject btnUpHelp;

	public GameObject btnUpBack;

	public GameObject btnSlotCaption;

	public GameObject btnSlotGun;

	public GameObject btnSlotEngine;

	public GameObject btnSlotBody;

	public GameObject btnSlotWing;

	public GameObject btnUpgradeUpgrade;

	public GameObject btnUpgradeHelp;

	public InventoryIndex()
	{
	}

	public void InitInventory()
	{
		// Children are looked up by fixed paths under this transform. If a path is missing,
		// FindChild returns null and the .gameObject access throws, so the prefab hierarchy must
		// match these names.
		this.PlayerInfos = new UILabel[9];
		this.PlayerInfos[0] = base.transform.FindChild("Info/PlayerInfo/Name/txt_name").gameObject.GetComponent<UILabel>();
		this.PlayerInfos[1] = base.transform.FindChild("Info/PlayerInfo/Level/level").gameObject.GetComponent<UILabel>();
		this.PlayerInfos[2] = base.transform.FindChild("Info/PlayerInfo/Power/txt_power").gameObject.GetComponent<UILabel>();
		this.PlayerInfos[3] = base.transform.FindChild("Info/PlayerInfo/HP/hp").gameObject.GetComponent<UILabel>();
		this.PlayerInfos[4] = base.transform.FindChild("Info/PlayerInfo/HP/hp_bonus").gameObject.GetComponent<UILabel>();
		this.PlayerInfos[5] = base.transform.FindChild("Info/PlayerInfo/Damage/damage").gameObject.GetComponent<UILabel>();
		this.PlayerInfos[6] = base.transform.FindChild("Info/PlayerInfo/Damage/damage_bonus").gameObject.GetComponent<UILabel>();
		this.PlayerInfos[7] = base.transform.FindChild("Info/PlayerInfo/FireRate/firerate").gameObject.GetComponent<UILabel>();
		this.PlayerInfos[8] = base.transform.FindChild("Info/PlayerInfo/FireRate/firerate_bonus").gameObject.GetComponent<UILabel>();
		// Slots are filled out of order here (body at 3 before caption at 2), but each path lands
		// on the index of its EQUIPMENT_SLOT constant.
		this.EmptySlots = new GameObject[5];
		this.EmptySlots[0] = base.transform.FindChild("Equipments/GunSlot/BG").gameObject;
		this.EmptySlots[1] = base.transform.FindChild("Equipments/WingSlot/BG").gameObject;
		this.EmptySlots[3] = base.transform.FindChild("Equipments/BodySlot/BG").gameObject;
		this.EmptySlots[2] = base.transform.FindChild("Equipments/CaptionSlot/BG").gameObject;
		this.EmptySlots[4] = base.transform.FindChild("Equipments/EngineSlot/BG").gameObject;
		this.EquipmentSlots = new GameObject[5];
		this.EquipmentSlots[0] = base.transform.FindChild("Equipments/GunSlot/ItemShortcut").gameObject;
		this.EquipmentSlots[1] = base.transform.FindChild("Equipments/WingSlot/ItemShortcut").gameObject;
		this.EquipmentSlots[3] = base.transform.FindChild("Equipments/BodySlot/ItemShortcut").gameObject;
		this.EquipmentSlots[2] = base.transform.FindChild("Equipments/CaptionSlot/ItemShortcut").gameObject;
		this.EquipmentSlots[4] = base.transform.FindChild("Equipments/EngineSlot/ItemShortcut").gameObject;
		this.EquipmentItem = new InventoryItemShortcut[5];
		// Every slot starts in the empty state. UpdateEquipItems later reveals the shortcuts for
		// slots that hold an item.
		for (int i = 0; i < 5; i++)
		{
			this.EquipmentItem[i] = this.EquipmentSlots[i].GetComponent<InventoryItemShortcut>();
			this.EquipmentSlots[i].SetActive(false);
			this.EmptySlots[i].SetActive(true);
		}
	}

	public void initStateInventory()
	{
		// A default tab is picked only when none is selected yet (GetCurrentTab returns -1), so an
		// existing selection is kept.
		if (this.InventoryTab.GetCurrentTab() == -1)
		{
			// While NeedToDoTutorial(1) is true, the caption tab (112) opens first; otherwise the
			// gun tab (113) does.
			if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1))
			{
				this.InventoryTab.SetTabSellect(112);
			}
			else
			{
				this.InventoryTab.SetTabSellect(113);
			}
		}
		// The new-item values arrive indexed by item type and are reordered into tab order 112 to
		// 116: caption (type 3), gun (2), engine (4), body (0), wing (1). For example,
		// {a0,a1,a2,a3,a4} becomes {a3,a2,a4,a0,a1}, so the array needs at least five entries.
		int[] array = GameInstance.mainPlayerInfo.GetNewItemByType();
		int[] ntabType = new int[]
		{
			array[3],
			array[2],
			array[4],
			array[0],
			array[1]
		};
		this.InventoryTab.SetNewTab(ntabType);
	}

	/// <summary>
	/// Fills the detail panel for one item: the shortcut icon, then the name, rarity text,
	/// properties and description. The name, rarity and properties are each tinted by the item's
	/// rarity through ItemPropertiesColor.
	/// </summary>
	public void ShowItemInfo(InventoryItem item)
	{
		this.ItemSlot.SetItem(item, false);
		this.ItemSlot.RefreshDisplay();
		this.ItemName.text = item.m_name;
		this.ItemName.gameObject.GetComponent<ItemPropertiesColor>().UpdatePropertiesColor(item.m_rare);
		this.ItemSlot.SetItem(item, false);
		this.ItemSlot.RefreshDisplay();
		this.ItemRare.text = InventoryItem.GetRareString(item.m_rare);
		this.ItemRare.gameObject.GetComponent<ItemPropertiesColor>().UpdatePropertiesColor(item.m_rare);
		string text = item.GetPropertiesString();
		this.ItemProperties.text = text;
		this.PropertiesColor.UpdatePropertiesColor(item.m_rare);
		this.ItemDescription.text = item.GetDescription();
	}

	public void UpdatePlayerInfos()
	{
		// Each label is rewritten from mainPlayerInfo. Prefixing string.Empty turns the numbers
		// into text, and the bonus labels carry a leading " + " so they read as additions to the
		// base value beside them.
		this.PlayerInfos[0].text = GameInstance.mainPlayerInfo.nickname;
		this.PlayerInfos[1].text = string.Empty + GameInstance.mainPlayerInfo.level;
		this.PlayerInfos[2].text = string.Empty + GameInstance.mainPlayerInfo.totalPower;
		this.PlayerInfos[3].text = string.Empty + GameInstance.mainPlayerInfo.baseHp;
		// Bonus property 0 fills the HP bonus label and property 2 fills the damage bonus label.
		this.PlayerInfos[4].text = " + " + GameInstance.mainPlayerInfo.bonusInfos.getPropertyValue(0);
		this.PlayerInfos[5].text = string.Empty + GameInstance.mainPlayerInfo.baseFiredamage;
		this.PlayerInfos[6].text = " + " + GameInstance.mainPlayerInfo.bonusInfos.getPropertyValue(2);
		// Fire rate and its bonus are shown multiplied by ten, so a base fire rate of 0.5 displays
		// as 5.
		this.PlayerInfos[7].text = string.Empty + (GameInstance.mainPlayerInfo.baseFirerate * 10f).ToString();
		this.PlayerInfos[8].text = " + " + (GameInstance.mainPlayerInfo.GetBonusFirerate() * 10f).ToString();
	}

	public void refreshNewInventory()
	{
		// Rebuilds the grid contents and then refreshes the tab strip. UpdateEquipItems calls this
		// after it changes the slots.
		this.myInventoryGrid.InitGrid();
		this.InventoryTab.Refresh();
	}

	public void SetTabSellectByTypeItem(int _typeItem)
	{
		// Maps item type to tab id, the inverse of onTabInventoryEquip: type 0 body 115, 1 wing
		// 116, 2 gun 113, 3 caption 112, 4 engine 114. Any other type selects no tab but still
		// updates the new-item marker below.
		switch (_typeItem)
		{
		case 0:
			this.InventoryTab.SetTabSellect(115);
			break;
		case 1:
			this.InventoryTab.SetTabSellect(116);
			break;
		case 2:
			this.InventoryTab.SetTabSellect(113);
			break;
		case 3:
			this.InventoryTab.SetTabSellect(112);
			break;
		case 4:
			this.InventoryTab.SetTabSellect(114);
			break;
		}
		bool isHaveNewItem = GameInstance.mainPlayerInfo.HaveNewItemByType(_typeItem);
		this.InventoryTab.UpdateNewTab(_typeItem, isHaveNewItem);
	}

	public void onTabInventoryEquip(int button_id)
	{
		// Maps tab id to the item type shown in the grid. Tab 117 (other) shows type 5, and ids
		// outside 112 to 117, such as 118 on the skin tab, are ignored.
		switch (button_id)
		{
		case 112:
			this.InventoryTab.OnTabSelect(button_id);
			this.myInventoryGrid.SetItemType(3);
			break;
		case 113:
			this.InventoryTab.OnTabSelect(button_id);
			this.myInventoryGrid.SetItemType(2);
			break;
		case 114:
			this.InventoryTab.OnTabSelect(button_id);
			this.myInventoryGrid.SetItemType(4);
			break;
		case 115:
			this.InventoryTab.OnTabSelect(button_id);
			this.myInventoryGrid.SetItemType(0);
			break;
		case 116:
			this.InventoryTab.OnTabSelect(button_id);
			this.myInventoryGrid.SetItemType(1);
			break;
		case 117:
			this.InventoryTab.OnTabSelect(button_id);
			this.myInventoryGrid.SetItemType(5);
			break;
		}
	}

	public void UpdateSelectItem(int itemid)
	{
		// The grid highlights the item by id, then the loop selects each equipped shortcut whose
		// item id matches and deselects the others. Slots with no item keep their previous
		// selection state.
		this.myInventoryGrid.SetSelectItem(itemid);
		for (int i = 0; i < this.EquipmentItem.Length; i++)
		{
			if (this.EquipmentItem[i].GetItem() != null)
			{
				if (this.EquipmentItem[i].GetItem().m_id == itemid)
				{
					this.EquipmentItem[i].SetSelect(true);
				}
				else
				{
					this.EquipmentItem[i].SetSelect(false);
				}
			}
		}
	}

	public void UpdateEquipItems()
	{
		// Each equipped entry goes to the slot derived from its type. An entry with m_id -1 marks
		// that slot empty, so its background is shown instead of the shortcut.
		InventoryItem[] items = GameInstance.mainPlayerInfo.equipmentItems.Items;
		for (int i = 0; i < items.Length; i++)
		{
			int slotIndex = this.GetSlotIndex(items[i]);
			if (items[i].m_id != -1)
			{
				this.EquipmentSlots[slotIndex].SetActive(true);
				this.EmptySlots[slotIndex].SetActive(false);
				this.EquipmentItem[slotIndex].SetItem(items[i], false);
				this.EquipmentItem[slotIndex].RefreshDisplay();
			}
			else
			{
				this.EquipmentSlots[slotIndex].SetActive(false);
				this.EmptySlots[slotIndex].SetActive(true);
			}
		}
		this.refreshNewInventory();
		// Once the slots and grid are rebuilt, the detail buttons are synced to the item in
		// ItemSlot: Equip shows when it is not equipped and UnEquip when it is.
		bool isEquipped = GameInstance.mainPlayerInfo.IsEquipItem(this.GetItem());
		this.btnInfoEquip.SetActive(!isEquipped);
		this.btnInfoUnEquip.SetActive(isEquipped);
		UIButton upgradeButton = this.btnInfoUpgrade.GetComponent<UIButton>();
		if (upgradeButton != null && this.GetItem() != null)
		{
			// Upgrading is offered only below level 12. For example, an item at level 11 keeps the
			// button enabled and one at level 12 disables it.
			upgradeButton.isEnabled = (this.GetItem().m_level < 12);
		}
	}

	private void EquipItem(InventoryItem item)
	{
		// A previously held item is released through UnUsedItem when the shortcut reports
		// IsAvailable. The new item is then flagged with m_isused, shown in the slot, and
		// FilterItem refreshes the grid.
		int slotIndex = this.GetSlotIndex(item);
		if (this.EquipmentItem[slotIndex].IsAvailable())
		{
			this.EquipmentItem[slotIndex].UnUsedItem();
		}
		item.m_isused = true;
		this.EquipmentSlots[slotIndex].SetActive(true);
		this.EmptySlots[slotIndex].SetActive(false);
		this.EquipmentItem[slotIndex].SetItem(item, false);
		this.EquipmentItem[slotIndex].RefreshDisplay();
		this.myInventoryGrid.FilterItem();
	}

	private void UnEquipItem(InventoryItem item)
	{
		// Hides the slot's shortcut, shows its background, clears m_isused and refilters the grid.
		int slotIndex = this.GetSlotIndex(item);
		this.EquipmentSlots[slotIndex].SetActive(false);
		this.EmptySlots[slotIndex].SetActive(true);
		item.m_isused = false;
		this.myInventoryGrid.FilterItem();
	}

	public int GetSlotIndex(InventoryItem item)
	{
		return this.GetSlotIndex(item.m_type);
	}

	public int GetSlotIndex(int itemtype)
	{
		// Unknown types fall through the switch and return -1 after logging an error. Callers use
		// the result directly as an array index.
		int result = -1;
		switch (itemtype)
		{
		case 0:
			result = 3;
			break;
		case 1:
			result = 1;
			break;
		case 2:
			result = 0;
			break;
		case 3:
			result = 2;
			break;
		case 4:
			result = 4;
			break;
		}
		if (result == -1)
		{
			Utils.LogError("Function GetSlotIndex() error");
		}
		return result;
	}

	public InventoryItem GetItem()
	{
		// Returns the item held by the detail-panel shortcut, which ShowItemInfo sets.
		return this.ItemSlot.GetItem();
	}

	public void SetUpButtonID()
	{
		// The tab ids 112 to 118 set below are the values that onTabInventoryEquip and
		// SetTabSellectByTypeItem switch on, so they must stay in step. btnUpUpgrade and
		// btnUpgradeUpgrade share one id, as do the two help buttons.
		this.setMenuButtonId(this.btnInfoUpgrade, MenuDef.BUTTONID.INVENTORY_BUTTON_TAP_UPGRADE);
		this.setMenuButtonId(this.btnInfoEquip, MenuDef.BUTTONID.INVENTORY_BUTTON_ITEM_EQUIP);
		this.setMenuButtonId(this.btnInfoUnEquip, MenuDef.BUTTONID.INVENTORY_BUTTON_ITEM_UNEQUIP);
		this.setMenuButtonId(this.btnInfoInfo, MenuDef.BUTTONID.INVENTORY_BUTTON_ITEM_INFO);
		this.setMenuButtonId(this.btnInfoSell, MenuDef.BUTTONID.INVENTORY_BUTTON_ITEM_SELL);
		this.setMenuButtonId(this.btnUpUpgrade, MenuDef.BUTTONID.INVENTORY_BUTTON_ITEM_UPGRADE);
		this.setMenuButtonId(this.btnUpHelp, MenuDef.BUTTONID.HELP);
		this.setMenuButtonId(this.btnUpBack, MenuDef.BUTTONID.INVENTORY_BUTTON_BACK_UPGRADE);
		this.setMenuButtonId(this.btnSlotCaption, MenuDef.BUTTONID.INVENTORY_BUTTON_CAPTAIN_SLOT);
		this.setMenuButtonId(this.btnSlotGun, MenuDef.BUTTONID.INVENTORY_BUTTON_GUN_SLOT);
		this.setMenuButtonId(this.btnSlotEngine, MenuDef.BUTTONID.INVENTORY_BUTTON_ENGINE_SLOT);
		this.setMenuButtonId(this.btnSlotBody, MenuDef.BUTTONID.INVENTORY_BUTTON_BODY_SLOT);
		this.setMenuButtonId(this.btnSlotWing, MenuDef.BUTTONID.INVENTORY_BUTTON_WING_SLOT);
		this.setMenuButtonId(this.btnUpgradeUpgrade, MenuDef.BUTTONID.INVENTORY_BUTTON_ITEM_UPGRADE);
		this.setMenuButtonId(this.btnUpgradeHelp, MenuDef.BUTTONID.HELP);
		this.tagCaption.setButtonId(112);
		this.tagGun.setButtonId(113);
		this.tagEngine.setButtonId(114);
		this.tagBody.setButtonId(115);
		this.tagWing.setButtonId(116);
		this.tagOther.setButtonId(117);
		this.tagSkin.setButtonId(118);
	}

	private void setMenuButtonId(GameObject obj, MenuDef.BUTTONID id)
	{
		// obj must carry a MenuButtonID component. The enum value is passed as its int.
		MenuButtonID menuButton = obj.GetComponent<MenuButtonID>();
		menuButton.setButtonId((int)id);
	}
}
