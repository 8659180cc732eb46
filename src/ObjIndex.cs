/*
 * Shared helpers for tagging buttons and toggling objects.
 */
using UnityEngine;

public class ObjIndex : MonoBehaviour {

	#region General method
	/// <summary>
	/// isMainMenu selects MenuButtonID, and otherwise IGMButtonID. The transform must carry the
	/// chosen component.
	/// </summary>
	public void setButtonId(Transform obj,MenuDef.BUTTONID id, bool isMainMenu)
	{
		if(isMainMenu)
		{
			int buttonId = (int)id;
			MenuButtonID btn;
			btn = obj.GetComponent<MenuButtonID>();
			btn.setButtonId(buttonId);
		}
		else
		{
			int buttonId = (int)id;
			IGMButtonID btn;
			btn = obj.GetComponent<IGMButtonID>();
			btn.setButtonId(buttonId);
		}
	}
	
	/// <summary>
	/// Skips null objects and only calls SetActive when the state would actually change.
	/// </summary>
	public void HideObj(bool value,GameObject obj)
	{
		if (obj != null && value != obj.activeSelf) {
			obj.SetActive(value);
		}
	}
	public void HideMulObj(bool value,params GameObject[] obj)
	{
		for (int i = 0; i < obj.Length; i++)
		{
			if (obj[i] != null && obj[i].activeSelf != value) {
				obj[i].SetActive (value);
			}
		}
	}
	#endregion
}
