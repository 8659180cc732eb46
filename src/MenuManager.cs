using UnityEngine;

public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Định nghĩa các trạng thái của menu UI
    /// </summary>
    enum MENUSTATE
    {
        MAINMENU_WORLDMAP=0,
        POPUP_STARTGAME,
        POPUP_PAUSEGAME,
        POPUP_REPLAY,
        POPUP_MISSIONFAIL,
        POPUP_MISSIONCOMPLETE,
        POPUP_MISSIONCOMPLETE_REWARD,
        POPUP_LEVELUP,		
		ON_GAME_PLAYING
    };
    /// <summary>
    /// Định nghĩa các button của MENUSTATE.POPUP_STARTGAME
    /// </summary>
    enum BUTTONID
    {
        BUTTONID_BACK = 0,
        BUTTONID_NEXT,		
		BOTTONID_CHANGE_LV_LEFT,
		BOTTONID_CHANGE_LV_RIGHT,
    };
    /// <summary>
    /// Định nghĩa mức độ chơi của person
    /// </summary>
    enum LEVELGAMEID
    {
        EASY=0,
        NORMAL,
        HARD,
        NIGHTMARE,
    }
    enum ISSUEINFO
    {
        ERROR = 0,
        SUCCESSFUL,
    };
    enum CURRENTLEVEL
    {
        CURRENTLEVEL_1 = 1,
        CURRENTLEVEL_2 = 2,
        CURRENTLEVE_3 = 3,
        CURRENTLEVE_4 = 4,
    };
    public static MenuManager Instance;
    private int m_state = 0;
    private int issue;
    public GameObject MAINMENU;
    public GameObject MAINMENU_WORLDMAP;
    public GameObject POPUP;
    public GameObject POPUP_STARTGAME;
    public GameObject POPUP_PAUSEGAME;
    public GameObject POPUP_REPLAY;
    public GameObject POPUP_MISSIONFAIL;
    public GameObject POPUP_MISSIONCOMPLETE;
    public GameObject POPUP_MISSIONCOMPLETE_REWARD;
    public GameObject POPUP_LEVELUP;
    private string CurrentLevelName;
	private int mapDifficulty = 0;    
    /// <summary>
    /// Khởi tạo tất cả các game object của menu.
    /// </summary>
    int InitGameObj()
    {
        if (!MAINMENU)
        {
            Utils.Log("<color=red>Missing GameObject MAINMENU</color>");
            return 0;
        }
        // FindChild returns null for a missing child, and reading .gameObject on that null throws,
        // so the null checks that follow only catch objects that were destroyed; a missing child
        // stops Start with an exception instead of logging.
        MAINMENU_WORLDMAP = MAINMENU.transform.FindChild("WorldMap").gameObject;
        if (!MAINMENU_WORLDMAP)
        {
            Utils.Log("<color=red>Missing GameObject MAINMENU_WORLDMAP</color>");
            return 0;
        }
        if (!POPUP)
        {
            Utils.Log("<color=red>Missing GameObject POPUP</color>");
            return 0;
        }
        POPUP_STARTGAME = POPUP.transform.FindChild("StartGame").gameObject;
        POPUP_PAUSEGAME = POPUP.transform.FindChild("PauseGame").gameObject;
        POPUP_REPLAY = POPUP.transform.FindChild("RePlay").gameObject;
        POPUP_MISSIONFAIL = POPUP.transform.FindChild("MissionFail").gameObject;
        POPUP_MISSIONCOMPLETE = POPUP.transform.FindChild("MissionComplete").gameObject;
        POPUP_MISSIONCOMPLETE_REWARD = POPUP.transform.FindChild("MissionComplete_Reward").gameObject;
        POPUP_LEVELUP = POPUP.transform.FindChild("LevelUp").gameObject;

        if (!POPUP_STARTGAME)
        {
            Utils.Log("<color=red>Missing GameObject POPUP_STARTGAME</color>");
            return 0;
        }
        if (!POPUP_PAUSEGAME)
        {
            Utils.Log("<color=red>Missing GameObject POPUP_PAUSEGAME</color>");
            return 0;
        }
        if (!POPUP_REPLAY)
        {
            Utils.Log("<color=red>Missing GameObject POPUP_REPLAY</color>");
            return 0;
        }
        if (!POPUP_MISSIONFAIL)
        {
            Utils.Log("<color=red>Missing GameObject POPUP_MISSIONFAIL</color>");
            return 0;
        }
        if (!POPUP_MISSIONCOMPLETE)
        {
            Utils.Log("<color=red>Missing GameObject POPUP_MISSIONCOMPLETE</color>");
            return 0;
        }
        if (!POPUP_MISSIONCOMPLETE_REWARD)
        {
            Utils.Log("<color=red>Missing GameObject POPUP_MISSIONCOMPLETE_REWARD</color>");
            return 0;
        }
        if (!POPUP_LEVELUP)
        {
            Utils.Log("<color=red>Missing GameObject POPUP_LEVELUP</color>");
            return 0;
        }        
        return 1;
    }
    /// <summary>
    /// Hiden tất cả các thành phần con trong GameObj
    /// <param name="Obj">Game object</param>
    /// </summary>
    void HidenChildGameObj(GameObject Obj)
    {
        for (int i = 0; i < Obj.transform.childCount; i++)
        {
            Obj.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Active tất cả các thành phần con trong GameObj
    /// <param name="Obj">Game object</param>
    /// </summary>
    void ShowChildGameObj(GameObject Obj)
    {
        for (int i = 0; i < Obj.transform.childCount; i++)
        {
            Obj.transform.GetChild(i).gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Hiden tất cả các thành phần trong Game object
    /// </summary>
    void HidenGameObj(GameObject Obj)
    {
        Obj.SetActive(false);
    }
    /// <summary>
    /// Active tất cả các thành phần trong Game object
    /// </summary>
    void ShowGameObj(GameObject Obj)
    {
        Obj.SetActive(true);
    }
    /// <summary>
    /// Hiden ObjBefore và show ObjAfter
    /// </summary>
    /// <param name="ObjBefore">Đối tượng game object cần ẩn</param>
    /// <param name="ObjAfter">Đối tượng game object cần hiện</param>
    void ShowNextMenu(GameObject ObjBefore, GameObject ObjAfter)
    {
        // trường hợp ObjBefore đang active thì ẩn đi
        if (ObjBefore.activeInHierarchy)
        {
            ObjBefore.SetActive(false);
        }
        // trường hợp ObjAfter đang in active thì show nó
        if (!ObjAfter.activeInHierarchy)
        {
            ObjAfter.SetActive(true);
        }
    }
    /// <summary>
    /// Khởi tạo các giá trị ban đầu
    /// </summary>    
    void Start()
    {
        Instance = this;
        // InitGameObj returns 0 or 1, matching ISSUEINFO.ERROR and SUCCESSFUL; Update and the
        // hiding below only run on 1, so a failed setup leaves the menu as it is in the scene and
        // inactive.
        issue = InitGameObj();

        //Lấy thông tin level
        LevelGameID lLevelGameID = POPUP_STARTGAME.transform.FindChild("LevelGame").GetComponent<LevelGameID>();
        setMapDifficulty(lLevelGameID.LevelID);
        m_state = (int)MENUSTATE.MAINMENU_WORLDMAP;

        if (issue == (int)ISSUEINFO.SUCCESSFUL)
        {
            // Hides every child so that each frame's state handler shows only the objects it
            // needs; MAINMENU and POPUP themselves stay active until the handlers change them.
            HidenChildGameObj(MAINMENU);
            HidenChildGameObj(POPUP);
        }       
    }        
    /// <summary>
    /// Cập nhật lại trạng thái của menu
    /// </summary>
    void Update()
    {        
        if (issue == (int)ISSUEINFO.SUCCESSFUL)
        {            
            // Each handler is called every frame and only calls SetActive when the active state is
            // wrong, so an object shown or hidden from outside is set back on the next frame.
            // States with an empty case leave the UI as it is.
            switch (m_state)
            {
                case (int)MENUSTATE.MAINMENU_WORLDMAP:
                    {
                        OnMainMenuWorldMap();
                        break;
                    }
                case (int)MENUSTATE.POPUP_STARTGAME:
                    {
                        OnPopUpStartGame();
                        break;
                    }
                case (int)MENUSTATE.POPUP_PAUSEGAME:
                    {
                        break;
                    }
                case (int)MENUSTATE.POPUP_REPLAY:
                    {
                        break;
                    }
                case (int)MENUSTATE.POPUP_MISSIONFAIL:
                    {
                        break;
                    }
                case (int)MENUSTATE.POPUP_MISSIONCOMPLETE:
                    {
                        break;
                    }
                case (int)MENUSTATE.POPUP_MISSIONCOMPLETE_REWARD:
                    {
                        break;
                    }
                case (int)MENUSTATE.ON_GAME_PLAYING:
                    {
                        OnGamePlaying();
                        break;
                    }
                default:
                    {
                        // Reached for any value outside MENUSTATE, including POPUP_LEVELUP, which
                        // has no case here, so setState with that value logs every frame.
                        Utils.Log("<color=red>MenuManager::OnClick [Error][Wrong state] </color>");
                        break;
                    }
            }
        }
    }
    /// <summary>
    /// Cập nhật trạng thái của button
    /// </summary>
    /// <param name="button_id">Id của button</param>
    public void OnClick(int button_id)
    {
        Utils.Log("<color=blue>MenuManager::OnClick [Info][Button Info] </color>" + button_id);
        // ON_GAME_PLAYING and POPUP_LEVELUP have no case here, so a click in either state lands in
        // default and logs the wrong-state error.
        switch (m_state)
        {
            case (int)MENUSTATE.MAINMENU_WORLDMAP:
                {
                    OnClickMainMenuWorldMap(button_id);
                    break;
                }
            case (int)MENUSTATE.POPUP_STARTGAME:
                {
                    OnClickPopUpStartGame(button_id);
                    break;
                }
            case (int)MENUSTATE.POPUP_PAUSEGAME:
                {
                    break;
                }
            case (int)MENUSTATE.POPUP_REPLAY:
                {
                    break;
                }
            case (int)MENUSTATE.POPUP_MISSIONFAIL:
                {
                    break;
                }
            case (int)MENUSTATE.POPUP_MISSIONCOMPLETE:
                {
                    break;
                }
            case (int)MENUSTATE.POPUP_MISSIONCOMPLETE_REWARD:
                {
                    break;
                }
            default:
                {
                    Utils.Log("<color=red>MenuManager::OnClick [Error][Wrong state] </color>");
                    break;
                }
        }
    }
    /// <summary>
    /// Thiết lập cho menu ở trạng thái MENUSTATE.MAINMENU_WORLDMAP
    /// </summary>
    public void OnMainMenuWorldMap()
    {
        if (!MAINMENU_WORLDMAP.activeInHierarchy)
        {
            ShowGameObj(MAINMENU_WORLDMAP);
        }
        if (!MAINMENU.activeInHierarchy)
        {
            ShowGameObj(MAINMENU);
        }
        if (POPUP.activeInHierarchy)
        {
            HidenGameObj(POPUP);
        }
    }
    /// <summary>
    /// Thiết lập lại trạng thái cho menu ở trạng thái MENUSTATE.MAINMENU_WORLDMAP
    /// </summary>
    /// <param name="button_id">Id của button</param>
    public void OnClickMainMenuWorldMap(int button_id)
    {
        Utils.Log("<color=blue>MenuManager::OnClickMainMenuWorldMap [Info][Button Info] </color>" + button_id);
        // Button ids 1..4 pick a map scene by name and open the start popup; any other id is
        // ignored and the state does not change.
        switch (button_id)
        {
            case (int)CURRENTLEVEL.CURRENTLEVEL_1:
                {
                    CurrentLevelName = "Map01_Day_Combine";                
                    m_state = (int)MENUSTATE.POPUP_STARTGAME;
                    break;
                }
            case (int)CURRENTLEVEL.CURRENTLEVEL_2:
                {
                    CurrentLevelName = "Map002_v01";                
                    m_state = (int)MENUSTATE.POPUP_STARTGAME;
                    break;
                }
            case (int)CURRENTLEVEL.CURRENTLEVE_3:
                {
                    CurrentLevelName = "Map003_v01";                
                    m_state = (int)MENUSTATE.POPUP_STARTGAME;
                    break;
                }
            case (int)CURRENTLEVEL.CURRENTLEVE_4:
                {
                    CurrentLevelName = "Map004_v01";                
                    m_state = (int)MENUSTATE.POPUP_STARTGAME;
                    break;
                }
            default:
                break;
        }
    }
    /// <summary>
    /// Thiết lập cho menu ở trạng thái MENUSTATE.POPUP_STARTGAME
    /// </summary>
    public void OnPopUpStartGame()
    {
        // trường hợp StartGame đang inactive thì show nó
        if (!POPUP_STARTGAME.activeInHierarchy)
        {
            ShowGameObj(POPUP_STARTGAME);
        }
        // trường hợp POPUP đang in active thì show nó
        if (!POPUP.activeInHierarchy)
        {
            ShowGameObj(POPUP);
        }
        // trường hợp MAINMENU_WORLDMAP đang active thì ẩn đi
        if (MAINMENU_WORLDMAP.activeInHierarchy)
        {
            HidenGameObj(MAINMENU_WORLDMAP);
        }        
    }
    /// <summary>
    /// Thiết lập cho menu ở trạng thái MENUSTATE.POPUP_STARTGAME
    /// </summary>
    /// <param name="button_id">Id của button</param>
    public void OnClickPopUpStartGame(int button_id)
    {
        Utils.Log("<color=blue>MenuManager::OnClickPopUpStartGame [Info][Button Info] </color>" + button_id);

        // The same button_id values mean different things in each state: 0 is Back here, while on
        // the world map maps start at 1.
        switch (button_id)
        {
            case (int)BUTTONID.BUTTONID_BACK:
                {
                    m_state = (int)MENUSTATE.MAINMENU_WORLDMAP;
                    break;
                }
            case (int)BUTTONID.BUTTONID_NEXT:
                {
                    LoadScene.Instance.Load(CurrentLevelName);
                    m_state = (int)MENUSTATE.ON_GAME_PLAYING;
                    // Runs after LoadScene.Instance.Load was called and the state switched, so
                    // GameLoop.instance must already exist here; the difficulty passed is the last
                    // value stored by setMapDifficulty, starting from the label's LevelID read in
                    // Start.
                    GameLoop.instance.setMapDifficulty(getMapDifficulty());
                    break;
                }
			case (int)BUTTONID.BOTTONID_CHANGE_LV_LEFT:
				{
					UILabel lUILabel = POPUP_STARTGAME.transform.FindChild("LevelGame").GetComponent<UILabel>();
					LevelGameID lLevelGameID = POPUP_STARTGAME.transform.FindChild("LevelGame").GetComponent<LevelGameID>();
					if (lLevelGameID)
					{
						lLevelGameID.LevelID = lLevelGameID.LevelID - 1;
						// Clamps at the low end: from EASY (0) a left press gives -1, which is
						// reset to 0, so the value stays within 0..3 and GetTextLevelGame always
						// has a name for it.
						if (lLevelGameID.LevelID <= (int)LEVELGAMEID.EASY )
						{
							lLevelGameID.LevelID = (int)LEVELGAMEID.EASY;
						}
						setMapDifficulty(lLevelGameID.LevelID);
					}
					if (lUILabel)
					{
						// lLevelGameID is read here even when the null check above was false, so
						// this line needs the LevelGameID component to be present next to the
						// label.
						lUILabel.text = GetTextLevelGame(lLevelGameID.LevelID);
					}

					break;
				}
			case (int)BUTTONID.BOTTONID_CHANGE_LV_RIGHT:
				{
					UILabel lUILabel = POPUP_STARTGAME.transform.FindChild("LevelGame").GetComponent<UILabel>();
					LevelGameID lLevelGameID = POPUP_STARTGAME.transform.FindChild("LevelGame").GetComponent<LevelGameID>();
					if (lLevelGameID)
					{
						lLevelGameID.LevelID = lLevelGameID.LevelID + 1;
						// Clamps at the high end: from NIGHTMARE (3) a right press gives 4, which
						// is reset to 3.
						if (lLevelGameID.LevelID >= (int)LEVELGAMEID.NIGHTMARE)
						{
							lLevelGameID.LevelID = (int)LEVELGAMEID.NIGHTMARE;
						}

						setMapDifficulty(lLevelGameID.LevelID);
					}
					if (lUILabel)
					{
						lUILabel.text = GetTextLevelGame(lLevelGameID.LevelID);
					}

					break;
				}
			default:
                {
                    break;
                }
        }
    }
    /// <summary>
    /// Maps 0..3 to the names shown on the label; any other value gives an empty string.
    /// </summary>
    public string GetTextLevelGame(int LevelID)
    {
        if (LevelID == (int)LEVELGAMEID.EASY)
        {
            return "EASY";
        }
        if (LevelID == (int)LEVELGAMEID.NORMAL)
        {
            return "NORMAL";
        }
        if (LevelID == (int)LEVELGAMEID.HARD)
        {
            return "HARD";
        }
        if (LevelID == (int)LEVELGAMEID.NIGHTMARE)
        {
            return "NIGHTMARE";
        }
        return string.Empty;
    }
    /// <summary>
    /// Thiết lập cho menu ở trạng thái MENUSTATE.ON_GAME_PLAYING
    /// </summary>
    public void OnGamePlaying()
    {
        if (POPUP.activeInHierarchy)
        {
            HidenGameObj(POPUP);
        }
        if (MAINMENU_WORLDMAP.activeInHierarchy)
        {
            HidenGameObj(MAINMENU_WORLDMAP);
        }
        // ẩn camera của menu khi đang chơi
        GameObject lMenuCameraObj = GameObject.FindWithTag("MenuCamera");
        Camera lMenuCamera = lMenuCameraObj ? lMenuCameraObj.camera : null;
        if (lMenuCamera && lMenuCamera.gameObject.activeInHierarchy)
        {
            lMenuCamera.gameObject.SetActive(false);
        }
    }
	/// <summary>
	/// Thiết lập trang thái hiện tại cho MenuManager
	/// </summary>
	/// <param name="state">State.</param>
	public void setState(int state)
	{
		m_state = state;	
	}
	/// <summary>
	/// Lấy trạng thái hiện tại của MenuManager
	/// </summary>
	/// <returns>The state.</returns>
	public int getState()
	{
		return m_state;	
	}
	/// <summary>
	/// Set tên map hiện tại
	/// </summary>
	/// <param name="levelName">Level name.</param>
	public void setCurrentLevelName(string levelName)
	{
		CurrentLevelName = levelName;
	}
	/// <summary>
	/// Get tên map hiện tại
	/// </summary>
	/// <returns>The current level name.</returns>
	public string getCurrentLevelName()
	{
		return CurrentLevelName;
	}
	/// <summary>
	/// Set level độ khó của mpa hiện tại
	/// </summary>
	/// <param name="_mapDifficulty">Map difficulty.</param>
	public void setMapDifficulty(int _mapDifficulty)
	{
		mapDifficulty = _mapDifficulty;
	}
	/// <summary>
	/// Get level độ khó của mpa hiện tại
	/// </summary>
	/// <returns>The map difficulty.</returns>
	public int getMapDifficulty()
	{
		return mapDifficulty;
	}
}
