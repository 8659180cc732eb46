/*
 * Runs the daily gift board, a row of reward Items, each with a Dust cover that the player picks
 * to open. Init fills the Items in the shuffled order held in
 * GameInstance.dailyGift.giftPosRandom. Refresh runs on every enable: it replays the info-label
 * pop-in, moves each reward already opened under the slot the player picked, and swaps
 * giftPosRandom to match. Once countOpen reaches the length of dailyGiftsUserGot, the board is
 * revealed and the back button is shown. The next button is shown as well, with a price, unless
 * more than six rewards were granted. Before that, only the covers still to be picked take taps.
 */
using UnityEngine;

public class DailyGiftIndex : MonoBehaviour 
{
	public GameObject BtnBack;
	public GameObject BtnNext;
	
	public GameObject[] Items;
	public GameObject[] Dusts;
	
	void Start () 
	{
		Init(true);
	}
	
	void OnEnable()
	{
		Refresh();
	}
	
	public void Init(bool firstinit = false)
	{
		// With no gifts loaded there is nothing to lay out, so the Items keep whatever they showed
		// before.
		if (GameInstance.dailyGift.gifts.isEmpty()) return;
		
		GiftRewardsElem[] giftReward = GameInstance.dailyGift.gifts.getRewardElem();
		// Slots are filled only when the prefab has exactly one Item per reward; with any other
		// count the board is left as it was.
		if (Items.Length == giftReward.Length)
		{
			for (int i=0; i<giftReward.Length; ++i)
			{
				// giftPosRandom maps a board slot to a reward index, so Items[i] shows the reward
				// that the shuffle placed at slot i.
				GiftRewardsElem tempReward = giftReward[(int)GameInstance.dailyGift.giftPosRandom[i]];
				DailyGift.UpdateItem(ref Items[i], tempReward);
				
				if (!firstinit)
				{
					Dusts[i].GetComponent<TweenRotation>().enabled = true;
					Dusts[i].GetComponent<TweenRotation>().duration = 0.1f;
					Dusts[i].GetComponent<TweenRotation>().PlayReverse();
				}
			}
		}
	}
	
	public void Refresh()
	{
		Transform info = this.transform.FindChild("Info/Label1");
		// Each label is reset to zero scale before its tween replays, so it grows from nothing to
		// full size each time the board is enabled.
		info.GetComponent<TweenScale>().from = new Vector3(0,0,0);
		info.GetComponent<TweenScale>().to = new Vector3(1,1,1);
		info.GetComponent<TweenScale>().ResetToBeginning();
		info.localScale = new Vector3(0,0,0);
		info.lossyScale.Set(0, 0, 0);
		
		
		Transform info2 = this.transform.FindChild("Info/Label2");
		info2.GetComponent<TweenScale>().from = new Vector3(0,0,0);
		info2.GetComponent<TweenScale>().to = new Vector3(1,1,1);
		info2.GetComponent<TweenScale>().ResetToBeginning();
		info2.localScale = new Vector3(0,0,0);
		info2.lossyScale.Set(0, 0, 0);
		
		GiftRewardsElem[] giftReward = GameInstance.dailyGift.gifts.getRewardElem();
		
		//Init items after scrath
		for (int i=0; i<GameInstance.dailyGift.countOpen; ++i)
		{
			// For each open so far, the slot the player picked (giftPosSelect[i]) gets the reward
			// actually granted (dailyGiftsUserGot[i]).
			GiftRewardsElem userGot = giftReward[GameInstance.dailyGift.dailyGiftsUserGot[i]];
			DailyGift.UpdateItem(ref Items[GameInstance.dailyGift.giftPosSelect[i]], userGot);
			
			// The reward shuffled into the picked slot moves to where the granted reward sat, and
			// giftPosRandom is swapped the same way. Example: giftPosRandom [2,0,1], granted 1,
			// picked slot 0. Item 0 shows reward 1, Item 2 shows reward 2, and giftPosRandom
			// becomes [1,0,2].
			GiftRewardsElem tempReward = giftReward[(int)GameInstance.dailyGift.giftPosRandom[GameInstance.dailyGift.giftPosSelect[i]]];
			DailyGift.UpdateItem(ref Items[GameInstance.dailyGift.giftPosRandom.IndexOf(GameInstance.dailyGift.dailyGiftsUserGot[i])], tempReward);
			
			//swap position to get after finish
			GameInstance.dailyGift.giftPosRandom[GameInstance.dailyGift.giftPosRandom.IndexOf(GameInstance.dailyGift.dailyGiftsUserGot[i])] = GameInstance.dailyGift.giftPosRandom[GameInstance.dailyGift.giftPosSelect[i]];
			GameInstance.dailyGift.giftPosRandom[GameInstance.dailyGift.giftPosSelect[i]] = GameInstance.dailyGift.dailyGiftsUserGot[i];
		}

		
		
		// Back becomes available only after every granted reward is opened.
		BtnBack.SetActive((GameInstance.dailyGift.countOpen >= GameInstance.dailyGift.dailyGiftsUserGot.Length));
		// Next needs all rewards opened and at most six rewards granted.
		BtnNext.SetActive((GameInstance.dailyGift.countOpen >= GameInstance.dailyGift.dailyGiftsUserGot.Length) && ((GameInstance.dailyGift.dailyGiftsUserGot.Length > 6)==false));
		// Price index is 6 plus half of countOpen, using integer division. For example, countOpen
		// 2 reads gamePrices[7] and countOpen 4 reads gamePrices[8].
		BtnNext.transform.FindChild("Left/Label").GetComponent<UILabel>().text = BtnNext.activeSelf
					? (GameInstance.gamePrices[7 + Mathf.FloorToInt(GameInstance.dailyGift.countOpen /2) - 1] as PricingObject).getMatValue().ToString()
					: string.Empty;
		
		// Finished branch: every item is shown and can be tapped, and the covers are disabled and
		// spun away.
		if (GameInstance.dailyGift.countOpen >= GameInstance.dailyGift.dailyGiftsUserGot.Length)
		{
			transform.FindChild("Info/Label1").GetComponent<UILabel>().text = TextResource.Instance.GetMenuText(39);
			transform.FindChild("Info/Label2").GetComponent<UILabel>().text = GameInstance.dailyGift.countOpen <= 6 ? TextResource.Instance.GetMenuText(37) : string.Empty;
			for (int i=0; i<Items.Length; ++i)
			{
				Items[i].transform.FindChild("BG/ItemGlow/ItemIcon/Amount/Cover").gameObject.SetActive(false);
				Items[i].transform.FindChild("BG/ItemGlow/ItemIcon/Amount/Check").gameObject.SetActive(false);			
				
				Items[i].GetComponent<BoxCollider>().enabled = true;
				
				Dusts[i].GetComponent<BoxCollider>().enabled = false;
				// Returning from the info screen skips the spin (duration 0). Otherwise the spin
				// takes one second, and the flag is then cleared so the next refresh animates.
				if (GameInstance.dailyGift.backFromInfoState)
				{
					Dusts[i].GetComponent<TweenRotation>().enabled = true;
					Dusts[i].GetComponent<TweenRotation>().duration = 0;
					Dusts[i].GetComponent<TweenRotation>().PlayForward();
				}
				else
				{
					Dusts[i].GetComponent<TweenRotation>().enabled = true;
					Dusts[i].GetComponent<TweenRotation>().duration = 1f;
					Dusts[i].GetComponent<TweenRotation>().PlayForward();
				}
			}
  
			GameInstance.dailyGift.backFromInfoState = false;
			
			
			// Slots already picked show the cover and check overlays, and their dust sprite is
			// made fully transparent.
			for(int i=0; i<GameInstance.dailyGift.countOpen; ++i)
			{
				if (GameInstance.dailyGift.giftPosSelect[i] != -1)
				{
					Items[GameInstance.dailyGift.giftPosSelect[i]].transform.FindChild("BG/ItemGlow/ItemIcon/Amount/Cover").gameObject.SetActive(true);
					Items[GameInstance.dailyGift.giftPosSelect[i]].transform.FindChild("BG/ItemGlow/ItemIcon/Amount/Check").gameObject.SetActive(true);
					
					Dusts[GameInstance.dailyGift.giftPosSelect[i]].GetComponent<UISprite>().alpha = 0;
				}
			}
		}
		else
		{
			transform.FindChild("Info/Label1").GetComponent<UILabel>().text = TextResource.Instance.GetMenuText(35);
			transform.FindChild("Info/Label2").GetComponent<UILabel>().text = GameInstance.dailyGift.countOpen == 0 ? TextResource.Instance.GetMenuText(36) : string.Empty;
		
			// Unfinished branch: items cannot be tapped and covers can, except for slots already
			// picked, which the next loop turns around.
			for (int i=0; i<Items.Length; ++i)
			{
				Items[i].transform.FindChild("BG/ItemGlow/ItemIcon/Amount/Cover").gameObject.SetActive(false);
				Items[i].transform.FindChild("BG/ItemGlow/ItemIcon/Amount/Check").gameObject.SetActive(false);			
				
				Items[i].GetComponent<BoxCollider>().enabled = false;
				
				Dusts[i].GetComponent<BoxCollider>().enabled = true;
			}
		
			for(int i=0; i<GameInstance.dailyGift.countOpen; ++i)
			{
				// A giftPosSelect entry of -1 is skipped, so only real picks are marked.
				if (GameInstance.dailyGift.giftPosSelect[i] != -1)
				{
					Items[GameInstance.dailyGift.giftPosSelect[i]].transform.FindChild("BG/ItemGlow/ItemIcon/Amount/Cover").gameObject.SetActive(true);
					Items[GameInstance.dailyGift.giftPosSelect[i]].transform.FindChild("BG/ItemGlow/ItemIcon/Amount/Check").gameObject.SetActive(true);
					
					Items[GameInstance.dailyGift.giftPosSelect[i]].GetComponent<BoxCollider>().enabled = true;
					
					Dusts[GameInstance.dailyGift.giftPosSelect[i]].GetComponent<BoxCollider>().enabled = false;
					Dusts[GameInstance.dailyGift.giftPosSelect[i]].GetComponent<UISprite>().alpha = 0;
				}
			}			
		}
	}
	
	#region SETUP ID
	public void SetUpButtonID()
	{
		setMenuButtonId(BtnBack, MenuDef.BUTTONID.BACK);
		setMenuButtonId(BtnNext, MenuDef.BUTTONID.NEXT);
		// Ids are consecutive per slot, RANDITEM0+i for items and CHOOSEITEM0+i for covers. Dusts
		// must be at least as long as Items.
		for (int i=0; i<Items.Length; ++i)
		{
			setMenuButtonId(Items[i], MenuDef.BUTTONID.RANDITEM0 + i);
			setMenuButtonId(Dusts[i], MenuDef.BUTTONID.CHOOSEITEM0 + i);
		}
		
	}
	
	/// <summary>
	/// Converts the enum to its int value and hands it to the MenuButtonID component on obj.
	/// </summary>
	private void setMenuButtonId(GameObject obj, MenuDef.BUTTONID id)
	{
		MenuButtonID buttonID;
		int checkID = (int)id;
		
		buttonID = obj.GetComponent<MenuButtonID>();
		buttonID.setButtonId(checkID);
	}
	#endregion
	
    public  void HideObj(bool value, GameObject obj)
    {
        // Null objects are ignored, and SetActive is called only when the state actually changes.
        if (obj != null && value != obj.activeSelf)
        {
            obj.SetActive(value);
        }
    }
    private void HideMulObj(bool value, params GameObject[] obj)
    {
        for (int i = 0; i < obj.Length; ++i)
        {
            if ((obj[i] != null) && (obj[i].activeSelf != value))
            {
                obj[i].SetActive(value);
            }
        }
    }
	
	/// <summary>
	/// Starts both rotation tweens; each is stopped separately by its own OnFinish method below.
	/// </summary>
	public void ShuffleBoard()
	{
		transform.FindChild("Info/Rewards").GetComponent<TweenRotation>().enabled = true;
		transform.FindChild("Info/Dusts").GetComponent<TweenRotation>().enabled = true;
	}
	
	public void OnFinishShuffleReward()
	{
		transform.FindChild("Info/Rewards").GetComponent<TweenRotation>().enabled = false;
	}
	
	public void OnFinishShuffleDust()
	{
		transform.FindChild("Info/Dusts").GetComponent<TweenRotation>().enabled = false;
	}
}
