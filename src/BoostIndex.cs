/*
 * Shows the boost items for sale with each price and currency icon, and greys out and disables the
 * price buttons the player cannot afford. Start runs Init, gives every item's Price child a button
 * id equal to its slot index, and hides the panel from map id 300 upward. PurBoostItem disables
 * the chosen button, then either raises the local stock counter through SendBuyBoostItem while the
 * tutorial still needs doing or sends a buy request over HTTP.
 */
using UnityEngine;

public class BoostIndex : MonoBehaviour
{
	public GameObject[] items;
	public GameObject help;

	// Use this for initialization
	void Start () {
		Init ();
		SetUpButtonID ();
		if (GameLoop.instance.getMapId () >= 300)
		{
			gameObject.SetActive(false);		
		}	
	}

	public void Init()
	{
		// Prices apply only when the price list has exactly one entry per item slot; otherwise
		// every button keeps its scene state.
		if(GameInstance.boostItemPrices != null && GameInstance.boostItemPrices.Count > 0 && items.Length > 0 && GameInstance.boostItemPrices.Count == items.Length)
		{
			for(int i=0; i<GameInstance.boostItemPrices.Count; i++)
			{
				PricingObject obj = GameInstance.boostItemPrices[i] as PricingObject;
				// The object id, not the loop index, picks the slot, so the order of the price
				// list does not matter.
				int id = obj.getobjId();
                int value = obj.getMatValue();
                int mat = obj.getMatId();
				if(items[id] != null)
				{					
					setPrice(items[id],mat,value);
					switch(mat)
					{
						case 0: //star
							// Example: a price of 50 stars with 40 owned gives 50 <= 40 false, so
							// the button turns grey and its collider is disabled; other material
							// ids get a price label but no lock change.
							LockPriceButton(id,value <= GameInstance.mainPlayerInfo.star);
							break;
						case 1: //diamond
							LockPriceButton(id,value <= GameInstance.mainPlayerInfo.creditInfos.getCoin());
							break;
					}
				}	
				else
				{
					Utils.Log("<color=red>GameObj is missing!!!</color>");
				}
			}
		}
	}

    /// <summary>
    /// The id parameter is the price material: 0 picks the star icon, 1 the diamond icon, and
    /// anything else logs and keeps the old icon while the price text is still written.
    /// </summary>
    private void setPrice(GameObject obj, int id, int price)
    {
        UISprite picture = obj.transform.FindChild("Bg/Glow/Icon").GetComponent<UISprite>();

        UILabel priceTxt = obj.transform.FindChild("Price/Price").GetComponent<UILabel>();
        UISprite priceIcon = obj.transform.FindChild("Price/Icon").GetComponent<UISprite>();

        switch (id)
        {
            case 0:
                priceIcon.spriteName = "UI_HUD_StarIcon";
                break;
            case 1:
                priceIcon.spriteName = "UI_HUD_DiamondIcon";
                break;
            default:
                Utils.Log("<color=red>Wrong material of price</color>");
                break;
        }

        priceTxt.text = price + "";
    }
	
	public void PurBoostItem (int id)
	{
        // Disabling the collider first blocks repeat taps until Init or LockPriceButton enables it
        // again.
        LockPriceButton(id, false);
        if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(2))
        {
            SendBuyBoostItem(id);
        }
        else 
            GameInstance.httpInst.SendBuyBoostItem(id, 1);
	}

    public void SendBuyBoostItem(int id)
    {
        // Raises the local counter for item id by one; IGMMng is told only when an instance
        // exists.
        int crtvalue = GameInstance.mainPlayerInfo.itemBoostStock.getItemBoost()[id].getCounter();
        //Update Local
        GameInstance.mainPlayerInfo.itemBoostStock.getItemBoost()[id].setCounter(crtvalue + 1);

        //Update Users at IGM
        if (IGMMng.Instance != null)
        {
            IGMMng.Instance.BuyBoostItemResponse(GameInstance.mainPlayerInfo.itemBoostStock, id);
        }
    }
	
	public void SetUpButtonID()
	{
		//SetUp Purchase ButtonID
		for (int i=0; i<items.Length ; i++)
		{
			Transform price_button = items[i].transform.FindChild ("Price");
			setPurButtonId(price_button, i);
		}
		help.GetComponent<IGMButtonID> ().setButtonId ((int)MenuDef.BUTTONID.HELP_MENU);
	}

	//isunlock == false is lock
	//isunlock == true is unlock
	public void LockPriceButton(int id,bool isunlock)
	{
		Transform price_button = items[id].transform.FindChild ("Price");

        if (price_button != null)
        {
            BoxCollider collider  = price_button.GetComponent<BoxCollider>();
            UISprite priceIcon  = price_button.GetComponent<UISprite>();
			if(collider != null && priceIcon != null)
			{
				//Color GUI
				priceIcon.color = isunlock ? new Color (1, 1, 1) : new Color (0.5f, 0.5f, 0.5f);
				//Lock Button
				collider.enabled = isunlock;

			}
        }
	}
	private void setPurButtonId(Transform obj, int id)
	{
		IGMButtonID buttonID = obj.GetComponent<IGMButtonID> ();
        buttonID.setButtonId(id);
	}


	private void setMenuButtonId(Transform obj, MenuDef.BUTTONID id)
	{
		int ID = (int)id;
		IGMButtonID buttonID = obj.GetComponent<IGMButtonID> ();
		buttonID.setButtonId (ID);
	}

	public void HideObj(bool value, GameObject obj)
	{
		if(obj)
		{			
			if(value != obj.activeSelf)
			{
				obj.SetActive(value);				
			}
		}
	}
	
	private void HideMulObj(bool value, params GameObject[] obj)
	{		
		for (int i=0; i<obj.Length; i++)
		{
			if(obj[i])
			{
				if(obj[i].activeSelf != value)
				{
					obj[i].SetActive(value);										
				}
			}
		}
	}
}
