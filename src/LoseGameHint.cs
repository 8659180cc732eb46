/*
 * Rotates hint pages after a lost game, showing one page at a time. Init sets the shop, garage and
 * mission button ids, shows page 0 and schedules the next change TimeChangePage seconds ahead on
 * unscaled time; Update then advances one page per interval.
 */
using UnityEngine;

public class LoseGameHint : MonoBehaviour {

	public GameObject[] Page;
	public GameObject btnShop;
	public GameObject btnGarage;
	public GameObject btnMission;
	public float TimeChangePage;
	int currentpage = 0;
	float lasttimechangepage = 0;
	bool isupdatechangepage = false;

	public void Init()
	{
		isupdatechangepage = true;
		currentpage = 0;
		lasttimechangepage = Time.unscaledTime + TimeChangePage;
		btnShop.GetComponent<IGMButtonID>().setButtonId((int) MenuDef.BUTTONID.BUTTON_LOSE_GAME_SHOP);
		btnGarage.GetComponent<IGMButtonID>().setButtonId((int)MenuDef.BUTTONID.BUTTON_LOSE_GAME_GARAGE);
		btnMission.GetComponent<IGMButtonID>().setButtonId((int) MenuDef.BUTTONID.BUTTON_LOSE_GAME_MISSION);
		ChangePage();
	}

	private void ChangePage()
	{
		for(int i=0;i< Page.Length ; i++)
		{
			Page[i].SetActive (i == currentpage);
		}
	}

	void UpdateChangePage()
	{
		if (Time.unscaledTime > lasttimechangepage) {
			
			currentpage ++;
			lasttimechangepage = Time.unscaledTime + TimeChangePage;
			ChangePage();
			// With 3 pages, rotation stops once page index 2 is shown, so the last page stays
			// visible.
			if(currentpage > Page.Length - 2)
			{
				isupdatechangepage = false;
			}
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if(isupdatechangepage)
		{
			UpdateChangePage();
		}
	}
}
