/*
 * Button handlers for the shop, daily-gift, library, week-gift, video, mission, level-up,
 * inventory upgrade/equip popups and the top menu bar, each taking the clicked button id and
 * switching on it. Most handlers either call a GameInstance.httpInst request, open a MessageBoxMng
 * popup or tween the current panel out with MenuTweenControler.GoOut. They then start
 * ChangeStateWithTimeDelay with the shared timeChangState delay. Purchases first check the
 * player's balance against an entry of GameInstance.gamePrices and fall back to a "not enough"
 * popup. The inventory and top-menu handlers first consult the tutorial state and may drop the
 * click before the switch runs.
 */
using UnityEngine;

public partial class MenuMng : MonoBehaviour
{
    #region function for MENUSTATE.SHOP
    /// <summary>
    /// Shop popup clicks: 0 leaves, 140–146 buy gacha items with stars or diamonds, 147–152 start
    /// store purchases, 153–154 trade diamonds for stars, and 155–156 only log.
    /// </summary>
    private void onClickShop(int button_id)
    {
        switch (button_id)
        {
            case 0:
                Utils.Log("BACK");
                // The tween component is optional on the Shop object; without it the panel is not
                // animated out, but the state change below still runs.
                MenuTweenControler popup = Shop.GetComponent<MenuTweenControler>();
                if (popup != null)
                {
                    popup.GoOut();
                }

                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));

                break;
            case 140:
                Utils.Log("PUR_BANANA");
               
				// The banana box is priced in stars from GameInstance.bananaBoxPrice, unlike the
				// other gacha items, which read a diamond cost from the gamePrices table.
				if (EnoughStar(GameInstance.bananaBoxPrice))
				{
					SendBuyShopGachaItem(SHOP_ITEM_TYPE.BANANA_BOOM);
				}
				else
				{
                    OpenNotEnoughStarPopup();
				}
                
                break;
            case 141:
                Utils.Log("PUR_YOLO");
                // Each YOLO item reads its diamond cost from a fixed gamePrices slot (0, 11, 12,
                // 13, 15, 14 for cases 141–146). A slot that is not a PricingObject makes the `as`
                // cast yield null and getMatValue throw.
                int diamondForYolo = (GameInstance.gamePrices[0] as PricingObject).getMatValue();
                if (EnoughDiamond(diamondForYolo))
                {
                    SendBuyShopGachaItem(SHOP_ITEM_TYPE.YOLO_RANDOM);
                }
                else
                {
                    OpenNotEnoughDiamondPopup();
                }
                
                break;
            case 142:
                Utils.Log("PUR_YOLO_BODY");
                // Same check as 141, priced from gamePrices slot 11; the request is only sent when
                // EnoughDiamond passes, otherwise the shortage popup opens.
                int dimondForYoloBody = (GameInstance.gamePrices[11] as PricingObject).getMatValue();
                if (EnoughDiamond(dimondForYoloBody))
                {
                    SendBuyShopGachaItem(SHOP_ITEM_TYPE.YOLO_SKIN);
                }
                else
                {
                    OpenNotEnoughDiamondPopup();
                }
                
                break;
            case 143:
                Utils.Log("PUR_YOLO_WINGS");
                // Priced from gamePrices slot 12.
                int diamondForYoloWing = (GameInstance.gamePrices[12] as PricingObject).getMatValue();
                if (EnoughDiamond(diamondForYoloWing))
                {
                    SendBuyShopGachaItem(SHOP_ITEM_TYPE.YOLO_WING);
                }
                else
                {
                    OpenNotEnoughDiamondPopup();
                }
                
                break;
            case 144:
                Utils.Log("PUR_YOLO_GUN");
                // Priced from gamePrices slot 13.
                int diamondForYoloGun = (GameInstance.gamePrices[13] as PricingObject).getMatValue();
                if (EnoughDiamond(diamondForYoloGun))
                {
                    SendBuyShopGachaItem(SHOP_ITEM_TYPE.YOLO_GUN);
                }
                else
                {
                    OpenNotEnoughDiamondPopup();
                }
                
                break;
            case 145:
                Utils.Log("PUR_YOLO_CAPTAIN");
                // This case reads slot 15 while the next case reads slot 14, so the slots do not
                // follow the button order.
                int diamondForYoloCaptain = (GameInstance.gamePrices[15] as PricingObject).getMatValue();
                if (EnoughDiamond(diamondForYoloCaptain))
                {
                    SendBuyShopGachaItem(SHOP_ITEM_TYPE.YOLO_CAPTAIN);
                }
                else
                {
                    OpenNotEnoughDiamondPopup();
                }
                
                break;
            case 146:
                Utils.Log("PUR_YOLO_ENGINE");
                // Priced from gamePrices slot 14.
                int diamondForYoloEngine = (GameInstance.gamePrices[14] as PricingObject).getMatValue();
                if (EnoughDiamond(diamondForYoloEngine))
                {
                    SendBuyShopGachaItem(SHOP_ITEM_TYPE.YOLO_ENGINE);
                }
                else
                {
                    OpenNotEnoughDiamondPopup();
                }
                
                break;
            case 147:
                Utils.Log("PUR_PACK_1");

                // Real-money packs skip any balance check. They log an analytics event, then hand
                // the store product id to Unibiller, which drives the purchase outside this
                // method.
                AnalyticsScript.Instance.LogEvent("Shop", "Diamond", "Pakage1", 0);
                Unibiller.initiatePurchase("com.oblerex.g6.ridiculoussky.lhtgg1y98g", string.Empty);
                break;
            case 148:
                Utils.Log("PUR_PACK_2");

                AnalyticsScript.Instance.LogEvent("Shop", "Diamond", "Pakage2", 0);
                Unibiller.initiatePurchase("com.oblerex.g6.ridiculoussky.lny4gjygfm", string.Empty);
                break;
            case 149:
                Utils.Log("PUR_PACK_3");

                AnalyticsScript.Instance.LogEvent("Shop", "Diamond", "Pakage3", 0);
                Unibiller.initiatePurchase("com.oblerex.g6.ridiculoussky.2p4b30ltg3", string.Empty);
                break;
            case 150:
                Utils.Log("PUR_PACK_4");

                AnalyticsScript.Instance.LogEvent("Shop", "Diamond", "Pakage4", 0);
                Unibiller.initiatePurchase("com.oblerex.g6.ridiculoussky.c0xpvk0c4n", string.Empty);
                break;
            case 151:
                Utils.Log("PUR_PACK_5");

                AnalyticsScript.Instance.LogEvent("Shop", "Diamond", "Pakage5", 0);
                Unibiller.initiatePurchase("com.oblerex.g6.ridiculoussky.ry3s4klggf", string.Empty);
                break;
            case 152:
                Utils.Log("PUR_PACK_6");

                AnalyticsScript.Instance.LogEvent("Shop", "Diamond", "Pakage6", 0);
                Unibiller.initiatePurchase("com.oblerex.g6.ridiculoussky.c2hakbkwnp", string.Empty);
                break;
			case 153:
				Utils.Log("STAR_PACK_1");
				// The star pack is bought with diamonds. The same gamePrices slot supplies both
				// the diamond cost checked here and the object id passed to SendBuyStar.
				int diamondForStar1 = (GameInstance.gamePrices[5] as PricingObject).getMatValue();
				if (EnoughDiamond(diamondForStar1))
				{
					GameInstance.httpInst.SendBuyStar((GameInstance.gamePrices[5] as PricingObject).getobjId());
				}
				else
				{
					OpenNotEnoughDiamondPopup();
				}

				
				break;
			case 154:
				Utils.Log("STAR_PACK_2");
				// Second star pack, using gamePrices slot 6 for both cost and object id.
				int diamondForStar2 = (GameInstance.gamePrices[6] as PricingObject).getMatValue();
				if (EnoughDiamond(diamondForStar2))
				{
					GameInstance.httpInst.SendBuyStar((GameInstance.gamePrices[6] as PricingObject).getobjId());
					
				}
				else
				{
					OpenNotEnoughDiamondPopup();
				}
				
				
				break;
			case 155:
				// Power packs have no action beyond the log line.
				Utils.Log("POWER_PACK_1");
				break;
			case 156:
				Utils.Log("POWER_PACK_2");
				break;
            default:
                // Any id without a case only produces this red log entry; no state changes.
                Utils.Log("<color=red>onClickShop::OnClick [Error][Wrong state] </color>");
                break;
        }
    }


    #endregion
    #region function for MENUSTATE.POPUP_GET_GIFT
    /// <summary>
    /// Gift result popup: NEXT refreshes the shop's pack list before returning to the SHOP state;
    /// other ids only log.
    /// </summary>
    private void onClickPopUpGetGift(int button_id)
    {
        switch (button_id)
        {
            case 1:// NEXT
                Utils.Log("NEXT");
                shopIndex.UpdateNewPack();
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.SHOP, timeChangState));
                break;

            default:
                Utils.Log("<color=red>onClickPopUpGetGift::OnClick [Error][Wrong state] </color>");
                break;
        }
    }
    #endregion
    #region function for MENUSTATE.POPUP_DAILYGIFT
    /// <summary>
    /// Daily gift board clicks: back, pay to open more, view an item's info, or scratch a slot.
    /// </summary>
    private void onClickPopUpDailyGift(int button_id)
    {
        switch (button_id)
        {
            case 0:
                Utils.Log("BACK");
                // Back only works while the world map's back button is active, so hiding that
                // button blocks leaving this popup.
                if (worldMapIndex.btnBack.gameObject.activeSelf)
                {
                    StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
                }
                break;
            case 1:// NEXT
                Utils.Log("NEXT");
				// Integer division halves the open count, and FloorToInt leaves the int unchanged.
				// For example countOpen 4 gives 2, so the price comes from gamePrices[7 + 2 - 1] =
				// gamePrices[8]; countOpen 2 or 3 gives slot 7.
				int curOpeningCnt = GameInstance.dailyGift.countOpen / 2;
				int diamondFordailyGift = (GameInstance.gamePrices[7 + Mathf.FloorToInt(curOpeningCnt) - 1] as PricingObject).getMatValue();
				if (EnoughDiamond(diamondFordailyGift))
				{
					// SendBuyDailyGift takes no price argument; the diamond check above only
					// decides whether to send it or show the shortage popup.
					GameInstance.httpInst.SendBuyDailyGift();
				}
				else
				{
					OpenNotEnoughDiamondPopup();
				}

                break;
            #region Open Info Window
            case 165:
            case 166:
            case 167:
            case 168:
            case 169:
            case 170:
            case 171:
            case 172:
            case 173:
                Utils.Log("DAILYGIFT_ITEM_" + button_id);
                // Ids 165–173 map to board positions 0–8 (e.g. 168 → 3). currentPos is stored on
                // the shared dailyGift object before the info panel reads it.
                GameInstance.dailyGift.currentPos = button_id - 165;
                dailyGiftInfoIndex.setDataFromDailyGift(GameInstance.dailyGift.currentPos);
                // Info opens with setState directly rather than the delayed coroutine, so the info
                // popup appears on the same click.
                setState(MenuDef.MENUSTATE.POPUP_DAILYGIFTINFO);
                break;
            #endregion
            #region DAILYGIFT_DUST_0-8
            case 174:
            case 175:
            case 176:
            case 177:
            case 178:
            case 179:
            case 180:
            case 181:
            case 182:
                Utils.Log("DAILYGIFT_DUST_" + button_id);
                // Ids 174–182 map to the same positions 0–8; the scratch popup then works from
                // dailyGift.currentPos.
                GameInstance.dailyGift.currentPos = button_id - 174;
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_DAILYGIFTSCRATCH, timeChangState));

                break;
            #endregion
            default:
                Utils.Log("<color=red>onClickPopUpDailyGift::OnClick [Error][Wrong state] </color>");
                break;
        }
    }
    #endregion

    #region function for MENUSTATE.POPUP_DAILYGIFTINFO
    private void onClickPopUpDailyGiftInfo(int button_id)
    {
        switch (button_id)
        {
            case 0:
                Utils.Log("BACK");
                // The flag is set before returning so whichever state preState holds can tell it
                // is being re-entered from the info popup.
                GameInstance.dailyGift.backFromInfoState = true;
                setState(preState);
                break;
            default:
                Utils.Log("<color=red>onClickPopUpDailyGiftInfo::OnClick [Error][Wrong state] </color>");
                break;
        }
    }
    #endregion
    #region function for MENUSTATE.POPUP_DAILYGIFTSCRATCH
    /// <summary>
    /// Scratch popup: back and NEXT both return to the daily gift board, but only NEXT drops the
    /// item first.
    /// </summary>
    private void onClickPopUpDailyGiftScratch(int button_id)
    {
        switch (button_id)
        {
            case 0:
                Utils.Log("BACK");
                // Same guard as the daily gift back button: ignored while the world map back
                // button is hidden.
                if (worldMapIndex.btnBack.gameObject.activeSelf)
                {
                    StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_DAILYGIFT, timeChangState));
                }
                break;
            case 1:// NEXT
                Utils.Log("NEXT");
                // DropItem runs before the state change so the item is handed out while the
                // scratch view is still current.
                dailyGiftScratchIndex.DropItem();
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_DAILYGIFT, timeChangState));
                break;
            default:
                Utils.Log("<color=red>onClickPopUpDailyGiftScratch::OnClick [Error][Wrong state] </color>");
                break;
        }
    }
    #endregion

    #region function for MENUSTATE.LIBRARY
    /// <summary>
    /// Public entry for a tapped library item; it only forwards the item to libraryIndex.showItem.
    /// </summary>
    public void onClickItemInLibrary(InventoryItem _item)
    {
        Utils.Log("ITEM");
        libraryIndex.showItem(_item);

    }

    /// <summary>
    /// type_id is only used by the tab button (2); other cases ignore it.
    /// </summary>
    private void onClickPopUpLibrary(int button_id, int type_id)
    {
        switch (button_id)
        {

            case 0:
                Utils.Log("BACK");
                // GoOut reports whether the library can leave now; when it returns false the click
                // only affects the library view and the state stays.
                if (libraryIndex.GoOut())
                {
                    StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));

                }

                break;
            case 2:
                Utils.Log("TAP");
                libraryIndex.chooseTab(type_id);
                break;
            case 45:
                // 45 and 46 step the shown item's level down and up through the library item view.
                libraryIndex.libraryItem.downLevel();
                break;
            case 46:
                libraryIndex.libraryItem.upLevel();
                break;
            default:
                Utils.Log("<color=red>onClickPopUpShowItemInfo::OnClick [Error][Wrong state] </color>");
                break;
        }
    }
    #endregion

    #region function for MENUSTATE.POPUP_WEEKGIFT
    private void onClickPopUpWeekgift(int button_id)
    {
        switch (button_id)
        {
            case 0:
                Utils.Log("BACK");

                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
                break;
            case 3:
                Utils.Log("HELP");
                // Text 284 is the title and 285 the body, but ShowMessageInfo takes the body
                // first.
                string titlepopup = TextResource.Instance.GetText(284);
                string txt = TextResource.Instance.GetText(285);

                ShowMessageInfo(txt, titlepopup);

                break;
            // NEXT only logs; the week gift popup has no next action here.
            case 1:// NEXT
                Utils.Log("NEXT");

                break;
            default:
                Utils.Log("<color=red>onClickPopUpPreVideo::OnClick [Error][Wrong state] </color>");
                break;
        }
    }
    #endregion
    #region function for MENUSTATE.POPUP_PLAYTVIDEO

    /// <summary>
    /// Video popup: only close (0) changes state, to the world map.
    /// </summary>
    private void onClickPopUpPlayVideo(int button_id)
    {
        switch (button_id)
        {
            case 0:
                Utils.Log("PLAYTVIDEO_CLOSE");
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
                break;
            case 1:// NEXT
                Utils.Log("NEXT");
                break;
            default:
                Utils.Log("<color=red>onClickPopUpPlayVideo::OnClick [Error][Wrong state] </color>");
                break;
        }
    }
    #endregion
    #region function for MENUSTATE.POPUP_MISSION
    /// <summary>
    /// Mission popup: three mission slots each have GO (183–185), hint (186–188), done (189–191)
    /// and skip (192–194) buttons. Subtracting the group's first id gives slot 0–2.
    /// </summary>
    private void onClickPopUpMission(int button_id)
    {
        switch (button_id)
        {
            case 183:
            case 184:
            case 185:
                Utils.Log("MISSION_GO" + (button_id - 183));
                // DoMission returns a PopupType, compared as ints. When it is Close the mission
                // popup is deactivated directly, without a tween or state change.
                if ((int)MissionController.DoMission(GameInstance.mainPlayerInfo.mission.missions[button_id - 183], missionIndex) == (int)MissionController.PopupType.Close)
                {
                    PopUp_Mission.SetActive(false);
                }
                break;
            case 186:
            case 187:
            case 188:
                Utils.Log("MISSION_HINT" + (button_id - 186));
                // The state change starts first; UpdateInfo then fills the info popup with the
                // chosen slot's mission in the same frame.
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_MISSIONINFO, timeChangState));
                missionInfoIndex.UpdateInfo(GameInstance.mainPlayerInfo.mission.missions[button_id - 186]);

                break;
            case 189:
            case 190:
            case 191:
                Utils.Log("MISSION_DONE" + (button_id - 189));
                // While MissionIndex.ItemIsDropping is set the done tap is ignored, so a second
                // completion cannot be sent during a reward drop.
                if (!MissionIndex.ItemIsDropping)
                {
                    GameInstance.httpInst.SendCompleteMission(GameInstance.mainPlayerInfo.mission.missions[button_id - 189].getId()
                                                            , GameInstance.mainPlayerInfo.mission.missions[button_id - 189].getDifficulty());
                }
                break;
            case 192:
            case 193:
            case 194:
                Utils.Log("MISSION_SKIP" + (button_id - 192));

                // The slot is kept in currentMissionIndex because the skip waits on confirmation
                // box 10, and only the slot survives past this click.
                currentMissionIndex = button_id - 192;
                string content2 = TextResource.Instance.GetText(234);
                MessageBoxMng.ShowMessageBox((int)MessageBoxType.ConfirmationBox, content2, 10, NGUIText.Alignment.Center);

                break;
            case 0:
                Utils.Log("MISSION_CLOSE");
                MenuTweenControler popup = PopUp_Mission.GetComponent<MenuTweenControler>();
                if (popup != null)
                {
                    popup.GoOut();
                }
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
                break;
            // Button 41 tweens the mission popup out and goes to the mail box instead of the world
            // map.
            case 41:
                MenuTweenControler popup2 = PopUp_Mission.GetComponent<MenuTweenControler>();
                if (popup2 != null)
                {
                    popup2.GoOut();
                }
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAIL_BOX, timeChangState));
                break;
            default:
                Utils.Log("<color=red>onClickPopUpMission::OnClick [Error][Wrong state] </color>");
                break;
        }
    }
    #endregion
    #region function for MENUSTATE.POPUP_MISSIONLITE
    /// <summary>
    /// Lite mission popup: the same slot scheme as the full popup but without the done buttons
    /// (189–191), and it runs DoMission against missionLiteIndex.
    /// </summary>
    private void onClickPopUpMissionLite(int button_id)
    {
        switch (button_id)
        {
            case 183:
            case 184:
            case 185:
                Utils.Log("MISSION_GO" + (button_id - 183));
                // A Close result hides PopUp_MissionLite directly, mirroring the full mission
                // popup.
                if ((int)MissionController.DoMission(GameInstance.mainPlayerInfo.mission.missions[button_id - 183], missionLiteIndex) == (int)MissionController.PopupType.Close)
                {
                    PopUp_MissionLite.SetActive(false);
                }
                break;
            case 186:
            case 187:
            case 188:
                Utils.Log("MISSION_HINT" + (button_id - 186));
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_MISSIONINFO, timeChangState));
                missionInfoIndex.UpdateInfo(GameInstance.mainPlayerInfo.mission.missions[button_id - 186]);

                break;
            case 192:
            case 193:
            case 194:
                Utils.Log("MISSION_SKIP" + (button_id - 192));

                // Shares currentMissionIndex and confirmation box 10 with the full mission popup's
                // skip.
                currentMissionIndex = button_id - 192;
                string content2 = TextResource.Instance.GetText(234);
                MessageBoxMng.ShowMessageBox((int)MessageBoxType.ConfirmationBox, content2, 10, NGUIText.Alignment.Center);


                
                break;
            case 0:
                Utils.Log("MISSIONLITE_CLOSE");
                MenuTweenControler popup = PopUp_MissionLite.GetComponent<MenuTweenControler>();
                if (popup != null)
                {
                    popup.GoOut();
                }
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
                break;
            default:
                Utils.Log("<color=red>onClickPopUpMissionLite::OnClick [Error][Wrong state] </color>");
                break;
        }
    }
    #endregion
    #region function for MENUSTATE.POPUP_MISSIONINFO
    /// <summary>
    /// Mission info close returns to the mission popup that opened it.
    /// </summary>
    private void onClickPopUpMissionInfo(int button_id)
    {
        switch (button_id)
        {
            case 0:
                Utils.Log("MISSIONINFO_CLOSE");
                MenuTweenControler popup = PopUp_MissionInfo.GetComponent<MenuTweenControler>();
                if (popup != null)
                {
                    popup.GoOut();
                }
                // The full popup's active flag decides the return state; if PopUp_Mission is
                // inactive the lite popup is assumed.
                if (PopUp_Mission.activeSelf)
                {
                    StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_MISSION, timeChangState));
                }
                else
                {
                    StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_MISSIONLITE, timeChangState));
                }
                break;
            default:
                Utils.Log("<color=red>onClickPopUpMissionInfo::OnClick [Error][Wrong state] </color>");
                break;
        }
    }
    #endregion
    #region function for MENUSTATE.POPUP_LEVELUP
    /// <summary>
    /// Level-up popup: two share buttons (198, 199) take the same path, and 0 closes.
    /// </summary>
    private void onClickPopUpLevelUp(int button_id)
    {
        switch (button_id)
        {
            case 198:
            case 199:
                Utils.Log("LEVELUP_SHARE:" + button_id);
                // When logged in to Facebook both share buttons are disabled before sharing the
                // current level, so neither can post again from this popup. Otherwise text 141 is
                // shown as a floating popup.
                if (FB.IsLoggedIn)
                {
                    levelUpIndex.BtnShare.GetComponent<UIButton>().isEnabled = false;
                    levelUpIndex.BtnShareBonus.GetComponent<UIButton>().isEnabled = false;
                    FacebookShareHelper.ShareLevelUp(GameInstance.mainPlayerInfo.curentLevel);
                }
                else
                {
					string content1 = TextResource.Instance.GetText(141);
					MessageBoxMng.AddTextPopup(content1, 10000f, 10000f);
                }
                break;
            case 0:
                Utils.Log("LEVELUP_CLOSE");
                MenuTweenControler popup = PopUp_LevelUp.GetComponent<MenuTweenControler>();
                if (popup != null)
                {
                    popup.GoOut();
                }
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
                break;
            default:
                Utils.Log("<color=red>onClickPopUpLevelUp::OnClick [Error][Wrong state] </color>");
                break;
        }
    }
    #endregion
    #region function for  MENUSTATE.INVENTORY_UPGRADE
    /// <summary>
    /// Upgrade panel clicks, reached from the equip view.
    /// </summary>
    private void onClickInventoryUpgrade(int button_id)
    {
		// While tutorial 1 is pending, only the upgrade button (121) at step 2022 reaches the
		// switch. At step 2024 the back id 0 advances the tutorial to 2025, and every other click
		// returns early.
		if(GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1))
		{
			if(!(GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2022 && button_id == 121))
			{
				// Id 0 still falls through to the switch, but this method has no case 0, so it
				// only advances the tutorial here.
				if(GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2024 && button_id == 0)
				{
					GameInstance.mainPlayerInfo.tutorial.DoTutorial(2025);
				}
				else
				{
					return;
				}
			}
		}

        switch (button_id)
        {
            case 131:
                Utils.Log("BUTTONID.BACK");
                // Back tweens the upgrade panel out, refreshes changed items and reloads the
                // selected item's info before returning to INVENTORY_EQUIP.
                MenuTweenControler popup = Inventory_Upgrade.GetComponent<MenuTweenControler>();
                if (popup != null)
                {
                    popup.GoOut();
                }
                OnHaveChangeItem();
                ShowItemInfo(inventoryIndex.GetItem());
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.INVENTORY_EQUIP, timeChangState));
                break;
            case 121:
                Utils.Log("BUTTONID.INVENTORY_BUTTON_ITEM_UPGRADE");
                // CanUpgrade returns an int matched against GOODSTATE values; a value outside
                // GOOD, NOTSTAR and NOTCAT does nothing.
                int canUpgrade = itemupgradeHelper.CanUpgrade();
                switch (canUpgrade)
                { 
                    case (int)ItemUgradeNew.GOODSTATE.GOOD:
                        bool isEquipped = GameInstance.mainPlayerInfo.IsEquipItem(inventoryIndex.GetItem());
                        // The request carries the negation of the equipped flag, and the price
                        // button is disabled right after sending so repeated taps send nothing
                        // more.
                        GameInstance.httpInst.SendUpgradeItem(inventoryIndex.GetItem().m_id, !isEquipped);
                        itemupgradeHelper.pricebutton.GetComponent<UIButton>().isEnabled = false;
                        break;
                    case (int)ItemUgradeNew.GOODSTATE.NOTSTAR:
                        OpenNotEnoughStarPopup();
                        break;
                    case (int)ItemUgradeNew.GOODSTATE.NOTCAT:
                        OpenNotEnoughCatPopup();
                        break; 
                }
                break;
            case 3:
                Utils.Log("BUTTONID.HELP");
				string content = TextResource.Instance.GetText(206);
				MessageBoxMng.ShowMessageBox((int)MessageBoxType.NormalBox, content, -1, NGUIText.Alignment.Center);
                break;
        }
    }

    /// <summary>
    /// Variant of the upgrade handler that swaps panels with SetActive instead of tweening and
    /// changing state. It also handles id 0 and the slot-tab ids.
    /// </summary>
    private void onClickInventoryUpgradeNew(int button_id)
    {
		// Same tutorial gate as onClickInventoryUpgrade; here id 0 at step 2024 both advances to
		// 2025 and runs the back case below.
		if(GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1))
		{
			if(!(GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2022 && button_id == 121))
			{
				if(GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2024 && button_id == 0)
				{
					GameInstance.mainPlayerInfo.tutorial.DoTutorial(2025);
				}
				else
				{
					return;
				}
			}
		}

        switch (button_id)
        {
            case 131:
                Utils.Log("BUTTONID.INVENTORY_BUTTON_BACK_UPGRADE");
                // Both back ids (131 and 0) refresh the upgraded item, hide the upgrade panel and
                // re-show the item info panel in place.
                OnHaveChangeUpgradeItem();
                Inventory_Upgrade.SetActive(false);
                Inventory_Info_ItemInfo.SetActive(true);
                break;
            case 121:
                Utils.Log("BUTTONID.INVENTORY_BUTTON_ITEM_UPGRADE");
                int canUpgrade = itemupgradeHelper.CanUpgrade();
                switch (canUpgrade)
                { 
                    case (int)ItemUgradeNew.GOODSTATE.GOOD:
                        bool isEquipped = GameInstance.mainPlayerInfo.IsEquipItem(inventoryIndex.GetItem());
                        GameInstance.httpInst.SendUpgradeItem(inventoryIndex.GetItem().m_id, !isEquipped);
                        itemupgradeHelper.pricebutton.GetComponent<UIButton>().isEnabled = false;
                        break;
                    case (int)ItemUgradeNew.GOODSTATE.NOTSTAR:
                        OpenNotEnoughStarPopup();
                        break;
                    case (int)ItemUgradeNew.GOODSTATE.NOTCAT:
                        OpenNotEnoughCatPopup();
                        break; 
                }
                break;
            case 3:
                Utils.Log("BUTTONID.HELP");
				string content = TextResource.Instance.GetText(206);
				MessageBoxMng.ShowMessageBox((int)MessageBoxType.NormalBox, content, -1, NGUIText.Alignment.Center);
                break;
            case 0:
                Utils.Log("BUTTONID.BACK");
                OnHaveChangeUpgradeItem();
                Inventory_Upgrade.SetActive(false);
                Inventory_Info_ItemInfo.SetActive(true);
                break;
                #region SELECT_ITEM_UPGRADE
            // Slot ids 126–130 select inventory tabs 112–116 (126→113, 127→114, 128→112, 129→116,
            // 130→115), the same mapping as the equip handler.
            case 126:
                inventoryIndex.InventoryTab.SetTabSellect(113);
                break;
            case 130:
                inventoryIndex.InventoryTab.SetTabSellect(115);
                break;
            case 129:
                inventoryIndex.InventoryTab.SetTabSellect(116);
                break;
            case 127:
                inventoryIndex.InventoryTab.SetTabSellect(114);
                break;
            case 128:
                inventoryIndex.InventoryTab.SetTabSellect(112);
                break;
                #endregion
        }
    }

    #endregion
    #region function for MENUSTATE.INVENTORY_EQUIP
    /// <summary>
    /// Equip view clicks: slot tabs, back, equip, unequip, open upgrade and sell.
    /// </summary>
    private void onClickInventoryEquip(int button_id)
    {

		if(GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1))
		{
			// During tutorial 1, equip/unequip (123, 124) pass at step 2016 and upgrade (122) at
			// step 2019. Back (0) at step 2025 advances the tutorial to 2026 with the WorldMap
			// object, and every other click is dropped.
			bool allowed = (GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2016 && (button_id == 123 || button_id == 124))
				|| (GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2019 && button_id == 122);
			if(!allowed)
			{
				if(GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2025 && button_id == 0)
				{
					GameInstance.mainPlayerInfo.tutorial.DoTutorial(2026, WorldMap);
				}
				else
				{
					return;
				}
			}
		}

        switch (button_id)
        {
            case 126:
                Utils.Log("BUTTONID.INVENTORY_BUTTON_GUN_SLOT");
                inventoryIndex.InventoryTab.SetTabSellect(113);
                // Picking a slot tab hides the item info panel; the same is done for all five slot
                // ids.
                Inventory_Info_ItemInfo.SetActive(false);
                break;
            case 130:
                Utils.Log("BUTTONID.INVENTORY_BUTTON_BODY_SLOT");
                inventoryIndex.InventoryTab.SetTabSellect(115);
                Inventory_Info_ItemInfo.SetActive(false);
                break;
            case 129:
                Utils.Log("BUTTONID.INVENTORY_BUTTON_WING_SLOT");
                inventoryIndex.InventoryTab.SetTabSellect(116);
                Inventory_Info_ItemInfo.SetActive(false);
                break;
            case 127:
                Utils.Log("BUTTONID.INVENTORY_BUTTON_ENGINE_SLOT");
                inventoryIndex.InventoryTab.SetTabSellect(114);
                Inventory_Info_ItemInfo.SetActive(false);
                break;
            case 128:
                Utils.Log("BUTTONID.INVENTORY_BUTTON_CAPTAIN_SLOT");
                inventoryIndex.InventoryTab.SetTabSellect(112);
                Inventory_Info_ItemInfo.SetActive(false);
                break;
            case 0:
                Utils.Log("BUTTONID.BACK");
                // All three inventory panels are tweened out, each only if it has a
                // MenuTweenControler, before the world map state is started.
                MenuTweenControler popup = null;

                popup = Inventory_Equipments.GetComponent<MenuTweenControler>();
                if (popup != null)
                {
                    popup.GoOut();
                }

                popup = Inventory_Info.GetComponent<MenuTweenControler>();
                if (popup != null)
                {
                    popup.GoOut();
                }

                popup = Inventory_Bag.GetComponent<MenuTweenControler>();
                if (popup != null)
                {
                    popup.GoOut();
                }

                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
                break;
            case 123:
                Utils.Log("BUTTONID.INVENTORY_BUTTON_ITEM_EQUIP");
				// Equip sends both the inventory instance id and the item template id of the
				// selected item; unequip needs only the item type.
				GameInstance.httpInst.SendEquipItem(inventoryIndex.GetItem().m_id, inventoryIndex.GetItem().m_item_id);
                break;
            case 124:
                Utils.Log("BUTTONID.INVENTORY_BUTTON_ITEM_UNEQUIP");
                GameInstance.httpInst.SendTakeOffItem(inventoryIndex.GetItem().m_type);
                break;
            case 122:
                Utils.Log("BUTTONID.INVENTORY_BUTTON_TAP_UPGRADE");
                bool isEquipped = GameInstance.mainPlayerInfo.IsEquipItem(inventoryIndex.GetItem());
                // Upgrade info is requested from the server rather than opened locally, with the
                // same negated equipped flag as the upgrade request.
                GameInstance.httpInst.SendAskUpgradeItemInfo(inventoryIndex.GetItem().m_id, !isEquipped);
                break;
            case 125:
                Utils.Log("BUTTONID.INVENTORY_BUTTON_ITEM_SELL");
                bool isEquipped1 = GameInstance.mainPlayerInfo.IsEquipItem(inventoryIndex.GetItem());
                // Equipped items cannot be sold: text 23 is shown instead, and the sell info
                // request is sent only for unequipped items.
                if (isEquipped1)
                {
					string content = TextResource.Instance.GetText(23);
					MessageBoxMng.ShowMessageBox((int)MessageBoxType.NormalBox, content, -1, NGUIText.Alignment.Center);
                }
                else
                {
                    GameInstance.httpInst.SendAskSellingItemInfo(inventoryIndex.GetItem().m_id, !isEquipped1);
                }
                break;
        }
    }
    #endregion

    /// <summary>
    /// Top bar clicks: 160 buys stamina, while 159 and 158 open the shop on tabs 1 and 2.
    /// </summary>
    private void onClickTopMenu(int button_id)
    {

		// The whole top bar is ignored while tutorial 1 or 3, or trigger 1, is still pending.
		if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1) || GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(3) || GameInstance.mainPlayerInfo.tutorial.NeedToDoTrigger(1))
            return;

        switch (button_id)
        {
            case 160:
                // Stamina is only offered when current stamina is below baseStamina; otherwise
                // text 138 appears as a floating popup.
                if (GameInstance.mainPlayerInfo.staminar < GameInstance.mainPlayerInfo.baseStamina)
                {
					int priceStamina = 1;
					string matName = "diamond";

					// The initial 1 and "diamond" are always replaced from gamePrices slot 3. The
					// material name is "diamond" when its mat id is DIAMOND and "star" for any
					// other id.
					priceStamina = (GameInstance.gamePrices[3] as PricingObject).getMatValue();
					matName = (GameInstance.gamePrices[3] as PricingObject).getMatId() == (int)PricingObject.ValueId.DIAMOND ? "diamond" : "star";

					// Price and material name fill text 26, and confirmation box 5 then waits for
					// the player's answer.
					string content = Utils.ParseString(TextResource.Instance.GetText(26), new object[] { priceStamina, matName });
					MessageBoxMng.ShowMessageBox((int)MessageBoxType.ConfirmationBox, content, 5, NGUIText.Alignment.Center);
                }
                else
                {
					string content = TextResource.Instance.GetText(138);
					MessageBoxMng.AddTextPopup(content, 10000, 10000);
                }

                break;
            case 159:
                // The tab is set right after the delayed state change starts, so the shop opens on
                // tab 1 here and tab 2 for button 158.
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.SHOP, timeChangState));
                shopIndex.SetTab(1);
                break;
            case 158:
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.SHOP, timeChangState));
                shopIndex.SetTab(2);
                break;
        }
    }
}
