/*
 * Fills an upgrade panel for one item: the current and next level, each property with its upgrade
 * bonus, the rarity, and the star and cat costs, and it decides which tutorial step fires.
 * UpdateUpgradeInfo is the entry point. It stores the cost array that CanUpgrade later checks,
 * resets the optional cat-cost row and help button, then runs UpdateButtonUpgrade and
 * UpdateFirstItemInfo in that order. Items at level 12 or above switch the panel to its max-level
 * view.
 */
using UnityEngine;

public partial class ItemUgradeNew : MonoBehaviour
{
	/// <summary>
	/// Return codes of CanUpgrade, reported for the first cost in array order that the player
	/// cannot meet.
	/// </summary>
	public const int UPGRADE_OK = 0;

	public const int UPGRADE_NOT_ENOUGH_STAR = 1;

	public const int UPGRADE_NOT_ENOUGH_CAT = 2;

	/// <summary>
	/// One row per item property. Rows beyond the item's property count are hidden by
	/// UpdateFirstItemInfo.
	/// </summary>
	public GameObject[] infoObject;

	public GameObject firstitem;

	public UILabel txt_name;

	public UILabel txt_level;

	public UILabel txt_upLevel;

	public UILabel txt_rare;

	public GameObject upgradeeffect;

	/// <summary>
	/// Index 0 is the star cost label and index 1 the cat cost label. The cat label's parent row
	/// stays hidden unless a cat cost exists.
	/// </summary>
	public GameObject[] requiredMaterials;

	public ItemPropertiesColor itemColor;

	/// <summary>
	/// Cost array from the last UpdateUpgradeInfo call. CanUpgrade reads it, so it must be set to a
	/// non-null array first.
	/// </summary>
	private EnhanceMaterial[] UpgradeCost;

	public UILabel txt_MaxInfo;

	public GameObject pricebutton;

	public GameObject helpbutton;

	public GameObject backbutton;

	public GameObject request;

	public GameObject ugradeInfo;

	public GameObject ugradeMax;

	public ItemUgradeNew()
	{
	}

	public void UpdateUpgradeInfo(InventoryItem item, EnhanceMaterial[] enhancecost, EnhanceInfo enhanceinfo)
	{
		this.UpgradeCost = enhancecost;
		// These are reset before UpdateButtonUpgrade, which shows the help button and cat row
		// again only when a cost of type 2 is present. Reversing the order would hide them after
		// they are shown.
		this.helpbutton.SetActive(false);
		this.requiredMaterials[1].transform.parent.gameObject.SetActive(false);
		this.UpdateButtonUpgrade(item, enhancecost);
		this.UpdateFirstItemInfo(item, enhanceinfo);
	}

	private void UpdateFirstItemInfo(InventoryItem item, EnhanceInfo enhanceinfo)
	{
		InventoryItemShortcut shortcut = this.firstitem.GetComponent<InventoryItemShortcut>();
		shortcut.SetItem(item, false);
		shortcut.RefreshDisplay();
		this.txt_name.text = item.m_name;
		this.txt_name.color = this.itemColor.GetPropertiesColor(item.m_rare);
		this.txt_level.text = "Lv." + item.m_level;
		// Shows the level after upgrading, so an item at Lv.3 displays Lv.3 and Lv.4.
		this.txt_upLevel.text = "Lv." + (item.m_level + 1);
		string[] arrayPropertiesString = item.GetArrayPropertiesString();
		int[] propertyStatus = item.GetArrayPropertiesBonus(enhanceinfo);
		// Every row is hidden first, so an item with fewer properties than the previous one leaves
		// no stale rows showing.
		for (int i = 0; i < this.infoObject.Length; i++)
		{
			this.HidenMenuObj(this.infoObject[i], false);
		}
		for (int j = 0; j < arrayPropertiesString.Length; j++)
		{
			if (this.infoObject[j] != null)
			{
				this.HidenMenuObj(this.infoObject[j], true);
				UILabel propertyLabel = this.infoObject[j].transform.FindChild("txtproperties").GetComponent<UILabel>();
				UILabel bonusLabel = this.infoObject[j].transform.FindChild("txtboune").gameObject.GetComponent<UILabel>();
				GameObject arrow = this.infoObject[j].transform.FindChild("arrow").gameObject;
				propertyLabel.text = arrayPropertiesString[j];
				// With no enhance info or a zero bonus, the arrow and bonus text are hidden.
				if (enhanceinfo == null || propertyStatus[j] == 0)
				{
					bonusLabel.gameObject.SetActive(false);
					arrow.gameObject.SetActive(false);
					bonusLabel.text = "0";
				}
				else
				{
					UnityEngine.Debug.Log(string.Concat(new object[]
					{
						"upgrade string type: ",
						j,
						" ",
						item.m_properties[j].m_type
					}));
					string bonusText = string.Empty;
					// Bonus formatting depends on the property id. Ids 6 and 8 go through
					// PlayerInfo.div10Only, and other ids except 4 show the raw integer. Id 4 is
					// divided by 100 and gains a percent sign unless the collection id is 5 or 8;
					// for example, 250 on id 4 shows as 2.5%.
					if (item.m_properties[j].m_id != 4)
					{
						if (item.m_properties[j].m_id != 6 && item.m_properties[j].m_id != 8)
						{
							bonusText = string.Empty + propertyStatus[j];
						}
						else
						{
							bonusText = string.Empty + PlayerInfo.div10Only(propertyStatus[j]);
						}
					}
					else if (item.m_collection_id != 5 && item.m_collection_id != 8)
					{
						bonusText = string.Empty + (float)propertyStatus[j] / 100f + "%";
					}
					else
					{
						bonusText = string.Empty + (float)propertyStatus[j] / 100f;
					}
					bonusLabel.gameObject.SetActive(true);
					arrow.gameObject.SetActive(true);
					bonusLabel.text = bonusText;
				}
			}
		}
		this.txt_rare.text = InventoryItem.GetRareString(item.m_rare);
		this.txt_rare.color = this.itemColor.GetPropertiesColor(item.m_rare);
		// From level 12 the request and upgrade-info objects are swapped for the max-level view,
		// the same cutoff InventoryIndex uses for its upgrade button.
		if (item.m_level >= 12)
		{
			this.txt_MaxInfo.text = "Lv." + item.m_level + " [MAX]";
			this.HidenMenuObj(this.request, false);
			this.HidenMenuObj(this.ugradeInfo, false);
			this.HidenMenuObj(this.ugradeMax, true);
		}
		else
		{
			this.HidenMenuObj(this.request, true);
			this.HidenMenuObj(this.ugradeInfo, true);
			this.HidenMenuObj(this.ugradeMax, false);
		}
	}

	/// <summary>
	/// canAfford ends up true only when every star and cat cost is affordable; it drives the tutorial
	/// step chosen below.
	/// </summary>
	private void UpdateButtonUpgrade(InventoryItem item, EnhanceMaterial[] enhancecost)
	{
		bool costMet = true;
		UIButton button = this.pricebutton.GetComponent<UIButton>();
		// Without a cost table the button is disabled and no tutorial step runs.
		if (enhancecost == null)
		{
			button.isEnabled = false;
			return;
		}
		button.isEnabled = true;
		bool canAfford = true;
		for (int i = 0; i < enhancecost.Length; i++)
		{
			// Star cost: the label shows the price and turns red when the player's star count is
			// below it.
			if (enhancecost[i].m_type == 0)
			{
				int starCost = enhancecost[i].m_value;
				Utils.Log("Current star: " + GameInstance.mainPlayerInfo.star);
				UILabel starLabel = this.requiredMaterials[0].GetComponent<UILabel>();
				starLabel.text = starCost.ToString();
				if (GameInstance.mainPlayerInfo.star < starCost)
				{
					starLabel.color = Color.red;
					canAfford = false;
				}
				else
				{
					starLabel.color = Color.white;
					canAfford &= costMet;
				}
			}
			// Cat cost is shown as alive / required, for example 3 / 5 in red when only 3 of 5 are
			// available. It also reveals the cat row and the help button.
			if (enhancecost[i].m_type == 2)
			{
				this.requiredMaterials[1].transform.parent.gameObject.SetActive(true);
				UILabel catLabel = this.requiredMaterials[1].GetComponent<UILabel>();
				catLabel.text = GameInstance.mainPlayerInfo.catAlive + " / " + enhancecost[i].m_value;
				if (GameInstance.mainPlayerInfo.catAlive < enhancecost[i].m_value)
				{
					catLabel.color = Color.red;
					canAfford = false;
				}
				else
				{
					catLabel.color = Color.white;
					canAfford &= costMet;
				}
				this.helpbutton.SetActive(true);
			}
		}
		// The button is enabled whatever the costs are, so !button.isEnabled below is always
		// false and the tutorial branch runs only at level 4 or above.
		button.isEnabled = true;
		if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1) && (item.m_level >= 4 || !button.isEnabled))
		{
			if (item.m_level < 4 && canAfford)
			{
				GameInstance.mainPlayerInfo.tutorial.DoTutorial(2021, new object[0]);
			}
			else
			{
				GameInstance.mainPlayerInfo.tutorial.DoTutorial(2023, new object[0]);
			}
		}
	}

	/// <summary>
	/// Checks costs in array order and returns the first shortfall. Material types other than 0 and
	/// 2 are ignored, and an empty array returns UPGRADE_OK.
	/// </summary>
	public int CanUpgrade()
	{
		for (int i = 0; i < this.UpgradeCost.Length; i++)
		{
			switch (this.UpgradeCost[i].m_type)
			{
			case 0:
				if (GameInstance.mainPlayerInfo.star < this.UpgradeCost[i].m_value)
				{
					return 1;
				}
				break;
			case 2:
				if (GameInstance.mainPlayerInfo.catAlive < this.UpgradeCost[i].m_value)
				{
					return 2;
				}
				break;
			}
		}
		return 0;
	}

	public void PlayUpgradeSuccessEffect()
	{
		if (this.upgradeeffect != null)
		{
			ParticleSystem particles = this.upgradeeffect.GetComponent<ParticleSystem>();
			particles.Play();
		}
	}

	/// <summary>
	/// Toggles the object, ignoring null, and calls SetActive only when the active state actually
	/// changes.
	/// </summary>
	private void HidenMenuObj(GameObject Obj, bool active)
	{
		if (Obj != null && Obj.activeSelf != active)
		{
			Obj.SetActive(active);
		}
	}
}
