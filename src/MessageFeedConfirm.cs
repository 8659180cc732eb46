/*
 * Fills a confirm dialog: writes the message and title into two labels, and gives the yes and no
 * buttons their ids through each button's MenuButtonID component.
 */
using UnityEngine;

public class MessageFeedConfirm : MonoBehaviour {

	public GameObject btn_yes;
	public GameObject btn_no;
    public UILabel txt_Title;
	public UILabel txt_message;

	/// <summary>
	/// Each button object needs a MenuButtonID component, or the id assignment hits a null
	/// reference.
	/// </summary>
	public void SetButtonId(int yes_btn_id,int no_btn_id) {

		//sets menu button IDs
		MenuButtonID btn1_mb = btn_yes.GetComponent<MenuButtonID>();
		btn1_mb.ButtonId = yes_btn_id;
		
		MenuButtonID btn2_mb = btn_no.GetComponent<MenuButtonID>();
		btn2_mb.ButtonId = no_btn_id;
	}

	public virtual void ShowMessage(string message, string title) 
    {
		//sets the message text
		UILabel txt_message_label = txt_message.GetComponent<UILabel>();
		txt_message_label.text = message;

        //sets the title text
        UILabel txt_title_label = txt_Title.GetComponent<UILabel>();
        txt_title_label.text = title;
	}
}
