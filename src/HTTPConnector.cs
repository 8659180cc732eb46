/*
 * Runs a one-at-a-time command channel between the game client and its server over HTTP POST, and
 * applies each server reply to the shared game state and menus. Callers queue commands with Write.
 * Each Update sends the next queued command only when no reply is pending. The request callback
 * hands a finished result to a later Update through the isGetResponseDataDone flag. A reply is
 * decoded with FBDecode, where field 0 names the command and field 1 reports success, and is then
 * routed by command id to a handler that reloads player, inbox, mission, achievement or pricing
 * data into GameInstance and notifies MenuMng or IGMMng. Transport failures are retried from the
 * current command's counter before a lost-connection or cancelled-payment outcome is reported, and
 * server-side failures get per-command handling followed by the menu-specific error dialogs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Timers;
using BestHTTP;
using UnityEngine;

public class HTTPConnector
{
    /// <summary>
    /// True from the moment Send starts a request until HandleDataResponse clears it or
    /// HandleRetryCommand frees the slot for a resend. While it is true, SendCommandListener
    /// dispatches nothing, so at most one request is in flight.
    /// </summary>
    private bool isWaitForResponse;
    /// <summary>
    /// Set when a result is ready: on success by OnRequestFinish, or on final failure by
    /// HandleRetryCommand. Update reads it, runs HandleDataResponse and clears it, so the outcome
    /// is processed on the first Update after the callback.
    /// </summary>
    private bool isGetResponseDataDone;
    /// <summary>
    /// Copy of the last successful response body, passed to ReceiveMsgResponse; it is cleared on
    /// final failure and before each retry.
    /// </summary>
    private byte[] responseData;
    /// <summary>
    /// Outcome of the last finished request, written by OnRequestFinish or HandleRetryCommand and
    /// read by HandleDataResponse; _Reason is only consulted when this is FAILED.
    /// </summary>
    private HTTPConnector.ResponseResult _Result;
    private HTTPConnector.FaileReason _Reason;
    /// <summary>
    /// FIFO of commands waiting to be sent: Write appends, and SendCommandListener takes from index
    /// 0.
    /// </summary>
    private List<CommandInfo> queueCmds;
    /// <summary>
    /// The command currently being sent or retried. While it is non-null, the next free Update
    /// resends it instead of taking a new one from the queue; it goes back to null once its outcome
    /// is handled.
    /// </summary>
    private CommandInfo crtCmdInProcess;
    private string serverUrl;
    /// <summary>
    /// Becomes true only at the end of a LoginResponse whose version check passed, whereas isLogon
    /// is set after any successful login reply.
    /// </summary>
    private bool isConnected;
    private bool isLogon;
    /// <summary>
    /// Starts true and is replaced by the server's register flag in LoginResponse; a newly
    /// registered user also has isNewDay forced on there.
    /// </summary>
    private bool isNewUser;
    /// <summary>
    /// Server clock value taken from the login reply; it is paired with localStartTime, the
    /// truncated Time.time seconds when that reply was handled, and getServerTime extrapolates from
    /// the pair.
    /// </summary>
    private long serverStartTime;
    private long localStartTime;
    /// <summary>
    /// Set once a FriendFBResponse has been processed, even one carrying no ranking entries.
    /// </summary>
    private bool isGetFBRank;

    /// <summary>
    /// Starts with an empty queue, nothing in flight, not connected and not logged on; the endpoint
    /// is a fixed host URL with the port number appended.
    /// </summary>
    public HTTPConnector()
    {
        queueCmds = new List<CommandInfo>();
        serverUrl = "http://game-server.example:" + 8080 + "/";

        isWaitForResponse = false;
        isGetResponseDataDone = false;

        responseData = null;

        isConnected = false;
        
        isNewUser = true;
             
        isGetFBRank = false;

        isLogon = false;

		crtCmdInProcess = null;
    }
  	
    #region Helper

    public bool isConnect()
    {
        return isConnected;
    }

    public bool isWaitResponse()
    {
        return isWaitForResponse;
    }

    public bool alreadyLogon()
    {
        return isLogon;
    }

    /// <summary>
    /// Adds the whole seconds of Time.time elapsed since the login reply to the server's clock
    /// value. Example: serverStartTime 1000, login handled at Time.time 12.7 and stored as 12, now
    /// Time.time 20.4 gives (long)(20.4 - 12) = 8, so the result is 1008. Before any login reply
    /// both parts are 0.
    /// </summary>
    public long getServerTime()
    {
        return serverStartTime + (long)(Time.time - localStartTime);
    }

    public long getServerStartTime()
    {
        return serverStartTime;
    }

    public bool getIsGetFBRank()
    {
        return isGetFBRank;
    }

    #endregion //Helper

    #region Write
    /// <summary>
    /// Shorthand that queues with flag 0, no retries and the command marked important, so a single
    /// transport failure ends in the lost-connection path with its dialog.
    /// </summary>
    public void Write(int cid, byte[] data)
    {
        Write(cid, data, 0, 0, true);
    }

    public void Write(int cid, byte[] data, int flag)
    {
        Write(cid, data, flag, 0, true);
    }

    /// <summary>
    /// Only queues; nothing is sent until Update runs. isImportantCmd decides whether a lost
    /// connection on this command shows the dialog, and retryCount is handed to CommandInfo, whose
    /// retryCounter limits the extra attempts after transport failures.
    /// </summary>
    public void Write(int cid, byte[] data, int flag, int retryCount, bool isImportantCmd)
    {
        queueCmds.Add(new CommandInfo(cid, data, flag, retryCount, isImportantCmd));
    }

    #endregion //Write

    #region Update
    /// <summary>
    /// Must be called regularly, for example every frame. Sending runs before response handling, so
    /// when a reply is handled here, isWaitForResponse was still true during SendCommandListener,
    /// and the next queued command goes out on the following Update.
    /// </summary>
    public void Update()
    {
        SendCommandListener();

        if (isGetResponseDataDone)
        {
            HandleDataResponse();
            isGetResponseDataDone = false;
        }
    }

    /// <summary>
    /// A non-null crtCmdInProcess with no pending wait means HandleRetryCommand freed the slot for
    /// another attempt, so that command is resent before anything new is dequeued.
    /// </summary>
    private void SendCommandListener()
    {
        if (isWaitForResponse)
        {
            return;
        }

        if (crtCmdInProcess != null)
        {
            PreSendProcess();
        }
        else if (queueCmds != null && queueCmds.Count > 0)
        {
            // The channel works on a Clone of the queued entry, and it is this copy's retryCounter
            // that HandleRetryCommand decrements.
            crtCmdInProcess = queueCmds[0].Clone();
            queueCmds.RemoveAt(0);
            PreSendProcess();
        }
    }

    /// <summary>
    /// Runs once per finished request. A result of UNKNOWN matches neither branch and leaves the
    /// state as it is.
    /// </summary>
    private void HandleDataResponse()
    {
        if (_Result == HTTPConnector.ResponseResult.SUCCESSFUL)
        {
            // The handlers run while crtCmdInProcess is still set and the wait flag is still
            // raised, so anything they queue with Write is sent on a later Update.
            ReceiveMsgResponse(responseData);
            crtCmdInProcess = null;
            isWaitForResponse = false;
        }

        if (_Result == HTTPConnector.ResponseResult.FAILED)
        {
            // While the login-loading tutorial step is still pending, both the dialog and the
            // analytics event are skipped.
            if (_Reason == FaileReason.LOSTCONNECTION)
            {
                if (!GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(Tutorial.T_LOGIN_LOADING))
                {
                    // Only an important command, or a failure with no current command, raises the
                    // dialog, and both the main menu and the in-game manager show it when both
                    // exist.
                    if (crtCmdInProcess == null || crtCmdInProcess.importantCmd)
                    {
                        if (MenuMng.Instance != null)
                        {
                            string txt_LostConnection = TextResource.Instance.GetText(124);
                            MenuMng.Instance.ShowMess(TextMessageDialog.TYPE_BUTTON_OK, txt_LostConnection);
                        }

                        if (IGMMng.Instance != null)
                        {
                            string txt_LostConnection = TextResource.Instance.GetText(124);
                            IGMMng.Instance.ShowMess(TextMessageDialog.TYPE_BUTTON_OK, txt_LostConnection);
                        }
                    }

                    // The analytics event is logged for every lost connection outside that
                    // tutorial step, including unimportant commands that showed no dialog.
                    AnalyticsScript.Instance.LogEvent("LostConnection");
                }
            }

            // HandleRetryCommand replaces LOSTCONNECTION with TRANSACTIONCANCEL for a failed
            // payment request, so a failed purchase is reported through the payment callback
            // instead of the lost-connection dialog.
            if (_Reason == FaileReason.TRANSACTIONCANCEL)
            {
                    GameInstance.transactionPayment.paymentCallback.onPurchaseFailedEvent(GameInstance.transactionPayment.productId);
            }

            // Clearing all three lets the next Update dequeue the following command; the failed
            // command is dropped, not retried again.
            crtCmdInProcess = null;
            isWaitForResponse = false;
            responseData = null;           
        }
    }

    /// <summary>
    /// Sends whatever command is current, and serves both a fresh dequeue and a retry of the same
    /// command.
    /// </summary>
    private void PreSendProcess()
    {
        SendToServer(crtCmdInProcess.cmdID, crtCmdInProcess.cmdData, crtCmdInProcess.cmdFlag);
    }

    /// <summary>
    /// Called from OnRequestFinish whenever no response body came back. Example: a command whose
    /// retryCounter is 2 is sent up to three times, and after the third failure the counter is 0
    /// and the command fails.
    /// </summary>
    private void HandleRetryCommand()
    {
        if (crtCmdInProcess != null && crtCmdInProcess.retryCounter > 0)
        {
            Utils.Log("Retry cmd " + crtCmdInProcess.cmdID + "; [retry counter " + crtCmdInProcess.retryCounter + "]");
            crtCmdInProcess.retryCounter--;

            // Clearing the wait flag while keeping crtCmdInProcess makes the next
            // SendCommandListener resend the same command. isGetResponseDataDone stays false, so
            // no handler runs for the failed attempt.
            isWaitForResponse = false;
            responseData = null;
            isGetResponseDataDone = false;
        }
        else
        {
            // isWaitForResponse stays true here; HandleDataResponse, run on the next Update,
            // clears it together with crtCmdInProcess.
            _Result = ResponseResult.FAILED;
            _Reason = FaileReason.LOSTCONNECTION;
            isGetResponseDataDone = true;


            // A payment request fails as TRANSACTIONCANCEL only when a payment callback is
            // registered to receive that outcome.
            if (crtCmdInProcess != null && crtCmdInProcess.cmdID == Command.PAYMENT_BUY_PRODUCT_REQUES && GameInstance.transactionPayment != null && GameInstance.transactionPayment.paymentCallback != null)
            {
                _Reason = FaileReason.TRANSACTIONCANCEL;
            }
        }
    }

    #endregion //Update

    #region Send Command
    /// <summary>
    /// The body is built as the bytes from Utils.intToBytes(cmdId), then the bytes from intToBytes
    /// of Fhash.hash over the payload, then the raw payload. BinaryWriter.Write(byte[]) adds no
    /// length prefix, so the three parts sit back to back in the posted data.
    /// </summary>
    public void SendToServer(int cmdId, byte[] cmdData, int flag = 0)
    {
        // This log line reads crtCmdInProcess, so a current command must be set before calling, as
        // PreSendProcess ensures.
        Utils.YellowLog("*** Send cmdid: " + cmdId + "; Ip: " + serverUrl + "; Retry counter = " + crtCmdInProcess.retryCounter);

        MemoryStream outputStream = new MemoryStream();
        BinaryWriter bw = new BinaryWriter(outputStream);
        bw.Write(Utils.intToBytes(cmdId));
        bw.Write(Utils.intToBytes(Fhash.hash(cmdData)));
        bw.Write(cmdData);
     
        Send(outputStream.ToArray());
        outputStream.Close();
    }

     /// <summary>
     /// Posts the prepared bytes with a 2 second connect timeout and a 5 second overall timeout,
     /// with caching and library retries switched off, so the only retries are the ones
     /// HandleRetryCommand drives.
     /// </summary>
     public void Send(byte[] cmdData)
     {
        try{
        // The wait flag is raised before the request is built, so even the exception path below
        // stays in the one-request-at-a-time state until the failure is handled.
        isWaitForResponse = true;
        isGetResponseDataDone = false;
        HTTPRequest request = new HTTPRequest(new Uri(serverUrl), BestHTTP.HTTPMethods.Post, OnRequestFinish);
        request.RawData = cmdData;
        request.ConnectTimeout = TimeSpan.FromSeconds(2);
        request.Timeout = TimeSpan.FromSeconds(5);
        request.DisableCache = true;
        request.DisableRetry = true;
        request.Send();
      }
          catch(Exception){
        // Any exception while building or starting the request is treated like a request that
        // returned no response, and goes into the retry path.
        OnRequestFinish(null, null);
      }
     }

     /// <summary>
     /// Any response that carries a body counts as success here, whatever its HTTP status, while no
     /// response or no body goes to HandleRetryCommand. The body is cloned, so the stored copy does
     /// not depend on the response object.
     /// </summary>
     private void OnRequestFinish(HTTPRequest originalRequest, HTTPResponse response)
     {
       if (response != null && response.Data != null)
        {
            Utils.YellowLog(">>>>> OnRequestFinish : data " + response.Data.Length);
            _Result = ResponseResult.SUCCESSFUL;
            responseData = (byte[])response.Data.Clone();
            isGetResponseDataDone = true;
        }
        else
       {
            HandleRetryCommand();
       }
    }
       #endregion

    #region Receive Command

    /// <summary>
    /// Field 0 of the reply is the command id and field 1 the success flag, and HandleFailResponse
    /// also reads field 2 as the error reason. If decoding fails the reply is only logged and no
    /// handler runs.
    /// </summary>
    public void ReceiveMsgResponse(byte[] resp)
    {
        FBDecode RecvMsgDecoder = new FBDecode();
        int cmdId = -1;
        bool isSuccess = false;

        if (RecvMsgDecoder.decode(resp))
        {
            cmdId = RecvMsgDecoder.getInt(0);
            isSuccess = RecvMsgDecoder.getBoolean(1);

            //control the result response
            if (isSuccess)
            {
                HandleSuccessResponse(cmdId, RecvMsgDecoder);
            }
            else
            {
                HandleFailResponse(cmdId, RecvMsgDecoder);
            }

            Utils.YellowLog("*** Get response: cmd Id [" + cmdId + "] ; Is success ? [" + isSuccess + "]");

        }
        else
        {
            Utils.Log("Decode fail!");
        }
    }

    /// <summary>
    /// Routes by command id to the matching handler; ids not listed here, and UPDATE_INFO, are
    /// ignored.
    /// </summary>
    public void HandleSuccessResponse(int cmdId, FBDecode de)
    {
        switch (cmdId)
        {
            case Command.LOGIN_REQ:
                {
                    LoginResponse(de);
                    // isLogon is set even when LoginResponse returned early on a version mismatch,
                    // while isConnected stays false in that case.
                    isLogon = true;
                }
                break;
            case Command.USER_CREATEROLE_REQ:
                { CreateRoleResponse(de); }
                break;
            case Command.ENTER_BATTLE_REQ:
                { EnterBattleResponse(de); }
                break;
            case Command.END_BATTLE_REQ:
                { EndBattleResponse(de); }
                break;
            case Command.EQUIP_ITEM_REQ:
                { EquipItemResponse(de); }
                break;
            case Command.TAKE_OFF_WEAPON_EQ:
                { TakeOffItemResponse(de); }
                break;
            case Command.UPGRADE_ITEM_REQ:
                { UpgradeItemResponse(de); }
                break;
            case Command.SELLING_ITEM_REQ:
                { SellingItemResponse(de); }
                break;
            case Command.ASK_UPGRADE_INFO:
                { AskUpgradeItemInfoResponse(de); }
                break;
            case Command.PAY_BATTLE_REBORN_REQ:
                { BattleRebornResponse(de); }
                break;
            case Command.FRIEND_FB_REQ:
                { FriendFBResponse(de); }
                break;
            case Command.GET_INBOX:
                { GetInboxItemsResponse(de); }
                break;
            case Command.ASK_SELLING_INFO:
                { AskSellingItemInfoResponse(de); }
                break;
            case Command.OPEN_INBOX:
                { OpenInboxResponse(de); }
                break;
            case Command.TOP_5_FB_RANKING:
                { Top5FBRankResponse(de); }
                break;
            case Command.GACHA_ITEM_REQ:
                { GachaItemResponse(de); }
                break;
            case Command.UPDATE_INFO:
                {  }
                break;
            case Command.BUY_STAMINA_SKILL_REQ:
                { BuyFullStaminaResponse(de); }
                break;
            case Command.BUY_BOOST_ITEM_REQ:
                { BuyBoostItemResponse(de); }
                break;
            case Command.USE_BOOST_ITEM:
                { UseBoostItemResponse(de); }
                break;
            case Command.UPDATE_ACHIEVEMENTS:
                { UpdateAchievementsResponse(de); }
                break;
            case Command.GET_ACHIEVEMENTS_INFOS:
                { GetAchievementsInfosConst(de); }
                break;
            case Command.PAYMENT_BUY_PRODUCT_REQUES:
                { PaymentTransactionVerifyResponse(de); }
                break;
            case Command.PAYMENT_BUY_PRODUCT_COMPLETE:
                { PaymentTransactionCompleteResponse(de); }
                break;
            case Command.GET_COMPLETE_TUTORIAL:
                { GetCompleteTutorial(de); }
                break;
            case Command.CHEAT_CREDIT:
                { CheatCreditResponse(de); }
                break;
            case Command.POST_FACEBOOK_FEED:
                { FinishFacebookSharingResponse(de); }
                break;
            case Command.REGISTER_FACEBOOK:
                { RegisterFacebookSuccess(de); }
                break;
            case Command.BUY_STAR_REQ:
                { BuyStarResponse(de); }
                break;
            case Command.BUY_SKIP_COOL_DOWN_REQ:
                { BuyDailyGiftResponse(de); }
                break;
            case Command.COMPLETE_WATCH_VIDEO_ADS:
                { CompleteWatchVideoAdsResponse(de); }
                break;
            case Command.CHOOSE_AIRCRAFT_SKIN_FREE:
                { ChooseAircraftSkinFreeResponse(de); }
                break;            
            case Command.START_MISSION:
                { StartMissionResponse(de); }
                break;
            case Command.UPDATE_MISSION:
                { UpdateMissionResponse(de); }
                break;
            case Command.COMPLETE_MISSION:
                { CompleteMissionResponse(de); }
                break;
            case Command.SEND_STAMINAR_TO_FRIENDS:
                { SendStaminaResponse(de); }
                break;
            case Command.REQUEST_FRIEND_INFOS:
                { SendRequestFriendInfosResponse(de); }
                break;
            case Command.SUBMIT_SURVEY:
                { SendSubmitSurveyResponse(de); }
                break;
            case Command.AUTO_COMPLETE_MISSION:
                { SendAutoCompleteMissionResponse(de); }
                break;
            case Command.UNLOCK_MAP_BY_STAR:
                { SendUnlockMapByStarResponse(de); }
                break;
            case Command.CMD_ASK_CURRENT_SHOP_PACKAGE:
                { SendAskCurrentShopPackageResponse(de); }
                break;
            case Command.CMD_GET_REWARDS_INVITE_FRIENDS:
                { SendCmdGetRewardsInviteFriendsResponse(de); }
                break;
        }
    }

    /// <summary>
    /// The command-specific reaction comes first. HandleError then shows the general message for
    /// the same reason in whichever menu is active, for every failed command.
    /// </summary>
    public void HandleFailResponse(int cmdId, FBDecode de)
    {
        int reasonID = de.getInt(2);

        switch (cmdId)
        {
            case Command.PAYMENT_BUY_PRODUCT_REQUES:
                {
                    if (GameInstance.transactionPayment.paymentCallback != null)
                    {
                        Utils.Log("Call callback to cancel transaction!");
                        GameInstance.transactionPayment.paymentCallback.onPurchaseFailedEvent(GameInstance.transactionPayment.productId);
                    }
                } break;
            case Command.ENTER_BATTLE_REQ:
                {
                    if (reasonID == ServerErrorCode.ACCOUNT_OUT_OF_STAMINAR)
                    {
                        // The server sends the player's current stamina with this error, so the
                        // stored value and the top bar are refreshed from it.
                        GameInstance.mainPlayerInfo.staminar = de.getInt(StringKey.KEY_ENERGY); //update 0 stamina for main player
                        
                        MenuMng.Instance.SetTextUserInfo();
                    }
                } break;
            case Command.SEND_STAMINAR_TO_FRIENDS:
            {
                // Each known stamina-sending reason maps to its own dialog text; other reasons
                // show nothing here and rely on HandleError.
                if (reasonID == ServerErrorCode.NOT_ENOUGH_STAMINA)
                {
                    string txt_mess_SendStamina = TextResource.Instance.GetText(217);
                    MenuMng.Instance.ShowMess(TextMessageDialog.TYPE_BUTTON_OK, txt_mess_SendStamina,-1);
                }else if (reasonID == ServerErrorCode.FULL_STAMINA)
                {
                    string txt_mess_SendStamina = TextResource.Instance.GetText(218);
                    MenuMng.Instance.ShowMess(TextMessageDialog.TYPE_BUTTON_OK, txt_mess_SendStamina,-1);
                }else if (reasonID == ServerErrorCode.ALREADY_SENT_STAMINA)
                {
                    string txt_mess_SendStamina = TextResource.Instance.GetText(216);
                    MenuMng.Instance.ShowMess(TextMessageDialog.TYPE_BUTTON_OK, txt_mess_SendStamina,-1);
                }
            } break;
            case Command.REGISTER_FACEBOOK:
                {
                    // On a conflict, the other account's id from the reply is handed to
                    // ShowConflictedFacebook.
                    if (reasonID == ServerErrorCode.SOCIAL_ACCOUNT_CONFLICT)
                    {
                        int conflicteId = de.getInt(StringKey.KEY_SOCIAL_ACCOUNT_CONFLICT);
                        MenuMng.Instance.ShowConflictedFacebook(conflicteId);
                    }

                    if (reasonID == ServerErrorCode.SOCIAL_ID_DONT_EXIST)
                    {
                        string txtServerBusy = TextResource.Instance.GetText(279);
                        MenuMng.Instance.ShowMess(TextMessageDialog.TYPE_BUTTON_OK, txtServerBusy, -1);
                    }
                } break;
        }
        HandleError(reasonID);
    }

    /// <summary>
    /// Returns right after the version check when the server's latest version differs from the
    /// client's. In that case none of the player data below is loaded and isConnected stays false.
    /// </summary>
    public void LoginResponse(FBDecode de)
    {
        string gameVersion = de.getString(StringKey.KEY_CLIENT_LATEST_VERSION);
        
        // Check version game
        int res = Utils.CompareVersion(gameVersion.Trim(), GameCore.Instance.gameVersion.Trim());
        if (res != 0)
        {
            if (MenuMng.Instance != null)
            {
                string txt_mess = string.Empty;
                // A CompareVersion result of 1 is treated as a newer client being available, shown
                // with an OK dialog and the new-version flag; any other nonzero result gets a
                // restart dialog.
                if (res == 1)
                {
                    txt_mess = TextResource.Instance.GetText(125);
                    MenuMng.Instance.setIsNewVersion(true);
                    MenuMng.Instance.ShowMess(TextMessageDialog.TYPE_BUTTON_OK, txt_mess);
                }
                else
                {
                    txt_mess = TextResource.Instance.GetText(127);
                    MenuMng.Instance.ShowMess(TextMessageDialog.TYPE_BUTTON_RESTART, txt_mess);
                }
            }
            else
            {
                // Without a main menu, the outcome is only recorded in loginFailReason.
                if (res == 1)
                {
                    GameInstance.loginFailReason = GameInstance.LOGIN_FAIL_NEW_VERSION;
                }
                else
                {
                    GameInstance.loginFailReason = GameInstance.LOGIN_FAIL_SERVER_MAINTAIN;
                }
            }
            return;
        }
        
        Utils.Log("Is new register user ?  " + de.getBoolean(StringKey.KEY_IS_REGISTER_USER));
        isNewUser = de.getBoolean(StringKey.KEY_IS_REGISTER_USER);

        GameInstance.mainPlayerInfo.LoadData(de);
        
        GameInstance.mainPlayerInfo.creditInfos.LoadData(de.getBinary(StringKey.KEY_CREDIT_INFO));

        GameInstance.mainPlayerInfo.facebookFriendListOnServer = de.getString(StringKey.KEY_RESP_FACEBOOK_FRIEND_ID_LIST);
        
        GameInstance.worldMapInfo.LoadData(de.getBinary(StringKey.KEY_WORD_MAP_INFO));

        GameInstance.inbox.LoadData(de.getBinary(StringKey.KEY_INBOX));
        
        GameInstance.mainPlayerInfo.accountType = de.getInt(StringKey.KEY_ACCOUNT_TYPE);
        
        // Prices arrive as a flat int array read four values at a time into PricingObject.
        // Example: 8 ints give two objects, built from indices 0 to 3 and 4 to 7. Both price lists
        // are rebuilt from scratch on every login.
        int[] bItems = de.getArrayInt(StringKey.KEY_ARR_BOOST_ITEM_COST);  
        GameInstance.boostItemPrices = new System.Collections.ArrayList();
        for (int i = 0; i < bItems.Length; i += 4)
        {
            GameInstance.boostItemPrices.Add(new PricingObject(bItems[i], bItems[i + 1], bItems[i + 2], bItems[i + 3]));
        }
        
        int[] gItems = de.getArrayInt(StringKey.KEY_GAMEPRICING_ARRAY);  
        GameInstance.gamePrices = new System.Collections.ArrayList();
        for (int i = 0; i < gItems.Length; i += 4)
        {
            GameInstance.gamePrices.Add(new PricingObject(gItems[i],gItems[i+1], gItems[i+2], gItems[i+3]));
        }

        int[] promotions = de.getArrayInt(StringKey.KEY_IAP_PROMOTION);

        GameInstance.mainPlayerInfo.isNewDay = de.getBoolean(StringKey.KEY_IS_NEW_DAY); 
        // A newly registered user always counts as a new day, so a fresh DailyGift is created and
        // saved.
        if(isNewUser)
            GameInstance.mainPlayerInfo.isNewDay = true;
        if (GameInstance.mainPlayerInfo.isNewDay)
        {
            // The new DailyGift replaces the old one before the server's gift info is loaded
            // below, so the loaded data lands in the fresh object.
            GameInstance.dailyGift = new DailyGift();
            GameLoop.instance.SaveDailyGiftInfo();
        }
        if (de.containsKey(StringKey.KEY_DAILY_GIFT_INFO) && de.containsKey(StringKey.KEY_DAILY_GIFT_PRICING))
        {
            // Gift info is applied only when both the info and the pricing keys are present.
            GameInstance.dailyGift.LoadData(de.getBinary(StringKey.KEY_DAILY_GIFT_INFO), de.getArrayInt(StringKey.KEY_DAILY_GIFT_PRICING));
        }

        GameInstance.IAPPromotion = promotions;

        if(de.containsKey(StringKey.KEY_REWARD_CONNECT_FB))
            GameInstance.mainPlayerInfo.rewardConnetFB.LoadData( de.getBinary(StringKey.KEY_REWARD_CONNECT_FB));

		// currentGift7Day is set to -1 when the reply carries no 7-day status.
		if (de.containsKey (StringKey.KEY_7DAY_POPUP_STATUS)) {
                GameInstance.mainPlayerInfo.currentGift7Day = de.getInt (StringKey.KEY_7DAY_POPUP_STATUS);
		}
        else
        {
            GameInstance.mainPlayerInfo.currentGift7Day = -1;
        }

        // aircraftinfos keeps its previous value when the reply has no unlocked-aircraft list.
        if(de.containsKey(StringKey.KEY_RESP_UNLOCKED_AIRCRAFT)){
            int[] tmpArr = de.getArrayInt(StringKey.KEY_RESP_UNLOCKED_AIRCRAFT); 
            GameInstance.mainPlayerInfo.aircraftinfos = tmpArr;
        }

        GameInstance.bananaBoxPrice = de.getInt(StringKey.KEY_RESP_BANANA_BOX_COST);

        // The server time is anchored to the local Time.time at which this reply is handled, and
        // getServerTime depends on this pair.
        serverStartTime = de.getLong(StringKey.KEY_CLIENT_SERVER_TIME);
        localStartTime = (long)Time.time;

        // Connection is marked only after all the data above is loaded; GameLoop is then told
        // first and the menu second.
        isConnected = true;
        //Interceptor GameLoop
        GameLoop.instance.LogonSuccess();
        // Interceptor MenuMng
        if (MenuMng.Instance != null)
        {
            MenuMng.Instance.GameConnectServerSuccess();
        }
    }

    public void CreateRoleResponse(FBDecode de)
    {
        GameInstance.mainPlayerInfo.nickname = de.getString(StringKey.KEY_PLAYER_NAME);
        GameInstance.mainPlayerInfo.avatarId = de.getInt(StringKey.KEY_AVATAR_ID);
         
        // Interceptor MenuMng
        if (MenuMng.Instance != null)
        {
            MenuMng.Instance.GameCreateRoleSuccess();
        }
    }

    /// <summary>
    /// Stores the battle key and the gift count, tells the menu the battle may start, then reloads
    /// inbox, achievements, stamina and boost stock from the reply.
    /// </summary>
    public void EnterBattleResponse(FBDecode de)
    {
        GameInstance.mainPlayerInfo.privateKey = de.getLong(StringKey.KEY_PRIVATE_KEY);
        Utils.Log("Num of gift " + de.getInt(StringKey.KEY_NUMBER_OF_GIFT_BOX_IN_MAP));
        Enemy.numberOfGift = de.getInt(StringKey.KEY_NUMBER_OF_GIFT_BOX_IN_MAP);
        
        MenuMng.Instance.GameConnectBattleSuccess();   
        GameInstance.mainPlayerInfo.requestUpdateInfo = true; 

        GameInstance.inbox.LoadData(de.getBinary(StringKey.KEY_INBOX));
        
        GameInstance.mainPlayerInfo.achievements.LoadData(de.getBinary(StringKey.KEY_ACHIEVEMENTS_INFOS));

        GameInstance.mainPlayerInfo.staminar = de.getInt(StringKey.KEY_ENERGY);
        
        GameInstance.mainPlayerInfo.itemBoostStock.LoadData(de.getBinary(StringKey.KEY_RESP_BOOST_ITEM_STOCK));
        
        // While the active-item tutorial is pending, each boost item counter is lowered by one,
        // but not below zero. Example: counters 3 and 0 become 2 and 0.
        if(GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(Tutorial.T_ACTIVE_ITEM))
            for (int i=0; i< GameInstance.mainPlayerInfo.itemBoostStock.getItemBoost().Length; i++)
            {
                int oldcounter = GameInstance.mainPlayerInfo.itemBoostStock.getItemBoost()[i].getCounter();
                GameInstance.mainPlayerInfo.itemBoostStock.getItemBoost()[i].setCounter(Mathf.Max(0,oldcounter-1));
            }


        // Popups are shown only when the reply lists unlocked achievements, three ints per
        // achievement.
        if (de.containsKey(StringKey.KEY_RESP_ARR_UNLOCKED_ACHIEVEMENTS))
        {
            int[] arr_unlockedAchievements = de.getArrayInt(StringKey.KEY_RESP_ARR_UNLOCKED_ACHIEVEMENTS);
            UnlockAchievementPopup(arr_unlockedAchievements);
        }
        GameInstance.mainPlayerInfo.mission.SendUpdateMission();
    }

    /// <summary>
    /// The equipment data is a nested FBDecode message. If it cannot be decoded, only an error is
    /// logged and the rest of the reply is still applied.
    /// </summary>
    public void EndBattleResponse(FBDecode de)
    {
        FBDecode end_battle = new FBDecode();
        if (end_battle.decode(de.getBinary(StringKey.KEY_EQUIP_DATA)))
        {
            GameInstance.mainPlayerInfo.ReadInfo(end_battle);
        }
        else
            Utils.LogError("Data error!");

        GameInstance.inbox.LoadData(de.getBinary(StringKey.KEY_INBOX));

        GameInstance.mainPlayerInfo.LoadStock(de.getBinary(StringKey.KEY_STOCK_INFOS));

        // Newly known item ids are appended to newitemId rather than replacing earlier ones.
        if (de.containsKey(StringKey.KEY_NEW_ITEM_KNOWED))
        {
            int[] arr_newItemKnowed = de.getArrayInt(StringKey.KEY_NEW_ITEM_KNOWED);
            if (arr_newItemKnowed != null)
            {
                for (int i = 0; i < arr_newItemKnowed.Length; i++)
                {
                    GameInstance.mainPlayerInfo.newitemId.Add(arr_newItemKnowed[i]);
                }
            }

        }

        // Map info and the banana box price are updated together, and only when map info is
        // present.
        if (de.containsKey(StringKey.KEY_WORD_MAP_INFO))
        {
            GameInstance.worldMapInfo.LoadData(de.getBinary(StringKey.KEY_WORD_MAP_INFO));
            GameInstance.bananaBoxPrice = de.getInt(StringKey.KEY_RESP_BANANA_BOX_COST);
        }

        // newItem is reset to null when the reply has none, so the item from a previous battle is
        // not shown again.
        if (de.containsKey(StringKey.KEY_NEW_ITEM))
        {
            GameInstance.mainPlayerInfo.newItem = InventoryItem.CreateItem(de.getBinary(StringKey.KEY_NEW_ITEM));
            //Interceptors..
            Utils.Log("-----Have new item: " + GameInstance.mainPlayerInfo.newItem.m_name);

        }
        else
        {
            Utils.Log("End game there no new item");
            GameInstance.mainPlayerInfo.newItem = null;
        }
        GameInstance.mainPlayerInfo.itemBoostStock.LoadData(de.getBinary(StringKey.KEY_RESP_BOOST_ITEM_STOCK));
        // The power-up UI is refreshed with index -1 and the end screen is shown only while an
        // in-game manager exists.
        if (IGMMng.Instance != null)
            IGMMng.Instance.getPowerUpIndex().InitItemBoost(GameInstance.mainPlayerInfo.itemBoostStock, -1);
        bool isWin = de.getBoolean(StringKey.KEY_IS_WIN);
        if (IGMMng.Instance != null)
            IGMMng.Instance.ShowEndGameOnline(isWin);
        // A win while the first-map tutorial step is still pending advances the tutorial.
        if (isWin && GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(Tutorial.T_FINISHED_MAP01))
        {
            GameInstance.mainPlayerInfo.tutorial.DoTutorial(1009);
        }

        if (de.containsKey(StringKey.KEY_LEVEL_UP_REWARD))
            GameInstance.mainPlayerInfo.rewardLevelUp.LoadData(de.getBinary(StringKey.KEY_LEVEL_UP_REWARD));

        //update achievements here
        GameInstance.mainPlayerInfo.achievements.LoadData(de.getBinary(StringKey.KEY_ACHIEVEMENTS_INFOS));
        if (de.containsKey(StringKey.KEY_RESP_ARR_UNLOCKED_ACHIEVEMENTS))
        {
            int[] arr_unlockedAchievements = de.getArrayInt(StringKey.KEY_RESP_ARR_UNLOCKED_ACHIEVEMENTS);
            UnlockAchievementPopup(arr_unlockedAchievements);
        }

        //update Mission
        if (de.containsKey(StringKey.KEY_RESP_MISSION_STOCK))
        {
            // Mission data is loaded and checked for the mission id converted from the current map
            // id, and the status check also uses the current map difficulty.
            GameInstance.mainPlayerInfo.mission.LoadData(de.getBinary(StringKey.KEY_RESP_MISSION_STOCK), Mission.ConvertMapIDtoMissionID(GameLoop.instance.getMapId()), false);
            GameInstance.mainPlayerInfo.mission.CheckStatus(Mission.ConvertMapIDtoMissionID(GameLoop.instance.getMapId()), GameLoop.instance.getMapDifficulty(), Mission.SIDE.SERVER, 1);
        }

        // Called on every end-battle reply, whether or not mission data came back.
        GameInstance.mainPlayerInfo.mission.SendUpdateMission();
    }

    /// <summary>
    /// Reloads stock, equipment, bonuses and total power, flags the player info for refresh and
    /// updates the equip screen, then handles achievements.
    /// </summary>
    public void EquipItemResponse(FBDecode de)
    {
        GameInstance.mainPlayerInfo.LoadStock(de.getBinary(StringKey.KEY_STOCK_INFOS));
        GameInstance.mainPlayerInfo.LoadEquipmentStock(de.getBinary(104));
        GameInstance.mainPlayerInfo.LoadBonusInfos(de.getBinary(StringKey.KEY_BONUS));
        GameInstance.mainPlayerInfo.totalPower = de.getInt(StringKey.KEY_TOTAL_POWER);
        GameInstance.mainPlayerInfo.requestUpdateInfo = true;
        MenuMng.Instance.UpdateItemEquipResponse();

        //update achievements here
        GameInstance.mainPlayerInfo.achievements.LoadData(de.getBinary(StringKey.KEY_ACHIEVEMENTS_INFOS));
        if (de.containsKey(StringKey.KEY_RESP_ARR_UNLOCKED_ACHIEVEMENTS))
        {
            //inbox can be changed when unlocked achievements (with mail reward)
            GameInstance.inbox.LoadData(de.getBinary(StringKey.KEY_INBOX));

            //achievement popup notification
            int[] arr_unlockedAchievements = de.getArrayInt(StringKey.KEY_RESP_ARR_UNLOCKED_ACHIEVEMENTS);
            UnlockAchievementPopup(arr_unlockedAchievements);

        }
    }

    /// <summary>
    /// Performs the same reload as EquipItemResponse, without the achievement and inbox part.
    /// </summary>
    public void TakeOffItemResponse(FBDecode de)
    {
        GameInstance.mainPlayerInfo.LoadStock(de.getBinary(StringKey.KEY_STOCK_INFOS));
        GameInstance.mainPlayerInfo.LoadEquipmentStock(de.getBinary(104));
        GameInstance.mainPlayerInfo.LoadBonusInfos(de.getBinary(StringKey.KEY_BONUS));
        GameInstance.mainPlayerInfo.totalPower = de.getInt(StringKey.KEY_TOTAL_POWER);
        GameInstance.mainPlayerInfo.requestUpdateInfo = true;
        MenuMng.Instance.UpdateItemEquipResponse();
    }

    /// <summary>
    /// Materials arrive as a flat list of ints at consecutive keys starting at
    /// KEY_RESP_ARR_CONSTS_VALUES_START, two per material (id, quantity), and the length key counts
    /// ints. Example: a length of 6 gives three materials, read from START+0/1, START+2/3 and
    /// START+4/5.
    /// </summary>
    public void AskUpgradeItemInfoResponse(FBDecode de)
    {
        int arrayLength = de.getInt(StringKey.KEY_RESP_ARR_CONSTS_LENGTH);
        EnhanceMaterial[] enhanceMaterials = new EnhanceMaterial[arrayLength / 2];
        int j = 0;
        for (int i = 0; i < arrayLength; i += 2)
        {
            int crtKey = StringKey.KEY_RESP_ARR_CONSTS_VALUES_START + i;
            int item_id = de.getInt(crtKey);
            int item_quantity = de.getInt(crtKey + 1);
            enhanceMaterials[j] = new EnhanceMaterial(item_id, item_quantity);
            j++;
        }

        //capture ask upgrade item info response
        EnhanceInfo enhanceInfo = new EnhanceInfo();
        enhanceInfo.m_properties = new int[EnhanceInfo.MAX_ENHANCE_PROPERTIES];

        // Property i is read from key KEY_ENHANCE_PROPERTY_0 + i, across MAX_ENHANCE_PROPERTIES
        // consecutive keys.
        for (int i = 0; i < EnhanceInfo.MAX_ENHANCE_PROPERTIES; i++)
        {
            enhanceInfo.m_properties[i] = de.getInt(StringKey.KEY_ENHANCE_PROPERTY_0 + i);
        }

        MenuMng.Instance.UpdateAskItemUpgradeInfoResponse(enhanceMaterials, enhanceInfo);
    }

    /// <summary>
    /// A reply without item data is only logged; star and catAlive are still read and the rest
    /// proceeds.
    /// </summary>
    public void UpgradeItemResponse(FBDecode de)
    {
        Utils.Log("UpgradeItemResponse - begin");
        if (!de.containsKey(StringKey.KEY_ITEM_DATA))
        {
            Utils.LogError("Cannot get response item");
        }

        bool isUseStock = de.getBoolean(StringKey.KEY_USE_STOCK);
        GameInstance.mainPlayerInfo.star = de.getInt(StringKey.KEY_VAR_BABY);
        GameInstance.mainPlayerInfo.catAlive = de.getInt(StringKey.KEY_VAR_MOM);
        // When the upgrade used stock items, only the stock is reloaded; otherwise equipment,
        // bonuses and total power are reloaded.
        if (isUseStock)
        {
            GameInstance.mainPlayerInfo.LoadStock(de.getBinary(StringKey.KEY_STOCK_INFOS));
        }
        else
        {
            GameInstance.mainPlayerInfo.LoadEquipmentStock(de.getBinary(104));
            GameInstance.mainPlayerInfo.LoadBonusInfos(de.getBinary(StringKey.KEY_BONUS));
            GameInstance.mainPlayerInfo.totalPower = de.getInt(StringKey.KEY_TOTAL_POWER);
        }

        EnhanceMaterial[] enhanceMaterials = null;
        EnhanceInfo enhanceInfo = null;
        // The material and property lists use the same layout as in AskUpgradeItemInfoResponse;
        // without the length key, the menu receives nulls for both.
        if (de.containsKey(StringKey.KEY_RESP_ARR_CONSTS_LENGTH))
        {
            int arrayLength = de.getInt(StringKey.KEY_RESP_ARR_CONSTS_LENGTH);
            enhanceMaterials = new EnhanceMaterial[arrayLength / 2];
            int j = 0;
            for (int i = 0; i < arrayLength; i += 2)
            {
                int crtKey = StringKey.KEY_RESP_ARR_CONSTS_VALUES_START + i;
                int item_id = de.getInt(crtKey);
                int item_quantity = de.getInt(crtKey + 1);
                enhanceMaterials[j] = new EnhanceMaterial(item_id, item_quantity);
                j++;
            }

            //capture ask upgrade item info response
            enhanceInfo = new EnhanceInfo();
            enhanceInfo.m_properties = new int[EnhanceInfo.MAX_ENHANCE_PROPERTIES];

            for (int i = 0; i < EnhanceInfo.MAX_ENHANCE_PROPERTIES; i++)
            {
                enhanceInfo.m_properties[i] = de.getInt(StringKey.KEY_ENHANCE_PROPERTY_0 + i);
            }

            MenuMng.Instance.UpdateItemUpgradeResponse(isUseStock, enhanceMaterials, enhanceInfo);
        }
        else
        {
            MenuMng.Instance.UpdateItemUpgradeResponse(isUseStock, null, null);
        }



        //update achievements here
        GameInstance.mainPlayerInfo.achievements.LoadData(de.getBinary(StringKey.KEY_ACHIEVEMENTS_INFOS));
        if (de.containsKey(StringKey.KEY_RESP_ARR_UNLOCKED_ACHIEVEMENTS))
        {
            //inbox can be changed when unlocked achievements (with mail reward)
            GameInstance.inbox.LoadData(de.getBinary(StringKey.KEY_INBOX));

            //achievement popup notification
            int[] arr_unlockedAchievements = de.getArrayInt(StringKey.KEY_RESP_ARR_UNLOCKED_ACHIEVEMENTS);
            UnlockAchievementPopup(arr_unlockedAchievements);
        }



        // Mission progress for item upgrades is checked only when the reply carries mission data.
        if (de.containsKey(StringKey.KEY_RESP_MISSION_STOCK))
        {
            GameInstance.mainPlayerInfo.mission.LoadData(de.getBinary(StringKey.KEY_RESP_MISSION_STOCK), Mission.MISSION_UPGRADEITEM);
            GameInstance.mainPlayerInfo.mission.CheckStatus(Mission.MISSION_UPGRADEITEM, -1, Mission.SIDE.SERVER, 1);
        }
    }

    public bool getNewUser()
    {
        return isNewUser;
    }

    /// <summary>
    /// The star count is replaced by the server's value, not added to.
    /// </summary>
    public void SellingItemResponse(FBDecode de)
    {        
        int starReceived = de.getInt(StringKey.KEY_VAR_BABY);
        GameInstance.mainPlayerInfo.star = starReceived;
        GameInstance.mainPlayerInfo.LoadStock(de.getBinary(StringKey.KEY_STOCK_INFOS));
        MenuMng.Instance.UpdateItemSellResponse();
        if(de.containsKey(StringKey.KEY_RESP_MISSION_STOCK)){
            GameInstance.mainPlayerInfo.mission.LoadData(de.getBinary(StringKey.KEY_RESP_MISSION_STOCK), Mission.MISSION_SELLITEM);
            GameInstance.mainPlayerInfo.mission.CheckStatus(Mission.MISSION_SELLITEM, -1, Mission.SIDE.SERVER,1);
        }
    }

    /// <summary>
    /// The free-reborn counter is checked before the server's new value overwrites it, so the check
    /// uses the count from before this reborn.
    /// </summary>
    public void BattleRebornResponse(FBDecode de)
    {
        if (GameInstance.mainPlayerInfo.freeRebornCounter >= 1)
        {
            IGMMng.Instance.setCountRestoreLife(-1);
        }

        GameInstance.mainPlayerInfo.creditInfos.LoadData(de.getBinary(StringKey.KEY_CREDIT_INFO));
        GameInstance.mainPlayerInfo.freeRebornCounter = de.getInt(StringKey.KEY_NUM_OF_FREE_REBORN);
        if (IGMMng.Instance != null)
        {
            IGMMng.Instance.ExploredTimeReBorn();
        }
    }

    /// <summary>
    /// Invite rewards are rebuilt only when their length key is present, each one read from
    /// consecutive keys starting at KEY_RESP_INVITE_FB_FRIENDS_REWARDS_DATA_START.
    /// </summary>
    public void FriendFBResponse(FBDecode de)
    {
        Utils.Log("FriendFBResponse");
        if(de.containsKey(StringKey.KEY_RESP_INVITE_FB_FRIENDS_REWARDS_LENGTH)){
            int i = de.getInt(StringKey.KEY_RESP_INVITE_FB_FRIENDS_REWARDS_LENGTH);
            GameInstance.mainPlayerInfo.rewardInvite = new RewardLevelUp[i];
            Utils.Log("KEY_RESP_INVITE_FB_FRIENDS_REWARDS_LENGTH : " + i);
            for (int j = 0; j < i; j++)
            {
                GameInstance.mainPlayerInfo.rewardInvite[j] = new RewardLevelUp();
                GameInstance.mainPlayerInfo.rewardInvite[j].LoadData(de.getBinary(StringKey.KEY_RESP_INVITE_FB_FRIENDS_REWARDS_DATA_START + j));
            }
            MenuMng.Instance.updateGiftRanking();
        }

        GameInstance.mainPlayerInfo.friendsFBInviteTotal = de.getInt(StringKey.KEY_RESP_INVITE_FB_FRIENDS_COMPLETED);

        // Ranking entries are nested messages at consecutive keys starting at
        // KEY_RESP_TOP_FB_RANKING_DATA_START. An entry that fails to decode leaves its slot in
        // rankFBInfo null.
        int num = de.getInt(StringKey.KEY_RESP_TOP_FB_RANKING_LENGTH);
        
        if (num > 0)
        {
            FBDecode friendDe = null;
            GameInstance.mainPlayerInfo.rankFBInfo = new RankFBInfo[num];
            for (int i = 0; i < num; i++)
            {
                friendDe = new FBDecode();
                if (friendDe.decode(de.getBinary(StringKey.KEY_RESP_TOP_FB_RANKING_DATA_START + i)))
                {
                    GameInstance.mainPlayerInfo.rankFBInfo[i] = new RankFBInfo();
                    GameInstance.mainPlayerInfo.rankFBInfo[i].userId = friendDe.getString(StringKey.KEY_RESP_ONE_PLAYER_ID);

                    // The server marks the player's own entry with USER_ME. That entry shows the
                    // player's Facebook name when a non-empty one is known, otherwise the MY_SCORE
                    // text, and other entries get names looked up through FindUserFBInfo.
                    if (GameInstance.mainPlayerInfo.rankFBInfo[i].userId.CompareTo(StringKey.USER_ME) == 0)
                    {
                        if (GameInstance.mainPlayerInfo.myFBInfo != null && GameInstance.mainPlayerInfo.myFBInfo.userName.CompareTo(string.Empty) != 0)
                            GameInstance.mainPlayerInfo.rankFBInfo[i].userName = GameInstance.mainPlayerInfo.myFBInfo.userName;
                        else
                            GameInstance.mainPlayerInfo.rankFBInfo[i].userName = StringKey.MY_SCORE;
                    }
                    else
                    {
                        GameInstance.mainPlayerInfo.rankFBInfo[i].userName = GameInstance.mainPlayerInfo.FindUserFBInfo(GameInstance.mainPlayerInfo.rankFBInfo[i].userId);
                    }
                    
                    GameInstance.mainPlayerInfo.rankFBInfo[i].userScore = friendDe.getInt(StringKey.KEY_RESP_ONE_PLAYER_SCORE);
                    GameInstance.mainPlayerInfo.rankFBInfo[i].aircraftID = friendDe.getInt(StringKey.KEY_RESP_ONE_PLAYER_AIRCRAFT_MODEL);
                    GameInstance.mainPlayerInfo.rankFBInfo[i].donatedInfos = friendDe.getString(StringKey.KEY_RESP_ONE_PLAYER_THREE_ITEMS);
                    // Entries without ranking infos get defaults from InitRankingInfos.
                    if (friendDe.containsKey(StringKey.KEY_RESP_ONE_PLAYER_RANKING_INFOS))
                    {
                        GameInstance.mainPlayerInfo.rankFBInfo[i].rankingInfos = friendDe.getArrayInt(StringKey.KEY_RESP_ONE_PLAYER_RANKING_INFOS);
                    }
                    else
                    {
                        GameInstance.mainPlayerInfo.rankFBInfo[i].InitRankingInfos();
                    }
                    Utils.Log("Friend id: " + GameInstance.mainPlayerInfo.rankFBInfo[i].userId + "; Friend name: " + GameInstance.mainPlayerInfo.rankFBInfo[i].userName + "; Score: = " + GameInstance.mainPlayerInfo.rankFBInfo[i].userScore
                              + "; Aircraft id = " + GameInstance.mainPlayerInfo.rankFBInfo[i].aircraftID + "; Donated infos = " + GameInstance.mainPlayerInfo.rankFBInfo[i].donatedInfos);

                }
            }
            // The whole rankFBInfo array is passed to MyQuickSort with 0 and its length.
            GameInstance.mainPlayerInfo.MyQuickSort(GameInstance.mainPlayerInfo.rankFBInfo, 0, GameInstance.mainPlayerInfo.rankFBInfo.Length);
        }
        // Set even when the reply had no ranking entries, and reported by getIsGetFBRank.
        isGetFBRank = true;
    }

    public void AskSellingItemInfoResponse(FBDecode de)
    {
        int type = de.getInt(StringKey.KEY_SELL_INFO_TYPE);

        MenuMng.Instance.SellingItemPopup(type);
    }
    
    public void OpenInboxResponse(FBDecode de)
    {
    }

    /// <summary>
    /// Uses the same nested equipment data as the end-battle reply. Here a decode failure skips
    /// ReadInfo without logging, and the credit, stock, inbox and reward updates still run.
    /// </summary>
    public void GetInboxItemsResponse(FBDecode de)
    {
        FBDecode des = new FBDecode();
        if (des.decode(de.getBinary(StringKey.KEY_EQUIP_DATA)))
        {
            GameInstance.mainPlayerInfo.ReadInfo(des);
        }

        GameInstance.mainPlayerInfo.creditInfos.LoadData(de.getBinary(StringKey.KEY_CREDIT_INFO));

        GameInstance.mainPlayerInfo.LoadStock(de.getBinary(StringKey.KEY_STOCK_INFOS));

        GameInstance.inbox.LoadData(de.getBinary(StringKey.KEY_INBOX));

        if (de.containsKey(StringKey.KEY_LEVEL_UP_REWARD))
            GameInstance.mainPlayerInfo.rewardLevelUp.LoadData(de.getBinary(StringKey.KEY_LEVEL_UP_REWARD));

        if (de.containsKey(StringKey.KEY_NEW_ITEM_KNOWED))
        {
            int[] arr_newItemKnowed = de.getArrayInt(StringKey.KEY_NEW_ITEM_KNOWED);
            if (arr_newItemKnowed != null)
            {
                for (int i = 0; i < arr_newItemKnowed.Length; i++)
                {
                    GameInstance.mainPlayerInfo.newitemId.Add(arr_newItemKnowed[i]);
                }
            }

        }

        MenuMng.Instance.GetMailBoxItemResponse();

        //update achievements here
        GameInstance.mainPlayerInfo.achievements.LoadData(de.getBinary(StringKey.KEY_ACHIEVEMENTS_INFOS));
        if (de.containsKey(StringKey.KEY_RESP_ARR_UNLOCKED_ACHIEVEMENTS))
        {
            int[] arr_unlockedAchievements = de.getArrayInt(StringKey.KEY_RESP_ARR_UNLOCKED_ACHIEVEMENTS);
            UnlockAchievementPopup(arr_unlockedAchievements);
        }
    }

    /// <summary>
    /// Works like FriendFBResponse but fills localRankFBInfo with id, name and score only, and
    /// tells the menu afterwards.
    /// </summary>
    public void Top5FBRankResponse(FBDecode de)
    {
        int num = de.getInt(StringKey.KEY_RESP_TOP_FB_RANKING_LENGTH);

        if (num > 0)
        {
            FBDecode friendDe = null;
            GameInstance.mainPlayerInfo.localRankFBInfo = new RankFBInfo[num];
            for (int i = 0; i < num; i++)
            {
                friendDe = new FBDecode();
                if (friendDe.decode(de.getBinary(StringKey.KEY_RESP_TOP_FB_RANKING_DATA_START + i)))
                {
                    GameInstance.mainPlayerInfo.localRankFBInfo[i] = new RankFBInfo();
                    GameInstance.mainPlayerInfo.localRankFBInfo[i].userId = friendDe.getString(StringKey.KEY_RESP_ONE_PLAYER_ID);

                    if (GameInstance.mainPlayerInfo.localRankFBInfo[i].userId.CompareTo(StringKey.USER_ME) == 0)
                    {
                        if (GameInstance.mainPlayerInfo.myFBInfo !=null && GameInstance.mainPlayerInfo.myFBInfo.userName.CompareTo(string.Empty) != 0)
                            GameInstance.mainPlayerInfo.localRankFBInfo[i].userName = GameInstance.mainPlayerInfo.myFBInfo.userName;
                        else
                            GameInstance.mainPlayerInfo.localRankFBInfo[i].userName = StringKey.MY_SCORE;                        
                    }
                    else
                    {
                        GameInstance.mainPlayerInfo.localRankFBInfo[i].userName = GameInstance.mainPlayerInfo.FindUserFBInfo(GameInstance.mainPlayerInfo.localRankFBInfo[i].userId);
                    }

                    GameInstance.mainPlayerInfo.localRankFBInfo[i].userScore = friendDe.getInt(StringKey.KEY_RESP_ONE_PLAYER_SCORE);
                    Utils.Log("Friend id: " + GameInstance.mainPlayerInfo.localRankFBInfo[i].userId + "; Friend name: " + GameInstance.mainPlayerInfo.localRankFBInfo[i].userName + "; Score: = " + GameInstance.mainPlayerInfo.localRankFBInfo[i].userScore);
                }
            }
        }

        // At most the first five entries are passed to the sort: 8 entries give 5, and 3 entries
        // give 3.
        int localRankLength = GameInstance.mainPlayerInfo.localRankFBInfo.Length < 5 ? GameInstance.mainPlayerInfo.localRankFBInfo.Length : 5;
        
        GameInstance.mainPlayerInfo.MyQuickSort(GameInstance.mainPlayerInfo.localRankFBInfo, 0, localRankLength);

        MenuMng.Instance.UpdateTopLocalRank();
        
    }
    

    /// <summary>
    /// Only the first new item, at KEY_RESP_ARR_NEW_ITEM_START, is created; the new-item length is
    /// only logged.
    /// </summary>
    public void GachaItemResponse(FBDecode de)
    {
        Utils.Log("-----------------------GachaItemResponse");

        int starReceived = de.getInt(StringKey.KEY_VAR_BABY);
        Utils.Log("-----------------------star: "+starReceived);
        GameInstance.mainPlayerInfo.creditInfos.LoadData(de.getBinary(StringKey.KEY_CREDIT_INFO));

            GameInstance.mainPlayerInfo.LoadStock(de.getBinary(StringKey.KEY_STOCK_INFOS));
            GameInstance.inbox.LoadData(de.getBinary(StringKey.KEY_INBOX));
            int lenNewItemID = de.getInt(StringKey.KEY_RESP_ARR_NEW_ITEM_LENGTH);
            Utils.Log("-----------------------length: "+ lenNewItemID);
            GameInstance.mainPlayerInfo.newItem = InventoryItem.CreateItem(de.getBinary(StringKey.KEY_RESP_ARR_NEW_ITEM_START));
                      
            if (de.containsKey(StringKey.KEY_NEW_ITEM_KNOWED))
            {
                int[] arr_newItemKnowed = de.getArrayInt(StringKey.KEY_NEW_ITEM_KNOWED);
                if (arr_newItemKnowed != null)
                {
                    for (int i = 0; i < arr_newItemKnowed.Length; i++)
                    {
                        GameInstance.mainPlayerInfo.newitemId.Add(arr_newItemKnowed[i]);
                    }
                }

            }

            // star is set from the value read at the start, after stock, inbox and new items are
            // applied.
            GameInstance.mainPlayerInfo.star = starReceived;

            //update achievements here
            GameInstance.mainPlayerInfo.achievements.LoadData(de.getBinary(StringKey.KEY_ACHIEVEMENTS_INFOS));
            if (de.containsKey(StringKey.KEY_RESP_ARR_UNLOCKED_ACHIEVEMENTS))
            {
                int[] arr_unlockedAchievements = de.getArrayInt(StringKey.KEY_RESP_ARR_UNLOCKED_ACHIEVEMENTS);
                UnlockAchievementPopup(arr_unlockedAchievements);
            }
            if (de.containsKey(StringKey.KEY_RESP_MISSION_STOCK))
            {
                GameInstance.mainPlayerInfo.mission.LoadData(de.getBinary(StringKey.KEY_RESP_MISSION_STOCK), Mission.MISSION_GACHA);
                GameInstance.mainPlayerInfo.mission.CheckStatus(Mission.MISSION_GACHA, -1, Mission.SIDE.SERVER, 1);
            }

            // The drop item id and the reloaded item pack are taken last, and the menu is told
            // with that item id.
            int itemID = de.getInt(StringKey.KEY_RESP_ARR_DROP_LUCKY_BOX_ITEM_ID);

            GameInstance.ReloadedItemPack = de.getBinary(StringKey.KEY_RESP_RELOAD_ITEM_PACK);
            if (MenuMng.Instance != null)
            {
                MenuMng.Instance.GachaItemResponse(itemID);
            }
    }

    public void BuyFullStaminaResponse(FBDecode de)
    {
        Utils.Log("-----------------------BuyFullStaminaResponse");
        GameInstance.mainPlayerInfo.creditInfos.LoadData(de.getBinary(StringKey.KEY_CREDIT_INFO));
        GameInstance.mainPlayerInfo.staminar = de.getInt(StringKey.KEY_ENERGY);        

        if (MenuMng.Instance != null)        
        {
            MenuMng.Instance.BuyFullStaminaResponse();
        }
    }

    /// <summary>
    /// boostIndex stays -1 when the reply names no boost type, and it is passed to the in-game
    /// manager together with the new stock.
    /// </summary>
    public void BuyBoostItemResponse(FBDecode de)
    {
        GameInstance.mainPlayerInfo.creditInfos.LoadData(de.getBinary(StringKey.KEY_CREDIT_INFO));

        int starReceived = de.getInt(StringKey.KEY_VAR_BABY);
        GameInstance.mainPlayerInfo.star = starReceived;

        int boostIndex = -1;
        if (de.containsKey(StringKey.KEY_RESP_BOOST_ITEM_TYPE))
            boostIndex = de.getInt(StringKey.KEY_RESP_BOOST_ITEM_TYPE);

        GameInstance.mainPlayerInfo.itemBoostStock.LoadData(de.getBinary(StringKey.KEY_RESP_BOOST_ITEM_STOCK));

        if (IGMMng.Instance != null)
        {
            IGMMng.Instance.BuyBoostItemResponse(GameInstance.mainPlayerInfo.itemBoostStock, boostIndex);
        }
    }

    public void UseBoostItemResponse(FBDecode de)
    {
    }

    /// <summary>
    /// Everything except the achievement reload depends on the reply carrying KEY_RESP_INBOX, while
    /// the inbox itself is loaded from KEY_INBOX.
    /// </summary>
    public void UpdateAchievementsResponse(FBDecode de)
    {
        GameInstance.mainPlayerInfo.achievements.LoadData(de.getBinary(StringKey.KEY_ACHIEVEMENTS_INFOS));
        if (de.containsKey(StringKey.KEY_RESP_INBOX))
        {
            //1. achievement UI notification
            int[] arr_unlockedAchievements = de.getArrayInt(StringKey.KEY_RESP_ARR_UNLOCKED_ACHIEVEMENTS);
            UnlockAchievementPopup(arr_unlockedAchievements);

            //2. inbox array of item id change when any achievement updated
            GameInstance.inbox.LoadData(de.getBinary(StringKey.KEY_INBOX));

            //3. reset counter of unlocked achievements
            if (arr_unlockedAchievements.Length > 0)
            {
                // Unlocked achievements come as triplets, so only every third int, the achievement
                // id, is checked. Example: [DEFEAT_TARGETS, a, r, FIRE_TURRETS, a2, r2] resets the
                // green-plane and turret counters, and other ids leave the counters alone.
                for (int i = 0; i < arr_unlockedAchievements.Length; i = i + 3)
                {
                    switch (arr_unlockedAchievements[i])
                    {
                        case Achievement.DEFEAT_TARGETS:
                            GameInstance.achiTracking.battleVar_greenPlanesTakedownCounter = 0;
                            break;
                        case Achievement.FIRE_TURRETS:
                            GameInstance.achiTracking.battleVar_turretTakedownCounter = 0;
                            break;
                        case Achievement._USING_ELECTRIC_BOMB:
                            GameInstance.achiTracking.battleVar_activeElectricCounter = 0;
                            break;
                        case Achievement._USING_NUCLEAR_BOMB:
                            GameInstance.achiTracking.battleVar_activeNuclearCounter = 0;
                            break;
                        case Achievement._USING_BOMB_AS_ROWS:
                            GameInstance.achiTracking.battleVar_activeRainOfFireCounter = 0;
                            break;
                        case Achievement._USING_LASER_B2:
                            GameInstance.achiTracking.battleVar_criticalCounter = 0;
                            break;
                        case Achievement.EARTHWORMS_KILLED:
                            GameInstance.achiTracking.battleVar_earthWormKilledCounter = 0;
                            break;
                        case Achievement._FINISH_MAP_NO_DIE:
                            GameInstance.achiTracking.battleVar_starCollected = 0;
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Reads triplets of achievement id, award id and result, and each triplet becomes one popup.
    /// Example: 6 ints give two popups. A popup goes to the in-game manager while a game is
    /// playing, and to the main menu otherwise.
    /// </summary>
    public void UnlockAchievementPopup(int[] achievementparam)
    {
        for (int i = 0; i < achievementparam.Length; i += 3)
        {
            Achievement unlockedAchi = Achievement.Create(/*id_achievement*/achievementparam[i],
                /*id_award*/achievementparam[i + 1], /*result*/achievementparam[i + 2]);
            if (MenuMng.Instance.getState() == MenuDef.MENUSTATE.ON_GAME_PLAYING)
            {
                IGMMng.Instance.UnlockAchievement(unlockedAchi);
            }
            else
            {
                MenuMng.Instance.UnlockAchievement(unlockedAchi);
            }
        }

    }
    /// <summary>
    /// One decoder is reused with Clear between entries, and entries that fail to decode are
    /// skipped. The result replaces AchievementRewardDatas even when no awards came.
    /// </summary>
    public void GetAchievementsInfosConst(FBDecode de)
    {
        AchievementConsts achiConsts = new AchievementConsts();
        int awardLength = de.getInt(StringKey.KEY_AWARDS_LENGTH);
        if (awardLength > 0)
        {
            FBDecode friendDe = new FBDecode();
            RewardLevelUp tmpReward = null;
            for (int i = 0; i < awardLength; i++)
            {
                friendDe.Clear();
                if (friendDe.decode(de.getBinary(StringKey.KEY_AWARDS_DATA_START + i)))
                {
                    int idAchi = friendDe.getInt(StringKey.KEY_ID_ACHIEVEMENT);
                    int idAward = friendDe.getInt(StringKey.KEY_AWARD_ID);
                    tmpReward = new RewardLevelUp();
                    tmpReward.LoadData(friendDe.getBinary(StringKey.KEY_AWARDS_REWARD));
                    achiConsts.AddRewards(idAchi, idAward, tmpReward);
                }
            }
        }
        GameInstance.AchievementRewardDatas = achiConsts;
        MenuMng.Instance.GetAchievementRewardsResponse();
    }

    /// <summary>
    /// A verified purchase is reported to the payment callback with the stored product id and
    /// signature; without a callback, only the log line runs.
    /// </summary>
    public void PaymentTransactionVerifyResponse(FBDecode de)
    {
        Utils.Log("Verify response!");
       if (GameInstance.transactionPayment.paymentCallback != null)
       {
           Utils.Log("Call callback to finish transaction!");
            GameInstance.transactionPayment.paymentCallback.onPurchaseSucceeded(GameInstance.transactionPayment.productId, GameInstance.transactionPayment.signature);
       }
        

    }

    /// <summary>
    /// Refreshes the credits and both money displays after the purchase completes.
    /// </summary>
    public void PaymentTransactionCompleteResponse(FBDecode de)
    {
        GameInstance.mainPlayerInfo.creditInfos.LoadData(de.getBinary(StringKey.KEY_CREDIT_INFO));
        MenuMng.Instance.UpdateTextUserInfo();
        MenuMng.Instance.SetTextPurchaseBar();
    }

    /// <summary>
    /// Nothing is applied when the server reports no tutorial. Otherwise the tutorial object is
    /// created on first use and re-read on later replies.
    /// </summary>
    public void GetCompleteTutorial(FBDecode de)
    {
        bool isComplete = de.getBoolean(StringKey.KEY_RESP_HAS_TUTORIAl);
        if (isComplete)
        {
            if (GameInstance.mainPlayerInfo.tutorial == null)
                GameInstance.mainPlayerInfo.tutorial = new Tutorial(de.getBinary(StringKey.KEY_TUTORIAL_PROGRESS));
            else
                GameInstance.mainPlayerInfo.tutorial.Read(de.getBinary(StringKey.KEY_TUTORIAL_PROGRESS), true);
        
            //inbox register
            if (de.containsKey(StringKey.KEY_RESP_INBOX))
            {
                GameInstance.inbox.LoadData(de.getBinary(StringKey.KEY_INBOX));
            }

            // Daily gift pricing is loaded here without gift info, passing null for the info.
            if (de.containsKey(StringKey.KEY_DAILY_GIFT_PRICING))
                GameInstance.dailyGift.LoadData(null, de.getArrayInt(StringKey.KEY_DAILY_GIFT_PRICING));

            // A non-negative basic tutorial id activates every mission.
            if (GameInstance.mainPlayerInfo.tutorial._basicTutorialId >= 0)// Force unlock missions
            {
                for (int i = 0; i < GameInstance.mainPlayerInfo.mission.missions.Length; i++)
                {
                    GameInstance.mainPlayerInfo.mission.missions[i].setActive();
                }
            }
        }
    }

    public void CheatCreditResponse(FBDecode de)
    {
        GameInstance.mainPlayerInfo.star = de.getInt(StringKey.KEY_VAR_BABY);
        MenuMng.Instance.UpdateTextUserInfo();
        MenuMng.Instance.SetTextPurchaseBar();
    }

    public void FinishFacebookSharingResponse(FBDecode de)
    {
        //1. number of facebook share
        GameInstance.mainPlayerInfo.facebookSharedCounter = de.getInt(StringKey.KEY_RESP_FB_FEED_COMPLETED);

        //2. update inbox
        GameInstance.inbox.LoadData(de.getBinary(StringKey.KEY_INBOX));
    }

    /// <summary>
    /// The menu is told first, and the account type is switched to Facebook in both outcomes. A
    /// conflict resets the game and skips the inbox update.
    /// </summary>
    public void RegisterFacebookSuccess(FBDecode de)
    {
        MenuMng.Instance.DoFBRegistSuccessIngame();
        

        bool isConflict = de.getBoolean(StringKey.KEY_RESP_SOCIAL_IS_CONFLICT);
        GameInstance.mainPlayerInfo.accountType = StringKey.KEY_ACC_TYPE_FB;//convert local account to facebook account
        if (isConflict)
        {
            LoadScene.Instance.resetGame();
        }
        else
        {
            //update mail box
            if (de.containsKey(StringKey.KEY_RESP_INBOX))
            {
                GameInstance.inbox.LoadData(de.getBinary(StringKey.KEY_INBOX));
            }
        }

    }

    
    public void BuyStarResponse(FBDecode de)
    {
        GameInstance.mainPlayerInfo.creditInfos.LoadData(de.getBinary(StringKey.KEY_CREDIT_INFO));
        GameInstance.mainPlayerInfo.star = de.getInt(StringKey.KEY_VAR_BABY);
        MenuMng.Instance.UpdateTextUserInfo();
        MenuMng.Instance.SetTextPurchaseBar();
    }

    /// <summary>
    /// Inbox, credits and stars are always refreshed, but the daily gift screen is updated only
    /// when both gift info and pricing arrive.
    /// </summary>
    public void BuyDailyGiftResponse(FBDecode de)
    {
        GameInstance.inbox.LoadData(de.getBinary(StringKey.KEY_INBOX));

        GameInstance.mainPlayerInfo.creditInfos.LoadData(de.getBinary(StringKey.KEY_CREDIT_INFO));

        GameInstance.mainPlayerInfo.star = de.getInt(StringKey.KEY_VAR_BABY);
        MenuMng.Instance.UpdateTextUserInfo();
        MenuMng.Instance.SetTextPurchaseBar();

        if(de.containsKey(StringKey.KEY_DAILY_GIFT_INFO) && de.containsKey(StringKey.KEY_DAILY_GIFT_PRICING))
        {
            GameInstance.dailyGift.LoadData(de.getBinary(StringKey.KEY_DAILY_GIFT_INFO), de.getArrayInt(StringKey.KEY_DAILY_GIFT_PRICING));
            MenuMng.Instance.BuyDailyGiftResponse();
        }
    }

    /// <summary>
    /// The stamina UI refresh reuses the menu's BuyFullStaminaResponse.
    /// </summary>
    public void CompleteWatchVideoAdsResponse(FBDecode de)
    {
        int rewardStaminas = de.getInt(StringKey.KEY_WATCH_AD_STAMINA);

        GameInstance.mainPlayerInfo.staminar = de.getInt(StringKey.KEY_ENERGY);

        if (MenuMng.Instance != null)
        {
            MenuMng.Instance.BuyFullStaminaResponse();
        }
    }

    public void ChooseAircraftSkinFreeResponse(FBDecode de)
    {
        GameInstance.mainPlayerInfo.baseHp = de.getInt(StringKey.KEY_BASE_HP);
        // Integer division drops the remainder: a value of 250 gives 2, and 99 gives 0.
        GameInstance.mainPlayerInfo.baseFirerate = de.getInt(StringKey.KEY_BASE_FIRE_RATE) / 100;
        GameInstance.mainPlayerInfo.baseFiredamage = de.getInt(StringKey.KEY_BASE_FIRE_DAMAGE);
        GameInstance.mainPlayerInfo.avatarId = de.getInt(StringKey.KEY_AVATAR_ID);

        GameInstance.mainPlayerInfo.chooseAvatar = true;

        AnalyticsScript.Instance.LogScreen("[MM] Complete send cmd choose aircraft");


        if (MenuMng.Instance != null)
        {
            MenuMng.Instance.ChooseAircraftSkinFreeResponse();
        }        
    }

    /// <summary>
    /// Activates the first mission matching both id and difficulty. With no match nothing changes,
    /// and the menu is told in both cases.
    /// </summary>
    public void StartMissionResponse(FBDecode de)
    {
        int idMission = de.getInt(StringKey.KEY_CMD_START_MISSION_ID);
        int diff = de.getInt(StringKey.KEY_CMD_START_MISSION_DIFFICULT);

        for (int i = 0; i < GameInstance.mainPlayerInfo.mission.missions.Length; i++)
        {
            MissionObj tmp = GameInstance.mainPlayerInfo.mission.missions[i];
            if (tmp.getId() == idMission && tmp.getDifficulty() == diff)
            {
                GameInstance.mainPlayerInfo.mission.missions[i].setActive();
                break;
            }
        }

        MenuMng.Instance.StartMissionResponse();
    }

    /// <summary>
    /// Resets the delta count of the first mission matching both id and difficulty; the menu is not
    /// told.
    /// </summary>
    public void UpdateMissionResponse(FBDecode de)
    {
        int idMission = de.getInt(StringKey.KEY_CMD_UPDATE_MISSION_ID);
        int diff = de.getInt(StringKey.KEY_CMD_UPDATE_MISSION_DIFF);

        for (int i = 0; i < GameInstance.mainPlayerInfo.mission.missions.Length; i++)
        {
            MissionObj tmp = GameInstance.mainPlayerInfo.mission.missions[i];
            if (tmp.getId() == idMission && tmp.getDifficulty() == diff)
            {
                GameInstance.mainPlayerInfo.mission.missions[i].resetDeltaCount();
                break;
            }
        }
    }

    public void CompleteMissionResponse(FBDecode de)
    {
        int idMission = de.getInt(StringKey.KEY_CMD_COMPLETE_MISSION_ID);
        int diff = de.getInt(StringKey.KEY_CMD_COMPLETE_MISSION_DIFF);

        MenuMng.Instance.PreCompleteMissionResponse(idMission, diff);// must be called first

        if (de.containsKey(StringKey.KEY_EQUIP_DATA))
        {
            FBDecode des = new FBDecode();
            if (des.decode(de.getBinary(StringKey.KEY_EQUIP_DATA)))
            {
                // The old mission object is dropped right before ReadInfo applies the nested data;
                // if decoding fails, it is kept.
                GameInstance.mainPlayerInfo.mission = null;
                GameInstance.mainPlayerInfo.ReadInfo(des);
            }
        }

        GameInstance.mainPlayerInfo.creditInfos.LoadData(de.getBinary(StringKey.KEY_CREDIT_INFO));
        // The inbox is reloaded only when KEY_RESP_INBOX is present, but the data is read from
        // KEY_INBOX.
        if (de.containsKey(StringKey.KEY_RESP_INBOX))
        {
            GameInstance.inbox.LoadData(de.getBinary(StringKey.KEY_INBOX));
        }

        if (de.containsKey(StringKey.KEY_STOCK_INFOS))
        {
            GameInstance.mainPlayerInfo.LoadStock(de.getBinary(StringKey.KEY_STOCK_INFOS));
        }

        if (de.containsKey(StringKey.KEY_LEVEL_UP_REWARD))
            GameInstance.mainPlayerInfo.rewardLevelUp.LoadData(de.getBinary(StringKey.KEY_LEVEL_UP_REWARD));



    }

    /// <summary>
    /// Reloads the inbox from the reply and shows a confirmation dialog.
    /// </summary>
    public void SendStaminaResponse(FBDecode de)
    {
        int sender_id = de.getInt(StringKey.KEY_SENDER_ID);
        GameInstance.inbox.LoadData(de.getBinary(StringKey.KEY_INBOX));
        string txt_mess_SendStamina = TextResource.Instance.GetText(219);
        string txt_mess_SendStamina1 = TextResource.Instance.GetText(220);
        MenuMng.Instance.ShowMess(TextMessageDialog.TYPE_BUTTON_OK, txt_mess_SendStamina1,-1);
    }

    /// <summary>
    /// The friend's info object is created once and reused for later requests, with each reply
    /// overwriting equipment, power and level.
    /// </summary>
    public void SendRequestFriendInfosResponse(FBDecode de)
    {
        if (GameInstance.currFriendInfo == null)
            GameInstance.currFriendInfo = new PlayerInfo();
        GameInstance.currFriendInfo.LoadEquipmentStock(de.getBinary(626));

        GameInstance.currFriendInfo.totalPower = de.getInt(627);
        GameInstance.currFriendInfo.level = de.getInt(StringKey.KEY_VAR_SCORE);
        
        MenuMng.Instance.FriendInfosResponse();
    }

    public void SendSubmitSurveyResponse(FBDecode de)
    {
        GameInstance.mainPlayerInfo.surveyId = de.getInt(StringKey.KEY_SURVEY_ID);
        GameInstance.inbox.LoadData(de.getBinary(StringKey.KEY_INBOX));
        MenuMng.Instance.SetSurveyButton();
    }

    /// <summary>
    /// Mission data here is loaded with -1 as the mission id and false, and the money displays are
    /// refreshed afterwards.
    /// </summary>
    public void SendAutoCompleteMissionResponse(FBDecode de)
    {
        int idMission = de.getInt(StringKey.KEY_CMD_COMPLETE_MISSION_ID);
        int diff = de.getInt(StringKey.KEY_CMD_COMPLETE_MISSION_DIFF);
        GameInstance.inbox.LoadData(de.getBinary(StringKey.KEY_INBOX));
        GameInstance.mainPlayerInfo.creditInfos.LoadData(de.getBinary(StringKey.KEY_CREDIT_INFO));
        MenuMng.Instance.PreCompleteMissionResponse(idMission, diff);
        
        if (de.containsKey(StringKey.KEY_RESP_MISSION_STOCK))
        {
            GameInstance.mainPlayerInfo.mission.LoadData(de.getBinary(StringKey.KEY_RESP_MISSION_STOCK), -1, false);
        }
        MenuMng.Instance.UpdateTextUserInfo();
        MenuMng.Instance.SetTextPurchaseBar();
    }

    public void SendUnlockMapByStarResponse(FBDecode de)
    {
        GameInstance.worldMapInfo.LoadData(de.getBinary(StringKey.KEY_WORD_MAP_INFO));
        MenuMng.Instance.UpdateUnlockMapDiff();
    }
    /// <summary>
    /// The package manager is created on first use and then decoded again from each reply.
    /// </summary>
    public void SendAskCurrentShopPackageResponse(FBDecode de)
    {
        if (GameInstance.ItemPacksMng == null)
        {
            GameInstance.ItemPacksMng = new ItemPackManager();
        }
        GameInstance.ItemPacksMng.Decode(de.getBinary(StringKey.KEY_CUR_SHOP_PACKAGE));
        MenuMng.Instance.GetShopItemPackageResponse();

    }

    /// <summary>
    /// Refreshes the inbox and the invite status, then tells the menu.
    /// </summary>
    public void SendCmdGetRewardsInviteFriendsResponse(FBDecode de)
    {
        GameInstance.inbox.LoadData(de.getBinary(StringKey.KEY_INBOX));
        GameInstance.mainPlayerInfo.inviteFriendsFlag = de.getInt(StringKey.KEY_INVITE_STATUS);
        MenuMng.Instance.UpdateAppRequestItem();
    }
	
    #endregion
    #region Error
    /// <summary>
    /// Returns the in-game menu while a game is playing or when no main menu manager exists, and
    /// the main menu otherwise.
    /// </summary>
    public MenuDef.MENU GetMenu()
    {
        if (MenuMng.Instance != null)
        {
            if (MenuMng.Instance.getState() == MenuDef.MENUSTATE.ON_GAME_PLAYING)
            {
                return MenuDef.MENU.IGM;
            }
            else
            {
                return MenuDef.MENU.MAINMN;
            }

        }
        return MenuDef.MENU.IGM;

    }
    /// <summary>
    /// Picks the main-menu or in-game error handler from GetMenu.
    /// </summary>
    public void HandleError(int reasonID)
    {
        MenuDef.MENU crtMenu = GetMenu();
        switch (crtMenu)
        {
            case MenuDef.MENU.NONE:
                Utils.CLog("ERROR NON MENU");
                break;
            case MenuDef.MENU.MAINMN:
                HandleErrorMM(reasonID);
                break;

            case MenuDef.MENU.IGM:
                HandleErrorIGM(reasonID);
                break;

            default:
                break;
        }
    }
    /// <summary>
    /// Known reasons show a dialog, and every reason, known or not, ends with
    /// HandleErrorFromServer.
    /// </summary>
    public void HandleErrorMM(int reasonID)
    {
        switch (reasonID)
        {
            case ServerErrorCode.INSUFFICENT_MATERIALS:
                {
                    string txt_NotEnoughMaterials = TextResource.Instance.GetText(200);
                    MenuMng.Instance.ShowMess(TextMessageDialog.TYPE_BUTTON_OK, txt_NotEnoughMaterials);
                } break;
            case ServerErrorCode.HANDLE_IS_NULL:
                {
                    string txt_NotOwnItem = TextResource.Instance.GetText(201);
                    MenuMng.Instance.ShowMess(TextMessageDialog.TYPE_BUTTON_OK, txt_NotOwnItem);
                } break;
            case ServerErrorCode.NEW_VERSION:
                {
                    string txt_NotEnoughBaby = TextResource.Instance.GetText(202);
                    MenuMng.Instance.ShowMess(TextMessageDialog.TYPE_BUTTON_OK, txt_NotEnoughBaby, 7);
                } break;
            default:
                break;
        }
        MenuMng.Instance.HandleErrorFromServer();
    }
    /// <summary>
    /// Shows the same messages in game, with no follow-up call afterwards.
    /// </summary>
    public void HandleErrorIGM(int reasonID)
    {
        switch (reasonID)
        {
            case ServerErrorCode.INSUFFICENT_MATERIALS:
                {
                    string txt_NotEnoughMaterials = TextResource.Instance.GetText(200);
                    IGMMng.Instance.ShowMess(TextMessageDialog.TYPE_BUTTON_OK, txt_NotEnoughMaterials);
                } break;
            case ServerErrorCode.HANDLE_IS_NULL:
                {
                    string txt_NotOwnItem = TextResource.Instance.GetText(201);
                    IGMMng.Instance.ShowMess(TextMessageDialog.TYPE_BUTTON_OK, txt_NotOwnItem);
                } break;
            case ServerErrorCode.NEW_VERSION:
                {
                    string txt_NotEnoughBaby = TextResource.Instance.GetText(202);
                    IGMMng.Instance.ShowMess(TextMessageDialog.TYPE_BUTTON_OK, txt_NotEnoughBaby);
                } break;
            default:
                break;
        }
    }
    #endregion


    /// <summary>
    /// Outcome stored in _Result. SUCCESSFUL and FAILED are assigned by the request callback and
    /// the retry logic.
    /// </summary>
    public enum ResponseResult
    {
        SUCCESSFUL,
        FAILED,
        UNKNOWN
    }

    /// <summary>
    /// Cause of a final failure: a transport failure with retries used up, or a failed payment
    /// request with a callback registered.
    /// </summary>
    public enum FaileReason
    {
        LOSTCONNECTION,
        TRANSACTIONCANCEL
    }




}
