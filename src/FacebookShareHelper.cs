/*
 * Posts Facebook feed stories for a victory, a level up and a sent-energy message, each built from
 * fixed link, caption and picture constants. The victory and level-up texts come from TextResource
 * templates filled by Utils.ParseString. Their shared callback reports to the server and to
 * IGMMng, while the energy post's callback does nothing.
 */
using UnityEngine;
using SimpleJSON;
using Facebook;

public class FacebookShareHelper
{
	public const string SHARE_TITLE_VICTORY = "VICTORY";
	public const string SHARE_TITLE_LEVEL_UP = "LEVEL UP";
	public const string SHARE_TITLE_SENT_ENERGY = "SENT AN ENERGY";
	public const string SHARE_CAPTION = "Sky Target by OBLEREX.";
	public const string SHARE_PICTURE = "http://static.example/icon_game_01.png";
	public const string SHARE_LINK = "https://fb.me/YOUR_APP_LINK_ID";
	
	public FacebookShareHelper ()
	{		
	}
	
	public static void ShareVictory( int mapid, int diff, int score )
	{
		// Any value other than 1 to 3 maps to EASY. For example, 2 gives HARD and 5 gives EASY.
		string sdiff = "EASY";
		if( diff == 1 )
			sdiff = "NORMAL";
		if( diff == 2 )
			sdiff = "HARD";
		if( diff == 3 )
			sdiff = "NIGHTMARE";
		
		string mapName = MapStoryHelper.GetCurrentMapTitle();
		
		// Template 151 is filled with the map name, difficulty and score in that order, so that
		// order must match the template's placeholders.
		string message = TextResource.Instance.GetText( 151 );
		message = Utils.ParseString(message, mapName, sdiff, score);
		
        FB.Feed (        
            link: FacebookShareHelper.SHARE_LINK,
            linkName: FacebookShareHelper.SHARE_TITLE_VICTORY,            
            linkCaption: FacebookShareHelper.SHARE_CAPTION,
			linkDescription: message, 
            picture: FacebookShareHelper.SHARE_PICTURE,
			callback: new FacebookDelegate( FeedFBCallBack )
        );
	}
	
	public static void ShareLevelUp( int level )
	{
		// Template 152 is filled with the level alone.
		string message = TextResource.Instance.GetText( 152 );
		message = Utils.ParseString(message, level);
		
		FB.Feed (        
            link: FacebookShareHelper.SHARE_LINK,
            linkName: FacebookShareHelper.SHARE_TITLE_LEVEL_UP,            
            linkCaption: FacebookShareHelper.SHARE_CAPTION,
			linkDescription: message, 
            picture: FacebookShareHelper.SHARE_PICTURE,
			callback: new FacebookDelegate( FeedFBCallBack )
        );
	}
	
	/// <summary>
	/// On success it notifies the server first and then tells IGMMng true. Any other outcome tells
	/// IGMMng false, including a successful post made while httpInst is null.
	/// </summary>
	private static void FeedFBCallBack( FBResult result )
	{
		// The response text is parsed before the error is checked, and the null check on vo below
		// covers text that does not parse.
		JSONNode vo = JSON.Parse( result.Text );		
		// The share counts only when the post returned no error and was not cancelled.
		bool shared = string.IsNullOrEmpty( result.Error ) && vo != null && !vo["cancelled"].AsBool;
		if( shared && GameInstance.httpInst != null )
		{
			GameInstance.httpInst.SendFinishFacebookSharing();
			if( IGMMng.Instance != null )
				IGMMng.Instance.ShareFacebookCB( true );
		} else
		{
			if( IGMMng.Instance != null )
				IGMMng.Instance.ShareFacebookCB( false );
		}
	}
	
	/* SEND ENERGY */	
	
	public static void FeedSendStaminaOnFriendWall( string friendID )
	{
		// The callback ignores the result, so sending energy gives no server or UI notice.
		FacebookDelegate _fbCB = new FacebookDelegate ( FeedFBSentStaminaCallBack );        
        FB.Feed (
            toId : friendID,
            link : FacebookShareHelper.SHARE_LINK,
            linkName: FacebookShareHelper.SHARE_TITLE_SENT_ENERGY,            
            linkCaption: FacebookShareHelper.SHARE_CAPTION,
			linkDescription: "Hey, bros! Charge the energy and continue your adventure.", 
            picture: FacebookShareHelper.SHARE_PICTURE,
			callback: _fbCB
        );
	}
	
	private static void FeedFBSentStaminaCallBack( FBResult result )
	{
		
	}
}
