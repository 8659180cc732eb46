/*
 * Shows an item beside a preview of it after one upgrade, together with the star and cat costs,
 * and reports whether the player can pay. UpdateUpgradeInfo stores the cost array for CanUpgrade
 * and resets the cat row and help button. It then updates the cost display, the current-item panel
 * and the preview panel in that order.
 */
using UnityEngine;

public class ItemUpgrade : MonoBehaviour
{
	public const int UPGRADE_OK = 0;

	public const int UPGRADE_NOT_ENOUGH_STAR = 1;

	public const int UPGRADE_NOT_ENOUGH_CAT = 2;

	/// <summary>
	/// firstitem and the txt_firstitem objects describe the item as it is now. upgradeitem and the
	/// txt_upgradeitem objects describe it after one upgrade.
	/// </summary>
	public GameObject firstitem;

	public GameObject upgradeitem;

	public GameObject txt_firstitempro;

	public GameObject txt_upgradeitempro;

	public GameObject txt_firstitemname;

	public GameObject txt_upgradeitemname;

	public GameObject txt_firstitemrare;

	public GameObject txt_upgradeitemrare;

	public GameObject upgradeeffect;

	public GameObject[] requiredMaterials;

	public GameObject pricebutton;

	public GameObject helpbutton;

	/// <summary>
	/// Set by UpdateUpgradeInfo and read by CanUpgrade, which needs it to be non-null.
	/// </summary>
	private EnhanceMaterial[] UpgradeCost;

	public ItemUpgrade()
	{
	}

	public void UpdateUpgradeInfo(InventoryItem item, EnhanceMaterial[] enhancecost, EnhanceInfo enhanceinfo)
	{
		this.UpgradeCost = enhancecost;
		this.helpbutton.SetActive(false);
		// Cleared here so that UpdateButtonUpgrade re-shows the cat row and help button only when
		// a cost of type 2 exists.
		this.requiredMaterials[1].transform.parent.gameObject.SetActive(false);
		this.UpdateButtonUpgrade(item, enhancecost);
		this.UpdateFirstItemInfo(item);
		this.UpdateUpgradeItemInfo(item, enhanceinfo);
	}

	private void UpdateFirstItemInfo(InventoryItem item)
	{
		InventoryItemShortcut shortcut = this.firstitem.GetComponent<InventoryItemShortcut>();
		shortcut.SetItem(item, false);
		shortcut.RefreshDisplay();
		UILabel propertiesLabel = this.txt_firstitempro.GetComponent<UILabel>();
		propertiesLabel.text = item.GetPropertiesString();
		ItemPropertiesColor propertiesColor = this.txt_firstitempro.GetComponent<ItemPropertiesColor>();
		propertiesColor.UpdatePropertiesColor(item.m_rare);
		UILabel nameLabel = this.txt_firstitemname.GetComponent<UILabel>();
		// The [MAX] suffix appears only at exactly level 20.
		if (item.m_level == 20)
		{
			nameLabel.text = item.m_name + " Lv." + item.m_level + " [MAX]";
		}
		else
		{
			nameLabel.text = item.m_name + " Lv." + item.m_level;
		}
		this.txt_firstitemname.GetComponent<ItemPropertiesColor>().UpdatePropertiesColor(item.m_rare);
		this.txt_firstitemrare.GetComponent<UILabel>().text = InventoryItem.GetRareString(item.m_rare);
		this.txt_firstitemrare.GetComponent<ItemPropertiesColor>().UpdatePropertiesColor(item.m_rare);
	}

	private void UpdateUpgradeItemInfo(InventoryItem item, EnhanceInfo enhanceinfo)
	{
		// The preview panel is optional. Without it only the current item is shown.
		if (this.upgradeitem == null)
		{
			return;
		}
		InventoryItemShortcut shortcut = this.upgradeitem.GetComponent<InventoryItemShortcut>();
		// With enhance info, the preview shows the next level and the upgraded properties. Without
		// it, the preview mirrors the current item, so Lv.5 stays Lv.5.
		shortcut.RefreshDisplay(item.m_sprite_name, item.m_rare, (enhanceinfo != null) ? (item.m_level + 1) : item.m_level);
		UILabel propertiesLabel = this.txt_upgradeitempro.GetComponent<UILabel>();
		if (enhanceinfo == null)
		{
			propertiesLabel.text = item.GetPropertiesString();
		}
		else
		{
			propertiesLabel.text = item.GetPropertiesUpgradeString(enhanceinfo);
		}
		ItemPropertiesColor propertiesColor = this.txt_upgradeitempro.GetComponent<ItemPropertiesColor>();
		propertiesColor.UpdatePropertiesColor(item.m_rare);
		UILabel nameLabel = this.txt_upgradeitemname.GetComponent<UILabel>();
		nameLabel.text = item.m_name + " Lv." + ((enhanceinfo != null) ? (item.m_level + 1) : item.m_level);
		this.txt_upgradeitemname.GetComponent<ItemPropertiesColor>().UpdatePropertiesColor(item.m_rare);
		this.txt_upgradeitemrare.GetComponent<UILabel>().text = InventoryItem.GetRareString(item.m_rare);
		this.txt_upgradeitemrare.GetComponent<ItemPropertiesColor>().UpdatePropertiesColor(item.m_rare);
	}

	private void UpdateButtonUpgrade(InventoryItem item, EnhanceMaterial[] enhancecost)
	{
		bool costMet = true;
		UIButton button = this.pricebutton.GetComponent<UIButton>();
		// With no cost table the button is disabled and the tutorial check is skipped.
		if (enhancecost == null)
		{
			button.isEnabled = false;
			return;
		}
		bool canAfford = true;
		for (int i = 0; i < enhancecost.Length; i++)
		{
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
			// A cat cost is shown as alive / required, for example 2 / 4 in red, and reveals both
			// the cat row and the help button.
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
		// isEnabled is only set true after this check, so this reads whatever state the
		// button was left in.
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
		// Whenever a cost table exists, the button ends up enabled whether or not the costs are
		// affordable. CanUpgrade reports any shortfall separately.
		button.isEnabled = true;
	}

	public int CanUpgrade()
	{
		// Returns 1 or 2 at the first unpaid star or cat cost in array order, otherwise 0. Other
		// material types do not block the upgrade.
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
		// Plays the particle system on upgradeeffect only when that object is assigned.
		if (this.upgradeeffect != null)
		{
			ParticleSystem particles = this.upgradeeffect.GetComponent<ParticleSystem>();
			particles.Play();
		}
	}
}
