/*
 * Drives the panel shown before a map starts: title and difficulty line, high score, a mission
 * marker, and which of Fight, Unlock or the locked pane appears. It also runs two auto-cycling
 * scroll views. Each frame, the reward view advances after a two-second wait and, at its end,
 * swaps two drag elements and the particle groups. The rank view scrolls while isUpdateRank is set
 * and swaps the reward and local-rank panels once. CheckLockMap chooses the map state and applies
 * it through LockMap.
 */
using UnityEngine;

public class StartGameIndex : MonoBehaviour {

    /// <summary>
    /// Status codes passed to LockMap. Each one shows exactly one of the Fight button, the Unlock
    /// button or the locked pane.
    /// </summary>
    private const int STATUS_FIGHT = 1;
    private const int STATUS_UNLOCK = 2;
    private const int STATUS_LOCK = 3;

    public UILabel lblTitle;
	public UILabel lblChaperName;

	public UIButton btnDiffLeft;
    public UIButton btnDiffRight;

    public UIButton btnFight;
    public UIButton btnUnlock;
    public Transform paneUnlock;

    public UIButton btnShowHighScore;

    public UILabel highScore;
    public UILabel lbl_Energy;
    public UILabel lbl_Star;
    public UILabel lbl_lock;

    public MapMissionDisplay MapMission;

    public Transform Rw_Rk;
    public Transform ReWard;
    public Transform LocalRank;

    public GameObject dragElem1;
    public GameObject dragElem2;
    public UIScrollView rewScroll;
    public UIScrollView rew_Rank_Scroll;

    float timeChange = 0f;
    bool isUpdateRank = false;

    public GameObject[] particleItem;
    bool scroolChange = false;

    public GameObject unlockeffect;

    public UISprite missionIcon;

    /// <summary>
    /// Cleared by setUpdateScrollItem(false) to stop the reward view from auto-scrolling.
    /// </summary>
    private bool isUpdateScroll = true;
    public void PlayUnlockSuccessEffect()
    {
        if (unlockeffect != null)
        {
            ParticleSystem particalSm = unlockeffect.GetComponent<ParticleSystem>();
            particalSm.Play();
        }
    }
    void Start()
    {
        Initialize();
    }
    /// <summary>
    /// Initialize this instance.
    /// Method này sẽ đc gọi 1 lần duy nhất
    /// </summary>
    void Initialize()
    {
        timeChange = 0f;
        isUpdateRank = false;
        // The rank scroll starts at its far end. Setting scroolChange to true turns on particles 0
        // to 3 and turns off the rest.
        rew_Rank_Scroll.horizontalScrollBar.value = 1;
        scroolChange = true;
        HidePra(scroolChange);
    }
    public bool checkError() {
        // Returns true only when all five referenced widgets are assigned.
        if (btnDiffLeft && btnDiffRight && btnFight && btnUnlock && highScore)
            return true;
        return false;
    }
    public void setHighScore(string text)
    {
        // The map title and difficulty line are refreshed whenever the score is set.
        UpdateMapTitle();
        if (highScore != null)
        {
            highScore.text = text;
        }
        else
        {
            Utils.Log("<color=red>----------Missing obj highScore</color>");
        }
    }

    private void UpdateMapTitle()
    {
        string mapName = string.Empty;
        string diffName = string.Empty;
        string moon = string.Empty;
        // MapStoryHelper fills the three strings by ref. The moon text is shown in blue before the
        // difficulty name.
        MapStoryHelper.GetMapInfo(ref mapName, ref diffName, ref moon);
        lblTitle.text = mapName;
        lblChaperName.text = "[0063DD]" + moon + "[-]  " + diffName;
    }
    public void setUpdateScrollItem(bool _b)
    {
       isUpdateScroll = _b;
        dragElem1.SetActive(_b);
        rew_Rank_Scroll.UpdatePosition();
       // When stopping, dragElem1 is hidden. If it sits right of dragElem2, the two swap places so
       // dragElem1 takes the left position, and the first particle group is shown.
       if(!_b){
           if (dragElem1.transform.localPosition.x > dragElem2.transform.localPosition.x)
           {
               Vector3 pos = dragElem1.transform.localPosition;
               dragElem1.transform.localPosition = dragElem2.transform.localPosition;
               dragElem2.transform.localPosition = pos;
           }
           HidePra(true);
       }
    }
    void Update()
    {
        updateScrollItem();
        ShowHighScore(); 
    }
    void updateScrollItem()
    {
        // The timer keeps running until it passes two seconds. From then on, each frame adds 0.08
        // to the scrollbar; from 0 it crosses 0.99 on the 13th step (13 × 0.08 = 1.04). The view
        // then resets to 0, the two elements trade places, the particle groups flip and the wait
        // starts over.
        timeChange += Time.deltaTime;
        if (timeChange >= 2 && isUpdateScroll)
        {
            rewScroll.horizontalScrollBar.value += 0.08f;
            if (rewScroll.horizontalScrollBar.value >= 0.99f)
            {
                rewScroll.horizontalScrollBar.value = 0f;

                Vector3 pos = dragElem1.transform.localPosition;
                dragElem1.transform.localPosition = dragElem2.transform.localPosition;
                dragElem2.transform.localPosition = pos;
                scroolChange = !scroolChange;
                HidePra(scroolChange);
                timeChange = 0f;
            }
        }
    }
    /// <summary>
    /// Particles 0 to 3 take value and those from index 4 up take the opposite, so the two groups
    /// are always in opposite states.
    /// </summary>
    void HidePra(bool value)
    {
        for (int i = 0; i < particleItem.Length;i++ )
        {
            if (i >= 4)
            {
                particleItem[i].SetActive(!value);
            }
            else
            particleItem[i].SetActive(value);
        }
    }
    public void HideAllPra()
    {
        for(int i=0;i<particleItem.Length;i++)
        {
            particleItem[i].SetActive(false);
        }
    }
    public void ShowHighScore()
    {
        if(isUpdateRank)
        {
            // Advances the rank view by 0.08 per frame. On reaching either end, it resets to 0,
            // swaps the reward and local-rank panel positions and stops until setUpdateRank(true)
            // is called again.
            rew_Rank_Scroll.verticalScrollBar.value += 0.08f;
            if (rew_Rank_Scroll.verticalScrollBar.value >= 0.99f || rew_Rank_Scroll.verticalScrollBar.value <= 0.01f)
            {
                rew_Rank_Scroll.verticalScrollBar.value = 0f;

                Vector3 pos = ReWard.transform.localPosition;
                ReWard.transform.localPosition = LocalRank.transform.localPosition;
                LocalRank.transform.localPosition = pos;
                isUpdateRank = false;
            }
        }
    }
    /// <summary>
    /// Updates the top hight score.
    /// Muốn update text phải active obj trước nếu không sẽ xãy ra lỗi
    /// </summary>
    /// <param name="localRankFBInfo">Local rank FB info.</param>
    public void UpdateTopHightScore(RankFBInfo[] localRankFBInfo)
    {
        // The ranking list is the first child under LocalRank's "RankInfo" object. Nothing is
        // updated if that child has no LocalRankingInfo.
        LocalRankingInfo localRankingInfo = LocalRank.transform.FindChild("RankInfo").GetChild(0).GetComponent<LocalRankingInfo>();
        if(localRankingInfo)
        {
            Utils.Log("UpdateTopHightScore: ");
            localRankingInfo.UpdateRankingList(localRankFBInfo);
        }
    }

    public void setUpdateRank(bool value)
    {
        isUpdateRank = value;
    }

    public void CheckLockMap(int mapId, int mapDiff)
    {
        UIButton btn = btnUnlock.GetComponent<UIButton>();
        BoxCollider collider = btnUnlock.GetComponent<BoxCollider>();
        Color _color = new Color(0.5f, 0.5f, 0.5f, 0.45f);
        int maxDif = GameInstance.worldMapInfo.getMaxDiffOnMap(mapId);

        // Checked first: difficulty 0 at the highest reached level compares the total stars over
        // all missions with the unlock price. A positive price shows Unlock with "stars/price", in
        // red while short, e.g. "4/10". A zero price goes straight to Fight.
        if (mapDiff == 0 && maxDif == mapDiff)
        {
            btnUnlock.defaultColor = Color.white;
            int price = GameInstance.worldMapInfo.getPriceOnMap(mapId, mapDiff);
            int unlockStar = MenuResource.Instance.mapmissionData.GetTotalStars();
            if (price > 0)
            {
                lbl_Star.text = unlockStar + "/" + price;
                LockMap(STATUS_UNLOCK);
                if (price > unlockStar)
                {
                    lbl_Star.color = new Color(1, 0, 0);
                }
                else
                {
                    lbl_Star.color = new Color(1, 1, 1);
                }
            }
            else
                LockMap(STATUS_FIGHT);
        }
        else if (mapDiff > maxDif)
        {
            // A difficulty beyond the highest reached one is locked, and the label names the
            // previous difficulty. For example, mapDiff 3 shows the getTXTLevel(2) hard text.
            LockMap(STATUS_LOCK);
            lbl_lock.text = getTXTLevel(mapDiff - 1);
        }
        else if (mapDiff == maxDif)
        {
            // At the highest reached difficulty above zero, a positive price with fewer than 3
            // stars on this mission keeps it locked. Otherwise, a positive price sends an
            // unlock-by-star request and Fight is shown without waiting for a reply.
            int price = GameInstance.worldMapInfo.getPriceOnMap(mapId, mapDiff);
            int star = MenuResource.Instance.mapmissionData.GetMission(mapId, mapDiff).GetTotalStars();
            if (star < 3 && price > 0)
            {
                // Chua an sao tv
                LockMap(STATUS_LOCK);
                lbl_lock.text = getTXTLevel(mapDiff - 1);
            }
            else
            {
                if (price > 0)
                {
                    GameInstance.httpInst.SendUnlockMapByStar(mapId, mapDiff);
                }
                LockMap(STATUS_FIGHT);
            }
        }
        else
        {
            // Any difficulty below the highest reached one is always playable.
            LockMap(STATUS_FIGHT);
        }
    }

    public void CheckMission(int mapId, int mapDiff, MissionObj[] missions)
    {
        // The marker stays hidden unless a mission matches both map and difficulty. The first
        // match tints it from DIFFICULTY_COLOR_2, indexed by its difficulty.
        missionIcon.gameObject.SetActive(false);
        if (missions != null)
        {
            for (int i = 0; i < missions.Length; i++)
            {
                if (missions[i].getMapID() == mapId && missions[i].getDifficulty() == mapDiff)
                {
                    missionIcon.color = MissionObj.DIFFICULTY_COLOR_2[missions[i].getDifficulty()];
                    missionIcon.gameObject.SetActive(true);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// A value outside 1 to 3 hides all three controls.
    /// </summary>
    public void LockMap(int value)
    {
        HideObj(value == STATUS_FIGHT, btnFight.gameObject);
        HideObj(value == STATUS_UNLOCK, btnUnlock.gameObject);
        HideObj(value == STATUS_LOCK, paneUnlock.gameObject);
    }
       
    public void HideObj(bool value, GameObject obj)
    {
        if (obj != null)
            if (value != obj.activeSelf)
                obj.SetActive(value);
    }

    /// <summary>
    /// Maps difficulties 0 to 3 to coloured names, with anything else falling back to easy. The
    /// name is then inserted into the TAP_UNLOCK_MAP template.
    /// </summary>
    private string getTXTLevel(int _lv)
    {
        string color = string.Empty;
        string txt = string.Empty;
        switch (_lv)
        {
            case 0: color = "[b0f6a0]" + TextResource.Instance.GetText(TextResource.idtext.MN_EASY) + "[-]"; break;
            case 1: color = "[ffd700]" + TextResource.Instance.GetText(TextResource.idtext.MN_MEDIUM) + "[-]"; break;
            case 2: color = "[ff7373]" + TextResource.Instance.GetText(TextResource.idtext.MN_HARD) + "[-]"; break;
            case 3: color = "[5900b3]" + TextResource.Instance.GetText(TextResource.idtext.MN_NIGHTMARE) + "[-]"; break;
            default:color = "[b0f6a0]" + TextResource.Instance.GetText(TextResource.idtext.MN_EASY) + "[-]"; break;
        }
        txt = Utils.ParseString(TextResource.Instance.GetText(TextResource.idtext.TAP_UNLOCK_MAP), color);
        return txt;
    }

	public void SetUpButtonID()
	{
		setMenuButtonId(btnFight, MenuDef.BUTTONID.FIGHT);
		setMenuButtonId(btnUnlock, MenuDef.BUTTONID.UNLOCK_MAP);
	    setMenuButtonId(btnDiffLeft, MenuDef.BUTTONID.CHANGE_LV_LEFT);
		setMenuButtonId(btnDiffRight, MenuDef.BUTTONID.CHANGE_LV_RIGHT);
        setMenuButtonId(btnShowHighScore, MenuDef.BUTTONID.SG_TOPRANKING);
        
	}
    private void setMenuButtonId(UIButton obj, MenuDef.BUTTONID id)
    {
        int _id = (int)id;
        // Each button needs a MenuButtonID component; the enum value is stored there as an int.
        MenuButtonID menuObj = obj.GetComponent<MenuButtonID>();
        menuObj.setButtonId(_id);
    }
}
