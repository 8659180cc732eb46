/*
 * Switches the menu between screens and popups by toggling groups of scene objects and assigning
 * them depth values. Most screen methods call HideScreenElem twice, first with false for one array
 * of objects and then with true for another, and then call DepthManager.setDepth with values that
 * rise in the order the objects are listed. Any object passed in both arrays therefore gets true
 * as its last flag in that call. The methods share the class's popup fields and the worldMapIndex
 * buttons, so each screen's result depends on what an earlier screen left untouched.
 * CheckNewItemInButton refreshes the NewItem badge of one button, and the last two methods loop
 * over PlayerObjChild.
 */
using UnityEngine;

public partial class MenuMng : MonoBehaviour {

	void Inventory_Equip(){
		// PlayerObj is in this false array and in the true array below, so its final flag in this
		// call is true.
		HideScreenElem(false, new GameObject[]{PlayerObj, PopUp_PurchaseBar, Inventory_Upgrade, PopUp_Mission, PopUp_MissionLite, worldMapIndex.Scrool, worldMapIndex.btnEmail.gameObject, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btn7Day.gameObject, worldMapIndex.btnSetting.gameObject});
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, PopUp_UserInfo, PlayerObj, Inventory_Equipments, Inventory_Bag, Inventory_Bag_Tags, Inventory_Info, worldMapIndex.btnBack.gameObject});
		// activeInHierarchy is false whenever any parent is inactive, while SetActive only sets
		// Inventory's own flag, so Inventory can stay hidden if a parent is off.
		if(Inventory.activeInHierarchy == false){
			Inventory.SetActive(true);
		}

		// The values rise from 200 for the overlay to 250 for the user info to 300 for the
		// inventory, giving the order overlay, user info, inventory.
		DepthManager.setDepth(PopUp_AlphaBlend, 200);
		DepthManager.setDepth(PopUp_UserInfo, 250);
		DepthManager.setDepth(Inventory, 300);
	}

	void WorldMap_MainMap(){
		// The false array covers nearly every popup, Shop, MailBox, Inventory and PlayerObj, so
		// calling this from any screen leaves only the true array's objects set on.
		HideScreenElem(false, new GameObject[]{PopUp_ServerConnecting, PopUp_Register, PopUp_AlphaBlend, PopUp_StartGame, PopUp_Setting, PopUp_ConnetFb, PopUp_ConflictedFb, PopUp_WeekGift, PopUp_PlayVideo, PopUp_Mission, PopUp_MissionLite, PopUp_PurchaseBar, PopUp_LocalRank, PopUp_Ranking, PopUp_DailyGift, PopUp_DailyGiftScratch, PopUp_LevelUp, Shop, AppRequest, MailBox, worldMapIndex.btnBack.gameObject, PopUp_Achievement, PopUp_Survey, PopUp_Library, Inventory, PlayerObj});
		HideScreenElem(true, new GameObject[]{PopUp_UserInfo, worldMapIndex.MapBg, worldMapIndex.MenuButton, worldMapIndex.Scrool, worldMapIndex.btnEmail.gameObject, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btnSetting.gameObject});

		// Runs after both arrays are applied, so any button states it sets are not changed again
		// by those arrays in this call.
		worldMapIndex.CheckShowButtonWorldMap();
		DepthManager.setDepth(worldMapIndex.MenuButton, 100);
		DepthManager.setDepth(PopUp_UserInfo, 200);
	}

	/// <summary>
	/// Uses single-object calls instead of the array helper: first PlayerObj and the world map menu
	/// get false, then the overlay and the connecting popup get true with depths 200 and 300.
	/// </summary>
	void PopUpServerConnecting(){
		HidenMenuObj(PlayerObj, false);
		worldMapIndex.HideObj(false, worldMapIndex.MenuButton);

		HidenMenuObj(PopUp_AlphaBlend, true);
		HidenMenuObj(PopUp_ServerConnecting, true);

		DepthManager.setDepth(PopUp_AlphaBlend, 200);
		DepthManager.setDepth(PopUp_ServerConnecting, 300);
	}

	/// <summary>
	/// Does the same first two steps as PopUpServerConnecting but shows no overlay or popup.
	/// </summary>
	void PopUpWaitToServerConnecting(){
		HidenMenuObj(PlayerObj, false);
		worldMapIndex.HideObj(false, worldMapIndex.MenuButton);
	}

	void GameStory(){
		// Nothing is passed with true here; only Story is turned on, through HidenMenuObj.
		HideScreenElem(false, new GameObject[]{PopUp_ServerConnecting, PopUp_AlphaBlend, worldMapIndex.MenuButton, worldMapIndex.MapBg});

		HidenMenuObj(Story, true);

		DepthManager.setDepth(Story, 100);
	}

	void MailBoxPopUp(){
		HideScreenElem(false, new GameObject[]{PopUp_Mission, worldMapIndex.Scrool, worldMapIndex.btnEmail.gameObject, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btn7Day.gameObject, worldMapIndex.btnSetting.gameObject});
		HideScreenElem(true, new GameObject[]{PopUp_UserInfo, PopUp_AlphaBlend, MailBox, worldMapIndex.btnBack.gameObject});
		// activeSelf reads MailBox_Message's own flag and ignores its parents, so the mail list
		// gets the opposite state of that flag: message on gives list false, message off gives
		// list true.
		if(MailBox_Message.activeSelf)
			HidenMenuObj(MailBox_MailList, false);
		else
			HidenMenuObj(MailBox_MailList, true);
		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(MailBox, 200);
	}

	void ShopUpdate(){
		// PopUp_UserInfo is in the false array here, unlike the inventory and mission screens,
		// which pass it with true.
		HideScreenElem(false, new GameObject[]{PopUp_UserInfo, PopUp_GetGift, PopUp_DailyGift, PopUp_Mission, PopUp_MissionLite, worldMapIndex.Scrool, worldMapIndex.btnEmail.gameObject, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btn7Day.gameObject, worldMapIndex.btnSetting.gameObject});
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, PopUp_PurchaseBar, Shop, worldMapIndex.MenuButton, worldMapIndex.btnBack.gameObject});

		// Shop itself gets no depth value. Only the overlay, purchase bar and back button are set,
		// at 100, 200 and 300.
		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(PopUp_PurchaseBar, 200);
		DepthManager.setDepth(worldMapIndex.btnBack.gameObject, 300);
	}

	void AppRequestPopup() {
		HideScreenElem(false, new GameObject[]{PopUp_Ranking, PopUp_UserInfo, PopUp_DailyGiftInfo, worldMapIndex.Scrool, worldMapIndex.btnEmail.gameObject, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btn7Day.gameObject, worldMapIndex.btnSetting.gameObject});
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, AppRequest, worldMapIndex.btnBack.gameObject});

		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(AppRequest, 200);
		DepthManager.setDepth(worldMapIndex.btnBack.gameObject, 300);
	}

	void HideAllScreenPopup(){
		// Only a false array and no depth changes. PopUp_AlphaBlend, PopUp_UserInfo,
		// PopUp_PurchaseBar and PopUp_FriendInfo are not in it, so they keep whatever state they
		// had.
		HideScreenElem(false, new GameObject[]{PopUp_StartGame, PopUp_Setting, PopUp_ConnetFb,  PopUp_ConflictedFb, PopUp_Ranking, PopUp_LocalRank, PopUp_GetGift, PopUp_DailyGift, PopUp_DailyGiftInfo, PopUp_Library, PopUp_DailyGiftScratch, PopUp_Achievement, PopUp_WeekGift, PopUp_PlayVideo, PopUp_Mission, PopUp_MissionLite, PopUp_MissionInfo, PopUp_LevelUp, PopUp_Survey, Inventory, Shop, AppRequest, MailBox, PlayerObj});
	}

	void PopUpGetGift(){
		// Shop and the back button are passed with false, and the purchase bar with true, so the
		// gift popup opens over the shop screen.
		HideScreenElem(false, new GameObject[]{	Shop, worldMapIndex.btnBack.gameObject});
		HideScreenElem(true, new GameObject[]{PopUp_GetGift, PopUp_PurchaseBar});

		// PopUp_AlphaBlend is in neither array here, so it gets a depth of 100 but keeps the on or
		// off state the earlier screen left.
		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(PopUp_GetGift, 200);
	}

	void PopUpDailyGift(){
		// btnEmail is absent from this false array, unlike most screens, so the mail button keeps
		// its current state.
		HideScreenElem(false, new GameObject[]{worldMapIndex.Scrool, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btn7Day.gameObject, worldMapIndex.btnSetting.gameObject, PopUp_DailyGiftInfo, PopUp_DailyGiftScratch});
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, PopUp_UserInfo, PopUp_DailyGift});

		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(PopUp_UserInfo, 200);
		DepthManager.setDepth(PopUp_DailyGift, 300);
		// The back button gets depth 400 above the gift popup even though neither array here
		// changes its state.
		DepthManager.setDepth(worldMapIndex.btnBack.gameObject, 400);
	}

	void PopUpDailyGiftInfo(){
		// Passes the daily gift, ranking, week gift, Facebook and app request popups with false,
		// so this info popup replaces whichever of them opened it.
		HideScreenElem(false, new GameObject[]{PopUp_DailyGift, PopUp_Ranking, PopUp_WeekGift, PopUp_ConnetFb, AppRequest});
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, PopUp_UserInfo, PopUp_DailyGiftInfo, worldMapIndex.btnBack.gameObject});

		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(PopUp_UserInfo, 200);
		DepthManager.setDepth(PopUp_DailyGiftInfo, 300);
		DepthManager.setDepth(worldMapIndex.btnBack.gameObject, 400);
	}

	void PopUpDailyGiftScratch(){
		// Only PopUp_DailyGift is passed with false, so the scratch popup takes its place while
		// the world map buttons that PopUpDailyGift set stay as they were.
		HideScreenElem(false, new GameObject[]{PopUp_DailyGift});
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, PopUp_UserInfo, PopUp_DailyGiftScratch});

		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(PopUp_UserInfo, 200);
		DepthManager.setDepth(PopUp_DailyGiftScratch, 300);
		DepthManager.setDepth(worldMapIndex.btnBack.gameObject, 400);
	}

	void PopUpLibrary(){
		HideScreenElem(false, new GameObject[]{PopUp_UserInfo, worldMapIndex.Scrool, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btnEmail.gameObject, worldMapIndex.btn7Day.gameObject, worldMapIndex.btnSetting.gameObject});
		HideScreenElem(true, new GameObject[]{worldMapIndex.btnBack.gameObject, PopUp_AlphaBlend, PopUp_Library});

		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(PopUp_Library, 200);
		DepthManager.setDepth(worldMapIndex.btnBack.gameObject, 300);
	}

	void PopUpRegister(){
		// worldMapIndex.MapBg appears in both arrays; the second call passes true, so the map
		// background ends up with true.
		HideScreenElem(false, new GameObject[]{PopUp_ServerConnecting, Story, worldMapIndex.MenuButton, worldMapIndex.MapBg, PopUp_UserInfo, PlayerObj});
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, PopUp_Register, worldMapIndex.MapBg});

		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(PopUp_Register, 200);
	}

	void PopUpStartGame(){
		HideScreenElem(false, new GameObject[]{PopUp_Setting, PopUp_PurchaseBar, PopUp_LocalRank, PopUp_Ranking, worldMapIndex.Scrool, worldMapIndex.btnEmail.gameObject, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btn7Day.gameObject, worldMapIndex.btnSetting.gameObject});
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, PopUp_UserInfo, PopUp_StartGame, worldMapIndex.MenuButton, worldMapIndex.btnBack.gameObject});

		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(PopUp_UserInfo, 200);
		// PopUp_UserInfo and PopUp_StartGame both get 200, so these values do not set an order
		// between the two. PopUpLocalRank later lowers both to 100.
		DepthManager.setDepth(PopUp_StartGame, 200);
		DepthManager.setDepth(worldMapIndex.btnBack.gameObject, 300);
	}

	void PopUpSetting(){
		HideScreenElem(false, new GameObject[]{PopUp_UserInfo, worldMapIndex.Scrool, worldMapIndex.btnEmail.gameObject, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btn7Day.gameObject, worldMapIndex.btnSetting.gameObject});
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, PopUp_Setting, worldMapIndex.btnBack.gameObject});

		// PopUp_AlphaBlend and PopUp_Setting were just passed with true in the array call and are
		// passed again here, one at a time.
		HidenMenuObj(PopUp_AlphaBlend, true);
		HidenMenuObj(PopUp_Setting, true);

		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(PopUp_Setting, 200);
	}

	void PopUpConnetFacebook(){
		HideScreenElem(false, new GameObject[]{PopUp_UserInfo, worldMapIndex.Scrool, worldMapIndex.btnEmail.gameObject, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btn7Day.gameObject, worldMapIndex.btnSetting.gameObject, PopUp_Setting, PopUp_DailyGiftInfo});
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, PopUp_ConnetFb, worldMapIndex.btnBack.gameObject});

		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(PopUp_ConnetFb, 200);
	}

	void PopUpConflictedFacebook(){
		// The back button is in this false array, whereas PopUpConnetFacebook passes it with true,
		// so this conflict popup opens with no back button.
		HideScreenElem(false, new GameObject[]{worldMapIndex.Scrool, PopUp_ConnetFb, worldMapIndex.btnEmail.gameObject, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btn7Day.gameObject, worldMapIndex.btnSetting.gameObject, worldMapIndex.btnBack.gameObject, PopUp_Setting});
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, PopUp_ConflictedFb});

		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(PopUp_ConflictedFb, 200);
	}

	void PopUpWeekGift(){
		HideScreenElem(false, new GameObject[]{PopUp_UserInfo, PopUp_DailyGiftInfo, worldMapIndex.Scrool, worldMapIndex.btnEmail.gameObject, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btn7Day.gameObject, worldMapIndex.btnSetting.gameObject});
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, PopUp_WeekGift, worldMapIndex.btnBack.gameObject});

		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(PopUp_WeekGift, 200);
	}

	void PopUpPlayVideo(){
		HideScreenElem(false, new GameObject[]{worldMapIndex.Scrool, worldMapIndex.btnEmail.gameObject, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btn7Day.gameObject, worldMapIndex.btnSetting.gameObject});
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, PopUp_PlayVideo, worldMapIndex.btnBack.gameObject});

		// PopUp_PlayVideo is passed with true a second time here, through the single-object
		// helper.
		HidenMenuObj(PopUp_PlayVideo, true);

		DepthManager.setDepth( PopUp_AlphaBlend, 100 );
		DepthManager.setDepth( PopUp_PlayVideo, 200 );
	}

	void PopUpMission() {
		HideScreenElem(false, new GameObject[]{PopUp_MissionInfo, worldMapIndex.Scrool, worldMapIndex.btnEmail.gameObject, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btn7Day.gameObject, worldMapIndex.btnSetting.gameObject});
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, PopUp_UserInfo, PopUp_Mission, worldMapIndex.btnBack.gameObject});

		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(PopUp_UserInfo, 200);
		DepthManager.setDepth(PopUp_Mission, 300);
	}

	void PopUpMissionLite() {
		// Uses the same arrays as PopUpMission except that PopUp_MissionLite takes PopUp_Mission's
		// place in the true array and in the depth calls.
		HideScreenElem(false, new GameObject[]{PopUp_MissionInfo , worldMapIndex.Scrool, worldMapIndex.btnEmail.gameObject, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btn7Day.gameObject, worldMapIndex.btnSetting.gameObject});
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, PopUp_UserInfo, PopUp_MissionLite, worldMapIndex.btnBack.gameObject});

		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(PopUp_UserInfo, 200);
		DepthManager.setDepth(PopUp_MissionLite, 300);
	}

	void PopUpMissionInfo(){
		// There is no false array, so the mission popup that is open stays on. Only the overlay
		// and the info popup are set true.
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, PopUp_MissionInfo});

		// Both mission panels drop to 100, below the overlay at 200 and the info popup at 300,
		// whichever of the two panels is open.
		DepthManager.setDepth(PopUp_Mission, 100);
		DepthManager.setDepth(PopUp_MissionLite, 100);
		DepthManager.setDepth(PopUp_AlphaBlend, 200);
		DepthManager.setDepth(PopUp_MissionInfo, 300);
	}

	void PopUpLevelUp(){
		// btnEmail is not in this false array, so the mail button keeps its current state while
		// the level-up popup is open.
		HideScreenElem(false, new GameObject[]{worldMapIndex.Scrool, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btn7Day.gameObject, worldMapIndex.btnSetting.gameObject});
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, PopUp_LevelUp, worldMapIndex.btnBack.gameObject});

		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(PopUp_LevelUp, 200);
	}

	void AchievementPopup(){
		HideScreenElem(false, new GameObject[]{PopUp_UserInfo, worldMapIndex.Scrool, worldMapIndex.btnEmail.gameObject, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btn7Day.gameObject, worldMapIndex.btnSetting.gameObject});
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, PopUp_Achievement, worldMapIndex.btnBack.gameObject});
		
		HidenMenuObj(PopUp_Achievement, true);
		
		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(PopUp_Achievement, 200);
	}

	void PopUpRanking() {
		HideScreenElem(false, new GameObject[]{PopUp_Setting, PopUp_PurchaseBar, PopUp_LocalRank, PopUp_UserInfo, PopUp_FriendInfo, PopUp_DailyGiftInfo, worldMapIndex.Scrool, worldMapIndex.btnEmail.gameObject, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btn7Day.gameObject, worldMapIndex.btnSetting.gameObject});
		// rankingInfo.grid is turned on with the ranking popup. PopUpFriendInfo passes the same
		// grid with false.
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, PopUp_Ranking, rankingInfo.grid.gameObject, worldMapIndex.btnBack.gameObject});

		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(PopUp_Ranking, 200);
		DepthManager.setDepth(worldMapIndex.btnBack.gameObject, 300);
	}

	void PopUpFriendInfo(){
		HideScreenElem(false, new GameObject[]{PopUp_Setting, PopUp_PurchaseBar, PopUp_LocalRank, PopUp_UserInfo, rankingInfo.grid.gameObject, worldMapIndex.Scrool, worldMapIndex.btnEmail.gameObject, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btn7Day.gameObject, worldMapIndex.btnSetting.gameObject});
		// PopUp_Ranking is kept on but set to depth 100, below the overlay at 200 and the friend
		// info at 300.
		HideScreenElem(true, new GameObject[]{PopUp_Ranking, PopUp_AlphaBlend, PopUp_FriendInfo, worldMapIndex.btnBack.gameObject});

		DepthManager.setDepth(PopUp_Ranking, 100);
		DepthManager.setDepth(PopUp_AlphaBlend, 200);
		DepthManager.setDepth(PopUp_FriendInfo, 300);
		DepthManager.setDepth(worldMapIndex.btnBack.gameObject, 400);
	}

	void PopUpLocalRank(){
		// Only the back button and the local rank popup change state. The start game and user info
		// popups stay on and drop to 100, below the overlay at 200.
		HideScreenElem(false, new GameObject[]{worldMapIndex.btnBack.gameObject});
		HideScreenElem(true, new GameObject[]{PopUp_LocalRank});

		DepthManager.setDepth(PopUp_UserInfo, 100);
		DepthManager.setDepth(PopUp_StartGame, 100);
		DepthManager.setDepth(PopUp_AlphaBlend, 200);
		DepthManager.setDepth(PopUp_LocalRank, 300);
	}

	void PopUpSurvey() {
		HideScreenElem(false, new GameObject[]{PopUp_Setting, PopUp_PurchaseBar, PopUp_LocalRank, PopUp_UserInfo, PopUp_FriendInfo, worldMapIndex.Scrool, worldMapIndex.btnEmail.gameObject, worldMapIndex.btnEvent.gameObject, worldMapIndex.btnQuest.gameObject, worldMapIndex.btn7Day.gameObject, worldMapIndex.btnSetting.gameObject});
		HideScreenElem(true, new GameObject[]{PopUp_AlphaBlend, PopUp_Survey, worldMapIndex.btnBack.gameObject});
		
		DepthManager.setDepth(PopUp_AlphaBlend, 100);
		DepthManager.setDepth(PopUp_Survey, 200);
		DepthManager.setDepth(worldMapIndex.btnBack.gameObject, 300);
	}

	/// <summary>
	/// Unlisted ids fall through the switch with no effect. The NewItem variable declared in case
	/// 34 is reused by later cases, because all switch sections share one scope, and each case
	/// assigns it before use.
	/// </summary>
	void CheckNewItemInButton(int button_id){
		switch(button_id){
		case 34:
			// Finds the badge by child path under the scroll object. For example, with 3 ids in
			// newitemId the badge is set on with count 3, and with 0 ids it is set off with count
			// 0.
			NewItem inventory = worldMapIndex.Scrool.transform.FindChild("Info/Inventory").GetComponent<NewItem>();
			if(GameInstance.mainPlayerInfo.newitemId.Count>0){
				inventory.SetNew(true, GameInstance.mainPlayerInfo.newitemId.Count);
			}
			else{
				inventory.SetNew(false, 0);
			}
			break;
		case 36:
			inventory = worldMapIndex.Scrool.transform.FindChild("Info/Challenge").GetComponent<NewItem>();
			// The null check comes first, so CountDoneMission is only called when a mission object
			// exists. With 2 done missions the badge is set on with count 2.
			if(GameInstance.mainPlayerInfo.mission != null && GameInstance.mainPlayerInfo.mission.CountDoneMission() > 0){
				inventory.SetNew(true, GameInstance.mainPlayerInfo.mission.CountDoneMission());
            }
            else{
				// The else branch clears the mark with a count of 0, as the other cases do.
				inventory.SetNew(false, 0);
			}
			break;
		case 43:
			inventory = worldMapIndex.btnEvent.GetComponent<NewItem>();
			// The event button's badge is always set off, whatever the player's state.
			inventory.SetNew(false, 0);
			break;
		case 41:
			inventory = worldMapIndex.btnEmail.GetComponent<NewItem>();
			// A null mail list and an empty one both set the badge off. A list of length 5 sets it
			// on with count 5.
			if(GameInstance.inbox.m_maillist == null){
				inventory.SetNew(false, 0);
			}
			else if(GameInstance.inbox.m_maillist.Length>0){
				inventory.SetNew(true, GameInstance.inbox.m_maillist.Length);
			}
			else{
				inventory.SetNew(false, 0);
			}
			break;
		case 42:
			inventory = worldMapIndex.btnQuest.GetComponent<NewItem>();
			// The badge only turns on when the current survey id is greater than the player's
			// stored id. For example, 4 against 3 turns it on, and 3 against 3 turns it off. The
			// count is always 0 here.
			if(Instance.currentSurveyId > GameInstance.mainPlayerInfo.surveyId){
				inventory.SetNew(true, 0);
			}
			else{
				inventory.SetNew(false, 0);
			}
			break;
		case 44:
			inventory = worldMapIndex.btn7Day.GetComponent<NewItem>();
			// The 7-day button's badge is always set on with count 0.
			inventory.SetNew(true, 0);
			break;
		}
	}

	public void hideAll ()
	{
		// Sets every entry of PlayerObjChild inactive in array order. An empty array does nothing.
		for(int i=0; i<this.PlayerObjChild.Length; i++)
		{
			PlayerObjChild[i].SetActive(false);
		}
	}

	public void changeStateAircrafts( MenuDef.MENUSTATE _State )
	{
		for(int i=0; i<this.PlayerObjChild.Length; i++)
		{
			// Passes the same state to the PlayerMenu component of each child, in array order.
			this.PlayerObjChild[i].GetComponent<PlayerMenu>().changeStateAircrafts(_State);
		}
	}

}
