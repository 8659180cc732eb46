/*
 * Controls the settings panel. Its handlers write the player's choices into
 * GameLoop.instance.gameSettings and relabel the matching widgets. The same child buttons serve
 * both the main menu and the in-game menu. SetupButtonId and SetupButtonIGMId give them different
 * id sets, and whichever runs last decides the ids. A language change goes through TextResource
 * first, then relabels the panel through SetText.
 */
using UnityEngine;

public class SettingIndex : ObjIndex
{
	public GameObject Music;
	public GameObject Sound;
	public GameObject Language;
	public GameObject Effects;
	public GameObject FingerMove;
	public GameObject DraggingDelay;
	public GameObject Account;
	public GameObject Contact;
	public GameObject Fanpage;
	public Transform txtId;
	/// <summary>
	/// The language name is read as the menu-text id lbl_lang offset by value. The names must
	/// therefore be consecutive enum entries in index order; value 2, for example, reads lbl_lang +
	/// 2. SetText runs last so the account text is fetched in the newly set language.
	/// </summary>
	public void UpdateLanguage(int value)
	{
		TextResource.Instance.SetLanguage(value);
		UILabel lbl = Language.transform.Find("txt_language").GetComponent<UILabel>();
		lbl.text = TextResource.Instance.GetMenuText(TextResource.idTextMenu.lbl_lang + value);
		
		SetText();
	}
	public void UpdateAccountButton(bool connected)
	{
		Account.SetActive(!connected);
	}
	
	/// <summary>
	/// Account, Contact and Fanpage get ids only when isMainMenu is true. Otherwise they keep
	/// whatever id they already had.
	/// </summary>
	public void SetupButtonId(bool isMainMenu = true)
	{
        setButtonId(Music.transform.Find("btnMusic"), MenuDef.BUTTONID.SETTING_MUSIC, isMainMenu );
        setButtonId(Sound.transform.Find("btnSound"), MenuDef.BUTTONID.SETTING_SOUND, isMainMenu);
        setButtonId(Effects.transform.Find("btnEffect"), MenuDef.BUTTONID.SETTING_EFFECTS, isMainMenu);
        setButtonId(FingerMove.transform.Find("btnFingerMoveTrue"), MenuDef.BUTTONID.SETTING_FMOVE_TRUE, isMainMenu);
        setButtonId(FingerMove.transform.Find("btnFingerMoveFalse"), MenuDef.BUTTONID.SETTING_FMOVE_FALSE, isMainMenu);
        setButtonId(DraggingDelay.transform.Find("sldDraggingDelay/Thumb"), MenuDef.BUTTONID.SETTING_DDELAY, isMainMenu);
        setButtonId(Language.transform.Find("btnRight"), MenuDef.BUTTONID.SETTING_LANGR, isMainMenu);
        setButtonId(Language.transform.Find("btnLeft"), MenuDef.BUTTONID.SETTING_LANGL, isMainMenu);
		if (isMainMenu)
		{
            setButtonId(Account.transform, MenuDef.BUTTONID.SETTING_ACCOUNTS, isMainMenu);
            setButtonId(Contact.transform, MenuDef.BUTTONID.SETTING_CONTACT, isMainMenu);
            setButtonId(Fanpage.transform, MenuDef.BUTTONID.SETTING_FANPAGE, isMainMenu);
		}
    }
    /// <summary>
    /// In the in-game variant, Account and Fanpage get no id, and the Contact object is reused as
    /// the back button.
    /// </summary>
    public void SetupButtonIGMId(bool isMainMenu = false)
    {
        setButtonId(Music.transform.Find("btnMusic"), MenuDef.BUTTONID.IGM_SETTING_MUSIC, isMainMenu);
        setButtonId(Sound.transform.Find("btnSound"), MenuDef.BUTTONID.IGM_SETTING_SOUND, isMainMenu);
        setButtonId(Effects.transform.Find("btnEffect"), MenuDef.BUTTONID.IGM_SETTING_EFFECT, isMainMenu);
        setButtonId(FingerMove.transform.Find("btnFingerMoveTrue"), MenuDef.BUTTONID.IGM_SETTING_FINGER_TRUE, isMainMenu);
        setButtonId(FingerMove.transform.Find("btnFingerMoveFalse"), MenuDef.BUTTONID.IGM_SETTING_FINGER_FALSE, isMainMenu);
        setButtonId(DraggingDelay.transform.Find("sldDraggingDelay/Thumb"), MenuDef.BUTTONID.IGM_SETTING_DELAY, isMainMenu);
        setButtonId(Contact.transform, MenuDef.BUTTONID.IGM_SETTING_BACK, isMainMenu);
    }

    
    public void SetText() {
        UILabel lbl = Account.transform.Find("txtAcc").GetComponent<UILabel>();
        lbl.text = TextResource.Instance.GetMenuText(TextResource.idTextMenu.AccountText01);
        // The id line joins the player's userId and the game version with an underscore: "Id :
        // <userId>_<gameVersion>".
        txtId.GetComponent<UILabel>().text = "Id : " + GameInstance.mainPlayerInfo.userId + "_" + GameCore.Instance.gameVersion;
	}
    
    /// <summary>
    /// Stores the raw slider value, then shows it as a level from value * 4 + 1, rounded. A value
    /// of 0 gives 1, 0.5 gives 3, 0.6 gives 3.4 shown as 3, and 1 gives 5.
    /// </summary>
    public void OnSliderValueChange()
    {
        UISlider slider = DraggingDelay.transform.Find("sldDraggingDelay").GetComponent<UISlider>();
        GameLoop.instance.gameSettings.draggingDelay = slider.value;

        UILabel lblLevel = DraggingDelay.transform.Find("sldDraggingDelay/Thumb/lbl").GetComponent<UILabel>();
        lblLevel.text = Mathf.RoundToInt(GameLoop.instance.gameSettings.draggingDelay * 4 + 1).ToString();
    }
    /// <summary>
    /// Stores the finger-move choice and draws the two buttons as a radio pair. The chosen button
    /// is checked and drawn white; the other is unchecked and tinted half grey.
    /// </summary>
    public void setFinghtMove(bool _b)
    {
        GameLoop.instance.gameSettings.isFingerMove = _b;
        UISprite btnTrue = FingerMove.transform.Find("btnFingerMoveTrue").GetComponent<UISprite>();
        UISprite btnFase = FingerMove.transform.Find("btnFingerMoveFalse").GetComponent<UISprite>();

        UIChecker checkT = FingerMove.transform.Find("btnFingerMoveTrue/radion").GetComponent<UIChecker>();
        UIChecker checkF = FingerMove.transform.Find("btnFingerMoveFalse/radion").GetComponent<UIChecker>();
        checkT.Set(_b);
        checkF.Set(!_b);
        
        if (_b)
        {
            btnFase.color = new Color(.5f, .5f, .5f);
            btnTrue.color = new Color(1f, 1f, 1f);
        }
        else
        {
            btnTrue.color = new Color(.5f, .5f, .5f);
            btnFase.color = new Color(1f, 1f, 1f);
        }
    }
}
