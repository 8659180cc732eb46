/*
 * Serializable player settings. Defaults: language index 0; background sounds, sound effects and
 * effects on; first-login flag set; other flags off; dragging delay 1.
 */
using System;

[System.Serializable]
public class FUSettings
{
	public int 		langIndex;
	
	public bool 	isBGSounds;
	public bool 	isSFXSounds;
	public bool		isFingerMove;
	public bool 	isEffects;
	public bool		isFacebookLogin;
	public bool		isFirstLoginGame;
	public bool		isLongAccessToken;
	public bool		isRatingGame;
	public bool		isCheckRatingByTime;
	
	public float	draggingDelay;
	
	public int[] 	countConversationMap;
	public int[][]	countConversationMapV2;

	public bool		isFirstTimeDiedRecomment;
	
	public FUSettings ()
	{
		langIndex 		= 0;
		isBGSounds 		= true;
		isSFXSounds 	= true;
		isFingerMove 	= false;
		isEffects		= true;
		isFacebookLogin	= false;
		isFirstLoginGame = true;
		isLongAccessToken = false;
		isRatingGame	= false;
		isCheckRatingByTime = false;
		draggingDelay = 1.0f;
		countConversationMap = new int[24];
		// Only the outer array of 24 rows is created; each row starts null, so code reading a row
		// must check or allocate it first.
		countConversationMapV2 = new int[24][];
		isFirstTimeDiedRecomment = false;
	}
}
