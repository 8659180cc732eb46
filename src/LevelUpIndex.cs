/*
 * Sets up the level-up screen's buttons and refreshes its share buttons. SetUpButtonID tags three
 * buttons with MenuDef.BUTTONID values. UpdateShareButton fades or restores both share buttons
 * according to FB.IsLoggedIn, shows one of them based on facebookSharedCounter, and writes the
 * share-bonus price onto the bonus button.
 */
using UnityEngine;
using System.Xml.Serialization;

public class LevelUpIndex : MonoBehaviour
{
	public GameObject BtnShareBonus;
	public GameObject BtnShare;
	public GameObject BtnBack;

	public void SetUpButtonID()
	{
		setMenuButtonId(BtnShareBonus, MenuDef.BUTTONID.LEVELUP_SHARE_BONUS);
		setMenuButtonId(BtnShare, MenuDef.BUTTONID.LEVELUP_SHARE);
		setMenuButtonId(BtnBack, MenuDef.BUTTONID.BACK);
	}

	/// <summary>
	/// Casts the enum to its int value and passes it to the MenuButtonID on obj, so obj must carry
	/// that component.
	/// </summary>
	private void setMenuButtonId(GameObject obj, MenuDef.BUTTONID id)
	{
		int buttonId = (int)id;
		MenuButtonID btn;
		btn = obj.GetComponent<MenuButtonID>();
		btn.setButtonId(buttonId);
	}
	#region Logged in Button Color
	public void UpdateShareButton()
	{
		// Only alpha changes. The default, hover and pressed colours keep their RGB, with alpha 1
		// when logged in and 0.6 otherwise.
		if (FB.IsLoggedIn)
		{
			UIButton b_share = BtnShare.GetComponent<UIButton>();
			b_share.defaultColor = new Color(b_share.defaultColor.r, b_share.defaultColor.g, b_share.defaultColor.b, 1f);
			b_share.hover = new Color(b_share.hover.r, b_share.hover.g, b_share.hover.b, 1f);
			b_share.pressed = new Color(b_share.pressed.r, b_share.pressed.g, b_share.pressed.b, 1f);

			b_share = BtnShareBonus.GetComponent<UIButton>();
			b_share.defaultColor = new Color(b_share.defaultColor.r, b_share.defaultColor.g, b_share.defaultColor.b, 1f);
			b_share.hover = new Color(b_share.hover.r, b_share.hover.g, b_share.hover.b, 1f);
			b_share.pressed = new Color(b_share.pressed.r, b_share.pressed.g, b_share.pressed.b, 1f);
		}
		else
		{
			UIButton b_share = BtnShare.GetComponent<UIButton>();
			b_share.defaultColor = new Color(b_share.defaultColor.r, b_share.defaultColor.g, b_share.defaultColor.b, 0.6f);
			b_share.hover = new Color(b_share.hover.r, b_share.hover.g, b_share.hover.b, 0.6f);
			b_share.pressed = new Color(b_share.pressed.r, b_share.pressed.g, b_share.pressed.b, 0.6f);

			b_share = BtnShareBonus.GetComponent<UIButton>();
			b_share.defaultColor = new Color(b_share.defaultColor.r, b_share.defaultColor.g, b_share.defaultColor.b, 0.6f);
			b_share.hover = new Color(b_share.hover.r, b_share.hover.g, b_share.hover.b, 0.6f);
			b_share.pressed = new Color(b_share.pressed.r, b_share.pressed.g, b_share.pressed.b, 0.6f);
		}

		// The two conditions are complementary, so exactly one button is active. A counter of 2
		// shows BtnShareBonus, and 0 or below shows BtnShare.
		BtnShareBonus.SetActive(GameInstance.mainPlayerInfo.facebookSharedCounter > 0);
		BtnShare.SetActive(GameInstance.mainPlayerInfo.facebookSharedCounter <= 0);

		// Entry 4 of gamePrices is read as a PricingObject. Its value and material id are
		// truncated to int and shown with a "+" prefix.
		int shareBonusValue = (int)(GameInstance.gamePrices[4] as PricingObject).getMatValue();
		int shareBonusMatId = (int)(GameInstance.gamePrices[4] as PricingObject).getMatId();
		BtnShareBonus.GetComponent<PriceElement>().SetPrice(shareBonusValue, shareBonusMatId, "+");
		//update share bonus
	}
	#endregion
}
