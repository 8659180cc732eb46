using UnityEngine;

public class PreVideoIndex : MonoBehaviour {
	public GameObject BtnNext;
	// Use this for initialization
	void Start () 
	{
		SetUpButtonID ();
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	/// <summary>
	/// The enum is cast to int because MenuButtonID stores a plain integer id.
	/// </summary>
	void setMenuButtonId(GameObject obj, MenuDef.BUTTONID id)
	{
		int menuId = (int)id;
		MenuButtonID mb = obj.GetComponent<MenuButtonID>();
		mb.setButtonId(menuId);
	}
	public void SetUpButtonID()
	{		
		setMenuButtonId(BtnNext, MenuDef.BUTTONID.NEXT);
	}
}
