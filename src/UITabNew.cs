/*
 * A tab for UITabManagerNew that swaps its sprite between the normal and select names. When
 * clicked while unselected, it selects itself and tells the manager its ButtonId.
 */
using UnityEngine;

public class UITabNew : MonoBehaviour {
	public const int STATE_NORMAL = 0;
	public const int STATE_SELECT = 1;
	
	public int ButtonId;
	public string m_normal;
	public string m_select;
	
	private int m_state = STATE_NORMAL;
	private UISprite m_sprite;
	private UITabManagerNew tabmanager;

	// Use this for initialization
	void Start () {
		// The sprite is also fetched on demand in SetState, since the manager's Start may call it
		// before this Start runs.
		if(m_sprite == null)
		{
			m_sprite = gameObject.GetComponent<UISprite>();
		}
	}
	
	public void setButtonId(int value)
	{
		ButtonId = value;
	}
	
	public int getButtonId()
	{
		return ButtonId;
	}

	public void SetState(int state)
	{
		// Only 0 and 1 are accepted; other values leave both state and sprite unchanged.
		if(state != STATE_NORMAL && state != STATE_SELECT)
			return;
		
		m_state = state;
		if(m_sprite == null)
		{
			m_sprite = gameObject.GetComponent<UISprite>();
		}
		if(state == STATE_NORMAL)
		{
			m_sprite.spriteName = m_normal;
		}
		if(state == STATE_SELECT)
		{
			m_sprite.spriteName = m_select;
		}
	}

	public void SetTabManager(UITabManagerNew parent)
	{
		tabmanager = parent;
	}
	
	public void OnClick()
	{
		// An already selected tab ignores clicks, so SetTabSelected on the current tab does not
		// run OnTabSelect again.
		if(m_state == STATE_SELECT)
			return;
		SetState(STATE_SELECT);
		if(tabmanager != null)
		{
			tabmanager.OnTabSelect(ButtonId);
		}
	}
}
