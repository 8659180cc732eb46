/*
 * Registers its UITab2 tabs with ids 0 to n-1 and keeps one of them selected. OnTabSelect, reached
 * from tab clicks, also reports the id to MenuMng under button id 2. setTap changes the selection
 * without reporting it.
 */
using UnityEngine;

public class UITab2Mng : MonoBehaviour {
	
	public int ButtonId;
	public UITab2[] tabs;
	public GameObject[] arrowPages;

	private int currenttab;
	
	public void Init()
	{
		ButtonId = 2;
		if(tabs != null)
		{
			for(int i=0; i<tabs.Length; ++i)
			{
				tabs[i].setButtonId(i);
				tabs[i].SetTabManager(this);
			}
		}
	}

	public void OnTabSelect(int id)
	{
		for(int i=0; i<tabs.Length; ++i)
		{
			// When arrowPages is non-empty, it needs at least as many entries as tabs.
			if(arrowPages != null && arrowPages.Length > 0)
			{
				arrowPages[i].SetActive(id == i);
			}
			tabs[i].SetState(id == i ? UITab2.STATE_SELECT : UITab2.STATE_NORMAL);
		}
		
		MenuMng.Instance.OnClick(ButtonId,id);
	}
	
	public void setTap(int id)
	{
		for(int i=0; i<tabs.Length; ++i)
		{
			if(arrowPages != null && arrowPages.Length > 0)
			{
				arrowPages[i].SetActive(id == i);
			}
			tabs[i].SetState(id == i ? UITab2.STATE_SELECT : UITab2.STATE_NORMAL);
		}
	}
}
