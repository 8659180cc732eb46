/*
 * Facebook-facing part of the menu manager: it waits for player info before asking the server for
 * a friend ranking, builds a semicolon-separated list of friend ids, fetches avatar pictures and
 * requests invitable friends. Picture loading has two stages: LoadPictureAPI asks the Graph API
 * for picture data and pulls an image URL out of the reply, then LoadPictureEnumerator downloads
 * that URL with WWW and hands the texture to a callback. LoadPictureURL skips the first stage.
 * MyPictureCallback stores the user's avatar in the shared fbData and refreshes the avatar
 * display.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;

public partial class MenuMng : MonoBehaviour {
	private delegate void LoadPictureCallback(Texture texture);

    private IEnumerator RequestFBFriend(int timeOut) {
        RequestFBAppFriend();
        yield return null;
    }

    #region Ranking Facebook
    /// <summary>
    /// Polls once per frame until requestUpdateInfo is set, keeping isSendReqRankingFriendFacebook
    /// true while waiting and clearing it when the wait ends. The ranking request is sent only if
    /// the user is logged in to Facebook.
    /// </summary>
    private IEnumerator UpdateFBRanking() {        
        while (!requestUpdateInfo) {
            isSendReqRankingFriendFacebook = true;
            yield return null;
        }
        isSendReqRankingFriendFacebook = false;
        
        if (FB.IsLoggedIn)
        {
            string[] friendParams = GameInstance.mainPlayerInfo.ParseFacebookFriends();
            // The first two parsed friend strings are sent; the last argument is true when no
            // invite reward has been recorded yet.
            GameInstance.httpInst.SendReqRankingFriendFacebook(friendParams[0], friendParams[1], GameInstance.mainPlayerInfo.rewardInvite == null);
        }
    }

    public void UpdateTopLocalRank() {        
        LocalRankIndex topInfo = FindChildObj(PopUp_LocalRank, "Bg/Info").GetComponent<LocalRankIndex>();
        topInfo.UpdateTopHightScore(GameInstance.mainPlayerInfo.localRankFBInfo);
        startGameIndex.HideObj(false, startGameIndex.ReWard.gameObject);
        StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.POPUP_LOCALRANK, timeChangState));
    }
    #endregion


    private string ParseFBFriendIDs() {		
		// Null or empty friend data yields an empty string.
		if( GameInstance.mainPlayerInfo.userFBInfo == null ||  GameInstance.mainPlayerInfo.userFBInfo.Length == 0 ) 
			return string.Empty;
		
        System.Text.StringBuilder result = new System.Text.StringBuilder();
		// Caps the list at 50 entries; with 80 friends only the first 50 ids are appended, each
		// followed by ';', so the result ends with a separator.
		int limit = (GameInstance.mainPlayerInfo.userFBInfo.Length > 50) ? 50 : GameInstance.mainPlayerInfo.userFBInfo.Length;
		
		for(int i = 0; i < limit; i++)
			result.Append(GameInstance.mainPlayerInfo.userFBInfo[i].userId).Append(";");
		return result.ToString();
	}

    public long TimeUpdateEnegry {
        get { return timeUpdateEnegry; }
        set { timeUpdateEnegry = value; }
    }

    #region Facebook
	private void MyPictureCallback(Texture texture)
	{ 
		Utils.Log("MyPictureCallback");
		
		// A null texture triggers a fresh request for the current user's 128x128 picture with this
		// same method as the callback, so each null result asks again.
		if( texture == null ) {
			LoadPictureAPI(Utils.GetPictureURL("me", 128, 128, null), MyPictureCallback);
			return;
		}
		
		GameInstance.fbData.avatarUser = texture;
		SetAvatarUser();
	}
    
    private IEnumerator LoadPictureEnumerator(string url, LoadPictureCallback callback)
    {
        WWW www = new WWW(url);
        yield return www;

        // On a download error the callback is not invoked; the failure is only logged.
        if (string.IsNullOrEmpty(www.error))
            callback.Invoke(www.texture);
        else
            Utils.PingLog("Load Avatar Fail");
    }
	
    private void LoadPictureAPI(string url, LoadPictureCallback callback)
    {
        FB.API(url, HttpMethod.GET, delegate(FBResult result) 
        {
            // On a Graph API error nothing is downloaded and the callback is never reached.
            if (result.Error != null)
            {
                Utils.LogError(result.Error);
                return;
            }

            string imageUrl = Utils.DeserializePictureURLString(result.Text);
            StartCoroutine(LoadPictureEnumerator(imageUrl, callback));
        }, null);
    }

    private void LoadPictureURL(string url, LoadPictureCallback callback)
    {
        StartCoroutine(LoadPictureEnumerator(url, callback));
    }
	
	void onInviteFriend()
	{
        // Asks for invitable friends with id, name and a picture 100 pixels wide; a non-null reply
        // is passed to appRequestIndex.
        FB.API("/me/invitable_friends?fields=id,name,picture.width(100)", HttpMethod.GET, appInviteFriendCallback, null);
	}

    void appInviteFriendCallback(FBResult result)
    {
        if (result != null)
        {
            appRequestIndex.onUpdateDataFacebook(result);
        }

    }
    #endregion
}
