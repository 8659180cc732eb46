/*
 * Shows one library item in detail and, for item types 1, 2 and 4, previews it on the menu's
 * player object at a chosen level. init runs once to cache the colour component and give the level
 * buttons their IDs. ShowItemInfo fills the name, rarity, description and property labels, then
 * shows either the plain info panel or the gun panel at level 1. downLevel and upLevel move the
 * level by one tier of four, and selectLevel writes it into the shown item and updates the preview
 * through MenuMng. goOut shows the player object again.
 */
using UnityEngine;

public class LibraryItemIndex : MonoBehaviour
{
	private bool isInit;

	/// <summary>
	/// This array is indexed by the item's m_rare, so rarity must be 0 to 4. Each value is used as
	/// NGUI colour markup around the description.
	/// </summary>
	private string[] LEVEL_COLOR = new string[]
	{
		"FFFFFF",
		"32b9ff",
		"00FF00",
		"FFFF00",
		"FF0000"
	};

	private InventoryItem ItemLibrary;

	public InventoryItemLibrary ItemSlotSmall;

	public InventoryItemLibrary ItemSlotBig;

	public UILabel ItemName;

	public UILabel ItemRare;

	public UILabel ItemProperties;

	public UILabel ItemDescription;

	public GameObject paneDescription;

	public GameObject itemInfo;

	public GameObject GunInfo;

	public GameObject btnDown;

	public GameObject btnUp;

	public UILabel Itemlevel;

	private int level;

	private ItemPropertiesColor PropertiesColor;

	public LibraryItemIndex()
	{
	}

	public void init()
	{
		if (!this.isInit)
		{
			this.isInit = true;
			this.PropertiesColor = base.transform.GetComponent<ItemPropertiesColor>();
			this.SetUpButtonID();
		}
	}

	public void ShowItemInfo(InventoryItem _item)
	{
		this.ItemLibrary = _item;
		this.ItemName.text = this.ItemLibrary.m_name;
		this.ItemName.color = this.PropertiesColor.GetPropertiesColor(this.ItemLibrary.m_rare);
		this.ItemSlotSmall.SetItem(this.ItemLibrary);
		this.ItemSlotBig.SetItem(this.ItemLibrary);
		this.ItemSlotSmall.RefreshDisplay();
		this.ItemSlotBig.RefreshDisplay();
		if (this.ItemRare)
		{
			this.ItemRare.text = InventoryItem.GetRareString(this.ItemLibrary.m_rare);
			this.ItemRare.color = this.PropertiesColor.GetPropertiesColor(this.ItemLibrary.m_rare);
		}
		if (this.ItemDescription)
		{
			string text = "[" + this.LEVEL_COLOR[this.ItemLibrary.m_rare] + "]" + this.ItemLibrary.GetDescription() + "[-]";
			text = text + "\nLocation: " + this.ItemLibrary.GetStringLocation();
			this.ItemDescription.text = text;
		}
		this.ItemProperties.text = MenuResource.Instance.PropetyInfoData.getPropertyRangeString(this.ItemLibrary.m_collection_id, this.ItemLibrary.m_type, this.ItemLibrary.m_rare);
		// Types 2, 1 and 4 hide the player object and preview at level 1. goOut is what shows the
		// player object again.
		if (this.ItemLibrary.m_type == 2 || this.ItemLibrary.m_type == 1 || this.ItemLibrary.m_type == 4)
		{
			MenuMng.Instance.HidenPlayerObj(true);
			this.itemInfo.SetActive(false);
			this.GunInfo.SetActive(true);
			this.selectLevel(1);
		}
		else
		{
			this.itemInfo.SetActive(true);
			this.GunInfo.SetActive(false);
		}
	}

	public void downLevel()
	{
		// Steps up one tier. 1 becomes 5 and then 4, 4 becomes 8, and 12 becomes 16, which is
		// clamped back to 12.
		this.level += 4;
		this.flatLevel();
		this.selectLevel(this.level);
	}

	public void upLevel()
	{
		// Steps down one tier. 8 becomes 4, and 4 becomes 0, which is raised to 1. 1 becomes -3,
		// which integer division truncates to 0 and then raises to 1.
		this.level -= 4;
		this.flatLevel();
		this.selectLevel(this.level);
	}

	private void flatLevel()
	{
		// Dividing and then multiplying by four rounds down to a multiple of four, and the result
		// is then clamped to 1..12.
		this.level /= 4;
		this.level *= 4;
		if (this.level <= 0)
		{
			this.level = 1;
		}
		if (this.level > 12)
		{
			this.level = 12;
		}
	}

	private void selectLevel(int _lv)
	{
		this.level = _lv;
		// Writes straight into the item passed to ShowItemInfo, so the caller's object keeps this
		// level and m_id.
		this.ItemLibrary.m_level = _lv;
		this.ItemLibrary.m_id = 1;
		this.Itemlevel.text = "Level " + _lv;
		if (this.ItemLibrary.m_type == 2)
		{
			MenuMng.Instance.UpdatePlayerWeaponEffectCustom(this.ItemLibrary, null);
		}
		else if (this.ItemLibrary.m_type == 1)
		{
			MenuMng.Instance.UpdatePlayerWeaponEffectCustom(null, this.ItemLibrary);
		}
		else if (this.ItemLibrary.m_type == 4)
		{
			PropertiesInfo normalProperties = MenuResource.Instance.PropetyInfoData.getNormalProperties(this.ItemLibrary.m_collection_id, this.ItemLibrary.m_type);
			// With a max of 20 the base is 2. At level 12 the speed is 4 + 2 + 2 = 8, and at level
			// 4 it is about 6.67.
			float speed = normalProperties.properties_value[this.ItemLibrary.m_rare].max / 10f;
			Utils.YellowLog("BASE Speeeeeeeeeeeeeeeeeeeeeeeppppppppp: " + speed);
			speed = 4f + speed + speed * ((float)this.level / 12f);
			Utils.YellowLog("UTILMATE Speeeeeeeeeeeeeeeeeeeeeeeppppppppp: " + speed);
			MenuMng.Instance.UpdatePlayerWeaponEffectCustom(speed);
		}
	}

	public void goOut()
	{
		MenuMng.Instance.HidenPlayerObj(false);
	}

	public void SetUpButtonID()
	{
		this.setMenuButtonId(this.btnDown, MenuDef.BUTTONID.CHANGE_LV_RIGHT);
		this.setMenuButtonId(this.btnUp, MenuDef.BUTTONID.CHANGE_LV_LEFT);
	}

	private void setMenuButtonId(GameObject obj, MenuDef.BUTTONID id)
	{
		int buttonId = (int)id;
		MenuButtonID menuButton = obj.GetComponent<MenuButtonID>();
		menuButton.setButtonId(buttonId);
	}
}
