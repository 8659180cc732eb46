/*
 * Sets up the ranking screen buttons and shows an invite reward. SetUpButtonID also tags the
 * reward shortcut inside rwGift.
 */
using UnityEngine;

public class RankIndex : MonoBehaviour
{
	public GameObject btnNext;
	public GameObject btnPre;
	public GameObject btnInvite;
	public RewardGiftInvite rwGift;
	private bool isUpdateGift;

	#region SetButton
	public void UpdateGift()
	{
		// Runs only while isUpdateGift is false and rewardInvite is non-null, and an empty array
		// is skipped. With 3 entries, the first reward element of entry 2 is shown, with -1 as the
		// second argument.
		if (!isUpdateGift && GameInstance.mainPlayerInfo.rewardInvite != null)
		{
			int itemLength = GameInstance.mainPlayerInfo.rewardInvite.Length;
			if (itemLength > 0)
			{
				rwGift.UpdateLevelUpItem(GameInstance.mainPlayerInfo.rewardInvite[itemLength - 1].getRewardElem()[0], -1);
			}
		}
	}
	public void SetUpButtonID()
	{
		isUpdateGift = false;
		setMenuButtonId(btnNext, MenuDef.BUTTONID.RANKING_NEXT);
		setMenuButtonId(btnPre, MenuDef.BUTTONID.RANKING_PRE);
		setMenuButtonId(btnInvite, MenuDef.BUTTONID.INVITE);
        GameObject rwObj = rwGift.transform.FindChild("Gift/ItemRewardShortcut").gameObject;
        setMenuButtonId(rwObj, MenuDef.BUTTONID.BTN_ITEM);
	}

	private void setMenuButtonId(GameObject obj, MenuDef.BUTTONID id)
	{
		int buttonId = (int)id;
		MenuButtonID btn;
		btn = obj.GetComponent<MenuButtonID>();
		btn.setButtonId(buttonId);
	}
	#endregion
}
