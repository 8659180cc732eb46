/*
 * Builds and drives a Facebook friend invite list. onUpdateDataFacebook parses a Graph response
 * into UserFBInfo entries and clears the grid. Update then instantiates rows in batches of
 * numLoad, and each frame it re-checks the visibility of a few rows in turn. Selection lives in
 * the shared GameInstance.fbData.InviteTo list, which onSelect and the invite button read.
 * onInvite sends an app request for the selected ids, and its callback counts each recipient in
 * fbData.excludeID before clearing the selection. Select-all and search wait until every row has
 * been built (isFinishUpdate).
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
using Facebook;
using Facebook.MiniJSON;

public class AppRequestIndex : MonoBehaviour {
	private bool isUpdateItem = false;
	private bool isUpdate = false;
	private bool isFinishUpdate = false;
	/// <summary>
	/// Number of rows to build. onUpdateDataFacebook replaces it with the parsed friend count, so
	/// 500 only applies before the first response.
	/// </summary>
	private int maxFriend = 500;
	/// <summary>
	/// Rows instantiated per batch, and also the upper limit on rows re-checked for visibility per
	/// frame.
	/// </summary>
	private int numLoad = 10;
	private bool isUpdateVisible = false;
	private int countVisible;
	private int numVisible;
	/// <summary>
	/// Frames counted since the last batch. Once it passes 2, a batch is built even if the last row
	/// is not visible.
	/// </summary>
	private int countCompelLoad = 0;

	private int loadFriend;
	private List<FriendInviteInfo> InviteListPool;
	
	private UserFBInfo[] InviteFBInfo;
	private List<UserFBInfo> InviteFBInfoSearch;
	
	private string InviteBefore;
	private string InviteAfter;

	public GameObject friend;
	
	public GameObject mGrid;
	public GameObject check;
	public GameObject loadingIcon;

	public UILabel txtSelect;
	public UILabel txtSearch;
	public UILabel txtBox;

	public MenuButtonID btnSelectAll;
	public MenuButtonID btnInvite;
	public MenuButtonID btnSearch;

	public Transform panelFriend;
	public GameObject[] rwItem;
	public UILabel txtTotal;

	private void initPoolFriend()
	{
		
	}

	public void onRefresh()
	{
		if (InviteListPool != null) {
			for (int i = 0; i < InviteListPool.Count; i++) {
				if(InviteListPool[i] != null)
				{
					InviteListPool[i].onRefresh();
				}
			}
		}
		txtSelect.text = string.Empty;
		txtBox.text = string.Empty;
		check.SetActive(false);
		GameInstance.fbData.InviteTo = new List<string>();
		OnUpdateButtonInvite();
		onRefreshPaneFriend();
	}

	void Update()
	{
		if (isUpdate) {
			countCompelLoad++;
			// A batch is built for the first rows, when the last built row reports visible, or on
			// the third frame since the last batch (counter 1, 2, then 3 > 2).
			if( loadFriend == 0 || InviteListPool[loadFriend-1].CheckVisible() || countCompelLoad > 2)
			{
				countCompelLoad = 0;
				Utils.PingLog("Update data: loadFriend = " + loadFriend + " / maxFriend = " + maxFriend);
				for (int i = 0; i < numLoad; i++) {
					if(loadFriend >= maxFriend)
					{
						//Disable update data
						isUpdate = false;
						isFinishUpdate = true;
						loadingIcon.SetActive(false);
						setDataLoadVisible();
						break;
					}
					GameObject friendInfo = Instantiate(friend, Vector3.zero, Quaternion.identity) as GameObject;
					friendInfo.transform.parent = mGrid.transform;
					friendInfo.transform.localScale = new Vector3(1f, 1f, 1f);
					// Two-column layout: the column is loadFriend % 2 and the row is loadFriend /
					// 2. For loadFriend 5: x = 1 * 325 = 325, y = -(2 * 135) = -270.
					friendInfo.transform.localPosition = new Vector3(0 + (loadFriend%2)*325, 0 - (loadFriend/2)*135, 0);
					FriendInviteInfo friendListInvite = friendInfo.GetComponent<FriendInviteInfo>();
					friendListInvite.UpdateDate(InviteFBInfo[loadFriend]);
					friendListInvite.updateVisible();
					InviteListPool.Add(friendListInvite);
					loadFriend++;
				}
			}

		}
		if (isUpdateVisible && loadFriend > 0) {
			for(int i = 0; i < numVisible; i++)
			{
				// Continues from countVisible and wraps to row 0 at loadFriend, so every row is
				// revisited once every loadFriend / numVisible frames.
				InviteListPool[countVisible].updateVisible();
				countVisible++;
				if(countVisible >=	loadFriend)
				{
					countVisible = 0;
				}
			}
		}
	}

	public void onUpdateDataFacebook(FBResult result)
	{
		loadingIcon.SetActive(true);

		// Expects data[] entries with id, name and picture.data.url, plus paging.cursors.
		JSONNode pw = JSON.Parse(result.Text);
		Utils.Log("Root size " + pw["data"].Count);
		int quantityFriend = pw["data"].Count;
		InviteFBInfo = new UserFBInfo[quantityFriend];
		InviteFBInfoSearch = new List<UserFBInfo>();
		GameInstance.fbData.InviteTo = new List<string>();
		//init Data
		for (int i = 0; i < pw["data"].Count; i++) {
			InviteFBInfo[i] = new UserFBInfo ();
			InviteFBInfo [i].userId = pw  ["data"] [i]["id"];
			InviteFBInfo [i].userName = pw  ["data"] [i]["name"];
			InviteFBInfo [i].userAvatar = pw ["data"] [i]["picture"]["data"]["url"];
		}
		
		InviteBefore = pw["paging"]["cursors"]["before"];
		InviteAfter = pw["paging"]["cursors"]["after"];
		// The row count becomes exactly this page's size, so Update stops after building one row
		// per parsed friend.
		maxFriend = InviteFBInfo.Length;
		loadFriend = 0;
		// Rows of an earlier page go, so the new page starts on an empty grid.
		if (InviteListPool != null) {
			for (int i = 0; i < InviteListPool.Count; i++) {
				Destroy(InviteListPool[i].gameObject);
			}
		}
		InviteListPool = new List<FriendInviteInfo>();
		setDataLoadVisible();
		isUpdate = true;
		txtSelect.text = string.Empty;
	}

	public void setDataLoadVisible()
	{
		isUpdateVisible = true;
		countVisible = 0;
		// One visibility check per 30 friends, clamped to 1..numLoad. 150 friends give 5; 500 give
		// 16, capped to 10; 20 give 0, raised to 1.
		numVisible = maxFriend/30;
		if (numVisible > numLoad) {
			numVisible = numLoad;
		}
		if (numVisible < 1) {
			numVisible = 1;
		}
	}
	
	/// <summary>
	/// Reward rows are set up only on the first call, and only for rewards whose first element is
	/// non-null. Later calls just refresh the invite total and each reward's state. rwItem needs at
	/// least as many entries as rewardInvite.
	/// </summary>
	public void onUpdateItem() {
		
		RewardLevelUp[] rv = GameInstance.mainPlayerInfo.rewardInvite;
		
		if (!isUpdateItem) {
			isUpdateItem = true;
			for (int i = 0; i < rv.Length; i++) {
				
				if (rv[i].getRewardElem()[0] != null) {
					rwItem[i].SetActive(true);
					RewardGiftInvite rwgiftInvite = rwItem[i].GetComponent<RewardGiftInvite>();
					rwgiftInvite.UpdateLevelUpItem(rv[i].getRewardElem()[0],i);
				}
			}
		}
		
		txtTotal.text = Utils.ParseString(TextResource.Instance.GetText(283),GameInstance.mainPlayerInfo.friendsFBInviteTotal);

		for (int i = 0; i < rv.Length; i++) {
			RewardGiftInvite rwgiftInvite = rwItem[i].GetComponent<RewardGiftInvite>();
			rwgiftInvite.UpdateReward(i);
		}
		
	}	

	public void onRefreshPaneFriend(){
		panelFriend.localPosition = new Vector3(0, -95, 0);
		panelFriend.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);
	}
	
	private void OnUpdateButtonInvite() {
		int countFriendOnSend = GameInstance.fbData.InviteTo.Count;
		
		BoxCollider mBtn = btnInvite.gameObject.GetComponent<BoxCollider>();
		// The invite button accepts clicks only while at least one friend id is selected.
		mBtn.enabled = (countFriendOnSend > 0) ? true : false;
	}

	public void onSelect()
	{
		int countFriendSelect = GameInstance.fbData.InviteTo.Count;
		
		txtSelect.text = Utils.ParseString(TextResource.Instance.GetText(282),countFriendSelect);
		
		OnUpdateButtonInvite();
	}

	/// <summary>
	/// Toggles select-all. Until every row exists it only shows the loading icon, so rows built
	/// later are never missed by a toggle. Deselecting empties InviteTo before each row is cleared.
	/// </summary>
	public void onCheck()
	{
		if (isFinishUpdate) {
			bool _isSelect = !check.activeSelf;
			check.SetActive(_isSelect);
			if (!_isSelect) {
				GameInstance.fbData.InviteTo.Clear();
			}
			for(int i =0;i< InviteListPool.Count ;i++)
			{
				InviteListPool[i].SetSelect(_isSelect);
			}
			onSelect();
		}else
			loadingIcon.SetActive(true);
	}
	/// <summary>
	/// Like onCheck, but sets a given state instead of toggling, and does nothing while rows are
	/// still loading. The request callback uses it to clear the selection after a send.
	/// </summary>
	public void onSetCheck(bool _isSelect)
	{
		if (isFinishUpdate) {
			check.SetActive(_isSelect);
			if (!_isSelect) {
				GameInstance.fbData.InviteTo.Clear();
			}
			for(int i =0;i< InviteListPool.Count ;i++)
			{
				InviteListPool[i].SetSelect(_isSelect);
			}
			onSelect();
		}
	}

	public void onSearch()
	{
		if (isFinishUpdate) {
			string txt = txtBox.text;
			// The box's placeholder text "Search" counts as an empty filter.
			if (string.Compare(txt,"Search")==0) {
				txt = string.Empty;
			}
			for(int i=0;i<InviteListPool.Count;i++)
			{
				InviteListPool[i].onSearch(txt);
			}
			onRefreshPaneFriend();
			// Scrolls the panel back to its start and re-lays out the grid so the filtered rows
			// close up.
			mGrid.GetComponent<UIGrid>().Reposition();
		}else
			loadingIcon.SetActive(true);
	}

	public void onInvite()
	{
			string[] arrayUserID = new string[Mathf.Min(GameInstance.fbData.InviteTo.Count, 100)];
			// Copies at most 100 ids.
			for(int i = 0 ; i < arrayUserID.Length; i ++)
			{
				arrayUserID[i] = GameInstance.fbData.InviteTo[i];
			}
			string strTitleInvite = TextResource.Instance.GetText(281);
			FacebookDelegate postApprequestCallback = this.appInviteRequestCallback;
			FB.AppRequest(strTitleInvite,
			                      arrayUserID, //friendsToInvite
			                      null, //filters
			                      null, //excludeIds
			                      null, //maxRecipients
			                      "", //data
			                      "", //title
			                      postApprequestCallback);
	}
	/// <summary>
	/// A cancelled response only logs. A sent one adds 1 to excludeID for each recipient listed in
	/// "to", starting new ids at 1, then clears the selection. A null result, or a response with
	/// neither key, changes nothing.
	/// </summary>
	private void appInviteRequestCallback (FBResult result)
	{		
		if (result != null) {
			var responseObject = Json.Deserialize (result.Text) as Dictionary<string, object>;
			object obj = 0;
			if(responseObject.TryGetValue ("cancelled", out obj))
			{
				Utils.PingLog ("Request cancelled");
			}
			else if (responseObject.TryGetValue ("request", out obj))
			{
				List<object> list = responseObject["to"] as List<object>;
				Utils.PingLog("Request sent " + list.Count);
				for(int i = 0;i< list.Count ;i ++)
				{
					string strTmp = (string)list[i];
					if(GameInstance.fbData.excludeID.ContainsKey(strTmp))
					{
						GameInstance.fbData.excludeID[strTmp] = GameInstance.fbData.excludeID[strTmp] + 1;
					}else
					{
						GameInstance.fbData.excludeID.Add(strTmp,1);
					}
				}
			onSetCheck(false);
			}
		}
	}

	public bool checkData()
	{
		// True once a friend page has been parsed.
		if (InviteFBInfo != null) {
			return true;
		}
		return false;
	}

	public void removeFriendPane(string _idfb)
	{
		for(int i = 0; i < InviteListPool.Count; i++)
		{
			// Only the first row with a matching id is removed.
			if (InviteListPool[i].info.userId == _idfb) {
				// Keeps loadFriend in step with the pool size, and the visibility loop's next row
				// in range.
				loadFriend-=1;
				if (countVisible >= loadFriend) {
					countVisible = 0;
				}
				Destroy(InviteListPool[i].gameObject);
				InviteListPool.RemoveAt(i);
				return;
			}
		}
	}

	public void disableLoading() {
		loadingIcon.SetActive(false);
	}
	
	public void SetUpButtonID() {
		//ButtonSelectAll
		setMenuButtonId(btnSelectAll, MenuDef.BUTTONID.CHECKALL);
		setMenuButtonId(btnInvite, MenuDef.BUTTONID.INVITE);
		setMenuButtonId(btnSearch, MenuDef.BUTTONID.SEARCH);
	}
	
	private void setMenuButtonId(MenuButtonID obj, MenuDef.BUTTONID id) {
		int buttonId = (int)id;
		obj.setButtonId(buttonId);
	}
}
