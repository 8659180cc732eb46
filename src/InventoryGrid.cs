/*
 * Shows the player's stock in an NGUI grid using pooled shortcut objects. InitGrid sorts the
 * stock, caches its item array and binds one shortcut per item, leaving all of them hidden.
 * FilterItem then shows the shortcuts whose item matches the selected type and repositions the
 * grid. Type 5 shows two extra entries built from the player's cat counts instead. SetItemType
 * changes the filter and applies it again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InventoryGrid : MonoBehaviour
{
    public GameObject InventoryItemShortcut;

    /// <summary>
    /// Sorted stock array; after InitGrid, index k here and index k of listItemInventory refer to
    /// the same item.
    /// </summary>
    private InventoryItem[] listitem;

    private UIGrid Grid;

    private Vector3 StartPos;

    /// <summary>
    /// Current filter; Start sets it to 2, and 5 selects the extra entries.
    /// </summary>
    private int itemtype;

    /// <summary>
    /// Pool of shortcuts for stock items; it only grows, up to the largest stock bound so far.
    /// </summary>
    private List<InventoryItemShortcut> listItemInventory;

    private List<InventoryItemShortcut> listItemOther;

    private void Start()
    {
        this.itemtype = 2;
    }

    public void InitOtherItem()
    {
        // The two extra entries are created once and hidden; later calls only refresh them.
        if (this.listItemOther == null)
        {
            this.listItemOther = new List<InventoryItemShortcut>();
            for (int i = 0; i < 2; i++)
            {
                GameObject obj = UnityEngine.Object.Instantiate(this.InventoryItemShortcut, Vector3.zero, Quaternion.identity) as GameObject;
                obj.transform.parent = base.transform;
                obj.transform.localScale = new Vector3(1f, 1f, 1f);
                InventoryItemShortcut shortcut = obj.GetComponent<InventoryItemShortcut>();
                this.listItemOther.Add(shortcut);
                obj.SetActive(false);
            }
        }
        int catCount = GameInstance.mainPlayerInfo.catAlive;
        // Entry 0 shows catAlive as kind 5 and entry 1 shows catCan as kind 6, each visible only
        // when its count is above 0.
        this.listItemOther[0].RefreshDisplayOtherItem(5, catCount);
        this.listItemOther[0].gameObject.SetActive(catCount > 0);
        catCount = GameInstance.mainPlayerInfo.catCan;
        this.listItemOther[1].RefreshDisplayOtherItem(6, catCount);
        this.listItemOther[1].gameObject.SetActive(catCount > 0);
    }

    private void Init()
    {
        this.Grid = base.gameObject.GetComponent<UIGrid>();
        GameInstance.mainPlayerInfo.stock.SortItem();
        this.listitem = GameInstance.mainPlayerInfo.stock.Items;
    }

    public void InitGrid()
    {
        Utils.Log("InitGrid");
        this.Init();
        this.InitGirdItem();
    }

    /// <summary>
    /// Entries are bound but left inactive because FilterItem sets visibility, so this must run
    /// before filtering. With a pool of 10 and 7 items, the first 7 are rebound and 3 stay hidden.
    /// With 12 items, all 10 are rebound and 2 new ones are created.
    /// </summary>
    private void InitGirdItem()
    {
        Utils.Log("InitGirdItem");
        if (this.listitem == null)
        {
            // With no stock, every child, including the extra entries, is hidden.
            this.DeactiveAllChild();
            this.Grid.Reposition();
            return;
        }
        if (this.listItemOther != null)
        {
            for (int i = 0; i < this.listItemOther.Count; i++)
            {
                this.listItemOther[i].gameObject.SetActive(false);
            }
        }
        if (this.listItemInventory == null)
        {
            this.listItemInventory = new List<InventoryItemShortcut>();
            for (int j = 0; j < this.listitem.Length; j++)
            {
                this.addNewItem(this.listitem[j]);
            }
        }
        else
        {
            int count = this.listItemInventory.Count;
            int itemCount = this.listitem.Length;
            for (int k = 0; k < count; k++)
            {
                this.listItemInventory[k].gameObject.SetActive(false);
            }
            for (int l = 0; l < itemCount; l++)
            {
                if (l < count)
                {
                    this.listItemInventory[l].SetItem(this.listitem[l], false);
                    this.listItemInventory[l].RefreshDisplay();
                }
                else
                {
                    this.addNewItem(this.listitem[l]);
                }
            }
        }
    }

    private void addNewItem(InventoryItem _item)
    {
        GameObject obj = UnityEngine.Object.Instantiate(this.InventoryItemShortcut, Vector3.zero, Quaternion.identity) as GameObject;
        obj.transform.parent = base.transform;
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
        InventoryItemShortcut shortcut = obj.GetComponent<InventoryItemShortcut>();
        this.listItemInventory.Add(shortcut);
        shortcut.SetItem(_item, false);
        shortcut.RefreshDisplay();
        // Stays inactive until FilterItem decides whether its type is shown.
        obj.SetActive(false);
    }

    private void DeactiveAllChild()
    {
        for (int i = 0; i < base.transform.childCount; i++)
        {
            base.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    private void RemoveAllChild()
    {
        for (int i = 0; i < base.transform.childCount; i++)
        {
            UnityEngine.Object.Destroy(base.transform.GetChild(i).gameObject);
        }
    }

    public void FilterItem()
    {
        Utils.Log("FilterItem: " + this.itemtype);
        // Type 5 hides every stock shortcut and shows the extra entries instead.
        if (this.itemtype == 5)
        {
            if (this.listItemInventory != null)
            {
                for (int i = 0; i < this.listItemInventory.Count; i++)
                {
                    this.listItemInventory[i].gameObject.SetActive(false);
                }
            }
            this.InitOtherItem();
        }
        else
        {
            if (this.listitem == null)
            {
                return;
            }
            if (this.listItemOther != null)
            {
                for (int j = 0; j < this.listItemOther.Count; j++)
                {
                    this.listItemOther[j].gameObject.SetActive(false);
                }
            }
            // Depends on the pool holding at least listitem.Length entries, which InitGrid ensures
            // for the array it cached.
            for (int k = 0; k < this.listitem.Length; k++)
            {
                if (this.listitem[k].m_type == this.itemtype)
                {
                    this.listItemInventory[k].gameObject.SetActive(true);
                }
                else
                {
                    this.listItemInventory[k].gameObject.SetActive(false);
                }
            }
            // Pooled entries beyond the current stock stay hidden.
            for (int l = this.listitem.Length; l < this.listItemInventory.Count; l++)
            {
                this.listItemInventory[l].gameObject.SetActive(false);
            }
        }
        this.Grid.Reposition();
    }

    /// <summary>
    /// Stops the scroll view's spring, moves the parent panel to y = -128 and clears the panel's
    /// clip offset.
    /// </summary>
    public void ResetPos()
    {
        UIScrollView scrollView = base.transform.parent.gameObject.GetComponent<UIScrollView>();
        if (scrollView != null)
        {
            scrollView.DisableSpring();
        }
        Vector3 localPosition = new Vector3(0f, -128f, 0f);
        base.transform.parent.localPosition = localPosition;
        UIPanel panel = base.transform.parent.gameObject.GetComponent<UIPanel>();
        panel.clipOffset = new Vector2(0f, 0f);
    }

    public void SetItemType(int type)
    {
        Utils.Log("SetType: " + type);
        this.itemtype = type;
        this.FilterItem();
    }

    public void SetSelectItem(int id)
    {
        if (this.listitem == null)
        {
            return;
        }
        // Walks transform children by index, selects the one whose item id equals id and deselects
        // the others.
        for (int i = 0; i < this.listitem.Length; i++)
        {
            GameObject child = base.gameObject.transform.GetChild(i).gameObject;
            InventoryItemShortcut shortcut = child.GetComponent<InventoryItemShortcut>();
            if (id == this.listitem[i].m_id)
            {
                shortcut.SetSelect(true);
            }
            else
            {
                shortcut.SetSelect(false);
            }
        }
    }
}
