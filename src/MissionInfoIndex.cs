/*
 * Fills the mission hint label from a text template. The mission id selects text entry 64 + id,
 * and three placeholders are replaced with the total quantity, the difficulty colour, and
 * difficulty text entry 153 + difficulty.
 */
using UnityEngine;
using UnityEngine;
using System;

public class MissionInfoIndex : MonoBehaviour
{
	public UILabel Hint;

	public void UpdateInfo(MissionObj mission)
	{
		Hint.text = TextResource.Instance.GetMissionsText(64 + mission.getId());
		Hint.text = Hint.text.Replace("<quantity>", string.Empty + mission.getTotalQuantity());
		Hint.text = Hint.text.Replace("<difficultycolor>", MissionObj.DIFFICULTY_COLOR[mission.getDifficulty()]);
		Hint.text = Hint.text.Replace("<difficulty>", TextResource.Instance.GetText(153 + mission.getDifficulty()));
	}



	/*NOT USE*/
	#region Old Buttons
	public void SetUpButtonID()
	{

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
