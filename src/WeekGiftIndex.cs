/*
 * On Start, asks every DayGiftLogin entry to refresh its data; SetButtonId tags btnInfo with the
 * HELP_INFO id.
 */
using UnityEngine;

public class WeekGiftIndex : MonoBehaviour {

	public DayGiftLogin[] dayLogin;
	public GameObject btnInfo;

	void Start() {
		for(int i = 0; i < dayLogin.Length; i++) {
			dayLogin[i].onUpdateData();
		}
	}

	public void SetButtonId() {
		MenuButtonID button = btnInfo.GetComponent<MenuButtonID>();
		button.ButtonId = (int)MenuDef.BUTTONID.HELP_INFO;
	}
}
