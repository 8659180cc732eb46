/*
 * Runs the game's scripted tutorials. There is one basic tutorial at a time, named by
 * _basicTutorialId and walked through numbered steps, and there are trigger tutorials whose steps
 * are kept per trigger id in _advanceTutorialStep. Read fills this state from an encoded buffer,
 * and NeedToDoTutorial and NeedToDoTrigger decide whether a sequence should run. DoTutorial and
 * DoTrigger record the new step and do its UI work through TutorialController, Conversation and
 * HintWithCursor. Steps are numbered consecutively, so the NextStep methods advance by adding one,
 * and final steps report completion through GameInstance.httpInst.
 */
using UnityEngine;

public partial class Tutorial
{
    /// <summary>
    /// Holds both the basic tutorial ids (0 to 3) and their step ids in one enum. The steps of each
    /// tutorial fill a block of consecutive values (1000s, 2000s, 3000s), so adding one to a step
    /// gives the next. DoTutorial compares steps only after its outer switch has picked the
    /// tutorial, so step values need only be distinct within one tutorial.
    /// </summary>
    public enum TUTORIAL_BASIC_ID
    {
        /// <summary>
        /// PLAYMAP1 steps run from GOMAP1 (1000) to FINISH (1009) with no gaps, so WAITTOTOUCH
        /// (1002) plus one is TOUCHAIRCRAFT (1003).
        /// </summary>
        PLAYMAP1 = 0,
        PLAYMAP1_STEP_GOMAP1 = 1000,
        PLAYMAP1_STEP_TALK1 = 1001,
        PLAYMAP1_STEP_WAITTOTOUCH = 1002,

        PLAYMAP1_STEP_TOUCHAIRCRAFT = 1003,
        PLAYMAP1_STEP_MEETBOSS = 1004,
        PLAYMAP1_STEP_TALK8 = 1005,
        PLAYMAP1_STEP_DESTROYBOSS = 1006,
        PLAYMAP1_STEP_TALK9 = 1007,
        PLAYMAP1_STEP_ENDCONVERSATION = 1008,
        PLAYMAP1_STEP_FINISH = 1009,

        /// <summary>
        /// GETREWARD steps run from 2000 to 2027 with no gaps. Inside DoTutorial, ENDCONVERSATION
        /// (2023) goes straight on to CLOSEUPGRADE (2024), and FINISH moves _basicTutorialId on to
        /// PLAYMAP2.
        /// </summary>
        GETREWARD = 1,
        GETREWARD_STEP_TALK1 = 2000,
        GETREWARD_STEP_DELAYOPENMAILBOX = 2001,
        GETREWARD_STEP_OPENMAILBOX = 2002,
        GETREWARD_STEP_WAITMAILBOXOPEN = 2003,
        GETREWARD_STEP_GETALLMAIL = 2004,
        GETREWARD_STEP_TALK2 = 2005,
        GETREWARD_STEP_DELAYOPENGARAGE = 2006,
        GETREWARD_STEP_OPENGARAGE = 2007,
        GETREWARD_STEP_TALK3 = 2008,
        GETREWARD_STEP_WAITGARAGEOPEN = 2009,
        GETREWARD_STEP_SELECTGUNTAB = 2010,
        GETREWARD_STEP_TALK4 = 2011,
        GETREWARD_STEP_DELAYSELECTGUNITEM = 2012,
        GETREWARD_STEP_SELECTGUNITEM = 2013,
        GETREWARD_STEP_TALK5 = 2014,
        GETREWARD_STEP_DELAYEQUIPGUNITEM = 2015,
        GETREWARD_STEP_EQUIPGUNITEM = 2016,
        GETREWARD_STEP_TALK6 = 2017,
        GETREWARD_STEP_DELAYUPGRADEGUNITEM = 2018,
        GETREWARD_STEP_UPGRADEGUNITEM = 2019,
        GETREWARD_STEP_TALK7 = 2020,
        GETREWARD_STEP_WAITUPGRADEOPEN = 2021,
        GETREWARD_STEP_UPGRADEGUNITEMTOLVL4 = 2022,
        GETREWARD_STEP_ENDCONVERSATION = 2023,
        GETREWARD_STEP_CLOSEUPGRADE = 2024,
        GETREWARD_STEP_CLOSEGARAGE = 2025,
        GETREWARD_STEP_CHOOSEMAP2 = 2026,
        GETREWARD_STEP_FINISH = 2027,

        /// <summary>
        /// PLAYMAP2 alternates four times, over 3002 to 3009, between a BUYBOOSTITEM step, which
        /// points the cursor at a price, and an AUTOBUYBOOSTITEM step, which makes the matching
        /// purchase.
        /// </summary>
        PLAYMAP2 = 2,
        PLAYMAP2_STEP_TALK1 = 3000,
        PLAYMAP2_STEP_WAITTOINITBOOST = 3001,
        PLAYMAP2_STEP_BUYBOOSTITEM1 = 3002,
        PLAYMAP2_STEP_AUTOBUYBOOSTITEM1 = 3003,
        PLAYMAP2_STEP_BUYBOOSTITEM2 = 3004,
        PLAYMAP2_STEP_AUTOBUYBOOSTITEM2 = 3005,
        PLAYMAP2_STEP_BUYBOOSTITEM3 = 3006,
        PLAYMAP2_STEP_AUTOBUYBOOSTITEM3 = 3007,
        PLAYMAP2_STEP_BUYBOOSTITEM4 = 3008,
        PLAYMAP2_STEP_AUTOBUYBOOSTITEM4 = 3009,
        PLAYMAP2_STEP_TOUCHAIRCRAFT = 3010,
        PLAYMAP2_STEP_FINISH = 3011,

        /// <summary>
        /// NOTIFYMISSION steps use 4, 5 and 6 rather than a 4000 block. They are compared only
        /// inside the NOTIFYMISSION case of DoTutorial, so their overlap with the tutorial ids is
        /// never seen there.
        /// </summary>
        NOTIFYMISSION = 3,
        NOTIFYMISSION_STEP_WAITTOINIT = 4,
        NOTIFYMISSION_STEP_OPENMISSION = 5,
        NOTIFYMISSION_STEP_FINISH = 6,
        TOTAL = 4,
    };

    /// <summary>
    /// Trigger tutorials use the same layout: ids 0 to 2 with step blocks in the 1000s, 2000s and
    /// 3000s. A trigger id is also the index into _advanceTutorialStep.
    /// </summary>
    public enum TRIGGER_ID
    {
        RESTORELIFE = 0,
        RESTORELIFE_STEP_TALK1 = 1000,
        RESTORELIFE_STEP_REVIVE = 1001,
        RESTORELIFE_STEP_ENDCONVERSATION = 1002,
        RESTORELIFE_STEP_FINISH = 1003,

        GETREWARD = 1,
        GETREWARD_STEP_TALK1 = 2000,
        GETREWARD_STEP_OPENMAILBOX = 2001,
        GETREWARD_STEP_ENDCONVERSATION = 2002,
        GETREWARD_STEP_FINISH = 2003,

        DEFEATBOSS2 = 2,
        DEFEATBOSS2_STEP_TALK1 = 3000,
        DEFEATBOSS2_STEP_TOUCHAIRCRAFT = 3001,
        DEFEATBOSS2_STEP_ENDCONVERSATION = 3002,
        DEFEATBOSS2_STEP_FINISH = 3003,

        /// <summary>
        /// TOTAL sizes _advanceTutorialStep, so every trigger id passed to DoTrigger,
        /// CurrentTriggerStep, DoTriggerNextStep or FinishTrigger must lie between 0 and 22.
        /// </summary>
        TOTAL = 23,
    };

    /// <summary>
    /// Chooses which set of conversations TutorialController looks up: basic tutorials pass
    /// TUTORIAL and triggers pass TRIGGER. NORMAL and DEFENSE are aliases that carry the value of
    /// TUTORIAL.
    /// </summary>
    public enum TYPE
    {
        TUTORIAL = 0,
        TRIGGER = 1,
        NORMAL = TUTORIAL, DEFENSE = TUTORIAL,
    };

    /// <summary>
    /// The current basic tutorial id, a TUTORIAL_BASIC_ID value from 0 to 3, or -1 when none is
    /// set. NeedToDoTutorial never reports a match for -1.
    /// </summary>
    public int                  _basicTutorialId;
    /// <summary>
    /// The step id last passed to DoTutorial, or 0 when no basic step is in progress.
    /// FinishTutorial, GETREWARD_STEP_FINISH and Read with keepstep false set it back to 0.
    /// </summary>
    public int                  _basicTutorialStep;
    /// <summary>
    /// Trigger ids read from the buffer. Any id listed here makes NeedToDoTrigger return false for
    /// that trigger, and null means no trigger is excluded.
    /// </summary>
    public int[]                _advanceTutorialId;
    /// <summary>
    /// The current step of each trigger, indexed by trigger id and sized TRIGGER_ID.TOTAL. Every
    /// constructor path allocates it, so IsInactive and the trigger methods index it without a null
    /// check.
    /// </summary>
    public int[]                _advanceTutorialStep;
    /// <summary>
    /// Waiting steps write a delay in seconds here (0.5, 1.0 or 1.5). DoTutorial and DoTrigger only
    /// assign this value and never count it down.
    /// </summary>
    public float                _timeToNextStep;

    public Vector3              _tempPont1;
    public Vector3              _tempPont2;

    /// <summary>
    /// Starts with no tutorial (-1), no step and no trigger list. The step array is allocated here
    /// so the trigger methods can index it before Read has run.
    /// </summary>
    public Tutorial()
    {
        _basicTutorialId = -1;
        _basicTutorialStep = 0;
        _advanceTutorialId = null;
        _advanceTutorialStep = new int[(int)TRIGGER_ID.TOTAL];
    }

    /// <summary>
    /// Builds the state from an encoded buffer with keepstep false, which makes Read allocate a
    /// fresh step array. A buffer that fails to decode gives the same state as the parameterless
    /// constructor.
    /// </summary>
    public Tutorial(byte[] data)
    {
        Read(data, false);
    }

    /// <summary>
    /// Decodes the buffer with FBDecode: field 0 is the basic tutorial id and field 1 is the array
    /// of trigger ids. With keepstep true, the step counters in memory survive a reload, so a
    /// running sequence keeps its position. With keepstep false, both step counters restart from 0.
    /// Returns this so calls can be chained.
    /// </summary>
    public Tutorial Read(byte[] data, bool keepstep = true)
    {
        FBDecode decode = new FBDecode();
        if (decode.decode(data))
        {
            this._basicTutorialId = decode.getInt(0);
            // Only the step reset depends on keepstep; the tutorial id is always replaced by the
            // decoded value.
            if (keepstep == false)
            {
                this._basicTutorialStep = 0;
            }

            this._advanceTutorialId = decode.getArrayInt(1);
            if (keepstep == false)
            {
                this._advanceTutorialStep = new int[(int)TRIGGER_ID.TOTAL];
            }
            Utils.Log("################ Tutorial ID = " + _basicTutorialId);
            Utils.Log("################ Tutorial AdvList = " + (_advanceTutorialId != null));
        }
        else
        {
            // When decoding fails, everything is reset whatever keepstep says, so a bad buffer
            // also clears any step in progress.
            this._basicTutorialId = -1;
            this._basicTutorialStep = 0;
            this._advanceTutorialId = null;
            this._advanceTutorialStep = new int[(int)TRIGGER_ID.TOTAL];
            Utils.Log("################ Tutorial NULL");
        }

        return this;
    }

    /// <summary>
    /// Returns the raw step id, not a position within the tutorial. 0 means no step has been
    /// recorded since the last reset.
    /// </summary>
    public int CurrentTutorialStep()
    {
        return _basicTutorialStep;
    }
    
    /// <summary>
    /// Answers whether the stored basic tutorial is the one asked about. Two tutorials are skipped
    /// for players who have moved on: PLAYMAP2 when the world map list exists and maxMapId is 4 or
    /// more, and NOTIFYMISSION when the player level is 4 or more. For example, a stored id of 2
    /// with maxMapId 5 and a loaded map list gives false even though the ids match.
    /// </summary>
    public bool NeedToDoTutorial(int currentTutorialId)
    {
        if ((currentTutorialId == (int)TUTORIAL_BASIC_ID.PLAYMAP2 &&
            GameInstance.worldMapInfo.getListWorldMap() != null && 
            GameInstance.worldMapInfo.maxMapId >= 4))
            return false;
        if ((currentTutorialId == (int)TUTORIAL_BASIC_ID.NOTIFYMISSION &&
            GameInstance.mainPlayerInfo.level >= 4))
            return false;

        // The -1 check makes the "no tutorial" state answer false even when a caller passes -1.
        return (_basicTutorialId != -1 && _basicTutorialId == currentTutorialId);
    }

    /// <summary>
    /// Records the step, sends tracking when the step changed, then does the UI work for that step
    /// of the current basic tutorial. Which entries of objs are read depends on the step. Most
    /// steps ignore objs, while the TALK1 steps and a few others cast fixed indices to GameObject,
    /// so callers must pass the objects in that order.
    /// </summary>
    public void DoTutorial(int step, params object[] objs)
    {
        Utils.Log("################ DoTutorial ID|Step:" + _basicTutorialId + "|" + step);
        // Tracking is sent only when the step changes, so calling DoTutorial twice with 1002 sends
        // one request.
        if (_basicTutorialStep != step)
        {
            GameInstance.httpInst.SendTrackingTutorial(step);
        }
        // The step is stored before the switch, so the nested DoTutorial call made at
        // GETREWARD_STEP_ENDCONVERSATION overwrites it with its own step.
        _basicTutorialStep = step;
        
        // An id with no case here, including -1, only records the step and sends tracking.
        switch (_basicTutorialId)
        {
            case (int)TUTORIAL_BASIC_ID.PLAYMAP1:
                {
                    switch (_basicTutorialStep)
                    {
                        // Enters map 1 at difficulty 0 from the main menu, sends the enter-battle
                        // request and takes the map's stamina cost from the player. The cost is
                        // read through GameLoop's map id and difficulty, after MenuMng has been
                        // set to map 1.
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP1_STEP_GOMAP1:
                            {
                                MenuMng.Instance.setCurrentLevelName("M1_v01");
                                MenuMng.Instance.setMapId(1);
                                MenuMng.Instance.setMapDifficulty(0);
                                // Unlocking and the reward info use MenuMng's map 1 and difficulty
                                // 0, set just above.
                                MenuMng.Instance.UnlockMapDiff(MenuMng.Instance.getMapId(), MenuMng.Instance.getMapDifficulty());
                                MenuMng.Instance.UpdateRewardInfo(MenuMng.Instance.getMapId(),MenuMng.Instance.getMapDifficulty());
                                MenuMng.Instance.SetMapId(1);
                                MenuMng.Instance.SetHighScore();
                                int stamina = GameCore.Instance.mapStamina.getEnegry(GameLoop.instance.getMapId(), GameLoop.instance.getMapDifficulty());
                                GameLoop.instance.setMapStamina(stamina);
                                MenuMng.Instance.connectBtlFromMM();
                                // The enter-battle request tells the server map 1 at difficulty 0,
                                // taken back from MenuMng.
                                GameInstance.httpInst.SendEnterBattle(MenuMng.Instance.getMapId(), MenuMng.Instance.getMapDifficulty(), false, null);
                                Utils.Log("--------------next map: " + MenuMng.Instance.getMapId());
                                // Only raises the saved unlock value. A player whose MapUnlock is
                                // already 1 or more keeps it, and no settings are saved.
                                if (GameLoop.instance.fuMapInfo.MapUnlock < MenuMng.Instance.getMapId())
                                {
                                    Utils.Log("--------------next map: " + MenuMng.Instance.getMapId());
                                    GameLoop.instance.fuMapInfo.MapUnlock = MenuMng.Instance.getMapId();
                                    GameLoop.instance.SaveSettings();
                                }
                                // For example, staminar 30 and a map cost of 5 set the player's
                                // stamina to 25.
                                GameLoop.instance.SetPlayerStamina(GameInstance.mainPlayerInfo.staminar - stamina);
                                MenuMng.Instance.SetTextUserInfo();
                            }
                            break;
                        // Expects objs in this order: [0] main menu, [1] tutorial root, [2]
                        // in-game UI, [3] slow-game panel, [4] lose panel, [5] challenge panel.
                        // Hides the pause button and disables the home, replay and map buttons.
                        // Only the UIButton lookups are null-checked, so the named child paths
                        // under each panel must exist.
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP1_STEP_TALK1:
                            {
                                GameObject uimenu = (GameObject)objs[0];
                                uimenu.SetActive(false);
                                GameObject uigame = (GameObject)objs[2];
                                Transform uiPauseButton = uigame.transform.FindChild("btnPause");
                                if (uiPauseButton != null)
                                {
                                    uiPauseButton.gameObject.SetActive(false);
                                }
                                GameObject uiSlowGame = (GameObject)objs[3];
                                UIButton _btnHome = uiSlowGame.transform.FindChild("Info/btnHome").GetComponent<UIButton>();
                                UIButton _btnRePlay = uiSlowGame.transform.FindChild("Info/btnRePlay").GetComponent<UIButton>();
                                if (_btnHome != null)
                                {
                                    _btnHome.isEnabled = false;
                                }
                                if (_btnRePlay != null)
                                {
                                    _btnRePlay.isEnabled = false;
                                }
                                GameObject uiLoseGame = (GameObject)objs[4];
                                UIButton _btnMap = uiLoseGame.transform.FindChild("Info/btnMap").GetComponent<UIButton>();
                                if (_btnMap != null)
                                {
                                    _btnMap.isEnabled = false;
                                }
                                GameObject uiChallenge = (GameObject)objs[5];
                                UIButton _btnRePlay1 = uiChallenge.transform.FindChild("Info/btnRePlay").GetComponent<UIButton>();
                                if (_btnRePlay1 != null)
                                {
                                    _btnRePlay1.isEnabled = false;
                                }
                                // TutorialController.Instance is filled from the tutorial root the
                                // first time a sequence needs it, and later steps assume it is
                                // set.
                                if (TutorialController.Instance == null)
                                {
                                    GameObject Tutorial = (GameObject)objs[1];
                                    TutorialController.Instance = Tutorial.GetComponent<TutorialController>();
                                }
                                // GetConversation is looked up by type and by the current tutorial
                                // id, so each basic tutorial uses its own conversation object.
                                TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).SetActive(true);
                                TutorialController.Instance.HintWithCursor.SetActive(true);
                                Conversation _conversation = TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).GetComponent<Conversation>();
                                if (_conversation != null)
                                {
                                    // PLAYMAP1 passes 0 as the first argument to Begin; the other
                                    // sequences pass 18, 26, 28, 30 or 32.
                                    _conversation.Begin(0, TYPE.TUTORIAL, _basicTutorialId);
                                }
                            }
                            break;
                        // Only sets a one-second delay; this call does not start the next step.
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP1_STEP_WAITTOTOUCH:
                            {
                                _timeToNextStep = 1.0f;
                            }
                            break;
                        // Places the touch cursor and a left-right arrow over the player's
                        // aircraft. The aircraft's position belongs to the main camera's world,
                        // while the hint sits under the UI camera. So the position is projected to
                        // the screen by Camera.main and then back into world space by the UI
                        // camera.
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP1_STEP_TOUCHAIRCRAFT:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    _hintWithCursor.LeftRightArrow.SetActive(true);
                                    Vector3 wordPos = GameInstance.mainPlayer.transform.position;
                                    Vector2 screenPos = Camera.main.WorldToScreenPoint(wordPos);
                                    // FindChild returns null when the child is missing, in which
                                    // case the fallback Find below is used.
                                    Transform cameraChild = TutorialController.Instance.transform.parent.FindChild("Camera");
                                    GameObject theCamera = cameraChild != null ? cameraChild.gameObject : null;
                                    if (theCamera == null)
                                        theCamera = GameObject.Find("IGM(Clone)/Camera");
                                    // One of the two lookups must find the camera object; camera
                                    // is the legacy shortcut to its Camera component.
                                    Camera m_Camera = theCamera.camera;
                                    Vector3 hintPos = m_Camera.ScreenToWorldPoint(screenPos);
                                    _hintWithCursor.Touch.transform.position = hintPos;
                                    _hintWithCursor.LeftRightArrow.transform.position = hintPos;

                                    // The arrow's tween is re-centred on the aircraft and set to
                                    // sweep 25 units to each side in local x, 50 units in all,
                                    // keeping local y and z.
                                    TweenPosition _tween = _hintWithCursor.LeftRightArrow.GetComponent<TweenPosition>();
                                    _tween.transform.position = hintPos;
                                    _tween.from.Set(_tween.transform.localPosition.x - 25f, _tween.transform.localPosition.y, _tween.transform.localPosition.z);
                                    _tween.to.Set(_tween.transform.localPosition.x + 25f, _tween.transform.localPosition.y, _tween.transform.localPosition.z);
                                }
                            }
                            break;
                        // Clears the conversation, the hint object and its touch and arrow
                        // children before the boss appears.
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP1_STEP_MEETBOSS:
                            {
                                TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).SetActive(false);
                                TutorialController.Instance.HintWithCursor.SetActive(false);
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(false);
                                    _hintWithCursor.LeftRightArrow.SetActive(false);
                                }
                            }
                            break;
                        // Resumes the paused conversation. For an AUTO_END conversation, it also
                        // pauses the game, sets the menu state to slow-game and freezes time with
                        // timeScale 0. ENDCONVERSATION later sets timeScale back to 1.
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP1_STEP_TALK8:
                            {
                                TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).SetActive(true);
                                Conversation _conversation = TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).GetComponent<Conversation>();
                                if (_conversation != null)
                                {
                                    _conversation.UnPause();
                                }
                                if (_conversation.GetConversationType() == Conversation.CONVERSATION_TYPE.AUTO_END)
                                {
                                    GameCore.Instance.gameStatus.SetGamePause(true);
                                    IGMMng.Instance.setState(MenuDef.MENUSTATE.IGM_SLOWGAME);
                                    Time.timeScale = 0;
                                }
                            }
                            break;
                        // Hides the dialogue and hint. An AUTO_END conversation also pauses the
                        // game and enters the slow-game state here, but timeScale is left
                        // unchanged.
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP1_STEP_DESTROYBOSS:
                            {
                                TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).SetActive(false);
                                TutorialController.Instance.HintWithCursor.SetActive(false);
                                Conversation _conversation = TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).GetComponent<Conversation>();
                                if (_conversation.GetConversationType() == Conversation.CONVERSATION_TYPE.AUTO_END)
                                {
                                    GameCore.Instance.gameStatus.SetGamePause(true);
                                    IGMMng.Instance.setState(MenuDef.MENUSTATE.IGM_SLOWGAME);
                                }
                            }
                            break;
                        // Shows and resumes the conversation again. For AUTO_END, only timeScale
                        // is set to 0; unlike TALK8, this step calls neither SetGamePause nor
                        // setState.
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP1_STEP_TALK9:
                            {
                                TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).SetActive(true);
                                Conversation _conversation = TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).GetComponent<Conversation>();
                                if (_conversation != null)
                                {
                                    _conversation.UnPause();
                                }
                                if (_conversation.GetConversationType() == Conversation.CONVERSATION_TYPE.AUTO_END)
                                {
                                    Time.timeScale = 0;
                                }
                            }
                            break;
                        // Shows the end-game screen with the result IGMMng already holds, ends the
                        // conversation and sets timeScale back to 1. This undoes the freeze from
                        // TALK8 or TALK9.
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP1_STEP_ENDCONVERSATION:
                            {
                                IGMMng.Instance.ShowEndGame(IGMMng.Instance.getEndGameResult());
                                TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).SetActive(false);
                                Conversation _conversation = TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).GetComponent<Conversation>();
                                if (_conversation != null)
                                {
                                    _conversation.End();
                                }
                                Time.timeScale = 1;
                            }
                            break;
                        // Reports completion with false, the flag basic tutorials use; triggers
                        // pass true. _basicTutorialId is not advanced here, unlike
                        // GETREWARD_STEP_FINISH.
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP1_STEP_FINISH:
                            {
                                GameInstance.httpInst.SendCompleteTutorial(false, _basicTutorialId);
                            }
                            break;
                    }
                }
                break;
            // GETREWARD runs from the world map. objs[0] is the tutorial root at TALK1 and the
            // world map root at CHOOSEMAP2. Most steps alternate between pointing the touch cursor
            // at a UI element and resuming the conversation.
            case (int)TUTORIAL_BASIC_ID.GETREWARD:
                {
                    switch (step)
                    {
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_TALK1:
                            {
                                if (TutorialController.Instance == null)
                                {
                                    GameObject Tutorial = (GameObject)objs[0];
                                    TutorialController.Instance = Tutorial.GetComponent<TutorialController>();
                                }
                                TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).SetActive(true);
                                TutorialController.Instance.HintWithCursor.SetActive(true);
                                Conversation _conversation = TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).GetComponent<Conversation>();
                                if (_conversation != null)
                                {
                                    _conversation.SetDialogPosition(2);
                                    // Uses dialog position 2 and start index 18. Each later TALK
                                    // step resumes this same conversation with UnPause instead of
                                    // starting it again.
                                    _conversation.Begin(18, TYPE.TUTORIAL, _basicTutorialId);
                                }
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_DELAYOPENMAILBOX:
                            {
                                _timeToNextStep = 1.0f;
                            }
                            break;
                        // Points the cursor at the mailbox button. If that path is missing, the
                        // cursor is still shown, at its previous position.
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_OPENMAILBOX:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    Transform mailbox = MenuMng.Instance.WorldMap.transform.FindChild("MenuButton/LeftBtn/bgEmail/btnEmail");
                                    if (mailbox != null)
                                    {
                                        _hintWithCursor.Touch.transform.position = mailbox.transform.position;
                                    }
                                }
                            }
                            break;
                        // Hides the dialogue and the cursor while the mailbox opens, with a
                        // 1.5-second wait.
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_WAITMAILBOXOPEN:
                            {
                                TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).SetActive(false);
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(false);
                                }
                                _timeToNextStep = 1.5f;
                            }
                            break;
                        // Points at the open-all button in the mail list and waits 0.5 seconds.
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_GETALLMAIL:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    Transform btnGetAll = MenuMng.Instance.MailBox.transform.FindChild("MailList/Buttons/btnOpenAll");
                                    if (btnGetAll != null)
                                    {
                                        _hintWithCursor.Touch.transform.position = btnGetAll.transform.position;
                                    }
                                }
                                _timeToNextStep = 0.5f;
                            }
                            break;
                        // Hides the cursor, shows the conversation hidden at WAITMAILBOXOPEN
                        // again, and resumes it.
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_TALK2:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(false);
                                }
                                TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).SetActive(true);
                                Conversation _conversation = TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).GetComponent<Conversation>();
                                if (_conversation != null)
                                {
                                    _conversation.UnPause();
                                }
                            }
                            break;
                        // A one-second pause between a dialogue step and the next cursor
                        // placement. DELAYSELECTGUNITEM, DELAYEQUIPGUNITEM and DELAYUPGRADEGUNITEM
                        // work the same way.
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_DELAYOPENGARAGE:
                            {
                                _timeToNextStep = 1.0f;
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_OPENGARAGE:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    // The garage target is the Inventory entry of the world map's
                                    // scroll menu.
                                    Transform garage = MenuMng.Instance.WorldMap.transform.FindChild("MenuButton/ScrollMenu/Info/Inventory");
                                    if (garage != null)
                                    {
                                        _hintWithCursor.Touch.transform.position = garage.transform.position;
                                    }
                                }
                            }
                            break;
                        // Unlike TALK2, this step does not activate the conversation object again;
                        // it only hides the cursor and resumes the conversation.
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_TALK3:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(false);
                                }
                                Conversation _conversation = TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).GetComponent<Conversation>();
                                if (_conversation != null)
                                {
                                    _conversation.UnPause();
                                }
                            }
                            break;
                        // A 1.5-second wait while the garage opens, before the gun tab is pointed
                        // at.
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_WAITGARAGEOPEN:
                            {
                                _timeToNextStep = 1.5f;
                            }
                            break;
                        // Points at the gun tab. If the gun slot already holds an item, it also
                        // asks the server to take that item off. The path
                        // Equipments/GunSlot/ItemShortcut must exist, because .gameObject is read
                        // from it without a null check.
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_SELECTGUNTAB:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    Transform gun = MenuMng.Instance.Inventory.transform.FindChild("Bag/Tags/TagGun");
                                    if (gun != null)
                                    {
                                        _hintWithCursor.Touch.transform.position = gun.transform.position;
                                    }
                                    GameObject gunslot = MenuMng.Instance.Inventory.transform.FindChild("Equipments/GunSlot/ItemShortcut").gameObject;
                                    InventoryItemShortcut _itemSC = gunslot.GetComponent<InventoryItemShortcut>();
                                    if (_itemSC != null && _itemSC.GetItem() != null)
                                    {
                                        GameInstance.httpInst.SendTakeOffItem(_itemSC.GetItem().m_type);
                                    }
                                }
                                _timeToNextStep = 0.5f;
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_TALK4:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(false);
                                }
                                Conversation _conversation = TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).GetComponent<Conversation>();
                                if (_conversation != null)
                                {
                                    _conversation.UnPause();
                                }
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_DELAYSELECTGUNITEM:
                            {
                                _timeToNextStep = 1.0f;
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_SELECTGUNITEM:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    Transform gunitem = MenuMng.Instance.Inventory.transform.FindChild("Bag/InventoryItems/ScrollView/UIGrid");
                                    // Uses the first active child of the grid. For example, if
                                    // child 0 is inactive and child 1 is active, the cursor goes
                                    // to child 1. With no active child, or no grid, the cursor
                                    // keeps its previous position.
                                    for (int i = 0; gunitem != null && i < gunitem.childCount; i++)
                                    {
                                        Transform child = gunitem.GetChild(i);
                                        if (child != null && child.gameObject.activeSelf)
                                        {
                                            _hintWithCursor.Touch.transform.position = child.transform.position;
                                            break;
                                        }
                                    }
                                }
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_TALK5:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(false);
                                }
                                Conversation _conversation = TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).GetComponent<Conversation>();
                                if (_conversation != null)
                                {
                                    _conversation.UnPause();
                                }
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_DELAYEQUIPGUNITEM:
                            {
                                _timeToNextStep = 1.0f;
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_EQUIPGUNITEM:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    // The Equip button is under Info/BG/Buttons in the inventory
                                    // panel.
                                    Transform btnTakeOn = MenuMng.Instance.Inventory.transform.FindChild("Info/BG/Buttons/Equip");
                                    if (btnTakeOn != null)
                                    {
                                        _hintWithCursor.Touch.transform.position = btnTakeOn.transform.position;
                                    }
                                }
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_TALK6:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(false);
                                }
                                Conversation _conversation = TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).GetComponent<Conversation>();
                                if (_conversation != null)
                                {
                                    _conversation.UnPause();
                                }
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_DELAYUPGRADEGUNITEM:
                            {
                                _timeToNextStep = 1.0f;
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_UPGRADEGUNITEM:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    // This Upgrade button is under Info/BG; the later
                                    // UPGRADEGUNITEMTOLVL4 step targets the one under Info/BGUP.
                                    Transform btnUpgrade = MenuMng.Instance.Inventory.transform.FindChild("Info/BG/Buttons/Upgrade");
                                    if (btnUpgrade != null)
                                    {
                                        _hintWithCursor.Touch.transform.position = btnUpgrade.transform.position;
                                    }
                                }
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_TALK7:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(false);
                                }
                                Conversation _conversation = TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).GetComponent<Conversation>();
                                if (_conversation != null)
                                {
                                    _conversation.UnPause();
                                }
                            }
                            break;
                        // A 1.5-second wait for the upgrade panel, the same length as the mailbox
                        // and garage waits.
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_WAITUPGRADEOPEN:
                            {
                                _timeToNextStep = 1.5f;
                            }
                            break;
                        // Points at the Upgrade button inside the upgrade panel (Info/BGUP).
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_UPGRADEGUNITEMTOLVL4:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    Transform btnUpgrade = MenuMng.Instance.Inventory.transform.FindChild("Info/BGUP/Buttons/Upgrade");
                                    if (btnUpgrade != null)
                                    {
                                        _hintWithCursor.Touch.transform.position = btnUpgrade.transform.position;
                                    }
                                }
                            }
                            break;
                        // Ends the conversation, then runs CLOSEUPGRADE straight away through a
                        // nested DoTutorial call with no objs. That call stores 2024 and sends
                        // tracking for it, so no separate advance from 2023 is needed.
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_ENDCONVERSATION:
                            {
                                TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).SetActive(false);
                                Conversation _conversation = TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).GetComponent<Conversation>();
                                if (_conversation != null)
                                {
                                    _conversation.End();
                                }
                                DoTutorial((int)TUTORIAL_BASIC_ID.GETREWARD_STEP_CLOSEUPGRADE);
                            }
                            break;
                        // CLOSEUPGRADE and CLOSEGARAGE both point the cursor at
                        // WorldMapIndex.btnBack; the two steps differ only in their step id.
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_CLOSEUPGRADE:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    WorldMapIndex _world = MenuMng.Instance.WorldMap.GetComponent<WorldMapIndex>();
                                    if (_world != null)
                                    {
                                        _hintWithCursor.Touch.transform.position = _world.btnBack.position;
                                    }
                                }
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_CLOSEGARAGE:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    WorldMapIndex _world = MenuMng.Instance.WorldMap.GetComponent<WorldMapIndex>();
                                    if (_world != null)
                                    {
                                        _hintWithCursor.Touch.transform.position = _world.btnBack.position;
                                    }
                                }
                            }
                            break;
                        // objs[0] must be the world map root. The cursor goes to the map-2 entry
                        // under MapBg/Grid/Map1/MapId/2.
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_CHOOSEMAP2:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    GameObject WorldMap = (GameObject)objs[0];
                                    Transform map2 = WorldMap.transform.FindChild("MapBg/Grid/Map1/MapId/2");
                                    if (map2 != null)
                                    {
                                        _hintWithCursor.Touch.transform.position = map2.transform.position;
                                    }
                                }
                            }
                            break;
                        // Besides reporting completion, this moves straight on to the next basic
                        // tutorial. The id goes from 1 to 2 (PLAYMAP2) and the step to 0, so
                        // NeedToDoTutorial(PLAYMAP2) becomes true without a new Read.
                        case (int)TUTORIAL_BASIC_ID.GETREWARD_STEP_FINISH:
                            {
                                // The hint object is hidden here; the conversation was already
                                // ended at ENDCONVERSATION.
                                TutorialController.Instance.HintWithCursor.SetActive(false);
                                GameInstance.httpInst.SendCompleteTutorial(false, _basicTutorialId);
                                _basicTutorialId++;
                                _basicTutorialStep = 0;
                            }
                            break;
                    }
                }
                break;
            // PLAYMAP2 runs during battle. Its TALK1 reads objs[0], [1], [2] and [4] with the same
            // meaning as in PLAYMAP1, and leaves the slow-game and challenge panels alone.
            case (int)TUTORIAL_BASIC_ID.PLAYMAP2:
                {
                    switch (step)
                    {
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_TALK1:
                            {
                                GameObject uimenu = (GameObject)objs[0];
                                uimenu.SetActive(false);
                                GameObject uigame = (GameObject)objs[2];
                                Transform _btnpause = uigame.transform.FindChild("btnPause");
                                if (_btnpause != null)
                                {
                                    _btnpause.gameObject.SetActive(false);
                                }
                                GameObject uiLoseGame = (GameObject)objs[4];
                                UIButton _btnMap = uiLoseGame.transform.FindChild("Info/btnMap").GetComponent<UIButton>();
                                if (_btnMap != null)
                                {
                                    _btnMap.isEnabled = false;
                                }
                                if (TutorialController.Instance == null)
                                {
                                    GameObject Tutorial = (GameObject)objs[1];
                                    TutorialController.Instance = Tutorial.GetComponent<TutorialController>();
                                }
                                TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).SetActive(true);
                                TutorialController.Instance.HintWithCursor.SetActive(true);
                                Conversation _conversation = TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).GetComponent<Conversation>();
                                if (_conversation != null)
                                {
                                    _conversation.SetDialogPosition(1);
                                    // Uses dialog position 1 and Begin index 26.
                                    _conversation.Begin(26, TYPE.TUTORIAL, _basicTutorialId);
                                }
                            }
                            break;
                        // A half-second wait before the first boost price is pointed at.
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_WAITTOINITBOOST:
                            {
                                _timeToNextStep = 0.5f;
                            }
                            break;
                        // Each BUYBOOSTITEM step points at the price of one boost (Nuclear, Lazer,
                        // RainOfFire, then Shield) and sets a 0.5-second delay. The AUTOBUY step
                        // that follows buys the boost with index 0, 1, 2 or 3 to match.
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_BUYBOOSTITEM1:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    Transform _boostitem = IGMMng.Instance.getIGMBoost().transform.FindChild("Info/Nuclear/Price");
                                    if (_boostitem != null)
                                    {
                                        _hintWithCursor.Touch.transform.position = _boostitem.transform.position;
                                    }
                                }
                                _timeToNextStep = 0.5f;
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_AUTOBUYBOOSTITEM1:
                            {
                                // Buys boost 0 through IGMMng's boost index component; this step
                                // moves no cursor.
                                IGMMng.Instance.getBoostIndex().PurBoostItem(0);
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_BUYBOOSTITEM2:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    Transform _boostitem = IGMMng.Instance.getIGMBoost().transform.FindChild("Info/Lazer/Price");
                                    if (_boostitem != null)
                                    {
                                        _hintWithCursor.Touch.transform.position = _boostitem.transform.position;
                                    }
                                }
                                _timeToNextStep = 0.5f;
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_AUTOBUYBOOSTITEM2:
                            {
                                IGMMng.Instance.getBoostIndex().PurBoostItem(1);
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_BUYBOOSTITEM3:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    Transform _boostitem = IGMMng.Instance.getIGMBoost().transform.FindChild("Info/RainOfFire/Price");
                                    if (_boostitem != null)
                                    {
                                        _hintWithCursor.Touch.transform.position = _boostitem.transform.position;
                                    }
                                }
                                _timeToNextStep = 0.5f;
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_AUTOBUYBOOSTITEM3:
                            {
                                IGMMng.Instance.getBoostIndex().PurBoostItem(2);
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_BUYBOOSTITEM4:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    Transform _boostitem = IGMMng.Instance.getIGMBoost().transform.FindChild("Info/Shield/Price");
                                    if (_boostitem != null)
                                    {
                                        _hintWithCursor.Touch.transform.position = _boostitem.transform.position;
                                    }
                                }
                                _timeToNextStep = 0.5f;
                            }
                            break;
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_AUTOBUYBOOSTITEM4:
                            {
                                IGMMng.Instance.getBoostIndex().PurBoostItem(3);
                            }
                            break;
                        // Uses the same world-to-screen-to-UI projection as
                        // PLAYMAP1_STEP_TOUCHAIRCRAFT, but shows only the touch cursor, with no
                        // arrow tween.
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_TOUCHAIRCRAFT:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    Vector3 wordPos = GameInstance.mainPlayer.transform.position;
                                    Vector2 screenPos = Camera.main.WorldToScreenPoint(wordPos);
                                    Transform cameraChild = TutorialController.Instance.transform.parent.FindChild("Camera");
                                    GameObject theCamera = cameraChild != null ? cameraChild.gameObject : null;
                                    if (theCamera == null)
                                        theCamera = GameObject.Find("IGM(Clone)/Camera");
                                    Camera m_Camera = theCamera.camera;
                                    Vector3 hintPos = m_Camera.ScreenToWorldPoint(screenPos);
                                    _hintWithCursor.Touch.transform.position = hintPos;                                 
                                }
                            }
                            break;
                        // Undoes TALK1: hides the dialogue and hint, shows the slow-game panel's
                        // pause button again and enables the lose panel's map button. The pause
                        // button is found through IGMMng here, not through objs.
                        case (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_FINISH:
                            {
                                TutorialController.Instance.GetConversation(TYPE.TUTORIAL, _basicTutorialId).SetActive(false);
                                TutorialController.Instance.HintWithCursor.SetActive(false);
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(false);
                                }
                                Transform theButtonPause = IGMMng.Instance.getIGMSlowGame().transform.FindChild("btnPause");
                                if (theButtonPause != null)
                                {
                                    theButtonPause.gameObject.SetActive(true);
                                }
                                GameObject loseGame = IGMMng.Instance.getIGMLoseGame();
                                UIButton _btnMap = loseGame.transform.FindChild("Info/btnMap").GetComponent<UIButton>();
                                if (_btnMap != null)
                                {
                                    _btnMap.isEnabled = true;
                                }
                                // If ConversationController has a conversation to show,
                                // conversation 0 is started, with a 3-second delay on map 300 and
                                // no delay on other maps.
                                if (ConversationController.CheckConversation())
                                {
                                    ConversationController.ActiveConversation(0, (GameLoop.instance.getMapId() == 300 ? 3.0f : 0.0f));
                                }
                                // Completion is reported, but _basicTutorialId stays at PLAYMAP2.
                                GameInstance.httpInst.SendCompleteTutorial(false, _basicTutorialId);
                            }
                            break;
                    }
                }
                break;
            // NOTIFYMISSION runs from the world map and only moves the cursor; it opens no
            // conversation.
            case (int)TUTORIAL_BASIC_ID.NOTIFYMISSION:
                {
                    switch (step)
                    {
                        case (int)TUTORIAL_BASIC_ID.NOTIFYMISSION_STEP_WAITTOINIT:
                            {
                                // objs[0] is the tutorial root and is read only when the
                                // controller is not set yet.
                                if (TutorialController.Instance == null)
                                {
                                    GameObject Tutorial = (GameObject)objs[0];
                                    TutorialController.Instance = Tutorial.GetComponent<TutorialController>();
                                }
                                _timeToNextStep = 0.5f;
                            }
                            break;
                        // Turns the hint object on here, because the earlier WAITTOINIT step does
                        // not.
                        case (int)TUTORIAL_BASIC_ID.NOTIFYMISSION_STEP_OPENMISSION:
                            {
                                TutorialController.Instance.HintWithCursor.SetActive(true);
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    // The cursor targets the Challenge entry of the world map's
                                    // scroll menu.
                                    Transform missions = MenuMng.Instance.WorldMap.transform.FindChild("MenuButton/ScrollMenu/Info/Challenge");
                                    if (missions != null)
                                    {
                                        _hintWithCursor.Touch.transform.position = missions.transform.position;
                                    }
                                }
                            }
                            break;
                        // Hides the cursor and the hint object, then reports completion. The id is
                        // left at NOTIFYMISSION.
                        case (int)TUTORIAL_BASIC_ID.NOTIFYMISSION_STEP_FINISH:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(false);
                                }
                                TutorialController.Instance.HintWithCursor.SetActive(false);
                                GameInstance.httpInst.SendCompleteTutorial(false, _basicTutorialId);
                            }
                            break;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Adds one to the stored step, so 2003 becomes 2004. From step 0 the result is 1, which no
    /// inner switch handles, so the first step of a tutorial must be passed to DoTutorial directly.
    /// After a FINISH step, the value plus one also matches no case; for example 1009 becomes 1010.
    /// </summary>
    public void DoTutorialNextStep()
    {
        DoTutorial(_basicTutorialStep + 1);
    }

    /// <summary>
    /// Clears the step but keeps _basicTutorialId, then destroys the conversation for that id.
    /// Afterwards IsInactive returns true if no trigger is running.
    /// </summary>
    public void FinishTutorial()
    {
        _basicTutorialStep = 0;
        TutorialController.Instance.DestroyConversation(TYPE.TUTORIAL, _basicTutorialId);
    }

    /// <summary>
    /// Returns the step recorded for triggerid, or 0 if that trigger has not run since the last
    /// reset. triggerid must be below TRIGGER_ID.TOTAL.
    /// </summary>
    public int CurrentTriggerStep(int triggerid)
    {
        return _advanceTutorialStep[triggerid];
    }
    
    /// <summary>
    /// Decides whether a trigger should start. RESTORELIFE always qualifies, GETREWARD needs player
    /// level 5 or more, DEFEATBOSS2 needs a first argument equal to 2, and any other id gives
    /// false. The list read from the buffer then vetoes any id it contains.
    /// </summary>
    public bool NeedToDoTrigger(int currentTriggerId, params object[] agrs)
    {
        bool allowed = true;
        bool needto = false;
        switch (currentTriggerId)
        {
            case (int)TRIGGER_ID.RESTORELIFE:
                {
                    needto = true;
                }
                break;
            case (int)TRIGGER_ID.GETREWARD:
                {
                    if (GameInstance.mainPlayerInfo.level >= 5)
                        needto = true;
                }
                break;
            case (int)TRIGGER_ID.DEFEATBOSS2:
                {
                    if (agrs != null && agrs.Length > 0)
                    {
                        // agrs[0] is unboxed to int, so the first argument must be a boxed int.
                        if ((int)agrs[0] == 2)
                            needto = true;
                    }
                }
                break;
        }
        
        if(_advanceTutorialId == null)
        {
            // allowed is always true, so this leaves needto unchanged.
            needto &= allowed;
        }
        else
        {
            // For example, with the list {0, 1}, DEFEATBOSS2 with argument 2 returns true, while
            // RESTORELIFE returns false.
            for (int loopIDx = 0; loopIDx < _advanceTutorialId.Length; ++loopIDx)
            {
                if (_advanceTutorialId[loopIDx] == currentTriggerId)
                {
                    needto = false;
                    break;
                }
            }
        }

        return needto;
    }

    /// <summary>
    /// Stores the step for the trigger, then does its UI work. Triggers use TYPE.TRIGGER
    /// conversations keyed by trigger id, and unlike DoTutorial they send no step tracking.
    /// </summary>
    public void DoTrigger(int triggerid, int step, params object[] objs)
    {
        Utils.Log("################ DoTrigger ID|Step:" + triggerid + "|" + step);
        // Written before the switch, so the nested DoTrigger calls in ENDCONVERSATION steps
        // overwrite it with the FINISH step.
        _advanceTutorialStep[triggerid] = step;

        switch (triggerid)
        {
            case (int)TRIGGER_ID.RESTORELIFE:
                {
                    switch (_advanceTutorialStep[triggerid])
                    {
                        // This step does not set TutorialController.Instance, so it must already
                        // be set. objs[0] is the end-game panel whose Info/btnRevive gets the
                        // cursor.
                        case (int)TRIGGER_ID.RESTORELIFE_STEP_TALK1:
                            {
                                TutorialController.Instance.GetConversation(TYPE.TRIGGER, triggerid).SetActive(true);
                                TutorialController.Instance.HintWithCursor.SetActive(true);
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    GameObject uiend = (GameObject)objs[0];
                                    Transform revive = uiend.transform.FindChild("Info/btnRevive");
                                    if (revive != null)
                                    {
                                        _hintWithCursor.Touch.transform.position = revive.transform.position;
                                    }
                                }
                                Conversation _conversation = TutorialController.Instance.GetConversation(TYPE.TRIGGER, triggerid).GetComponent<Conversation>();
                                if (_conversation != null)
                                {
                                    _conversation.SetDialogPosition(2);
                                    // Uses dialog position 2 and Begin index 28.
                                    _conversation.Begin(28, TYPE.TRIGGER, triggerid);
                                }
                            }
                            break;
                        // Does no work; the step id is only recorded.
                        case (int)TRIGGER_ID.RESTORELIFE_STEP_REVIVE:
                            {
                            }
                            break;
                        // Hides the dialogue and hint, ends the conversation, then runs FINISH at
                        // once through a nested call with no objs.
                        case (int)TRIGGER_ID.RESTORELIFE_STEP_ENDCONVERSATION:
                            {
                                TutorialController.Instance.GetConversation(TYPE.TRIGGER, triggerid).SetActive(false);
                                TutorialController.Instance.HintWithCursor.SetActive(false);
                                Conversation _conversation = TutorialController.Instance.GetConversation(TYPE.TRIGGER, triggerid).GetComponent<Conversation>();
                                if (_conversation != null)
                                {
                                    _conversation.End();
                                }
                                DoTrigger(triggerid, (int)TRIGGER_ID.RESTORELIFE_STEP_FINISH);
                            }
                            break;
                        case (int)TRIGGER_ID.RESTORELIFE_STEP_FINISH:
                            {
                                // The completion flag true marks a trigger, where basic tutorials
                                // pass false.
                                GameInstance.httpInst.SendCompleteTutorial(true, triggerid);
                            }
                            break;
                    }
                }
                break;
            case (int)TRIGGER_ID.GETREWARD:
                {
                    switch (_advanceTutorialStep[triggerid])
                    {
                        // As in the basic GETREWARD, the controller is taken from objs[0] if it is
                        // not set yet. Begin starts at 30.
                        case (int)TRIGGER_ID.GETREWARD_STEP_TALK1:
                            {
                                if (TutorialController.Instance == null)
                                {
                                    GameObject Tutorial = (GameObject)objs[0];
                                    TutorialController.Instance = Tutorial.GetComponent<TutorialController>();
                                }
                                TutorialController.Instance.GetConversation(TYPE.TRIGGER, triggerid).SetActive(true);
                                TutorialController.Instance.HintWithCursor.SetActive(true);
                                Conversation _conversation = TutorialController.Instance.GetConversation(TYPE.TRIGGER, triggerid).GetComponent<Conversation>();
                                if (_conversation != null)
                                {
                                    _conversation.SetDialogPosition(2);
                                    _conversation.Begin(30, TYPE.TRIGGER, triggerid);
                                }
                            }
                            break;
                        case (int)TRIGGER_ID.GETREWARD_STEP_OPENMAILBOX:
                            {
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Touch.SetActive(true);
                                    // Points at the bgEmail container itself, not the btnEmail
                                    // child that the basic tutorial uses, and waits 0.5 seconds.
                                    Transform mailbox = MenuMng.Instance.WorldMap.transform.FindChild("MenuButton/LeftBtn/bgEmail");
                                    if (mailbox != null)
                                    {
                                        _hintWithCursor.Touch.transform.position = mailbox.transform.position;
                                    }
                                }
                                _timeToNextStep = 0.5f;
                            }
                            break;
                        case (int)TRIGGER_ID.GETREWARD_STEP_ENDCONVERSATION:
                            {
                                TutorialController.Instance.GetConversation(TYPE.TRIGGER, triggerid).SetActive(false);
                                TutorialController.Instance.HintWithCursor.SetActive(false);
                                Conversation _conversation = TutorialController.Instance.GetConversation(TYPE.TRIGGER, triggerid).GetComponent<Conversation>();
                                if (_conversation != null)
                                {
                                    _conversation.End();
                                }
                                DoTrigger(triggerid, (int)TRIGGER_ID.GETREWARD_STEP_FINISH);
                            }
                            break;
                        case (int)TRIGGER_ID.GETREWARD_STEP_FINISH:
                            {
                                GameInstance.httpInst.SendCompleteTutorial(true, triggerid);
                            }
                            break;
                    }
                }
                break;
            case (int)TRIGGER_ID.DEFEATBOSS2:
                {
                    switch (_advanceTutorialStep[triggerid])
                    {
                        // Unlike the other TALK1 steps, this one does not call SetDialogPosition;
                        // Begin starts at 32.
                        case (int)TRIGGER_ID.DEFEATBOSS2_STEP_TALK1:
                            {
                                TutorialController.Instance.GetConversation(TYPE.TRIGGER, triggerid).SetActive(true);
                                Conversation _conversation = TutorialController.Instance.GetConversation(TYPE.TRIGGER, triggerid).GetComponent<Conversation>();
                                if (_conversation != null)
                                {
                                    _conversation.Begin(32, TYPE.TRIGGER, triggerid);
                                }
                            }
                            break;
                        // Highlights the aircraft with Focus and an up arrow, using the same
                        // projection into the UI camera as the basic TOUCHAIRCRAFT steps, then
                        // freezes the game.
                        case (int)TRIGGER_ID.DEFEATBOSS2_STEP_TOUCHAIRCRAFT:
                            {
                                TutorialController.Instance.HintWithCursor.SetActive(true);
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Focus.SetActive(true);
                                    _hintWithCursor.UpArrow.SetActive(true);
                                    Vector3 wordPos = GameInstance.mainPlayer.transform.position;
                                    Vector2 screenPos = Camera.main.WorldToScreenPoint(wordPos);
                                    Transform cameraChild = TutorialController.Instance.transform.parent.FindChild("Camera");
                                    GameObject theCamera = cameraChild != null ? cameraChild.gameObject : null;
                                    if (theCamera == null)
                                        theCamera = GameObject.Find("IGM(Clone)/Camera");
                                    Camera m_Camera = theCamera.camera;
                                    Vector3 hintPos = m_Camera.ScreenToWorldPoint(screenPos);
                                    _hintWithCursor.Focus.transform.position = hintPos;

                                    TweenPosition _tween = _hintWithCursor.UpArrow.GetComponent<TweenPosition>();
                                    _tween.transform.position = hintPos;
                                    // The up-arrow tween runs from 100 to 250 units above the
                                    // aircraft in local y, with local z set to 1 at both ends.
                                    _tween.from.Set(_tween.transform.localPosition.x, _tween.transform.localPosition.y + 100f, 1f);
                                    _tween.to.Set(_tween.transform.localPosition.x, _tween.transform.localPosition.y + 250f, 1f);

                                    // The player's current world position is stored in
                                    // CPlayer.point1.
                                    GameInstance.mainPlayer.GetComponent<CPlayer>().point1 = GameInstance.mainPlayer.transform.position;


                                }
                                // The pause, the slow-game state and timeScale 0 are applied even
                                // when the HintWithCursor component is missing, because they are
                                // outside the null check. ENDCONVERSATION reverses all three.
                                GameCore.Instance.gameStatus.SetGamePause(true);
                                IGMMng.Instance.setState(MenuDef.MENUSTATE.IGM_SLOWGAME);
                                Time.timeScale = 0;
                            }
                            break;
                        // Restores play: the game is unpaused, the menu state goes back to
                        // ON_GAME_PLAYING and timeScale to 1. FINISH then runs through a nested
                        // call.
                        case (int)TRIGGER_ID.DEFEATBOSS2_STEP_ENDCONVERSATION:
                            {
                                TutorialController.Instance.GetConversation(TYPE.TRIGGER, triggerid).SetActive(false);
                                TutorialController.Instance.HintWithCursor.SetActive(false);
                                HintWithCursor _hintWithCursor = TutorialController.Instance.HintWithCursor.GetComponent<HintWithCursor>();
                                if (_hintWithCursor != null)
                                {
                                    _hintWithCursor.Focus.SetActive(false);
                                    _hintWithCursor.UpArrow.SetActive(false);
                                }
                                GameCore.Instance.gameStatus.SetGamePause(false);
                                IGMMng.Instance.setState(MenuDef.MENUSTATE.ON_GAME_PLAYING);
                                Time.timeScale = 1;
                                DoTrigger(triggerid, (int)TRIGGER_ID.DEFEATBOSS2_STEP_FINISH);
                            }
                            break;
                        case (int)TRIGGER_ID.DEFEATBOSS2_STEP_FINISH:
                            {
                                GameInstance.httpInst.SendCompleteTutorial(true, triggerid);
                            }
                            break;
                    }
                }
                break;
            // For an unknown trigger id, only the step is stored.
            default:
                break;
        }
    }

    /// <summary>
    /// Adds one to that trigger's step, for example from 1000 to 1001 for RESTORELIFE. As with
    /// DoTutorialNextStep, from 0 the result is 1, which no case handles.
    /// </summary>
    public void DoTriggerNextStep(int triggerid)
    {
        DoTrigger(triggerid, _advanceTutorialStep[triggerid] + 1);
    }

    /// <summary>
    /// Clears that trigger's step and destroys its TYPE.TRIGGER conversation. Other triggers and
    /// the basic step are left as they are.
    /// </summary>
    public void FinishTrigger(int triggerid)
    {
        _advanceTutorialStep[triggerid] = 0;
        TutorialController.Instance.DestroyConversation(TYPE.TRIGGER, triggerid);
    }

    /// <summary>
    /// True only when no basic step and no trigger step is recorded. For example, a basic step of 0
    /// with trigger 1 at step 2001 gives false.
    /// </summary>
    public bool IsInactive()
    {
        // basic
        bool advance_inactive = false;
        // advance_inactive holds the basic tutorial's state here: it is true when the basic step
        // is 0.
        if (this._basicTutorialStep == 0)
        {
            advance_inactive = true;
        }
        // Trigger
        bool trigger_inactive = true;

        // The loop stops at the first non-zero trigger step.
        for (int i = 0; i < _advanceTutorialStep.Length; ++i)
        {
            if (_advanceTutorialStep[i] != 0)
            {
                trigger_inactive = false;
                break;
            }
        }

        return (advance_inactive && trigger_inactive);
    }

    /// <summary>
    /// True when PLAYMAP1 is at TALK1, TOUCHAIRCRAFT, TALK8 or TALK9, when GETREWARD is at any step
    /// including 0, or when PLAYMAP2 is between TALK1 and AUTOBUYBOOSTITEM4 (3000 to 3009).
    /// NOTIFYMISSION and the triggers never make it true.
    /// </summary>
    public bool IsActive()
    {
        // Every branch goes through NeedToDoTutorial, so PLAYMAP2 counts as inactive once maxMapId
        // reaches 4, even partway through its steps.
        if (NeedToDoTutorial((int)TUTORIAL_BASIC_ID.PLAYMAP1) && (CurrentTutorialStep() == (int)TUTORIAL_BASIC_ID.PLAYMAP1_STEP_TALK1 ||
            CurrentTutorialStep() == (int)TUTORIAL_BASIC_ID.PLAYMAP1_STEP_TOUCHAIRCRAFT || 
            CurrentTutorialStep() == (int)TUTORIAL_BASIC_ID.PLAYMAP1_STEP_TALK8 ||
            CurrentTutorialStep() == (int)TUTORIAL_BASIC_ID.PLAYMAP1_STEP_TALK9)){
            return true;
        }else if (NeedToDoTutorial((int)TUTORIAL_BASIC_ID.GETREWARD))
        {
            return true;
        }
        else if (NeedToDoTutorial((int)TUTORIAL_BASIC_ID.PLAYMAP2) && (CurrentTutorialStep() == (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_TALK1 || 
            CurrentTutorialStep() == (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_WAITTOINITBOOST ||
            CurrentTutorialStep() == (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_BUYBOOSTITEM1 ||
            CurrentTutorialStep() == (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_BUYBOOSTITEM2 ||
            CurrentTutorialStep() == (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_BUYBOOSTITEM3 ||
            CurrentTutorialStep() == (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_BUYBOOSTITEM4 ||
            CurrentTutorialStep() == (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_AUTOBUYBOOSTITEM1 ||
            CurrentTutorialStep() == (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_AUTOBUYBOOSTITEM2 ||
            CurrentTutorialStep() == (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_AUTOBUYBOOSTITEM3 ||
            CurrentTutorialStep() == (int)TUTORIAL_BASIC_ID.PLAYMAP2_STEP_AUTOBUYBOOSTITEM4
            ))
        {
            return true;
        }
        return false;
    }
};
