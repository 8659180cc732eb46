/*
 * Sets up the in-game star and diamond counters: Start gives each btn_add child its ADD_STAR or
 * ADD_DIAMON id through setButtonId, then shows the player's star and coin totals through the
 * RandomNumber component on each txt_amount label.
 */
using UnityEngine;

public class IngamePlayerInfoIndex : ObjIndex
{
	public Transform Star;
	public Transform Diamond;

	// Use this for initialization
	void Start () 
	{
		SetUpButtonID();
		//Set IDText
		SetTextId();
	}
	

	public  void setRandNum(GameObject obj , int value)
	{
		RandomNumber rand = obj.GetComponent<RandomNumber>();
		// The label object must carry a RandomNumber component.
		rand.SetNumber(value,10);
	}

    public void SetUpButtonID()
    {
        Transform btn_Star = Star.FindChild("btn_add");
        Transform btn_Diamond = Diamond.FindChild("btn_add");

        //Set IDButton
        setButtonId(btn_Star, MenuDef.BUTTONID.ADD_STAR, false);
        setButtonId(btn_Diamond, MenuDef.BUTTONID.ADD_DIAMON, false);
    }
	public void SetTextId()
	{

		UILabel amount = Star.FindChild("txt_amount").GetComponent<UILabel>();
		UILabel amountDia = Diamond.FindChild("txt_amount").GetComponent<UILabel>();

        setRandNum(amount.gameObject, GameInstance.mainPlayerInfo.star);
        setRandNum(amountDia.gameObject, GameInstance.mainPlayerInfo.creditInfos.getCoin());
	}

}
