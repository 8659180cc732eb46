/*
 * Routes button clicks from the world map and its popups to menu actions: each onClick handler
 * receives a button id, switches on it, and either schedules a menu-state change through the
 * ChangeStateWithTimeDelay coroutine or sends a request through GameInstance.httpInst. World-map
 * clicks first pass a tutorial and trigger gate. Map selection goes through onClickMainMap or
 * onClickSupMap, which set crtMapId and mapDifficulty and refill the start-game popup's reward,
 * mission and high-score views. The start-game handler then changes or unlocks the difficulty and
 * spends stamina. Shared state such as crtMapId, mapDifficulty and staminar links the handlers,
 * and GameLoop settings are persisted with SaveSettings.
 */
using UnityEngine;

public partial class MenuMng : MonoBehaviour
{
	#region private methods

    /// <summary>
    /// While a tutorial or trigger is pending, only the button expected at its current step gets
    /// through. That step is advanced and the click then falls through to the normal switch below;
    /// any other button returns at once and does nothing. Only the first pending gate applies:
    /// tutorial 1, then tutorial 3, then trigger 1. For example, with tutorial 1 at step 2007,
    /// button 34 calls DoTutorial(2008) and is then handled as a normal click.
    /// </summary>
    private void onClickMainMenuWorldMap(int button_id)
    {
        if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1))
		{
			if(GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2002 && button_id == 41) //41 mail
			{
				GameInstance.mainPlayerInfo.tutorial.DoTutorial(2003);
			}
			else if(GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2007 && button_id == 34)
            {
				GameInstance.mainPlayerInfo.tutorial.DoTutorial(2008);
			}
			else if(GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2026 && (button_id == 8 || button_id == 195 || button_id == 196 || button_id == 197)) 
			{
				GameInstance.mainPlayerInfo.tutorial.DoTutorial(2027);
			}
			else
			{
				return;
			}
		}
		else if(GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(3))
		{
			if(GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 5 && button_id == 36)
			{
				GameInstance.mainPlayerInfo.tutorial.DoTutorial(6);
			}
			else
			{
				return;
			}
		}
		else if(GameInstance.mainPlayerInfo.tutorial.NeedToDoTrigger(1))
		{
			if(GameInstance.mainPlayerInfo.tutorial.CurrentTriggerStep(1) == 2001 && button_id == 41)
			{
				GameInstance.mainPlayerInfo.tutorial.DoTrigger(1, 2002);
			}
			else
			{
				return;
			}
		}

		// Every case that breaks here continues to the crtMapId block after the switch. Only the
		// default case returns early.
		switch (button_id)
        {
            case (int)BUTTONID.WORLDMAP_MAPID_1:
                onClickMainMap(WorldMapDef.MAP_ID.NORMAL_MAP_1);
                break;
            case (int)BUTTONID.WORLDMAP_MAPID_2:
                onClickMainMap(WorldMapDef.MAP_ID.NORMAL_MAP_2);
                break;
            case (int)BUTTONID.WORLDMAP_MAPID_3:
                onClickMainMap(WorldMapDef.MAP_ID.NORMAL_MAP_3);
                break;
            case (int)BUTTONID.WORLDMAP_MAPID_4:
                onClickMainMap(WorldMapDef.MAP_ID.NORMAL_MAP_4);
                break;
            case (int)BUTTONID.WORLDMAP_MAPID_5:
                onClickMainMap(WorldMapDef.MAP_ID.NORMAL_MAP_5);
                break;
            case (int)BUTTONID.WORLDMAP_MAPID_6:
                onClickMainMap(WorldMapDef.MAP_ID.NORMAL_MAP_6);
                break;
            case (int)BUTTONID.WORLDMAP_MAPID_7:
                onClickMainMap(WorldMapDef.MAP_ID.NORMAL_MAP_7);
                break;
            case (int)BUTTONID.WORLDMAP_MAPID_8:
                onClickMainMap(WorldMapDef.MAP_ID.NORMAL_MAP_8);
                break;
            case (int)BUTTONID.WORLDMAP_MAPID_9:
                onClickMainMap(WorldMapDef.MAP_ID.NORMAL_MAP_9);
                break;
            case (int)BUTTONID.WORLDMAP_MAPID_10:
                onClickMainMap(WorldMapDef.MAP_ID.NORMAL_MAP_10);
                break;
            case (int)BUTTONID.WORLDMAP_MAPID_11:
                onClickMainMap(WorldMapDef.MAP_ID.NORMAL_MAP_11);
                break;
            case (int)BUTTONID.WORLDMAP_MAPID_12:
                onClickMainMap(WorldMapDef.MAP_ID.NORMAL_MAP_12);
                break;
            
            // These sub-map buttons break without opening anything, so only the crtMapId update
            // after the switch runs for them.
            case (int)BUTTONID.WORLDMAP_SUBMAP_100:
                break;
            case (int)BUTTONID.WORLDMAP_SUBMAP_200:
                onClickSupMap(WorldMapDef.MAP_ID.SUB_MAP_200);
                break;
            case (int)BUTTONID.WORLDMAP_SUBMAP_300:
                onClickSupMap(WorldMapDef.MAP_ID.SUB_MAP_300);
                break;
            case (int)BUTTONID.WORLDMAP_SUBMAP_310:
                break;
            case (int)BUTTONID.WORLDMAP_SUBMAP_500:
                onClickSupMap(WorldMapDef.MAP_ID.SUB_MAP_500);
                break;
            case (int)BUTTONID.WORLDMAP_SUBMAP_600:
                break;
            case (int)BUTTONID.WORLDMAP_SUBMAP_700:
                break;
            case (int)BUTTONID.WORLDMAP_SUBMAP_800:
                break;
			case (int)BUTTONID.STROLL_INVENTORY:
                Utils.Log("BUTTONID.STROLL_INVENTORY");
				StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.INVENTORY_EQUIP, timeChangState, MenuDef.STATEEVEN.OPENINVENTORY));
                break;
			case (int)BUTTONID.STROLL_SURVEY:
				// The survey popup opens only when Instance.currentSurveyId is greater than the
				// player's stored surveyId. Otherwise text 140 is shown as a short popup.
				if(Instance.currentSurveyId > GameInstance.mainPlayerInfo.surveyId)
				{
					StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_SURVEY, timeChangState));
				}
				else
				{
					string txtSurvey = TextResource.Instance.GetText(140);
					MessageBoxMng.AddTextPopup(txtSurvey, 10000.0f, 10000.0f);
				}
				break;
			case (int)BUTTONID.STROLL_MAIL:
				StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAIL_BOX, timeChangState));
				break;
            case (int)BUTTONID.STROLL_WEEK_EVENT:
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_WEEKGIFT, timeChangState));
                break;
            case (int)BUTTONID.STROLL_EVENT:
                Utils.CLog("BUTTONID.EVENT------------------------------------");
                // The null check runs first so that Length is never read on a missing array. The
                // popup opens while countOpen is below Length - 1. For example, with 7 reward
                // entries, countOpen 5 opens the popup and countOpen 6 shows menu text 38 instead.
                if (GameInstance.dailyGift.gifts.getRewardElem() != null && GameInstance.dailyGift.countOpen < GameInstance.dailyGift.gifts.getRewardElem().Length - 1)
                {
                    StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_DAILYGIFT, timeChangState));
                }
                else
                {
                    
                    MessageBoxMng.AddTextPopup(TextResource.Instance.GetMenuText(38),
                                                 10000.0f, 10000.0f);
                }
                break;
            case (int)BUTTONID.STROLL_SETTING:
				StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_SETTING, timeChangState));
                break;
            case (int)BUTTONID.STROLL_RANK:
                Utils.Log("STROLL_RANK");
                // Ranking needs a Facebook login with a non-empty access token and accountType 1.
                // Without that, the connect-Facebook popup opens. When logged in but
                // isSendReqRankingFriendFacebook is set, the click does nothing.
                if (FB.IsLoggedIn && FB.AccessToken != null && FB.AccessToken.Length > 0 && GameInstance.mainPlayerInfo.accountType == 1)
                {
					if(!isSendReqRankingFriendFacebook)
					{
						rankingInfo.RefreshDisplay();
						StartCoroutine(UpdateFBRanking());
						StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_RANKING, timeChangState));
						// The ranking display is refreshed and the Facebook ranking update is
						// started before the state change. isUpdateRank is set after both have
						// been scheduled.
						rankingInfo.isUpdateRank = true;
					}
                }
                else
                {
                    StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_CONNETFACEBOOK, timeChangState));
                }
                break;
            case (int)BUTTONID.STROLL_SHOP:
                Utils.Log("STROLL_SHOP");
				StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.SHOP, timeChangState));
				// The shop always opens on tab 0, whatever tab was last shown.
				shopIndex.SetTab(0);
                break;
            case (int)BUTTONID.STROLL_ACHIEVEMENT:
                Utils.Log("STROLL_ACHIEVEMENT");
				// If the achievement reward data has not been loaded yet, this click only asks the
				// server for it, and the achievement screen is not opened.
				if(GameInstance.AchievementRewardDatas == null)
				{
					GameInstance.httpInst.SendAskAchievementsConst();
				}
				else
				{
					StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.ACHIEVEMENT, timeChangState));
				}
                break;
            case (int)BUTTONID.STROLL_ENCYCLOPEDIA:
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_LIBRARY, timeChangState));
				libraryIndex.init();
                break;
			case (int)BUTTONID.STROLL_MISSION:
				StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_MISSION, timeChangState));
				break;
			
			case (int)BUTTONID.MISSION_BEGIN_0:
			case (int)BUTTONID.MISSION_BEGIN_1:
			case (int)BUTTONID.MISSION_BEGIN_2:
				// The mission row index is the offset from MISSION_BEGIN_0, so the three buttons
				// must be consecutive enum values to reach missions 0, 1 and 2. The mission's
				// difficulty is pushed to GameLoop and to levelText before the map is opened.
				int indexMap = ((int)button_id)-(int)BUTTONID.MISSION_BEGIN_0;
				int mapId = GameInstance.mainPlayerInfo.mission.missions[indexMap].getMapID();
				int diff = GameInstance.mainPlayerInfo.mission.missions[indexMap].getDifficulty();
				
				GameLoop.instance.setMapDifficulty(diff);
				levelText.text = GetTextLevelGame(diff);
				
				// Map ids up to 12 are opened as main maps. Larger ids, such as sub map 200, go
				// through onClickSupMap. Both receive the mission's difficulty, so the cached
				// difficulty is not used.
				if(mapId <= 12)
				{
					onClickMainMap(mapId, diff);
				}
				else
				{
					onClickSupMap(mapId, diff);
				}
				
				break;
			
            default:
                Utils.Log("<color=red>onClickPopUpServerConnecting::OnClick" + " [Error][Wrong button_id number] </color>");
                return;
        }
		// This runs after any handled button, not only map buttons. crtMapId may therefore still
		// hold an earlier selection, and it is saved again as MapChoice.
		if (crtMapId > 0)
		{
			GameLoop.instance.fuMapInfo.MapChoice = crtMapId;
			worldMapIndex.UnlockMapAnim(GameLoop.instance.fuMapInfo.MapChoice);
			GameLoop.instance.SaveSettings ();
		}
    }

	/// <summary>
	/// There are three outcomes. An id above TotalMapUnlocked shows info text 135. An id up to
	/// worldMapInfo.maxMapId selects the map and prepares the start-game popup. Any other id opens
	/// the locked-map prompt. A _difficulty of -1 means the cached difficulty for the map is used.
	/// </summary>
	public void onClickMainMap(int _id, int _difficulty = -1)
	{
		Utils.Log("BUTTONID.WORLDMAP_MAPID_" + _id);
		
		if(_id > TotalMapUnlocked)
		{
			// In the locked branch, MapUnlock receives crtMapId, the previously selected map, not
			// _id, and the settings are saved.
			GameLoop.instance.fuMapInfo.MapUnlock = crtMapId;
			GameLoop.instance.SaveSettings ();
			
			//INFO BOX
			string textInfo = TextResource.Instance.GetText(135);
			MessageBoxMng.ShowMessageBox (0, textInfo);
		}
		else if (_id <= GameInstance.worldMapInfo.maxMapId)
		{
			// mapNames is indexed directly by map id, so _id must be a valid index into it.
			CurrentLevelName = WorldMapDef.mapNames[_id];
			crtMapId = _id;
			
			StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_STARTGAME, timeChangState));
			
			if (_difficulty == -1)
			{
				UpdateMapDifficultyByCache(crtMapId);
			}
			else
			{
				//LOAD DIFFICULTY
				setMapDifficulty(_difficulty);
			}
			// UnlockMapDiff and the reward and mission lookups below all read mapDifficulty, so
			// they must run after the difficulty has been set just above.
			UnlockMapDiff(crtMapId, mapDifficulty);
			
			myReward.UpdateRewardInfo(crtMapId, mapDifficulty);
			// GetMission takes a 1-based difficulty while mapDifficulty is 0-based, so
			// mapDifficulty 0 asks for mission 1. Sub map 500 ignores this lookup and uses its
			// current mission instead.
			MapMission mapMission = MenuResource.Instance.mapmissionData.GetMission(crtMapId, mapDifficulty+1);
			if(crtMapId == WorldMapDef.MAP_ID.SUB_MAP_500)
			{
				mapMission = MenuResource.Instance.mapmissionData.GetCurrentMissionSubMap5();
			}
			startGameIndex.MapMission.UpdateMission(mapMission);
			
			SetMapId(crtMapId);
			SetHighScore();
		}
		else{
			MessageBoxMng.OpenLockMapPre (_id);
		}		
	}
	
	
	/// <summary>
	/// A negative maximum difficulty from worldMapInfo marks the sub map as locked: the lock popup
	/// opens and false is returned. Otherwise it follows the same selection steps as onClickMainMap
	/// and returns true.
	/// </summary>
	public bool onClickSupMap(int _id, int _difficulty = -1)
	{
		if(GameInstance.worldMapInfo.getMaxDiffOnMap(_id) < 0)
		{
			Utils.CLog("onClickSupMap Map id" + _id);
			MessageBoxMng.OpenLockSupPopup (_id);
			return false;
		}
		
		Utils.Log("onClickSupMap BUTTONID.SUBMAP " + _id);
		CurrentLevelName = WorldMapDef.mapNames[_id];
		crtMapId = _id;

		StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_STARTGAME, timeChangState));
		
		if (_difficulty == -1)
		{
			UpdateMapDifficultyByCache(crtMapId);
		}
		else
		{
			//LOAD DIFFICULTY
			setMapDifficulty(_difficulty);
		}
		UnlockMapDiff(crtMapId, mapDifficulty);
		
		myReward.UpdateRewardInfo(crtMapId, mapDifficulty);
		// Same 1-based difficulty lookup and sub map 500 override as in onClickMainMap.
		MapMission mapMission = MenuResource.Instance.mapmissionData.GetMission(crtMapId, mapDifficulty+1);
		if(crtMapId == WorldMapDef.MAP_ID.SUB_MAP_500)
		{
			mapMission = MenuResource.Instance.mapmissionData.GetCurrentMissionSubMap5();
		}
		startGameIndex.MapMission.UpdateMission(mapMission);
		
		SetMapId(crtMapId);
		SetHighScore();
		return true;
	}
	
	/// <summary>
	/// Acts only while the loaded scene is named "MenuManager". The flag passed is true for map ids
	/// below 100, so map 5 gives true and sub map 200 gives false.
	/// </summary>
	public void setUpdateScrollStartReward(int _mapid)
	{
		if(Application.loadedLevelName == "MenuManager")
		{
			Utils.Log("setUpdateScrollItem : " + (_mapid < 100));
			startGameIndex.setUpdateScrollItem(_mapid < 100);
		}
	}

	/// <summary>
	/// Only WORLDMAP_FIGHT changes state, moving back to the world map. The inventory case only
	/// logs.
	/// </summary>
	private void onClickWorldMapFight(int button_id)
	{
		switch (button_id)
        {
            case (int)BUTTONID.WORLDMAP_FIGHT:
                Utils.Log("BUTTONID.FIGHT");
				StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
                break;
			case (int)BUTTONID.STROLL_INVENTORY:
                Utils.Log("BUTTONID.STROLL_INVENTORY");
				
                break;
            default:
                Utils.Log("<color=red>onClickPopUpServerConnecting::OnClick" + " [Error][Wrong button_id number] </color>");
                break;
		}
	}
	
	/// <summary>
	/// Both sign-in choices show the waiting indicator and move to the world map. They differ only
	/// in the sign-in event passed with the state change and in the analytics label.
	/// </summary>
	private void onClickPopUpServerConnecting(int button_id)
    {
        switch (button_id)
        {
            case (int)BUTTONID.PROGRESSSERVERCONNECTING_FB:
                Utils.Log("BUTTONID.LOGIN_FB");
                ActiveWaitConnectingToServer(true);
				StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState,MenuDef.STATEEVEN.SIGNINFB));
                AnalyticsScript.Instance.LogEvent("Login","Facebook",string.Empty,0);
                break;
            case (int)BUTTONID.PROGRESSSERVERCONNECTING_ONLINE:
                Utils.Log("BUTTONID.PLAY_AS_GUEST");
                ActiveWaitConnectingToServer(true);
				StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState,MenuDef.STATEEVEN.SIGNINONLINE));
                AnalyticsScript.Instance.LogEvent("Login","Guest",string.Empty,0);
                break;
            default:
                Utils.Log("<color=red>onClickPopUpServerConnecting::OnClick" + " [Error][Wrong button_id number] </color>");
                break;
        }
    }
	
	/// <summary>
	/// Returns an error code: 0 for a valid name, 1 when the trimmed name is empty, 2 when the name
	/// is longer than 30 characters, and 3 when the forbidden-name data rejects it. The length
	/// check uses the untrimmed name, so surrounding spaces count toward the 30. The forbidden-name
	/// check uses the trimmed text.
	/// </summary>
	private int CheckTrueName(string name)
	{
		string txtName = name.Trim();
		if(txtName == string.Empty)
		{
			return 1;
		}
		if(name.Length > 30)
		{
			return 2;
		}
		if(!MenuResource.Instance.forbiddennameData.IsTrueName(txtName))
		{
			return 3;
		}
		return 0;
	}
	
	/// <summary>
	/// Maps a CheckTrueName code to a text id. Codes 1 and 2 have their own texts, while 3 and any
	/// other code, including 0, fall back to text 148.
	/// </summary>
	private string GetErrorStringInputName(int errorid)
	{
		int txtId = 148;
		switch(errorid)
		{
			case 3:
				txtId = 148;
				break;
			case 1:
				txtId = 150;
				break;
			case 2:
				txtId = 149;
				break;
		}
		
		return TextResource.Instance.GetText(txtId);
	}

    private void onClickPopUpRegister(int button_id)
    {
        switch (button_id)
        {
            case (int)BUTTONID.PROGRESSREGISTERVIEW_GO:
                Utils.Log("BUTTONID.GO");
				// isSetSkin and avatarId are reset before the free-skin request is sent with
				// myAvatarId.
				registerIndex.OnGoWaiting();
				isSetSkin = false;
				avatarId = -1;
				AnalyticsScript.Instance.LogScreen("[MM] Start send cmd choose aircraft");
				GameInstance.httpInst.SendAircraftSkinFree(myAvatarId);
                break;
			case 333:
				Utils.Log("BUTTONID.olala: " + myAvatarIdClick);
	            // registerIndex is tested as a Unity object, so a destroyed or missing index skips
	            // the selection.
	            if (registerIndex)
	            {
					registerIndex.selectIndex(myAvatarIdClick);
				}
                break;
            default:
                Utils.Log("<color=red>onClickPopUpRegister::OnClick" + " [Error][Wrong button_id number] </color>");
                break;
        }
    }

    private void onClickPopUpStartGame(int button_id)
    {
        switch (button_id)
        {
            case (int)BUTTONID.PROGRESSSTARTGAMEVIEW_CHANGE_LV_L:
                Utils.Log("BUTTONID.CHANGE_LV_LEFT");
                // Difficulty is clamped to the range 0 to 3 by this case and the next one.
                // Pressing left at 0 stays at 0, but the views are still refreshed.
                mapDifficulty--;
                if (mapDifficulty <= 0)
                {
                    mapDifficulty = 0;
                }
				UnlockMapDiff(crtMapId, mapDifficulty);
                //convert mapDifficulty to text and attach to levelText
                if (levelID)
                {
                    levelID.LevelID = mapDifficulty;
                }
				myReward.UpdateRewardInfo(crtMapId, mapDifficulty);
				MapMission mapMission = MenuResource.Instance.mapmissionData.GetMission(crtMapId, mapDifficulty+1);
				if(crtMapId == WorldMapDef.MAP_ID.SUB_MAP_500)
				{
					mapMission = MenuResource.Instance.mapmissionData.GetCurrentMissionSubMap5();
				}
				startGameIndex.MapMission.UpdateMission(mapMission);
				if(levelText)
				{
		            levelText.text = GetTextLevelGame(mapDifficulty);
				}
				
				// The new difficulty must reach GameLoop before the energy lookup, because
				// getEnegry reads the map id and difficulty back from GameLoop. The same value is
				// shown in lbl_Energy and stored as the map stamina.
				GameLoop.instance.setMapDifficulty(getMapDifficulty());
				
				int stam = GameCore.Instance.mapStamina.getEnegry(GameLoop.instance.getMapId(), GameLoop.instance.getMapDifficulty());
				startGameIndex.lbl_Energy.text = stam.ToString();
				GameLoop.instance.setMapStamina(stam);
				
				
				SetHighScore();
                
                break;
            case (int)BUTTONID.PROGRESSSTARTGAMEVIEW_CHANGE_LV_R:
                Utils.Log("BUTTONID.CHANGE_LV_RIGHT");
                mapDifficulty++;
                // Upper clamp: pressing right at 3 keeps 3, and the refresh sequence below repeats
                // the left-button steps.
                if (mapDifficulty >= 3)
                {
                    mapDifficulty = 3;
					
                }
				UnlockMapDiff(crtMapId, mapDifficulty);
                //convert mapDifficulty to text and attach to levelText
                if (levelID)
                {
                    levelID.LevelID = mapDifficulty;
                }
				myReward.UpdateRewardInfo(crtMapId, mapDifficulty);
				MapMission mm = MenuResource.Instance.mapmissionData.GetMission(crtMapId, mapDifficulty+1);
				if(crtMapId == WorldMapDef.MAP_ID.SUB_MAP_500)
				{
					mm = MenuResource.Instance.mapmissionData.GetCurrentMissionSubMap5();
				}
				startGameIndex.MapMission.UpdateMission(mm);
				if(levelText)
				{
		            levelText.text = GetTextLevelGame(mapDifficulty);
				}
				
				GameLoop.instance.setMapDifficulty(getMapDifficulty());
				int stam2 = GameCore.Instance.mapStamina.getEnegry(GameLoop.instance.getMapId(), GameLoop.instance.getMapDifficulty());
				startGameIndex.lbl_Energy.text = stam2.ToString();
				GameLoop.instance.setMapStamina(stam2);
				SetHighScore();
				
                break;
            case (int)BUTTONID.PROGRESSSTARTGAMEVIEW_FRIEND_RANKING:
                Utils.Log("---------SG_TOPRANKING: ");
				GameInstance.httpInst.SendReqTop5FBRank(crtMapId, mapDifficulty);
                break;
			case (int)BUTTONID.PROGRESSSTARTGAMEVIEW_UNLOCK:
				Utils.Log("---------UNLOCK: ");
				// If the selected difficulty is above the highest unlocked one, the lock popup is
				// opened for the level below it. For example, with max 1 and current 2,
				// OpenLockMapDiff(crtMapId, 1) is called. Only the next level, where the current
				// difficulty equals the max, can be bought with stars.
				int difCur = getMapDifficulty();
				if(difCur > GameInstance.worldMapInfo.getMaxDiffOnMap(crtMapId))
				{
					MessageBoxMng.OpenLockMapDiff(crtMapId, difCur-1);
				}
				else if(difCur == GameInstance.worldMapInfo.getMaxDiffOnMap(crtMapId))
				{
					int cost = GameInstance.worldMapInfo.getPriceOnMap(crtMapId, difCur);
					int totalStar = MenuResource.Instance.mapmissionData.GetTotalStars();
					// A cost of 0 does nothing. A cost above the player's total stars shows text
					// 199. Otherwise the unlock request is sent and the success effect plays at
					// once, without waiting for a reply.
					if(cost > 0)
					{
						if(cost > totalStar)
						{
							string infoTxt = TextResource.Instance.GetText(199);
							MessageBoxMng.ShowMessageBox(0, infoTxt);
						}
						else
						{
							//unlock map diff by star
							GameInstance.httpInst.SendUnlockMapByStar(crtMapId, mapDifficulty);
							startGameIndex.PlayUnlockSuccessEffect();
						}
					}
				}
			break;
            case (int)BUTTONID.PROGRESSSTARTGAMEVIEW_FIGHT:
                Utils.Log("BUTTONID.FIGHT");
				// The energy cost comes from GameLoop's map id and difficulty and is compared with
				// the local staminar. When enough stamina is available, the battle request is sent
				// and the cost is deducted locally. For example, staminar 10 with cost 6 leaves 4,
				// which is pushed to GameLoop and to the user info display. Otherwise error -8 is
				// passed to HandleError.
				int stamina = GameCore.Instance.mapStamina.getEnegry(GameLoop.instance.getMapId(), GameLoop.instance.getMapDifficulty());
                if (staminar >= stamina)
                {
					connectBtlFromMainmenu = true;
					
					//Send Enter Battle
					GameInstance.httpInst.SendEnterBattle(crtMapId, getMapDifficulty());	
					AnalyticsScript.Instance.LogEvent("EnterBattle"
						,"Id:" + crtMapId
						,"Diff:" + getMapDifficulty()	
						,0);
					
					Utils.Log("--------------next map: " + crtMapId);
					// MapUnlock only ever rises here: entering a lower map than the stored one
					// leaves it unchanged, so no save is needed.
					if(GameLoop.instance.fuMapInfo.MapUnlock < crtMapId)
					{
						Utils.Log("--------------next map: " + crtMapId);
						GameLoop.instance.fuMapInfo.MapUnlock = crtMapId;
						GameLoop.instance.SaveSettings ();
					}
					
					
					staminar -= stamina;
					GameLoop.instance.SetPlayerStamina(staminar);
					SetTextUserInfo();
					
					startGameIndex.HideAllPra();
					worldMapIndex.SaveMapBGPos();
                }
                else
                {
					GameInstance.httpInst.HandleError(-8);
                }
                break;
            case (int)BUTTONID.PROGRESSSTARTGAMEVIEW_BACK:
                Utils.Log("BUTTONID.BACK");
                // The popup tween plays only if the component exists, but the return to the world
                // map happens either way.
                MenuTweenControler tweenControler = PopUp_StartGame.GetComponent<MenuTweenControler>();
                if (tweenControler != null)	
                {
                    tweenControler.GoOut();
                }
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
                break;
            default:
                Utils.Log("<color=red>onClickPopUpServerConnecting::OnClick" + " [Error][Wrong button_id number] </color>");
                break;
        }
    }

    private void onClickPopUpSetting(int button_id)
    {
        switch (button_id)
        {
            case (int)BUTTONID.PROGRESSSETTINGVIEW_BACK:
                Utils.Log("BACK");
                MenuTweenControler tweenControler = PopUp_Setting.GetComponent<MenuTweenControler>();
                if (tweenControler != null)
                {
                    tweenControler.GoOut();
                }
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
                // The other cases in this handler change gameSettings only in memory. Leaving the
                // settings popup is where they are saved.
                GameLoop.instance.SaveSettings();
                break;
            case (int)BUTTONID.PROGRESSSETTINGVIEW_AC_ON:
                break;
            case (int)BUTTONID.PROGRESSSETTINGVIEW_LANG_L:
                // The language index cycles through three entries: left from 0 wraps to 2, and
                // right from 2 wraps to 0.
                GameLoop.instance.gameSettings.langIndex--;
                if (GameLoop.instance.gameSettings.langIndex < 0)
                {
                    GameLoop.instance.gameSettings.langIndex = 2;
                }
                settingIndex.UpdateLanguage(GameLoop.instance.gameSettings.langIndex);
                Utils.Log("BUTTONID.SETTING_LANGL: " + GameLoop.instance.gameSettings.langIndex);
                break;
            case (int)BUTTONID.PROGRESSSETTINGVIEW_LANG_R:
                GameLoop.instance.gameSettings.langIndex++;
           		if(GameLoop.instance.gameSettings.langIndex >= 3)
				{
					GameLoop.instance.gameSettings.langIndex = 0;
				}
                settingIndex.UpdateLanguage(GameLoop.instance.gameSettings.langIndex);
                Utils.Log("BUTTONID.SETTING_LANGR: " + GameLoop.instance.gameSettings.langIndex);
                break;
            case (int)BUTTONID.PROGRESSSETTINGVIEW_MUSIC:
                Utils.Log("BUTTONID.SETTING_MUSIC:");
                // Each toggle flips its setting and then syncs the checkbox found by child name,
                // so those child names must exist under the setting objects. Music is paused or
                // resumed to match.
                GameLoop.instance.gameSettings.isBGSounds = !GameLoop.instance.gameSettings.isBGSounds;
				UIChecker chk = settingIndex.Music.transform.FindChild("btnMusic").GetComponent<UIChecker>();
				chk.Set(GameLoop.instance.gameSettings.isBGSounds);
                if (!GameLoop.instance.gameSettings.isBGSounds)
                {
                    SoundManager.instance.PauseMusic();
                }
                else
                {
                    SoundManager.instance.ResumeMusic();
                }
                break;
            case (int)BUTTONID.PROGRESSSETTINGVIEW_SOUND:
                Utils.Log("BUTTONID.SETTING_SOUND:");
                GameLoop.instance.gameSettings.isSFXSounds = !GameLoop.instance.gameSettings.isSFXSounds;
                // Sound 25 is played only when effects are switched on, not when they are switched
                // off.
                if(GameLoop.instance.gameSettings.isSFXSounds)
				{
					SoundManager.instance.Play(25, 1f);
				}
				UIChecker chkSound = settingIndex.Sound.transform.FindChild("btnSound").GetComponent<UIChecker>();
				chkSound.Set(GameLoop.instance.gameSettings.isSFXSounds);
                break;
            case (int)BUTTONID.PROGRESSSETTINGVIEW_EFFECT:
                Utils.Log("BUTTONID.SETTING_EFFECTS:");
                GameLoop.instance.gameSettings.isEffects = !GameLoop.instance.gameSettings.isEffects;
				UIChecker chkEff = settingIndex.Effects.transform.FindChild("btnEffect").GetComponent<UIChecker>();
				chkEff.Set(GameLoop.instance.gameSettings.isEffects);
                break;
            case (int)BUTTONID.PROGRESSSETTINGVIEW_MOVE:
				// MOVE and LEFT are a pair that set isFingerMove to true or false and update the
				// settings view to match.
				GameLoop.instance.gameSettings.isFingerMove = true;
				settingIndex.setFinghtMove(true);
                break;
            case (int)BUTTONID.PROGRESSSETTINGVIEW_LEFT:
				GameLoop.instance.gameSettings.isFingerMove = false;
				settingIndex.setFinghtMove(false);
                break;
            case (int)BUTTONID.PROGRESSSETTINGVIEW_DDELAY:
                Utils.Log("BUTTONID.SETTING_DDELAY:");
                break;
			case (int)BUTTONID.PROGRESSSETTINGVIEW_QUALITY://disable
				break;
			case (int)BUTTONID.PROGRESSSETTINGVIEW_LOGFB:
				// When not logged in to Facebook, isLoginFacebookIngame is set first. The connect
				// popup opens if a connect reward is defined; otherwise login starts directly.
				// When already logged in with accountType 0, the Facebook account is registered
				// together with the device identifier.
				if(!FB.IsLoggedIn)
				{
					isLoginFacebookIngame = true;
					
					if(GameInstance.mainPlayerInfo.rewardConnetFB.getRewardElem()!=null)
					{
						setState(MenuDef.MENUSTATE.POPUP_CONNETFACEBOOK);
					}
					else
					{
						CallFBLogin();
					}
				}
				else if(GameInstance.mainPlayerInfo.accountType == 0)
				{
					GameInstance.httpInst.SendRegisterFacebookAccount(FB.UserId, SystemInfo.deviceUniqueIdentifier);
				}
				break;
			case (int)BUTTONID.PROGRESSSETTINGVIEW_FEEDBACK:
				// Shows text 128 in an info message together with the fixed label "CONTACT".
				string cont = "CONTACT";
				string tmp = TextResource.Instance.GetText(128);
				MessageBoxMng.ShowMessageShowInfo(tmp, cont);
				break;
			case (int)BUTTONID.PROGRESSSETTINGVIEW_FB:
				// Opens an external Facebook page in the system browser.
				Application.OpenURL("https://www.facebook.com/ExampleGamePage");
				break;
            default:
                Utils.Log("<color=red>onClickPopUpSetting::OnClick" + " [Error][Wrong button_id number] </color>");
                break;
        }
    }
    private void onClickPopUpConflictedFB(int button_id)
    {

        switch (button_id)
        {
            // Both choices store the selection in valueConflicted, 1 for the old account and 0 for
            // the current one, and then show the same confirmation box with text 241.
            case (int)BUTTONID.PROGRESSFBCONFLICTEDVIEW_USE_OLD:
                Utils.Log("FB_OLD");
                valueConflicted = 1;
                string txt = TextResource.Instance.GetText(241);
                MessageBoxMng.ShowMessageBox(1, txt, 11);

                break;
            case (int)BUTTONID.PROGRESSFBCONFLICTEDVIEW_USE_CURRENT:
                Utils.Log("FB_CURRENT");
                valueConflicted = 0;
                string txt2 = TextResource.Instance.GetText(241);
                MessageBoxMng.ShowMessageBox(1, txt2, 11);

                break;


            default:
                Utils.Log("<color=red>onClickPopUpConflictedFB::OnClick" + " [Error][Wrong button_id number] </color>");
                break;
        }
    }
	
	private void onClickPopUpConnetFb (int button_id)
	{
		switch (button_id)
		{
			// The back case of this popup reuses the settings back id and tweens PopUp_Setting
			// rather than a popup of its own.
			case (int)BUTTONID.PROGRESSSETTINGVIEW_BACK:
				Utils.Log("BACK");
                MenuTweenControler tweenControler = PopUp_Setting.GetComponent<MenuTweenControler>();
                if (tweenControler != null)
                {
                    tweenControler.GoOut();
                }
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
				break;
			// Button 1 repeats the Facebook login or registration steps of the settings handler,
			// but without the reward-popup branch.
			case 1:
				if(!FB.IsLoggedIn)
				{
					isLoginFacebookIngame = true;
					CallFBLogin();
				}
				else if(GameInstance.mainPlayerInfo.accountType == 0)
				{
					GameInstance.httpInst.SendRegisterFacebookAccount(FB.UserId, SystemInfo.deviceUniqueIdentifier);
				}
				break;
			default:
                Utils.Log("<color=red>onClickPopUpConnetFb::OnClick" + " [Error][Wrong button_id number] </color>");
                break;
		}
	}
	
    /// <summary>
    /// Public wrappers that let other objects page the ranking list without reaching rankingInfo
    /// directly.
    /// </summary>
    public void rankingInfoNextRankingList()
    {
        rankingInfo.NextRankingList();
    }
    public void rankingInfoPreRankingList()
    {
        rankingInfo.PreRankingList();
    }

    private void onClickPopUpRanking(int button_id)
    {
		// Ids at or above 201 * BUTTON_MASK carry a row index: integer division recovers the
		// button id, and the remainder of the original id gives the row. For example, 201 *
		// BUTTON_MASK + 5 becomes button 201 with row 5, provided 5 is below BUTTON_MASK.
		int ofset = button_id;
        if (button_id >= 201*RankingInfo.BUTTON_MASK)
        {
            button_id = button_id / RankingInfo.BUTTON_MASK;
        }
		
        switch (button_id)
        {
			case 333:
				Utils.PingLog("Click FRIEND: " + friendIDClick);
				GameInstance.httpInst.SendStaminaForFBFriend(GameInstance.mainPlayerInfo.myFBInfo.userName, friendIDClick);
				break;
            case (int)BUTTONID.RANKING_INVITE:
				StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.APPREQUEST, timeChangState));
				appRequestIndex.onUpdateItem();
				appRequestIndex.onRefresh();
				// If the app-request view reports no data after the refresh, the friend invite is
				// started directly.
				if(!appRequestIndex.checkData())
				{
					onInviteFriend();
				}
				
                break;
            case (int)BUTTONID.RANKING_NEXT:
                rankingInfo.NextRankingList();
                break;
            case (int)BUTTONID.RANKING_PREV:
                rankingInfo.PreRankingList();
                break;
            case (int)BUTTONID.RANKING_USER_INFO:
                Utils.Log("RANKING_USER_INFO: " + button_id + "->" + (ofset%(201*RankingInfo.BUTTON_MASK)));
				int index = ofset%(201*RankingInfo.BUTTON_MASK);
                friendInfoIndex.Init();
				// The avatar is set only when the cached avatar map has this user. The name, score
				// and aircraft are filled from rankFBInfo, and the full friend info is then
				// requested from the server.
				if(GameInstance.fbData.mapAvatarMain.ContainsKey(GameInstance.mainPlayerInfo.rankFBInfo[index].userId))
				{
					rankingInfo.addAvatarFacebook(friendInfoIndex.UserAvatar, GameInstance.fbData.mapAvatarMain[GameInstance.mainPlayerInfo.rankFBInfo[index].userId]);
				}
                friendInfoIndex.AircraftID = GameInstance.mainPlayerInfo.rankFBInfo[index].aircraftID;
                friendInfoIndex.UserName.text = "" + GameInstance.mainPlayerInfo.rankFBInfo[index].userName;
                friendInfoIndex.UserScore.text = TextResource.Instance.GetMenuText(17) + ": " + GameInstance.mainPlayerInfo.rankFBInfo[index].userScore;
				GameInstance.httpInst.SendRequestFriendInfos(GameInstance.mainPlayerInfo.rankFBInfo[index].userId);
                break;
            case (int)BUTTONID.RANKING_ITEM:
                Utils.Log("INFO_ITEM");
				// The gift info is filled from the last entry of rewardInvite, so the array must
				// not be empty.
				dailyGiftInfoIndex.setDataFromInvite(GameInstance.mainPlayerInfo.rewardInvite.Length - 1);
                setState(MenuDef.MENUSTATE.POPUP_DAILYGIFTINFO);
                break;
            case (int)BUTTONID.RANKING_BACK:
                Utils.Log("RANKING_BACK");
                MenuTweenControler tweenControler = PopUp_Ranking.GetComponent<MenuTweenControler>();
                if (tweenControler != null)
                {
                    tweenControler.GoOut();
                }
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
                // On leaving the ranking, isUpdateRank and currentRank are written back to the
                // player info, and the info is saved only for a value that actually changed.
                if(GameLoop.instance != null)
				{
					if(!GameLoop.instance.playerInfomation.isUpdateRank)
					{
						GameLoop.instance.playerInfomation.isUpdateRank = true;
						GameLoop.instance.SavePlayerInfo();
					}
                    if (GameLoop.instance.playerInfomation.currentRank != currentRank)
                    {
						GameLoop.instance.playerInfomation.currentRank = currentRank;
                        GameLoop.instance.SavePlayerInfo();
                    }
				}
                break;
            default:
                Utils.Log("<color=red>onClickPopUpRanking::OnClick" + " [Error][Wrong button_id number] </color>");
                break;
        }
    }
    private void onClickPopUpFriendInfo(int button_id)
    {
        switch (button_id)
        {
            case (int)BUTTONID.RANKING_FRIENDINFO_EQUIP_MAIN:
            case (int)BUTTONID.RANKING_FRIENDINFO_EQUIP_P1:
            case (int)BUTTONID.RANKING_FRIENDINFO_EQUIP_P2:
            case (int)BUTTONID.RANKING_FRIENDINFO_EQUIP_P4:
            case (int)BUTTONID.RANKING_FRIENDINFO_EQUIP_P3:
                Utils.Log("FRIENDINFO_ITEM " + (button_id - (int)BUTTONID.RANKING_FRIENDINFO_EQUIP_MAIN));
				
				// The equipment slot is the offset from EQUIP_MAIN, so these five ids must be
				// consecutive to index the friend's equipment Items.
				friendInfoIndex.ShowItemInfo(GameInstance.currFriendInfo.equipmentItems.Items[(button_id - (int)BUTTONID.RANKING_FRIENDINFO_EQUIP_MAIN)]);
                break;
            
            case (int)BUTTONID.RANKING_FRIENDINFO_BACK:
                Utils.Log("FRIENDINFO_BACK");
                MenuTweenControler tweenControler = PopUp_FriendInfo.GetComponent<MenuTweenControler>();
                if (tweenControler != null)
                {
                    tweenControler.GoOut();
                }
                // Returns to the ranking popup rather than the world map and clears the shown
                // aircraft with -1.
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_RANKING, timeChangState));
                friendInfoIndex.ShowAircraft(-1);
                break;
            default:
                Utils.Log("<color=red>onClickPopUpFriendInfo::OnClick" + " [Error][Wrong button_id number] </color>");
                break;
        }
    }
    /// <summary>
    /// Back from the local rank returns to the start-game popup.
    /// </summary>
    private void onClickPopUpLocalRank(int button_id)
    {
        switch (button_id)
        {
            case (int)BUTTONID.RANKING_BACK:
                Utils.Log("RANKING_BACK");
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_STARTGAME, timeChangState));
                break;
            default:
                Utils.Log("<color=red>onClickPopUpLocalRank::OnClick" + " [Error][Wrong button_id number] </color>");
                break;
        }
    }

    /// <summary>
    /// Calls HidenMenuObj with true on the player, the blend layer and the user info, then gives
    /// the user info a larger depth (300) than the blend layer (200).
    /// </summary>
    private void WorldMap_Fight()
    {
        HidenMenuObj(PlayerObj, true);
        HidenMenuObj(PopUp_AlphaBlend, true);
        HidenMenuObj(PopUp_UserInfo, true);

        DepthManager.setDepth(PopUp_AlphaBlend, 200, false);
        DepthManager.setDepth(PopUp_UserInfo, 300, false);
    }

    private void Inventory_Upgrade_Update()
    {
        // Calls HidenMenuObj with false on the player, the user info and the inventory parts.
        // PopUp_UserInfo is passed false and then true further down, so the later call sets its
        // final state.
        HidenMenuObj(PlayerObj, false);
        HidenMenuObj(PopUp_UserInfo, false);
        HidenMenuObj(Inventory_Equipments, false);
        HidenMenuObj(Inventory_Bag, false);
        HidenMenuObj(Inventory_Info, false);

        HidenMenuObj(PopUp_AlphaBlend, true);
        HidenMenuObj(PopUp_UserInfo, true);
        // The Inventory object is activated only if it is inactive in the hierarchy. Depths are
        // then set in order: blend layer 200, purchase bar 250 and inventory 300.
        if(!Inventory.activeInHierarchy)
		{
			Inventory.SetActive(true);
		}
		HidenMenuObj(worldMapIndex.btnBack.gameObject, true);
        HidenMenuObj(Inventory_Upgrade, true);
        DepthManager.setDepth(PopUp_AlphaBlend, 200, false);
        DepthManager.setDepth(PopUp_PurchaseBar, 250, false);
        DepthManager.setDepth(Inventory, 300, false);
    }
	#endregion
}
