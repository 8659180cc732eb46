/*
 * MenuMng drives the main menu scene through a state machine. Start finds the scene objects
 * through InitMenuObj and stores the result in issue. It then wires buttons, texts and sprites,
 * starts tutorials or delayed popups, and picks the first state from GameInstance.menuState or the
 * login settings. Each frame, Update compares the requested m_state with curentState. On a change
 * it runs OnChangeState, UpdateLocalizationTexts and UpdateDraw, then shifts the states, and it
 * always finishes with UpdateState and HandleBackKey. FixedUpdate adds one stamina point per 300
 * server seconds and sends a Facebook broadcast once its scheduled time has passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MenuMng : MonoBehaviour
{
	/// <summary>
	/// Set in Start, not Awake, so other objects should not read it during their own Awake.
	/// </summary>
	public static MenuMng Instance;

	private bool isNewVersion;

	/// <summary>
	/// Requested menu state. Update applies it on the next frame whenever it differs from
	/// curentState.
	/// </summary>
	private MenuDef.MENUSTATE m_state;

	/// <summary>
	/// The state most recently applied by Update. It starts as ERROR, so the first real m_state
	/// counts as a change.
	/// </summary>
	private MenuDef.MENUSTATE curentState;

	/// <summary>
	/// The state that was current before the last change. It is recorded by Update just before
	/// curentState is overwritten.
	/// </summary>
	private MenuDef.MENUSTATE preState;

	/// <summary>
	/// Result of InitMenuObj. Only the value 1 lets Start finish its setup and lets Update run the
	/// state machine.
	/// </summary>
	private int issue;

	/// <summary>
	/// Delay in seconds, set to 0.25 in Start, used when the daily gift popup is opened after
	/// returning to the menu.
	/// </summary>
	private float timeChangState;

	/// <summary>
	/// Threshold in server seconds since the server start time. It starts at 300 and grows by 300
	/// each time FixedUpdate grants a stamina point.
	/// </summary>
	private long timeUpdateEnegry;

	private bool isShowLoginOption;

	private string CurrentLevelName;

	/// <summary>
	/// Index passed to GetTextLevelGame for the difficulty label. Start resets it to 0.
	/// </summary>
	private int mapDifficulty;

	private LevelGameID levelID;

	private UILabel levelText;

	private bool isNewUser;

	private string namePlayer;

	private int myAvatarId;

	private int myAvatarIdClick;

	private string friendIDClick;

	private string txtTestPlayer;

	private StartGameReward myReward;

	public GameObject DropItem;

	private GameObject PlayerObj;

	public GameObject[] PlayerObjChild;

	public GameObject Story;

	public GameObject LoadingScreen;

	public GameObject MessageBoxManagerObj;

	private MessageBoxManager MessageBoxMng;

	public GameObject MailBox;

	private FUMailBox MailBoxGrid;

	private GameObject MailBox_Message;

	private GameObject MailBox_MailList;

	/// <summary>
	/// Ids of the mails currently selected in the mailbox.
	/// </summary>
	private int[] currentselectedmailid;

	public GameObject WorldMap;

	private WorldMapIndex worldMapIndex;

	public GameObject PopUp;

	private GameObject PopUp_ServerConnecting;

	private GameObject PopUp_ServerConnecting_btnFB;

	private GameObject PopUp_ServerConnecting_btnPAG;

	private GameObject PopUp_Register;

	private GameObject PopUp_Register_btnGO;

	private RegisterIndex registerIndex;

	public GameObject PopUp_AlphaBlend;

	private GameObject PopUp_UserInfo;

	private GameObject PopUp_StartGame;

	private StartGameIndex startGameIndex;

	private GameObject PopUp_StartGame_Info;

	private GameObject PopUp_PurchaseBar;

	private PurchaseBarIndex purChaseBarIndex;

	private GameObject PopUp_Setting;

	private SettingIndex settingIndex;

	private GameObject PopUp_Ranking;

	private RankingInfo rankingInfo;

	private RankIndex rankIndex;

	private GameObject PopUp_Ranking_btnBack;

	private GameObject PopUp_FriendInfo;

	private FriendInfoIndex friendInfoIndex;

	private GameObject PopUp_LocalRank;

	private GameObject PopUp_ConnetFb;

	private ConnetFbIndex ConnetFbIndex;

	private GameObject PopUp_ConflictedFb;

	private ConflictedFbIndex ConflictedFbIndex;

	private GameObject PopUp_GetGift;

	private GetGiftIndex getGiftIndex;

	private GameObject PopUp_DailyGift;

	private DailyGiftIndex dailyGiftIndex;

	private GameObject PopUp_DailyGiftInfo;

	private DailyGiftInfoIndex dailyGiftInfoIndex;

	private GameObject PopUp_DailyGiftScratch;

	private DailyGiftScratchIndex dailyGiftScratchIndex;

	private GameObject PopUp_Achievement;

	private AchievementList Popup_AchievementList;

	private GameObject PopUp_WeekGift;

	private WeekGiftIndex weekGiftIndex;

	private GameObject PopUp_PlayVideo;

	private GameObject PopUp_Mission;

	private MissionIndex missionIndex;

	private GameObject PopUp_MissionLite;

	private MissionLiteIndex missionLiteIndex;

	private GameObject PopUp_MissionInfo;

	private MissionInfoIndex missionInfoIndex;

	private GameObject PopUp_LevelUp;

	private LevelUpIndex levelUpIndex;

	private GameObject PopUp_Survey;

	private SurveyIndex surveyIndex;

	[HideInInspector]
	public GameObject Inventory;

	private InventoryIndex inventoryIndex;

	private GameObject Inventory_Info_ItemInfo;

	private GameObject Inventory_Equipments;

	private GameObject Inventory_Bag_Tags;

	private GameObject Inventory_Info;

	private GameObject Inventory_Upgrade;

	private GameObject Inventory_Buttons;

	private GameObject Inventory_Bag;

	private ItemUgradeNew itemupgradeHelper;

	public GameObject Shop;

	private ShopIndex shopIndex;

	public GameObject AppRequest;

	private AppRequestIndex appRequestIndex;

	public GameObject PopUp_Library;

	private LibraryIndex libraryIndex;

	public GameObject waitResponseBtn;

	public GameObject waitConnecting;

	public GameObject waitingScreen;

	private GameObject Inventory_Info_ItemInfo_Button_Equip;

	private GameObject Inventory_Info_ItemInfo_Button_UnEquip;

	private GameObject Inventory_Info_ItemInfo_Button_Upgrade;

	private GameObject MM_Tutorial;

	private UserInfoIndex userInfoIndex;

	private UISprite PopUp_UserInfo_uisAvatar;

	private string userId = string.Empty;

	private string nickname = string.Empty;

	private int avatarId = -1;

	private bool chooseAvatar;

	private bool chooseAvatarCheck;

	private int accountType;

	private string deviceId = string.Empty;

	private string session = string.Empty;

	private int level;

	private int exp;

	private int maxExp;

	private int staminar;

	private int star;

	private int diamond;

	private int baseHp;

	private int bonusHp;

	private int totalPower;

	private bool requestUpdateInfo;

	private bool isSendReqRankingFriendFacebook;

	private int crtMapId;

	/// <summary>
	/// Starts as true.
	/// </summary>
	private bool connectBtlFromMainmenu = true;

	private bool reqFBFriendsComplete;

	private bool unablePlayGame;

	private int currentRank;

	private bool isLoginFacebookIngame;

	private int TotalMapUnlocked;

	private bool isShowRatingPopup;

	/// <summary>
	/// In the Facebook login path, Start sets this to one second after the current Time.time.
	/// </summary>
	private float doFBLoginEndtime;

	private bool completeLoadAvatarFB;

	private int crtFacebookStepSync;

	private bool alreadySentNotifyNewRegister;

	public int totalSurvey;

	public int currentSurveyId = -1;

	public string surveyPrivateKey = string.Empty;

	/// <summary>
	/// -1 means no broadcast is pending. Any other value is the Time.time after which FixedUpdate
	/// sends the broadcast once and resets the field to -1.
	/// </summary>
	private float timeToBroadcastFacebook = -1f;

	public int currentMissionIndex;

	private bool FromAnotherScreen;

	/// <summary>
	/// Starts with three keys, 200, 300 and 500, each mapped to an empty string.
	/// </summary>
	public Dictionary<int, string> AVAILABLE_SUBMAPS = new Dictionary<int, string>
	{
		{
			200,
			string.Empty
		},
		{
			300,
			string.Empty
		},
		{
			500,
			string.Empty
		}
	};

	public int valueConflicted;

	private bool isSetSkin;

	private bool isSetSkinIngame;

	private void Awake()
	{
		// TimeCheckRating equal to 0 means no rating check has been scheduled yet, so the first
		// check is set 600 unscaled seconds ahead. For example, Awake at 30 s gives a check at 630
		// s.
		this.unablePlayGame = false;
		this.isShowLoginOption = true;
		if (GameLoop.instance.TimeCheckRating == 0f)
		{
			GameLoop.instance.TimeCheckRating = Time.unscaledTime + 600f;
		}
		// Loads the small data resources only when mapStamina is still null, so reloading the menu
		// does not load them twice.
		if (GameCore.Instance.mapStamina == null)
		{
			GameCore.Instance.LoadMiniDataResource();
		}
	}

	private void Start()
	{
		MenuMng.Instance = this;
		GameInstance.numLoadMenumng++;
		// Resets the time scale to 1, so deltaTime and the WaitForSeconds delays started below run
		// at normal speed.
		Time.timeScale = 1f;
		// The rating popup is flagged only when timed checks are on, the game is not yet rated,
		// and the scheduled time has passed. The next check is then pushed 600 s later.
		if (GameLoop.instance.gameSettings.isCheckRatingByTime && !GameLoop.instance.gameSettings.isRatingGame && Time.unscaledTime > GameLoop.instance.TimeCheckRating)
		{
			this.isShowRatingPopup = true;
			GameLoop.instance.TimeCheckRating = Time.unscaledTime + 600f;
		}
		this.isNewVersion = false;
		this.preState = MenuDef.MENUSTATE.ERROR;
		this.curentState = MenuDef.MENUSTATE.ERROR;
		// All setup below depends on InitMenuObj returning 1. Any other result logs an error and
		// leaves the menu idle.
		this.issue = this.InitMenuObj();
		this.timeChangState = 0.25f;
		this.isNewUser = true;
		this.namePlayer = string.Empty;
		this.myAvatarId = 0;
		this.timeUpdateEnegry = 300L;
		this.requestUpdateInfo = false;
		this.isSendReqRankingFriendFacebook = false;
		this.TotalMapUnlocked = GameInstance.staticControls.GetObjectDownloadVersion("TotalUnlockedMap");
		// int.Parse throws if the survey text at index 3 or 4 is not an integer, and that would
		// stop Start before the menu is set up.
		this.totalSurvey = int.Parse(TextResource.Instance.GetSurveyText(3));
		this.currentSurveyId = int.Parse(TextResource.Instance.GetSurveyText(4));
		this.surveyPrivateKey = TextResource.Instance.GetSurveyText(2);
		if (GameLoop.instance.backFromActionPhase)
		{
			this.SetSurveyButton();
		}
		if (this.issue == 1)
		{
			if (SoundManager.instance != null)
			{
				SoundManager.instance.Init();
			}
			this.HideAllScreen(false);
			this.SetUpButtonID();
			this.SetUpTextID();
			this.SetUpUISpriteID();
			DepthManager.setDepth(this.MessageBoxManagerObj, 1000, false);
			// The child path must match the scene hierarchy exactly, spelling included. If it is
			// missing, the difficulty label is simply not set up.
			Transform transform = this.PopUp_StartGame.transform.FindChild("Info/Bg/Difficuslt");
			if (transform)
			{
				this.levelID = transform.GetComponent<LevelGameID>();
				this.levelText = this.PopUp_StartGame.transform.FindChild("Info/Bg/Difficuslt/Label").GetComponent<UILabel>();
				this.mapDifficulty = 0;
				this.levelText.text = this.GetTextLevelGame(this.mapDifficulty);
			}
			this.myReward = this.startGameIndex.ReWard.GetComponent<StartGameReward>();
			// systemMemorySize is in megabytes. Below 256, a message is shown and Start returns
			// early, which skips the mailbox and achievement lookups, the texture reload and the
			// choice of the first state.
			if (SystemInfo.systemMemorySize < 256)
			{
				this.isShowLoginOption = false;
				MenuMng.Instance.ShowMess(2, TextResource.Instance.GetText(126), -1);
				return;
			}
			this.MailBoxGrid = this.MailBox.transform.FindChild("MailList/Mails/ScrollView/UIGrid").gameObject.GetComponent<FUMailBox>();
			this.Popup_AchievementList = this.PopUp_Achievement.transform.FindChild("AchievementList/Achievements/ScrollView/UIGrid").gameObject.GetComponent<AchievementList>();
			// Only the first matching tutorial or trigger in this chain runs, checked in order:
			// tutorial 1, then tutorial 3, then trigger 1.
			if (GameInstance.mainPlayerInfo != null && GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1))
			{
				GameInstance.mainPlayerInfo.tutorial.DoTutorial(2000, new object[]
				{
					this.MM_Tutorial
				});
			}
			else if (GameInstance.mainPlayerInfo != null && GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(3))
			{
				GameInstance.mainPlayerInfo.tutorial.DoTutorial(4, new object[]
				{
					this.MM_Tutorial
				});
			}
			else if (GameInstance.mainPlayerInfo != null && GameInstance.mainPlayerInfo.tutorial.NeedToDoTrigger(1, new object[0]))
			{
				GameInstance.mainPlayerInfo.tutorial.DoTrigger(1, 2000, new object[]
				{
					this.MM_Tutorial
				});
			}
			// After a return from play with no tutorial running, the flag is cleared so this runs
			// once. The daily gift opens only while countOpen is below the number of gifts the
			// user got, for example 2 opened of 3.
			if (GameInstance.mainPlayerInfo.tutorial.IsInactive() && GameLoop.instance.backFromActionPhase)
			{
				GameLoop.instance.backFromActionPhase = false;
				if (GameInstance.dailyGift.countOpen < GameInstance.dailyGift.dailyGiftsUserGot.Length)
				{
					base.StartCoroutine(this.ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_DAILYGIFT, this.timeChangState));
				}
			}
			// A newly reached map gets a popup only if it lies within TotalMapUnlocked. For
			// example, old 3, new 4 and total 10 gives a popup for 4. maxMapIdOld is updated
			// first, so the popup appears once.
			if (GameInstance.worldMapInfo != null && GameInstance.worldMapInfo.maxMapIdOld < GameInstance.worldMapInfo.maxMapId && GameInstance.worldMapInfo.maxMapId <= this.TotalMapUnlocked)
			{
				Utils.PingLog("Unlock Map");
				GameInstance.worldMapInfo.maxMapIdOld = GameInstance.worldMapInfo.maxMapId;
				base.StartCoroutine(this.OpenPopupUnlockWithTimeDelay(GameInstance.worldMapInfo.maxMapId, 0, 1f));
			}
		}
		else
		{
			Utils.Log("<Color=Red>Init Menu Obj Error...!</Color>");
			return;
		}
		base.GetComponent<UnloadAsset>().ReloadTexture();
		// A pending state handed over from another scene is applied after 0.5 s and then reset to
		// ERROR, so it is used only once. INVENTORY_EQUIP also passes the OPENINVENTORY event.
		if (GameInstance.menuState != MenuDef.MENUSTATE.ERROR)
		{
			if (GameInstance.menuState == MenuDef.MENUSTATE.INVENTORY_EQUIP)
			{
				base.StartCoroutine(this.ChangeStateWithTimeDelay(MenuDef.MENUSTATE.INVENTORY_EQUIP, 0.5f, MenuDef.STATEEVEN.OPENINVENTORY));
			}
			else
			{
				base.StartCoroutine(this.ChangeStateWithTimeDelay(GameInstance.menuState, 0.5f));
			}
			GameInstance.menuState = MenuDef.MENUSTATE.ERROR;
		}
		else if (GameInstance.isStartSessionGame)
		{
			if (GameLoop.instance.gameSettings.isFirstLoginGame)
			{
				this.setState(MenuDef.MENUSTATE.POPUP_SERVERCONNECTING);
			}
			else if (GameLoop.instance.gameSettings.isFacebookLogin)
			{
				this.doFBLoginEndtime = Time.time + 1f;
				this.ActiveWaitButton();
				this.setState(MenuDef.MENUSTATE.WAITTOSERVER_CONNECTING);
			}
			else
			{
				this.GameConnectServerSuccess();
			}
		}
		else
		{
			// When this is not a new session and no state is pending, the menu opens on the world
			// map and FromAnotherScreen is set.
			this.setState(MenuDef.MENUSTATE.MAINMENU_WORLDMAP);
			this.FromAnotherScreen = true;
		}
	}

	/// <summary>
	/// Waits _timer seconds and then opens the unlock popup through MessageBoxMng, reading
	/// worldMapInfo.maxMapId at that moment.
	/// </summary>
	private IEnumerator OpenPopupUnlockWithTimeDelay(int _id, int _lv, float _timer)
	{
		yield return new WaitForSeconds(_timer);
		this.MessageBoxMng.OpenUnlockMapPopup(GameInstance.worldMapInfo.maxMapId, 0);
		yield break;
	}

	/// <summary>
	/// Returns 1 when the Inventory object is found under the parent and every child lookup
	/// succeeds, and 0 otherwise. This is the same success code convention as issue.
	/// </summary>
	private int InitInventory()
	{
		this.Inventory = this.FindChildObj(base.transform.parent.gameObject, "Inventory");
		if (this.Inventory == null)
		{
			return 0;
		}
		try
		{
			this.Inventory_Equipments = this.Inventory.transform.FindChild("Equipments").gameObject;
			this.Inventory_Bag_Tags = this.Inventory.transform.FindChild("Bag/Tags").gameObject;
			this.Inventory_Info = this.Inventory.transform.FindChild("Info").gameObject;
			// Inventory_Upgrade must be assigned before its ItemUgradeNew component is read on the
			// next line. Likewise, Inventory_Info_ItemInfo must be assigned before its three
			// buttons are looked up.
			this.Inventory_Upgrade = this.Inventory.transform.FindChild("Info/BGUP").gameObject;
			this.itemupgradeHelper = this.Inventory_Upgrade.GetComponent<ItemUgradeNew>();
			this.Inventory_Buttons = this.Inventory.transform.FindChild("Buttons").gameObject;
			this.Inventory_Bag = this.Inventory.transform.FindChild("Bag").gameObject;
			this.Inventory_Info_ItemInfo = this.Inventory.transform.FindChild("Info/BG").gameObject;
			this.Inventory_Info_ItemInfo_Button_Equip = this.Inventory_Info_ItemInfo.transform.FindChild("Buttons/Equip").gameObject;
			this.Inventory_Info_ItemInfo_Button_UnEquip = this.Inventory_Info_ItemInfo.transform.FindChild("Buttons/UnEquip").gameObject;
			this.Inventory_Info_ItemInfo_Button_Upgrade = this.Inventory_Info_ItemInfo.transform.FindChild("Buttons/Upgrade").gameObject;
		}
		catch (UnityException ex)
		{
			Utils.LogError(ex.Message);
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Hides the waiting screen and unlocks the shop buttons, so the player can act again after the
	/// server reports an error.
	/// </summary>
	public void HandleErrorFromServer()
	{
		this.waitingScreen.SetActive(false);
		this.shopIndex.LockButton(false);
	}

	/// <summary>
	/// Handles the Escape key, which is the back button on Android. It does nothing while a
	/// tutorial is active, and an open message box takes priority over any state action.
	/// </summary>
	private void HandleBackKey()
	{
		bool keyDown = Input.GetKeyDown(KeyCode.Escape);
		if (!keyDown || GameInstance.mainPlayerInfo.tutorial.IsActive())
		{
			return;
		}
		if (this.MessageBoxMng.isMessageBoxShow)
		{
			this.MessageBoxMng.CloseAllMessage();
		}
		else
		{
			switch (this.m_state)
			{
			// On the world map, back shows message 129 as a type 1 message box instead of leaving
			// the state.
			case MenuDef.MENUSTATE.MAINMENU_WORLDMAP:
				if (!this.MessageBoxMng.isMessageBoxShow)
				{
					string message = TextResource.Instance.GetText(129);
					this.MessageBoxMng.ShowMessageBox(1, message, 1, NGUIText.Alignment.Center);
				}
				else
				{
					this.MessageBoxMng.CloseAllMessage();
				}
				break;
			// Every listed popup and screen handles back by calling OnClick(0, -1), so adding a
			// new closable state means adding its case here.
			case MenuDef.MENUSTATE.POPUP_STARTGAME:
			case MenuDef.MENUSTATE.POPUP_SETTING:
			case MenuDef.MENUSTATE.POPUP_RANKING:
			case MenuDef.MENUSTATE.POPUP_FRIENDINFO:
			case MenuDef.MENUSTATE.POPUP_LOCALRANK:
			case MenuDef.MENUSTATE.POPUP_DAILYGIFT:
			case MenuDef.MENUSTATE.POPUP_DAILYGIFTINFO:
			case MenuDef.MENUSTATE.POPUP_DAILYGIFTSCRATCH:
			case MenuDef.MENUSTATE.POPUP_LIBRARY:
			case MenuDef.MENUSTATE.POPUP_WEEKGIFT:
			case MenuDef.MENUSTATE.POPUP_PLAYVIDEO:
			case MenuDef.MENUSTATE.POPUP_MISSION:
			case MenuDef.MENUSTATE.POPUP_MISSIONLITE:
			case MenuDef.MENUSTATE.POPUP_MISSIONINFO:
			case MenuDef.MENUSTATE.POPUP_LEVELUP:
			case MenuDef.MENUSTATE.POPUP_SURVEY:
			case MenuDef.MENUSTATE.INVENTORY_EQUIP:
			case MenuDef.MENUSTATE.INVENTORY_UPGRADE:
			case MenuDef.MENUSTATE.MAIL_BOX:
			case MenuDef.MENUSTATE.SHOP:
			case MenuDef.MENUSTATE.APPREQUEST:
			case MenuDef.MENUSTATE.ACHIEVEMENT:
				this.OnClick(0, -1);
				break;
			// The get gift popup uses OnClick with id 1 instead of 0.
			case MenuDef.MENUSTATE.POPUP_GETGIFT:
				this.OnClick(1, -1);
				break;
			// During the story, back only shows text 137 as a popup and leaves the state
			// unchanged.
			case MenuDef.MENUSTATE.GAME_STORY:
			{
				string text = TextResource.Instance.GetText(137);
				this.MessageBoxMng.AddTextPopup(text, 10000f, 10000f);
				break;
			}
			}
		}
	}

	/// <summary>
	/// Maps each state to the root object and text id table it localizes. Any state not listed here
	/// keeps its current texts.
	/// </summary>
	private void UpdateLocalizationTexts(MenuDef.MENUSTATE m_state)
	{
		switch (m_state)
		{
		case MenuDef.MENUSTATE.INVENTORY_UPGRADE:
			this.UpdateLocalizationMenu(this.Inventory_Upgrade, MenuDef.TEXT_IDS_UPGRADEITEM);
			break;
		case MenuDef.MENUSTATE.INVENTORY_EQUIP:
			this.UpdateLocalizationMenu(this.Inventory, MenuDef.TEXT_IDS_INVENTORY);
			break;
		case MenuDef.MENUSTATE.MAIL_BOX:
			this.UpdateLocalizationMenu(this.MailBox_MailList, MenuDef.TEXT_IDS_MAILBOX);
			break;
		case MenuDef.MENUSTATE.ACHIEVEMENT:
			this.UpdateLocalizationMenu(this.PopUp_Achievement, MenuDef.TEXT_IDS_ACHIEVEMENT);
			break;
		case MenuDef.MENUSTATE.POPUP_GETGIFT:
			this.UpdateLocalizationMenu(this.PopUp_GetGift, MenuDef.TEXT_IDS_SHOP_OPENBOX);
			break;
		case MenuDef.MENUSTATE.POPUP_DAILYGIFT:
			this.UpdateLocalizationMenu(this.PopUp_DailyGift, MenuDef.TEXT_IDS_DAILYGIFT);
			break;
		case MenuDef.MENUSTATE.POPUP_DAILYGIFTINFO:
			this.UpdateLocalizationMenu(this.PopUp_DailyGiftInfo, MenuDef.TEXT_IDS_DAILYGIFT_INFO);
			break;
		case MenuDef.MENUSTATE.POPUP_WEEKGIFT:
			this.UpdateLocalizationMenu(this.PopUp_WeekGift, MenuDef.TEXT_IDS_WEEKGIFT);
			break;
		case MenuDef.MENUSTATE.POPUP_DAILYGIFTSCRATCH:
			this.UpdateLocalizationMenu(this.PopUp_DailyGiftScratch, MenuDef.TEXT_IDS_DAILYGIFT_SCRATCH);
			break;
		case MenuDef.MENUSTATE.SHOP:
			this.UpdateLocalizationMenu(this.Shop, MenuDef.TEXT_IDS_SHOP);
			break;
		case MenuDef.MENUSTATE.POPUP_LOCALRANK:
			this.UpdateLocalizationMenu(this.PopUp_LocalRank, MenuDef.TEXT_IDS_LOCAL_RANK);
			break;
		case MenuDef.MENUSTATE.POPUP_RANKING:
			this.UpdateLocalizationMenu(this.PopUp_Ranking, MenuDef.TEXT_IDS_RANKING);
			break;
		case MenuDef.MENUSTATE.POPUP_SERVERCONNECTING:
			this.UpdateLocalizationMenu(this.PopUp_ServerConnecting, MenuDef.TEXT_IDS_CONNECT);
			break;
		case MenuDef.MENUSTATE.POPUP_REGISTER:
			this.UpdateLocalizationMenu(this.PopUp_Register, MenuDef.TEXT_IDS_CHOOSE_AVATAR);
			break;
		case MenuDef.MENUSTATE.POPUP_CONFLICTEDFACEBOOK:
			this.UpdateLocalizationMenu(this.PopUp_ConflictedFb, MenuDef.TEXT_IDS_CONFLICTED);
			break;
		}
	}

	/// <summary>
	/// Assigns the text id table only on the first call for a given helper, then refreshes the
	/// texts for the current language on every call. Objects without a LocalizationHelper are
	/// skipped.
	/// </summary>
	private void UpdateLocalizationMenu(GameObject menu, int[] ids)
	{
		LocalizationHelper localization = menu.GetComponent<LocalizationHelper>();
		if (localization != null)
		{
			if (!localization.IsSetTextId())
			{
				localization.SetTextId(ids);
			}
			localization.UpdateText(TextResource.Instance.GetLanguageId());
		}
	}

	private void FixedUpdate()
	{
		if (GameInstance.httpInst != null)
		{
			// One stamina point is added per FixedUpdate at most. For example, with the threshold
			// at 300 and 320 server seconds elapsed, stamina goes up by 1 and the threshold
			// becomes 600. A larger jump is caught up over the following fixed steps.
			if (GameInstance.httpInst.getServertime() - GameInstance.httpInst.getServerStartTime() >= this.timeUpdateEnegry)
			{
				GameInstance.mainPlayerInfo.staminar++;
				this.timeUpdateEnegry += 300L;
				this.UpdateTextUserInfo();
			}
			// The broadcast is sent only when one is pending, its time has passed and the HTTP
			// session is logged on. Otherwise it stays pending for a later fixed step.
			if (this.timeToBroadcastFacebook != -1f && this.timeToBroadcastFacebook < Time.time && GameInstance.httpInst.alreadyLogon())
			{
				GameInstance.httpInst.SendBroadcastFB(GameInstance.mainPlayerInfo.facebookFriendList, this.nickname);
				this.timeToBroadcastFacebook = -1f;
			}
		}
	}

	private void Update()
	{
		// lockTime counts down by real frame time. Once it reaches the lowest float value, it is
		// reset to -1 so it stays a finite negative number.
		GameLoop.instance.lockTime -= Time.deltaTime;
		if (GameLoop.instance.lockTime <= -3.40282347E+38f)
		{
			GameLoop.instance.lockTime = -1f;
		}
		// When unablePlayGame is set, the state machine and back key handling stop.
		if (this.unablePlayGame)
		{
			return;
		}
		if (this.issue == 1)
		{
			// The order matters here. UpdateDraw gets the old curentState as its second argument,
			// so preState and curentState are updated only after OnChangeState, localization and
			// drawing have run.
			if (this.m_state != this.curentState)
			{
				Utils.CLog("Changed state: " + this.m_state);
				this.OnChangeState(this.m_state);
				this.UpdateLocalizationTexts(this.m_state);
				this.UpdateDraw(this.m_state, this.curentState);
				this.preState = this.curentState;
				this.curentState = this.m_state;
			}
			// UpdateState runs every frame, not only on a change, and after a change both
			// arguments are equal.
			this.UpdateState(this.m_state, this.curentState);
			this.HandleBackKey();
		}
	}

	/// <summary>
	/// Runs the drawing routine of the newly applied state. States with no case here, such as
	/// ERROR, draw nothing.
	/// </summary>
	public void UpdateDraw(MenuDef.MENUSTATE _m_state, MenuDef.MENUSTATE _cr_state)
	{
		switch (_m_state)
		{
		case MenuDef.MENUSTATE.MAINMENU_WORLDMAP:
			this.WorldMap_MainMap();
			break;
		case MenuDef.MENUSTATE.MAINMENU_WORLDMAP_FIGHT:
			this.WorldMap_Fight();
			break;
		case MenuDef.MENUSTATE.POPUP_SERVERCONNECTING:
			this.PopUpServerConnecting();
			break;
		case MenuDef.MENUSTATE.WAITTOSERVER_CONNECTING:
			this.PopUpWaitToServerConnecting();
			break;
		case MenuDef.MENUSTATE.POPUP_REGISTER:
			this.PopUpRegister();
			break;
		case MenuDef.MENUSTATE.POPUP_STARTGAME:
			this.PopUpStartGame();
			break;
		case MenuDef.MENUSTATE.POPUP_SETTING:
			this.PopUpSetting();
			break;
		case MenuDef.MENUSTATE.POPUP_WEEKGIFT:
			this.PopUpWeekGift();
			break;
		case MenuDef.MENUSTATE.POPUP_PLAYVIDEO:
			this.PopUpPlayVideo();
			break;
		case MenuDef.MENUSTATE.POPUP_MISSION:
			this.PopUpMission();
			break;
		case MenuDef.MENUSTATE.POPUP_MISSIONLITE:
			this.PopUpMissionLite();
			break;
		case MenuDef.MENUSTATE.POPUP_MISSIONINFO:
			this.PopUpMissionInfo();
			break;
		case MenuDef.MENUSTATE.POPUP_LEVELUP:
			this.PopUpLevelUp();
			break;
		case MenuDef.MENUSTATE.POPUP_RANKING:
			this.PopUpRanking();
			break;
		case MenuDef.MENUSTATE.POPUP_FRIENDINFO:
			this.PopUpFriendInfo();
			break;
		case MenuDef.MENUSTATE.POPUP_LOCALRANK:
			this.PopUpLocalRank();
			break;
		case MenuDef.MENUSTATE.INVENTORY_EQUIP:
			this.Inventory_Equip();
			break;
		case MenuDef.MENUSTATE.INVENTORY_UPGRADE:
			this.Inventory_Upgrade_Update();
			break;
		case MenuDef.MENUSTATE.GAME_STORY:
			this.GameStory();
			break;
		case MenuDef.MENUSTATE.MAIL_BOX:
			this.MailBoxPopUp();
			break;
		case MenuDef.MENUSTATE.APPREQUEST:
			this.AppRequestPopup();
			break;
		case MenuDef.MENUSTATE.SHOP:
			this.ShopUpdate();
			break;
		case MenuDef.MENUSTATE.POPUP_GETGIFT:
			this.PopUpGetGift();
			break;
		case MenuDef.MENUSTATE.POPUP_CONNETFACEBOOK:
			this.PopUpConnetFacebook();
			break;
		case MenuDef.MENUSTATE.POPUP_CONFLICTEDFACEBOOK:
			this.PopUpConflictedFacebook();
			break;
		case MenuDef.MENUSTATE.POPUP_DAILYGIFT:
			this.PopUpDailyGift();
			break;
		case MenuDef.MENUSTATE.POPUP_DAILYGIFTINFO:
			this.PopUpDailyGiftInfo();
			break;
		case MenuDef.MENUSTATE.POPUP_DAILYGIFTSCRATCH:
			this.PopUpDailyGiftScratch();
			break;
		case MenuDef.MENUSTATE.POPUP_LIBRARY:
			this.PopUpLibrary();
			break;
		case MenuDef.MENUSTATE.ACHIEVEMENT:
			this.AchievementPopup();
			break;
		case MenuDef.MENUSTATE.POPUP_SURVEY:
			this.PopUpSurvey();
			break;
		}
	}
}
