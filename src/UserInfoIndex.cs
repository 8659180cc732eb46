/*
 * Holds the player info header's labels, buttons, avatar and exp bar. SetUpButtonID gives menu ids
 * to btnStar, btnDiamon, btnEnergy and the avatar's parent. The helper methods switch objects'
 * active state only when it differs from the wanted value.
 */
using UnityEngine;

public class UserInfoIndex : MonoBehaviour {
	
	public UILabel lbl_PlayerName;
	public UILabel lbl_Level;
	public UILabel lbl_PowerUp;
	public UILabel lbl_Star;
	public UILabel lbl_Diamon;
	public UILabel lbl_Energy;
	public UILabel lbl_MaxEnergy;
	

	public UIButton btnStar;
	public UIButton btnDiamon;
	public UIButton btnEnergy;

	public UITexture myAvatar;

	public Transform ExpBar;

	public void setRandNum(GameObject obj, int value) {
		RandomNumber num = obj.GetComponent<RandomNumber>();
		num.SetNumber(value, 10);
	}

	public void SetUpButtonID () {
		setMenuButtonId(btnStar, MenuDef.BUTTONID.ADD_STAR);
		setMenuButtonId(btnDiamon, MenuDef.BUTTONID.ADD_DIAMON);
		setMenuButtonId(btnEnergy, MenuDef.BUTTONID.ADD_ENERGY);

		///
		///	hardcode for Button info avatar
		///
		myAvatar.transform.parent.gameObject.GetComponent<MenuButtonID>().setButtonId(34);
	}

	private void setMenuButtonId (UIButton obj, MenuDef.BUTTONID id) {
		int s_id = (int)id;
		MenuButtonID menu = obj.GetComponent<MenuButtonID> ();
		menu.setButtonId (s_id);
	}

	public void HideObj(bool value, GameObject obj) {
		// Null objects are ignored, and SetActive runs only when the state actually changes.
		if(obj != null && value != obj.activeSelf) {
			obj.SetActive(value);
		}
	}

	/// <summary>
	/// Same rule as HideObj, applied to each object passed in.
	/// </summary>
	private void HideMulObj(bool value, params GameObject[] obj) {
		for(int i = 0; i < obj.Length; i++) {
			if(obj[i] != null && obj[i].activeSelf != value) {
				obj[i].SetActive(value);
			}
		}
	}
}
