/*
 * Builds and sends game server commands. Each Send method packs its arguments into an FBEncode
 * under numeric field keys, then calls binCmd with a command id, a retry count and an importance
 * flag. binCmd adds the player's user id and session, serializes the encoder and writes the bytes
 * through the one HTTPConnector held in httpConnector. The query methods read state from that same
 * connector, and Update forwards to its Update. CommandInfo stores one command's id, its own copy
 * of the payload bytes, a flag, a retry counter and an importance flag.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;


public class HTTPCommands
{   
    /// <summary>
    /// The single connector that every command and state query goes through. Connect replaces it,
    /// so calling Connect again drops the previous connector and anything it was holding.
    /// </summary>
    private HTTPConnector httpConnector;
	
	
	public HTTPCommands()
	{
        // The constructor connects at once, which lets the query methods below use httpConnector
        // without calling checkConnect first.
        Connect();
	}
	/// <summary>
	/// Always creates a fresh connector, even when one already exists. Only checkConnect avoids
	/// replacing a live one.
	/// </summary>
	public void Connect()
    {
        httpConnector = new HTTPConnector();
    }
    public void Update()
    {
		httpConnector.Update();    	
    }
	
	/// <summary>
	/// This and the query methods that follow read straight from the connector without calling
	/// checkConnect, so they would throw a NullReferenceException if httpConnector were null.
	/// </summary>
	public bool isConnected()
	{
		return httpConnector.isConnect();
	}
	
	public bool isWaiForResponse()
	{
		return httpConnector.isWaitResponse();
	}	
	
	public bool alreadyLogon()
	{
		return httpConnector.alreadyLogon();
	}
	
    /// <summary>
    /// The shared send path. retry defaults to 0 and isImportantCmd to true, so binCmd(109, null)
    /// sends identity fields only, with no retries, as an important command. A null encoder is
    /// replaced by an empty one so commands without arguments still carry the player's identity.
    /// </summary>
    public void binCmd(int cmdId, FBEncode en = null, int retry = 0, bool isImportantCmd = true)
    {
        checkConnect();
        if (en == null)
        {
            en = new FBEncode();
        }

        // Keys 3 and 4 are appended after the caller's fields, so no command can use those keys
        // for its own data. Both values are read from mainPlayerInfo at send time, which means the
        // login command sends whatever userId and session are set when it is sent.
        en.addString(3, GameInstance.mainPlayerInfo.userId);
        en.addString(4, GameInstance.mainPlayerInfo.session);
        httpConnector.Write(cmdId, en.toByteArray(), 0, retry, isImportantCmd);
    }

    public void checkConnect()
    {
        if (httpConnector == null)
        {
            Connect();
        }
    }

    public bool getIsGetFBRank()
    {
        return httpConnector.getIsGetFBRank();
    }

	/// <summary>
	/// Login uses command id 100 with fields 100 to 109 and retries up to 10 times. The default
	/// arguments describe a Windows 7 PC debug build from the dev source with country "n/a".
	/// Callers on other platforms must pass their own values.
	/// </summary>
	public void SendLogin(string deviceId, int accType, string clientVersion, string notificationClientID, string osPlatform = "windows", string osVersion = "7", string deviceName = "pc", string connectionType = "debug", string downloadSource = "dev", string countryCode = "n/a")
	{
		FBEncode en = new FBEncode();
		en.addString(101, deviceId); // device id
		en.addInt(100, accType); // acc type
		en.addString(102, clientVersion); // client version
		en.addString(103, osPlatform); // os platform
		en.addString(104, osVersion); // os version
		en.addString(105, deviceName); // device name
		en.addString(106, connectionType); // connection type
		en.addString(107, downloadSource); // download source
		en.addString(108, notificationClientID); // notification client id
		en.addString(109, countryCode);

		// Retries here and in every other Send method are counts passed to the connector. This
		// class never resends anything itself.
		binCmd(100, en, 10); //retry 10 times
	}
	
	public void SendCreateRole(string nickname, int avatarId)
	{
		FBEncode en = new FBEncode();
		en.addString(100, nickname);
		en.addInt(101, avatarId);
		
		binCmd(101, en, 3); //retry 3 times
	}
	
	/// <summary>
	/// Enters a battle with command 102. The analytics event is logged right after the write is
	/// queued, without waiting for any server reply.
	/// </summary>
	public void SendEnterBattle(int mapId, int mapLevel, bool isRestart = false, int[] itemBoostUse = null)
    {
		FBEncode en = new FBEncode();
		en.addInt(100, mapId);
		en.addInt(101, mapLevel);
        en.addBoolean(102, isRestart);
        // Only restarts carry fields 103 and 104. The achievement array is built with isWin false,
        // so the loss branch of getAchievementInfos runs. For example, a restart where nothing was
        // exploded and battleVar_isRestartBattle is set sends slot 2 as 1.
        if (isRestart)
        {
            en.addArrayInt(104, getAchievementInfos(false, mapId, mapLevel));
            en.addArrayInt(103, itemBoostUse);
        }
		binCmd(102, en, 5); //retry 5 times 

        AnalyticsScript.Instance.LogEvent("EnterBattle", "Id:" + mapId, "Diff:" + mapLevel, 0);
	}

    /// <summary>
    /// Reports a battle result with command 102, retried up to 10 times, and passes the same array
    /// to the server as an achievement record.
    /// </summary>
    public void SendFinishBattle(int mapId, int mapLevel, long privateKey, int collectedStar, int collectedExp, 
       bool isWin, bool isReceivedGift, int score, int[] itemBoostUse, int catAlive = 0, int catCan = 0, int[] missionstatus = null)
    {
        FBEncode en = new FBEncode();
        en.addInt(100, mapId);
        en.addInt(101, mapLevel);
        en.addLong(102, privateKey);
        // Field 103 carries collectedExp and field 104 carries collectedStar, which is the reverse
        // of the parameter order. Keep this key mapping when editing.
        en.addInt(103, collectedExp);
        en.addInt(104, collectedStar);
        en.addBoolean(105, isWin);
        en.addBoolean(106, isReceivedGift);
        en.addInt(107, score);
        // Field 109 (achievements) is written before field 108 (boosts), so keys are not added in
        // ascending order.
        en.addArrayInt(109, getAchievementInfos(isWin, mapId, mapLevel));
        en.addArrayInt(108, itemBoostUse);
        // The mission status field 112 is left out entirely when missionstatus is null, instead of
        // being sent empty.
        if (missionstatus != null)
        {
        en.addArrayInt(112, missionstatus);
        }
        // Only map 200 sends catAlive and catCan. For example, mapId 7 with catAlive 3 sends
        // neither field, even though the values are nonzero.
        if (mapId == 200)
        {
        en.addInt(110, catAlive);
        en.addInt(111, catCan);
        }
        binCmd(103, en, 10); //retry 10 times

        AnalyticsScript.Instance.LogEvent("EndBattle", "Id:" + mapId, "Diff:" + mapLevel, score);
    }

	/// <summary>
	/// Returns a fixed 39-slot array where each index is an achievement slot and 0 means not
	/// earned. The win and loss branches exclude each other, and the counter copies after them run
	/// in both cases. Slots 10, 11, 13, 14, 16 to 22, 24, 25 and 27 to 38 are never set here, so
	/// they are always 0. All values come from the global GameInstance state, so this must run
	/// before the battle tracking variables are reset.
	/// </summary>
	public int[] getAchievementInfos(bool isWin, int mapId, int mapLevel)
	{
		int[] achievements = new int[39];
		if (isWin)
		{
            // Slot 0 is set on a win only if no turret exploded during the battle.
            if (!GameInstance.achiTracking.battleVar_isExplodeTurret)
            {
				achievements[0] = 1;
            }
            
            // Slot 1 needs a level 3 win at full HP on the map that matches achievement 1's
            // current level: level 1 needs map 4, level 2 needs map 8 and level 3 needs map 12.
            // For example, at level 2, a full-HP win on map 8 sets slot 1, while the same win on
            // map 4 does not.
            if (GameInstance.playerscript.GetCurrentHP() == GameInstance.mainPlayerInfo.baseHp && mapLevel == 3)
            {
                if (GameInstance.mainPlayerInfo.achievements.getLevelOfAchi(1) == 1 && mapId == 4 || (GameInstance.mainPlayerInfo.achievements.getLevelOfAchi(1) == 2 && mapId == 8) || (GameInstance.mainPlayerInfo.achievements.getLevelOfAchi(1) == 3 && mapId == 12))
                {
					achievements[1] = 1;
                }
            }
		}

		else
		{
            // A loss counts only if nothing was exploded. A restarted battle sets slot 2, and any
            // other loss sets both slot 3 and slot 15.
            if (!GameInstance.achiTracking.battleVar_isExplodeSomeone)
            {
				if(GameInstance.achiTracking.battleVar_isRestartBattle)
				{
					achievements[2] = 1;
				}
				
				else
				{
					achievements[3] = 1;
					achievements[15] = 1;
				}
            }
            
		}
		// Each counter is copied only when it is positive, so zero or negative counters leave
		// their slot at 0. The copies below follow the same rule.
		if (GameInstance.achiTracking.battleVar_greenPlanesTakedownCounter > 0)
		{
			achievements[4] = GameInstance.achiTracking.battleVar_greenPlanesTakedownCounter;
		}
		
		if (GameInstance.achiTracking.battleVar_turretTakedownCounter > 0)
		{
			achievements[5] = GameInstance.achiTracking.battleVar_turretTakedownCounter;
		}
		
		if (GameInstance.achiTracking.battleVar_activeElectricCounter > 0)
		{
			achievements[6] = GameInstance.achiTracking.battleVar_activeElectricCounter;
		}
		
		if (GameInstance.achiTracking.battleVar_activeNuclearCounter > 0)
		{
			achievements[7] = GameInstance.achiTracking.battleVar_activeNuclearCounter;
		}
		if (GameInstance.achiTracking.battleVar_activeRainOfFireCounter > 0)
		{
			achievements[8] = GameInstance.achiTracking.battleVar_activeRainOfFireCounter;
		}
		if (GameInstance.achiTracking.battleVar_criticalCounter > 0)
		{
			achievements[9] = GameInstance.achiTracking.battleVar_criticalCounter;
		}
        if (GameInstance.achiTracking.battleVar_earthWormKilledCounter > 0)
        {
            achievements[12] = GameInstance.achiTracking.battleVar_earthWormKilledCounter;
        }
        if (GameInstance.achiTracking.battleVar_starCollected > 0)
        {
            achievements[23] = GameInstance.achiTracking.battleVar_starCollected;
        }
        if (GameInstance.achiTracking.battleVar_containerDetroyCounter > 0)
        {
            achievements[26] = GameInstance.achiTracking.battleVar_containerDetroyCounter;
        }

		return achievements;
	}

	public void SendEquipItem(int itemPID, int itemID)
	{
		FBEncode en = new FBEncode();
		en.addInt(100, itemPID);
		en.addInt(101, itemID);
		binCmd(104, en, 3); //retry 3 times
	}
	
	public void SendTakeOffItem(int slotId)
	{
		FBEncode en = new FBEncode();
		en.addInt(100, slotId);
		
		binCmd(105, en, 3); //retry 3 times
	}
	
	public void SendUpgradeItem(int itemPID, bool isInStock)
	{
		FBEncode en = new FBEncode();
		en.addInt(100, itemPID);
		en.addBoolean(101, isInStock);
		
		binCmd(106, en, 3); //retry 3 times
	}
    
    public void SendAskUpgradeItemInfo(int itemPID, bool isInStock)
    {
        FBEncode en = new FBEncode();
        en.addInt(100, itemPID);
        en.addBoolean(101, isInStock);
        
        binCmd(108, en, 3); //retry 3 times
    }

	public bool getNewUser()
	{
		return httpConnector.getNewUser();
	}
    
    
	public long getServertime()
    {
		return httpConnector.getServerTime();
    }
    public long getServerStartTime()
    {
        return httpConnector.getServerStartTime();
    }
	
	/// <summary>
	/// Sells an item with command 107. Unlike the upgrade and selling-info commands, it sends no
	/// in-stock flag.
	/// </summary>
	public void SendSellingItem(int itemPID)
	{
		FBEncode en = new FBEncode();
		en.addInt(100, itemPID);
		binCmd(107, en, 3); //retry 3 times
	}

	/// <summary>
	/// Reborn has no payload of its own and no retries, and is logged to analytics right after
	/// sending.
	/// </summary>
	public void SendReqBattleReborn()
	{
		binCmd(109, null); //no retry
        AnalyticsScript.Instance.LogEvent("Reborn", string.Empty, string.Empty, 0);
	}
	
	/// <summary>
	/// Marked not important, like the other ranking and social requests below. The friend lists are
	/// passed through as single strings, exactly as given.
	/// </summary>
	public void SendReqRankingFriendFacebook(string plusFriends, string minusFriends, bool isRequestRewardInfos = false)
	{
		FBEncode en = new FBEncode();
		en.addString(100, plusFriends);
		en.addString(101, minusFriends);
		en.addBoolean(102, isRequestRewardInfos);
		
		binCmd(110, en, 3, false); //retry 3 times
	}
    
    public void SendAskSellingItemInfo(int itemPID, bool isInStock)
    {
        FBEncode en = new FBEncode();
        en.addInt(100, itemPID);
        en.addBoolean(101, isInStock);
        
        binCmd(112, en, 3); //retry 3 times
    }
	
	public void SendGetInboxItem(int[] itemids)
	{
		FBEncode en = new FBEncode();
		en.addArrayInt(100, itemids); //inbox item id
		
		binCmd(111, en, 3); //retry 3 times
	}

	
	public void SendReqTop5FBRank(int mapId, int mapDiff)
	{
		Utils.Log("SendReqTop5FBRank: " + mapId + "/" + mapDiff);
		FBEncode en = new FBEncode();
		en.addInt(100, mapId);
		en.addInt(101, mapDiff);
		
		binCmd(114, en, 3, false); //retry 3 times
	}
	
	public void SendGachaItem(int gachaType, int gachaCount)
	{
		Utils.Log("SendGachaItem");
		FBEncode en = new FBEncode();
		en.addInt(100, gachaType);
		en.addInt(101, gachaCount);
		
		binCmd(115, en, 3); //retry 3 times
	}
	
	public void SendBuyFullStamina()
	{
		Utils.Log("SendBuyFullStamina");
		
		binCmd(117, null); //no retry
        AnalyticsScript.Instance.LogEvent("BuyFullStamina", string.Empty, string.Empty, 0);
	}
	
	public void SendBuyBoostItem(int boostItemId, int quantity = 1)
	{
		Utils.Log("SendBuyBoostItem");
		FBEncode en = new FBEncode();
		en.addInt(100, boostItemId); 
        en.addInt(101, quantity);
		// Purchases of boost items use no retries, and the analytics event records the quantity as
		// its value.
		binCmd(118, en, 0); //no retry
        AnalyticsScript.Instance.LogEvent("BuyBoostItem", "Id:" + boostItemId, string.Empty, quantity);
	}
	
	public void SendUseBoostItem(int boostItemId)
	{
		Utils.Log("SendUseBoostItem");
		FBEncode en = new FBEncode();
		en.addInt(100, boostItemId); 
		binCmd(119, en, 0); //no retry
        AnalyticsScript.Instance.LogEvent("UsedBoostItem", "Id:" + boostItemId, string.Empty, 0);
	}

    /// <summary>
    /// Uses keys 100 and 102 and leaves key 101 unused, sending the achievement id and its counter
    /// with no retries.
    /// </summary>
    public void SendUpdateAchievement(int achiId, int counter = 1)
	{
		Utils.Log("SendUpdateAchievements");
		FBEncode en = new FBEncode();
        en.addInt(100,achiId);
        en.addInt(102, counter);
		binCmd(120, en, 0); //no retry
	}

	
	/// <summary>
	/// Asks for achievement constants with no payload of its own, up to 3 retries, not important.
	/// </summary>
	public void SendAskAchievementsConst()
	{
		binCmd(122, null, 3, false); //3 retries
	}

	/// <summary>
	/// The payment id is always sent as 0, and only signData changes between calls.
	/// </summary>
	public void SendVerifyPayment(string signData)
	{
		FBEncode en = new FBEncode();
        int PaymentID = 0;
		en.addInt(100, PaymentID); 
		en.addString(101, signData); 
		
		binCmd(123, en, 3); //retry 3 times
	}

	public void SendPaymentCompleteTransaction()
	{
		binCmd(124, null); //no retry
	}
	
	/// <summary>
	/// The local tutorial state is updated before the command is sent, and it stays updated
	/// whatever the server replies. advance false finishes the whole tutorial, while advance true
	/// finishes only trigger tutoid.
	/// </summary>
	public void SendCompleteTutorial( bool advance, int tutoid )
	{
		Utils.Log("SendTutorialFinish:"+(!advance?"tutorial":"trigger")+"|"+tutoid);
		
		//set client tutorial status
		if( !advance ) {
			GameInstance.mainPlayerInfo.tutorial.FinishTutorial();
		} else {
			GameInstance.mainPlayerInfo.tutorial.FinishTrigger(tutoid);
		}
		
		FBEncode en = new FBEncode();
		en.addBoolean(100, advance ); 
		en.addInt(101, tutoid ); 
		
		binCmd(121, en, 3, false); //3 retries
	}

	public void SendCheatCredit(int stars, int diamonds)
	{
		FBEncode en = new FBEncode();
		en.addInt(100, stars); 
		en.addInt(101, diamonds); 
		
		binCmd(125, en, 5, false); //5 retries
	}
	
	public void SendFinishFacebookSharing()
	{
        binCmd(126, null, 0, false);
	}
    
    /// <summary>
    /// forceType is always sent, including its default of -1 when the caller passes nothing.
    /// </summary>
    public void SendRegisterFacebookAccount(string facebookId, string deviceId, int forceType = -1)
    {
        FBEncode en = new FBEncode();
        en.addString(100, facebookId);
        en.addString(101, deviceId);
        en.addInt(102, forceType);

        binCmd(127, en, 0, true);
    }
    
    //Buy shop
    public void SendBuyStar(int packageID)
    {
        FBEncode en = new FBEncode();
        en.addInt(100, packageID);
        
        binCmd(128, en, 0, true);
    }

    public void HandleError(int failReason)
    {
        httpConnector.HandleError(failReason);
        
    }

    //Buy Daily Gift
    public void SendBuyDailyGift()
    {
        binCmd(129, null, 0, true);
    }

    //DebugLog
    public void SendDebug(string debugStr)
    {
        FBEncode en = new FBEncode();
        en.addString(0, debugStr);
        
        binCmd(130, en, 0, false);
    }

    //when send this command, client already check seen video ok or not
    public void SendCompleteWatchVideoAds()
    {
        // Sends no payload. This method does not itself check whether the video was watched.
        binCmd(131, null, 2, false);
    }

    //Free Aircraft Skin
    public void SendAircraftSkinFree(int skinID)
    {
        FBEncode en = new FBEncode();
        en.addInt(101, skinID);
        binCmd(132, en, 3, true);
    }
    #region DragonEggForest

    //M Mission:Start---
    public void SendStartMission(int missionID, int missionDifficulty)
    {
        FBEncode en = new FBEncode();
        en.addInt(100, missionID);
        en.addInt(101, missionDifficulty);
        binCmd(134, en, 3, true);
    }

    public void SendUpdateMission(int missionID, int missionDifficulty, int missionDeltaCount)
    {
        FBEncode en = new FBEncode();
        en.addInt(100, missionID);
        en.addInt(101, missionDifficulty);
        en.addInt(102, missionDeltaCount);
        binCmd(133, en, 3, true);
    }  

    public void SendCompleteMission(int missionID, int missionDifficulty)
    {
        FBEncode en = new FBEncode();
        en.addInt(100, missionID);
        en.addInt(101, missionDifficulty);
        binCmd(135, en, 3, true);
    }
    //M Mission:End---

    public void SendTrackingTutorial(int stepID)
    {
        // Field 100 is always 0, and only the step id changes.
        FBEncode en = new FBEncode();
        en.addInt(100, 0);
        en.addInt(101, stepID);
        binCmd(136, en, 2, false); 
        //simple resend 2 times, and this packet is not guarantee
    }

    public void SendBroadcastFB(string fbFriendlist, string myNickname)
    {
        FBEncode en = new FBEncode();
        en.addString(100, fbFriendlist);
        en.addString(101, myNickname);
        
        binCmd(137, en, 0, false);
    }

    /// <summary>
    /// Key order is reversed compared with the parameters: the friend id goes under 100 and the
    /// nickname under 101.
    /// </summary>
    public void SendStaminaForFBFriend(string myNickname, string friendFBID)
    {
        FBEncode en = new FBEncode();
        en.addString(101, myNickname);
        en.addString(100, friendFBID);
        binCmd(138, en, 3, false);
    }

    public void SendRequestFriendInfos(string friendFBID)
    {
        FBEncode en = new FBEncode();
        en.addString(100, friendFBID);
        binCmd(139, en, 3, true);
    }

    /// <summary>
    /// The string under 102 is added before the array under 101. Keys identify the fields, not the
    /// order in which they are added.
    /// </summary>
    public void SendSubmitSurvey(int surveyId, string privateKey, int[] surveyContent)
    {
        FBEncode en = new FBEncode();
        en.addInt(100, surveyId);
        en.addString(102, privateKey);
        en.addArrayInt(101, surveyContent);
        binCmd(140, en, 3, false);
    }

    public void SendAutoCompleteMission(int missionId, int missionDiff)
    {
        FBEncode en = new FBEncode();
        en.addInt(100, missionId);
        en.addInt(101, missionDiff);
        binCmd(141, en, 0, true);
    }

    public void SendUnlockMapByStar(int mapId, int mapDifficulty)
    {
        FBEncode en = new FBEncode();
        en.addInt(100, mapId);
        en.addInt(101, mapDifficulty);
        binCmd(142, en, 3, true);
    }

    public void SendAskShopCurrentPackage()
    {
        binCmd(143, null, 0, true);
    }

    public void SendCmdGetRewardsInviteFriends(int invPackageId)
    {
        FBEncode e = new FBEncode();
        e.addInt(100, invPackageId);

        binCmd(144, e, 3, true);
    }
    #endregion
}

/// <summary>
/// One queued command. The constructor and Clone both copy the byte array, so a CommandInfo never
/// shares its payload with the caller or with another instance.
/// </summary>
public class CommandInfo
{
    public int cmdID;
    public byte[] cmdData;
    public int cmdFlag; //4-byte encrypt
    public int retryCounter;
    public bool importantCmd;

    /// <summary>
    /// Reads data.Length, so a null data argument throws a NullReferenceException. Later changes to
    /// the caller's array do not affect cmdData.
    /// </summary>
    public CommandInfo(int id, byte[] data, int flag, int retry, bool isImportantCmd)
    {
        cmdID = id;
        cmdData = new byte[data.Length];
        System.Buffer.BlockCopy(data, 0, cmdData, 0, data.Length);
        cmdFlag = flag;

        retryCounter = retry;
        importantCmd = isImportantCmd;
    }
    /// <summary>
    /// Keeps the current retryCounter, so a clone made after some retries continues from the
    /// remaining count. The bytes are copied here and then copied again by the constructor.
    /// </summary>
    public CommandInfo Clone()
    {
        byte[] data = new byte[cmdData.Length];
        System.Buffer.BlockCopy(cmdData, 0, data, 0, cmdData.Length);
        return new CommandInfo(cmdID, data, cmdFlag, retryCounter, importantCmd);
    }
}
