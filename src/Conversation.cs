/*
 * Shows a tutorial conversation one line at a time and hands control back to the tutorial when the
 * lines run out or a line asks for it. Init loads the line texts, Begin resets the cursor and
 * calls Next, and Next parses each '|'-separated line into an avatar, a side and a text. In click
 * mode (type 0), OnClick calls Next for each line. In auto mode (type 1), Update calls UpdateText
 * every frame, which reveals the line word by word and calls Next when it is done. Pause blocks
 * Next until UnPause, and DialogPosition selects which slot of the _V2 arrays is used.
 */
using UnityEngine;

partial class Conversation : MonoBehaviour
{
    public GameObject BackGround;
    public GameObject DialogLeft;
    public GameObject DialogRight;
    public UISprite AvatarLeft;
    public UISprite AvatarRight;
    public UILabel TextLeft;
    public UILabel TextRight;
    public GameObject NextArrow;

    /// <summary>
    /// Parallel arrays indexed by DialogPosition, used only in auto mode; each must hold an element
    /// at the current DialogPosition.
    /// </summary>
    public GameObject[] FrameLeft_V2;
    public GameObject[] FrameRight_V2;
    public UISprite[] AvatarLeft_V2;
    public UISprite[] AvatarRight_V2;
    public UILabel[] TextLeft_V2;
    public UILabel[] TextRight_V2;

    /// <summary>
    /// The loaded lines. Null or empty means not loaded; End sets it to null so the next Begin
    /// reloads.
    /// </summary>
    string[] CONVERSATION_TEXT;

    int ConversationType = 1; // 0:click next;1:auto next

    /// <summary>
    /// Chosen by Begin; it decides whether the tutorial or a trigger is advanced when the
    /// conversation finishes or a line ends with "C".
    /// </summary>
    Tutorial.TYPE Type;
    int Id;
    int Index;
    bool Paused;

    float TextDelay = 0.01f;
    /// <summary>
    /// Words of the current line plus trailing empty entries (see Next); TextPosition counts how
    /// many are shown.
    /// </summary>
    string[] CurrentText;
    int TextPosition;

    int DialogPosition;

    /// <summary>
    /// Only auto mode reveals text per frame; in click mode the text is set whole by Next.
    /// </summary>
    void Update()
    {
        if (GetConversationType() == 1)
        {
            if (IsLoaded() && CurrentText != null)
            {
                UpdateText();
            }
        }
    }

    /// <summary>
    /// The entry at conversationid holds the line count, and the lines follow it. For example, if
    /// id 100 holds "3", lines are read from ids 101, 102 and 103. A non-numeric count makes
    /// int.Parse throw.
    /// </summary>
    public void Init(int conversationid)
    {
        int count = int.Parse(TextResource.Instance.GetConversationText(conversationid));
        CONVERSATION_TEXT = new string[count];
        for (int i = 0; i < count; i++)
        {
            CONVERSATION_TEXT[i] = TextResource.Instance.GetConversationText(conversationid + i + 1);
        }
    }

    public void Begin(int conversationid, Tutorial.TYPE type, int id)
    {
        // If text is still loaded from an earlier Begin without End, that text is reused and
        // conversationid is ignored.
        if (!IsLoaded())
        {
            Init(conversationid);
        }

        Type = type;
        Id = id;

        Index = -1;
        Next();
    }

    public void End()
    {
        DialogLeft.SetActive(false);
        DialogRight.SetActive(false);
        CONVERSATION_TEXT = null;
    }

    /// <summary>
    /// Does nothing while paused. Past the last line it advances the tutorial step or the trigger
    /// step (for the stored Id) instead of showing anything.
    /// </summary>
    public void Next()
    {
        if (!IsPaused())
        {
            Index++;
            if (Index < CONVERSATION_TEXT.Length)
            {
                //"AVATAR | 0 = LEFT, 1 = RIGHT | TEXT | C = CLICK A BUTTON TO CONTINUE : NOTHING = NEXT"
                string[] conversationstring = CONVERSATION_TEXT[Index].Split(new char[] { '|' });
                // Lines with fewer than 3 or more than 4 fields are logged and skipped without
                // advancing again, so the conversation stalls until Next is called again.
                if (conversationstring != null && 3 <= conversationstring.Length && conversationstring.Length <= 4)
                {
                    if (GetConversationType() == 0)
                    {
                        if (conversationstring[1].Equals("0"))
                        {
                            DialogLeft.SetActive(true);
                            DialogRight.SetActive(false);

                            AvatarLeft.spriteName = conversationstring[0];
                            TextLeft.text = conversationstring[2];
                        }
                        else if (conversationstring[1].Equals("1"))
                        {
                            DialogLeft.SetActive(false);
                            DialogRight.SetActive(true);

                            AvatarRight.spriteName = conversationstring[0];
                            TextRight.text = conversationstring[2];
                        }
                    }
                    else if (GetConversationType() == 1)
                    {
                        // Only the side named by field 1 stays visible in this slot; a side other
                        // than "0" or "1" hides both.
                        FrameLeft_V2[DialogPosition].SetActive(conversationstring[1].Equals("0"));
                        FrameRight_V2[DialogPosition].SetActive(conversationstring[1].Equals("1"));
                        AvatarLeft_V2[DialogPosition].gameObject.SetActive(conversationstring[1].Equals("0"));
                        AvatarRight_V2[DialogPosition].gameObject.SetActive(conversationstring[1].Equals("1"));
                        TextLeft_V2[DialogPosition].gameObject.SetActive(conversationstring[1].Equals("0"));
                        TextRight_V2[DialogPosition].gameObject.SetActive(conversationstring[1].Equals("1"));

                        if (conversationstring[1].Equals("0"))
                        {
                            AvatarLeft_V2[DialogPosition].spriteName = conversationstring[0];
                        }
                        else if (conversationstring[1].Equals("1"))
                        {
                            AvatarRight_V2[DialogPosition].spriteName = conversationstring[0];
                        }

                        TextLeft_V2[DialogPosition].text = string.Empty;
                        TextRight_V2[DialogPosition].text = string.Empty;
                        // Twenty spaces are appended before splitting, which adds twenty empty
                        // entries after the words. For example, "Hi there" becomes 22 entries, so
                        // the full text stays on screen for 20 extra reveal steps before
                        // UpdateText calls Next.
                        CurrentText = (conversationstring[2] + "                    ").Split(new char[] { ' ' });
                        TextPosition = 0;
                        TextDelay = 0.01f;
                        
                        collider.enabled = true;
                        BackGround.SetActive(false);
                        NextArrow.gameObject.SetActive(false);
                    }


                    // A non-empty fourth field stops the flow here: the conversation pauses, the
                    // collider is turned off so clicks cannot advance it, and only UnPause resumes
                    // it.
                    if (conversationstring.Length == 4 && !conversationstring[3].Equals(string.Empty))
                    {
                        Pause();
                        //C = CLICK A BUTTON TO CONTINUE : NOTHING = NEXT
                        if (conversationstring[3].Equals("C"))
                        {
                            if (Type == Tutorial.TYPE.DEFENSE)
                            {
                                GameInstance.mainPlayerInfo.tutorial.DoTutorialNextStep();
                            }
                            else if (Type == Tutorial.TYPE.TRIGGER)
                            {
                                GameInstance.mainPlayerInfo.tutorial.DoTriggerNextStep(Id);
                            }
                        }

                        collider.enabled = false;
                        if (GetConversationType() == 0)
                        {
                            BackGround.SetActive(false);
                            NextArrow.SetActive(false);
                        }
                    }
                    else
                    {
                        // Ordinary lines re-enable clicking; in click mode the background and next
                        // arrow invite the click.
                        collider.enabled = true;
                        if (GetConversationType() == 0)
                        {
                            BackGround.SetActive(true);
                            NextArrow.SetActive(true);
                        }
                    }
                }
                else
                {
                    Utils.Log("Conversation Next - parse string fail");
                }
            }
            else
            {
                if (Type == Tutorial.TYPE.DEFENSE)
                {
                    GameInstance.mainPlayerInfo.tutorial.DoTutorialNextStep();
                }
                else if (Type == Tutorial.TYPE.TRIGGER)
                {
                    GameInstance.mainPlayerInfo.tutorial.DoTriggerNextStep(Id);
                }
            }
        }
    }

    /// <summary>
    /// Every even frame, TextPosition goes up by one and the label is rebuilt from the first
    /// TextPosition entries. When it passes the entry count, Next is called. With 22 entries, steps
    /// 1 to 22 show text and step 23 moves on, about 46 frames in total.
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

                    if (TextLeft_V2[DialogPosition].gameObject.activeSelf)
                    {
                        TextLeft_V2[DialogPosition].text = buffer;
                    }
                    else if (TextRight_V2[DialogPosition].gameObject.activeSelf)
                    {
                        TextRight_V2[DialogPosition].text = buffer;
                    }
                }
                else
                {
                    Next();
                }
            }
        }
    }

    public void Pause()
    {
        Paused = true;
    }

    /// <summary>
    /// Clears the pause and moves straight to the following line, so the caller does not call Next
    /// itself.
    /// </summary>
    public void UnPause()
    {
        Paused = false;
        Next();
    }

    public bool IsLoaded()
    {
        return CONVERSATION_TEXT != null && CONVERSATION_TEXT.Length > 0;
    }

    public bool IsPaused()
    {
        return Paused;
    }

    public void SetConversationType(int type)
    {
        ConversationType = type;
    }

    public int GetConversationType()
    {
        return ConversationType;
    }

    /// <summary>
    /// Must be set before Next runs in auto mode, because it indexes all six _V2 arrays.
    /// </summary>
    public void SetDialogPosition(int pos)
    {
        DialogPosition = pos;
    }

    void OnClick()
    {
        if (GetConversationType() == 0)
        {
            Next();
        }
        else
        {
            // In auto mode a click skips the reveal. Setting TextPosition to the last entry means
            // the next step shows the whole line and the step after that calls Next.
            TextPosition = CurrentText.Length - 1;
        }
    }
}
