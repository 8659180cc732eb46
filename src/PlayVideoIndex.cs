/*
 * Assigns the NEXT button id to BtnNext in Start, so the video screen's next button is tagged
 * before any input arrives.
 */
using UnityEngine;

public class PlayVideoIndex : MonoBehaviour
{
	public GameObject BtnNext;
	
	void Start()
	{
		SetUpButtonID();
	}

	void Update()
	{

	}

	public void SetUpButtonID()
	{
		setMenuButtonId(BtnNext, MenuDef.BUTTONID.NEXT);
	}
	
	private void setMenuButtonId(GameObject obj, MenuDef.BUTTONID id)
	{
		int buttonId = (int)id;
		MenuButtonID btn;
		btn = obj.GetComponent<MenuButtonID>();
		btn.setButtonId(buttonId);
	}
}
