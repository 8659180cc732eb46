/*
 * Runs the in-match menu layer: it instantiates the "Menu/IGM" prefab, finds every panel by child
 * path, and drives a screen state machine keyed by MenuDef.MENUSTATE. Callers only record a wanted
 * state with setState. On the next frame Update sees that it differs from curentState, hides the
 * shared panels, runs OnChangeState once for entry work (time scale, sound, labels), then runs a
 * per-state handler each frame, with one-time parts guarded by isNeedUpdate. Buttons report
 * integer ids, set up in SetUpButtonID, to OnClick/OnPress, which route them by current state; an
 * open message box takes every click first. It also keeps kill and star tallies that feed the
 * score, mission statuses and the finish-battle request sent by ShowEndGame, and it places
 * floating HUD numbers from pooled children.
 */
using UnityEngine;
using System.Collections;
using System;
using NGUIAddon;
/// <summary>
/// MonoBehaviour that owns the in-match menus. Init must be called before Update does any menu
/// work: until Init succeeds, issue is not 1 and Update only logs an error each frame.
/// </summary>
public class IGMMng : MonoBehaviour
{


    /// <summary>
    /// Static handle to the last instance that ran Init. It is assigned in Init, not in Awake, so
    /// it stays null until Init is called.
    /// </summary>
    public static IGMMng Instance;

    /// <summary>
    /// State asked for by setState and by the click handlers. It takes effect only when Update next
    /// compares it with curentState.
    /// </summary>
    MenuDef.MENUSTATE m_state;
    /// <summary>
    /// State whose entry work was last applied by Update. Writing it to the same value as m_state
    /// before a setState call skips the hide-all and OnChangeState steps for that change.
    /// </summary>
    MenuDef.MENUSTATE curentState;
    /// <summary>
    /// Result of initialisation: 1 when both the prefab load and the panel lookup succeeded. Update
    /// checks it every frame before doing anything else.
    /// </summary>
    int issue;
    /// <summary>
    /// Cleared on every state change. One-time per-state setup (OnStartGame, OnSlowGame,
    /// OnPauseGame, the exploded-time panel and the first OnGamePlaying pass) runs while it is
    /// false and then sets it to true.
    /// </summary>
    Boolean isNeedUpdate;


    //Messages
    GameObject MessageBoxManagerObj;
    /// <summary>
    /// Message box component under the IGM prefab. While it reports a box shown, OnClick sends
    /// every button id to UpdateMessageBoxOnClick instead of the state handlers.
    /// </summary>
    MessageBoxManager MessageBoxMng;


    //Menus

    /// <summary>
    /// Menu Pause Game
    /// </summary>
    GameObject IGM;


    /// <summary>
    /// Menu IngameHud
    /// </summary>
    GameObject IGM_IngameHud;
    IngameHudIndex ingameHudIndex;
    ///<summary>
    /// Menu SlowGame
    /// </summary>
    GameObject IGM_SlowGame;


    /// <summary>
    /// Menu PowerUp
    /// </summary>
    GameObject IGM_PowerUp;
    /// <summary>
    /// Power-up panel controller. It supplies the boost-usage array, the skill-in-use flag and
    /// boost item counts, and it receives every slow-game click before the state switch handles
    /// that click.
    /// </summary>
    PowerUpIndex powerUpIndex;

    /// <summary>
    /// Menu Boost
    /// </summary>
    GameObject IGM_Boost;
    /// <summary>
    /// Boost purchase panel controller, used by the start screen's buy buttons and refreshed after
    /// a purchase response.
    /// </summary>
    BoostIndex boostIndex;

    /// <summary>
    /// Menu PlayerInfo
    /// </summary>
    GameObject IGM_PlayerInfo;
    IngamePlayerInfoIndex ingamePlayerInfoIndex;

    ///<summary>
    /// Menu PauseGame
    /// </summary>
    GameObject IGM_PauseGame;

    
    ///<summary>
    /// Menu LoseGame
    /// </summary>
    GameObject IGM_LoseGame;
    GameObject IGM_LoseGame_Hint;
    GameObject IGM_LoseGame_StatsBtn;
    GameObject IGM_LoseGame_Stats;

    ///<summary>
    /// Menu ExploredTime
    /// </summary>
    GameObject IGM_ExplodedTime;


    ///<summary>
    /// Menu GetGift
    /// </summary>
    GameObject IGM_GetGift;

    ///<summary>
    /// Menu OpenTheBox
    /// </summary>
    GameObject IGM_OpenTheBox;

    ///<summary>
    /// Menu VictoryGame
    /// </summary>
    GameObject IGM_VictoryGame;
    GameObject IGM_VictoryGame_StatsBtn;
    GameObject IGM_VictoryGame_Stats;
    GameObject IGM_VictoryGame_Reward;
    /// <summary>
    /// Reward view on the victory panel, filled by UpdateVictoryGameReward and UpdateEndGameItem.
    /// </summary>
    EndGameReward myEndGameReward;
    /// <summary>
    /// Reward view on the lose panel, filled by UpdateLostGameReward without items or map maximums.
    /// </summary>
    EndGameReward myEndGameRewardLost;

    /// <summary>
    /// Mission display on the victory panel. It is loaded at init and loaded again in
    /// EndGameStatsFinish, using the map-500 special mission or the mission for difficulty + 1.
    /// </summary>
    MapMissionDisplay mapmission;

    ///<summary>
    /// Menu LevelUp
    /// </summary>
    GameObject IGM_LevelUp;
    UILabel     IGM_LevelUp_Level;

    ///<summary>
    /// Menu Setting
    /// </summary>
    GameObject IGM_Setting;
    SettingIndex   IGM_Setting_Index;

    

    ///<summary>
    /// Menu AlphaBlend
    /// </summary>
    GameObject IGM_AlphaBlend;

    GameObject IGM_Waiting;

    ///<summary>
    /// Menu DevScene
    /// </summary>
    GameObject IGM_DevScene;
    
    ///<summary>
    /// Menu OnTouch
    /// </summary>
    GameObject IGM_OnTouch;


    ///<summary>
    /// Menu OnPlayerTouch
    /// </summary>
    GameObject IGM_OnPlayerTouch;

    GameObject IGM_LoadingScreen;
    GameObject IGM_RecUnLoad;

    UILabel IGM_GetGift_NameItem;
    UILabel IGM_GetGift_InfoItem;

    /// <summary>
    /// Frame-animation renderer on the open-box panel, driven through PlayAnim by the open-box
    /// timeline in Update.
    /// </summary>
    PixmaRenderer IGM_OpenBox_BoxAnim;
    /// <summary>
    /// Set by either open-box button. While it is true, Update plays the open-box timeline measured
    /// from timeupdateopenbox.
    /// </summary>
    private bool updateopenbox = false;
    /// <summary>
    /// Unscaled time at which an open-box button was pressed. Update compares it with
    /// Time.unscaledTime, so the timeline still runs while timeScale is 0.
    /// </summary>
    private float timeupdateopenbox = 0;

    // IGMText ID
    UILabel IGM_PauseGame_Title;
    UILabel IGM_PauseGame_Des;
    UILabel IGM_PauseGame_ChapterName;
    UILabel IGM_PauseGame_txtEnergy;
    
    UILabel IGM_PauseGame_txtAir;
    UILabel IGM_PauseGame_txtTurret;
    UILabel IGM_PauseGame_txtShip;
    UILabel IGM_PauseGame_txtTank;
    UILabel IGM_PauseGame_txtContainer;
    UILabel IGM_PauseGame_txtStar;

    UILabel IGM_LoseGame_Des;
    UILabel IGM_Losegame_ChapterName;
    UILabel IGM_LoseGame_txtEnergy;
    UILabel IGM_LoseGame_txtScore;
    
    UILabel IGM_LoseGame_txtAir;
    UILabel IGM_LoseGame_txtTurret;
    UILabel IGM_LoseGame_txtShip;
    UILabel IGM_LoseGame_txtTank;
    UILabel IGM_LoseGame_txtContainer;
    UILabel IGM_LoseGame_txtStar;

    UILabel IGM_VictoryGame_Des;
    UILabel IGM_VictoryGame_ChapterName;
    UILabel IGM_VictoryGame_Difficuslt;
    UILabel IGM_VictoryGame_txtEnergy;
    UILabel IGM_VictoryGame_txtScore;
    
    UILabel IGM_VictoryGame_txtAir;
    UILabel IGM_VictoryGame_txtTurret;
    UILabel IGM_VictoryGame_txtShip;
    UILabel IGM_VictoryGame_txtTank;
    UILabel IGM_VictoryGame_txtContainer;
    UILabel IGM_VictoryGame_txtStar;
    
    UILabel txtVersion;

    GameObject HUD_DamageText;
    GameObject HUD_EXPText;
    GameObject HUD_ComboText;
    GameObject HUD_BossWarning;
    GameObject HUD_SkillList;
    GameObject HUD_HPBar;
    GameObject HUD_CBBar;
    GameObject HUD_ScoreBar;
    GameObject HUD_BossHPBar;
    GameObject HUD_FPS;
    GameObject HUD_VER;
    GameObject HUD_TotalPlayerPower;

    GameObject IGM_Tutorial;
    GameObject IGM_BoostInfo;
    GameObject IGM_Conversation;

    // Reward
    StartGameReward myReward;

    /// <summary>
    /// Countdown that, once armed through setPauseGameDelayTime, drops the game from play into slow
    /// mode when it reaches zero. float.MaxValue means not armed, because decrementing it by a
    /// frame's deltaTime never reaches zero in practice.
    /// </summary>
    private float pauseGameDelayTime = float.MaxValue;


    //Log camera killed enemy
    private int allEnemy;
    /// <summary>
    /// Total stars the map can drop. setAllStarDrop and AllStarDropIncrease both add to it, so it
    /// only grows during a match.
    /// </summary>
    private int allStarDrop;

    /// <summary>
    /// Enemies killed so far. setCurentEnemy adds to it rather than replacing it.
    /// </summary>
    private int curentEnemy;
    /// <summary>
    /// Stars picked up so far. setCurentStarDrop replaces it, unlike the adding setters.
    /// </summary>
    private int curentStarDrop;

    /// <summary>
    /// Last value computed by GetTotalScore through UpdateScore. It is shown on the end panels,
    /// sent with the finish request and checked by score missions.
    /// </summary>
    private int totalScore;
    /// <summary>
    /// Score budget of this map and difficulty, read from GameCore at Init and split between stars
    /// and kills by GetTotalScore.
    /// </summary>
    private int mapScore;

    /// <summary>
    /// numAirs through numObjDesTroy are per-map totals, assigned through the setNum* setters.
    /// CheckMissionStatus uses them as targets when a mission element has Count &lt;= 0.
    /// </summary>
    private int numAirs;
    private int numTurrets;
    private int numShips;
    private int numTanks;
    private int numObjDesTroy;

    /// <summary>
    /// currentAirs through currentObjDesTroy are kill counts added to by the setCurrent* setters.
    /// They are shown on the pause panel and fed into the end-game stats array.
    /// </summary>
    private int currentAirs;
    private int currentTurrets;
    private int currentShips;
    private int currentTanks;
    private int currentObjDesTroy;
    /// <summary>
    /// Base fire damage and HP captured at Init. The level-up panel shows them as the "old" values
    /// next to the player's new base stats.
    /// </summary>
    private int currentDamage;
    private int currentHP;
    /// <summary>
    /// Starts false and is set only by ShowPlayerTakeDamage. The no-damage mission (element id 7)
    /// is marked done only while it is still false.
    /// </summary>
    private bool HitDamage;

    /// <summary>
    /// Win or lose flag that ShowEndGameWithTimer, setEndGameResult and the exploded-time countdown
    /// set before ShowEndGame is called with it.
    /// </summary>
    private bool endGameResult = false;
    /// <summary>
    /// Round-robin index into the damage-text pool under HUD_DamageText.
    /// </summary>
    private int currenttexthud = 0;
    /// <summary>
    /// Round-robin index into the shared EXP-text pool. Star, EXP, HP, cat and can popups all
    /// advance this same index.
    /// </summary>
    private int currentexptexthud = 0;
    /// <summary>
    /// Set when the revive button is pressed. The exploded-time coroutine checks it after its
    /// countdown and skips the loss result when it is true.
    /// </summary>
    private bool isReborn = false;
    private bool isPointEndGame = false;

    private float timeCouterUsingSkill = 0;

    /// <summary>
    /// Added to the elapsed time in the exploded-time countdown. It starts at 1 and grows by one
    /// for each non-revive click on that panel, so every extra tap takes a second off the time
    /// left.
    /// </summary>
    private int countClickExTime = 1;
    int countRestoreLife = 0;

    /// <summary>
    /// Volume captured at Init, restored on entering ON_GAME_PLAYING after slow mode lowered it to
    /// 0.2.
    /// </summary>
    private float tempSoundVolume;

    /// <summary>
    /// Per-boost usage counts, replaced from powerUpIndex before end-of-battle requests. Slot 4
    /// doubles stars and slot 5 doubles EXP, both in the sent values and in the reward views.
    /// </summary>
    private int[] itemBoostUse;
    private bool isTutorial;
    /// <summary>
    /// Set by ShowEndGameWithTimer. UpdateTimer clears it and acts once Time.time passes
    /// countdownActiveIGM.
    /// </summary>
    private bool requestCountdownActiveIGM;
    private float countdownActiveIGM;

    public float[] WaveAppearTime = new float[4];

    #region MonoBehaiv

    /// <summary>
    /// Resets per-match state, builds the menu from the prefab, wires buttons and labels, and
    /// starts the first tutorial step when one is pending. Leaves through the early returns if the
    /// prefab or any required panel is missing.
    /// </summary>
    public void Init()
    {
        Instance = this;
        m_state = MenuDef.MENUSTATE.ON_START_GAME;
        curentState = m_state;
        isNeedUpdate = false;
        isTutorial = false;
        requestCountdownActiveIGM = false;

        currenttexthud = 0;
        currentexptexthud = 0;
        countClickExTime = 1;
        countRestoreLife = 0;
        timeCouterUsingSkill = 0;
        isPointEndGame = false;
        // Seven slots, matching the boost ids 0 to 6 that the start screen can buy. This is what
        // the reward views read if no end request has refreshed it yet.
        itemBoostUse = new int[7];

        issue = InitResource("Menu/IGM");
        if (issue == 1) {
            // Plays every sound clip except a few skipped indices, and every explosion effect,
            // once before any panel is shown. PlayAllExpl mutes the volume while it does so and
            // restores it afterwards.
            PlayAllSoundEff();
            PlayAllExpl();

            issue = InitMenuObj();
            if (issue == 1) {
                // Starts with every shared panel hidden. Update then shows only what the
                // ON_START_GAME handler turns on.
                ShowAllObj(false);
                // Depth 1000 keeps message boxes above the panels, which are set to depths between
                // 0 and 300.
                DepthManager.setDepth(MessageBoxManagerObj, 1000);
                // Order matters: SetUpTextDf writes into labels that SetUpTextID looks up, so the
                // ids and labels must be set up first.
                SetUpButtonID();
                SetUpTextID();
                SetUpTextDf();
                HUD_FPS.SetActive(false);
                HUD_VER.SetActive(false);


                allEnemy = 0;
                allStarDrop = 0;

                curentEnemy = 0;
                curentStarDrop = 0;

                totalScore = 0;
                // Score budget keyed by the current map id and difficulty. GetTotalScore scales it
                // by the star and kill ratios.
                mapScore = GameCore.Instance.mapScore.GetValue(GameLoop.instance.getMapId(), GameLoop.instance.getMapDifficulty());
                // Computes and shows the starting score (0 stars, 0 kills), which also sets
                // totalScore.
                UpdateScore(0, 0);
            } else {
                // Leaving here means issue stays 0, so Update skips all menu logic and only logs
                // an error each frame.
                Utils.Log("<Color=Red>Init Menu Obj Error...!</Color>");
                return;
            }
        }else {
            Utils.Log("<Color=Red>Init Resource Obj Error...!</Color>");
            return;
        }

        isReborn = false;
        endGameResult = false;

        // Snapshots taken before any level-up in this match, so the level-up panel can show old
        // and new values side by side.
        currentDamage = GameInstance.mainPlayerInfo.baseFiredamage;
        currentHP = GameInstance.mainPlayerInfo.baseHp;

        tempSoundVolume = SoundManager.instance.getVolume();

        ConversationController.active = false;

        // Tutorial 0 takes priority over tutorial 2. Each one is started here with the panels it
        // needs to show or hide.
        if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(0))
        {
            GameInstance.mainPlayerInfo.tutorial.DoTutorial(1001, IGM_Boost, IGM_Tutorial, IGM_SlowGame, IGM_PauseGame, IGM_LoseGame, IGM_VictoryGame);
        }
        else if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(2))
        {
            GameInstance.mainPlayerInfo.tutorial.DoTutorial(3000, IGM_Boost, IGM_Tutorial, IGM_SlowGame, IGM_PauseGame, IGM_LoseGame, IGM_VictoryGame);
        }
    }

    

    /// <summary>
    /// Handles the Escape key once per frame. An open message box is closed first; otherwise the
    /// key acts only in slow, boost-info, settings and pause states.
    /// </summary>
    void HandleBackKey()
    {
        bool isBackButtonClick = false;
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            isBackButtonClick = true;
        }

        if (!isBackButtonClick)
            return;

        if (MessageBoxMng.isMessageBoxShow)
        {
            MessageBoxMng.CloseAllMessage();
            return;
        }
        
        switch (m_state)
        {
            // Escape in slow mode acts like the pause button (id 71), except while a tutorial is
            // active or a conversation of type 0 is on screen.
            case MenuDef.MENUSTATE.IGM_SLOWGAME:
                if (!GameInstance.mainPlayerInfo.tutorial.IsActive())
                    if (!ConversationController.isshowing || ConversationController.type != 0)
                        OnClick(71);
                break;
            case MenuDef.MENUSTATE.IGM_BOOSTINFO:
                // Escape on boost info acts like its back button (id 162).
                OnClick(162);
                break;
            case MenuDef.MENUSTATE.IGM_SETTING:
                // Escape in settings acts like its back button (id 100), which also saves the
                // settings.
                OnClick(100);
                break;
            case MenuDef.MENUSTATE.IGM_PAUSEGAME:
                // Asks for confirmation with question 2. The confirm button (133) maps that to
                // button 73, which leaves the match for the main menu.
                if (!MessageBoxMng.isMessageBoxShow)
                {
                    string Text = TextResource.Instance.GetText(131);
                    MessageBoxMng.ShowMessageBox(1, Text, 2, NGUIText.Alignment.Center);
                }else
                {
                    MessageBoxMng.CloseAllMessage();
                }
                break;
        }
    }

    /// <summary>
    /// When the application is sent to the background during play or slow mode, switches to the
    /// pause screen with time frozen. It is skipped while a tutorial or a type-0 conversation is
    /// showing.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            if (m_state == MenuDef.MENUSTATE.IGM_SLOWGAME || m_state == MenuDef.MENUSTATE.ON_GAME_PLAYING)
            {
                if (!GameInstance.mainPlayerInfo.tutorial.IsActive())
                {
                    if (!ConversationController.isshowing || ConversationController.type != 0)
                    {
                        ShowAllObj(false);
                        setState(MenuDef.MENUSTATE.IGM_PAUSEGAME);
                        Time.timeScale = 0f;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds one stamina each time server time passes the MenuMng threshold, then moves the
    /// threshold 300 further on. If the clock is far ahead, it catches up by one point per physics
    /// step, for example 900 seconds late gives three points over three steps.
    /// </summary>
    void FixedUpdate()
    {
        if (GameInstance.httpInst != null)
        {
            if (GameInstance.httpInst.getServertime() - GameInstance.httpInst.getServerStartTime() >= MenuMng.Instance.TimeUpdateEnegry)
            {
                GameInstance.mainPlayerInfo.staminar++;
                MenuMng.Instance.TimeUpdateEnegry += 300;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // lockTime is a global input lock. OnClick and OnPress ignore every button while it is
        // above zero, and this line counts it down in scaled time.
        GameLoop.instance.lockTime -= Time.deltaTime;
        if (GameLoop.instance.lockTime <= float.MinValue) {
            GameLoop.instance.lockTime = -1f;
        }

        if (issue == 1)
        {
            // Entry happens here, once per frame at most. If setState runs several times in one
            // frame, only the last state gets its entry work.
            if (m_state != curentState)
            {
                curentState = m_state;
                // Hides every shared panel before entry work, so each state shows only the panels
                // its own handler turns back on.
                ShowAllObj(false);
                OnChangeState();
                // Lets the new state's one-time setup run on this same frame.
                isNeedUpdate = false;
            }

            UpdateInput();
            HandleBackKey();


            // Runs in every state, so a skill drag can move the game between slow and play states
            // from any screen.
            UpdateUsingSkill();

            switch (m_state)
            {
                case MenuDef.MENUSTATE.ON_START_GAME:
                    // Puts time back to normal speed in case a previous screen left it slowed or
                    // frozen.
                    if (Time.timeScale < 1)
                        Time.timeScale = 1;
                    if (!isNeedUpdate)
                    {
                        OnStartGame();
                        isNeedUpdate = true;
                    }
                    // Runs each frame while on the start screen.
                    ShowActiveItemBoost();


                    // Tutorial 0 at step 1002 waits out _timeToNextStep in scaled time, then moves
                    // to step 1003.
                    if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(0) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 1002)
                    {
                        if (GameInstance.mainPlayerInfo.tutorial._timeToNextStep > 0)
                        {
                            GameInstance.mainPlayerInfo.tutorial._timeToNextStep -= Time.deltaTime;
                        }
                        else
                        {
                            GameInstance.mainPlayerInfo.tutorial.DoTutorial(1003);
                        }
                    }

                    // Tutorial 2 at step 3001 uses the same wait-then-advance pattern and moves to
                    // 3002.
                    if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(2) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 3001)
                    {
                        if (GameInstance.mainPlayerInfo.tutorial._timeToNextStep > 0)
                        {
                            GameInstance.mainPlayerInfo.tutorial._timeToNextStep -= Time.deltaTime;
                        }
                        else
                        {
                            GameInstance.mainPlayerInfo.tutorial.DoTutorial(3002);
                        }
                    }

                    // Steps 3002, 3004, 3006 and 3008 each check one boost item, with indices 0 to
                    // 3 in order. Owning at least one jumps two steps ahead (for example 3002 to
                    // 3004); otherwise the timer expiring moves one step ahead (3002 to 3003).
                    if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(2) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 3002)
                    {
                        if (powerUpIndex != null)
                        {
                            BoxCollider bc = boostIndex.transform.FindChild("Info/Nuclear/Price").GetComponent<BoxCollider>();
                            int count = powerUpIndex.getAmountBoostItem(0);
                            if (count >= 1) {
                                GameInstance.mainPlayerInfo.tutorial.DoTutorial(3004);
                            }
                        }

                        if (GameInstance.mainPlayerInfo.tutorial._timeToNextStep > 0)
                        {
                            GameInstance.mainPlayerInfo.tutorial._timeToNextStep -= Time.deltaTime;
                        }
                        else
                        {
                            GameInstance.mainPlayerInfo.tutorial.DoTutorial(3003);
                        }
                    }
                    // Same pattern for boost item 1: owning one moves 3004 to 3006, and the timer
                    // moves it to 3005.
                    if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(2) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 3004)
                    {
                        BoxCollider bc = boostIndex.transform.FindChild("Info/Lazer/Price").GetComponent<BoxCollider>();
                        int count = powerUpIndex.getAmountBoostItem(1);
                        if (count >= 1)
                        {
                            GameInstance.mainPlayerInfo.tutorial.DoTutorial(3006);
                        }

                        if (GameInstance.mainPlayerInfo.tutorial._timeToNextStep > 0)
                        {
                            GameInstance.mainPlayerInfo.tutorial._timeToNextStep -= Time.deltaTime;
                        }
                        else
                        {
                            GameInstance.mainPlayerInfo.tutorial.DoTutorial(3005);
                        }
                    }
                    // Same pattern for boost item 2: owning one moves 3006 to 3008, and the timer
                    // moves it to 3007.
                    if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(2) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 3006)
                    {
                        BoxCollider bc = boostIndex.transform.FindChild("Info/RainOfFire/Price").GetComponent<BoxCollider>();
                        int count = powerUpIndex.getAmountBoostItem(2);
                        if (count >= 1)
                        {
                            GameInstance.mainPlayerInfo.tutorial.DoTutorial(3008);
                        }

                        if (GameInstance.mainPlayerInfo.tutorial._timeToNextStep > 0)
                        {
                            GameInstance.mainPlayerInfo.tutorial._timeToNextStep -= Time.deltaTime;
                        }
                        else
                        {
                            GameInstance.mainPlayerInfo.tutorial.DoTutorial(3007);
                        }
                    }
                    // Same pattern for boost item 3: owning one moves 3008 to 3010, and the timer
                    // moves it to 3009.
                    if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(2) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 3008)
                    {
                        BoxCollider bc = boostIndex.transform.FindChild("Info/Shield/Price").GetComponent<BoxCollider>();
                        int count = powerUpIndex.getAmountBoostItem(3);
                        if (count >= 1)
                        {
                            GameInstance.mainPlayerInfo.tutorial.DoTutorial(3010);
                        }

                        if (GameInstance.mainPlayerInfo.tutorial._timeToNextStep > 0)
                        {
                            GameInstance.mainPlayerInfo.tutorial._timeToNextStep -= Time.deltaTime;
                        }
                        else
                        {
                            GameInstance.mainPlayerInfo.tutorial.DoTutorial(3009);
                        }
                    }
                    break;

                case MenuDef.MENUSTATE.ON_GAME_PLAYING:
                    if (Time.timeScale < 1)
                        Time.timeScale = 1;
                    // The first pass sets up the play layout, and every pass checks the end-game
                    // countdown. So the delayed victory or loss result can only come out while in
                    // this state.
                    OnGamePlaying();
                    // Armed countdown: for example, after setPauseGameDelayTime(2), about two
                    // seconds of play later the game is paused into slow mode and the countdown is
                    // disarmed again.
                    if (pauseGameDelayTime > 0)
                    {
                        pauseGameDelayTime -= Time.deltaTime;
                    }else
                    {
                        pauseGameDelayTime = float.MaxValue;
                        GameCore.Instance.gameStatus.SetGamePause(true);
                        setState(MenuDef.MENUSTATE.IGM_SLOWGAME);
                    }

                    // While trigger 2 is at step 3000 on this map, time is frozen each frame,
                    // overriding the reset to 1 just above.
                    if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTrigger(2, GameLoop.instance.getMapId()) && GameInstance.mainPlayerInfo.tutorial.CurrentTriggerStep(2) == 3000)
                    {
                        Time.timeScale = 0;
                    }
                    break;

                case MenuDef.MENUSTATE.IGM_SLOWGAME:
                    if (!isNeedUpdate)
                    {
                        OnSlowGame();
                        isNeedUpdate = true;
                    }
                    break;
                case MenuDef.MENUSTATE.IGM_PAUSEGAME:
                    if (!isNeedUpdate)
                    {
                        OnPauseGame();
                        isNeedUpdate = true;
                    }
                    break;

                case MenuDef.MENUSTATE.IGM_POPUP:
                    break;

                // Lose and victory handlers run every frame. They only switch panels on and set
                // depths, and HidenMenuObj skips objects that are already in the wanted state.
                case MenuDef.MENUSTATE.IGM_LOSEGAME:
                    OnLoseGame();
                    break;

                case MenuDef.MENUSTATE.IGM_VICTORYGAME:
                    OnVictoryGame();
                    break;
                case MenuDef.MENUSTATE.IGM_OPENTHEBOX:
                    // Open-box timeline in unscaled seconds after the click: 0 to 1 s loops
                    // animation "1", 1 to 3 s plays "2" once, and after 3 s the gift screen opens.
                    // The later thresholds are checked first so that each range picks one branch,
                    // and PlayAnim does nothing if that animation is already set.
                    if (updateopenbox)
                    {
                        if (Time.unscaledTime > timeupdateopenbox + 3)
                        {
                            setState(MenuDef.MENUSTATE.IGM_GETGIFT);

                        }else if (Time.unscaledTime > timeupdateopenbox + 1)
                        {
                            PlayAnim(IGM_OpenBox_BoxAnim, "2", false, true);
                        }else if (Time.unscaledTime > timeupdateopenbox)
                        {
                            PlayAnim(IGM_OpenBox_BoxAnim, "1", true, true);
                        }
                    }
                        
                    OpenTheBox();
                    break;

                case MenuDef.MENUSTATE.IGM_GETGIFT:
                    GetGift();
                    break;
                case MenuDef.MENUSTATE.IGM_LEVELUP:
                    OnLevelUp();
                    break;
                case MenuDef.MENUSTATE.IGM_SETTING:
                    OnSetting();
                    break;
                case MenuDef.MENUSTATE.IGM_EXPLODEDTIME:
                    // The exploded-time panel is laid out once. Its countdown runs in the
                    // coroutine that OnChangeState started.
                    if (!isNeedUpdate)
                    {
                        
                        UpdateExplodedTime();
                        isNeedUpdate = true;
                    }
                    break;
                case MenuDef.MENUSTATE.TUTORIAL:
                    UpdateTutorial();
                    break;
                case MenuDef.MENUSTATE.IGM_BOOSTINFO:
                    break;

                default:
                    break;
            }
        }
        else
        {
            // Init did not succeed, so no menu logic runs and this error is logged every frame.
            Utils.CLog("-----------------------error");
        }
    }

    /// <summary>
    /// One-time entry work for the state just applied by Update: time scale, sound, label contents
    /// and which coroutines run.
    /// </summary>
    private void OnChangeState()
    {

        // The tap-anywhere collider is turned off on every change. Only slow mode and the
        // exploded-time screen turn it back on.
        BoxCollider touch_anypos = IGM_OnTouch.GetComponent<BoxCollider>();
        if ((bool)touch_anypos)
            touch_anypos.enabled = false;
        switch (m_state)
        {
            case MenuDef.MENUSTATE.ON_START_GAME:
                // Applies the manager's current volume again on the start screen.
                if (SoundManager.instance != null)
                    SoundManager.instance.setVolume(SoundManager.instance.getVolume());
                Time.timeScale = 1f;
                break;

            case MenuDef.MENUSTATE.ON_GAME_PLAYING:
                IGM_OnPlayerTouch.GetComponent<BoxCollider>().enabled = false;
                // Restores the volume captured at Init, undoing the 0.2 that slow mode sets.
                if (SoundManager.instance != null)
                    SoundManager.instance.setVolume(tempSoundVolume);
                Time.timeScale = 1f;
                break;

            case MenuDef.MENUSTATE.IGM_SLOWGAME:
                // Slow mode lowers the volume to 0.2 except during a tutorial, and enables
                // tap-anywhere so that OnPress 101 can resume play.
                powerUpIndex.CorrectSkillPos();
                if (SoundManager.instance != null)
                {
                    if (!GameInstance.mainPlayerInfo.tutorial.IsActive())
                        SoundManager.instance.setVolume(0.2f);
                }
                if ((bool)touch_anypos)
                    touch_anypos.enabled = true;
                break;

            case MenuDef.MENUSTATE.IGM_PAUSEGAME:
                // Pause entry stops the music, refreshes map title and kill counts, and reloads
                // the reward preview for the current map and difficulty.
                SoundManager.instance.PauseMusic();
                UpdatePauseText();

                int mapid = AdventureController.instance.mapID;
                int difficulty = AdventureController.instance.mapDifficulty;

                myReward.UpdateRewardInfo(mapid, difficulty);

                break;

            case MenuDef.MENUSTATE.IGM_POPUP:
                break;

            case MenuDef.MENUSTATE.IGM_LOSEGAME:
                // Counts deaths across matches through GameInstance.dieCount.
                GameInstance.dieCount++;
                // Fills the lose panel after one frame. The value 2 is passed on to the coroutine.
                StartCoroutine(UpdateScoreEndGame(IGM_LoseGame, 2));
                Time.timeScale = 0f;
                // The hint is shown on every third death, or on the first death ever (remembered
                // in saved settings), but never during tutorial 0. For example, with dieCount
                // going from 2 to 3 the hint shows and the count resets to 0.
                if (GameInstance.dieCount >= 3 && !GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(0))
                {
                    GameInstance.dieCount = 0;
                    IGM_LoseGame_Hint.SetActive(true);
                    IGM_LoseGame_Hint.GetComponent<LoseGameHint>().Init();
                }else if (!GameLoop.instance.gameSettings.isFirstTimeDiedRecomment && !GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(0))
                {
                    GameLoop.instance.gameSettings.isFirstTimeDiedRecomment = true;
                    GameLoop.instance.SaveSettings();
                    GameInstance.dieCount = 0;
                    IGM_LoseGame_Hint.SetActive(true);
                    IGM_LoseGame_Hint.GetComponent<LoseGameHint>().Init();
                }else
                {
                    IGM_LoseGame_Hint.SetActive(false);
                }
                break;

            case MenuDef.MENUSTATE.IGM_VICTORYGAME:
                // The "Victory" label is hidden only on map 500.
                GameObject victoryLabel = FindChildObj(IGM_VictoryGame, "Info/LocationName/Victory");
                if (victoryLabel != null)
                    victoryLabel.SetActive(GameLoop.instance.getMapId() != 500);
                GameInstance.dieCount = 0;
                IGM_VictoryGame_StatsBtn.SetActive(false);
                StartCoroutine(UpdateScoreEndGame(IGM_VictoryGame, 2));
                // Plays sound 23 through the music channel for the victory screen, with time
                // frozen right after.
                SoundManager.instance.PlayMusic(SoundManager.instance.mySounds[23], false, SoundManager.instance.getVolume());
                Time.timeScale = 0f;
                if (GameLoop.instance != null)
                    UpdateVictoryDiff(GameLoop.instance.getMapDifficulty());
                UpdateShareButton();
                break;

            // Level-up entry freezes time and shows the new level, the level rewards, and old
            // values (from Init) against the current base damage and HP.
            case MenuDef.MENUSTATE.IGM_LEVELUP:
                Time.timeScale = 0f;
                IGM_LevelUp_Level.text = GameInstance.mainPlayerInfo.level.ToString();
                RewardGrid myRewardGrid = IGM_LevelUp.transform.FindChild("Info/Rewards/ScrollView/UIGrid").GetComponent<RewardGrid>();
                myRewardGrid.UpdateLevelUpItem(GameInstance.mainPlayerInfo.rewardLevelUp.getRewardElem());
                UILabel pointLabel = IGM_LevelUp.transform.FindChild("Info/Bonus/Damage/Old").GetComponent<UILabel>();
                pointLabel.text = ": " + currentDamage.ToString();
                pointLabel = IGM_LevelUp.transform.FindChild("Info/Bonus/Damage/New").GetComponent<UILabel>();
                pointLabel.text = GameInstance.mainPlayerInfo.baseFiredamage.ToString();
                pointLabel = IGM_LevelUp.transform.FindChild("Info/Bonus/Hp/Old").GetComponent<UILabel>();
                pointLabel.text = ": " + currentHP.ToString();
                pointLabel = IGM_LevelUp.transform.FindChild("Info/Bonus/Hp/New").GetComponent<UILabel>();
                pointLabel.text = GameInstance.mainPlayerInfo.baseHp.ToString();
                // Copies the current base stats into the temp fields on mainPlayerInfo.
                GameInstance.mainPlayerInfo.tempBaseFiredamage = GameInstance.mainPlayerInfo.baseFiredamage;
                GameInstance.mainPlayerInfo.tempBaseHp = GameInstance.mainPlayerInfo.baseHp;
                UpdateShareButton();
                break;

            case MenuDef.MENUSTATE.IGM_SETTING:
                IGM_Setting.SetActive(true);
                break;

            case MenuDef.MENUSTATE.IGM_OPENTHEBOX:
                Time.timeScale = 0f;
                break;

            case MenuDef.MENUSTATE.IGM_GETGIFT:
                Time.timeScale = 0f;
                break;
            // Revive screen entry. Price comes from gamePrices[2]; while free revives remain, the
            // free button shows "count/3", otherwise the paid button shows the price.
            case MenuDef.MENUSTATE.IGM_EXPLODEDTIME:
                Time.timeScale = 0f;
                isReborn = false;

                int reborn_price = (GameInstance.gamePrices[2] as PricingObject).getMatValue();

                GameObject FreeReborn = IGM_ExplodedTime.transform.FindChild("Info/btnRevive/Free").gameObject;
                GameObject PaidReborn = IGM_ExplodedTime.transform.FindChild("Info/btnRevive/Diamond").gameObject;
                if (GameInstance.mainPlayerInfo.freeRebornCounter > 0) {
                    FreeReborn.SetActive(true);
                    PaidReborn.SetActive(false);
                    UILabel freeCount = FreeReborn.transform.FindChild("Count").GetComponent<UILabel>();
                    freeCount.text = GameInstance.mainPlayerInfo.freeRebornCounter + "/3";
                }else {
                    FreeReborn.SetActive(false);
                    PaidReborn.SetActive(true);
                    UILabel RbPrice = PaidReborn.transform.FindChild("Price").GetComponent<UILabel>();
                    RbPrice.text = "" + reborn_price;
                }

                // The revive collider is turned off when coins are below the price, then forced on
                // while any free revive remains. For example, 5 coins against a price of 10 with 0
                // free revives leaves it off, but 1 free revive turns it on.
                BoxCollider bc = FindChildObj(IGM_ExplodedTime, "Info/btnRevive").GetComponent<BoxCollider>();
                if (bc.enabled && GameInstance.mainPlayerInfo.creditInfos.getCoin() < reborn_price)
                    bc.enabled = false;

                bc.enabled = bc.enabled || GameInstance.mainPlayerInfo.freeRebornCounter > 0;

                if((bool)touch_anypos)
                    touch_anypos.enabled = true;

                // Before tutorial 0 reaches step 1004, dying skips the revive offer: the tutorial
                // overlays are hidden and a loss is reported at once.
                if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(0) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() < 1004) {
                    TutorialController.Instance.Conversation.SetActive(false);
                    TutorialController.Instance.HintWithCursor.SetActive(false);
                    setEndGameResult(false);
                    ShowEndGame(endGameResult);
                }
                else if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTrigger(0)) {
                    GameInstance.mainPlayerInfo.tutorial.DoTrigger(0, 1000, IGM_ExplodedTime);
                }
                else {
                    // Normal case: a six-second revive countdown that reports a loss if no revive
                    // happens in time.
                    StartCoroutine(UpdateExploredTime(IGM_ExplodedTime, 6));
                }
                break;
            // The boost info overlay hides the touch catchers and the boost and power-up panels.
            // Its back button (162) restores the touch catchers and the start state.
            case MenuDef.MENUSTATE.IGM_BOOSTINFO:
                IGM_OnTouch.SetActive(false);
                IGM_OnPlayerTouch.SetActive(false);
                IGM_Boost.SetActive(false);
                IGM_PowerUp.SetActive(false);
                IGM_BoostInfo.SetActive(true);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Press events (as opposed to clicks) from the touch catchers. Ignored while lockTime is
    /// positive.
    /// </summary>
    public void OnPress(int button_id) {
        if (GameLoop.instance.lockTime > 0f) {
            return;
        }
        switch (m_state) {
            case MenuDef.MENUSTATE.ON_START_GAME:
                switch (button_id) {

                    // Id 102 is the OnPlayerTouch catcher. A press on it is passed on to the
                    // player's OnMouseDownXXX.
                    case 102:
                        CPlayer playerCheat = GameInstance.mainPlayer.GetComponent<CPlayer>();
                        playerCheat.OnMouseDownXXX();
                        break;
                }
                break;

            case MenuDef.MENUSTATE.IGM_SLOWGAME:
                switch (button_id) {

                    // Id 101 is the tap-anywhere catcher. A press in slow mode resumes play unless
                    // tutorial 0 is at step 1005 or 1007, trigger 2 is at 3000, or a type-0
                    // conversation is showing. At trigger step 3001 it only advances the trigger
                    // to 3002.
                    case 101:
                        if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(0)
                            && (GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 1005 || GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 1007))
                        {
                            return;
                        }

                        if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTrigger(2, GameLoop.instance.getMapId()) && GameInstance.mainPlayerInfo.tutorial.CurrentTriggerStep(2) == 3000
                            || ConversationController.isshowing && ConversationController.type == 0)
                        {
                            return;
                        }
                        if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTrigger(2, GameLoop.instance.getMapId()) && GameInstance.mainPlayerInfo.tutorial.CurrentTriggerStep(2) == 3001)
                        {
                            GameInstance.mainPlayerInfo.tutorial.DoTrigger(2, 3002);
                            return;
                        }
                        GameCore.Instance.gameStatus.SetGamePause(false);
                        Instance.setState(MenuDef.MENUSTATE.ON_GAME_PLAYING);
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Single entry point for button clicks. It ignores input during lockTime, sends clicks to the
    /// message box while one is open, and otherwise routes by the current state.
    /// </summary>
    public void OnClick(int button_id)
    {
        if (GameLoop.instance.lockTime > 0f) {
            return;
        }
        if (MessageBoxMng.isMessageBoxShow) {
            UpdateMessageBoxOnClick(button_id);
            return;
        }

        switch (m_state)
        {
            case MenuDef.MENUSTATE.ON_START_GAME:
                OnClickStartGame(button_id);
                break;

            case MenuDef.MENUSTATE.ON_GAME_PLAYING:
                OnClickGamePlaying(button_id);
                break;

            case MenuDef.MENUSTATE.IGM_SLOWGAME:
                OnClickSlowGame(button_id);
                break;
            case MenuDef.MENUSTATE.IGM_PAUSEGAME:
                OnClickPauseGame(button_id);
                break;

            case MenuDef.MENUSTATE.IGM_POPUP:
                break;

            case MenuDef.MENUSTATE.IGM_LOSEGAME:
                OnClickLoseGame(button_id);
                break;

            case MenuDef.MENUSTATE.IGM_VICTORYGAME:
                OnClickVictoryGame(button_id);
                break;

            case MenuDef.MENUSTATE.IGM_LEVELUP:
                OnClickLevelUp(button_id);
                break;

            case MenuDef.MENUSTATE.IGM_OPENTHEBOX:
                OnClickOpenTheBox(button_id);
                break;

            case MenuDef.MENUSTATE.IGM_GETGIFT:
                OnClickGetGift(button_id);
                break;
            case MenuDef.MENUSTATE.IGM_EXPLODEDTIME:
                OnClickExpTime(button_id);
                break;

            case MenuDef.MENUSTATE.IGM_SETTING:
                OnClickSetting(button_id);
                break;
            case MenuDef.MENUSTATE.TUTORIAL:
                OnClickTutorial(button_id);
                break;
            case MenuDef.MENUSTATE.IGM_BOOSTINFO:
                OnClickBoostInfo(button_id);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Message box buttons: 132 closes box 0, 134 closes box 1, and 133 closes box 1 and then
    /// replays the confirmed action as a normal click. Question 2 maps to 73 (quit), 3 to 79
    /// (lose-screen continue) and 4 to 76 (replay).
    /// </summary>
    private void UpdateMessageBoxOnClick (int button_id) {
        switch (button_id) {
            case 132:
                MessageBoxMng.CloseMessage(0);
                break;
            case 134:
                MessageBoxMng.CloseMessage(1);
                break;
            case 133:
                MessageBoxMng.CloseMessage(1);
                switch (MessageBoxMng.QuestionId) {
                    case 2:
                        OnClick(73);
                        break;
                    case 3:
                        OnClick(79);
                        break;
                    case 4:
                        OnClick(76);
                        break;
                }
                break;
        }
    }

    private void OnClickStartGame(int button_id)
    {
        // The start screen takes no clicks while tutorial 2 is pending; the tutorial steps in
        // Update drive purchases instead.
        if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(2))
            return;

        switch (button_id)
        {
            case 102:
                CPlayer playerCheat = GameInstance.mainPlayer.GetComponent<CPlayer>();
                playerCheat.OnMouseDownXXX();
                break;
            // Ids 0 to 6 buy the boost item with the same index and show a matching popup text.
            case 2:
                boostIndex.PurBoostItem(2);
                MessageBoxMng.AddTextPopup(TextResource.Instance.GetText(194), 0, 0);
                break;
            case 6:
                boostIndex.PurBoostItem(6);
                MessageBoxMng.AddTextPopup(TextResource.Instance.GetText(198), 0, 0);
                break;
            case 3:
                boostIndex.PurBoostItem(3);
                MessageBoxMng.AddTextPopup(TextResource.Instance.GetText(195), 0, 0);
                break;
            case 5:
                boostIndex.PurBoostItem(5);
                MessageBoxMng.AddTextPopup(TextResource.Instance.GetText(197), 0, 0);
                break;
            case 4:
                boostIndex.PurBoostItem(4);
                MessageBoxMng.AddTextPopup(TextResource.Instance.GetText(196), 0, 0);
                break;
            case 0:
                boostIndex.PurBoostItem(0);
                MessageBoxMng.AddTextPopup(TextResource.Instance.GetText(192), 0, 0);
                break;
            case 1:
                boostIndex.PurBoostItem(1);
                MessageBoxMng.AddTextPopup(TextResource.Instance.GetText(193), 0, 0);
                break;
            
            case 158:
                break;
            case 159:
                break;
            // Opens the boost info overlay. OnChangeState hides the other start-screen panels for
            // it.
            case 161:
                setState(MenuDef.MENUSTATE.IGM_BOOSTINFO);
                break;
        }
    }

    private void OnClickGamePlaying(int button_id)
    {
        switch (button_id)
        {
            case 71:
                break;

            default:
                break;
        }
    }

    private void OnClickSlowGame(int button_id)
    {
        // Every slow-mode click goes to the power-up panel first, so its own buttons work from
        // here as well as the pause button below.
        powerUpIndex.OnClick(button_id);
        switch (button_id)
        {
            
            // Id 71 is btnPause: it hides the panels, requests the pause state and freezes time at
            // once, without waiting for the state change.
            case 71:
                ShowAllObj(false);
                setState(MenuDef.MENUSTATE.IGM_PAUSEGAME);
                Time.timeScale = 0f;
                break;
            case 101:
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Pause screen buttons, as wired in SetUpButtonID: 72 home, 74 resume, 75 replay, 77 settings.
    /// Ids 73 and 76 arrive as replayed clicks from confirmed message boxes.
    /// </summary>
    private void OnClickPauseGame(int button_id)
    {
        switch (button_id)
        {
            case 72:
                string Text;
                // The quit confirmation uses a different text when the player holds gift boxes.
                // Both ask question 2.
                if (GameInstance.playerscript .GetNumberOfGiftBox() > 0) 
                {
                    Text = TextResource.Instance.GetText(134);
                    MessageBoxMng.ShowMessageBox(1, Text, 2, NGUIText.Alignment.Center);
                }
                else
                {
                    Text = TextResource.Instance.GetText(131);
                    MessageBoxMng.ShowMessageBox(1, Text, 2, NGUIText.Alignment.Center);
                }
               
                break;
            case 73:
                // Quitting is blocked during tutorial 0.
                if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(0))
                {
                    return;
                }
                long id = GameInstance.mainPlayerInfo.privateKey;
                int mapid = AdventureController.instance.mapID;
                int difficulty = AdventureController.instance.mapDifficulty;
                // Star and EXP are raised to 1 when zero, then doubled when boost slot 4 or 5 was
                // used. For example, 0 stars becomes 1, or 2 with the double-star boost.
                int star = GameInstance.playerscript.GetStarEarned() == 0 ? 1 : GameInstance.playerscript.GetStarEarned();
                int exp = GameInstance.playerscript.GetEXPEarned() == 0 ? 1 : GameInstance.playerscript.GetEXPEarned();
                int cat = GameInstance.playerscript.GetCatCount();
                int can = GameInstance.playerscript.GetCanCount();
                itemBoostUse = powerUpIndex.getItemBoostUse();

                if (itemBoostUse[4] > 0)
                {
                    star *= 2;
                }
                if (itemBoostUse[5] > 0)
                {
                    exp *= 2;
                }
                GameInstance.achiTracking.battleVar_isRestartBattle = true;
                // Reports the battle as lost, with no gift box, score 0 and no mission statuses,
                // then goes back to the menu.
                GameInstance.httpInst.SendFinishBattle(mapid, difficulty, id, star, exp, false, false, 0, itemBoostUse, cat, can, null);
                BackToMainMenu();
                break;
            case 74:
                setState(MenuDef.MENUSTATE.IGM_SLOWGAME);
                SoundManager.instance.ResumeMusic();
                // Resume returns to slow mode at 0.3 speed. The slow-state handler in Update does
                // not touch timeScale, so the speed stays 0.3 until play resumes.
                Time.timeScale = 0.3f;
                break;
            case 75:
                string replayText = string.Empty;
                if (GameInstance.playerscript.GetNumberOfGiftBox() > 0)
                {
                    replayText = TextResource.Instance.GetText(133);
                }else
                {
                    replayText = TextResource.Instance.GetText(132);
                }
                // Replay asks question 4, whose confirmation comes back here as button 76.
                MessageBoxMng.ShowMessageBox(1, replayText, 4, NGUIText.Alignment.Center);
                break;
            case 76:
                // Replay needs the map's stamina cost. When stamina is short, error -8 goes to the
                // HTTP handler; otherwise the enter request is sent and the cost is taken off the
                // local stamina.
                if (GameLoop.instance.GetPlayerStamina() < GameLoop.instance.getMapStamina())
                {
                    GameInstance.httpInst.HandleError(-8);
                }
                else
                {
                    MenuMng.Instance.connectBtlFromIGM();
                    GameInstance.httpInst.SendEnterBattle(AdventureController.instance.mapID, AdventureController.instance.mapDifficulty, true, powerUpIndex.getItemBoostUse());
                    Time.timeScale = 1f;
                    setState(MenuDef.MENUSTATE.IGM_SLOWGAME);
                    GameLoop.instance.SetPlayerStamina(GameLoop.instance.GetPlayerStamina() - GameLoop.instance.getMapStamina());

                }
                break;

            case 77:
                // Before opening settings, syncs the music, sound, effect and finger-move controls
                // with the saved settings.
                UIChecker music = (UIChecker)IGM_Setting.transform.FindChild("Info/Music/btnMusic").GetComponent("UIChecker");
                music.Set(GameLoop.instance.gameSettings.isBGSounds);

                UIChecker sound = (UIChecker)IGM_Setting.transform.FindChild("Info/Sound/btnSound").GetComponent("UIChecker");
                sound.Set(GameLoop.instance.gameSettings.isSFXSounds);

                UIChecker effect = (UIChecker)IGM_Setting.transform.FindChild("Info/Effect/btnEffect").GetComponent("UIChecker");
                effect.Set(GameLoop.instance.gameSettings.isEffects);

                IGM_Setting_Index.setFinghtMove(GameLoop.instance.gameSettings.isFingerMove);


                UISlider sldDraggingDelay = (UISlider)IGM_Setting.transform.FindChild("Info/DraggingDelay/sldDraggingDelay").GetComponent("UISlider");
                sldDraggingDelay.value = GameLoop.instance.gameSettings.draggingDelay;
                UILabel draggingLabel = (UILabel)sldDraggingDelay.transform.FindChild("Thumb/lbl").GetComponent("UILabel");
                // The slider value is shown on a 1 to 5 scale: round(value * 4 + 1), so 0.5 shows
                // as 3.
                draggingLabel.text = Mathf.RoundToInt(GameLoop.instance.gameSettings.draggingDelay * 4 + 1).ToString();

                setState(MenuDef.MENUSTATE.IGM_SETTING);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Lose screen buttons: 81 stats toggle, 78 map (with confirmation), 80 replay. 79 arrives from
    /// the confirmed box, and 34, 35 and 36 open a main-menu section.
    /// </summary>
    private void OnClickLoseGame(int button_id)
    {
        switch (button_id)
        {
            case 81:
                // Toggles between the kill-stats view and the rewards view of this panel.
                ShowScoreEndGame(IGM_LoseGame, !isPointEndGame);
                break;
            case 78:
                string Text = TextResource.Instance.GetText(131);
                // Asks question 3, whose confirmation comes back as button 79.
                MessageBoxMng.ShowMessageBox(1, Text, 3, NGUIText.Alignment.Center);
                break;
            case 79:
                if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(0))
                {
                    return;
                }
                Time.timeScale = 1f;
                // A level gained during the match is shown on the level-up screen before leaving.
                // curentLevel is moved up first so the screen is shown only once.
                if (GameInstance.mainPlayerInfo.curentLevel < GameInstance.mainPlayerInfo.level)
                {
                    GameInstance.mainPlayerInfo.curentLevel = GameInstance.mainPlayerInfo.level;
                    setState(MenuDef.MENUSTATE.IGM_LEVELUP);
                    ShowAllObj(false);
                }
                else
                {
                    BackToMainMenu();
                }
                break;
            case 35:
                Time.timeScale = 1f;
                // Sets the section the main menu should open on, then leaves the match.
                GameInstance.menuState = MenuDef.MENUSTATE.SHOP;
                BackToMainMenu();
                break;
            case 34:
                Time.timeScale = 1f;
                GameInstance.menuState = MenuDef.MENUSTATE.INVENTORY_EQUIP;
                BackToMainMenu();
                break;
            case 36:
                Time.timeScale = 1f;
                GameInstance.menuState = MenuDef.MENUSTATE.POPUP_MISSION;
                BackToMainMenu();
                break;
            case 80:
                if (GameLoop.instance.GetPlayerStamina() < GameLoop.instance.getMapStamina())
                {
                    GameInstance.httpInst.HandleError(-8);
                }
                else
                {
                    Time.timeScale = 1f;
                    MenuMng.Instance.connectBtlFromIGM();
                    GameInstance.httpInst.SendEnterBattle(AdventureController.instance.mapID, AdventureController.instance.mapDifficulty, true, powerUpIndex.getItemBoostUse());
                    setState(MenuDef.MENUSTATE.IGM_SLOWGAME);
                    GameLoop.instance.SetPlayerStamina(GameLoop.instance.GetPlayerStamina() - GameLoop.instance.getMapStamina());
                }
                break;


            case 103:
            case 104:
            case 105:
            case 106:
            case 107:
                // Item-slot buttons 103 to 107 only log their zero-based index on this screen.
                Utils.Log("IGM_ENDGAME_ITEM_" + (button_id - 103));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Called with the result of a share. Success shows one of two texts depending on whether a
    /// share has been counted before. Failure shows an error and re-enables the share buttons
    /// disabled at click time. The waiting overlay is hidden in both cases.
    /// </summary>
    public void ShareFacebookCB (bool success) {
        if (success) {
            string Text = string.Empty;
            if (GameInstance.mainPlayerInfo.facebookSharedCounter >= 1) {
                Text = TextResource.Instance.GetText(142);
            }
            else {
                Text = TextResource.Instance.GetText(143);
            }
            AddTextPopup(Text);
        }
        else {
            string Text = TextResource.Instance.GetText(144);
            AddTextPopup(Text);
            GameObject btnShare, btnBonus;
            // The share can start from either the victory or the level-up screen, so the current
            // state picks which panel's buttons to restore.
            if (m_state == MenuDef.MENUSTATE.IGM_VICTORYGAME) {
                btnShare = FindChildObj(IGM_VictoryGame, "Info/btnShare");
                btnBonus = FindChildObj(IGM_VictoryGame, "Info/btnShareBonus");
            }
            else {
                btnShare = FindChildObj(IGM_LevelUp, "Info/btnShare");
                btnBonus = FindChildObj(IGM_LevelUp, "Info/btnShareBonus");
            }
            btnShare.GetComponent<UIButton>().isEnabled = true;
            btnBonus.GetComponent<UIButton>().isEnabled = true;
        }
        IGM_Waiting.SetActive(false);
    }

    /// <summary>
    /// Victory buttons: 91 stats toggle, 88 share (both share buttons use it), 89 next, 90 replay,
    /// 103 to 107 item slots.
    /// </summary>
    private void OnClickVictoryGame(int button_id)
    {
        
        switch (button_id)
        {
            case 91:
                ShowScoreEndGame(IGM_VictoryGame, !isPointEndGame);
                break;
            case 88:
                if (FB.IsLoggedIn) {
                    GameObject btnShare = FindChildObj(IGM_VictoryGame, "Info/btnShare");
                    GameObject btnBonus = FindChildObj(IGM_VictoryGame, "Info/btnShareBonus");
                    // Both share buttons are disabled while the share runs and stay disabled
                    // unless ShareFacebookCB reports a failure.
                    btnShare.GetComponent<UIButton>().isEnabled = false;
                    btnBonus.GetComponent<UIButton>().isEnabled = false;
                    FacebookShareHelper.ShareVictory(GameLoop.instance.getMapId(), GameLoop.instance.getMapDifficulty(), totalScore);
                    IGM_Waiting.SetActive(true);
                }else {
                    string Text = TextResource.Instance.GetText(141);
                    MessageBoxMng.AddTextPopup(Text, 10000, 10000);
                }
                break;
            case 89:
                if (GameInstance.mainPlayerInfo != null)
                {
                    // As on the lose screen, a level gained during the match shows the level-up
                    // screen first. Time stays frozen for it.
                    if (GameInstance.mainPlayerInfo.curentLevel < GameInstance.mainPlayerInfo.level)
                    {
                        GameInstance.mainPlayerInfo.curentLevel = GameInstance.mainPlayerInfo.level;
                        setState(MenuDef.MENUSTATE.IGM_LEVELUP);
                        ShowAllObj(false);
                    }
                    else
                    {
                        Time.timeScale = 1f;
                        BackToMainMenu();
                    }
                }
                else
                {
                    Time.timeScale = 1f;
                    BackToMainMenu();
                }
                break;
            case 90:
                if (GameLoop.instance.GetPlayerStamina() < GameLoop.instance.getMapStamina())
                {
                    GameInstance.httpInst.HandleError(-8);
                }
                else
                {
                    MenuMng.Instance.connectBtlFromIGM();
                    GameInstance.httpInst.SendEnterBattle(AdventureController.instance.mapID, AdventureController.instance.mapDifficulty, true, powerUpIndex.getItemBoostUse());
                    Time.timeScale = 1f;
                    setState(MenuDef.MENUSTATE.IGM_SLOWGAME);
                    GameLoop.instance.SetPlayerStamina(GameLoop.instance.GetPlayerStamina() - GameLoop.instance.getMapStamina());
                }
                break;
            case 103:
            case 104:
            case 105:
            case 106:
            case 107:
                Utils.Log("IGM_ENDGAME_ITEM_" + (button_id - 103));
                // Shows item slot (id - 103) on the gift screen. curentState is set together with
                // m_state, so Update sees no change: the panels are not hidden and OnChangeState
                // does not run, which keeps the victory panel visible under the gift panel.
                UpdateGetGiftItem(button_id - 103);
                curentState = MenuDef.MENUSTATE.IGM_GETGIFT;
                setState(MenuDef.MENUSTATE.IGM_GETGIFT);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Leaves the match. ActiveAllObjOnMap turns off the map root, freezes time and disables this
    /// component, so Update stops; then the music stops and the menu scene loads.
    /// </summary>
    private void BackToMainMenu()
    {
        ActiveAllObjOnMap();
        SoundManager.instance.StopMusic();
        LoadScene.Instance.Load("MenuManager");
        GameLoop.instance.backFromActionPhase = true;
    }

    /// <summary>
    /// Reloads the current scene after the same shutdown steps, and queues slow mode.
    /// </summary>
    private void RePlayMap()
    {
        ActiveAllObjOnMap();
        SoundManager.instance.StopMusic();
        LoadScene.Instance.Load(Application.loadedLevelName);
        setState(MenuDef.MENUSTATE.IGM_SLOWGAME);
    }

    /// <summary>
    /// Level-up buttons: 92 shares the new level (both share buttons use it), 93 returns to the
    /// menu at normal speed.
    /// </summary>
    private void OnClickLevelUp(int button_id)
    {
        switch (button_id)
        {
            case 92:
                if (FB.IsLoggedIn) {
                    GameObject btnShare = FindChildObj(IGM_LevelUp, "Info/btnShare");
                    GameObject btnBonus = FindChildObj(IGM_LevelUp, "Info/btnShareBonus");
                    btnShare.GetComponent<UIButton>().isEnabled = false;
                    btnBonus.GetComponent<UIButton>().isEnabled = false;
                    FacebookShareHelper.ShareLevelUp(GameInstance.mainPlayerInfo.curentLevel);
                    IGM_Waiting.SetActive(true);
                }else {
                    string Text = TextResource.Instance.GetText(141);
                    MessageBoxMng.AddTextPopup(Text, 10000, 10000);
                }
                break;

            case 93:
                Time.timeScale = 1f;
                BackToMainMenu();
                break;
            default:
                break;
        }
    }

    private void OnClickOpenTheBox(int button_id)
    {
        switch (button_id)
        {
            // Both open buttons start the same timeline, measured in unscaled time in Update.
            case 87:
                updateopenbox = true;
                timeupdateopenbox = Time.unscaledTime;
                break;
            case 86:
                updateopenbox = true;
                timeupdateopenbox = Time.unscaledTime;
                break;
            
            default:
                break;
        }
    }

    private void OnClickGetGift(int button_id)
    {
        switch (button_id)
        {
            case 83:
                break;
            case 84:
                break;
            case 85:
                // Goes back to the victory panel without entry work, the same way button 103 came
                // here, so the score coroutine and victory music are not started again.
                curentState = MenuDef.MENUSTATE.IGM_VICTORYGAME;
                setState(MenuDef.MENUSTATE.IGM_VICTORYGAME);
                break;

            default:
                break;
        }
    }
    private void OnClickExpTime(int button_id)
    {
        // While trigger 0 is pending, only the revive button at trigger step 1001 is accepted: it
        // advances the trigger and then revives. Every other click is ignored.
        if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTrigger(0)) {
            if (GameInstance.mainPlayerInfo.tutorial.CurrentTriggerStep(0) == 1001 && button_id == 82) {
                GameInstance.mainPlayerInfo.tutorial.DoTrigger(0, 1002);
            }
            else {
                return;
            }
        }
        switch (button_id)
        {
            case 82:
                // Marks the revive so the countdown coroutine does not report a loss, then asks
                // the server for the revive.
                isReborn = true;
                GameInstance.httpInst.SendReqBattleReborn();
                break;
            default:
                // Any other click on this panel speeds up the countdown by one second.
                countClickExTime++;
                break;
        }
    }

    /// <summary>
    /// Settings buttons 94 to 98 toggle or set the saved options at once. Id 100 returns to pause
    /// and writes the settings to storage.
    /// </summary>
    private void OnClickSetting(int button_id)
    {
        switch (button_id)
        {
            case 94:
                // Music toggle: pauses or resumes the current track to match the new setting.
                GameLoop.instance.gameSettings.isBGSounds = !GameLoop.instance.gameSettings.isBGSounds;
                UIChecker music = (UIChecker)IGM_Setting.transform.FindChild("Info/Music/btnMusic").GetComponent("UIChecker");
                music.Set(GameLoop.instance.gameSettings.isBGSounds);
                if (!GameLoop.instance.gameSettings.isBGSounds)
                {
                    SoundManager.instance.PauseMusic();
                }
                else
                {
                    SoundManager.instance.ResumeMusic();
                }
                break;

            case 95:
                GameLoop.instance.gameSettings.isSFXSounds = !GameLoop.instance.gameSettings.isSFXSounds;
                UIChecker sound = (UIChecker)IGM_Setting.transform.FindChild("Info/Sound/btnSound").GetComponent("UIChecker");
                sound.Set(GameLoop.instance.gameSettings.isSFXSounds);
                if (GameLoop.instance.gameSettings.isSFXSounds)
                {
                    // Sets timeScale to 1 while the sample sound plays, then puts back the
                    // previous value.
                    float tempScale = Time.timeScale;
                    Time.timeScale = 1f;
                    SoundManager.instance.Play(25);
                    Time.timeScale = tempScale;
                }
                break;

            case 96:
                // Effects toggle: shows a different popup text for on and off.
                GameLoop.instance.gameSettings.isEffects = !GameLoop.instance.gameSettings.isEffects;
                UIChecker effect = (UIChecker)IGM_Setting.transform.FindChild("Info/Effect/btnEffect").GetComponent("UIChecker");
                effect.Set(GameLoop.instance.gameSettings.isEffects);
                if (GameLoop.instance.gameSettings.isEffects) {
                    string Text = TextResource.Instance.GetText(145);
                    MessageBoxMng.AddTextPopup(Text, 10000, 10000);
                }
                else {
                    string Text = TextResource.Instance.GetText(146);
                    MessageBoxMng.AddTextPopup(Text, 10000, 10000);
                }
                break;

            case 97:
                GameLoop.instance.gameSettings.isFingerMove = true;
                IGM_Setting_Index.setFinghtMove(true);

                break;

            case 98:
                GameLoop.instance.gameSettings.isFingerMove = false;
                IGM_Setting_Index.setFinghtMove(false);
                break;

            case 99:
                break;
                
            case 100:
                setState(MenuDef.MENUSTATE.IGM_PAUSEGAME);
                GameLoop.instance.SaveSettings();
                break;
        }
    }

    private void OnClickTutorial(int button_id)
    {
        switch (button_id)
        {
            case 163:
                break;
            case 164:
                break;
            default:
                break;
        }
    }

    private void OnClickBoostInfo(int button_id)
    {
        switch (button_id)
        {
            case 162:
                setState(MenuDef.MENUSTATE.ON_START_GAME);
                IGM_OnTouch.SetActive(true);
                IGM_OnPlayerTouch.SetActive(true);
                IGM_BoostInfo.SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Start screen one-time setup: hides the HUD and shows the boost, power-up and player-info
    /// panels at depth 100. During tutorial 0 these panels are left as they are.
    /// </summary>
    void OnStartGame()
    {
        
        HidenMenuObj(IGM_IngameHud, false);
        if (!GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(0))
        {
            HideScreenElem(true, IGM_Boost, IGM_PowerUp, IGM_PlayerInfo);
            DepthManager.setDepth(IGM_Boost, 100);
            DepthManager.setDepth(IGM_PowerUp, 100);
            DepthManager.setDepth(IGM_PlayerInfo, 100);
        }

    }

    /// <summary>
    /// Hides the start-screen panels and shows the HUD once per entry; the end-game countdown is
    /// checked every frame.
    /// </summary>
    void OnGamePlaying()
    {
        if (!isNeedUpdate)
        {
            HideScreenElem(false, IGM_Boost, IGM_PowerUp, IGM_PlayerInfo);
            HidenMenuObj(IGM_IngameHud, true);
            DepthManager.setDepth(IGM_IngameHud, 100);
            isNeedUpdate = true;
        }
        UpdateTimer();
    }

    /// <summary>
    /// Slow mode shows its own panel and hides the dev panel. The power-up panel is shown unless
    /// tutorial 0 is pending, and the pause button is forced visible at tutorial step 1004.
    /// </summary>
    void OnSlowGame()
    {
        if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(0))
        {
            HideScreenElem(true, IGM_SlowGame);
            HideScreenElem(false, IGM_PowerUp);
        }
        else
        {
            HideScreenElem(true, IGM_SlowGame, IGM_PowerUp);
        }
        HidenMenuObj(IGM_DevScene, false);
        DepthManager.setDepth(IGM_SlowGame, 100);
        // Power-up at depth 200 sits above the slow panel at 100, so its buttons stay clickable.
        DepthManager.setDepth(IGM_PowerUp, 200);

        if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(0) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 1004)
        {
            Transform tf = IGM_SlowGame.transform.FindChild("btnPause");
            if (tf != null)
                tf.gameObject.SetActive(true);
        }
    }

    void OnPauseGame()
    {
        HideScreenElem(false, IGM_PowerUp);
        HidenMenuObj(IGM_PauseGame, true);
        DepthManager.setDepth(IGM_PauseGame, 100);
    }

    /// <summary>
    /// End and popup screens put the AlphaBlend backdrop at depth 0 under their panel at depth 100.
    /// </summary>
    void OnLoseGame()
    {
        HideScreenElem(false, IGM_PowerUp);
        HidenMenuObj(IGM_AlphaBlend, true);
        HidenMenuObj(IGM_LoseGame, true);
        DepthManager.setDepth(IGM_AlphaBlend, 0);
        DepthManager.setDepth(IGM_LoseGame, 100);
    }

    void OnVictoryGame()
    {
        HideScreenElem(false, IGM_PowerUp, IGM_GetGift);
        HidenMenuObj(IGM_AlphaBlend, true);
        HidenMenuObj(IGM_VictoryGame, true);
        DepthManager.setDepth(IGM_AlphaBlend, 0);
        DepthManager.setDepth(IGM_VictoryGame, 100);
    }

    void OpenTheBox()
    {
        HidenMenuObj(IGM_AlphaBlend, true);
        HidenMenuObj(IGM_OpenTheBox, true);
        DepthManager.setDepth(IGM_AlphaBlend, 0);
        DepthManager.setDepth(IGM_OpenTheBox, 100);
        
    }

    /// <summary>
    /// Gift screen stacks victory (100), backdrop (200) and gift (300), so the backdrop dims the
    /// victory panel behind the gift.
    /// </summary>
    void GetGift()
    {
        HidenMenuObj(IGM_VictoryGame, true);
        HidenMenuObj(IGM_AlphaBlend, true);
        HidenMenuObj(IGM_GetGift, true);
        DepthManager.setDepth(IGM_VictoryGame, 100);
        DepthManager.setDepth(IGM_AlphaBlend, 200);
        DepthManager.setDepth(IGM_GetGift, 300);
    }

    void OnLevelUp()
    {
        HidenMenuObj(IGM_AlphaBlend, true);
        HidenMenuObj(IGM_LevelUp, true);
        DepthManager.setDepth(IGM_AlphaBlend, 0);
        DepthManager.setDepth(IGM_LevelUp, 100);
    }

    void OnSetting()
    {
    }

    void UpdateExplodedTime()
    {
        HideScreenElem(false, IGM_PowerUp);
        HidenMenuObj(IGM_AlphaBlend, true);
        HidenMenuObj(IGM_ExplodedTime, true);
        DepthManager.setDepth(IGM_AlphaBlend, 0);
        DepthManager.setDepth(IGM_ExplodedTime, 100);
    }

    void UpdateTutorial()
    {
    }

    /// <summary>
    /// Sets m_state directly to LOADING, which has no case in Update. The change only hides the
    /// shared panels, and the loading screen is not among them, so it stays visible.
    /// </summary>
    public void ShowLoading()
    {
        IGM_LevelUp.SetActive(false);
        IGM_LoadingScreen.SetActive(true);
        m_state = MenuDef.MENUSTATE.LOADING;
    }

    public GameObject GetLoadingScreen()
    {
        return IGM_LoadingScreen;
    }
    #endregion


    /// <summary>
    /// Finds every panel and HUD object under the IGM instance and grabs their controllers. Returns
    /// 1 only when every required object in the final check was found, otherwise 0.
    /// </summary>
    private int InitMenuObj()
    {
        MessageBoxManagerObj = FindChildObj(IGM, "MessageBox");
        MessageBoxMng = MessageBoxManagerObj.GetComponent<MessageBoxManager>();
        // Tells the message box which ids its buttons report; these are the ids
        // UpdateMessageBoxOnClick handles.
        MessageBoxMng.SetButtonIGMID(132, 133, 134, 136);

        IGM_IngameHud = FindChildObj(IGM, "IngameHud");
        if ((bool)IGM_IngameHud) {
            // Cat and can counters are shown only on map 200.
            IGM_IngameHud.transform.FindChild("Header/Info/Collection/Cat").gameObject.SetActive(GameLoop.instance.getMapId() == 200);
            IGM_IngameHud.transform.FindChild("Header/Info/Collection/Can").gameObject.SetActive(GameLoop.instance.getMapId() == 200);
            ingameHudIndex = IGM_IngameHud.GetComponent<IngameHudIndex>();
        }

        IGM_SlowGame = FindChildObj(IGM, "SlowGame");

        IGM_PowerUp = FindChildObj(IGM, "PowerUp");
        if (IGM_PowerUp != null)
        {
            powerUpIndex = IGM_PowerUp.GetComponent<PowerUpIndex>();
        }
        

        IGM_Boost = FindChildObj(IGM, "Boost");
        if (IGM_Boost != null)
        {
            boostIndex = IGM_Boost.GetComponent<BoostIndex>();
        }
        

        IGM_PlayerInfo = FindChildObj(IGM, "PlayerInfo");
        if (IGM_PlayerInfo != null)
        {
            ingamePlayerInfoIndex = IGM_PlayerInfo.GetComponent<IngamePlayerInfoIndex>();
        }
        

        IGM_PauseGame = FindChildObj(IGM, "PauseGame");
        GameObject reward = IGM_PauseGame.transform.FindChild("Info/Rewards/Reward").gameObject;
        myReward = reward.GetComponent<StartGameReward>();

        IGM_LoseGame = FindChildObj(IGM, "LoseGame");

        IGM_LoseGame_Hint = FindChildObj(IGM_LoseGame, "Hint");

        IGM_ExplodedTime = FindChildObj(IGM, "ExplodedTime");

        IGM_GetGift = FindChildObj(IGM, "GetGift");

        IGM_OpenTheBox = FindChildObj(IGM, "OpenTheBox");
        GameObject tempPixmaR = FindChildObj(IGM_OpenTheBox, "Info/Info");
        IGM_OpenBox_BoxAnim = tempPixmaR.GetComponent<PixmaRenderer>();


        IGM_VictoryGame = FindChildObj(IGM, "VictoryGame");
        IGM_VictoryGame_StatsBtn = FindChildObj(IGM_VictoryGame, "Info/btnStats");
        IGM_VictoryGame_Stats = FindChildObj(IGM_VictoryGame, "Info/Point");
        IGM_VictoryGame_Reward = FindChildObj(IGM_VictoryGame, "Info/Rewards");

        myEndGameReward = IGM_VictoryGame_Reward.GetComponent<EndGameReward>();

        mapmission = FindChildObj(IGM_VictoryGame, "Info/MiniChallenge").GetComponent<MapMissionDisplay>();
        // Map 500 uses a special current mission; other maps use the mission for difficulty + 1.
        if (GameLoop.instance.getMapId() == 500) {
            mapmission.UpdateMission(MenuResource.Instance.mapmissionData.GetCurrentMissionSubMap5());
        }
        else {
            mapmission.UpdateMission(MenuResource.Instance.mapmissionData.GetMission(GameLoop.instance.getMapId(), GameLoop.instance.getMapDifficulty() + 1));
        }

        IGM_LoseGame_StatsBtn = FindChildObj(IGM_LoseGame, "Info/btnStats");
        IGM_LoseGame_Stats = FindChildObj(IGM_LoseGame, "Info/Point");

        GameObject rewardLost = IGM_LoseGame.transform.FindChild("Info/Rewards").gameObject;
        myEndGameRewardLost = rewardLost.GetComponent<EndGameReward>();

        IGM_LevelUp = FindChildObj(IGM, "LevelUp");

        IGM_Setting = FindChildObj(IGM, "Setting");

        IGM_AlphaBlend = FindChildObj(IGM, "AlphaBlend");

        IGM_Waiting = FindChildObj(IGM, "Waiting");

        IGM_DevScene = FindChildObj(IGM, "DevScene");

        IGM_OnTouch = FindChildObj(IGM, "OnTouch");

        IGM_OnPlayerTouch = FindChildObj(IGM, "OnPlayerTouch");

        IGM_LoadingScreen = FindChildObj(IGM, "LoadingScreen");
        if (IGM_LoadingScreen != null)
        {
            IGM_LoadingScreen.SetActive(false);
        }

        IGM_RecUnLoad = FindChildObj(IGM, "RecUnLoad");
        if ((bool)IGM_RecUnLoad) {
            UnloadAsset ul = IGM_RecUnLoad.GetComponent<UnloadAsset>();
            // When the RecUnLoad object exists, its UnloadAsset component runs RmTexture once at
            // load.
            ul.RmTexture();
        }
        //Object HUD
        HUD_DamageText = FindChildObj(IGM, "IngameHudText/DamageText");

        HUD_EXPText = FindChildObj(IGM, "IngameHudText/EXPText");

        HUD_ComboText = FindChildObj(IGM, "IngameHudText/ComboText");

        HUD_BossWarning = FindChildObj(IGM, "IngameHudText/BossWarning");

        HUD_SkillList = FindChildObj(IGM, "IngameHud/Skill");

        HUD_HPBar = FindChildObj(IGM, "IngameHud/Header/Info/HPBar/Panel");

        HUD_CBBar = FindChildObj(IGM, "IngameHud/Header/Info/CombBar");

        HUD_ScoreBar = FindChildObj(IGM, "IngameHud/Header/Info/ScoreBar");

        HUD_BossHPBar = FindChildObj(IGM, "IngameHud/BossHP");
        HUD_BossHPBar.SetActive(false);
        HUD_FPS = FindChildObj(IGM, "FPS/FPS");
        HUD_VER = FindChildObj(IGM, "FPS/Version");
        HUD_TotalPlayerPower = FindChildObj(IGM, "FPS/TotalPower");

        IGM_Tutorial = FindChildObj(IGM, "Tutorial");

        IGM_BoostInfo = FindChildObj(IGM, "BoostInfo");
        IGM_Conversation = FindChildObj(IGM, "ConversationDialog");

        if (IGM_IngameHud == null
            || IGM_SlowGame == null
            || IGM_PowerUp == null
            || IGM_Boost == null
            || IGM_PlayerInfo == null
            || IGM_PauseGame == null
            || IGM_LoseGame == null
            || IGM_ExplodedTime == null
            || IGM_GetGift == null
            || IGM_OpenTheBox == null
            || IGM_VictoryGame == null
            || IGM_LevelUp == null
            || IGM_Setting == null
            || IGM_AlphaBlend == null
            || IGM_Waiting == null
            || IGM_DevScene == null
            || IGM_OnTouch == null
            || IGM_OnPlayerTouch == null
            || IGM_LoadingScreen == null
            || IGM_RecUnLoad == null
            || HUD_DamageText == null
            || HUD_EXPText == null
            || HUD_BossWarning == null
            || HUD_HPBar == null
            || HUD_CBBar == null
            || HUD_ScoreBar == null
            || HUD_FPS == null
            || IGM_Tutorial == null
            || IGM_BoostInfo == null
            || IGM_Conversation == null
            || MessageBoxManagerObj == null
            || HUD_VER == null
            || HUD_TotalPlayerPower == null)
        {
            return 0;
        }

        return 1;
    }

    /// <summary>
    /// Looks up a descendant by slash-separated path from obj and returns null when nothing
    /// matches.
    /// </summary>
    private GameObject FindChildObj(GameObject obj, string name)
    {
        Transform tf = obj.transform.FindChild(name);
        if (tf)
        {
            return tf.gameObject;
        }

        return null;
    }

    /// <summary>
    /// Shows or hides the shared panels in one call. Boost, PowerUp, PlayerInfo, BoostInfo,
    /// tutorial and loading objects are not in this list and are handled by the state handlers.
    /// </summary>
    void ShowAllObj(bool value)
    {
        HidenMenuObj(IGM_IngameHud, value);
        HidenMenuObj(IGM_SlowGame, value);
        HidenMenuObj(IGM_PauseGame, value);
        HidenMenuObj(IGM_LoseGame, value);
        HidenMenuObj(IGM_ExplodedTime, value);
        HidenMenuObj(IGM_GetGift, value);
        HidenMenuObj(IGM_OpenTheBox, value);
        HidenMenuObj(IGM_VictoryGame, value);
        HidenMenuObj(IGM_LevelUp, value);
        HidenMenuObj(IGM_Setting, value);
        HidenMenuObj(IGM_AlphaBlend, value);
        HidenMenuObj(IGM_Waiting, value);
        HidenMenuObj(HUD_BossWarning, value);
        HidenMenuObj(IGM_DevScene, value);
    }

    /// <summary>
    /// Calls SetActive only when activeInHierarchy differs from the wanted value. It does not check
    /// for null.
    /// </summary>
    void HidenMenuObj(GameObject Obj, bool active)
    {
        if (Obj.activeInHierarchy != active)
        {
            Obj.SetActive(active);
        }
    }

    /// <summary>
    /// Null-tolerant show or hide of any number of objects, compared on activeSelf.
    /// </summary>
    void HideScreenElem(bool value, params GameObject[] obj)
    {
        for (int i = 0; i < obj.Length; i++)
        {
            if (obj[i] != null)
            {
                if (obj[i].activeSelf != value)
                {
                    obj[i].SetActive(value);
                }
            }
        }
    }

    /// <summary>
    /// Loads the prefab from a Resources path and instantiates it into IGM. Returns 1 when an
    /// instance was created.
    /// </summary>
    private int InitResource(string resource)
    {
        GameObject temp = Resources.Load<GameObject>(resource);

        IGM = Instantiate(temp) as GameObject;
        if (IGM != null)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Gives each IGMButtonID under the panels its id. The click handlers switch on these ids, so
    /// changing one here means changing its case too.
    /// </summary>
    private void SetUpButtonID()
    {
        SetUpButtonID(IGM_SlowGame, "btnPause", 71);

        SetUpButtonID(IGM_PauseGame, "Info/btnHome", 72);
        SetUpButtonID(IGM_PauseGame, "Info/btnResume", 74);
        SetUpButtonID(IGM_PauseGame, "Info/btnRePlay", 75);
        SetUpButtonID(IGM_PauseGame, "Info/btnSetting", 77);


        SetUpButtonID(IGM_LoseGame, "Info/btnMap", 78);
        SetUpButtonID(IGM_LoseGame, "Info/btnReplay", 80);
        SetUpButtonID(IGM_LoseGame, "Info/btnStats", 81);

        SetUpButtonID(IGM_ExplodedTime, "Info/btnRevive", 82);
        SetUpButtonID(IGM_GetGift, "Info/btnPreGift", 83);
        SetUpButtonID(IGM_GetGift, "Info/btnNextGift", 84);
        SetUpButtonID(IGM_GetGift, "Info/btnNext", 85);

        SetUpButtonID(IGM_OpenTheBox, "Info/btnOpenAll", 86);
        SetUpButtonID(IGM_OpenTheBox, "Info/btnOpen", 87);

        SetUpButtonID(IGM_VictoryGame, "Info/btnShare", 88);
        // Both share buttons report 88, so either one takes the same path.
        SetUpButtonID(IGM_VictoryGame, "Info/btnShareBonus", 88);
        SetUpButtonID(IGM_VictoryGame, "Info/btnNext", 89);
        SetUpButtonID(IGM_VictoryGame, "Info/btnRePlay", 90);

        SetUpButtonID(IGM_VictoryGame, "Info/btnStats", 91);

        SetUpButtonID(IGM_LevelUp, "Info/btnShareBonus", 92);
        SetUpButtonID(IGM_LevelUp, "Info/btnShare", 92);
        SetUpButtonID(IGM_LevelUp, "Info/btnNext", 93);

        IGM_Setting_Index = IGM_Setting.GetComponent<SettingIndex>();
        // The settings panel assigns its own button ids (94 to 100 in OnClickSetting).
        IGM_Setting_Index.SetupButtonIGMId(false);

        SetUpButtonID(IGM_BoostInfo, "Info/btnBack", 162);

        // Touch catchers: 101 for tap-anywhere, 102 for the player touch area, both handled in
        // OnPress.
        IGMButtonID igmcontroller = IGM_OnTouch.GetComponent<IGMButtonID>();
        igmcontroller.setButtonId(101);

        igmcontroller = IGM_OnPlayerTouch.GetComponent<IGMButtonID>();
        igmcontroller.setButtonId(102);

        SetUpButtonID(IGM_DevScene, "Cheat/Weapon/WeaponNext", 108);
        SetUpButtonID(IGM_DevScene, "Cheat/Weapon/WeaponPre", 109);
        SetUpButtonID(IGM_DevScene, "Cheat/Bullet/BulletNext", 110);
        SetUpButtonID(IGM_DevScene, "Cheat/Bullet/BulletPre", 111);
    }

    /// <summary>
    /// Caches the label components written by the pause, lose, victory, level-up and gift screens.
    /// A missing path leaves that field null.
    /// </summary>
    private void SetUpTextID()
    {
        IGM_LevelUp_Level = FindLabelWithObj(IGM_LevelUp, "Info/Lv/Label");

        IGM_GetGift_NameItem = FindLabelWithObj(IGM_GetGift, "Info/NameItem");
        IGM_GetGift_InfoItem = FindLabelWithObj(IGM_GetGift, "Info/InfoItem");

        IGM_PauseGame_Title = FindLabelWithObj(IGM_PauseGame, "Info/LocationName/label");
        IGM_PauseGame_Des = FindLabelWithObj(IGM_PauseGame, "Info/Rewards/Bg/Des");
        IGM_PauseGame_ChapterName = FindLabelWithObj(IGM_PauseGame, "Info/Rewards/Bg/ChapterName");
        IGM_PauseGame_txtEnergy = FindLabelWithObj(IGM_PauseGame, "Info/btnRePlay/txtEnergy");

        
        IGM_PauseGame_txtAir = FindLabelWithObj(IGM_PauseGame, "Info/Point/Air/Point");
        IGM_PauseGame_txtTurret = FindLabelWithObj(IGM_PauseGame, "Info/Point/Turret/Point");
        IGM_PauseGame_txtShip = FindLabelWithObj(IGM_PauseGame, "Info/Point/Ship/Point");
        IGM_PauseGame_txtTank = FindLabelWithObj(IGM_PauseGame, "Info/Point/Tank/Point");
        IGM_PauseGame_txtContainer = FindLabelWithObj(IGM_PauseGame, "Info/Point/Container/Point");
        IGM_PauseGame_txtStar = FindLabelWithObj(IGM_PauseGame, "Info/Point/Star/Point");

        IGM_Losegame_ChapterName = FindLabelWithObj(IGM_LoseGame, "Info/Rewards/Bg/ChapterName");
        IGM_LoseGame_Des = FindLabelWithObj(IGM_LoseGame, "Info/Rewards/Bg/Des");
        IGM_LoseGame_txtEnergy = FindLabelWithObj(IGM_LoseGame, "Info/btnReplay/txtEnergy");
        IGM_LoseGame_txtScore = FindLabelWithObj(IGM_LoseGame, "Info/Score");

        
        IGM_LoseGame_txtAir = FindLabelWithObj(IGM_LoseGame, "Info/Point/Air/Point");
        IGM_LoseGame_txtTurret = FindLabelWithObj(IGM_LoseGame, "Info/Point/Turret/Point");
        IGM_LoseGame_txtShip = FindLabelWithObj(IGM_LoseGame, "Info/Point/Ship/Point");
        IGM_LoseGame_txtTank = FindLabelWithObj(IGM_LoseGame, "Info/Point/Tank/Point");
        IGM_LoseGame_txtContainer = FindLabelWithObj(IGM_LoseGame, "Info/Point/Container/Point");
        IGM_LoseGame_txtStar = FindLabelWithObj(IGM_LoseGame, "Info/Point/Star/Point");

        IGM_VictoryGame_ChapterName = FindLabelWithObj(IGM_VictoryGame, "Info/MiniChallenge/Bg/ChapterName");
        IGM_VictoryGame_Des = FindLabelWithObj(IGM_VictoryGame, "Info/MiniChallenge/Bg/Des");
        IGM_VictoryGame_Difficuslt = FindLabelWithObj(IGM_VictoryGame, "Info/Difficuslt/Label");
        IGM_VictoryGame_txtEnergy = FindLabelWithObj(IGM_VictoryGame, "Info/btnRePlay/txtEnergy");
        IGM_VictoryGame_txtScore = FindLabelWithObj(IGM_VictoryGame, "Info/Score");

        IGM_VictoryGame_txtAir = FindLabelWithObj(IGM_VictoryGame, "Info/Point/Air/Point");
        IGM_VictoryGame_txtTurret = FindLabelWithObj(IGM_VictoryGame, "Info/Point/Turret/Point");
        IGM_VictoryGame_txtShip = FindLabelWithObj(IGM_VictoryGame, "Info/Point/Ship/Point");
        IGM_VictoryGame_txtTank = FindLabelWithObj(IGM_VictoryGame, "Info/Point/Tank/Point");
        IGM_VictoryGame_txtContainer = FindLabelWithObj(IGM_VictoryGame, "Info/Point/Container/Point");
        IGM_VictoryGame_txtStar = FindLabelWithObj(IGM_VictoryGame, "Info/Point/Star/Point");

        GameObject txtObj = (GameObject)FindChildObj(IGM, "IngameHud/Header/Info/Collection/Star/txt_stars");

    }

    /// <summary>
    /// Returns the UILabel on the child at the path, or null when the child is missing.
    /// </summary>
    private UILabel FindLabelWithObj(GameObject Obj, string labelName)
    {
        Transform tf = Obj.transform.FindChild(labelName);
        if (tf)
        {
            return tf.GetComponent<UILabel>();
        }

        return null;
    }

    /// <summary>
    /// A missing child is skipped without an error, so a wrong path just leaves that button without
    /// an id.
    /// </summary>
    private void SetUpButtonID(GameObject Obj, string btnName, int btnId)
    {
        Transform tf = Obj.transform.FindChild(btnName);
        if (tf)
        {
            IGMButtonID igmcontroller = tf.GetComponent<IGMButtonID>();
            igmcontroller.setButtonId(btnId);
        }
    }

    /// <summary>
    /// Writes the map's stamina cost on the three replay buttons.
    /// </summary>
    private void SetUpTextDf()
    {
        if (GameLoop.instance != null)
        {
            int str = GameLoop.instance.getMapStamina();
            IGM_PauseGame_txtEnergy.text = str.ToString();
            IGM_LoseGame_txtEnergy.text = str.ToString();
            IGM_VictoryGame_txtEnergy.text = str.ToString();
        }
        else
        {

        }
    }

    /// <summary>
    /// True for pause, popup, lose, victory and revive screens. Slow mode and the overlay screens
    /// do not count.
    /// </summary>
    public bool IsPauseGame()
    {
        return m_state == MenuDef.MENUSTATE.IGM_PAUSEGAME
            || m_state == MenuDef.MENUSTATE.IGM_POPUP
            || m_state == MenuDef.MENUSTATE.IGM_LOSEGAME
            || m_state == MenuDef.MENUSTATE.IGM_VICTORYGAME
            || m_state == MenuDef.MENUSTATE.IGM_EXPLODEDTIME;
    }

    public void ActiveSlowdownScreen(bool istrue)
    {
        if (istrue)
        {
            setState(MenuDef.MENUSTATE.IGM_SLOWGAME);
        }else
        {
            setState(MenuDef.MENUSTATE.ON_GAME_PLAYING);
        }
        
    }

    /// <summary>
    /// Show Hud Victory/Lose after deltaTime second
    /// </summary>
    /// <param name="isWin"></param>
    public void ShowEndGameWithTimer(bool isWin, float deltaTime = 0) {
        requestCountdownActiveIGM = true;
        countdownActiveIGM = Time.time + deltaTime;
        endGameResult = isWin;
    }
    /// <summary>
    /// Update finish handle
    /// </summary>
    public void UpdateTimer() {
        if (requestCountdownActiveIGM && countdownActiveIGM < Time.time) {
            requestCountdownActiveIGM = false;
            if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(0) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 1006)
            {
                GameInstance.mainPlayerInfo.tutorial.DoTutorial(1007);
            }
            else if (ConversationController.CheckConversation())
            {
                ConversationController.ActiveConversation(2);
            }
            else
            {
                ShowEndGame(endGameResult);
            }
        }
    }

    /// <summary>
    /// Moves to the victory or lose screen.
    /// </summary>
    public void ShowEndGameOnline(bool isWin) {
        if (isWin) {
            setState(MenuDef.MENUSTATE.IGM_VICTORYGAME);
        }
        else {
            setState(MenuDef.MENUSTATE.IGM_LOSEGAME);
        }
    }
    /// <summary>
    /// Builds and sends the finish-battle request; it does not change the screen state itself. For
    /// example, 40 stars with double-star becomes 80, and a win adds the map maximum, so maxStar
    /// 100 makes 180.
    /// </summary>
    public void ShowEndGame(bool isWin)
    {
		Utils.CLog (" ShowEndGame Send end battle request");

        long id = GameInstance.mainPlayerInfo.privateKey;
        int mapid = AdventureController.instance.mapID;
        int difficulty = AdventureController.instance.mapDifficulty;
        int star = GameInstance.playerscript.GetStarEarned();
        int exp = GameInstance.playerscript.GetEXPEarned();
        int cat = GameInstance.playerscript.GetCatCount();
        int can = GameInstance.playerscript.GetCanCount();
        int maxExp = GameCore.Instance.mapExp.getMaxValue(AdventureController.instance.mapID, AdventureController.instance.mapDifficulty);
        int maxStar = GameCore.Instance.mapStar.getMaxValue(AdventureController.instance.mapID, AdventureController.instance.mapDifficulty);

        bool isHasGiftBox = GameInstance.playerscript.GetNumberOfGiftBox() > 0;
        // Refreshes the boost usage, which the reward views read later.
        itemBoostUse = powerUpIndex.getItemBoostUse();

        if (itemBoostUse[4] > 0)
        {
            star *= 2;
        }

        if (itemBoostUse[5] > 0)
        {
            exp *= 2;
        }
        
        // send bonus if win the game
        if (isWin) {
            exp += maxExp;
            star += maxStar;
        }

        // A loss sends the stored mission statuses. A win first marks each mission element met by
        // this match's counters.
        int[] statuses = GetCurrentMissionStatus();
        if (isWin) {
            statuses = CheckMissionStatus();
        }

        GameInstance.httpInst.SendFinishBattle(mapid, difficulty, id, star, exp, isWin, isHasGiftBox, totalScore, itemBoostUse, cat, can, statuses);
    }

    /// <summary>
    /// Shows a yellow "+n" at a world position, then reports n to mission 41 at the map difficulty.
    /// Non-positive counts show and report nothing.
    /// </summary>
    public void ShowStarCollect(int number, Vector3 target)
    {
        if (number <= 0) {
            return;
        }

        // Takes the next pooled text child and advances the shared index, wrapping to 0 at the
        // pool size, so with 8 children index 7 is followed by 0.
        GameObject textinfo = HUD_EXPText.transform.GetChild(currentexptexthud).gameObject;
        HUDText myHUD = textinfo.GetComponent<HUDText>();
        myHUD.Add("+" + number, Color.yellow, 0.1f, 0);
        myHUD.GetComponent<TextHudMove>().RandomDirection();

        Vector3 pos = target;
        // The position is lifted 1.5 on z, projected to screen by the main camera, jittered with
        // RandomRange(-10, 10) per axis, then turned back to world space through the IGM camera so
        // the text sits over the target.
        pos.z += 1.5f;
        Vector2 tmp = Camera.main.WorldToScreenPoint(pos);
        tmp.x += GameCore.Instance.RandomRange(-10, 10);
        tmp.y += GameCore.Instance.RandomRange(-10, 10);

        GameObject cameraobj = FindChildObj(IGM, "Camera");

        Camera tempcam = cameraobj.camera;

        textinfo.transform.position = tempcam.ScreenToWorldPoint(tmp);

        currentexptexthud++;
        if (currentexptexthud >= HUD_EXPText.transform.childCount)
        {
            currentexptexthud = 0;
        }

		GameInstance.mainPlayerInfo.mission.CheckStatus(41, GameLoop.instance.getMapDifficulty(),
			Mission.SIDE.CLIENT, number);
    }

    /// <summary>
    /// Blue "+n EXP" popup using the same pooled placement. It does not report to a mission.
    /// </summary>
    public void ShowEXP(int EXP, Vector3 target)
    {

        if (EXP <= 0) {
            return;
        }
        
        GameObject textinfo = HUD_EXPText.transform.GetChild(currentexptexthud).gameObject;
        HUDText myHUD = textinfo.GetComponent<HUDText>();
        myHUD.Add("+" + EXP + " EXP", new Color(0.000f, 0.250f, 1.000f), 0.1f, 0);
        myHUD.GetComponent<TextHudMove>().RandomDirection();

        Vector3 pos = target;
        pos.z += 1.5f;
        Vector2 tmp = Camera.main.WorldToScreenPoint(pos);
        tmp.x += GameCore.Instance.RandomRange(-10, 10);
        tmp.y += GameCore.Instance.RandomRange(-10, 10);

        GameObject cameraobj = FindChildObj(IGM, "Camera");

        Camera tempcam = cameraobj.camera;

        textinfo.transform.position = tempcam.ScreenToWorldPoint(tmp);

        currentexptexthud++;
        if (currentexptexthud >= HUD_EXPText.transform.childCount)
        {
            currentexptexthud = 0;
        }
    }

    /// <summary>
    /// Red "-n HP" popup. Any positive damage also sets HitDamage, which makes the no-damage
    /// mission fail.
    /// </summary>
    public void ShowPlayerTakeDamage(int damage, Vector3 target) {
        if (damage <= 0)
        {
            return;
        }
        HitDamage = true;

        GameObject textinfo = HUD_EXPText.transform.GetChild(currentexptexthud).gameObject;
        HUDText myHUD = textinfo.GetComponent<HUDText>();
        myHUD.Add("-" + damage + " HP", Color.red, 0.1f, 0);
        myHUD.GetComponent<TextHudMove>().RandomDirection();

        Vector3 pos = target;
        pos.z += 1.5f;
        Vector2 tmp = Camera.main.WorldToScreenPoint(pos);
        tmp.x += GameCore.Instance.RandomRange(-10, 10);
        tmp.y += GameCore.Instance.RandomRange(-10, 10);

        GameObject cameraobj = FindChildObj(IGM, "Camera");

        Camera tempcam = cameraobj.camera;

        textinfo.transform.position = tempcam.ScreenToWorldPoint(tmp);

        currentexptexthud++;
        if (currentexptexthud >= HUD_EXPText.transform.childCount)
        {
            currentexptexthud = 0;
        }
    }

    /// <summary>
    /// Green "+n HP" popup placed over the main player rather than a given target.
    /// </summary>
    public void ShowRegentHP(int HPRegent)
    {
        if (HPRegent <= 0)
        {
            return;
        }

        GameObject textinfo = HUD_EXPText.transform.GetChild(currentexptexthud).gameObject;
        HUDText myHUD = textinfo.GetComponent<HUDText>();
        myHUD.Add("+" + HPRegent + " HP", Color.green, 0.1f, 0);
        myHUD.GetComponent<TextHudMove>().RandomDirection();

        Vector3 pos = GameInstance.mainPlayer.transform.position;
        pos.z += 1.5f;
        Vector2 tmp = Camera.main.WorldToScreenPoint(pos);
        tmp.x += GameCore.Instance.RandomRange(-10, 10);
        tmp.y += GameCore.Instance.RandomRange(-10, 10);

        GameObject cameraobj = FindChildObj(IGM, "Camera");
        if (cameraobj == null)
        {
            Utils.Log(cameraobj + "is null");
        }

        Camera tempcam = cameraobj.camera;

        textinfo.transform.position = tempcam.ScreenToWorldPoint(tmp);

        currentexptexthud++;
        if (currentexptexthud >= HUD_EXPText.transform.childCount)
        {
            currentexptexthud = 0;
        }

       
    }

    /// <summary>
    /// Magenta popup over the player, then reports n to mission 42.
    /// </summary>
    public void ShowCatCollect(int number)
    {

        if (number <= 0)
        {
            return;
        }

        GameObject textinfo = HUD_EXPText.transform.GetChild(currentexptexthud).gameObject;
        HUDText myHUD = textinfo.GetComponent<HUDText>();
        myHUD.Add("+" + number, Color.magenta, 0.1f, 0);
        myHUD.GetComponent<TextHudMove>().RandomDirection();

        Vector3 pos = GameInstance.mainPlayer.transform.position;
        pos.z += 1.5f;
        Vector2 tmp = Camera.main.WorldToScreenPoint(pos);
        tmp.x += GameCore.Instance.RandomRange(-10, 10);
        tmp.y += GameCore.Instance.RandomRange(-10, 10);

        GameObject cameraobj = FindChildObj(IGM, "Camera");
        if (cameraobj == null)
        {
            Utils.Log(cameraobj + "is null");
        }

        Camera tempcam = cameraobj.camera;

        textinfo.transform.position = tempcam.ScreenToWorldPoint(tmp);

        currentexptexthud++;
        if (currentexptexthud >= HUD_EXPText.transform.childCount)
        {
            currentexptexthud = 0;
        }

		GameInstance.mainPlayerInfo.mission.CheckStatus(42, GameLoop.instance.getMapDifficulty(), 
			Mission.SIDE.CLIENT, number);
    }


    /// <summary>
    /// Gray popup over the player, then reports n to mission 43.
    /// </summary>
    public void ShowCanCollect(int number)
    {
        if (number <= 0)
        {
            return;
        }

        GameObject textinfo = HUD_EXPText.transform.GetChild(currentexptexthud).gameObject;
        HUDText myHUD = textinfo.GetComponent<HUDText>();
        myHUD.Add("+" + number, Color.gray, 0.1f, 0);
        myHUD.GetComponent<TextHudMove>().RandomDirection();

        Vector3 pos = GameInstance.mainPlayer.transform.position;
        pos.z += 1.5f;
        Vector2 tmp = Camera.main.WorldToScreenPoint(pos);
        tmp.x += GameCore.Instance.RandomRange(-10, 10);
        tmp.y += GameCore.Instance.RandomRange(-10, 10);

        GameObject cameraobj = FindChildObj(IGM, "Camera");

        Camera tempcam = cameraobj.camera;

        textinfo.transform.position = tempcam.ScreenToWorldPoint(tmp);

        currentexptexthud++;
        if (currentexptexthud >= HUD_EXPText.transform.childCount)
        {
            currentexptexthud = 0;
        }

		GameInstance.mainPlayerInfo.mission.CheckStatus(43, GameLoop.instance.getMapDifficulty(),
			Mission.SIDE.CLIENT, number);
    }
    /// <summary>
    /// Keeps an active rescue circle over a point 2 units above the rescue object, using the same
    /// main-to-IGM camera projection. Inactive or null circles are left alone.
    /// </summary>
    public void UpdateRescueCircle(GameObject rescueobject, GameObject rescuecircle)
    {
        if (rescuecircle != null && rescuecircle.activeSelf)
        {
            Vector3 pos = new Vector3(
                rescueobject.transform.position.x,
                rescueobject.transform.position.y + 2, 
                rescueobject.transform.position.z);

            Vector2 tmp = Camera.main.WorldToScreenPoint(pos);

            GameObject cameraobj = FindChildObj(IGM, "Camera");

            Camera tempcam = cameraobj.camera;

            rescuecircle.transform.position = tempcam.ScreenToWorldPoint(tmp);
        }
    }

    /// <summary>
    /// Shows the boss bar and sets up its total; the second overload also passes a number of
    /// phases.
    /// </summary>
    public void InitBossHPBar(int totalhp)
    {
        HUD_BossHPBar.SetActive(true);
        HUD_BossHPBar.GetComponent<BossHPBar>().SetupHPInfo(totalhp);
    }

    public void InitBossHPBar(int totalhp, int numofstate)
    {
        HUD_BossHPBar.SetActive(true);
        HUD_BossHPBar.GetComponent<BossHPBar>().SetupHPInfo(totalhp, numofstate);
    }

    /// <summary>
    /// Pushes the new boss HP to the bar and starts its shake.
    /// </summary>
    public void UpdateBossHP(int currenthp)
    {
        BossHPBar hpbar = HUD_BossHPBar.GetComponent<BossHPBar>();
        if ((bool)hpbar) {
            hpbar.UpdateHP(currenthp);
            hpbar.SetShakeAmp(1f, 1f);
        }
        
    }

    /// <summary>
    /// Draws player HP by moving the HP panel's right anchor: x = (int)(width * ratio) - width,
    /// capped at 0. For example, a width of 200 at 30/120 gives 50 - 200 = -150. Negative HP is
    /// shown as 0, and HP above base is capped at a full bar.
    /// </summary>
    public void UpdateHP(int playerCurHP, int playerBaseHP)
    {
        if (playerCurHP < 0)
        {
            playerCurHP = 0;
        }
        UILabel str;
        float ratio = playerCurHP * 1.0f / playerBaseHP;
        Transform sprite = HUD_HPBar.transform.FindChild("Value");
        if ((bool)sprite) {
            int maxWidth = (int)sprite.GetComponent<UISprite>().localSize.x;
            UIPanel panel = HUD_HPBar.GetComponent<UIPanel>();
            int x = ((int)(maxWidth * ratio)) - maxWidth;
            if (x > 0)
                x = 0;
            panel.rightAnchor.absolute = x;
            str = (UILabel)sprite.FindChild("Label").GetComponent<UILabel>();
            str.text = playerCurHP.ToString() + "/" + playerBaseHP.ToString();
        }

        // The text is written to the label inside the bar and to the one next to it.
        str = (UILabel)HUD_HPBar.transform.parent.FindChild("Label").GetComponent<UILabel>();
        str.text = playerCurHP.ToString() + "/" + playerBaseHP.ToString();
    }

    public void SetPlayerTotalPower(int power)
    {
        HUDPlayerPower HUD_PowerValue = HUD_TotalPlayerPower.GetComponent<HUDPlayerPower>();
        HUD_PowerValue.SetPowerValue(power);
    }

    public void UpdateComboScore(int score)
    {

    }

    /// <summary>
    /// Damage popup from its own pool. Type 1 shows the raw number (orange, size 25), type 2
    /// doubles it (yellow), type 3 triples it (purple). For example, 40 at type 3 shows "120".
    /// Other types add no text but still move the slot and advance the index.
    /// </summary>
    public void ShowDamage(Transform target, int dam, int type)
    {
        GameObject damageInfo = HUD_DamageText.transform.GetChild(currenttexthud).gameObject;
        HUDText hudText = damageInfo.GetComponent<HUDText>();
        if (type == 1)
        {
            hudText.fontSize = 25;
            hudText.Add(dam.ToString(), new Color(1.000f, 0.400f, 0.000f), 0.1f, 0);
        }
        if (type == 2)
        {
            hudText.fontSize = 35;
            hudText.Add((dam * type).ToString(), Color.yellow, 0.1f, 1);
        }
        if (type == 3)
        {
            hudText.fontSize = 35;
            hudText.Add((dam * type).ToString(), new Color(0.600f, 0.000f, 1.000f), 0.1f, 2);
        }
        hudText.GetComponent<TextHudMove>().RandomDirection();

        Vector3 pos = target.position;
        // Raised 3 on z, higher than the 1.5 the EXP-style popups use.
        pos.z += 3;

        Vector2 tmp = Camera.main.WorldToScreenPoint(pos);
        tmp.x = tmp.x + GameCore.Instance.RandomRange(-10, 10);
        tmp.y = tmp.y + GameCore.Instance.RandomRange(-10, 10);

        GameObject cameraobj = FindChildObj(IGM, "Camera");
        if (cameraobj == null)
        {
            Utils.Log(cameraobj + "is null");
        }

        Camera tempcam = cameraobj.camera;

        damageInfo.transform.position = tempcam.ScreenToWorldPoint(tmp);

        currenttexthud++;
        if (currenttexthud >= HUD_DamageText.transform.childCount)
        {
            currenttexthud = 0;
        }
    }

    public void ShowComboText(string text, Color color)
    {
        HUDText com = HUD_ComboText.GetComponent<HUDText>();
        com.Add(text, Color.white, 0.75f, 0);
    }

    public void ShowComboText(string text)
    {
        HUDText com = HUD_ComboText.GetComponent<HUDText>();
        com.Add(text, Color.white, 0.75f, 0);
    }

    
    /// <summary>
    /// Score for given star and kill counts. Outside map 500, a third of mapScore scales with the
    /// star ratio and two thirds with the kill ratio. For example, mapScore 900 with 30/60 stars
    /// and 15/30 kills gives 300*0.5 + 600*0.5 = 450. Zero totals are treated as 1, and the ratios
    /// are not capped.
    /// </summary>
    public int GetTotalScore(int isStar, int isEnemy)
    {
        int score = 0; 
        if (GameLoop.instance.getMapId() != 500)
        {
            int checkStar = allStarDrop <= 0 ? 1 : allStarDrop;
            int checkEnemy = allEnemy <= 0 ? 1 : allEnemy;

            float ratioStar = isStar * 1.0f / checkStar;
            float ratioEnemy = isEnemy * 1.0f / checkEnemy;

            float scoreMap = 0;
            float scorePoint = 0;

            //apply points distribution
            if (allEnemy <= 1)
            {
                scoreMap = mapScore;
                scorePoint = 0;
            }
            else
            {
                scoreMap = mapScore / 1.0f * 1f / 3;
                scorePoint = mapScore / 1.0f - scoreMap;
            }

            score = (int)(
                scoreMap * ratioStar
                + scorePoint * ratioEnemy);
        }
        else
        {
            // Map 500 ignores the budget: each kill is worth 2 and each star 1, so 10 kills and 5
            // stars give 25.
            score = isEnemy * 2 + isStar;
        }
        return score;
    }

    public void UpdateScore(int isStar, int isEnemy)
    {
        UILabel lbScore = HUD_ScoreBar.GetComponent<UILabel>();
        // Stores the new total for the end screens and mission checks, then animates the HUD label
        // towards it.
        totalScore = GetTotalScore(isStar, isEnemy);
        ingameHudIndex.setRandNum(ingameHudIndex.lbl_Score.gameObject, totalScore, 0);
    }

    /// <summary>
    /// Returns the HUD score label's text, not totalScore.
    /// </summary>
    public string GetTotalScore()
    {
        return ingameHudIndex.lbl_Score.text;
    }

    /// <summary>
    /// Shows or hides the boss warning and writes its texts. Ids are 100 and 101 plus 2 * (mapID -
    /// 1), so map 3 uses 104 and 105. Showing it at tutorial step 1004 queues step 1005 after 5
    /// seconds; otherwise a pending conversation starts.
    /// </summary>
    public void ShowBossWarning(bool istrue)
    {
        HidenMenuObj(HUD_BossWarning, istrue);

        // for now just hardcode here
        UILabel title = HUD_BossWarning.transform.FindChild("Container/Container/Title").gameObject.GetComponent<UILabel>();
        UILabel subtitle = HUD_BossWarning.transform.FindChild("Container/Container/Subtitle").gameObject.GetComponent<UILabel>();

        int titleId = 100;
        int subtitleId = 101;

        titleId += 2 * (AdventureController.instance.mapID - 1);
        subtitleId += 2 * (AdventureController.instance.mapID - 1);

        title.text = TextResource.Instance.GetText(titleId);
        subtitle.text = TextResource.Instance.GetText(subtitleId);


        if (istrue)
        {
            
                if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(0) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 1004)
                {
                    StartCoroutine(DoTutorialWithDelay(1005, 5f));
                }else if (ConversationController.CheckConversation())
                {
                    ConversationController.ActiveConversation(1, 2);
                }
            
        }        
    }
 
    /// <summary>
    /// WaitForSeconds counts scaled time, so the tutorial step is held back while time is frozen.
    /// </summary>
    IEnumerator DoTutorialWithDelay(int step, float delay, params object[] objs)
    {
        yield return new WaitForSeconds(delay);
        GameInstance.mainPlayerInfo.tutorial.DoTutorial(step, objs);
    }

    public void UpdatePlayerStars(int count)
    {
        ingameHudIndex.setRandNum(ingameHudIndex.lbl_Star.gameObject, count, 0);
    }

    public void UpdatePlayerGiftBoxs(int count)
    {
        ingameHudIndex.setRandNum(ingameHudIndex.lbl_Box.gameObject, count, 0);
    }

    /// <summary>
    ///  chi update lai so luong box
    /// </summary>
    /// <param name="count"></param>
    public void SetPlayerGiftBoxs(int count)
    {
        ingameHudIndex.setFixNum(ingameHudIndex.lbl_Box.gameObject, count);
    }

    /// <summary>
    /// The cat goal comes from a SubMap2Controller on this same GameObject, indexed by difficulty.
    /// Without one, the goal passed is 0.
    /// </summary>
    public void UpdatePlayerCats(int count)
    {
        int target = 0;
        SubMap2Controller s = GetComponent<SubMap2Controller>(); 
        if (s != null) {
            target = s.CatPerLevel[GameLoop.instance.getMapDifficulty()];
        }
        ingameHudIndex.setRandNum(ingameHudIndex.lbl_Cat.gameObject, count, target);
    }

    public void UpdatePlayerCans(int count)
    {
        ingameHudIndex.setRandNum(ingameHudIndex.lbl_Can.gameObject, count, 0);
    }

    private void UpdateGunCheat()
    {
        GameObject obj = FindChildObj(IGM_DevScene, "Cheat/Weapon/Weapon");
        GameObject objBull = FindChildObj(IGM_DevScene, "Cheat/Bullet/BulletPerSecond");


        UILabel txtGun = obj.transform.GetChild(0).gameObject.GetComponent<UILabel>();
        UILabel txtBulletPerSecond = objBull.transform.GetChild(0).gameObject.GetComponent<UILabel>();

        CPlayer playerCheat = GameInstance.mainPlayer.GetComponent<CPlayer>();

        if ((bool)playerCheat) {
            txtGun.text = playerCheat.GetWeaponLevel().ToString();
            txtBulletPerSecond.text = playerCheat.GetWeaponBulletPerSecond().ToString();
        }
    }

    /// <summary>
    /// Popup with the same 10000, 10000 arguments the other info popups use.
    /// </summary>
    public void AddTextPopup(string msg) {
        MessageBoxMng.AddTextPopup(msg, 10000, 10000);
    }

    /// <summary>
    /// Share buttons are drawn at full alpha when the FB SDK reports a login and at 0.6 otherwise.
    /// After the first counted share, the bonus button with the price from gamePrices[4] replaces
    /// the plain one.
    /// </summary>
    private void UpdateShareButton() {
        GameObject btnShare, btnBonus;
        if (m_state == MenuDef.MENUSTATE.IGM_VICTORYGAME) {
            btnShare = FindChildObj(IGM_VictoryGame, "Info/btnShare");
            btnBonus = FindChildObj(IGM_VictoryGame, "Info/btnShareBonus");
        }
        else {
            btnShare = FindChildObj(IGM_LevelUp, "Info/btnShare");
            btnBonus = FindChildObj(IGM_LevelUp, "Info/btnShareBonus");
        }
        if (FB.IsLoggedIn) {
            UIButton myBtn = btnShare.GetComponent<UIButton>();
            myBtn.defaultColor = new Color(myBtn.defaultColor.r, myBtn.defaultColor.g, myBtn.defaultColor.b, 1f);
            myBtn.hover = new Color(myBtn.hover.r, myBtn.hover.g, myBtn.hover.b, 1f);
            myBtn.pressed = new Color(myBtn.pressed.r, myBtn.pressed.g, myBtn.pressed.b, 1f);
            myBtn = btnBonus.GetComponent<UIButton>();
            myBtn.defaultColor = new Color(myBtn.defaultColor.r, myBtn.defaultColor.g, myBtn.defaultColor.b, 1f);
            myBtn.hover = new Color(myBtn.hover.r, myBtn.hover.g, myBtn.hover.b, 1f);
            myBtn.pressed = new Color(myBtn.pressed.r, myBtn.pressed.g, myBtn.pressed.b, 1f);
        }
        else {
            UIButton myBtn = btnShare.GetComponent<UIButton>();
            myBtn.defaultColor = new Color(myBtn.defaultColor.r, myBtn.defaultColor.g, myBtn.defaultColor.b, 0.6f);
            myBtn.hover = new Color(myBtn.hover.r, myBtn.hover.g, myBtn.hover.b, 0.6f);
            myBtn.pressed = new Color(myBtn.pressed.r, myBtn.pressed.g, myBtn.pressed.b, 0.6f);
            myBtn = btnBonus.GetComponent<UIButton>();
            myBtn.defaultColor = new Color(myBtn.defaultColor.r, myBtn.defaultColor.g, myBtn.defaultColor.b, 0.6f);
            myBtn.hover = new Color(myBtn.hover.r, myBtn.hover.g, myBtn.hover.b, 0.6f);
            myBtn.pressed = new Color(myBtn.pressed.r, myBtn.pressed.g, myBtn.pressed.b, 0.6f);
        }

        if (GameInstance.mainPlayerInfo.facebookSharedCounter > 0) {
            btnBonus.SetActive(true);
            btnShare.SetActive(false);
            int value = (GameInstance.gamePrices[4] as PricingObject).getMatValue();
            int matId = (GameInstance.gamePrices[4] as PricingObject).getMatId();
            btnBonus.GetComponent<PriceElement>().SetPrice(value, matId, "+");
        }
        else {
            btnBonus.SetActive(false);
            btnShare.SetActive(true);
            int value = (GameInstance.gamePrices[4] as PricingObject).getMatValue();
            int matId = (GameInstance.gamePrices[4] as PricingObject).getMatId();
            btnBonus.GetComponent<PriceElement>().SetPrice(value, matId, "+");
        }
    }

    /// <summary>
    /// Maps difficulty 0 to 3 to a name; any other value keeps the default "NIGHTMARE".
    /// </summary>
    private void UpdateVictoryDiff(int Difficuslt)
    {
        string difficust = "NIGHTMARE";
        if (Difficuslt == 0)
        {
            difficust = "EASY";
        }
        if (Difficuslt == 1)
        {
            difficust = "NORMAL";
        }
        if (Difficuslt == 2)
        {
            difficust = "HARD";
        }
        if (Difficuslt == 3)
        {
            difficust = "NIGHTMARE";
        }
        IGM_VictoryGame_Difficuslt.text = difficust;
    }

    /// <summary>
    /// Feeds the victory stats counter a 17-slot array: 0 to 5 are kill and star counts, 6 and 7
    /// stars, 8 and 9 EXP, 10 and 11 map maximums, 12 and 13 cats and cans (1 outside map 200), and
    /// 14 to 16 are fixed at 1. The counter animates them over 1.5 seconds.
    /// </summary>
    private void UpdateVictoryText()
    {
        EndGameScoreCounter endgamescore = IGM_VictoryGame_Stats.GetComponent<EndGameScoreCounter>();

        int[] _currentScore = new int[17];
        _currentScore[0] = currentAirs;
        _currentScore[1] = currentTurrets;
        _currentScore[2] = currentShips;
        _currentScore[3] = currentObjDesTroy;
        _currentScore[4] = currentTanks;
		_currentScore[5] = curentStarDrop;


        int star = GameInstance.playerscript.GetStarEarned();

        int exp = GameInstance.playerscript.GetEXPEarned();
        int maxExp = GameCore.Instance.mapExp.getMaxValue(AdventureController.instance.mapID, AdventureController.instance.mapDifficulty);
        int maxStar = GameCore.Instance.mapStar.getMaxValue(AdventureController.instance.mapID, AdventureController.instance.mapDifficulty);

        int cat = GameInstance.playerscript.GetCatEarned();

        int can = GameInstance.playerscript.GetCanEarned();

        _currentScore[6] = star;
        _currentScore[7] = star;
        _currentScore[8] = exp;
        _currentScore[9] = exp;
        _currentScore[10] = maxStar;
        _currentScore[11] = maxExp;
        _currentScore[12] = GameLoop.instance.getMapId() == 200 ? cat : 1;
        _currentScore[13] = GameLoop.instance.getMapId() == 200 ? can : 1;

        // bonus double
        _currentScore[14] = 1;
        _currentScore[15] = 1;

        _currentScore[16] = 1;

        endgamescore.StartCounter(_currentScore, 1.5f);
    }

    

    /// <summary>
    /// Same 17-slot layout for the lose panel's stats counter.
    /// </summary>
    private void UpdateLoseText()
    {
        EndGameScoreCounter endgamescore = IGM_LoseGame_Stats.GetComponent<EndGameScoreCounter>();

        int[] _currentScore = new int[17];
        _currentScore[0] = currentAirs;
        _currentScore[1] = currentTurrets;
        _currentScore[2] = currentShips;
        _currentScore[3] = currentObjDesTroy;
        _currentScore[4] = currentTanks;
		_currentScore[5] = curentStarDrop;


        int star = GameInstance.playerscript.GetStarEarned();

        int exp = GameInstance.playerscript.GetEXPEarned();

        int maxExp = GameCore.Instance.mapExp.getMaxValue(AdventureController.instance.mapID, AdventureController.instance.mapDifficulty);
        int maxStar = GameCore.Instance.mapStar.getMaxValue(AdventureController.instance.mapID, AdventureController.instance.mapDifficulty);

        int cat = GameInstance.playerscript.GetCatEarned();

        int can = GameInstance.playerscript.GetCanEarned();

        _currentScore[6] = star;
        _currentScore[7] = star;
        _currentScore[8] = exp;
        _currentScore[9] = exp;
        _currentScore[10] = maxStar;
        _currentScore[11] = maxExp;
        _currentScore[12] = GameLoop.instance.getMapId() == 200 ? cat : 1;
        _currentScore[13] = GameLoop.instance.getMapId() == 200 ? can : 1;

        // bonus double
        _currentScore[14] = 1;
        _currentScore[15] = 1;

        _currentScore[16] = 1;

        endgamescore.StartCounter(_currentScore, 1.5f);
    }

    /// <summary>
    /// Writes the location name in an NGUI color tag, followed by the description.
    /// </summary>
    private void UpdateMapDes(UILabel Des)
    {
        string title = string.Empty;
        string description = string.Empty;
        string locationname = string.Empty;

        MapStoryHelper.GetMapInfo(ref title, ref description, ref locationname);
        
        Des.text = "[0063DD]" + locationname + "[-]  " + description;
    }

    /// <summary>
    /// Fills whichever of the three labels exist from the current map's story info.
    /// </summary>
    private void UpdateMapTitle(UILabel lbTitle, UILabel lbDes, UILabel lbChapterName)
    {
        string title = string.Empty;
        string description = string.Empty;
        string locationname = string.Empty;

        MapStoryHelper.GetMapInfo(ref title, ref description, ref locationname);

        if (lbTitle != null) lbTitle.text = title;
        if (lbDes != null) lbDes.text = description;
        if (lbChapterName != null) lbChapterName.text = locationname;
    }

    private void UpdatePauseText()
    {
        UpdateMapTitle(IGM_PauseGame_Title, IGM_PauseGame_Des, IGM_PauseGame_ChapterName);

        IGM_PauseGame_txtAir.text = currentAirs.ToString();
        IGM_PauseGame_txtTurret.text = currentTurrets.ToString();
        IGM_PauseGame_txtShip.text = currentShips.ToString();
        IGM_PauseGame_txtTank.text = currentTanks.ToString();
        IGM_PauseGame_txtContainer.text = currentObjDesTroy.ToString();
        IGM_PauseGame_txtStar.text = curentStarDrop.ToString();
    }

    /// <summary>
    /// Switches the victory panel from stats to rewards, writes the final score and brings back the
    /// stats button that victory entry hid.
    /// </summary>
    public void EndGameStatsNext()
    {
        IGM_VictoryGame_txtScore.text = "Score: " + totalScore.ToString();
        IGM_VictoryGame_Stats.SetActive(false);
        IGM_VictoryGame_Reward.SetActive(true);
        UpdateVictoryGameReward();
        IGM_VictoryGame_StatsBtn.SetActive(true);
    }

    /// <summary>
    /// Acts only on the victory screen: the "new" badge is shown when totalScore beats the stored
    /// high score, and the mission display is reloaded.
    /// </summary>
    public void EndGameStatsFinish()
    {
        if (GameLoop.instance != null && m_state == MenuDef.MENUSTATE.IGM_VICTORYGAME)
        {
            if (GameLoop.instance.getHighScore() < totalScore)
            {
                GameObject newScore = FindChildObj(IGM_VictoryGame, "Info/Score/new");
                if ((bool)newScore) {
                    newScore.SetActive(true);
                }
            }
            else
            {
                GameObject newScore = FindChildObj(IGM_VictoryGame, "Info/Score/new");
                if ((bool)newScore) {
                    newScore.SetActive(false);
                }
            }

            if (GameLoop.instance.getMapId() == 500) {
                mapmission.UpdateMission(MenuResource.Instance.mapmissionData.GetCurrentMissionSubMap5());
            }
            else {
                mapmission.UpdateMission(MenuResource.Instance.mapmissionData.GetMission(GameLoop.instance.getMapId(), GameLoop.instance.getMapDifficulty() + 1));
            }
        }
    }

    /// <summary>
    /// Server or system messages are held back during play and slow mode. Elsewhere they open with
    /// question id -1, which matches no confirm action.
    /// </summary>
    public void ShowMess(int messId, string message)
    {
        if(m_state == MenuDef.MENUSTATE.ON_GAME_PLAYING || m_state == MenuDef.MENUSTATE.IGM_SLOWGAME)
        {
            return;
        }
        if (MessageBoxMng != null)
        {
            MessageBoxMng.ShowMessageBox(messId, message, -1, NGUIText.Alignment.Center);
        }
    }

    /// <summary>
    /// Flips both the stats and rewards views, so when exactly one starts active the two views
    /// swap.
    /// </summary>
    void ShowScoreEndGame(GameObject obj, bool change)
    {
        GameObject Point = FindChildObj(obj, "Info/Point");
        GameObject Rewards = FindChildObj(obj, "Info/Rewards");
        if (Point!=null)
        {
            Point.SetActive(!Point.activeSelf);
        }
        if (Rewards != null)
        {
            Rewards.SetActive(!Rewards.activeSelf);
        }
    }

    /// <summary>
    /// Writes the lose score at once and resets the victory score to 0; the victory score is
    /// written later by EndGameStatsNext. After one frame, fills rewards and starts the stats count
    /// for whichever end state is current.
    /// </summary>
    IEnumerator UpdateScoreEndGame(GameObject obj, int resumetime)
    {
        IGM_LoseGame_txtScore.text = "Score: " + totalScore.ToString();
        IGM_VictoryGame_txtScore.text = "Score: 0";

        yield return null;
        
        GameObject Point = FindChildObj(obj, "Info/Point");
        GameObject Rewards = FindChildObj(obj, "Info/Rewards");

        if (Rewards != null)
        {
            switch (m_state)
            {
                case MenuDef.MENUSTATE.IGM_LOSEGAME:
                    UpdateLostGameReward();
                    UpdateLoseText();
                    break;
                case MenuDef.MENUSTATE.IGM_VICTORYGAME:
                    UpdateMapDes(IGM_VictoryGame_ChapterName);
                    UpdateVictoryGameReward();
                    UpdateVictoryText();
                    break;
            }

        }
    }
    

    /// <summary>
    /// Victory rewards use this match's earnings, the boost doubling flags from the last refreshed
    /// itemBoostUse, the single new item and the map maximums.
    /// </summary>
    private void UpdateVictoryGameReward () {
        int star = GameInstance.playerscript.GetStarEarned();
        int exp = GameInstance.playerscript.GetEXPEarned();
        int maxExp = GameCore.Instance.mapExp.getMaxValue(AdventureController.instance.mapID, AdventureController.instance.mapDifficulty);
        int maxStar = GameCore.Instance.mapStar.getMaxValue(AdventureController.instance.mapID, AdventureController.instance.mapDifficulty);
        int cat = GameInstance.playerscript.GetCatEarned();
        int can = GameInstance.playerscript.GetCanEarned();

        bool x2star = itemBoostUse[4] > 0;
        bool x2exp = itemBoostUse[5] > 0;

        Debug.Log("is double stars " + x2star);

        myEndGameReward.UpdateEndGameReward(star, x2star, exp, x2exp, new InventoryItem[] { GameInstance.mainPlayerInfo.newItem} , maxStar, maxExp, cat, can);
    }

    /// <summary>
    /// Lose rewards pass no items and zero maximums.
    /// </summary>
    private void UpdateLostGameReward()
    {
        int star = GameInstance.playerscript.GetStarEarned();
        int exp = GameInstance.playerscript.GetEXPEarned();
        int cat = GameInstance.playerscript.GetCatEarned();
        int can = GameInstance.playerscript.GetCanEarned();

        bool x2star = itemBoostUse[4] > 0;
        bool x2exp = itemBoostUse[5] > 0;

        myEndGameRewardLost.UpdateEndGameReward(star, x2star, exp, x2exp, null, 0, 0, cat, can);
    }

    public void UpdateEndGameItem(int index, InventoryItem item)
    {
        myEndGameReward.UpdateEndGameItem(index, item);
    }

    public void UnlockAchievement(Achievement achi) {
        MessageBoxMng.AddUnlockAchievement(achi);
    }
    public void ShowMissionPopup(MissionObj mission) {
        MessageBoxMng.AddMissionPopup(mission);
    }

    /// <summary>
    /// Refreshes player info, boost and power-up panels after a purchase. Tutorial 2 steps 3003,
    /// 3005, 3007 and 3009 each move to the next step. Buying item 4, 5 or 6 reports one unit to
    /// missions 36, 37 or 38.
    /// </summary>
    public void BuyBoostItemResponse(ItemBoostStock itemBoostStock, int itemid = -1) {
        ingamePlayerInfoIndex.SetTextId();
        boostIndex.Init();
        powerUpIndex.InitItemBoost(itemBoostStock, itemid);


        if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(2) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 3003)
        {
            GameInstance.mainPlayerInfo.tutorial.DoTutorial(3004);
        }
        else if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(2) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 3005)
        {
            GameInstance.mainPlayerInfo.tutorial.DoTutorial(3006);
        }
        else if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(2) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 3007)
        {
            GameInstance.mainPlayerInfo.tutorial.DoTutorial(3008);
        }
        else if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(2) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 3009)
        {
            GameInstance.mainPlayerInfo.tutorial.DoTutorial(3010);
        }

        // mission
        if (itemid == 4) {
			GameInstance.mainPlayerInfo.mission.CheckStatus(36, GameLoop.instance.getMapDifficulty(),
				Mission.SIDE.CLIENT, 1);
        }
        if (itemid == 5) {
			GameInstance.mainPlayerInfo.mission.CheckStatus(37, GameLoop.instance.getMapDifficulty(),
				Mission.SIDE.CLIENT, 1);
        }
        if (itemid == 6) {
			GameInstance.mainPlayerInfo.mission.CheckStatus(38, GameLoop.instance.getMapDifficulty(),
				Mission.SIDE.CLIENT, 1);
        }
    }

    /// <summary>
    /// Changes state after a scaled delay, so the delay stops while time is frozen.
    /// </summary>
    public IEnumerator ChangeStateWithTimeDelay(MenuDef.MENUSTATE state, float _timer)
    {
        yield return new WaitForSeconds(_timer);
        setState(state);
    }

    /// <summary>
    /// After a scaled delay, reports a loss through ShowEndGame. This sends the finish request but
    /// does not change the screen.
    /// </summary>
    public IEnumerator OpenLoseGameWithTimeDelay(float _timer)
    {
        yield return new WaitForSeconds(_timer);
        setEndGameResult(false);
        ShowEndGame(false);
    }

    /// <summary>
    /// Uses the renderer's name as the current animation key. Setting the same key again does
    /// nothing, so calling it every frame does not restart the animation.
    /// </summary>
    public void PlayAnim(PixmaRenderer PixmaData, string frame, bool loop = true, bool ignoretimescale = true)
    {
        if (PixmaData.name == frame)
            return;

        PixmaData.name = frame;
        PixmaData.loop = loop;
        PixmaData.ignoretimescale = ignoretimescale;
        PixmaData.Refresh();
    }   

    
    /// <summary>
    /// Opens the revive screen 1.5 scaled seconds later.
    /// </summary>
    public void OpenExploredTime()
    {
        StartCoroutine(ChangeStateWithTimeDelay(MenuDef.MENUSTATE.IGM_EXPLODEDTIME, 1.5f));
    }

    public void OpenLoseGame()
    {
        StartCoroutine(OpenLoseGameWithTimeDelay(1.5f));
    }

    /// <summary>
    /// Revive countdown in real time, so it runs at timeScale 0. The label shows "0" + (int)(limit
    /// - elapsed - clicks) + 1. With limit 6 and clicks 1 it starts at "06", and at 2.3 s shows
    /// "03". It ends after 5 seconds with no extra taps.
    /// </summary>
    private IEnumerator UpdateExploredTime(GameObject obj, int resumetime)
    {
        float startTime = Time.realtimeSinceStartup;
        UILabel txtS;
        txtS = (UILabel)(obj.transform.FindChild("Info/Clock/S").GetComponent<UILabel>()); ;

        while (Time.realtimeSinceStartup - startTime + countClickExTime < resumetime)
        {
            txtS.text = "0" + ((int)(resumetime - (Time.realtimeSinceStartup - startTime + countClickExTime)) + 1).ToString();
            yield return 0;
        }
        // Without a revive, other maps report a loss. Map 500 counts it as a win and runs a
        // pending conversation first when there is one.
        if (!isReborn)
        {
            if (GameLoop.instance.getMapId() != 500)
            {
                setEndGameResult(false);
                ShowEndGame(endGameResult);
            }
            else
            {
                setEndGameResult(true);
                if (ConversationController.CheckConversation())
                {
                    ConversationController.ActiveConversation(2);
                }
                else
                {
                    ShowEndGame(endGameResult);
                }
            }
        }
    }

    /// <summary>
    /// Revive: counts it, returns to play, clears enemy bullets, restores full HP and the HUD bar,
    /// removes poison, adds a shield and a power-up, and plays a delayed sound.
    /// </summary>
    public void ExploredTimeReBorn()
    {
        countRestoreLife++;
        setState(MenuDef.MENUSTATE.ON_GAME_PLAYING);
        GameCore.Instance.ClearAllEnemyBullets();  
        GameInstance.playerscript.SetPlayerDeath(true);
        CPlayer playerCheat = GameInstance.mainPlayer.GetComponent<CPlayer>();
        playerCheat.setCurrentHP(playerCheat.playerBaseHP);
        UpdateHP(playerCheat.GetCurrentHP(), playerCheat.playerBaseHP);
        playerCheat.RemovePoisonEffect();
        playerCheat.ActiveShield(0, 15);
        PowerUpManager.ActivePowerUp(2, 3);
        SoundManager.instance.PlayWithDelay(2, 1);
    }

    /// <summary>
    /// The list holds only the player's new item, so index 0 shows it and indices 1 to 4 show
    /// nothing. A null item also shows nothing.
    /// </summary>
    public void UpdateGetGiftItem(int index)
    {
        InventoryItem[] items = new InventoryItem[] { GameInstance.mainPlayerInfo.newItem };
        if (-1 < index && index < items.Length)
        {
            if (items[index] != null)
            {
                InventoryItem item = items[index];

                GameObject obj = FindChildObj(IGM_GetGift, "Info/Item/ItemShortcut");
                if (obj)
                {
                    GetGiftBox box = obj.GetComponent<GetGiftBox>();
                    if (box) {
                        box.SetItem(item);
                        box.RefreshDisplay();
                        box.SetLabelItem();
                    }
                }

                IGM_GetGift_NameItem.text = item.m_name;
                IGM_GetGift_NameItem.gameObject.GetComponent<ItemPropertiesColor>().UpdatePropertiesColor(item.m_rare);

                IGM_GetGift_InfoItem.text = item.GetPropertiesString();
                IGM_GetGift_InfoItem.gameObject.GetComponent<ItemPropertiesColor>().UpdatePropertiesColor(item.m_rare);
            }
        }
    }

    /// <summary>
    /// Returns the submit statuses as stored, without checking the match counters.
    /// </summary>
    public int[] GetCurrentMissionStatus()
    {
        MapMission mapmission = MenuResource.Instance.mapmissionData.GetMission(GameLoop.instance.getMapId(), GameLoop.instance.getMapDifficulty() + 1);
        //check small 5
        if (GameLoop.instance.getMapId() == 500)
        {
            mapmission = MenuResource.Instance.mapmissionData.GetCurrentMissionSubMap5();
        }

        return mapmission.GetStatusForSubmit();
    }

    /// <summary>
    /// Marks each mission element met by this match and returns the submit statuses. A Count &lt;=
    /// 0 means the whole map total; for example, ships killed 12 against numShips 12 marks it.
    /// Elements are only ever marked here, never cleared.
    /// </summary>
    public int[] CheckMissionStatus()
    {
        MapMission mapmission = MenuResource.Instance.mapmissionData.GetMission(GameLoop.instance.getMapId(), GameLoop.instance.getMapDifficulty() + 1);

        //check small 5
        if (GameLoop.instance.getMapId() == 500)
        {
            mapmission = MenuResource.Instance.mapmissionData.GetCurrentMissionSubMap5();
        }

        for (int i = 0; i < mapmission.missionelement.Length; ++i)
        {
            switch (mapmission.missionelement[i].ID)
            {
                case 6: //NAM-Earn <count> stars
                    if (mapmission.missionelement[i].Count <= 0)
                    {
                        if (curentStarDrop >= allStarDrop)
                        {
                            mapmission.missionelement[i].SetStatus(1, true);
                        }
                    }
                    else
                    {
                        if (curentStarDrop >= mapmission.missionelement[i].Count)
                        {
                            mapmission.missionelement[i].SetStatus(1, true);
                        }
                    }
                    break;
                case 0: //SHP- Destroy <count> ship
                    if (mapmission.missionelement[i].Count <= 0)
                    {
                        if (currentShips >= numShips)
                        {
                            mapmission.missionelement[i].SetStatus(1, true);
                        }
                    }
                    else
                    {
                        if (currentShips >= mapmission.missionelement[i].Count)
                        {
                            mapmission.missionelement[i].SetStatus(1, true);
                        }
                    }
                    break;
                case 1: //TUR-  Destroy <count> turret
                    if (mapmission.missionelement[i].Count <= 0)
                    {
                        if (currentTurrets >= numTurrets)
                        {
                            mapmission.missionelement[i].SetStatus(1, true);
                        }
                    }
                    else
                    {
                        if (currentTurrets >= mapmission.missionelement[i].Count)
                        {
                            mapmission.missionelement[i].SetStatus(1, true);
                        }
                    }
                    break;
                case 2: //PUR-Destroy <count> air
                    if (mapmission.missionelement[i].Count <= 0)
                    {
                        if (currentAirs >= numAirs)
                        {
                            mapmission.missionelement[i].SetStatus(1, true);
                        }
                    }
                    else
                    {
                        if (currentAirs >= mapmission.missionelement[i].Count)
                        {
                            mapmission.missionelement[i].SetStatus(1, true);
                        }
                    }
                    break;
                // Tank and boss elements (3 and 5) both compare against the tank counters.
                case 3: //TNK- Destroy <count> tank
                case 5: //BOS-Destroy <count> boss
                    if (mapmission.missionelement[i].Count <= 0)
                    {
                        if (currentTanks >= numTanks)
                        {
                            mapmission.missionelement[i].SetStatus(1, true);
                        }
                    }
                    else
                    {
                        if (currentTanks >= mapmission.missionelement[i].Count)
                        {
                            mapmission.missionelement[i].SetStatus(1, true);
                        }
                    }
                    break;
                case 4: //ENE- Destroy <count> enemy
                    if (mapmission.missionelement[i].Count <= 0)
                    {
                        if (curentEnemy >= allEnemy)
                        {
                            mapmission.missionelement[i].SetStatus(1, true);
                        }
                    }
                    else
                    {
                        if (curentEnemy >= mapmission.missionelement[i].Count)
                        {
                            mapmission.missionelement[i].SetStatus(1, true);
                        }
                    }
                    break;
                case 7: //ZER-  Ship taken any damage
                    if (!HitDamage)
                    {
                        mapmission.missionelement[i].SetStatus(1, true);
                    }
                    break;
                // Cat missions compare cats earned with Count directly, even when Count is 0.
                case 8: //CAT-  Collect <count> cat
                    int CatEarned = GameInstance.playerscript.GetCatEarned();
                    if (CatEarned >= mapmission.missionelement[i].Count)
                    {
                        mapmission.missionelement[i].SetStatus(1, true);
                    }
                    break;
                case 9: //SCO-  Earn <count> score
                    if (totalScore >= mapmission.missionelement[i].Count)
                    {
                        mapmission.missionelement[i].SetStatus(1, true);
                    }
                    break;
            }
        }
        return mapmission.GetStatusForSubmit();
    }

    /// <summary>
    /// Finds the map root named "Map00" plus the map id (id 2 gives "Map002") and deactivates it.
    /// Then freezes time and disables this component so Update stops.
    /// </summary>
    public void ActiveAllObjOnMap()
    {
        int mapid = GameLoop.instance.getMapId();
        string MapName = "Map00" + mapid;
        GameObject GameController = GameObject.Find(MapName);
        if (GameController != null)
        {
            if (GameController.activeSelf)
            {
                GameController.SetActive(false);
            }
        }

        Time.timeScale = 0;
        enabled = false;
    }

    /// <summary>
    /// Reads the loop count from a SubMap5Controller on this GameObject; without one it is 0.
    /// </summary>
    public int GetLoopCount()
    {
        int lc = 0;
        SubMap5Controller s = GetComponent<SubMap5Controller>();
        if (s != null) {
            lc = s.GetLoopCount();
        }
        return lc;
    }

    public void HideItemBoostDeActive()
    {
        powerUpIndex.HideItemDeActive();
    }

    public void ShowActiveItemBoost()
    {
        powerUpIndex.ShowActiveItem();
    }

    #region Getter And Setter
    public GameObject getIGMSlowGame()
    {
        return IGM_SlowGame;
    }

    public GameObject getIGMLoseGame()
    {
        return IGM_LoseGame;
    }

    public GameObject getIGMPowerUp()
    {
        return IGM_PowerUp;
    }
    public PowerUpIndex getPowerUpIndex() {
        return powerUpIndex;
    }

    public GameObject getIGMBoost()
    {
        return IGM_Boost;
    }
    public BoostIndex getBoostIndex() {
        return boostIndex;
    }

    public GameObject getIGMConversation()
    {
        return IGM_Conversation;
    }

    public GameObject GetListSkill()
    {
        return HUD_SkillList;
    }

    /// <summary>
    /// Map totals (enemies, num*) are replaced by their setters, while the running counts below are
    /// added to.
    /// </summary>
    public void setAllEnemy(int value)
    {
        allEnemy = value;
    }

    public int getAllEnemy()
    {
        return allEnemy;
    }

    /// <summary>
    /// Adds to the star total, the same as AllStarDropIncrease.
    /// </summary>
    public void setAllStarDrop(int value)
    {
        allStarDrop += value;
    }

    public void AllStarDropIncrease(int value) {
    	allStarDrop += value;
    }

    public int getAllStarDrop()
    {
        return allStarDrop;
    }

    public void setCurentEnemy(int value)
    {
        curentEnemy += value;
    }

    public int getCurentEnemy()
    {
        return curentEnemy;
    }

    /// <summary>
    /// Replaces the picked-up star count rather than adding to it.
    /// </summary>
    public void setCurentStarDrop(int value)
    {
        curentStarDrop = value;
    }

    public int getCurentStarDrop()
    {
        return curentStarDrop;
    }

    public void setNumAir(int value)
    {
        numAirs = value;
    }

    public void setNumTurret(int value)
    {
        numTurrets = value;
    }

    public void setNumShip(int value)
    {
        numShips = value;
    }

    public void setNumTank(int value)
    {
        numTanks = value;
    }

    public void setNumObjDes(int value)
    {
        numObjDesTroy = value;
    }

    /// <summary>
    /// The setCurrent* methods add value to the kill counts; pass the increase, not the new total.
    /// </summary>
    public void setCurrentAir(int value)
    {
        currentAirs += value;
    }

    public int getCurrentAir()
    {
        return currentAirs;
    }

    public void setCurrentTurret(int value)
    {
        currentTurrets += value;
    }

    public int getCurrentTurret()
    {
        return currentTurrets;
    }

    public void setCurrentShip(int value)
    {
        currentShips += value;
    }

    public int getCurrentShip()
    {
        return currentShips;
    }

    public void setCurrentTank(int value)
    {
        currentTanks += value;
    }

    public int getCurrentTank()
    {
        return currentTanks;
    }

    public void setCurrentObjDes(int value)
    {
        currentObjDesTroy += value;
    }

    public int getCurrentObjDes()
    {
        return currentObjDesTroy;
    }

    public void setEndGameResult(bool value)
    {
        endGameResult = value;
    }

    public bool getEndGameResult()
    {
        return endGameResult;
    }

    public void setCountRestoreLife(int restoreLife)
    {
        countRestoreLife = restoreLife;
    }

    public int getCountRestoreLife()
    {
        return countRestoreLife;
    }
    
    #endregion

    /// <summary>
    /// Arms the drop into slow mode after delay seconds of play; see the ON_GAME_PLAYING case in
    /// Update.
    /// </summary>
    public void setPauseGameDelayTime(float delay)
    {
        pauseGameDelayTime = delay;
    }

    private void ShowLogEnemyKilled()
    {
    }

    private void UpdateInput()
    {
    }

    /// <summary>
    /// Sends a win with fixed star and EXP values, a gift box, and every mission status set to 1.
    /// </summary>
    public void CheatEndGame(bool isWin) {
		Utils.CLog("CheatEndGame: Send end battle request");
        long id = GameInstance.mainPlayerInfo.privateKey;
        int mapid = AdventureController.instance.mapID;
        int difficulty = AdventureController.instance.mapDifficulty;
        int star = 5000000;
        int exp = 110;
        int cat = GameInstance.playerscript.GetCatCount();
        int can = GameInstance.playerscript.GetCanCount();

        bool isHasGiftBox = true;
        itemBoostUse = powerUpIndex.getItemBoostUse();
        int[] statuses = CheckMissionStatus();
        for (int i = 0; i < statuses.Length; i++ ) {
            statuses[i] = 1;
        }
        GameInstance.httpInst.SendFinishBattle(mapid, difficulty, id, star, exp, true, isHasGiftBox, totalScore, itemBoostUse, cat, can, statuses);

    }

    /// <summary>
    /// While a skill is in use, releasing the mouse returns to play. Holding for 2 scaled seconds
    /// drops into slow mode with gameplay paused. If both happen in the same frame, the later
    /// setState (play) wins.
    /// </summary>
    void UpdateUsingSkill()
    {
        if (powerUpIndex.isUsingSkill)
        {
            timeCouterUsingSkill += Time.deltaTime;
            if (timeCouterUsingSkill >= 2)
            {
                timeCouterUsingSkill = 0;
                powerUpIndex.isUsingSkill = false;
                GameCore.Instance.gameStatus.SetGamePause(true);
                setState(MenuDef.MENUSTATE.IGM_SLOWGAME);
            }
            if (Input.GetMouseButtonUp(0))
            {
                timeCouterUsingSkill = 0;
                powerUpIndex.isUsingSkill = false;
                GameCore.Instance.gameStatus.SetGamePause(false);
                setState(MenuDef.MENUSTATE.ON_GAME_PLAYING);
            }
        }
    }

    /// <summary>
    /// Plays each clip once at load, skipping indices 0, 23, 24, 25 and 27.
    /// </summary>
    private void PlayAllSoundEff()
    {
        for (int i = 0; i < SoundManager.instance.mySounds.Length; i++)
        {
            if (i == 24 || i == 23 || i == 27 || i == 25 || i == 0)
            {
                continue;
            }
            if (SoundManager.instance.mySounds[i] != null)
            {
                SoundManager.instance.PlayClip(SoundManager.instance.mySounds[i], 0);
            }
        }
    }

    /// <summary>
    /// Plays explosion types 0 to 15 at z -1000 with the volume at 0, then restores the previous
    /// volume.
    /// </summary>
    private void PlayAllExpl()
    {
        float a = SoundManager.instance.getVolume();
        SoundManager.instance.setVolume(0);

        Vector3 tempPos = new Vector3(0, 0, -1000);
        for (int i = 0; i < 16; i++)
        {
            Explosion.Play(i, tempPos);
        }
        SoundManager.instance.setVolume(a);
    }

    /// <summary>
    /// Moves the player touch catcher over the player through the main-to-IGM camera projection. x
    /// is clamped to ±0.2 in IGM space, and the depth of 1000 keeps it above the other widgets.
    /// </summary>
    public void CorrectTouchPlayerPos()
    {
        Vector3 pos = GameInstance.mainPlayer.transform.position;
        Vector2 tmp = Camera.main.WorldToScreenPoint(pos);
        GameObject cameraobj = IGM.transform.FindChild("Camera").gameObject;
        Camera tempcam = cameraobj.camera;
        Vector3 newpos = tempcam.ScreenToWorldPoint(tmp);
        if (newpos.x > 0.2f)
        {
            newpos.x = 0.2f;
        }
        if (newpos.x < -0.2f)
        {
            newpos.x = -0.2f;
        }

        IGM_OnPlayerTouch.transform.position = newpos;
        IGM_OnPlayerTouch.GetComponent<UISprite>().depth = 1000;
    }

    public bool getPowerUpUsingSkill()
    {
        return powerUpIndex.isUsingSkill;
    }

    public bool getIsMagnet()
    {
        return powerUpIndex.getIsMagnet();
    }
    public bool getIsDoubleStar()
    {
        return powerUpIndex.getIsDoubleStar();
    }

    public bool getIsDoubleExp()
    {
        return powerUpIndex.getIsDoubleExp();
    }

    /// <summary>
    /// Requests play and hides the boost items that are not active.
    /// </summary>
    public void StartGame()
    {
        setState(MenuDef.MENUSTATE.ON_GAME_PLAYING);
        HideItemBoostDeActive();
    }

    public void setIsTuTorial(bool value)
    {
        isTutorial = value;
    }

    public bool getIsTuTorial()
    {
        return isTutorial;
    }

    /// <summary>
    /// Only records the wanted state. Hiding panels, entry work and the per-state handler all run
    /// on the next Update that sees the difference.
    /// </summary>
    public void setState(MenuDef.MENUSTATE state)
    {
        m_state = state;
    }

    public MenuDef.MENUSTATE getState()
    {
        return m_state;
    }
}
