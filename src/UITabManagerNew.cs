/*
 * Pairs tabs with pages so that only the selected tab's page, and its arrow page if any, is
 * active. Start registers each UITabNew with its index and selects currenttab. SetTabSelected
 * selects another tab by simulating a click, which does nothing if that tab is already selected.
 */
using UnityEngine;

public class UITabManagerNew : MonoBehaviour {
	public GameObject[] tabs;
	public GameObject[] pages;
	public GameObject[] arrowPages;

	public int currenttab;

	void Start()
	{
		Init();
	}
	
	private void Init()
	{
		if(tabs != null)
		{
			for(int i=0; i<tabs.Length; ++i)
			{
				UITabNew tab = tabs[i].GetComponent<UITabNew>();
				tab.setButtonId(i);
				tab.SetTabManager(this);
				if(i==currenttab)
				{
					tab.SetState(UITabNew.STATE_SELECT);
					OnTabSelect(i);
				}
			}
		}
	}
	
	public void OnTabSelect(int id)
	{
		if(pages == null)
		{
			return;
		}
		// Tab 1 also logs a screen view to analytics.
		if(id == 1)
		{
			Utils.Log("go to diamond purchase");
			AnalyticsScript.Instance.LogScreen("[Shop] DiamondExchange");
		}
		// Loops over pages and indexes tabs with the same i, so tabs needs at least as many
		// entries as pages.
		for(int i=0; i<pages.Length; ++i)
		{
			pages[i].SetActive(id == i);
			if(arrowPages != null && arrowPages.Length > 0)
			{
				arrowPages[i].SetActive(id == i);
			}
			tabs[i].GetComponent<UITabNew>().SetState(id == i ? UITabNew.STATE_SELECT : UITabNew.STATE_NORMAL);
		}
	}
	
	public void SetTabSelected(int tabid)
	{
		if(tabs == null)
		{
			return;
		}
		currenttab = tabid;
		for(int i=0; i<tabs.Length; ++i)
		{
			if(i==tabid)
			{
				tabs[i].GetComponent<UITabNew>().OnClick();
			}
		}
	}
}
