/*
 * Fills a two-choice dialog for a Facebook account conflict: buttons get the FB_OLD and FB_CURRENT
 * menu IDs, and labels show the passed-in old level beside the current player level.
 */
using UnityEngine;

public class ConflictedFbIndex : MonoBehaviour {
	public UIButton btnOld;
	public UIButton btnCurrent;

	public UILabel oldLV;
	public UILabel curLV;

	public void SetUpButtonID() {
		setMenuButtonId(btnOld, MenuDef.BUTTONID.FB_OLD);
		setMenuButtonId(btnCurrent, MenuDef.BUTTONID.FB_CURRENT);
	}

	private void setMenuButtonId(UIButton obj, MenuDef.BUTTONID id) {
		int buttonId = (int)id;
		MenuButtonID menuButtonId = obj.GetComponent<MenuButtonID>();
		menuButtonId.setButtonId(buttonId);
	}

	public void setInfoUser(int _oldLv) {
		oldLV.text = "Level " + _oldLv.ToString();
		curLV.text = "Level " + GameInstance.mainPlayerInfo.level;

	}

}
