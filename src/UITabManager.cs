/*
 * Keeps a row of UITab children in step. Tabs are collected from the children in order at Start.
 * Requests to select a tab or update new markers are stored and applied in the next Update.
 * Selection sets the matching tab to the selected state and all others to normal, optionally
 * showing an arrow on the selected one, and asks MenuMng to reset the grid position when the tab
 * changes.
 */
using UnityEngine;

public class UITabManager : MonoBehaviour {

    public string nameArrow = "slot3_mt";
    int currentTab = -1;
    UITab[] listTab;
    GameObject[] listArow;
    bool needupdateTab = false;

    bool needupdateNewTab = false;
    int[] currentNewTab;
    public bool useArrow = false;

    bool requestResetGrid = false;
	// Use this for initialization
	void Start () {
        InitListTab();
	}

    void InitListTab()
    {
        listTab = new UITab[transform.childCount];
        listArow = new GameObject[transform.childCount];
        for (int i = 0; i < transform.childCount; ++i)
        {
            listTab[i] = transform.GetChild(i).gameObject.GetComponent<UITab>();
            if (listTab[i] == null)
            {
                Utils.LogError("TabManager contain child is not UITab");
            }
            else
                if (useArrow)
                {
                    // When arrows are in use, each tab must have a child whose name matches
                    // nameArrow.
                    listArow[i] = transform.GetChild(i).gameObject.transform.FindChild(nameArrow).gameObject;
                }
        }
    }

    public int  GetCurrentTab()
    {
        return currentTab;
    }

    public void OnTabSelect(int tab_id)
    {
        // Reselecting the current tab leaves the grid where it is.
        if (currentTab != tab_id)
        {
            MenuMng.Instance.ResetGridPos();
        }
        for (int i = 0; i < listTab.Length; ++i)
        {
            if (listTab[i].ButtonId != tab_id)
            {
                listTab[i].SetState(UITab.STATE_NORMAL);
                if (useArrow)
                    listArow[i].SetActive(false);
            }
            else
            {
                // The matching tab's own state is left as it is; only the other tabs are set to
                // normal.
                currentTab = tab_id;
                if (useArrow)
                    listArow[i].SetActive(true);
            }
        }
    }
    public void SetDepth(int depth)
    {
        int child = gameObject.transform.childCount;
        for (int i =0; i <child;  ++i )
        {
            // The first child gets the highest depth: 3 children and a depth of 10 give 13, 12 and
            // 11.
            DepthManager.setDepth(gameObject.transform.GetChild(i).gameObject, depth + child - i);
        }
    }
    public void Refresh()
    {
        needupdateTab = true;
    }
    public void SetTabSellect(int tab_id)
    {
        needupdateTab = true;
        // The grid reset is deferred along with the selection and carried out in UpdateSellectTab.
        if (currentTab != tab_id)
            requestResetGrid = true;
        currentTab = tab_id;
    }
    void Update()
    {
        if (needupdateTab)
        {
            UpdateSellectTab();
        }
        if (needupdateNewTab)
        {
            UpdateNewTab();
        }
    }

    public void UpdateNewTab(int type , bool isnew)
    {
        if (listTab == null)
            return;
        // Type codes map to tab positions as 3→0, 2→1, 4→2, 0→3 and 1→4. Only a tab already marked
        // new is changed, so this can clear a marker but never set one.
        switch (type)
        {
            case 3:
                if (listTab[0].IsNew())
                    listTab[0].SetNew(isnew);
                break;
            case 2:
                if (listTab[1].IsNew())
                    listTab[1].SetNew(isnew);
                break;
            case 4:
                if (listTab[2].IsNew())
                    listTab[2].SetNew(isnew);
                break;
            case 0:
                if (listTab[3].IsNew())
                    listTab[3].SetNew(isnew);
                break;
            case 1:
                if (listTab[4].IsNew())
                    listTab[4].SetNew(isnew);
                break;
        }
    }

    public void SetNewTab(int[] newTab)
    {
        currentNewTab = newTab;
        needupdateNewTab = true;
    }

    public void UpdateNewTab()
    {

        if (listTab == null)
            return;
        Utils.Log("update NEW TAP:");
        // Entry i drives the tab at child position i: 1 marks it new and anything else clears it.
        // The array must not be longer than the tab list.
        for (int i = 0; i < currentNewTab.Length; ++i)
        {
            if (currentNewTab[i] == 1)
            {
                listTab[i].SetNew(true);
            }
            else
                listTab[i].SetNew(false);
        }
      
        needupdateNewTab = false;
    }

    void UpdateSellectTab()
    {

        // Returns before clearing the request flag, as UpdateNewTab does, so a request made before
        // Start is applied on a later frame.
        if (listTab == null)
            return;
        Utils.Log("update sellec tab: current tab" + currentTab);
        for (int i = 0; i < listTab.Length; ++i)
        {
            if (listTab[i].ButtonId == currentTab)
            {
                // Selecting through SetState also calls MenuMng.OnTabClick for this tab.
                listTab[i].SetState(UITab.STATE_SELECT);
                if (useArrow)
                    listArow[i].SetActive(true);
            }
            else
            {
                listTab[i].SetState(UITab.STATE_NORMAL);
                if (useArrow)
                    listArow[i].SetActive(false);
            }
        }
        needupdateTab = false;

        if (requestResetGrid)
        {
            requestResetGrid = false;
            MenuMng.Instance.ResetGridPos();
        }
    }
}
