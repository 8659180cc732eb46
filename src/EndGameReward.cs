/*
 * Fills the end-of-game reward panel. The first row has star and experience widgets, shown or
 * hidden by the counts and bonus flags passed in. The second row holds item slots. On map 200 that
 * row shows two fixed slots for the cat and can counts. On other maps it shows one slot per
 * inventory item, coloured by rarity and given a button id. UpdateEndGameItem later swaps a slot's
 * icon and plays its effects. All three UIGrids are repositioned at the end so they lay out the
 * children as they are now activated.
 */
using UnityEngine;
using InventoryDefine;

public class EndGameReward : MonoBehaviour {

	public GameObject Line1;
	public GameObject Line2;

	public GameObject m_stars;
	public GameObject m_starsx2;
	public GameObject m_starsmap;
	public GameObject m_exp;
	public GameObject m_expx2;
	public GameObject m_expmap;
	/// <summary>
	/// Item slots, indexed in step with the items array; slots past items.Length are hidden.
	/// </summary>
	public GameObject[] m_item;

	// Use this for initialization
	void Start () {
	}

	public void UpdateEndGameReward(int stars, bool isdouble_star, int exp, bool isdouble_exp, InventoryItem[] items, int map_star, int map_exp, int cat, int can)
	{
		if(GameLoop.instance.getMapId() == 200)
		{	
			// On map 200 the second row shows only if cat or can is positive. Slot 0 is the cat
			// slot and slot 1 the can slot, each shown only for its own positive count, and every
			// other slot is hidden.
			Line2.SetActive(cat > 0 || can > 0);
			if(Line2.activeSelf == true)
			{
				for(int i=0; i< m_item.Length; i++)
				{
					m_item[i].SetActive(i == 0 && cat > 0 || i == 1 && can > 0);
				}

				UILabel txt_c = m_item[0].transform.FindChild("BG/ItemGlow/ItemIcon/txt_exp").GetComponent<UILabel>();
				// The count label is set to "0"; the passed cat and can values only decide which
				// slots are visible.
				txt_c.text = "0";
				UISprite spr_c = m_item[0].transform.FindChild("BG/ItemGlow/ItemIcon").GetComponent<UISprite>();
				spr_c.spriteName = "UI_HUD_CatIcon";

				UILabel txt_d = m_item[1].transform.FindChild("BG/ItemGlow/ItemIcon/txt_exp").GetComponent<UILabel>();
				txt_d.text = "0";
				UISprite spr_d = m_item[1].transform.FindChild("BG/ItemGlow/ItemIcon").GetComponent<UISprite>();
				spr_d.spriteName = "UI_HUD_CanIcon";

				Transform tran = Line2.transform.FindChild("Warning");
				if(tran != null)
				{
					tran.gameObject.SetActive(false);
				}
			}
		}
		else
		{
			Line2.SetActive (false);
			// With no items, or a zero temporary gift-box count, the row shows only when that
			// count is nonzero. The Warning label then gets text 278 with <numofitem> replaced by
			// the count, so items empty with a count of 3 shows the row with "3" in the warning.
			if(items == null || items.Length == 0 || GameInstance.playerscript.GetNumberOfGiftBoxTemp() == 0)
			{
				Line2.SetActive(Line2.activeSelf || GameInstance.playerscript.GetNumberOfGiftBoxTemp() != 0);
				Transform tran = Line2.transform.FindChild("Warning");
				if(tran != null)
				{
					tran.GetComponent<UILabel>().text = TextResource.Instance.GetText(278).Replace("<numofitem>",""+GameInstance.playerscript.GetNumberOfGiftBoxTemp());
				}
			}
			else
			{
				for(int i=0; i<m_item.Length; ++i)
				{
					// Slots past the end of items, null entries and entries of type -1 are hidden.
					// The row turns on once any slot is shown and is never turned off again in
					// this loop.
					if(i >= items.Length || items[i] == null || items[i].m_type == -1)
					{
						Line2.SetActive(Line2.activeSelf || false);
						m_item[i].SetActive(false);
					}
					else
					{
						Line2.SetActive(Line2.activeSelf || true);
						m_item[i].SetActive(true);
						// Rarity 0 to 4 picks BG_Rare01 to BG_Rare05; any other value leaves the
						// slot's previous background.
						switch(items[i].m_rare)
						{
						case 0:
							m_item[i].transform.FindChild("BG").GetComponent<UISprite>().spriteName = "BG_Rare01";
							break;
						case 1:
							m_item[i].transform.FindChild("BG").GetComponent<UISprite>().spriteName = "BG_Rare02";
							break;
						case 2:
							m_item[i].transform.FindChild("BG").GetComponent<UISprite>().spriteName = "BG_Rare03";
							break;
						case 3:
							m_item[i].transform.FindChild("BG").GetComponent<UISprite>().spriteName = "BG_Rare04";
							break;
						case 4:
							m_item[i].transform.FindChild("BG").GetComponent<UISprite>().spriteName = "BG_Rare05";
							break;
						}
						
						// Slot i gets button id 103 + i, so slot 0 gets 103 and slot 1 gets 104.
						SetMenuButtonId(m_item[i], (MenuDef.BUTTONID)(103 + i));
					}
				}
			}
		}
		//Star Progress Bar Info
		if(stars > 0)
		{
			m_stars.SetActive(true);
		}
		else
		{
			m_stars.SetActive(false);
		}
		//Exp Progress Bar
		if(exp > 0)
		{
			m_exp.SetActive(true);
		}
		else
		{
			m_exp.SetActive(false);
		}
		//Star X2 Bonus
		if(isdouble_star)
		{
			m_starsx2.SetActive(true);
		}
		else
		{
			m_starsx2.SetActive(false);
		}
		//Exp X2 Bonus
		if(isdouble_exp)
		{
			m_expx2.SetActive(true);
		}
		else
		{
			m_expx2.SetActive(false);
		}
		//Star Chapter Bonus
		if(map_star > 0)
		{
			m_starsmap.SetActive(true);
		}
		else
		{
			m_starsmap.SetActive(false);
		}
		//Exp Chapter Bonus
		if(map_exp > 0)
		{
			m_expmap.SetActive(true);
		}
		else
		{
			m_expmap.SetActive(false);
		}
		
		Line1.GetComponent<UIGrid>().Reposition();
		Line2.GetComponent<UIGrid>().Reposition();
		gameObject.GetComponent<UIGrid>().Reposition();
	}

	public void UpdateEndGameItem(int index, InventoryItem item)
	{
		// Negative or out-of-range indexes and null items are ignored.
		if(-1 < index && index < m_item.Length && item != null)
		{
			UISprite sprite = m_item[index].transform.FindChild("BG/ItemGlow/ItemIcon").GetComponent<UISprite>();
			if(sprite != null)
			{
				sprite.spriteName = item.m_sprite_name;
				//Effect when item bonus is collected
				GameObject fx = m_item[index].transform.FindChild("FX_EnhanUp").gameObject;
				if(fx != null)
				{
					ParticleSystem ps = fx.GetComponent<ParticleSystem>();
					ps.Play();
				}
				// Activating Flash and enabling its TweenScale starts the highlight tween.
				GameObject flash = m_item[index].transform.FindChild("BG/ItemGlow/ItemIcon/Flash").gameObject;
				if(flash)
				{
					flash.SetActive(true);
					flash.GetComponent<TweenScale>().enabled = true;
				}
			}
		}
	}

	/// <summary>
	/// Needs an IGMButtonID component on obj; the enum value is passed on as a plain int.
	/// </summary>
	private void SetMenuButtonId(GameObject obj, MenuDef.BUTTONID id)
	{
		int newid = (int)id;
		IGMButtonID btnid;
		btnid = obj.GetComponent<IGMButtonID>();
		btnid.setButtonId(newid);
	}
}
