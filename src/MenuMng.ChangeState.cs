/*
 * Prepares the menu scene each time its state changes. It refreshes the currency bars, then runs
 * per-state setup such as filling popups, unlocking world-map slots, starting tutorials and
 * queuing follow-up popups through delayed coroutines that call setState. Helper methods wire
 * STATEEVEN ids onto buttons and copy player data from GameInstance.mainPlayerInfo into fields.
 * GetTextUserInfo must fill those fields before SetTextUserInfo and SetTextPurchaseBar can show
 * current values. The world-map branch also saves the last unlocked map, so the next visit
 * compares against it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MenuMng : MonoBehaviour 
{	
	/// <summary>
	/// Runs common steps first for every state: map touch off, map effects locked, user info and
	/// purchase bar refreshed. It then does the setup for the given state. If unablePlayGame is
	/// set, none of this happens.
	/// </summary>
	private	void	OnChangeState(MenuDef.MENUSTATE isState)
	{	
		if (unablePlayGame)
			return;

		// Touch is switched off here for every state. Only the MAINMENU_WORLDMAP branch turns it
		// back on, and only when no tutorial or trigger is pending.
		worldMapIndex.SetTouchOnMap(false);
		worldMapIndex.LockAllEff();
		UpdateTextUserInfo();
		SetTextPurchaseBar();
		switch(isState)
		{
			case MenuDef.MENUSTATE.POPUP_SERVERCONNECTING:
				// With login options shown, both buttons slide in through DoMoving. Otherwise both
				// buttons are hidden.
				if (isShowLoginOption)
				{
					StartCoroutine(DoMoving());
				}
				else
				{
					PopUp_ServerConnecting_btnFB.SetActive(false);
					PopUp_ServerConnecting_btnPAG.SetActive(false);
				}					
				break;
			
			case MenuDef.MENUSTATE.POPUP_STARTGAME:
				// For map 500 this calls onClickPopUpStartGame(45) until mapDifficulty is 0 or
				// less, so the loop only ends once those calls lower mapDifficulty. The difficulty
				// widget is then hidden for that map.
				if (GameLoop.instance.getMapId() == 500)
				{
					while (mapDifficulty > 0)
					{
						onClickPopUpStartGame(45);
					}
				}
				
				Transform diffObj = PopUp_StartGame.transform.FindChild("Info/Bg/Difficuslt");
				if (diffObj)
				{
					diffObj.transform.gameObject.SetActive(GameLoop.instance.getMapId() != 500);
				}

				Vector3 _startScaling = new Vector3(0.2f,0.2f,0.2f);
				// Stamina cost is looked up from the current map id and difficulty after the
				// difficulty block. It is shown on the label and stored on GameLoop.
				int _stamina = GameCore.Instance.mapStamina.getEnegry(GameLoop.instance.getMapId(), 
																					GameLoop.instance.getMapDifficulty());
				
				startGameIndex.lbl_Energy.text = _stamina.ToString();
				GameLoop.instance.setMapStamina(_stamina);
				// iTween.ScaleFrom grows the popup from 0.2 back to its current scale over 0.5
				// seconds.
				StartCoroutine(DoScaling(PopUp_StartGame, _startScaling, 0.5f, 0.5f));
				
				startGameIndex.HideObj(true, startGameIndex.ReWard.gameObject);
				break;
			
			case MenuDef.MENUSTATE.GAME_STORY:
				GameStory _gameStory = Story.GetComponent<GameStory>();
				_gameStory.StartGameStory();
				break;
			
			case MenuDef.MENUSTATE.MAINMENU_WORLDMAP_FIGHT:
				StartCoroutine(DoMovingFight());
				break;
					
			case MenuDef.MENUSTATE.MAINMENU_WORLDMAP:
				// The map is made touchable and the unlock animation plays only when tutorial 1,
				// tutorial 3 and trigger 1 are all not needed.
				if (!(GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1) || 
					GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(3) ||
					GameInstance.mainPlayerInfo.tutorial.NeedToDoTrigger(1)))
				{
					worldMapIndex.SetTouchOnMap(true);

					// Catches a newly reached map, or a chosen map beyond maxMapId but under 100.
					// Example: maxMapId 5, isNewUnlock 4, so both isNewUnlock and MapChoice become
					// 5. Because isNewUnlock is now 5, the rating message (text 130) is shown once
					// and isCheckRatingByTime is set.
					if (GameInstance.worldMapInfo.maxMapId > GameLoop.instance.fuMapInfo.isNewUnlock ||
						(GameLoop.instance.fuMapInfo.MapChoice > GameInstance.worldMapInfo.maxMapId && GameLoop.instance.fuMapInfo.MapChoice < 100))
					{
						GameLoop.instance.fuMapInfo.isNewUnlock = GameInstance.worldMapInfo.maxMapId;
						GameLoop.instance.fuMapInfo.MapChoice = GameInstance.worldMapInfo.maxMapId;
						if (GameLoop.instance.fuMapInfo.isNewUnlock == 5 && !GameLoop.instance.gameSettings.isCheckRatingByTime)
						{
							GameLoop.instance.gameSettings.isCheckRatingByTime = true;
							string _txtRating = TextResource.Instance.GetText(130);
							MessageBoxMng.ShowMessageBox(3, _txtRating, 6, NGUIText.Alignment.Center);
						}
					}

					worldMapIndex.UnlockMapAnim(GameLoop.instance.fuMapInfo.MapChoice);
				}
									
				worldMapIndex.UpdateMapMissionStatus();
				if (FromAnotherScreen)
				{
					worldMapIndex.SetMapBGPos();
					FromAnotherScreen = false;
				}
				
				// check again rating policy to prevent it don't show
			    if ( GameLoop.instance.fuMapInfo.isNewUnlock > 5 && !GameLoop.instance.gameSettings.isCheckRatingByTime)
			    {
					GameLoop.instance.gameSettings.isCheckRatingByTime = true;
			    }
				
				UpdateExp(exp, maxExp);
				
				WorldMapElem[] _lsWordMap = new WorldMapElem[GameInstance.worldMapInfo.getNumOfList()];
				_lsWordMap = GameInstance.worldMapInfo.getListWorldMap();

				int _numMap = GameInstance.worldMapInfo.getNumOfList();
				int _maxMap = GameInstance.worldMapInfo.maxMapId;
				
				worldMapIndex.HideAllMap(true);

				// Map ids of 100 or more are skipped, and each map id N goes to slot N - 1. Map 10
				// is locked. The newest map (equal to _maxMap and above the stored MapUnlock), or
				// any map when _maxMap is 1 or less, is unlocked with the last argument true;
				// every other map gets false. Example: MapUnlock 3 and _maxMap 4 give true for map
				// 4 and false for maps 1 to 3. A sub-map is unlocked when AVAILABLE_SUBMAPS has
				// key id*100 (map 2 uses key 200) and the map level is 0.
				for (int i = 0; i < _numMap; i++)
				{
					Utils.Log("----List: " + i);
					Utils.Log("_wm_mapId: " + _lsWordMap[i].getMapId());
					Utils.Log("_wm_mapLevel: " + _lsWordMap[i].getMapLevel());
					
					if (_lsWordMap[i].getMapId() >= 100)
						continue;
						
					if (_lsWordMap[i].getMapId() == 10)
					{
						worldMapIndex.LockMapId(_lsWordMap[i].getMapId() - 1, true, true);
					}
					else if ((_lsWordMap[i].getMapId() == _maxMap && 
						_lsWordMap[i].getMapId() > GameLoop.instance.fuMapInfo.MapUnlock) || _maxMap <=1)
					{						
						worldMapIndex.UnlockMapID(_lsWordMap[i].getMapId() - 1, true, true);
						if (AVAILABLE_SUBMAPS.ContainsKey(_lsWordMap[i].getMapId() * 100) && _lsWordMap[i].getMapLevel() == 0)
						{
							worldMapIndex.UnlockSubMapID(_lsWordMap[i].getMapId() - 1, true, true);
						}
					}
					else
					{
						worldMapIndex.UnlockMapID(_lsWordMap[i].getMapId() - 1, true, false);
						if (AVAILABLE_SUBMAPS.ContainsKey(_lsWordMap[i].getMapId() * 100) && _lsWordMap[i].getMapLevel() == 0)
						{
							worldMapIndex.UnlockSubMapID(_lsWordMap[i].getMapId() - 1, true, false);
						}
					}

				}
				// Records _maxMap and saves, so on the next visit the same map no longer passes
				// the id > MapUnlock test and gets false.
				GameLoop.instance.fuMapInfo.MapUnlock = _maxMap;
				GameLoop.instance.SaveSettings();

                // missions update for WorldMap Screen
                if (worldMapIndex != null && GameInstance.mainPlayerInfo != null && GameInstance.mainPlayerInfo.mission != null)
                {
                    worldMapIndex.ShowMissionShortCut(GameInstance.mainPlayerInfo.mission.missions);
                }

				//btnEmail
				worldMapIndex.btnEmail.GetComponent<UISprite>().alpha = 1f;
				// Restores the email button to full alpha and shows its message marker.
				// POPUP_DAILYGIFT dims it to 0.2 and hides the marker.
				worldMapIndex.btnEmail.FindChild("btnEmail/Mssg").gameObject.SetActive(true);
				
				CheckNewItemInButton(34);
				CheckNewItemInButton(36);
				CheckNewItemInButton(41);
				CheckNewItemInButton(42);
				CheckNewItemInButton(43);
				
				//btnFrinds
				if (FB.IsLoggedIn && FB.AccessToken != null && FB.AccessToken.Length > 0)
				{
					BoxCollider _bclFriend = worldMapIndex.Scrool_Rank.GetComponent<BoxCollider>();
					_bclFriend.enabled = true; 
					UISprite _uisFriend = worldMapIndex.Scrool_Rank.GetComponent<UISprite>();
					_uisFriend.alpha = 1;
					
					if (!reqFBFriendsComplete)
					{
						StartCoroutine(RequestFBFriend(3));
					}
				}
				
				// World-map music (sound 27, looping) starts only when nothing is playing, but the
				// volume is reset to 1 every time.
				if (!SoundManager.instance.IsPlaying())
				{
					SoundManager.instance.PlayMusic(SoundManager.instance.mySounds[27], true, 1f);
				}
                
				SoundManager.instance.setVolume (1);				
				
                // At most one of these runs, in priority order. Tutorial 1 at step 0 starts step
                // 2000. Tutorial 3 starts step 4. Tutorial 1 at step 2004 moves to 2005. A pending
                // level gain (curentLevel < level) queues POPUP_LEVELUP. Trigger 1 at step 0
                // starts step 2000.
                if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1) &&
                       GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 0)
                {
						GameInstance.mainPlayerInfo.tutorial.DoTutorial(2000, MM_Tutorial);					
                }
				else if (GameInstance.mainPlayerInfo != null &&
						 GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(3))
				{
					GameInstance.mainPlayerInfo.tutorial.DoTutorial(4, MM_Tutorial);						
				}
				else if(GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1) && 
			    		GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep()== 2004){
			    	
			    	GameInstance.mainPlayerInfo.tutorial.DoTutorial(2005);
			    }
                else if (GameInstance.mainPlayerInfo.curentLevel < GameInstance.mainPlayerInfo.level)
                {
					// curentLevel is synced before queuing, so a single level gain queues the
					// level-up popup only once.
					GameInstance.mainPlayerInfo.curentLevel = GameInstance.mainPlayerInfo.level;
					StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_LEVELUP, timeChangState));
                }
				else if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTrigger(1) &&
						 GameInstance.mainPlayerInfo.tutorial.CurrentTriggerStep(1) == 0)
				{
					GameInstance.mainPlayerInfo.tutorial.DoTrigger(1,2000,MM_Tutorial);
				}

				// Runs only when no tutorial is active and picks at most one extra popup. On a new
				// day it picks the weekly gift, else the daily gift, else the Facebook connect
				// prompt. Otherwise it picks the register popup, daily gift, survey or rating
				// message.
				if (GameInstance.mainPlayerInfo.tutorial.IsInactive())
				{
					if (GameInstance.mainPlayerInfo.isNewDay)
	                {
						// The weekly gift needs a positive currentGift7Day. showGift7Day keeps it
						// from being queued again once set.
						if (GameInstance.mainPlayerInfo.currentGift7Day > 0 && !GameInstance.mainPlayerInfo.showGift7Day)
						{
							GameInstance.mainPlayerInfo.showGift7Day = true;
							StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_WEEKGIFT, timeChangState));
						}
						else if (GameInstance.dailyGift.countOpen < GameInstance.dailyGift.dailyGiftsUserGot.Length)
	            		{
	                        StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_DAILYGIFT, timeChangState));
	                    }
						else if (!FB.IsLoggedIn && GameInstance.mainPlayerInfo.level > 5 && !GameInstance.isSpamConnet
								 && GameInstance.numLoadMenumng == 2 && GameInstance.mainPlayerInfo.rewardConnetFB.getRewardElem() != null)
						{
							// isSpamConnet is set before queuing, so the connect prompt is not
							// queued again while the flag stays set.
							GameInstance.isSpamConnet = true;
							StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_CONNETFACEBOOK, timeChangState));
						}										
					}
					else if (!chooseAvatar && !chooseAvatarCheck)
					{
						// Both avatar flags are set before queuing POPUP_REGISTER, so this branch
						// cannot fire again.
						chooseAvatar = true;
						chooseAvatarCheck = true;

						isSetSkinIngame = true;
						StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_REGISTER, timeChangState));
					}
					else if (GameInstance.dailyGift.countOpen < GameInstance.dailyGift.dailyGiftsUserGot.Length)
						{
							StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_DAILYGIFT, timeChangState));
						}
						else if (GameInstance.needToShowSurvey && Instance.currentSurveyId > GameInstance.mainPlayerInfo.surveyId && 
						         GameInstance.mainPlayerInfo.level > GameInstance.SHOW_SURVEY_CONSTLEVEL)
						{
							// show the survey
							SetSurveyButton();
							StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_SURVEY, timeChangState));
							// this is our ad hoc flag to ensure the player will not get the
							// survey screen at every new login at WorldMap
							GameInstance.needToShowSurvey = false;
						}
						else if (isShowRatingPopup)
						{
							string _txtRating = TextResource.Instance.GetText(130);
							MessageBoxMng.ShowMessageBox(3, _txtRating, 6, NGUIText.Alignment.Center);
							// The rating message is shown once, then the flag is cleared.
							isShowRatingPopup = false;
						}
				}
				
				AnalyticsScript.Instance.LogScreen("[MM] WorldMap");
				break;
			
			case MenuDef.MENUSTATE.INVENTORY_EQUIP:
				// The inventory state is set up before the aircraft view is switched to the equip
				// state.
				inventoryIndex.initStateInventory();
				changeStateAircrafts(MenuDef.MENUSTATE.INVENTORY_EQUIP);
				AnalyticsScript.Instance.LogScreen("[MM] Equip");
				break;
			
			case MenuDef.MENUSTATE.INVENTORY_UPGRADE:
				AnalyticsScript.Instance.LogScreen("[MM] UpgradeItem");
				break;
				
			case MenuDef.MENUSTATE.POPUP_RANKING:
				Utils.PingLog("rankIndex.UpdateGift();");
				rankIndex.UpdateGift();
				break;

			case MenuDef.MENUSTATE.POPUP_REGISTER:
				Utils.CLog("---------------changstate: POPUP_REGISTER");
				worldMapIndex.HideAllMap(false);
				break;
				
			case MenuDef.MENUSTATE.POPUP_MISSION:
				AnalyticsScript.Instance.LogScreen("[MM] Mission");
				break;

			case MenuDef.MENUSTATE.POPUP_MISSIONLITE:
				AnalyticsScript.Instance.LogScreen("[MM] MissionLite");
				break;

            case MenuDef.MENUSTATE.POPUP_MISSIONINFO:
                AnalyticsScript.Instance.LogScreen("[MM] Mission Info");
                break;

			case MenuDef.MENUSTATE.POPUP_LEVELUP:
				// Old values come from the temp fields and new values from the base fields.
				// Example: tempBaseHp 100 and baseHp 120 show ": 100" and "120". The temp fields
				// are then overwritten, so the next level-up compares against today's values.
				PopUp_LevelUp.transform.FindChild("Info/Lv/Label").GetComponent<UILabel>().text = GameInstance.mainPlayerInfo.level.ToString();
				RewardGrid _rg = PopUp_LevelUp.transform.FindChild("Info/Rewards/ScrollView/UIGrid").GetComponent<RewardGrid>();
				_rg.UpdateLevelUpItem(GameInstance.mainPlayerInfo.rewardLevelUp.getRewardElem(),false);
				
				UILabel _text = PopUp_LevelUp.transform.FindChild("Info/Bonus/Damage/Old").GetComponent<UILabel>();
				_text.text = ": " + GameInstance.mainPlayerInfo.tempBaseFiredamage.ToString();
				
				_text = PopUp_LevelUp.transform.FindChild("Info/Bonus/Damage/New").GetComponent<UILabel>();
				_text.text = GameInstance.mainPlayerInfo.baseFiredamage.ToString();
				
				_text = PopUp_LevelUp.transform.FindChild("Info/Bonus/Hp/Old").GetComponent<UILabel>();
				_text.text = ": " + GameInstance.mainPlayerInfo.tempBaseHp.ToString();			

				_text = PopUp_LevelUp.transform.FindChild("Info/Bonus/Hp/New").GetComponent<UILabel>();
				_text.text = GameInstance.mainPlayerInfo.baseHp.ToString();
				
				GameInstance.mainPlayerInfo.tempBaseFiredamage = GameInstance.mainPlayerInfo.baseFiredamage;
				GameInstance.mainPlayerInfo.tempBaseHp = GameInstance.mainPlayerInfo.baseHp;		

				levelUpIndex.UpdateShareButton();
				AnalyticsScript.Instance.LogScreen("[MM] LevelUp");
				break;
			
			case MenuDef.MENUSTATE.MAIL_BOX:
				MailBoxGrid.InitMailBox();
				MailBoxGrid.ResetPos();
				AnalyticsScript.Instance.LogScreen("[MM] MailBox");
				break;
			
			case MenuDef.MENUSTATE.ACHIEVEMENT:
				Popup_AchievementList.InitAchievementList();
				AnalyticsScript.Instance.LogScreen("[MM] Achievements");
				break;
			
			case MenuDef.MENUSTATE.SHOP:
				// Other popups are hidden, both gacha boxes return to STANDBY and the waiting
				// layer is closed before the shop is shown.
				HideAllScreenPopup();
                
				shopIndex.PlayAnim(shopIndex.bananaBox, ShopIndex.OPENBOX.STANDBY);
				shopIndex.PlayAnim(shopIndex.yoloBox, ShopIndex.OPENBOX.STANDBY);
				shopIndex.OpenWaitingLayer(false);
                shopIndex.CheckUpdateItemPack();
                
				break;		
						
			case MenuDef.MENUSTATE.POPUP_GETGIFT:		
				getGiftIndex.UpdateGetGiftItem();
				break;
			
			case MenuDef.MENUSTATE.POPUP_DAILYGIFT:
				worldMapIndex.btnEmail.GetComponent<UISprite>().alpha = 0.2f;
				worldMapIndex.btnEmail.FindChild("btnEmail/Mssg").gameObject.SetActive(false);
				break;
				
			case MenuDef.MENUSTATE.POPUP_DAILYGIFTINFO:
				
				break;
			
			case MenuDef.MENUSTATE.POPUP_DAILYGIFTSCRATCH:

				break;		
				
			case MenuDef.MENUSTATE.POPUP_SURVEY:
				break;
				
			case MenuDef.MENUSTATE.POPUP_FRIENDINFO:	
				changeStateAircrafts(MenuDef.MENUSTATE.POPUP_FRIENDINFO);
				
				break;
			case MenuDef.MENUSTATE.POPUP_LIBRARY:
				changeStateAircrafts(MenuDef.MENUSTATE.POPUP_LIBRARY);
				
				break;
				
			case MenuDef.MENUSTATE.POPUP_SETTING :			
				// Each toggle is set from the stored game settings, so the popup reflects saved
				// choices.
				UIChecker _uiCheck = settingIndex.Music.transform.FindChild("btnMusic").GetComponent<UIChecker>();

				_uiCheck.Set(GameLoop.instance.gameSettings.isBGSounds);
								
				_uiCheck = settingIndex.Sound.transform.FindChild("btnSound").GetComponent<UIChecker>();
				_uiCheck.Set(GameLoop.instance.gameSettings.isSFXSounds);

								
				_uiCheck = settingIndex.Effects.transform.FindChild("btnEffect").GetComponent<UIChecker>();
				_uiCheck.Set(GameLoop.instance.gameSettings.isEffects);
								
				settingIndex.setFinghtMove(GameLoop.instance.gameSettings.isFingerMove);
				
				UILabel _sldValueLbl;
				UISlider _sldDraggingDelay = settingIndex.DraggingDelay.transform.FindChild("sldDraggingDelay").GetComponent<UISlider>();
				_sldDraggingDelay.value = GameLoop.instance.gameSettings.draggingDelay;
				_sldValueLbl = settingIndex.DraggingDelay.transform.FindChild("sldDraggingDelay/Thumb/lbl").GetComponent<UILabel>();
				// The label maps the slider value (0 to 1 for an NGUI slider) to 1 to 5. Example:
				// 0.5 * 4 + 1 = 3.
				_sldValueLbl.text = Mathf.RoundToInt(GameLoop.instance.gameSettings.draggingDelay * 4 + 1).ToString();
				
                #region Language
				settingIndex.UpdateLanguage(GameLoop.instance.gameSettings.langIndex);
				#endregion
                
				settingIndex.UpdateAccountButton(GameLoop.instance.gameSettings.isFacebookLogin);

                AnalyticsScript.Instance.LogScreen("[MM] Settings");
				break;
			
			case MenuDef.MENUSTATE.ON_GAME_PLAYING:
				// Passing true activates the world map's back button while the game is playing.
				HideScreenElem (true, worldMapIndex.btnBack.gameObject);
				break;
			
			default:
				break;
		}
	}

	/// <summary>
	/// Hides item info, rebuilds the grid filtered to item type 2 and runs OnHaveChangeItem before
	/// switching to INVENTORY_EQUIP.
	/// </summary>
	public	void	OpenInventory()
	{
		Inventory_Info_ItemInfo.SetActive(false);
		inventoryIndex.myInventoryGrid.InitGrid();
        inventoryIndex.myInventoryGrid.SetItemType(2);
		OnHaveChangeItem();
        setState(MenuDef.MENUSTATE.INVENTORY_EQUIP);
	}

	/// <summary>
	/// The tab is set before the state switch, so the shop opens on that tab.
	/// </summary>
	public	void	OpenShop(int tab)
	{
		shopIndex.SetTab(tab);
        setState(MenuDef.MENUSTATE.SHOP);
	}

	/// <summary>
	/// Sends a gacha request for one item of the given id. It locks shop buttons and shows the
	/// waiting screen until the reply arrives elsewhere. Ids 0 to 6 each log a matching analytics
	/// label; other ids send the request but log nothing.
	/// </summary>
	public void		SendBuyShopGachaItem(int id)
	{
		GameInstance.httpInst.SendGachaItem(id,1);
		shopIndex.LockButton(true);
		waitingScreen.SetActive(true);
		switch(id)
		{
            case 0:
				AnalyticsScript.Instance.LogEvent("Shop", "Banana", string.Empty, 0);
				break;
			case 1:
				AnalyticsScript.Instance.LogEvent("Shop", "Yolo",string.Empty, 0);
				break;
            case 2:
                AnalyticsScript.Instance.LogEvent("Shop", "Yolo_Body", string.Empty, 0);
                break;
            case 5:
                AnalyticsScript.Instance.LogEvent("Shop", "Yolo_Captain", string.Empty, 0);
                break;
            case 3:
                AnalyticsScript.Instance.LogEvent("Shop", "Yolo_Wings", string.Empty, 0);
                break;
            case 4:
                AnalyticsScript.Instance.LogEvent("Shop", "Yolo_Gun", string.Empty, 0);
                break;
            case 6:
                AnalyticsScript.Instance.LogEvent("Shop", "Yolo_Engine", string.Empty, 0);
                break;
		}
	}

	/// <summary>
	/// Starts the scale-from tween and then only waits timeWait; nothing runs after the wait.
	/// </summary>
	private IEnumerator DoScaling(GameObject Obj, Vector3 perScale, float timeScale, float timeWait)
	{
		iTween.ScaleFrom(Obj, perScale, timeScale);
		yield return new WaitForSeconds(timeWait);
	}
	
	private IEnumerator DoMovingFight()
	{
		yield return new WaitForSeconds(0.7f);
	}
	
	/// <summary>
	/// The Facebook and online buttons slide in from opposite sides (x -1.2 and 1.2) after a 0.2
	/// second delay. After 0.1 seconds, if the Facebook service is unavailable, that button's
	/// collider is turned off and the button is tinted.
	/// </summary>
	private	IEnumerator DoMoving()
	{
		iTween.MoveFrom(PopUp_ServerConnecting_btnFB, iTween.Hash(
												"x", -1.2,
												"delay", 0.2f,
												"easetype", "easeinoutback"));

		iTween.MoveFrom(PopUp_ServerConnecting_btnPAG, iTween.Hash(
												"x", 1.2,
												"delay", 0.2f,
												"easetype", "easeinoutback"));

		yield return new WaitForSeconds(0.1f);
		
		if (!GameInstance.isFacebookServiceAvailable)
		{
		    BoxCollider bcl = PopUp_ServerConnecting_btnFB.GetComponent<BoxCollider>();
		    if (bcl)
		    {
		        bcl.enabled = false;

		        Color col = new Color(0.5f, 0.3f, 0.3f, 1);
		        PopUp_ServerConnecting_btnFB.GetComponent<UISprite>().color = col;
		    }
		}
	}

	/// <summary>
	/// Waits _timer seconds, then performs the action for the event. RG_GO creates a role named
	/// "Pilot" with myAvatarId. The sign-in events start Facebook or server login. The purchase
	/// events send a one-item gacha request. Any other event does nothing.
	/// </summary>
	private IEnumerator ChangeStateWithTimeDelay(MenuDef.MENUSTATE state, float _timer, MenuDef.STATEEVEN even)
	{
		yield return new WaitForSeconds(_timer);
		
		switch(even)
		{
			case MenuDef.STATEEVEN.RG_GO:
				Utils.Log("Send registeR");
				GameInstance.httpInst.SendCreateRole("Pilot",myAvatarId);
				break;
			case MenuDef.STATEEVEN.SIGNINFB:
				CallFBLogin();
				break;
			case MenuDef.STATEEVEN.SIGNINONLINE:
				GameLoop.instance.ConnectServer();
				break;
			case MenuDef.STATEEVEN.OPENINVENTORY:
				OpenInventory();
				break;
			case MenuDef.STATEEVEN.PUR_BANANA:
				GameInstance.httpInst.SendGachaItem(0,1);
				AnalyticsScript.Instance.LogEvent("Shop", "Banana", string.Empty, 0);
				break;
			case MenuDef.STATEEVEN.PUR_YOLO:
				AnalyticsScript.Instance.LogEvent("Shop", "Yolo", string.Empty, 0);
				GameInstance.httpInst.SendGachaItem(1,1);
				break;
		}
	}

	/// <summary>
	/// Waits _timer seconds and then calls setState. The world-map branch uses this to queue popups
	/// timeChangState seconds later.
	/// </summary>
	private IEnumerator ChangeStateWithTimeDelay(MenuDef.MENUSTATE state, float _timer)
	{
		yield return new WaitForSeconds(_timer);
		setState(state);
	}

	/// <summary>
	/// Waits _timer seconds, then loads the named scene through LoadScene.
	/// </summary>
	private IEnumerator LoadSceneWithTimeDelay(string scene, float _timer)
	{
		yield return new WaitForSeconds(_timer);
		LoadScene.Instance.Load(scene);
	}
	
	/// <summary>
	/// Assigns STATEEVEN ids to the menu's buttons, directly or through each screen's index
	/// component. inventoryIndex is assigned here from the Inventory object before its button and
	/// inventory setup runs.
	/// </summary>
	private void SetUpButtonID()
	{
		worldMapIndex.SetUpButtonID();
		MenuButtonID _buttonID;
		
		_buttonID = PopUp_ServerConnecting_btnFB.GetComponent<MenuButtonID>();
		_buttonID.setButtonId((int)MenuDef.STATEEVEN.SIGNINFB);
		
		_buttonID = PopUp_ServerConnecting_btnPAG.GetComponent<MenuButtonID>();
		_buttonID.setButtonId((int)MenuDef.STATEEVEN.SIGNINONLINE);
		
		_buttonID = PopUp_Register_btnGO.GetComponent<MenuButtonID>();
		_buttonID.setButtonId((int)MenuDef.STATEEVEN.RG_GO);
		
		startGameIndex.SetUpButtonID();
		settingIndex.SetupButtonId(true);
		settingIndex.SetText();
		
		_buttonID = PopUp_Ranking_btnBack.GetComponent<MenuButtonID>();
		_buttonID.setButtonId((int)MenuDef.STATEEVEN.BACK);
		
		appRequestIndex.SetUpButtonID();
		
		LocalRankIndex lri = FindChildObj(PopUp_LocalRank, "Bg/Info").GetComponent<LocalRankIndex>();
		_buttonID = lri.btnBack.GetComponent<MenuButtonID>();
		_buttonID.setButtonId((int)MenuDef.STATEEVEN.BACK);
		
		getGiftIndex.SetUpButtonID();
		dailyGiftIndex.SetUpButtonID();
		missionIndex.SetUpButtonID();
        missionLiteIndex.SetUpButtonID();
		levelUpIndex.SetUpButtonID();
		dailyGiftScratchIndex.SetUpButtonID();
		surveyIndex.SetUpButtonID();
		
		inventoryIndex = Inventory.GetComponent<InventoryIndex>();
		inventoryIndex.SetUpButtonID();
		inventoryIndex.InitInventory();

		_buttonID = MailBox.transform.FindChild("MailList/Buttons/btnClose").gameObject.GetComponent<MenuButtonID>();
		_buttonID.setButtonId((int)MenuDef.STATEEVEN.MAIL_LIST_CLOSE);

		_buttonID = MailBox.transform.FindChild("MailList/Buttons/btnOpenAll").gameObject.GetComponent<MenuButtonID>();
		_buttonID.setButtonId((int)MenuDef.STATEEVEN.MAIL_LIST_OPENALL);

		_buttonID = MailBox_Message.transform.FindChild("Buttons/Close").gameObject.GetComponent<MenuButtonID>();
		_buttonID.setButtonId((int)MenuDef.STATEEVEN.MAIL_LIST_CLOSE);

		_buttonID = MailBox_Message.transform.FindChild("Buttons/Delete").gameObject.GetComponent<MenuButtonID>();
		_buttonID.setButtonId((int)MenuDef.STATEEVEN.MESSAGE_DELETE);
		
		shopIndex.SetUpButtonID();
		userInfoIndex.SetUpButtonID();
		
		purChaseBarIndex.SetUpButtonID();
	}

	private void SetUpTextID()
	{
	}

	private void SetUpUISpriteID()
	{
		// FindSpriteWithObj logs and returns null if the avatar path is missing.
		PopUp_UserInfo_uisAvatar = FindSpriteWithObj(PopUp_UserInfo, "Info/Avatar/MyAvatar");
	}


	/// <summary>
	/// Stops with a log if player data is missing. Otherwise it copies player values into this
	/// menu's fields for the display methods.
	/// </summary>
	public	void	GetTextUserInfo()
	{
        if (GameInstance.mainPlayerInfo == null || !GameInstance.mainPlayerInfo.hasData)
        {
            Utils.Log("Error to get connect from server!");
            return;
        }

		userId = GameInstance.mainPlayerInfo.userId;

		// nickname is taken from the player only while empty, so a value already held here is
		// kept.
		if (nickname == string.Empty)
		{
			nickname = GameInstance.mainPlayerInfo.nickname;
		}

		avatarId = GameInstance.mainPlayerInfo.avatarId;

		// Avatar ids outside 0 to 2 fall back to 0; for example 5 becomes 0.
		if (avatarId > 2 || avatarId < 0)
		{
			avatarId = 0;
		}

		chooseAvatar = GameInstance.mainPlayerInfo.chooseAvatar;
		txtTestPlayer = "testPlayer" + avatarId;
		session = GameInstance.mainPlayerInfo.session;
		
		level = GameInstance.mainPlayerInfo.level;
		exp = GameInstance.mainPlayerInfo.exp;
		maxExp = GameInstance.mainPlayerInfo.maxExp;
		staminar = GameInstance.mainPlayerInfo.staminar;
		star = GameInstance.mainPlayerInfo.star;
		diamond = GameInstance.mainPlayerInfo.creditInfos.getCoin();// coin:diamon
		baseHp = GameInstance.mainPlayerInfo.baseHp;
		// The HP bonus is floored, so 12.7 becomes 12.
		bonusHp = Mathf.FloorToInt(GameInstance.mainPlayerInfo.bonusInfos.getPropertyValue((int)BonusPropertyType.HP));
		totalPower =  GameInstance.mainPlayerInfo.totalPower;
	}
	
	/// <summary>
	/// Applies the Facebook avatar texture once it is loaded. completeLoadAvatarFB stops it from
	/// being applied again.
	/// </summary>
	public void SetAvatarUser()
	{
		// get Avatar FB 
		if (GameInstance.fbData.avatarUser != null && !completeLoadAvatarFB)
		{
			UITexture _uitexture = userInfoIndex.myAvatar.GetComponent<UITexture>();
			_uitexture.mainTexture = GameInstance.fbData.avatarUser;
			_uitexture.MakePixelPerfect(); 
			completeLoadAvatarFB = true;
		}
	}

	public void SetTextUserInfo()
	{
		userInfoIndex.lbl_PlayerName.text = nickname;
		
		SetAvatarUser();
				
		// The skin is chosen once, guarded by isSetSkin. Every player child is deactivated, and
		// PlayerObj becomes the child at avatarId. If avatarId is not below PlayerObjChild.Length,
		// PlayerObj keeps its previous value.
		if (!isSetSkin && avatarId >= 0)
		{
			Utils.Log("AAAAAAAAAAAAAvata" + avatarId);
			isSetSkin = true;
			txtTestPlayer = "testPlayer" + avatarId;
			for (int i=0;i<PlayerObjChild.Length;i++)
			{
				PlayerObjChild[i].SetActive(false);
				if(avatarId==i)
				{
					PlayerObj = PlayerObjChild[i];
				}
			}
			DataConst.setMainPlayer(avatarId);
		}
			
		// Values go through setRandNum. The bool overload below writes plain text instead.
		userInfoIndex.setRandNum(userInfoIndex.lbl_PowerUp.gameObject, totalPower);
		userInfoIndex.setRandNum(userInfoIndex.lbl_Star.gameObject, star);
		userInfoIndex.setRandNum(userInfoIndex.lbl_Diamon.gameObject, diamond);
		userInfoIndex.setRandNum(userInfoIndex.lbl_Energy.gameObject, staminar);
		
		userInfoIndex.lbl_MaxEnergy.text = GameInstance.mainPlayerInfo.baseStamina.ToString();
		userInfoIndex.lbl_Level.text = "LV " + level.ToString();
	}	
	
	/// <summary>
	/// Writes the stored values straight into the user info labels without setRandNum.
	/// </summary>
	public	void	SetTextUserInfo(bool value)
	{
		userInfoIndex.lbl_Star.text = star.ToString();
		userInfoIndex.lbl_Diamon.text = diamond.ToString();
		userInfoIndex.lbl_Energy.text = staminar.ToString();
		userInfoIndex.lbl_MaxEnergy.text = GameInstance.mainPlayerInfo.baseStamina.ToString();
	}
	
	/// <summary>
	/// Pushes star, diamond and stamina to the purchase bar through setRandNum. OnChangeState calls
	/// this for every state.
	/// </summary>
	public	void	SetTextPurchaseBar()
	{
		purChaseBarIndex.setRandNum(purChaseBarIndex.lbl_Star.gameObject, star);
		purChaseBarIndex.setRandNum(purChaseBarIndex.lbl_Diamon.gameObject, diamond);
		purChaseBarIndex.setRandNum(purChaseBarIndex.lbl_Energy.gameObject, staminar);
	}
	
	/// <summary>
	/// Writes the same values as plain text into the purchase bar labels.
	/// </summary>
	public	void	SetTextPurchaseBar(bool value)
	{
		purChaseBarIndex.lbl_Star.text = star.ToString();
		purChaseBarIndex.lbl_Diamon.text = diamond.ToString();
		purChaseBarIndex.lbl_Energy.text = staminar.ToString();
	}
				
	/// <summary>
	/// Returns the UILabel on the named child, or logs and returns null when the child is missing.
	/// </summary>
	private UILabel FindLabelWithObj(GameObject Obj, string labelName)
	{
		Transform trans = Obj.transform.FindChild(labelName);
		if (trans)
		{
			return trans.GetComponent<UILabel>();
		}
		
		Utils.Log("<color=red>Error Find label with obj: " + Obj.name +"</color>");
		return null;
	}
	
	private UISprite FindSpriteWithObj(GameObject Obj, string spriteName)
	{
		Transform trans = Obj.transform.FindChild(spriteName);
		if (trans)
		{
			return trans.GetComponent<UISprite>();
		}
		
		Utils.Log("<color=red>Error Find UISprite with obj: " + Obj.name +"</color>");
		return null;
	}
	
	/// <summary>
	/// Sets the popups' children, inventory, story, player model and mail box active or inactive to
	/// match value. Objects already in that state are not toggled, except PlayerObj, which is set
	/// whenever it is not null.
	/// </summary>
	private void HideAllScreen(bool value)
	{
		HidenChildMenuObj(PopUp, value);
		if (Inventory.activeInHierarchy != value)
		{
			Inventory.SetActive(value);
		}
		
		if (Story.activeInHierarchy != value)
		{
			Story.SetActive(value);
		}

		if (PlayerObj != null)
		{
			PlayerObj.SetActive(value);
		}
		
		if (MailBox.activeInHierarchy != value)
		{
			MailBox.SetActive(value);
		}
	}
	
	/// <summary>
	/// Sets each non-null object's active state to value. Objects already in that state are
	/// skipped.
	/// </summary>
	private void HideScreenElem(bool value, params GameObject[] obj)
	{
		for (int i = 0; i < obj.Length; i++)
		{
			if (obj[i] != null && obj[i].activeSelf != value)
			{
				obj[i].SetActive(value);
			}
		}
	}
	
	/// <summary>
	/// Returns the named child GameObject, or logs and returns null.
	/// </summary>
	private GameObject FindChildObj(GameObject obj, string name)
	{
		Transform trans = obj.transform.FindChild(name);
		if (trans)
		{
			return trans.gameObject;
		}
		
		Utils.Log("<color=red>Can not find GameObject with name: </color>" + name);
        return null;
	}
}
