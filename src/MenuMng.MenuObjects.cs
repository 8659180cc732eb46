/*
 * Sets up and drives the main menu's objects: InitMenuObj resolves popups, index components and
 * the message box under the menu roots, and returns 1 only when every required root was found, 0
 * otherwise. The rest of the class works on the references it fills in. Server and battle response
 * handlers refresh the UI and move the menu through MenuDef.MENUSTATE, using delayed coroutines
 * for most screen changes. Map difficulty is kept in mapDifficulty, GameLoop and per-map slots in
 * fuMapInfo. Facebook login, friend and profile requests, avatar loading and sharing pass through
 * chained callbacks that share counters and flags on this class.
 */
using UnityEngine;

public partial class MenuMng : MonoBehaviour
{
    private int InitMenuObj()
	{
		// Returns 0 at the first required root that is missing (Story, MailBox, the message box
		// object, WorldMap, PopUp, the inventory or the Tutorial sibling), leaving later fields
		// unset, so callers must treat 0 as an incomplete menu.
		if(Story == null) return 0;

        if(MailBox != null)
        {
            MailBox_Message = MailBox.transform.FindChild("Message").gameObject;
            MailBox_MailList = MailBox.transform.FindChild("MailList").gameObject;
        }
		else return 0;

		if(MessageBoxManagerObj != null)
		{
			// The manager is initialised before its button text ids are set, so init runs first
			// and cannot reset them.
			MessageBoxMng = MessageBoxManagerObj.GetComponent<MessageBoxManager>();
			MessageBoxMng.init();
            MessageBoxMng.SetButtonID((int)MenuDef.POPUP_TEXT.COMMON_BACK, (int)MenuDef.POPUP_TEXT.COMMON_RETRY, (int)MenuDef.POPUP_TEXT.COMMON_HIGHEST_LEVEL, (int)MenuDef.POPUP_TEXT.COMMON_BOUGHT_OUT, (int)MenuDef.POPUP_TEXT.COMMON_CLICKED_OUT);
        }
		else return 0;

		if(WorldMap != null)
		{
			worldMapIndex = WorldMap.GetComponent<WorldMapIndex>();
			worldMapIndex.Init();
		}
		else return 0;

		// Each popup under PopUp is optional: a missing child leaves its field and index component
		// null rather than failing the whole setup.
		if(PopUp != null)
		{
            PopUp_ServerConnecting = FindChildObj(PopUp, "ServerConnecting");
            if(PopUp_ServerConnecting)
            {
                PopUp_ServerConnecting_btnFB = FindChildObj(PopUp_ServerConnecting, "Info/ConnectFB");
                PopUp_ServerConnecting_btnPAG = FindChildObj(PopUp_ServerConnecting, "Info/ConnectAG");
            }

            PopUp_Register = FindChildObj(PopUp, "Register");
            if(PopUp_Register)
            {
                PopUp_Register_btnGO = FindChildObj(PopUp_Register, "Info/btnGo");
                registerIndex = PopUp_Register.GetComponent<RegisterIndex>();
            }

            PopUp_UserInfo = FindChildObj(PopUp, "UserInfo");
            if(PopUp_UserInfo) userInfoIndex = PopUp_UserInfo.GetComponent<UserInfoIndex>();

            PopUp_PurchaseBar = FindChildObj(PopUp, "PurchaseBar");
            if(PopUp_PurchaseBar) purChaseBarIndex = PopUp_PurchaseBar.GetComponent<PurchaseBarIndex>();

            PopUp_StartGame = FindChildObj(PopUp, "StartGame");
            if(PopUp_StartGame != null)
            {
                PopUp_StartGame_Info = FindChildObj(PopUp_StartGame, "Info");
                // The StartGame index sits on the "Info" child, not on the popup root, unlike most
                // other popups here.
                startGameIndex = PopUp_StartGame_Info.GetComponent<StartGameIndex>();
            }

            PopUp_Setting = FindChildObj(PopUp, "Setting");
            if(PopUp_Setting != null)
            {
                settingIndex = PopUp_Setting.GetComponent<SettingIndex>();
            }

            PopUp_PlayVideo = FindChildObj(PopUp, "PlayVideo");

            PopUp_WeekGift = FindChildObj(PopUp, "WeekGift");
            if(PopUp_WeekGift != null)
            {
                weekGiftIndex = PopUp_WeekGift.GetComponent<WeekGiftIndex>();
                weekGiftIndex.SetButtonId();
            }

            PopUp_Mission = FindChildObj(PopUp, "Challenge");
            if(PopUp_Mission != null)
            {
                missionIndex = PopUp_Mission.GetComponent<MissionIndex>();
            }

            PopUp_MissionLite = FindChildObj(PopUp, "ChallengeLite");
            if(PopUp_MissionLite != null)
            {
                missionLiteIndex = PopUp_MissionLite.GetComponent<MissionLiteIndex>();
            }

            PopUp_MissionInfo = FindChildObj(PopUp, "Challenge_Info");
            if(PopUp_MissionInfo != null)
            {
                missionInfoIndex = PopUp_MissionInfo.GetComponent<MissionInfoIndex>();
            }

            PopUp_LevelUp = FindChildObj(PopUp, "LevelUp");
            if(PopUp_LevelUp != null)
            {
                levelUpIndex = PopUp_LevelUp.GetComponent<LevelUpIndex>();
            }

            PopUp_Ranking = FindChildObj(PopUp, "Ranking");
            if(PopUp_Ranking != null)
            {
                PopUp_Ranking_btnBack = FindChildObj(PopUp_Ranking, "Info/btnBack");
                // FindChild's result is used without a null check, so a Ranking popup without this
                // child path fails here.
                rankingInfo = PopUp_Ranking.transform.FindChild("Info/RankInfo/List").GetComponent<RankingInfo>();
                rankIndex = PopUp_Ranking.GetComponent<RankIndex>();
                rankIndex.SetUpButtonID();
            }

            PopUp_FriendInfo = FindChildObj(PopUp, "FriendInfo");
            if(PopUp_FriendInfo != null)
            {
                friendInfoIndex = PopUp_FriendInfo.GetComponent<FriendInfoIndex>();
            }

            PopUp_LocalRank = FindChildObj(PopUp, "LocalRank");

            PopUp_GetGift = FindChildObj(PopUp, "GetGift");
            if((PopUp_GetGift != null))
            {
                getGiftIndex = PopUp_GetGift.GetComponent<GetGiftIndex>();
            }

            PopUp_ConnetFb = FindChildObj(PopUp, "ConnetFacebook");
            if(PopUp_ConnetFb != null)
            {
                ConnetFbIndex = PopUp_ConnetFb.GetComponent<ConnetFbIndex>();
                ConnetFbIndex.SetUpButtonID();
            }

            PopUp_ConflictedFb = FindChildObj(PopUp, "conflictedFacebook");
            if(PopUp_ConflictedFb != null)
            {
                ConflictedFbIndex = PopUp_ConflictedFb.GetComponent<ConflictedFbIndex>();
                ConflictedFbIndex.SetUpButtonID();
            }

            PopUp_DailyGift = FindChildObj(PopUp, "DailyGift");
            if(PopUp_DailyGift != null)
            {
                dailyGiftIndex = PopUp_DailyGift.GetComponent<DailyGiftIndex>();
            }

            PopUp_DailyGiftInfo = FindChildObj(PopUp, "DailyGift_Info");
            if(PopUp_DailyGiftInfo != null)
            {
                dailyGiftInfoIndex = PopUp_DailyGiftInfo.GetComponent<DailyGiftInfoIndex>();
            }

            PopUp_DailyGiftScratch = FindChildObj(PopUp, "DailyGift_Scratch");
            if(PopUp_DailyGiftScratch != null)
            {
                dailyGiftScratchIndex = PopUp_DailyGiftScratch.GetComponent<DailyGiftScratchIndex>();
            }

            PopUp_Achievement = FindChildObj(PopUp, "Achievement");
            if(PopUp_Achievement != null)
            {
            }

            PopUp_Survey = FindChildObj(PopUp, "Survey");
            if(PopUp_Survey != null)
            {
                surveyIndex = PopUp_Survey.GetComponent<SurveyIndex>();
            }



        }
		else return 0;

        // InitInventory uses the same convention: 0 means failure and stops setup.
        int invenSetIndex = InitInventory();
        if(invenSetIndex == 0) return 0;

        // Tutorial is searched under this object's parent, not under PopUp, so it must be a
        // sibling branch of the menu.
        MM_Tutorial = FindChildObj(transform.parent.gameObject, "Tutorial");
        if(MM_Tutorial == null) return 0;

		if(Shop != null) shopIndex = Shop.GetComponent<ShopIndex>();
		if(AppRequest != null) appRequestIndex = AppRequest.GetComponent<AppRequestIndex>();
		if(PopUp_Library != null) libraryIndex = PopUp_Library.GetComponent<LibraryIndex>();


        // Every player child gets its own init, and PlayerObjChild must already be assigned with
        // no null entries.
        for(int i = 0; i < PlayerObjChild.Length; i++)
        {
            PlayerObjChild[i].GetComponent<PlayerMenu>().init();
        }

        return 1;
    }

    /// <summary>
    /// Only children whose active state differs are changed, so calling this repeatedly with the
    /// same flag does not call SetActive again.
    /// </summary>
    void HidenChildMenuObj(GameObject Obj, bool active)
    {
        for(int i = 0; i < Obj.transform.childCount; i++)
        {
            if(Obj.transform.GetChild(i).gameObject.activeSelf != active)
            {
                Obj.transform.GetChild(i).gameObject.SetActive(active);
            }
        }
    }

    /// <summary>
    /// Null-safe counterpart for a single object: nothing happens for a null object or one already
    /// in the wanted state.
    /// </summary>
    void HidenMenuObj(GameObject Obj, bool active)
    {
        if((Obj != null) && (Obj.activeSelf != active))
        {
            Obj.gameObject.SetActive(active);
        }
    }

    public void HidenPlayerObj(bool active)
    {
        HidenMenuObj(PlayerObj, active);
    }

    /// <summary>
    /// Notifications are shown only in the scene named "MenuManager" and only once the message box
    /// manager exists, so calls made in other scenes are dropped silently.
    /// </summary>
    public void ShowMessageNotification(string message)
    {
        if((Application.loadedLevelName == "MenuManager") && (MessageBoxMng != null))
        {

            MessageBoxMng.AddTextPopup(message, 0, 450);

            // A notification with this phrase triggers a new fetch of the Facebook friend list so
            // the friend data picks up the change.
            if(message.Contains("joined Sky Target"))
            {
                Instance.RequestFBAppFriend();
            }
        }
    }

    public void ShowMess(int messId, string message, int command = -1)
    {
        if(MessageBoxMng != null) MessageBoxMng.ShowMessageBox(messId, message, command);
    }

    public void ShowTextPopup(string message, float x = 0, float y = 0)
    {
        if(MessageBoxMng != null) MessageBoxMng.AddTextPopup(message, x, y);
    }

    public void ShowMessageInfo(string message, string title)
    {
        if(MessageBoxMng != null) MessageBoxMng.ShowMessageShowInfo(message, title);
    }

    /// <summary>
    /// Maps a difficulty id to its display label and returns an empty string for any id outside the
    /// four known levels.
    /// </summary>
    public string GetTextLevelGame(int LevelID)
    {
        if(LevelID == (int)GameDefine.Difficulty.EASY)
        {
            return "EASY";
        }
        else if(LevelID == (int)GameDefine.Difficulty.NORMAL)
        {
            return "NORMAL";
        }
        else if(LevelID == (int)GameDefine.Difficulty.HARD)
        {
            return "HARD";
        }
        else if(LevelID == (int)GameDefine.Difficulty.NIGHTMARE)
        {
            return "NIGHTMARE";
        }

        return string.Empty;
    }

    /// <summary>
    /// Greys out the fight button and disables its collider when the requested difficulty is above
    /// the highest unlocked for the map, e.g. max 1 and request 2 gives a disabled button, request
    /// 1 an enabled one.
    /// </summary>
    public void UnlockMapDiff(int mapId, int mapDiff)
    {
        BoxCollider boxColliderStart = startGameIndex.btnFight.GetComponent<BoxCollider>();
        UIButton uiButtonStart = startGameIndex.btnFight.GetComponent<UIButton>();
        // Disabled look: mid grey at 0.45 alpha, set as the default colour so the button keeps it
        // when not hovered.
        Color colorButtonDisable = new Color(0.5f, 0.5f, 0.5f, 0.45f);

        if(mapDiff > GameInstance.worldMapInfo.getMaxDiffOnMap(mapId))
        {
            if(uiButtonStart) uiButtonStart.defaultColor = colorButtonDisable;
            if(boxColliderStart) boxColliderStart.enabled = false;
        }
        else
        {
            if(uiButtonStart) uiButtonStart.defaultColor = Color.white;
            if(boxColliderStart) boxColliderStart.enabled = true;
        }

        // The lock and mission displays are refreshed after the button state, for the same map and
        // difficulty.
        startGameIndex.CheckLockMap(mapId, mapDiff);
        startGameIndex.CheckMission(mapId, mapDiff, GameInstance.mainPlayerInfo.mission.missions);
    }

    /// <summary>
    /// Reapplies UnlockMapDiff to the map and difficulty currently stored on this menu.
    /// </summary>
    public void UpdateUnlockMapDiff()
    {
        int mapId = crtMapId;
        int mapDiff = mapDifficulty;
        UnlockMapDiff(mapId, mapDiff);
    }

    public void OpenPopupUnlockMapDiff()
    {
        int mapId = crtMapId;
        int mapDiff = mapDifficulty;
    }

    /// <summary>
    /// Linear search over the world map list for the entry matching both crtMapId and
    /// mapDifficulty; the first match's completed points are also pushed to GameLoop as the high
    /// score. Returns 0 when nothing matches, and in that case GameLoop's score is left as it was.
    /// </summary>
    public int GetHighScoreOnMap()
    {
        WorldMapElem[] worldMapElems = new WorldMapElem[GameInstance.worldMapInfo.getNumOfList()];
        worldMapElems = GameInstance.worldMapInfo.getListWorldMap();
        int numOfList = GameInstance.worldMapInfo.getNumOfList();

        for(int i = 0; i < numOfList; i++)
        {
            if((worldMapElems[i].getMapId() == crtMapId) && (worldMapElems[i].getMapLevel() == mapDifficulty))
            {
                GameLoop.instance.setHighScore(worldMapElems[i].getCompletedPoint());
                return worldMapElems[i].getCompletedPoint();
            }
        }

        return 0;
    }

    /// <summary>
    /// After the story intro ends the state moves straight to registration, with no delay
    /// coroutine.
    /// </summary>
    public void GameStoryFinish()
    {
        AnalyticsScript.Instance.LogScreen("[MM] Complete story intro");
        setState(MenuDef.MENUSTATE.POPUP_REGISTER);
    }

    public void UpdateAppRequestItem()
    {
        appRequestIndex.onUpdateItem();
    }

    public void updateGiftRanking()
    {
        PlayerInfo.CheckRewardInvitesFriend();
        rankIndex.UpdateGift();
    }

    /// <summary>
    /// The state change is delayed by timeChangState, but the user info is set right away, so the
    /// popup already holds its data when it appears.
    /// </summary>
    public void ShowConflictedFacebook(int _old)
    {
        StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_CONFLICTEDFACEBOOK, timeChangState));
        ConflictedFbIndex.setInfoUser(_old);
    }

    /// <summary>
    /// Hides the start, user and register popups and the world map back button before showing the
    /// loading screen, then sets LOADING without delay.
    /// </summary>
    public void ShowLoading()
    {
        PopUp_StartGame.SetActive(false);
        PopUp_UserInfo.SetActive(false);
        PopUp_Register.SetActive(false);
        worldMapIndex.btnBack.gameObject.SetActive(false);
        LoadingScreen.SetActive(true);

        setState(MenuDef.MENUSTATE.LOADING);
    }

    public GameObject GetLoadingScreen()
    {
        return LoadingScreen;
    }

    /// <summary>
    /// Restores the last played difficulty for a map from fuMapInfo. Map ids from 100 up index
    /// levelSupMap by hundreds, e.g. 250 reads levelSupMap[1]; lower ids index levelMainMap from 1,
    /// e.g. map 3 reads levelMainMap[2].
    /// </summary>
    public void UpdateMapDifficultyByCache(int mapId)
    {
        int maxDiffOnMap = GameInstance.worldMapInfo.getMaxDiffOnMap(mapId);

        if(mapId >= 100)
        {
            mapDifficulty = GameLoop.instance.fuMapInfo.levelSupMap[mapId / 100 - 1];
        }
        else
        {
            mapDifficulty = GameLoop.instance.fuMapInfo.levelMainMap[mapId - 1];
        }


        // A stored value that is negative or above the unlocked maximum falls back to EASY.
        if(mapDifficulty < 0 || mapDifficulty > maxDiffOnMap)
        {
            mapDifficulty = (int)GameDefine.Difficulty.EASY;
        }

        GameLoop.instance.setMapDifficulty(mapDifficulty);
        levelText.text = GetTextLevelGame(mapDifficulty);
    }

    /// <summary>
    /// Picks the difficulty one below the lowest failed mission level of the current map; the
    /// lookup uses crtMapId even though the maximum is read for mapId.
    /// </summary>
    public void UpdateMapDifficultyByMision(int mapId)
    {
        int maxDiffOnMap = GameInstance.worldMapInfo.getMaxDiffOnMap(mapId);
        mapDifficulty = MenuResource.Instance.mapmissionData.GetMinFailMission(crtMapId) - 1;

        // Out of range results fall back to the unlocked maximum, e.g. a lookup of 0 gives -1 and
        // is replaced by maxDiffOnMap.
        if(mapDifficulty < 0 || mapDifficulty > maxDiffOnMap)
        {
            mapDifficulty = maxDiffOnMap;
        }

        GameLoop.instance.setMapDifficulty(mapDifficulty);
        levelText.text = GetTextLevelGame(mapDifficulty);
    }

    /// <summary>
    /// Always selects the highest unlocked difficulty and pushes it to GameLoop and the label.
    /// </summary>
    public void UpdateMapDifficulty(int mapId)
    {
        mapDifficulty = GameInstance.worldMapInfo.getMaxDiffOnMap(mapId);
        GameLoop.instance.setMapDifficulty(mapDifficulty);
        levelText.text = GetTextLevelGame(mapDifficulty);
    }
    
    /// <summary>
    /// Moves the exp bar's clipping panel right anchor to show the fill. With a sprite 200 wide and
    /// 50 of 100 exp, the percent is 0.5 and the anchor is -200 + 100 = -100.
    /// </summary>
    public void UpdateExp(int playerCurExp, int playerBaseExp)
    {
        float exp_percent = playerCurExp * 1.0f/ playerBaseExp;

        Transform tfmValue = userInfoIndex.ExpBar.FindChild("Value");
        if(tfmValue)
        {
            int widthValue = (int)tfmValue.GetComponent<UISprite>().localSize.x;
            UIPanel panelClip = userInfoIndex.ExpBar.GetComponent<UIPanel>();

            int anchorAbsolute = -widthValue + (int)((widthValue * exp_percent));
            // Anchor values are capped at 0, so exp above the base never widens the clip past the
            // full bar.
            if(anchorAbsolute > 0) anchorAbsolute = 0;

            panelClip.rightAnchor.absolute = anchorAbsolute;
        }
    }

    /// <summary>
    /// Logs an error instead of throwing when GameLoop is not yet created.
    /// </summary>
    public void SetMapId(int mapId)
    {
        if(GameLoop.instance != null) GameLoop.instance.setMapId(mapId);
        else Utils.Log("<color=red>Error: Does not have GameLoop instance!</color>");
    }

    public int GetMapId()
    {
        return GameLoop.instance.getMapId();
    }

    /// <summary>
    /// Looks up the score through GetHighScoreOnMap, which also stores it in GameLoop, and shows it
    /// as text.
    /// </summary>
    public void SetHighScore()
    {
        startGameIndex.setHighScore(GetHighScoreOnMap().ToString());
    }

    /// <summary>
    /// After a gacha result the user info and purchase bar are reread and redrawn, the star count
    /// refreshed, and the shop scrolled to the pack and new item before the waiting overlay is
    /// hidden.
    /// </summary>
    public void GachaItemResponse(int currentpack)
    {
        GetTextUserInfo();
        SetTextUserInfo();
        SetTextPurchaseBar();

        UpdatePlayerInfoByType((int)GameDefine.PLAYER_INFO_TYPE.STAR);
        shopIndex.ScrollAndSelectItem(currentpack, GameInstance.mainPlayerInfo.newItem);

        waitingScreen.SetActive(false);
    }

    public void BuyFullStaminaResponse()
    {
        GetTextUserInfo();
        SetTextUserInfo();
        SetTextPurchaseBar();
    }

    public void StartMissionResponse()
    {
        missionIndex.UpdateInfo();
    }

    /// <summary>
    /// Routes the item drop to whichever mission popup is open; in any other state nothing happens.
    /// </summary>
    public void PreCompleteMissionResponse(int missionID, int missionDifficulty)
    {
        if(Instance.getState() == MenuDef.MENUSTATE.POPUP_MISSION)
        {
            missionIndex.DropItem(missionID, missionDifficulty);

        }
        else if(Instance.getState() == MenuDef.MENUSTATE.POPUP_MISSIONLITE)
        {
            missionLiteIndex.DropItem(missionID, missionDifficulty);
        }
    }

    public void MoveOutMission(int missionID, int missionDifficulty)
    {
        missionIndex.MoveOut(missionID, missionDifficulty);
    }

    public void MoveOutMissionLite(int missionID, int missionDifficulty)
    {
        missionLiteIndex.MoveOut(missionID, missionDifficulty);
    }

    public void CompleteMissionResponse()
    {
        missionIndex.UpdateInfo();
        CheckNewItemInButton((int)MenuDef.MENUSTATE.POPUP_MISSION);
    }

    /// <summary>
    /// The lite mission popup closes by returning to the world map after the usual delay, then the
    /// new-item marker for missions is checked.
    /// </summary>
    public void CompleteMissionLiteResponse()
    {
        StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, this.timeChangState));
        CheckNewItemInButton((int)MenuDef.MENUSTATE.POPUP_MISSION);
    }

    public void FriendInfosResponse()
    {
        StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_FRIENDINFO, this.timeChangState));
    }

    public void setAvatarId(int value)
    {
        Utils.Log("Set Avatar ID");
        myAvatarId = value;
    }

    public void setAvatarIdClick(int value)
    {
        myAvatarIdClick = value;
    }

    public void setFriendIdClick(string value)
    {
        friendIDClick = value;
    }

    public void setCurrentRank(int value)
    {
        currentRank = value;
    }

    public int getCurrentRank()
    {
        return currentRank;
    }

    public void setCurrentLevelName(string levelName)
    {
        CurrentLevelName = levelName;
    }

    public string getCurrentLevelName()
    {
        return CurrentLevelName;
    }

    public void setMapDifficulty(int value)
    {
        mapDifficulty = value;
    }

    public int getMapDifficulty()
    {
        return mapDifficulty;
    }

    public void setState(MenuDef.MENUSTATE state)
    {
        m_state = state;
    }

    public MenuDef.MENUSTATE getState()
    {
        return m_state;
    }

    public void setMapId(int mapid)
    {
        crtMapId = mapid;
    }

    public int getMapId()
    {
        return crtMapId;
    }

    public void setIsNewVersion(bool value)
    {
        isNewVersion = value;
    }

    public void UpdateRewardInfo(int mapid, int mapdiffculty)
    {
    }


    /// <summary>
    /// connectBtlFromMainmenu records where a battle connection started: false means in-game menu,
    /// true means main menu. The two query methods return opposite values of this one flag.
    /// </summary>
    public void connectBtlFromIGM()
    {
        connectBtlFromMainmenu = false;
    }

    public bool isConnectBtlFromIGM()
    {
        return !connectBtlFromMainmenu;
    }

    public void connectBtlFromMM()
    {
        connectBtlFromMainmenu = true;
    }

    public bool isConnectBtlFromMM()
    {
        return connectBtlFromMainmenu;
    }

    /// <summary>
    /// The Facebook and other connect buttons are shown exactly when the waiting indicator is
    /// hidden, so the player cannot retry while a connection is pending.
    /// </summary>
    public void ActiveWaitConnectingToServer(bool _b)
    {
        if(waitConnecting != null)
        {
            waitConnecting.SetActive(_b);
        }

        PopUp_ServerConnecting_btnFB.SetActive(!_b);
        PopUp_ServerConnecting_btnPAG.SetActive(!_b);
    }

    public void ActiveWaitConnecting()
    {
        if(waitConnecting != null)
        {
            waitConnecting.SetActive(true);
        }
    }

    public void DeactiveWaitConnecting()
    {
        if(waitConnecting != null)
        {
            waitConnecting.SetActive(false);
        }
    }

    public void ActiveWaitButton()
    {
        if(waitResponseBtn != null)
        {
            waitResponseBtn.SetActive(true);
        }
    }

    public void DeactiveWaitButton()
    {
        if(waitResponseBtn != null)
        {
            waitResponseBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Entry point after the server connection: clears the session start flag and reads whether the
    /// account is new from GameLoop.
    /// </summary>
    public void GameConnectServerSuccess()
    {
        GameInstance.isStartSessionGame = false;
        isNewUser = GameLoop.instance.getNewUser();

        Utils.Log("GameConnectServerSuccess - newuser: " + isNewUser);

        // New users go through ChooseAircraftSkinFreeResponse, which runs the same tutorial check;
        // returning users take the check directly and otherwise go to the world map after the
        // delay.
        if(isNewUser)
        {
            ChooseAircraftSkinFreeResponse();
        }
        else if(GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial((int)GameDefine.TUTORIAL_NAME.TUTORIAL_ONE))
        {
            GameInstance.mainPlayerInfo.tutorial.DoTutorial((int)GameDefine.TUTORIAL_INDEX_DOTUTORIAL.TUTORIAL_ONE);
        }
        else
        {
            StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
        }

        // Data sync and the daily mission notice run for every path, after the state choice.
        GameInstance.mainPlayerInfo.SyncDataWhenLogin();
        MissionIndex.Notify = GameInstance.mainPlayerInfo.isNewDay;

        // The first-login setting is cleared and saved only once; later logins skip the save.
        if(GameLoop.instance.gameSettings.isFirstLoginGame)
        {
            GameLoop.instance.gameSettings.isFirstLoginGame = false;
            GameLoop.instance.SaveSettings();
        }

        DeactiveWaitButton();
        DeactiveWaitConnecting();

        SetSurveyButton();
    }

    /// <summary>
    /// Shows the quest button, with alpha 1, only when a newer survey exists than the player's last
    /// one and the player's level is above GameInstance.SHOW_SURVEY_CONSTLEVEL; otherwise alpha 0
    /// hides it.
    /// </summary>
    public void SetSurveyButton()
    {
        var uiSprite = worldMapIndex.btnQuest.GetComponent<UISprite>();
        uiSprite.alpha = MenuMng.Instance.currentSurveyId > GameInstance.mainPlayerInfo.surveyId && GameInstance.mainPlayerInfo.level > GameInstance.SHOW_SURVEY_CONSTLEVEL ? 1 : 0;
    }

    public void ChooseAircraftSkinFreeResponse()
    {
        if(GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial((int)GameDefine.TUTORIAL_NAME.TUTORIAL_ONE))
        {
            GameInstance.mainPlayerInfo.tutorial.DoTutorial((int)GameDefine.TUTORIAL_INDEX_DOTUTORIAL.TUTORIAL_ONE);
        }
        else
        {
            StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
        }
    }

    /// <summary>
    /// After role creation the user info and purchase bar are refreshed before the tutorial or
    /// world map branch.
    /// </summary>
    public void GameCreateRoleSuccess()
    {
        GetTextUserInfo();
        SetTextUserInfo();
        SetTextPurchaseBar();

        if(GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial((int)GameDefine.TUTORIAL_NAME.TUTORIAL_ONE))
        {
            GameInstance.mainPlayerInfo.tutorial.DoTutorial((int)GameDefine.TUTORIAL_INDEX_DOTUTORIAL.TUTORIAL_ONE);
        }
        else
        {
            StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
        }
    }

    /// <summary>
    /// For a main menu battle, the level scene load and the state change to playing are both
    /// started with the same delay.
    /// </summary>
    public void GameConnectBattleSuccess()
    {
        if(connectBtlFromMainmenu)
        {
            GameLoop.instance.setMapDifficulty(getMapDifficulty());
            StartCoroutine(LoadSceneWithTimeDelay(CurrentLevelName, timeChangState));
            StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.ON_GAME_PLAYING, timeChangState));

            // Stores the chosen difficulty per map so UpdateMapDifficultyByCache can restore it
            // later, using the same index rule: map 5 goes to levelMainMap[4], map 300 to
            // levelSupMap[2].
            if(crtMapId < 100)
            {
                GameLoop.instance.fuMapInfo.levelMainMap[crtMapId - 1] = getMapDifficulty();
            }
            else
            {
                GameLoop.instance.fuMapInfo.levelSupMap[crtMapId / 100 - 1] = getMapDifficulty();
            }

            GameLoop.instance.SaveSettings();
        }
        else
        {
            // A battle started from the in-game menu reloads the current scene and reactivates map
            // objects if the in-game manager exists.
            LoadScene.Instance.Load(Application.loadedLevelName);

            if(IGMMng.Instance != null)
            {
                IGMMng.Instance.ActiveAllObjOnMap();
            }
        }
    }

    /// <summary>
    /// Fills the sold message template with the price and shows it with the default command.
    /// </summary>
    public void SellingItemPopup(int price)
    {
        string strMessage = Utils.ParseString(TextResource.Instance.GetText((int)MenuDef.POPUP_TEXT.COMMON_SOLD),
                                              price);
        MessageBoxMng.ShowMessageBox(1,
                                     strMessage,
                                     (int)MenuDef.COMMAND_ID.COMMAND_ID_DEFAULT);
    }

    public void UpdateTextUserInfo()
    {
        GetTextUserInfo();
        SetTextUserInfo();
    }

    /// <summary>
    /// The diamond balance is read from creditInfos.getCoin; equal amounts count as enough.
    /// </summary>
    public bool EnoughDiamond(int amount)
    {
        if(GameInstance.mainPlayerInfo.creditInfos.getCoin() >= amount) return true;
        else return false;
    }

    public bool EnoughStar(int amount)
    {
        if(GameInstance.mainPlayerInfo.star >= amount) return true;
        else return false;
    }

    /// <summary>
    /// Each not-enough popup passes a command id so the box's action leads to the matching shop or
    /// star screen.
    /// </summary>
    private void OpenNotEnoughDiamondPopup()
    {
        string strMessage = TextResource.Instance.GetText((int)MenuDef.POPUP_TEXT.COMMON_NOT_SUFFICIENT_DIAMOND);

        MessageBoxMng.ShowMessageBox(1, strMessage, (int)MenuDef.COMMAND_ID.COMMAND_ID_OPEN_SHOP);
    }

    private void OpenNotEnoughStarPopup()
    {
        string strMessage = TextResource.Instance.GetText((int)MenuDef.POPUP_TEXT.COMMON_NOT_SUFFICIENT_STAR);

        MessageBoxMng.ShowMessageBox(1, strMessage, (int)MenuDef.COMMAND_ID.COMMAND_ID_INCREASE_STAR);
    }

    private void OpenNotEnoughCatPopup()
    {
        string strMessage = TextResource.Instance.GetText((int)MenuDef.POPUP_TEXT.COMMON_NOT_SUFFICIENT_CAT);

        MessageBoxMng.ShowMessageBox(1, strMessage,
                                     (int)MenuDef.COMMAND_ID.COMMAND_ID_OPEN_SHOP_CAT);
    }

    /// <summary>
    /// When the Facebook SDK already has a session the login dialog is skipped and the success path
    /// runs at once.
    /// </summary>
    void CallFBLogin()
    {
        if(FB.IsLoggedIn)
        {
            DoFBLoginSuccess();
        }
        else
        {
            FB.Login("public_profile,email,user_friends", LoginCallback);
        }
    }

    /// <summary>
    /// Three outcomes: an SDK error is only logged; a cancel re-enables the connect buttons when
    /// the connecting popup is open; a login runs the success path.
    /// </summary>
    void LoginCallback(FBResult result)
    {
        if(result.Error != null)
        {
            Utils.LogError("Error Response:\n" + result.Error);
        }
        else if(!FB.IsLoggedIn)
        {
            Utils.LogError("Login cancelled by Player");

            if(m_state == MenuDef.MENUSTATE.POPUP_SERVERCONNECTING)
                ActiveWaitConnectingToServer(false);
        }
        else
        {
            Utils.Log("Login was successful!");
            DoFBLoginSuccess();
        }
    }

    void DoFBLoginSuccess()
    {
        // When linking inside the game, only the Facebook account registration is sent to the
        // server, with the device id; the full login below is skipped.
        if(isLoginFacebookIngame) GameInstance.httpInst.SendRegisterFacebookAccount(FB.UserId, SystemInfo.deviceUniqueIdentifier, -1);
        else
        {
            if(!GameLoop.instance.gameSettings.isFacebookLogin)
            {
                GameLoop.instance.gameSettings.isFacebookLogin = true;
                GameLoop.instance.SaveSettings();
                settingIndex.UpdateAccountButton(GameLoop.instance.gameSettings.isFacebookLogin);
            }

            // A fresh PlayerInfo replaces the current one before connecting, so data from an
            // earlier session does not carry over; the access token is stored on it.
            GameInstance.mainPlayerInfo = new PlayerInfo();
            GameInstance.mainPlayerInfo.fbAccessToken = FB.AccessToken;

            GameLoop.instance.ConnectServerWithFBAcc(FB.UserId);

            // The friend request starts only if an earlier one has not completed.
            if(!reqFBFriendsComplete) StartCoroutine(RequestFBFriend(3));

            // The avatar is downloaded once; later logins reuse the cached picture.
            if(GameInstance.fbData.avatarUser == null)
            {
                LoadPictureAPI(Utils.GetPictureURL("me", 128, 128),
                               MyPictureCallback);
            }
            else
            {
                SetAvatarUser();
            }
        }
    }

    /// <summary>
    /// Called after the server accepts an in-game Facebook link: saves the login flag once and
    /// leaves the connect popup for the world map when it is the current state.
    /// </summary>
    public void DoFBRegistSuccessIngame()
    {
        if(!GameLoop.instance.gameSettings.isFacebookLogin)
        {
            GameLoop.instance.gameSettings.isFacebookLogin = true;
            GameLoop.instance.SaveSettings();
            settingIndex.UpdateAccountButton(GameLoop.instance.gameSettings.isFacebookLogin);

            if(curentState == MenuDef.MENUSTATE.POPUP_CONNETFACEBOOK)
            {
                setState(MenuDef.MENUSTATE.MAINMENU_WORLDMAP);
            }
        }

        if(!reqFBFriendsComplete) StartCoroutine(RequestFBFriend(3));

        if(GameInstance.fbData.avatarUser == null)
        {
            Utils.PingLog("Request avatar when regist");
            LoadPictureAPI(Utils.GetPictureURL("me", 128, 128),
                           MyPictureCallback);
        }
        else
        {
            SetAvatarUser();
        }
    }

    /// <summary>
    /// Sends two Graph API requests whose callbacks may arrive in either order; both count toward
    /// crtFacebookStepSync.
    /// </summary>
    public void RequestFBAppFriend()
    {
        FB.API("/v2.2/me/friends?fields=id,name", Facebook.HttpMethod.GET, GetFriendCallBack);
        FB.API("/v2.2/me?fields=id,name", Facebook.HttpMethod.GET, GetMeCallBack);
    }

    void GetFriendCallBack(FBResult result)
    {
        Utils.Log("-------------------------------GetFriendCallBack");
        var rootData = SimpleJSON.JSON.Parse(result.Text);

        Utils.Log("Root size " + rootData["data"].Count);

        // Marks friends as loaded before parsing, and replaces the friend array sized to the
        // returned count.
        reqFBFriendsComplete = true;
        GameInstance.mainPlayerInfo.userFBInfo = new UserFBInfo[rootData["data"].Count];
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        for(int i = 0; i < rootData["data"].Count; i++)
        {
            // Friend ids are joined with a trailing separator, e.g. ids 11 and 22 give "11;22;".
            sb.Append((string)rootData["data"][i]["id"]).Append(";");
            GameInstance.mainPlayerInfo.userFBInfo[i] = new UserFBInfo();
            GameInstance.mainPlayerInfo.userFBInfo[i].userId = (string)rootData["data"][i]["id"];
            GameInstance.mainPlayerInfo.userFBInfo[i].userName = (string)rootData["data"][i]["name"];
        }
        GameInstance.mainPlayerInfo.facebookFriendList = sb.ToString();

        // When both callbacks have arrived for a new user, a broadcast is scheduled 20 seconds
        // later, and alreadySentNotifyNewRegister keeps it from being scheduled twice.
        crtFacebookStepSync++;

        if(crtFacebookStepSync >= 2 && GameLoop.instance.getNewUser() && !alreadySentNotifyNewRegister)
        {
            timeToBroadcastFacebook = Time.time + 20f;
            alreadySentNotifyNewRegister = true;
        }

        // Sets the update flag and rechecks invite rewards, since the friend list they depend on
        // has just changed.
        requestUpdateInfo = true;
        PlayerInfo.CheckRewardInvitesFriend();
    }

    void GetMeCallBack(FBResult result)
    {
        Utils.Log("-------------------------------GetMeCallBack: ");
        var rootData = SimpleJSON.JSON.Parse(result.Text);

        // Stores the player's own Facebook id and name and reuses the name as the nickname shown
        // in user info.
        GameInstance.mainPlayerInfo.myFBInfo = new UserFBInfo();
        GameInstance.mainPlayerInfo.myFBInfo.userId = (string)rootData["id"];
        GameInstance.mainPlayerInfo.myFBInfo.userName = (string)rootData["name"];
        nickname = (string)rootData["name"];
        SetTextUserInfo();

        crtFacebookStepSync++;
        if(crtFacebookStepSync >= 2 && GameLoop.instance.getNewUser() && !alreadySentNotifyNewRegister)
        {
            timeToBroadcastFacebook = Time.time + 20f;
            alreadySentNotifyNewRegister = true;
        }
    }

    /// <summary>
    /// Opens the Facebook share dialog with fixed text; the outcome is handled in FeedFBCallBack.
    /// </summary>
    public void FeedFB()
    {
        FB.Feed(
                link: "https://fb.me/APP_LINK_ID",
                linkName: "Ridiculous Sky",
                linkCaption: "Oi, u got any of that. U know, stuffs.",
                linkDescription: "This guy really need your stuffs",
                picture: "http://static.game-cdn.example/icon_game.png"
                , callback: FeedFBCallBack

        );
    }

    /// <summary>
    /// Sharing is reported as successful only when the post went through without error or cancel
    /// and the HTTP instance exists to send the finish notice.
    /// </summary>
    void FeedFBCallBack(FBResult result)
    {
        var rootData = SimpleJSON.JSON.Parse(result.Text);
        // A response that does not parse as JSON, an error, or a "cancelled" flag set to true each
        // count as not posted.
        bool posted = result.Error == null && rootData != null && !rootData["cancelled"].AsBool;

        if(posted && GameInstance.httpInst != null)
        {
            GameInstance.httpInst.SendFinishFacebookSharing();
            IGMMng.Instance.ShareFacebookCB(true);
        }
        else
            IGMMng.Instance.ShareFacebookCB(false);
    }
}
