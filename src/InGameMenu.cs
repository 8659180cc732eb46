/*
 * Drives the in-game HUD and the pause and end-of-game popups from a prefab it instantiates at
 * Start. m_state records the current screen. OnClick, fed by IngameButton, sends each press to the
 * handler for that state and moves the victory and loss screens toward the world map. Floating
 * texts for damage, experience and healing are placed by projecting a world position through the
 * main camera onto the menu's own camera. ShowEndGameWithTimer defers the end screen, and Update
 * polls that deadline every frame.
 */
using System;
using UnityEngine;

public class InGameMenu : MonoBehaviour
{
    /// <summary>
    /// Set in Start; buttons reach the menu through this reference, so it is null until Start has
    /// run.
    /// </summary>
    public static InGameMenu Instance;

    private GameObject RootMenu;

    private GameObject POPUP;

    private GameObject TimeSlowDown;

    private GameObject Shield;

    private GameObject PausePopup;

    private GameObject InGameHud;

    private GameObject InGameHudText;

    private GameObject DamageText;

    private GameObject EXPText;

    private GameObject HPBar;

    private GameObject MyComboBar;

    private GameObject ComboText;

    private GameObject SkillList;

    private GameObject TotalPlayerPower;

    private GameObject Message;

    private GameObject EndGameScreen;

    private GameObject Victory;

    private GameObject VictoryReward;

    private GameObject Lost;

    private GameObject Result;

    /// <summary>
    /// Index of the next DamageText child to reuse; it wraps to 0 after the last child.
    /// </summary>
    private int currenttexthud;

    private bool ispressbutton;

    private float deltatimepressbutton = 0.1f;

    private float nexttimepressbutton;

    /// <summary>
    /// Screen state as the code sets it: 0 at start and after leaving the slowdown screen, 1
    /// slowdown screen, 2 pause popup, 3 victory, 4 victory reward, 5 loss, 6 result.
    /// </summary>
    private int m_state;

    private bool requestCountdownActiveIGM;

    private float countdownActiveIGM;

    private bool endGameResult;

    private void Start()
    {
        InGameMenu.Instance = this;
        this.m_state = 0;
        this.InitMenu();
        this.currenttexthud = 0;
        this.requestCountdownActiveIGM = false;
    }

    public GameObject GetIngameHud()
    {
        return this.InGameHud;
    }

    public void ShowDamage(Transform target, int dam)
    {
        // Damage labels are reused in rotation, so up to childCount numbers can float at once
        // before a label is reused.
        GameObject label = this.DamageText.transform.GetChild(this.currenttexthud).gameObject;
        HUDText hudText = label.GetComponent<HUDText>();
        hudText.Add(dam.ToString(), new Color(1f, 0.4f, 0f), 0.1f, 0);
        Vector3 position = target.position;
        // The target is converted to screen space with the scene camera, then back into world
        // space with the menu camera, so the label sits over the target on the UI.
        Vector2 screenPos = Camera.main.WorldToScreenPoint(position);
        GameObject cameraObj = GameObject.Find("GamePlayMenu/Camera");
        // Instantiate names the copy "GamePlayMenu(Clone)", so the lookup falls back to that name
        // when no object is called plain "GamePlayMenu".
        if (cameraObj == null)
        {
            cameraObj = GameObject.Find("GamePlayMenu(Clone)/Camera");
        }
        Camera camera = cameraObj.camera;
        label.transform.position = camera.ScreenToWorldPoint(screenPos);
        this.currenttexthud++;
        if (this.currenttexthud >= this.DamageText.transform.childCount)
        {
            this.currenttexthud = 0;
        }
    }

    public void UpdateComboScore(int score)
    {
        this.MyComboBar.GetComponent<ComboBar>().AddScore(score);
    }

    public void ShowEXP(int EXP, Vector3 target)
    {
        if (EXP <= 0)
        {
            return;
        }
        PlayerSkillManager skillManager = GameInstance.mainPlayer.GetComponent<PlayerSkillManager>();
        PlayerSkill activeSkill = skillManager.GetActiveSkill(PlayerSkill.ID.Angel);
        int totalExp = EXP;
        // The Angel skill raises the shown amount through Utils.IncreateValueByPercent, with the
        // percent taken as Value * 100, so a Value of 0.2 passes 20.
        if (activeSkill != null)
        {
            totalExp = Utils.IncreateValueByPercent(EXP, (int)(activeSkill.Value * 100f));
        }
        GameObject label = this.EXPText.transform.GetChild(0).gameObject;
        HUDText hudText = label.GetComponent<HUDText>();
        // A boosted amount is shown as base plus bonus. If the helper turns 50 into 60, the text
        // reads "50+10 EXP"; otherwise it reads "+50 EXP".
        if (totalExp > EXP)
        {
            hudText.Add(string.Concat(new object[]
            {
                EXP,
                "+",
                totalExp - EXP,
                " EXP"
            }), Color.blue, 0.1f, 0);
        }
        else
        {
            hudText.Add("+" + totalExp + " EXP", Color.blue, 0.1f, 0);
        }
        Vector3 worldPos = target;
        // Raises the point by 1.5 on z before projecting, so the text appears offset from the
        // target.
        worldPos.z += 1.5f;
        Vector2 screenPos = Camera.main.WorldToScreenPoint(worldPos);
        GameObject cameraObj = GameObject.Find("GamePlayMenu/Camera");
        if (cameraObj == null)
        {
            cameraObj = GameObject.Find("GamePlayMenu(Clone)/Camera");
        }
        Camera camera = cameraObj.camera;
        label.transform.position = camera.ScreenToWorldPoint(screenPos);
    }

    public void ShowRegentHP(int HPRegent)
    {
        if (HPRegent <= 0)
        {
            return;
        }
        // Healing uses the second EXPText child and experience uses the first, so both can show at
        // the same time.
        GameObject label = this.EXPText.transform.GetChild(1).gameObject;
        HUDText hudText = label.GetComponent<HUDText>();
        hudText.Add("+" + HPRegent + " HP", Color.green, 0.1f, 0);
        Vector3 position = GameInstance.mainPlayer.transform.position;
        position.z += 1.5f;
        Vector2 screenPos = Camera.main.WorldToScreenPoint(position);
        GameObject cameraObj = GameObject.Find("GamePlayMenu/Camera");
        if (cameraObj == null)
        {
            cameraObj = GameObject.Find("GamePlayMenu(Clone)/Camera");
        }
        Camera camera = cameraObj.camera;
        label.transform.position = camera.ScreenToWorldPoint(screenPos);
    }

    public void UpdateHP(float HP)
    {
        UISlider slider = this.HPBar.GetComponent<UISlider>();
        slider.value = HP;
    }

    public void SetPlayerTotalPower(int power)
    {
        this.TotalPlayerPower.GetComponent<HUDPlayerPower>().SetPowerValue(power);
    }

    public void ShowComboText(string text, Color color)
    {
        this.ComboText.GetComponent<HUDText>().Add(text, Color.white, 0.75f, 0);
    }

    public void ShowComboText(string text)
    {
        this.ComboText.GetComponent<HUDText>().Add(text, Color.white, 0.75f, 0);
    }

    public GameObject GetListSkill()
    {
        return this.SkillList;
    }

    public void ShowBossWarning(bool istrue)
    {
        this.Message.transform.GetChild(0).gameObject.SetActive(istrue);
    }

    /// <summary>
    /// Must run before any other member uses the cached objects. It instantiates the menu prefab,
    /// caches the HUD, popup and text roots by path, then hides the slowdown screen and every
    /// popup. Children of InGameHud and InGameHudText are picked by index, so their order in the
    /// prefab must match the indices here.
    /// </summary>
    private void InitMenu()
    {
        GameObject original = Resources.Load<GameObject>("Menu/GamePlayMenu");
        this.RootMenu = (UnityEngine.Object.Instantiate(original) as GameObject);
        this.InGameHud = GameObject.Find("GamePlayMenu/InGameHud");
        if (!this.InGameHud)
        {
            this.InGameHud = GameObject.Find("GamePlayMenu(Clone)/InGameHud");
        }
        this.InGameHudText = GameObject.Find("GamePlayMenu/InGameHudText");
        if (!this.InGameHudText)
        {
            this.InGameHudText = GameObject.Find("GamePlayMenu(Clone)/InGameHudText");
        }
        this.DamageText = this.InGameHudText.transform.GetChild(0).gameObject;
        this.EXPText = this.InGameHudText.transform.GetChild(1).gameObject;
        this.MyComboBar = this.InGameHud.transform.GetChild(0).gameObject;
        this.HPBar = this.InGameHud.transform.GetChild(1).gameObject;
        this.ComboText = this.InGameHud.transform.GetChild(2).gameObject;
        this.SkillList = this.InGameHud.transform.GetChild(4).gameObject;
        this.TotalPlayerPower = this.InGameHud.transform.GetChild(5).gameObject;
        this.Message = GameObject.Find("GamePlayMenu/Message");
        if (this.Message == null)
        {
            this.Message = GameObject.Find("GamePlayMenu(Clone)/Message");
        }
        this.TimeSlowDown = GameObject.Find("GamePlayMenu/PauseScreen");
        if (this.TimeSlowDown == null)
        {
            this.TimeSlowDown = GameObject.Find("GamePlayMenu(Clone)/PauseScreen");
        }
        this.Shield = GameObject.Find("GamePlayMenu/PauseScreen/Skill");
        if (this.Shield == null)
        {
            this.Shield = GameObject.Find("GamePlayMenu(Clone)/PauseScreen/Skill");
        }
        if (this.TimeSlowDown)
        {
            this.TimeSlowDown.SetActive(false);
        }
        this.POPUP = GameObject.Find("GamePlayMenu/PopUp");
        if (!this.POPUP)
        {
            this.POPUP = GameObject.Find("GamePlayMenu(Clone)/PopUp");
        }
        if (this.POPUP)
        {
            // The popups are found by child name under PopUp, and the SetActive calls at the end
            // depend on all five being found.
            this.PausePopup = this.POPUP.transform.FindChild("PauseGame").gameObject;
            this.Victory = this.POPUP.transform.FindChild("MissionComplete").gameObject;
            this.VictoryReward = this.POPUP.transform.FindChild("MissionComplete_Reward").gameObject;
            this.Lost = this.POPUP.transform.FindChild("MissionFail").gameObject;
            this.Result = this.POPUP.transform.FindChild("LevelUp").gameObject;
        }
        this.EndGameScreen = GameObject.Find("GamePlayMenu/EndGameScreen");
        if (this.EndGameScreen == null)
        {
            this.EndGameScreen = GameObject.Find("GamePlayMenu(Clone)/EndGameScreen");
        }
        this.PausePopup.SetActive(false);
        this.Victory.SetActive(false);
        this.VictoryReward.SetActive(false);
        this.Lost.SetActive(false);
        this.Result.SetActive(false);
    }

    public void SetState(int state)
    {
        this.m_state = state;
    }

    /// <summary>
    /// All four end states count, and the sequences 3 to 4 to 6 and 5 to 6 stay within them.
    /// </summary>
    public bool IsEndGame()
    {
        return this.m_state == 3 || this.m_state == 4 || this.m_state == 6 || this.m_state == 5;
    }

    /// <summary>
    /// Stores a deadline of Time.time + deltaTime. Time.time follows timeScale, so a slowed game
    /// also delays the end screen.
    /// </summary>
    public void ShowEndGameWithTimer(bool isWin, float deltaTime)
    {
        this.requestCountdownActiveIGM = true;
        this.countdownActiveIGM = Time.time + deltaTime;
        this.endGameResult = isWin;
    }

    public void UpdateTimer()
    {
        // Fires once, on the first frame strictly after the deadline, then clears the request.
        if (this.requestCountdownActiveIGM && this.countdownActiveIGM < Time.time)
        {
            this.requestCountdownActiveIGM = false;
            this.ShowEndGame(this.endGameResult);
        }
    }

    /// <summary>
    /// Sets the end state before showing the popup, so the next OnClick already advances from
    /// victory (3) or loss (5).
    /// </summary>
    public void ShowEndGame(bool isWin)
    {
        if (isWin)
        {
            this.m_state = 3;
            this.Victory.SetActive(true);
        }
        else
        {
            this.m_state = 5;
            this.Lost.SetActive(true);
        }
    }

    public void ActiveSlowdownScreen(bool istrue)
    {
        // Opening places the Skill object over the player and hides the HUD. Closing only resets
        // the state to 0 and leaves showing the HUD to ReturnToGame.
        this.TimeSlowDown.SetActive(istrue);
        if (istrue)
        {
            this.CorrectSkillPos();
            this.UpdateGunCheat();
            this.InGameHud.SetActive(false);
            this.m_state = 1;
        }
        else
        {
            this.m_state = 0;
        }
    }

    private void Update()
    {
        this.UpdateTimer();
    }

    private void UpdateGunCheat()
    {
    }

    public void CorrectSkillPos()
    {
        Vector3 position = GameInstance.mainPlayer.transform.position;
        Vector2 screenPos = Camera.main.WorldToScreenPoint(position);
        GameObject cameraObj = GameObject.Find("GamePlayMenu/Camera");
        if (cameraObj == null)
        {
            cameraObj = GameObject.Find("GamePlayMenu(Clone)/Camera");
        }
        Camera camera = cameraObj.camera;
        this.Shield.transform.position = camera.ScreenToWorldPoint(screenPos);
    }

    /// <summary>
    /// Compares against real time since startup, which keeps running while timeScale is 0 under the
    /// pause popup. A click within 0.1 s of the last accepted one returns false and changes
    /// nothing. Victory moves 3 to 4 to 6, loss moves 5 to 6, and a click in state 6 loads the
    /// world map. In state 0 a click only starts a new debounce window.
    /// </summary>
    public bool OnClick(int button_id)
    {
        if (Time.realtimeSinceStartup < this.nexttimepressbutton)
        {
            return false;
        }
        Utils.Log("press button");
        if (this.m_state == 1)
        {
            this.UpdateOnClickSlowDown(button_id);
        }
        else if (this.m_state == 2)
        {
            this.UpdateOnClickPausePopup(button_id);
        }
        else if (this.m_state == 3)
        {
            this.m_state = 4;
            this.Victory.SetActive(false);
            this.VictoryReward.SetActive(true);
        }
        else if (this.m_state == 4)
        {
            this.m_state = 6;
            this.VictoryReward.SetActive(false);
            this.Result.SetActive(true);
        }
        else if (this.m_state == 6)
        {
            LoadScene.Instance.Load("WorldMapNew");
        }
        else if (this.m_state == 5)
        {
            this.m_state = 6;
            this.Lost.SetActive(false);
            this.Result.SetActive(true);
        }
        this.nexttimepressbutton = Time.realtimeSinceStartup + this.deltatimepressbutton;
        return true;
    }

    private void UpdateOnClickPausePopup(int button_id)
    {
        // Button 2 reloads the current scene and button 1 loads the world map; both reset
        // timeScale to 1 first because Unity keeps it across scene loads. Button 0 returns to the
        // slowdown screen at timeScale 0.1.
        if (button_id == 2)
        {
            Time.timeScale = 1f;
            LoadScene.Instance.Load(Application.loadedLevelName);
        }
        if (button_id == 0)
        {
            this.Shield.SetActive(true);
            this.PausePopup.SetActive(false);
            this.m_state = 1;
            Time.timeScale = 0.1f;
        }
        if (button_id == 1)
        {
            Time.timeScale = 1f;
            LoadScene.Instance.Load("WorldMapNew");
        }
    }

    private void UpdateOnClickSlowDown(int button_id)
    {
        // Buttons 1, 2 and 3 change weapon, raise the shield or use the PotatoGun skill. Each
        // blocks the player's movement update for one second and then resumes play. Button 10
        // resumes with no action, and button 0 opens the pause popup and freezes time.
        CPlayer player = GameInstance.mainPlayer.GetComponent<CPlayer>();
        if (button_id == 1)
        {
            player.ChangeWeapon(1);
            player.SetTimeSkipUpdateMove(Time.time + 1f);
            this.ReturnToGame();
        }
        if (button_id == 2)
        {
            player.ActiveShield();
            player.SetTimeSkipUpdateMove(Time.time + 1f);
            this.ReturnToGame();
        }
        if (button_id == 3)
        {
            player.UseSkill(PlayerSkill.ID.PotatoGun);
            player.SetTimeSkipUpdateMove(Time.time + 1f);
            this.ReturnToGame();
        }
        if (button_id == 10)
        {
            this.ReturnToGame();
        }
        if (button_id == 0)
        {
            this.Shield.SetActive(false);
            this.PausePopup.SetActive(true);
            this.m_state = 2;
            Time.timeScale = 0f;
        }
    }

    public int GetState()
    {
        return this.m_state;
    }

    /// <summary>
    /// Re-enables the player's attack move, unpauses the game status and shows the HUD again; it
    /// leaves m_state and the slowdown screen unchanged.
    /// </summary>
    private void ReturnToGame()
    {
        CPlayer player = GameInstance.mainPlayer.GetComponent<CPlayer>();
        player.SetIsActtackMove(true);
        GameCore.Instance.gameStatus.SetGamePause(false);
        this.InGameHud.SetActive(true);
    }
}
