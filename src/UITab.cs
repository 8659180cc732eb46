/*
 * A two-state tab button. Clicking a normal tab switches it to the selected sprite, clears its new
 * marker and reports the tab id to MenuMng. While tutorial 1 is pending, clicks are ignored except
 * the one step the tutorial expects.
 */
using UnityEngine;

public class UITab : MonoBehaviour {

    public const int STATE_NORMAL = 0;
    public const int STATE_SELECT = 1;

    public int ButtonId;

    public string m_normal;
    public string m_select;
    public GameObject m_new;

    private int m_state;

    private UISprite m_sprite;

    private bool isnew;

    void Start() 
    {
        m_state = STATE_NORMAL;
        m_sprite = gameObject.GetComponent<UISprite>();
        if (m_sprite == null)
        {
            Utils.LogError("UITab error! GameObject does not contain UISprite");
        }
        isnew = false;
        UpdateNew();
    }

    void UpdateNew()
    {
        if (m_new != null)
            m_new.SetActive(isnew);
    }

    public void SetNew(bool inew)
    {
        isnew = inew;
        UpdateNew();
    }

    public bool IsNew()
    {
        return isnew;
    }

    void OnClick()
    {
        // Only tab 113, clicked while normal at tutorial step 2010, gets through, and that click
        // advances the tutorial to step 2011.
        if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1))
        {
            if (GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 2010 && m_state == STATE_NORMAL && ButtonId == 113)
            {
                GameInstance.mainPlayerInfo.tutorial.DoTutorial(2011);
            }
            else
            {
                return;
            }
        }
        // Clicking an already selected tab does nothing, so MenuMng isn't told again.
        if (m_state == STATE_SELECT)
            return;
        Utils.Log("UITag: onclick call");
        SetState(STATE_SELECT);
        SetNew(false);
    }

    /// <summary>
    /// Values other than the two state constants are ignored. This relies on the sprite cached in
    /// Start.
    /// </summary>
    public void SetState(int state)
    {
        if (state != STATE_NORMAL && state != STATE_SELECT)
        {
            return;
        }
        m_state = state;
        if (state == STATE_NORMAL)
        {
            m_sprite.spriteName = m_normal;
        }
        if (state == STATE_SELECT)
        {
            m_sprite.spriteName = m_select;
            OnTabSelect();
        }
    }
    /// <summary>
    /// Works like SetState but never notifies MenuMng, so the tab's look changes without a tab
    /// switch.
    /// </summary>
    public void ChangeState(int state)
    {
        if (state != STATE_NORMAL && state != STATE_SELECT)
        {
            return;
        }
        m_state = state;
        if (state == STATE_NORMAL)
        {
            m_sprite.spriteName = m_normal;
        }
        if (state == STATE_SELECT)
        {
            m_sprite.spriteName = m_select;
        }
    }

    public void OnTabSelect()
    {
        MenuMng.Instance.OnTabClick(ButtonId);
    }


    public void setButtonId(int value )
    {
        ButtonId = value ;
    }

    public int getButtonId()
    {
        return ButtonId ;
    }


}
