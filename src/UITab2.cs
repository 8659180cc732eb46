/*
 * A selectable tab whose sprite switches between the normal and select names. A click on an
 * unselected tab selects it and reports its ButtonId to the UITab2Mng that registered it.
 */
using UnityEngine;

public class UITab2 : MonoBehaviour {
	public const int STATE_NORMAL = 0;
	public const int STATE_SELECT = 1;
	
	public int ButtonId;
	public string m_normal;
	public string m_select;
	
	private int m_state = STATE_NORMAL;
	private UISprite m_sprite;
	private UITab2Mng tabmanager;

	public void setButtonId(int value)
	{
		ButtonId = value;
	}

	/// <summary>
	/// Called from the manager's Init, which must run before clicks can reach the manager.
	/// </summary>
	public void SetTabManager(UITab2Mng _parent)
	{
		m_sprite = gameObject.GetComponent<UISprite>();
		tabmanager = _parent;
	}
	
	public void SetState(int state)
	{
		// Values other than 0 and 1 are ignored.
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
	
	public void OnClick()
	{
		// Clicking a tab that is already selected does nothing.
		if(m_state == STATE_SELECT)
			return;
		SetState(STATE_SELECT);
		if(tabmanager != null)
		{
			tabmanager.OnTabSelect(ButtonId);
		}
	}
}
