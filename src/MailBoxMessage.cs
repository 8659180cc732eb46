/*
 * Shows a mail's title and body in two labels and keeps the mail in the mail field; _From is not
 * written here.
 */
using UnityEngine;

public class MailBoxMessage : MonoBehaviour
{
    public GameObject _From;
    public GameObject _Tittle;
    public GameObject _Message;

    public MailBoxItem mail = null;

    public void ShowMessage(MailBoxItem mailitem)
    {
        UILabel l_tittle = _Tittle.GetComponent<UILabel>();
        UILabel l_message = _Message.GetComponent<UILabel>();

        l_tittle.text = mailitem.m_title;
        l_message.text = mailitem.m_message;

        mail = mailitem;
    }
}
