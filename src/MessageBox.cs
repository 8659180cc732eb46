/*
 * Base popup that writes a message into a label and sets its alignment, centred by default; the
 * constants name the kinds of popup buttons.
 */
using UnityEngine;

public class MessageBox : MonoBehaviour
{
    public UILabel txt_message;
    public const int MESSAGE_BOX_OK = 0;
    public const int MESSAGE_BOX_YES_NO = 1;
    public const int MESSAGE_BOX_MSS = 2;
    public const int MESSAGE_BOX_YES_NO_LATER = 3;

    /// <summary>
    /// Virtual, so derived popups can replace or extend how the text is shown.
    /// </summary>
    public virtual void ShowMessage(string message, NGUIText.Alignment alignment = NGUIText.Alignment.Center)
    {
        UILabel lbl = txt_message.GetComponent<UILabel>();
        lbl.text = message;
        lbl.alignment = alignment;
    }
}
