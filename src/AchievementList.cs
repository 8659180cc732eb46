/*
 * Builds the achievement list UI. Refresh destroys existing rows, sorts the player's achievements
 * into display order and instantiates one template row per entry. It hands each row an Achievement
 * built from the player data, then repositions the UIGrid. The sorted index array is kept between
 * refreshes, and Update performs a second reposition on the next frame.
 */
using UnityEngine;

public class AchievementList : MonoBehaviour {

    private UIGrid AchievementGrid;
    public GameObject template;
    private bool needreposition = false;
    private int[] arrangelist;
	// Use this for initialization
	void Start () {
        AchievementGrid = gameObject.GetComponent<UIGrid>();
	}
	
    public void InitAchievementList()
    {
        // Covers calls that arrive before Start has cached the grid.
        if (AchievementGrid == null)
            AchievementGrid = gameObject.GetComponent<UIGrid>();
        Refresh();
    }

	// Update is called once per frame
	void Update () {
	    if(AchievementGrid && needreposition)
        {
            AchievementGrid.Reposition();
            needreposition = false;
        }
	}

    void ReArrangeAchievementList()
    {
        // The index array is built once, sized from the list length on the first call; later calls
        // re-sort the previous order.
        if (arrangelist == null)
        {
            arrangelist = new int[GameInstance.mainPlayerInfo.achievements.achiList.Length];
            for (int i = 0; i < arrangelist.Length; ++i)
                arrangelist[i] = i;
        }
        for (int i = 0; i < arrangelist.Length - 1; i++)
        {
            for (int j = i + 1; j < arrangelist.Length; j++)
            {
                // Swaps when Compare returns -1, which moves higher ratios forward and finished
                // entries back. For example, ratios 0.2 at i and 0.5 at j swap, so 0.5 comes
                // first.
                if (Achievement.Compare(GameInstance.mainPlayerInfo.achievements.achiList[arrangelist[i]], GameInstance.mainPlayerInfo.achievements.achiList[arrangelist[j]]) == -1)
                {
                    int tempID = arrangelist[i];
                    arrangelist[i] = arrangelist[j];
                    arrangelist[j] = tempID;
                }
            }
        }
    }

    
    public void Refresh()
    {
        RemoveAllChild();
        if (GameInstance.mainPlayerInfo.achievements.achiList == null) return;
        ReArrangeAchievementList();
        
        for (int i =0; i < arrangelist.Length; ++i)
        {
            GameObject ai = Instantiate(template, Vector3.zero , Quaternion.identity) as GameObject;
            ai.transform.parent = transform;
            ai.transform.localPosition = new Vector3(0, 250, 0);
            ai.transform.localScale = new Vector3(1, 1 , 1);
            AchievementDisplay ad = ai.GetComponent<AchievementDisplay>();
            Achievement at = Achievement.Create(GameInstance.mainPlayerInfo.achievements.achiList[arrangelist[i]]);
            ad.SetAchievement(at);
            ad.Refresh();
        }
        AchievementGrid.Reposition();
        // Destroy only takes effect at the end of the frame, so the old rows are still children
        // here; the flag repositions the grid again once they are gone.
        needreposition = true;
    }

    void RemoveAllChild()
    {
        for (int i = 0; i < transform.childCount; ++i)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }
}
