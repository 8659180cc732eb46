/*
 * Only static fields, with no methods or constructor: each value lives for the whole run, and only
 * the defaults set here hold until some code assigns the rest.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Global game state shared by the boot scene, the menu and the levels.
/// </summary>
public class GameInstance
{
	// loginFailReason values; any other value (the initial -1) means no answer yet.
	public const int LOGIN_FAIL_NEW_VERSION = 0;
	public const int LOGIN_FAIL_SERVER_MAINTAIN = 1;

	public const int SHOW_SURVEY_CONSTLEVEL = 5;

	public static PlayerInfo mainPlayerInfo;
	public static PlayerInfo currFriendInfo;
	public static GameObject mainPlayer;
	public static CPlayer playerscript;
	public static GameObject cameraMoveProjectile;

	public static HTTPCommands httpInst;
	public static SocketConnector socketInst;

	public static WorldMapInfo worldMapInfo;
	public static MailBox inbox;
	public static DailyGift dailyGift;
	public static AchievementTracking achiTracking;
	public static AchievementConsts AchievementRewardDatas;
	public static ItemPackManager ItemPacksMng;
	public static byte[] ReloadedItemPack;
	/// <summary>
	/// fbData is the only object built here; every other reference field starts null until
	/// assigned.
	/// </summary>
	public static FacebookData fbData = new FacebookData();
	public static PaymentTransaction transactionPayment;

	public static ArrayList gamePrices;
	public static ArrayList boostItemPrices;
	public static int[] IAPPromotion;
	public static int bananaBoxPrice;

	public static AssetBundle bundleBinary;
	public static ArrayBundle libBundleMusics;
	public static GameStaticControl staticControls;

	public static MenuDef.MENUSTATE menuState = MenuDef.MENUSTATE.ERROR;
	public static int loginFailReason = -1;
	public static bool isStartSessionGame;
	/// <summary>
	/// isFacebookServiceAvailable and needToShowSurvey start true; the other flags and counters
	/// start false or 0.
	/// </summary>
	public static bool isFacebookServiceAvailable = true;
	public static int numLoadMenumng;
	public static int dieCount;
	public static bool needToShowSurvey = true;
	public static bool isSpamConnet;
}
