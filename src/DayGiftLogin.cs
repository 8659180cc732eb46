/*
 * Fills one day's cell in a daily login gift panel: it shows the claimed marker for days before
 * the player's current gift day and shows that day's rewards. On the current day it may play a
 * delayed claim effect instead. Days 0 to 6 spawn one shortcut per reward into a grid, while later
 * days fill a single existing child shortcut. A static flag shared by every instance lets only one
 * cell play the effect until the flag is cleared.
 */
using UnityEngine;
using System.Collections;

public class DayGiftLogin : MonoBehaviour
{
    public GameObject dayGift;

    public GameObject grid;

    public UILabel txtDayIndex;

    public GameObject claim;

    public int dayIndex = 0;

    /// <summary>
    /// Set on the first onUpdateData call so that later calls return early and don't spawn
    /// duplicate reward items.
    /// </summary>
    private bool isUpdate = false;

    /// <summary>
    /// Static, so one cell setting it makes every other cell show its marker directly.
    /// </summary>
    public static bool effectReward = false;

    public void onUpdateData()
    {
        if (isUpdate)
		{
            return;
        }
        isUpdate = true;
        int dayGift = GameInstance.mainPlayerInfo.currentGift7Day;
        // Example: with currentGift7Day 3, days 0 to 2 show the marker, day 3 is handled below and
        // days 4 and up stay hidden.
        claim.SetActive(dayIndex < dayGift);
        if (dayIndex == dayGift)
        {
            // On a new day the marker stays hidden until the coroutine shows it one second later.
            // Otherwise it appears at once.
            if (GameInstance.mainPlayerInfo.isNewDay && !effectReward)
            {
                effectReward = true;
                StartCoroutine(EffectWithTimeDelay(1.0f));
            }
            else
            {
                claim.SetActive(true);
            }
        }
        txtDayIndex.text = "DAY " + dayIndex;
        if (dayIndex <= 6)
        {
            Starter7DaysElem od = GameCore.Instance.starter7Days.getGiftElem(dayIndex);
            for (int i = 0; i < od.listItem.Length; i++)
            {
                GameObject pItem = (GameObject)Instantiate(this.dayGift, Vector3.zero, Quaternion.identity);
                pItem.transform.parent = grid.transform;
                pItem.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                // Depth 300 keeps the items below the claim marker, which the coroutine raises to
                // 400.
                DepthManager.setDepth(pItem, 300);
                InventoryItemShortcut itemShortcut = pItem.GetComponent<InventoryItemShortcut>();
                ItemRewardID rw = od.listItem[i];
                // Item rewards go from the reward id to the reward info, then to the core item,
                // and get a full inventory model. Other types display from their type and value
                // alone.
                if (rw.m_type == 2) //item
                {
                    ItemRewardInfo info = MenuResource.Instance.itemRewardData.getRewardElem(rw.m_value);
                    InventoryCoreItem core = MenuResource.Instance.inventoryitemData.GetCoreItem(info.m_ItemID);
                    itemShortcut.RefreshDisplay(core.m_sprite_name, info.m_ItemColor, info.m_ItemLevel);
                    InventoryItem model = InventoryItem.CreateItem(core, info.m_ItemColor);
                    itemShortcut.SetItem(model);
                }
                else itemShortcut.RefreshDisplayOtherItem(rw.m_type, rw.m_value);
            }
            // Runs after all children are added so that the grid lays them out together.
            grid.GetComponent<UIGrid>().Reposition();
        }
        else
        {
            Starter7DaysElem od = GameCore.Instance.starter7Days.getGiftElem(dayIndex);
            // Later days reuse a child named "ItemShortcut" and show only the first reward. A
            // non-item reward just logs.
            GameObject pItem = transform.FindChild("ItemShortcut").gameObject as GameObject;
            InventoryItemShortcut itemShortcut = pItem.GetComponent<InventoryItemShortcut>();
            ItemRewardID rw = od.listItem[0];
            if (rw.m_type == 2) //item
            {
                ItemRewardInfo info = MenuResource.Instance.itemRewardData.getRewardElem(rw.m_value);
                InventoryCoreItem core = MenuResource.Instance.inventoryitemData.GetCoreItem(info.m_ItemID);
                itemShortcut.RefreshDisplay(core.m_sprite_name, info.m_ItemColor, info.m_ItemLevel,
                    core.m_name, info.getStringPropertyItem());
            }
            else Utils.LogError("Whyyyyyyyyyyyyyyyyyyyy");
        }
    }

    private IEnumerator EffectWithTimeDelay(float _timer)
    {
        yield return new WaitForSeconds(_timer);
        claim.SetActive(true);
        claim.GetComponent<TweenPosition>().enabled = true;
        claim.GetComponent<TweenScale>().enabled = true;

        DepthManager.setDepth(claim, 400);
    }

}
