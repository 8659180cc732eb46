/*
 * Fills one mailbox row from a MailBoxItem and spawns the flying reward icon when its attachment
 * is claimed. SetMailItem must run before Refresh, which writes the title, date and sender labels
 * and then picks the attachment icon, background and count from the mail's numeric type. For type
 * 4, UpdateItemAttachment also looks up the item's sprite and picks a rarity background and glow
 * colour from the attachment's fx value. OnClick passes the mail to MenuMng. DropItem clones the
 * template that matches the type under MenuMng's DropItem parent and hands it the target and the
 * mail.
 */
using UnityEngine;

public class MailBoxItemDisplay : MonoBehaviour
{
    public GameObject Title;
    public GameObject From;
    public GameObject Date;
    public GameObject AttachmentBG;
    public GameObject AttachmentBGGlow;
	/// <summary>
	/// Indexed directly by mail type, from 0 to 7, so it needs at least eight entries; HideAllIcon
	/// deactivates every entry before one is turned back on.
	/// </summary>
	public GameObject[] AttachmentIcon;
	public GameObject AttachmentCount;

    /// <summary>
    /// Set by SetMailItem; Refresh, UpdateAttachment, GetMailType and DropItem all read it without
    /// a null check, though OnClick does check it.
    /// </summary>
    public MailBoxItem m_mail = null;
	
	/// <summary>
	/// One template per type that DropItem can spawn; each clone needs an InboxDropItem component,
	/// because DropItem calls it right after cloning.
	/// </summary>
	public GameObject DropStarTemplate;
	public GameObject DropDiamondTemplate;
	public GameObject DropStaminarTemplate;
	public GameObject DropExpTemplate;
	public GameObject DropItemTemplate;
	public GameObject DropCatTemplate;
	public GameObject DropCanTemplate;
	
	/// <summary>
	/// Background sprite names that UpdateItemAttachment puts on AttachmentBG, indexed by the
	/// attachment fx value 0 to 4.
	/// </summary>
	public const string SHORTCUT_BG_1 = "BG_Rare01";	// NORMAL
	public const string SHORTCUT_BG_2 = "BG_Rare02";	// UNCOMMON
	public const string SHORTCUT_BG_3 = "BG_Rare03";	// RARE
	public const string SHORTCUT_BG_4 = "BG_Rare04";	// EPIC
	public const string SHORTCUT_BG_5 = "BG_Rare05";	// LEGENDARY
	public const string SHORTCUT_BG_STAR = "BG_Rare02";
	
	/// <summary>
	/// Glow tints for UpdateItemAttachment; each 0–255 channel is divided by 255 to fit Color's 0–1
	/// range, so 154/255f is about 0.604.
	/// </summary>
	private Color C_NORMAL = new Color(1f,1f,1f);
    private Color C_UNCOMMON = new Color(154/255f, 249/255f, 1);
    private Color C_RARE = new Color(219/255f, 1, 154/255f);
    private Color C_EPIC = new Color(252/255f, 1, 127/255f);
    private Color C_LEGENDARY = new Color(1, 249/255f, 174/255f);
    private Color C_MYTHICAL = new Color(251/255f, 174/255f, 255/255f);
	
    public MailBoxItemDisplay()
    {
    }

    public int GetMailType()
    {
        return m_mail.m_type;
    }
    
    public void SetMailItem(MailBoxItem mail)
    {
        m_mail = mail;
    }

    /// <summary>
    /// Precondition: SetMailItem has been called with a non-null mail, and the Title, Date and From
    /// objects are assigned.
    /// </summary>
    public void Refresh()
    {
        UILabel lbl = Title.GetComponent<UILabel>();
        if (lbl != null)
        {
            lbl.text = m_mail.m_title;
        }

        lbl = Date.GetComponent<UILabel>();
        if (lbl != null)
        {
            // m_date is passed here as a millisecond count.
            lbl.text = Utils.GetDateStringFromMilliSecond(m_mail.m_date);
        }

        lbl = From.GetComponent<UILabel>();
        if (lbl != null)
        {
            lbl.text = m_mail.m_from;
        }

		UpdateAttachment();
    }
	
	private void UpdateAttachment()
	{
		UISprite AttachmentSprite = AttachmentBG.GetComponent<UISprite>();
		UILabel lbl = AttachmentCount.GetComponent<UILabel>();
		
		// Every icon is cleared first so that only the one for the current type stays visible; a
		// type outside 0–7 leaves all icons hidden and the background and count label as they
		// were.
		HideAllIcon();
		
		switch(m_mail.m_type)
		{
		case 1:	//star normal
			AttachmentSprite.spriteName = "BG_Rare02";
			AttachmentIcon[1].SetActive(true);
			// Types 0, 1, 2, 3, 6 and 7 show m_attachment.m_value as the count, so those mails
			// need a non-null attachment.
			lbl.text = m_mail.m_attachment.m_value.ToString();
			break;
		case 3: //star box
			AttachmentSprite.spriteName = "BG_Rare02";
			AttachmentIcon[3].SetActive(true);
			lbl.text = m_mail.m_attachment.m_value.ToString();
			break;
		case 4: //item
			// The background is not set here; UpdateItemAttachment sets it from the item's fx
			// value.
			AttachmentIcon[4].SetActive(true);
			lbl.text = string.Empty;
			
			UpdateItemAttachment();
			break;
		case 5:
			// Type 5 shows icon slot 5 with an empty count and never reads m_attachment.
			AttachmentSprite.spriteName = "BG_Rare02";
			AttachmentIcon[5].SetActive(true);
			lbl.text = string.Empty;
			break;
		case 2: //diamond
			AttachmentSprite.spriteName = "BG_Rare02";
			AttachmentIcon[2].SetActive(true);
			lbl.text = m_mail.m_attachment.m_value.ToString();
			break;
		case 0: //stamina
			AttachmentSprite.spriteName = "BG_Rare02";
			AttachmentIcon[0].SetActive(true);
			lbl.text = m_mail.m_attachment.m_value.ToString();
			break;
		case 6: //cat
			AttachmentSprite.spriteName = "BG_Rare02";
			AttachmentIcon[6].SetActive(true);
			lbl.text = m_mail.m_attachment.m_value.ToString();
			break;
		case 7: //can
			AttachmentSprite.spriteName = "BG_Rare02";
			AttachmentIcon[7].SetActive(true);
			lbl.text = m_mail.m_attachment.m_value.ToString();
			break;
		}
	}
	
	private void HideAllIcon()
	{
		for(int i = 0; i < AttachmentIcon.Length; ++i)
		{
			AttachmentIcon[i].SetActive(false);
		}
	}
	
	private void UpdateItemAttachment()
	{
		// The attachment value is used as the inventory item id, so its sprite is shown on icon
		// slot 4.
		InventoryCoreItem coreitem = MenuResource.Instance.inventoryitemData.GetCoreItem(m_mail.m_attachment.m_value);
		UISprite sprite = AttachmentIcon[4].GetComponent<UISprite>();
		sprite.spriteName = coreitem.m_sprite_name;
		string shortcutBg = SHORTCUT_BG_1;
        Color shortcutBgColor = C_NORMAL;
		// An fx value outside 0–4 keeps the defaults BG_Rare01 and C_NORMAL; for example, fx 2
		// gives BG_Rare03 and C_RARE.
		switch(m_mail.m_attachment.m_fx)
		{
		case 0://Normal
            shortcutBg = SHORTCUT_BG_1;
            shortcutBgColor = C_NORMAL;
			break;
		case 1://Uncommon
            shortcutBg = SHORTCUT_BG_2;
            shortcutBgColor = C_UNCOMMON;
			break;
		case 2://Rare
            shortcutBg = SHORTCUT_BG_3;
            shortcutBgColor = C_RARE;
			break;
		case 3://Epic
            shortcutBg = SHORTCUT_BG_4;
            shortcutBgColor = C_EPIC;
			break;
		case 4://Legendary
            shortcutBg = SHORTCUT_BG_5;
            shortcutBgColor = C_LEGENDARY;
			break;
		}
		UISprite ShortcutBG = AttachmentBG.GetComponent<UISprite>();
		ShortcutBG.spriteName = shortcutBg;
        UISprite ShortcutBGGlow = AttachmentBGGlow.GetComponent<UISprite>();
        ShortcutBGGlow.color = shortcutBgColor;
	}

    private void OnClick()
    {
        // Clicks are ignored while tutorial 1 still needs doing and sits at the WAIT_PRESS_MAIL
        // step.
        if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(1) && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == Constant.TUTORIAL_STEP.WAIT_PRESS_MAIL)
        {
            return;
        }
        if (m_mail == null)
            return;

        MenuMng.Instance.OnClickMailBoxItem(m_mail);
	}
	
	/// <summary>
	/// target is a world position that InboxDropItem later moves toward once its free flight ends.
	/// </summary>
	public void DropItem(Vector3 target)
	{
		GameObject itemdrop = null;
		// Type 5 and unknown types leave itemdrop null, so no icon is spawned for them.
		switch(m_mail.m_type)
		{
		case 0: //star
			itemdrop = NGUITools.AddChild(MenuMng.Instance.DropItem, DropStarTemplate);
			break;
		case 1: //diamond
			itemdrop = NGUITools.AddChild(MenuMng.Instance.DropItem, DropDiamondTemplate);
			break;
		case 2: //stamina
			itemdrop = NGUITools.AddChild(MenuMng.Instance.DropItem, DropStaminarTemplate);
			break;
		case 3: //exp
			itemdrop = NGUITools.AddChild(MenuMng.Instance.DropItem, DropExpTemplate);
			break;
		case 4: //item
			itemdrop = NGUITools.AddChild(MenuMng.Instance.DropItem, DropItemTemplate);
			break;
		case 6: //cat
			itemdrop = NGUITools.AddChild(MenuMng.Instance.DropItem, DropCatTemplate);
			break;
		case 7: //can
			itemdrop = NGUITools.AddChild(MenuMng.Instance.DropItem, DropCanTemplate);
			break;
		}
		
		if (itemdrop == null)
			return;
		
		// The clone starts at the row's attachment background, so the icon appears to leave the
		// mail entry.
		itemdrop.transform.position = AttachmentBG.transform.position;
		InboxDropItem di = itemdrop.GetComponent<InboxDropItem>();
		di.SetTarget(target);
		di.SetData(m_mail);
	}

}
