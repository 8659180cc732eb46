/*
 * Handles the main menu's per-frame state checks, its button routing and its handling of server
 * responses. UpdateState is called with the current menu state; it counts down timed tutorial
 * steps and fires a scheduled login once its deadline passes. OnClick is the single entry point
 * for button ids. It drops clicks while GameLoop's lockTime is positive, sends them to the
 * message-box handler while a message box is shown, and otherwise dispatches by m_state to the
 * onClick* handler of each screen. The *Response methods run after server replies and refresh the
 * inventory, mail box, shop, achievement and daily gift views. currentselectedmailid is shared
 * state: click handlers fill it and GetMailBoxItemResponse uses it to remove the claimed mails.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook.MiniJSON;

public partial class MenuMng : MonoBehaviour {

	/// <summary>
	/// Only _m_state picks the branch. Each tutorial block runs only while its tutorial or trigger
	/// is pending and its step equals one exact value. It then subtracts the frame time from the
	/// shared _timeToNextStep until that is no longer positive, and on the next call it advances.
	/// Example: with _timeToNextStep at 0.5 and a steady deltaTime of 0.02, about 25 calls count it
	/// down before the advance fires. All the blocks share one timer, so whichever step is current
	/// consumes it.
	/// </summary>
	void UpdateState(MenuDef.MENUSTATE _m_state, MenuDef.MENUSTATE _cr_state)
	{
		switch(_m_state)
		{
			case MenuDef.MENUSTATE.MAINMENU_WORLDMAP:
                // Tutorial step 2001 advances to 2002 after the timer runs out; the 2006 block
                // below works the same way and leads to 2007.
                if(GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2001)
                {
                    if (GameInstance.mainPlayerInfo.tutorial._timeToNextStep > 0)
                        GameInstance.mainPlayerInfo.tutorial._timeToNextStep -= Time.deltaTime;
                    else
                        GameInstance.mainPlayerInfo.tutorial.DoTutorial(2002);
                }

                if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2006)
                {   
                    if (GameInstance.mainPlayerInfo.tutorial._timeToNextStep > 0)
                        GameInstance.mainPlayerInfo.tutorial._timeToNextStep -= Time.deltaTime;
                    else
                        GameInstance.mainPlayerInfo.tutorial.DoTutorial(2007);
                }

                // Same pattern for tutorial 3, moving step 4 to step 5.
                if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(3) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 4)
                {  
                    if (GameInstance.mainPlayerInfo.tutorial._timeToNextStep > 0)
                        GameInstance.mainPlayerInfo.tutorial._timeToNextStep -= Time.deltaTime;
                    else
                        GameInstance.mainPlayerInfo.tutorial.DoTutorial(5); 
                }

                // Trigger variant: it checks NeedToDoTrigger(1) and CurrentTriggerStep(1), then
                // passes the same step value it matched, 2001, to DoTrigger.
                if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTrigger(1) && GameInstance.mainPlayerInfo.tutorial.CurrentTriggerStep(1) == 2001)
                {
                    if (GameInstance.mainPlayerInfo.tutorial._timeToNextStep > 0)
                        GameInstance.mainPlayerInfo.tutorial._timeToNextStep -= Time.deltaTime;
                    else
                        GameInstance.mainPlayerInfo.tutorial.DoTrigger(1, 2001);
                }
				break;
				
			case MenuDef.MENUSTATE.WAITTOSERVER_CONNECTING:
				// doFBLoginEndtime is a deadline in Time.time seconds, and 0 means no login is
				// scheduled. Resetting it to 0 after the call makes CallFBLogin run once per
				// deadline. Example: a deadline of 12 set at time 10 fires on the first call after
				// time 12.
				if(doFBLoginEndtime != 0 && doFBLoginEndtime < Time.time)
				{
					CallFBLogin();
					doFBLoginEndtime = 0;
				}
				break;
			
			case MenuDef.MENUSTATE.MAIL_BOX:
				// In the mail box, tutorial step 2003 waits for the shared timer and then moves to
				// 2004.
				if(GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2003)
                {
                    if (GameInstance.mainPlayerInfo.tutorial._timeToNextStep > 0)
                        GameInstance.mainPlayerInfo.tutorial._timeToNextStep -= Time.deltaTime;
                    else
                        GameInstance.mainPlayerInfo.tutorial.DoTutorial(2004);
                }
                break;
				
			case MenuDef.MENUSTATE.INVENTORY_EQUIP:
				// The equip screen chains five timed steps: 2009, 2012, 2015, 2018 and 2021 each
				// advance to the following number once the shared timer has run out.
				if(GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2009)
                {
                    if (GameInstance.mainPlayerInfo.tutorial._timeToNextStep > 0)
                        GameInstance.mainPlayerInfo.tutorial._timeToNextStep -= Time.deltaTime;
                    else
                        GameInstance.mainPlayerInfo.tutorial.DoTutorial(2010);
                }

                if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2012)
                {
                    if (GameInstance.mainPlayerInfo.tutorial._timeToNextStep > 0)
                        GameInstance.mainPlayerInfo.tutorial._timeToNextStep -= Time.deltaTime;
                    else
                        GameInstance.mainPlayerInfo.tutorial.DoTutorial(2013);
                }

                if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2015)
                {
                    if (GameInstance.mainPlayerInfo.tutorial._timeToNextStep > 0)
                        GameInstance.mainPlayerInfo.tutorial._timeToNextStep -= Time.deltaTime;
                    else
                        GameInstance.mainPlayerInfo.tutorial.DoTutorial(2016);
                }

                if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2018)
                {
                    if (GameInstance.mainPlayerInfo.tutorial._timeToNextStep > 0)
                        GameInstance.mainPlayerInfo.tutorial._timeToNextStep -= Time.deltaTime;
                    else
                        GameInstance.mainPlayerInfo.tutorial.DoTutorial(2019);
                }

                if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2021)
                {
                    if (GameInstance.mainPlayerInfo.tutorial._timeToNextStep > 0)
                        GameInstance.mainPlayerInfo.tutorial._timeToNextStep -= Time.deltaTime;
                    else
                        GameInstance.mainPlayerInfo.tutorial.DoTutorial(2022);
                }
                break;
			case MenuDef.MENUSTATE.INVENTORY_UPGRADE:
                 // The upgrade state handles step 2021 the same way as the equip screen, so that
                 // step can advance from either screen.
                 if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2021)
                {
                    if (GameInstance.mainPlayerInfo.tutorial._timeToNextStep > 0)
                        GameInstance.mainPlayerInfo.tutorial._timeToNextStep -= Time.deltaTime;
                    else
                        GameInstance.mainPlayerInfo.tutorial.DoTutorial(2022);
                }
                break;
		}
	}

    /// <summary>
    /// Logs the unlock, then hands the achievement to MessageBoxMng to be shown as a notification.
    /// </summary>
    public void UnlockAchievement(Achievement achi)
    {
        Utils.Log("Unlock new achievement");
        MessageBoxMng.AddUnlockAchievement(achi);
    }
	
	/// <summary>
	/// Hands the mission to MessageBoxMng to be shown as a popup.
	/// </summary>
	public void ShowMissionPopup(MissionObj mission)
    {
        MessageBoxMng.AddMissionPopup(mission);
    }
	
	public void ResetGridPos()
	{
		inventoryIndex.myInventoryGrid.ResetPos();
	}
	
    /// <summary>
    /// Stores the clicked mail's id as a one-element array, which GetMailBoxItemResponse later uses
    /// to remove that mail. Normal mail opens the message panel with its contents. Any other type
    /// asks the server for its items at once.
    /// </summary>
    public void OnClickMailBoxItem(MailBoxItem mailitem)
    {
        currentselectedmailid = new int[1];
        currentselectedmailid[0] = mailitem.m_id;
        if (mailitem.m_type == MailBoxItem.TYPE_MAIL_NORMAL)
        {
			MailBox_Message.SetActive(true);
			MailBoxMessage mailchatbox = MailBox_Message.GetComponent<MailBoxMessage>();
	        mailchatbox.ShowMessage(mailitem);
        }
        else
        {
            GameInstance.httpInst.SendGetInboxItem(currentselectedmailid);
        }

    }

    #region review-able
    /// <summary>
    /// Each branch copies a value from mainPlayerInfo into this class's field and animates the
    /// matching label with setRandNum. Type codes with no branch do nothing. Type 3 also shows the
    /// totalPower field on the power label, sets the level text, such as "LV 7" for level 7, and
    /// redraws the exp bar. Type 4 only refreshes the new-item check on button 34.
    /// </summary>
    public void UpdatePlayerInfoByType(int type) // 0:star, 1: diamond, 2: staminar, 3: level, 4: new item
    {
        if (type == 0)
        {
            star = GameInstance.mainPlayerInfo.star;
			userInfoIndex.setRandNum(userInfoIndex.lbl_Star.gameObject, star);
        }
        if (type == 1)
        {
            diamond = GameInstance.mainPlayerInfo.creditInfos.getCoin();
			userInfoIndex.setRandNum(userInfoIndex.lbl_Diamon.gameObject, diamond);
        }
        if (type == 2)
        {
            staminar = GameInstance.mainPlayerInfo.staminar;
			userInfoIndex.setRandNum(userInfoIndex.lbl_Energy.gameObject, staminar);
        }
        if (type == 3)
        {
            level = GameInstance.mainPlayerInfo.level;
            exp = GameInstance.mainPlayerInfo.exp;
			maxExp = GameInstance.mainPlayerInfo.maxExp;
			
			userInfoIndex.setRandNum(userInfoIndex.lbl_PowerUp.gameObject, totalPower);
            userInfoIndex.lbl_Level.text = "LV " + level.ToString();
			
			UpdateExp(exp, maxExp);
        }
        if (type == 4)
        {
            CheckNewItemInButton(34);
        }

    }


    /// <summary>
    /// Called after the server grants mail items. It refreshes the new-item check on button 41 and
    /// removes the mails listed in currentselectedmailid. It then leaves the mail box through the
    /// _BACK handler when the inbox list is null or empty, or when curentLevel is below level.
    /// </summary>
    public void GetMailBoxItemResponse()
    {
        CheckNewItemInButton(41);

        MailBoxGrid.RemoveMailById(currentselectedmailid);

        if (GameInstance.inbox.m_maillist == null || GameInstance.inbox.m_maillist.Length == 0 || GameInstance.mainPlayerInfo.curentLevel < GameInstance.mainPlayerInfo.level)
        {
            OnClick(_BACK, -1);
        }
    }

    public void GetAchievementRewardsResponse()
    {
		// Re-enters the ACHIEVEMENT state after the timeChangState delay, which redraws that
		// screen with the reward applied.
		StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.ACHIEVEMENT, timeChangState));
    }

    /// <summary>
    /// The gift positions are shuffled in the data first; the view is then rebuilt with
    /// Init(false), refreshed and shuffled on the board. The save comes last, so the stored daily
    /// gift info matches the shuffled layout.
    /// </summary>
    public void BuyDailyGiftResponse()
    {
        GameInstance.dailyGift.ShuffleGiftPos();
        dailyGiftIndex.Init(false);
        dailyGiftIndex.Refresh();
        dailyGiftIndex.ShuffleBoard();
        GameLoop.instance.SaveDailyGiftInfo();
    }

    public void GetShopItemPackageResponse()
    {
        // Updates the item packs first, then hides the waiting overlay.
        shopIndex.UpdateItemPacks();
        shopIndex.OpenWaitingLayer(false);
    }


    /// <summary>
    /// The effect depends on the state. On the equip screen it switches to the tab for the item's
    /// type, shows the item's info and marks it as selected. In the facebook-connect or week-gift
    /// popups it loads the item into the daily gift info popup and opens that. In any other state
    /// the click is ignored.
    /// </summary>
    public void OnClickInventoryShortcut(InventoryItem item)
    {
        if (m_state == MenuDef.MENUSTATE.INVENTORY_EQUIP)
        {
			inventoryIndex.SetTabSellectByTypeItem(item.m_type);
			
			ShowItemInfo(item);
			inventoryIndex.UpdateSelectItem(item.m_id);
        }
        else if (m_state == MenuDef.MENUSTATE.POPUP_CONNETFACEBOOK)
        {
			dailyGiftInfoIndex.setDataFromItem(item);
			setState(MenuDef.MENUSTATE.POPUP_DAILYGIFTINFO);
        }
        else if (m_state == MenuDef.MENUSTATE.POPUP_WEEKGIFT)
        {
			dailyGiftInfoIndex.setDataFromItem(item);
			setState(MenuDef.MENUSTATE.POPUP_DAILYGIFTINFO);
        }
    }

	/// <summary>
	/// The info panel and the upgrade panel are toggled together here, with info shown and upgrade
	/// hidden, before the panel content is filled.
	/// </summary>
	private void ShowItemInfo(InventoryItem item)
	{
        Inventory_Info_ItemInfo.SetActive(true);
        Inventory_Upgrade.SetActive(false);
		
		UpdateItemInfo(item);
	}
	
	/// <summary>
	/// The Equip and UnEquip buttons are mutually exclusive, depending on IsEquipItem. The upgrade
	/// button is enabled only for m_level below 12: level 11 enables it, and 12 or more disables
	/// it.
	/// </summary>
	private void UpdateItemInfo(InventoryItem item)
	{
		inventoryIndex.ShowItemInfo(item);
		
        bool isEquiped = GameInstance.mainPlayerInfo.IsEquipItem(item);

        Inventory_Info_ItemInfo_Button_Equip.SetActive(!isEquiped);
        Inventory_Info_ItemInfo_Button_UnEquip.SetActive(isEquiped);

        UIButton upgradeButton = Inventory_Info_ItemInfo_Button_Upgrade.GetComponent<UIButton>();
        upgradeButton.isEnabled = item.m_level < 12;
	}

    /// <summary>
    /// Refreshes the inventory's stats display, then animates the power label from
    /// mainPlayerInfo.totalPower.
    /// </summary>
    public void UpdatePlayerInfos()
    {
		inventoryIndex.UpdatePlayerInfos();
		userInfoIndex.setRandNum(userInfoIndex.lbl_PowerUp.gameObject, GameInstance.mainPlayerInfo.totalPower);
    }

    /// <summary>
    /// This and the next two overloads forward to the PlayerMenu component on PlayerObj, which must
    /// carry that component.
    /// </summary>
    public void UpdatePlayerWeaponEffectCustom(InventoryItem gun = null, InventoryItem wing = null)
    {
        PlayerObj.GetComponent<PlayerMenu>().UpdatePlayerWeaponEffectCustom(gun, wing);
    }

    public void UpdatePlayerWeaponEffectCustom(float _speed)
    {
        PlayerObj.GetComponent<PlayerMenu>().UpdatePlayerWeaponEffectCustom(_speed);
    }

    public void UpdatePlayerWeaponEffect()
    {
        PlayerObj.GetComponent<PlayerMenu>().UpdatePlayerWeaponEffect();
    }

    /// <summary>
    /// After a sale it rebuilds the inventory and clears the selected slot. User info is read with
    /// GetTextUserInfo before SetTextUserInfo displays it, and the purchase bar is then refreshed.
    /// </summary>
    public void UpdateItemSellResponse()
    {
        inventoryIndex.refreshNewInventory();
		inventoryIndex.ItemSlot.SetItem(null);
		GetTextUserInfo();
		SetTextUserInfo();
		SetTextPurchaseBar();
    }

    /// <summary>
    /// Fills the upgrade helper with the server's costs and info for the selected item. While
    /// tutorial 1 is at step 2019 it moves to 2020 at once, with no timer. Finally it swaps the
    /// info panel for the upgrade panel.
    /// </summary>
    public void UpdateAskItemUpgradeInfoResponse(EnhanceMaterial[] enhancecost, EnhanceInfo enhanceinfo)
    {
		itemupgradeHelper.UpdateUpgradeInfo(inventoryIndex.GetItem(), enhancecost, enhanceinfo);
		
		if(GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2019)
        {
            GameInstance.mainPlayerInfo.tutorial.DoTutorial(2020);
        }

		Inventory_Info_ItemInfo.SetActive(false);
		Inventory_Upgrade.SetActive(true);
    }

    /// <summary>
    /// isInStock picks the collection to re-read the upgraded item from, using the slot's item id.
    /// For an equipped item of type 2 that reaches level 4, 8 or 12, the player's weapon effect is
    /// redrawn. The slot is set to the re-read item before the upgrade info is refreshed. User
    /// text, purchase bar, success effect, equip list, stats and item info are then updated in that
    /// order.
    /// </summary>
    public void UpdateItemUpgradeResponse(bool isInStock, EnhanceMaterial[] newenhancecost, EnhanceInfo newenhanceinfo)
    {
		InventoryItem item = null;
        if (isInStock)
        {
            item = GameInstance.mainPlayerInfo.stock.GetItem(inventoryIndex.ItemSlot.m_itemid);
        }
        else
        {
            item = GameInstance.mainPlayerInfo.equipmentItems.GetItem(inventoryIndex.ItemSlot.m_itemid);

			if(item.m_type == 2)
            {
                if (item.m_level == 4 || item.m_level == 8 || item.m_level == 12)
                {
                    UpdatePlayerWeaponEffect();
                }
            }
        }
        inventoryIndex.ItemSlot.SetItem(item);
        itemupgradeHelper.UpdateUpgradeInfo(inventoryIndex.GetItem(), newenhancecost, newenhanceinfo);
		
		GetTextUserInfo();
		SetTextUserInfo();
		SetTextPurchaseBar();

        itemupgradeHelper.PlayUpgradeSuccessEffect();

        inventoryIndex.UpdateEquipItems();
		UpdatePlayerInfos();
		UpdateItemInfo(item);
    }

    public void UpdateItemEquipResponse()
    {
		// Refreshes the equipment, stats and weapon effect. While tutorial 1 is at step 2016 it
		// moves directly to 2017.
		OnHaveChangeItem();

        if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2016)
        {   
            GameInstance.mainPlayerInfo.tutorial.DoTutorial(2017);
        }
    }

    /// <summary>
    /// Used after an equip change: it updates the equip slots, the stats and the weapon effect.
    /// </summary>
    public void OnHaveChangeItem()
    {
		inventoryIndex.UpdateEquipItems();
		UpdatePlayerInfos();
		UpdatePlayerWeaponEffect();
    }

    /// <summary>
    /// Same as OnHaveChangeItem but without refreshing the equip slots.
    /// </summary>
    public void OnHaveChangeUpgradeItem()
    {
		UpdatePlayerInfos();
        UpdatePlayerWeaponEffect();
    }

    /// <summary>
    /// Both overloads map an item type to its equip slot index through inventoryIndex.
    /// </summary>
    public int GetSlotIndex(InventoryItem item)
    {
		return inventoryIndex.GetSlotIndex(item.m_type);
    }
	
	public int GetSlotIndex(int itemtype)
    {
		return inventoryIndex.GetSlotIndex(itemtype);
    }
    #endregion

	/// <summary>
	/// Handles clicks while a message box is shown. Button 132 opens the store page only in the two
	/// server-connecting states, and only when isNewVersion is set; in any other state it closes
	/// the message with code 0. Cancel on question 6 stores isRatingGame, saves the settings and
	/// closes with code 3; any other cancel closes with code 1.
	/// </summary>
	private void UpdateMessageBoxOnClick(int button_id)
	{
        switch (button_id)
		{
		case 132:
            if (getState() == MenuDef.MENUSTATE.POPUP_SERVERCONNECTING || getState() == MenuDef.MENUSTATE.WAITTOSERVER_CONNECTING)
            {
                if (isNewVersion == true)
                    Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
            }
            else
				MessageBoxMng.CloseMessage(0);
			break;
		case _MESSAGEBOX_CANCEL:
            // refuse rating game & do not show message again
            if (MessageBoxMng.QuestionId == 6)
            {
                GameLoop.instance.gameSettings.isRatingGame = true;
                GameLoop.instance.SaveSettings();
                MessageBoxMng.CloseMessage(3);
            }
            else
                MessageBoxMng.CloseMessage(1);
			break;
        case _MESSAGEBOX_OK:
			MessageBoxMng.CloseMessageShowInfo();
            break;
        case _MESSAGEBOX_CLOSE:
            MessageBoxMng.CloseMessage(3);
            break;
		// Yes closes the box with code 1 first, and only then branches on
		// MessageBoxMng.QuestionId.
		case _MESSAGEBOX_YES:
			MessageBoxMng.CloseMessage(1);
			switch(MessageBoxMng.QuestionId)
			{
			case MessageBoxManager._QUESTION_SELLITEM:  // sell item
				GameInstance.httpInst.SendSellingItem(inventoryIndex.GetItem().m_id);
				break;
			case MessageBoxManager._QUESTION_WANT_TO_REGISTER_ANOTHER_ACCOUNT: //want to register another account
				// Registers the facebook account with the device id and valueConflicted, then goes
				// to the world map after the timeChangState delay.
				GameInstance.httpInst.SendRegisterFacebookAccount(FB.UserId, SystemInfo.deviceUniqueIdentifier, valueConflicted);

                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
				break;
			case MessageBoxManager._QUESTION_WANT_TO_REGISTER_COIN: //auto-popup to buy coin when coin not enough
				Utils.Log("Want to buy Diamon");
                // The state change is delayed, but SetTab runs at once, so the shop tab is already
                // chosen when the SHOP state begins.
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.SHOP, timeChangState));
                shopIndex.SetTab(FUShopTab._COIN);
				break;
			case MessageBoxManager._QUESTION_WANT_TO_REGISTER_STAR: //auto-popup to buy Star when star not enough
				Utils.Log("Want to buy star");
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.SHOP, timeChangState));
                shopIndex.SetTab(FUShopTab._STAR);
				break;
			case MessageBoxManager._QUESTION_WANT_TO_GO_TO_RESCUE:  //go to rescue map
				Utils.Log("Go to rescue map");
				// Player and inventory are hidden only when onClickSupMap returns true.
				if(onClickSupMap(Answer.REQUEST_ACTIVE_SUPERMAP, -1))
				{
					PlayerObj.SetActive(false);
					Inventory.SetActive(false);
				}
				break;
			case MessageBoxManager._QUESTION_EXIT_GAME://exit game
				Utils.Log("Exit game");
                Application.Quit();
                AnalyticsScript.Instance.StopSession();
				break;
			case MessageBoxManager._QUESTION_BUY_ENERGY://buy staminar
				GameInstance.httpInst.SendBuyFullStamina();
				break;
            case MessageBoxManager._QUESTION_RATING_GAME:
                //rating game & do not show again
                MessageBoxMng.CloseMessage(3);
                // Sets isRatingGame and saves the settings before the store page opens.
                GameLoop.instance.gameSettings.isRatingGame = true;
                GameLoop.instance.SaveSettings();
                Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
                break;
            case MessageBoxManager._QUESTION_AUTOCOMPLETE_MISSION:
                // The price is the material value of the autocomplete entry in gamePrices. With
                // enough diamonds it sends the id and difficulty of the mission at
                // currentMissionIndex; otherwise it opens the not-enough-diamond popup after the
                // timeChangState delay.
                int itemprice = (GameInstance.gamePrices[GameConstants.COST_AUTOCOMPLETE_MISSION] as PricingObject).getMatValue();

                if (EnoughDiamond(itemprice))
                {
                    int missionid = GameInstance.mainPlayerInfo.mission.missions[currentMissionIndex].getId();
                    int difficulty = GameInstance.mainPlayerInfo.mission.missions[currentMissionIndex].getDifficulty();
                    GameInstance.httpInst.SendAutoCompleteMission(missionid, difficulty);
                }
                else
                {
                    StartCoroutine(OpenNotEnoughDiamondPopupWithTimeDelay(timeChangState));
                }
                break;
			}
			break;
		}
	}
	
	/// <summary>
	/// Waits _timer seconds of scaled time before opening the popup.
	/// </summary>
	IEnumerator OpenNotEnoughDiamondPopupWithTimeDelay (float _timer)
	{
		yield return new WaitForSeconds (_timer);
		OpenNotEnoughDiamondPopup ();
	}

    /// <summary>
    /// Only the INVENTORY_EQUIP state reacts to tabs. Info panel visibility is adjusted only while
    /// the upgrade panel is closed; the tab itself switches either way.
    /// </summary>
    public void OnTabClick(int button_id)
    {
        switch (m_state)
        {
            case MenuDef.MENUSTATE.INVENTORY_EQUIP:
                if (!Inventory_Upgrade.activeSelf)
                {
                    ProcessOnOffItemInfoWhenChangeTab(button_id);
                }
                inventoryIndex.onTabInventoryEquip(button_id);
                break;
        }
    }

    /// <summary>
    /// Maps the tab to an item type code and keeps the info panel visible only when the selected
    /// item has that type. Example: the weapon tab maps to 3, so a selected type-3 item stays shown
    /// and a type-2 item hides the panel. An unlisted tab leaves -1, and with no selected item the
    /// panel is hidden.
    /// </summary>
    public void ProcessOnOffItemInfoWhenChangeTab(int tab_id)
    {
        if (inventoryIndex.GetItem() == null)
        {
            Inventory_Info_ItemInfo.SetActive(false);
        }
        else
        {
            int item_type = -1;

            switch (tab_id)
            {
                case _INVENTORY_EQUIP_TAB_WEAPON:
                    item_type = 3;
                    break;

                case _INVENTORY_EQUIP_TAB_EQUIP1:
                    item_type = 2;
                    break;

                case _INVENTORY_EQUIP_TAB_EQUIP2:
                    item_type = 4;
                    break;

                case _INVENTORY_EQUIP_TAB_ENCHANCERUNE_1:
                    item_type = 0;
                    break;

                case _INVENTORY_EQUIP_TAB_ENCHANCERUNE_2:
                    item_type = 1;
                    break;
            }

            if (item_type == inventoryIndex.GetItem().m_type)
            {
                Inventory_Info_ItemInfo.SetActive(true);
                Inventory_Upgrade.SetActive(false);
            }
            else
            {
                Inventory_Info_ItemInfo.SetActive(false);
            }
        }
    }


    /// <summary>
    /// type_id is passed on only to the library and app-request handlers.
    /// </summary>
    public void OnClick(int button_id, int type_id = -1)
	{
        if (GameLoop.instance.lockTime > 0)
            return;

		Utils.Log("<color=blue>MenuManager::OnClick [Info][Button Info] </color>" + button_id);

        if (MessageBoxMng.isMessageBoxShow)
        {
            UpdateMessageBoxOnClick(button_id);
            return;
        }

		// A click while the user info popup is open goes to onClickTopMenu and then also to the
		// handler for the current state.
		if(PopUp_UserInfo.activeInHierarchy)
		{
			onClickTopMenu(button_id);
		}
		switch (m_state)
		{
            case MenuDef.MENUSTATE.MAINMENU_WORLDMAP:
                onClickMainMenuWorldMap(button_id);
                break;
            case MenuDef.MENUSTATE.MAINMENU_WORLDMAP_FIGHT:
                Utils.Log("OnClick MAINMENU_WORLDMAP_FIGHT");
                onClickWorldMapFight(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_SERVERCONNECTING:
                onClickPopUpServerConnecting(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_REGISTER:
                onClickPopUpRegister(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_STARTGAME:
                onClickPopUpStartGame(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_SETTING:
                onClickPopUpSetting(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_CONNETFACEBOOK:
                onClickPopUpConnetFb(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_CONFLICTEDFACEBOOK:
                onClickPopUpConflictedFB(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_RANKING:
                onClickPopUpRanking(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_FRIENDINFO:
                onClickPopUpFriendInfo(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_LOCALRANK:
                onClickPopUpLocalRank(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_GETGIFT:
                onClickPopUpGetGift(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_DAILYGIFT:
                onClickPopUpDailyGift(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_DAILYGIFTINFO:
                onClickPopUpDailyGiftInfo(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_DAILYGIFTSCRATCH:
                onClickPopUpDailyGiftScratch(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_LIBRARY:
                onClickPopUpLibrary(button_id, type_id);
                break;
            case MenuDef.MENUSTATE.POPUP_WEEKGIFT:
                onClickPopUpWeekgift(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_PLAYVIDEO:
                onClickPopUpPlayVideo(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_MISSION:
                onClickPopUpMission(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_MISSIONLITE:
                onClickPopUpMissionLite(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_MISSIONINFO:
                onClickPopUpMissionInfo(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_LEVELUP:
                onClickPopUpLevelUp(button_id);
                break;
            case MenuDef.MENUSTATE.INVENTORY_EQUIP:
				// The equip state shares its buttons with the upgrade panel, so the handler is
				// chosen by whether that panel is active.
				if(Inventory_Upgrade.activeSelf)
				{
					onClickInventoryUpgradeNew(button_id);
				}
				else
				{
					onClickInventoryEquip(button_id);
				}
                break;
            case MenuDef.MENUSTATE.INVENTORY_UPGRADE:
                onClickInventoryUpgrade(button_id);
                break;
            case MenuDef.MENUSTATE.MAIL_BOX:
                onClickMailBox(button_id);
                break;
            case MenuDef.MENUSTATE.SHOP:
                onClickShop(button_id);
                break;
            case MenuDef.MENUSTATE.APPREQUEST:
                onClickAppRequest(button_id, type_id);
                break;
            case MenuDef.MENUSTATE.ACHIEVEMENT:
                onClickAchievement(button_id);
                break;
            case MenuDef.MENUSTATE.POPUP_SURVEY:
                onClickPopUpSurvey(button_id);
                break;
			default:
                Utils.Log("<color=red>MenuManager::OnClick [Error][Wrong state] </color>");
                break;
        }
    }
	
    /// <summary>
    /// While tutorial 1 is pending, every click is ignored except at step 2004, where get-all is
    /// allowed, and back is allowed only when no mail has claimable items.
    /// </summary>
    private void onClickMailBox(int button_id)
    {
        if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1) && !(GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2004 && (button_id == _MAILBOX_GET_ALL_ITEM || (button_id == _BACK && (GameInstance.inbox.GetAllMailIdCanGetItem() == null || GameInstance.inbox.GetAllMailIdCanGetItem().Length == 0)))))
            return;

        switch (button_id)
        {
            case _BACK: //Appbutton -> Back
                Utils.Log("MAILBOX_CLOSE");
				// The exit tween runs only if the component exists. The state change waits
				// timeChangState, so the tween starts before it.
				MenuTweenControler tweencontrol = this.MailBox.GetComponent<MenuTweenControler>();
				if (tweencontrol != null) {
					tweencontrol.GoOut();
				}
				
				StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
                break;

            case _MAILBOX_GET_ALL_ITEM: //MailBox -> Get all items
                // The ids are stored for GetMailBoxItemResponse to remove. A null list leaves
                // through _BACK, and an empty array sends nothing.
                currentselectedmailid = GameInstance.inbox.GetAllMailIdCanGetItem();
				if(currentselectedmailid != null)
				{
					if(currentselectedmailid.Length > 0)
	                    GameInstance.httpInst.SendGetInboxItem(currentselectedmailid);
				}
				else
				{
					OnClick(_BACK, -1);
				}
                break;
            case _MAILBOX_BACK: //MailBox-> Back
				Utils.Log("MAILBOX_CLOSE");
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
                break;
			case _CHATBOX_GET_ITEM: //ChatBox-> GetItem
				// Claims the mail shown in the message panel by that mail's own id and hides the
				// panel. currentselectedmailid keeps the id set when that mail was clicked.
				MailBoxMessage mailchatbox = MailBox_Message.GetComponent<MailBoxMessage>();
				int[] mailid = {mailchatbox.mail.m_id};
				GameInstance.httpInst.SendGetInboxItem(mailid);
				MailBox_Message.SetActive(false);
                break;			
        }
    }
	
    /// <summary>
    /// Only _BACK is handled: it starts the exit tween if one exists, then returns to the world map
    /// after the delay.
    /// </summary>
    private void onClickAchievement(int button_id)
	{
		switch(button_id)
		{
			case _BACK:
                Utils.Log("ACHIEVEMENT_CLOSE");
				MenuTweenControler tweencontrol = this.PopUp_Achievement.GetComponent<MenuTweenControler>();
				if (tweencontrol != null) {
					tweencontrol.GoOut();
				}
				
				StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
                break;
		}
	}
	
	/// <summary>
	/// Answer buttons pack the answer into the id. An id at or above _SURVEY_ANSWER*BUTTON_MASK is
	/// divided by BUTTON_MASK to get the action, and the remainder modulo that product gives the
	/// answer. Example: if BUTTON_MASK were 100 and _SURVEY_ANSWER 5, id 503 gives action 5 and
	/// answer 3.
	/// </summary>
	private void onClickPopUpSurvey(int button_id)
	{
		int temp_button_id = button_id;
		if(button_id >= _SURVEY_ANSWER*SurveyIndex.BUTTON_MASK)
		{
			button_id = button_id/SurveyIndex.BUTTON_MASK;
		}
		switch(button_id)
		{
			case _SURVEY_CONTINUE:
				surveyIndex.ChangeState(SurveyIndex.SURVEY_STATE.SURVEY_QUESTION_ANSWER);
				break;
			case _SURVEY_NEXT:
				surveyIndex.NextQuestion();
				break;
			case _SURVEY_BACK:
				surveyIndex.BackQuestion();
				break;
			case _SURVEY_ANSWER:
				Utils.Log("SURVEY_ANSWER: " + button_id + "->" + temp_button_id % (_SURVEY_ANSWER*SurveyIndex.BUTTON_MASK));
				int answer_id = temp_button_id % (_SURVEY_ANSWER*SurveyIndex.BUTTON_MASK);
				surveyIndex.UpdateAnswer(answer_id);
				break;
			case _BACK:
			// Back, good and bad all close the survey. Answers are submitted, with currentSurveyId
			// and surveyPrivateKey, only when the survey has reached SURVEY_FINISH.
			case _SURVEY_GOOD:
			case _SURVEY_BAD:
				Utils.Log("SURVEY_CLOSE - " + button_id);
				MenuTweenControler tweencontrol = this.PopUp_Survey.GetComponent<MenuTweenControler>();
				if (tweencontrol != null)
				{
					tweencontrol.GoOut();
				}
				StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
				
				if(surveyIndex.Survey_State == SurveyIndex.SURVEY_STATE.SURVEY_FINISH)
				{
					GameInstance.httpInst.SendSubmitSurvey(currentSurveyId, surveyPrivateKey, surveyIndex.GetAnswerArray());
				}
                break;
				
            default:
                Utils.Log("<color=red>onClickPopUpSurvey::OnClick [Error][Wrong state] </color>");
                break;
		}
	}

    /// <summary>
    /// button_id_2 carries the index of the invite entry for the info button. Search, check, invite
    /// and select are passed on to appRequestIndex.
    /// </summary>
    private void onClickAppRequest(int button_id, int button_id_2)
    {
        switch (button_id)
        {
            case _BACK: //AppRequest-> back
                Utils.Log("BACK");
                MenuTweenControler tweencontrol = this.AppRequest.GetComponent<MenuTweenControler>();
                if (tweencontrol != null)
                {
                    tweencontrol.GoOut();
                }
                StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, timeChangState));
                break;

            case _APPREQUEST_SEARCH: //AppRequest-> search
                appRequestIndex.onSearch();
                break;

            case _APPREQUEST_CHECK: //AppRequest-> check
                appRequestIndex.onCheck();
                break;

            case _APPREQUEST_INVITE: //AppRequest -> Invite
                Utils.Log("Invite");
                appRequestIndex.onInvite();
                break;

            case _APPREQUEST_SELECT://Appbutton -> select
                appRequestIndex.onSelect();
                break;

            case _INFO_ITEM://Appbutton -> Info
                // Opens the daily gift info popup at once, without the delayed state change.
                int index = button_id_2;
                Utils.Log("INFO_ITEM");
                dailyGiftInfoIndex.setDataFromInvite(index);
                setState(MenuDef.MENUSTATE.POPUP_DAILYGIFTINFO);
                break;
        }
    }
}
