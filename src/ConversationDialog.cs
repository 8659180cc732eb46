/*
 * Runs one section of a map conversation on screen, either waiting for clicks or revealing words
 * automatically, depending on ConversationController.type. Init loads the lines and either begins
 * at once or waits for a start delay counted down in Update. Begin shows the dialog and, in click
 * mode, pauses the game and sets Time.timeScale to 0. Next walks the lines and calls End after the
 * last one or a malformed one. End restores the game, and after the third section it shows the
 * end-game screen and advances the saved conversation counter.
 */
using UnityEngine;

class ConversationDialog : MonoBehaviour
{
    int Section;

    public UISprite AvatarLeft;
    public UISprite AvatarRight;
    public UILabel Text;
    public UISprite NextArrow;

    public GameObject FrameLeft_V2;
    public GameObject FrameRight_V2;
    public UISprite AvatarLeft_V2;
    public UISprite AvatarRight_V2;
    public UILabel TextLeft_V2;
    public UILabel TextRight_V2;

    string[] CONVERSATION_TEXT;

    float TextDelay = 0.01f;

    int Count;
    float Delay;
    /// <summary>
    /// False while the start delay is pending; Next does nothing until Begin has been allowed to
    /// run.
    /// </summary>
    bool CanBegin;

    string[] CurrentText;
    int TextPosition;

    /// <summary>
    /// The delay counts down with scaled deltaTime. Begin runs on the first frame after it reaches
    /// zero, and on that same frame auto mode starts revealing text.
    /// </summary>
    void Update()
    {
        if (Delay > 0)
        {
            Delay -= Time.deltaTime;
            return;
        }
        else if (!CanBegin)
        {
            CanBegin = true;
            Begin();
        }

        if (ConversationController.type == ConversationController.TYPE_AUTO_NEXT)
        {
            if (IsLoaded() && CurrentText != null)
            {
                UpdateText();
            }
        }
    }

    public void Init(int section, int[] textids, float startdelay = 0f)
    {
        Section = section;

        // Activates the object but hides its children and collider, so a delayed dialog stays
        // invisible until Begin.
        SetActive(true, false, false);

        //Reset Text
        CONVERSATION_TEXT = new string[textids != null ? textids.Length : 0];
        for (int i = 0; i < CONVERSATION_TEXT.Length; i++)
        {
            // textids are entry indices stored by ConversationData, so each lookup returns one
            // '|'-separated line.
            CONVERSATION_TEXT[i] = TextResource.Instance.GetConversationMapsText(textids[i]);
        }

        //Begin
        Count = -1;
        Delay = startdelay;
        // A zero delay starts immediately; any other value, including negative, waits for Update,
        // which begins on its next frame.
        CanBegin = Delay == 0f;
        if (CanBegin)
        {
            Begin();
        }
    }

    public void Begin()
    {
        SetActive(true, true, true);
        ConversationController.active = true;
        ConversationController.isshowing = true;

        // Click mode freezes play with timeScale 0 while the dialog waits for input; End undoes
        // this.
        if (ConversationController.type == 0)
        {
            GameCore.Instance.gameStatus.SetGamePause(true);
            IGMMng.Instance.setState(MenuDef.MENUSTATE.IGM_SLOWGAME);
            Time.timeScale = 0f;
        }

        Next();
    }

    public void End()
    {
        SetActive(false, false, false);
        CONVERSATION_TEXT = null;
        ConversationController.isshowing = false;

        if (ConversationController.type == 0)
        {
            GameCore.Instance.gameStatus.SetGamePause(false);
            IGMMng.Instance.setState(MenuDef.MENUSTATE.ON_GAME_PLAYING);
            Time.timeScale = 1f;
        }

        // Only the last section finishes the conversation. Sections 1 and 2 just hide the dialog.
        if (Section == ConversationController.SECTION_3)
        {
            int mapId = GameLoop.instance.getMapId();
            int mapDifficulty = GameLoop.instance.getMapDifficulty();

            IGMMng.Instance.ShowEndGame(IGMMng.Instance.getEndGameResult());
            ConversationController.active = false;

            int mapIndex = -1;
            for (int i = 0; i < ConversationData.mapIDList.Length; ++i)
            {
                if (ConversationData.mapIDList[i] == mapId)
                {
                    mapIndex = i;
                    break;
                }
            }

            // Chỉ tăng conver khi mà map khác 500 hoặc map 500 và ở tầng 1
			if(mapId != 500 || (mapId == 500 && GameLoop.instance.gameSettings.countConversationMapV2[mapIndex][mapDifficulty] == 0))
            {
                // Raising the counter makes the next play of this map and difficulty use the
                // following conversation. For map 500 it can only go from 0 to 1.
                GameLoop.instance.gameSettings.countConversationMapV2[mapIndex][GameLoop.instance.getMapDifficulty()]++;
                GameLoop.instance.SaveSettings();
            }
        }
    }

    /// <summary>
    /// The child named "BackGround" is shown only in click mode. The collider follows
    /// activecollider in click mode, but in auto mode it is enabled only for section 3, so clicks
    /// can skip text only there.
    /// </summary>
    public void SetActive(bool active, bool activechild, bool activecollider)
    {
        gameObject.SetActive(active);

        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).name.Equals("BackGround"))
            {
                transform.GetChild(i).gameObject.SetActive(ConversationController.type == ConversationController.TYPE_CLICK_NEXT ? activechild : false);
            }
            else
            {
                transform.GetChild(i).gameObject.SetActive(activechild);
            }
        }
        
        GetComponent<Collider>().enabled = ConversationController.type == ConversationController.TYPE_CLICK_NEXT ? activecollider : (Section == ConversationController.SECTION_3 && activecollider);
    }

    /// <summary>
    /// Lines with fewer than 3 or more than 4 fields end the whole section rather than skipping the
    /// line. The fourth field is not read here.
    /// </summary>
    public void Next()
    {
        if (CanBegin)
        {
            Count++;
            if (Count < CONVERSATION_TEXT.Length)
            {
                //"AVATAR | 0 = LEFT, 1 = RIGHT | TEXT | C = CLICK A BUTTON TO CONTINUE : NOTHING = NEXT"
                string[] conversationstring = CONVERSATION_TEXT[Count].Split(new char[] { '|' });
                if (conversationstring != null && 3 <= conversationstring.Length && conversationstring.Length <= 4)
                {
                    if (ConversationController.type == ConversationController.TYPE_CLICK_NEXT)
                    {
                        AvatarLeft.gameObject.SetActive(conversationstring[1].Equals("0"));
                        AvatarRight.gameObject.SetActive(conversationstring[1].Equals("1"));

                        if (conversationstring[1].Equals("0"))
                        {
                            AvatarLeft.spriteName = conversationstring[0];
                        }
                        else if (conversationstring[1].Equals("1"))
                        {
                            AvatarRight.spriteName = conversationstring[0];
                        }

                        // The "<endlessstage>" placeholder becomes the current loop count from
                        // IGMMng.
                        Text.text = conversationstring[2].Replace("<endlessstage>", IGMMng.Instance.GetLoopCount().ToString());// clearCountEndless

                        NextArrow.gameObject.SetActive(true);
                    }
                    else if (ConversationController.type == ConversationController.TYPE_AUTO_NEXT)
                    {
                        FrameLeft_V2.SetActive(conversationstring[1].Equals("0"));
                        FrameRight_V2.SetActive(conversationstring[1].Equals("1"));
                        AvatarLeft_V2.gameObject.SetActive(conversationstring[1].Equals("0"));
                        AvatarRight_V2.gameObject.SetActive(conversationstring[1].Equals("1"));
                        TextLeft_V2.gameObject.SetActive(conversationstring[1].Equals("0"));
                        TextRight_V2.gameObject.SetActive(conversationstring[1].Equals("1"));

                        if (conversationstring[1].Equals("0"))
                        {
                            AvatarLeft_V2.spriteName = conversationstring[0];
                        }
                        else if (conversationstring[1].Equals("1"))
                        {
                            AvatarRight_V2.spriteName = conversationstring[0];
                        }

                        TextLeft_V2.text = string.Empty;
                        TextRight_V2.text = string.Empty;
                        // As in the click path, the placeholder is replaced first. Twenty spaces
                        // are then appended so that the split yields twenty empty entries, which
                        // hold the finished line on screen before the next one.
                        CurrentText = (conversationstring[2].Replace("<endlessstage>", IGMMng.Instance.GetLoopCount().ToString()) + "                    ").Split(new char[] { ' ' });
                        TextPosition = 0;
                        TextDelay = 0.01f;

                        NextArrow.gameObject.SetActive(false);
                    }
                }
                else
                {
                    Utils.Log("Conversation Next - parse string fail");
                    //Skip
                    End();
                }
            }
            else
            {
                End();
            }
        }
    }

    /// <summary>
    /// Each even frame reveals one more entry. For example, with 22 entries, steps 1 to 22 update
    /// the label and step 23 calls Next, about 46 frames.
    /// </summary>
    public void UpdateText()
    {
        if (TextPosition <= CurrentText.Length)
        {
            if ((Time.frameCount % 2) == 0)
            {
                TextDelay = 0.01f;
                TextPosition++;
                if (TextPosition <= CurrentText.Length)
                {
                    string buffer = string.Empty;

                    for (int i = 0; i < TextPosition; i++)
                    {
                        buffer += CurrentText[i] + " ";
                    }

                    if (TextLeft_V2.gameObject.activeSelf)
                    {
                        TextLeft_V2.text = buffer;
                    }
                    else if (TextRight_V2.gameObject.activeSelf)
                    {
                        TextRight_V2.text = buffer;
                    }
                }
                else
                {
                    Next();
                }
            }
        }
    }

    public bool IsLoaded()
    {
        return CONVERSATION_TEXT != null && CONVERSATION_TEXT.Length > 0;
    }

    void OnClick()
    {
        if (ConversationController.type == ConversationController.TYPE_CLICK_NEXT)
        {
            Next();
        }
        else
        {
            // Skips the reveal: the next step shows the full line and the following step advances.
            TextPosition = CurrentText.Length - 1;
        }
    }
}
