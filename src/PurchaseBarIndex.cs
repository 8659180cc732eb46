/*
 * Holds the star, diamond and energy counters and their purchase buttons. SetUpButtonID tags each
 * button with its ADD_ id, and setRandNum drives a RandomNumber component on a label.
 */
using UnityEngine;

public class PurchaseBarIndex : MonoBehaviour
{
	public UILabel lbl_Star;
	public UILabel lbl_Diamon;
	public UILabel lbl_Energy;

	public UIButton btnStar;
	public UIButton btnDiamon;
	public UIButton btnEnergy;

	public void setRandNum(GameObject obj, int value)
	{
		// The second argument passed to SetNumber is always 10.
		RandomNumber rddNumber = obj.GetComponent<RandomNumber>();
		rddNumber.SetNumber(value, 10); //Star Numberic - Score display have low FPS !
	}

	#region SetButton
	public void SetUpButtonID()
	{
		setMenuButtonId(btnStar, MenuDef.BUTTONID.ADD_STAR);
		setMenuButtonId(btnDiamon, MenuDef.BUTTONID.ADD_DIAMON);
		setMenuButtonId(btnEnergy, MenuDef.BUTTONID.ADD_ENERGY);
	}
	
	/// <summary>
	/// The UIButton's GameObject must also carry a MenuButtonID.
	/// </summary>
	private void setMenuButtonId(UIButton obj, MenuDef.BUTTONID id)
	{
		int buttonId = (int)id;
		MenuButtonID btn;
		btn = obj.GetComponent<MenuButtonID>();
		btn.setButtonId(buttonId);
	}
	#endregion setButton
	/// <summary>
	/// Null objects are ignored, and SetActive runs only when the state differs.
	/// </summary>
	public void HideObj(bool value, GameObject obj)
	{
		if (obj != null && value != obj.activeSelf) {
			obj.SetActive(value);
		}
	}
	
	private void HideMulObj(bool value,params GameObject[] obj)
	{
		for (int i = 0; i < obj.Length; i++) {
			if (obj[i] != null && obj[i].activeSelf != value) {
				obj[i].SetActive (value);
			}
		}
	}
}
