/*
 * Shows a Facebook friend leaderboard with four pages, indexed -1 to 2, each sorted by a different
 * value. Update waits for isUpdateRank and for the HTTP layer to report that the Facebook ranking
 * has arrived, then builds one row per entry of rankFBInfo and shows page -1. The next and
 * previous buttons cycle curPage and re-sort the same rows, and the row whose user id is "me" sets
 * the current-rank label.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RankingInfo : MonoBehaviour {	
	
    public GameObject RankingTitleInfo;    

    public UILabel currentRank;
    public UILabel currentPage;
    public UIGrid grid;

    private int curPage = -1;
    private TweenPosition effect;
    private List<RankInfoIndex> listRank;

    public bool isUpdateRank = false;
    private float timeChange = 0;

    public static int BUTTON_MASK = 1000;
    
    void Update()
    {
        if (isUpdateRank && GameInstance.httpInst.getIsGetFBRank()) {
            Utils.Log("RankingInfo::Update---");
            
            // curPage must match the page shown, because sorting reads curPage rather than the
            // index passed in.
            curPage = -1;
            UpdateRankingList(GameInstance.mainPlayerInfo.rankFBInfo);
            ChangeRankingList(-1);

            isUpdateRank = false;
        }
    }
    
    #region Change Topic Ranking
    public void NextRankingList()
    {
        // Wraps forward: from 2 the page becomes 3, which resets to -1.
        curPage++;
        if (curPage >= 3)
            curPage = -1;

        ChangeRankingList(curPage);

    }

    public void PreRankingList()
    {
        // Wraps backward: from -1 the page becomes -2, which resets to 2.
        curPage--;
        if (curPage < -1)
            curPage = 2;

        ChangeRankingList(curPage);
    }

    public void ChangeRankingList(int _index)
    {        
        // Page titles use text ids 230 to 233 and the player's row label ids 237 to 240, since the
        // index runs from -1 to 2.
        currentPage.text = TextResource.Instance.GetText(231 + _index);
        listRank.Sort(SortByRankPage);
        for (int i = 0; i < listRank.Count; i++)
        {
            // Ranks are one-based positions in the freshly sorted list.
            listRank[i].UpdateRank(_index, i + 1);
            if (listRank[i].info.userId.CompareTo("me") == 0)
            {
                currentRank.text = "Current rank: " + (i + 1);
                listRank[i].UpdateName(TextResource.Instance.GetText(238 + _index));
            }
        }

        //reposition grid
        grid.Reposition();


    }

    int SortByRankPage(RankInfoIndex a, RankInfoIndex b)
    {
        // Compares b to a, so rows sort in descending order and the highest value ranks first.
        return b.getValue(curPage).CompareTo(a.getValue(curPage));
    }
    #endregion

    #region Update ranking
    public void UpdateRankingList(RankFBInfo[] rankFBInfo)
    {
        // Null or empty data returns early and leaves the existing rows and list untouched.
        if (rankFBInfo==null||rankFBInfo.Length == 0)
        {
            return;
        }
        // A new list is built each call; rows made earlier stay as children unless RefreshDisplay
        // destroys them.
        listRank = new List<RankInfoIndex>();
        grid = this.gameObject.GetComponent<UIGrid>();


        if (RankingTitleInfo != null && currentRank!=null)
        {
            for (int i = 0; i < rankFBInfo.Length; i++)
            {
                GameObject obj = Instantiate(RankingTitleInfo, Vector3.zero, Quaternion.identity) as GameObject;
                obj.transform.parent = this.transform;
                obj.transform.localScale = new Vector3(1, 1, 1);
                // Rows start 100 units apart downward; the grid repositions them afterwards.
                obj.transform.localPosition = new Vector3(0, -100 * i, 0);
                RankInfoIndex rankInfo = obj.GetComponent<RankInfoIndex>();
                rankInfo.InitRank(rankFBInfo[i], i);
                listRank.Add(rankInfo);        
            }
            this.transform.parent.GetComponent<UIPanel>().Refresh();
            grid.Reposition();
        }
        else
        {
            Utils.Log("<color=red>Error: Missing obj ItemShortcut</color>");
        }
    }
    #endregion
    public void RefreshDisplay()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            Destroy(this.transform.GetChild(i).gameObject);
        }
    }

    public void addAvatarFacebook(UITexture _av,Texture _tex) {
        _av.mainTexture = _tex;
    }
}
