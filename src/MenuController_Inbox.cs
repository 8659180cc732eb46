/*
 * Holds the inbox data and the reward icon that flies to the HUD. MailBox.LoadData decodes a count
 * and one binary record per mail with FBDecode, and MailBoxItem.CreateMailBoxItem turns each
 * record into a mail with an optional attachment. InboxDropItem is the spawned icon: SetData
 * records its type and sprite, Start gives it a rotation, and Update moves it along its up axis
 * while Speed changes by Acceleration. When Speed falls to zero or below it switches once to a
 * TweenPosition toward the target. TargetDone plays a sound, updates the player info for the type,
 * destroys the icon and advances whichever popup state MenuMng is in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InboxDropItem : MonoBehaviour
{
	private Vector3 target;
	/// <summary>
	/// Added to Speed every second; it must be negative for the free flight to end and the tween to
	/// start.
	/// </summary>
	public float Acceleration;
	public float Speed;
	
	public GameObject Item_BG;
	public GameObject Item_Icon;
	
	/// <summary>
	/// Uses the mail type numbering (0–7), and is passed to UpdatePlayerInfoByType in TargetDone.
	/// </summary>
	private int type;
	private int value;
	
	private bool freemoving;
	
	private void Start()
	{
		// The z rotation from RandomRange(90, 270) fixes the direction of transform.up, along
		// which UpdateMove pushes the icon.
		this.transform.Rotate(0, 0, GameCore.Instance.RandomRange(90, 270));
		freemoving = true;
	}

	private void Update()
	{
		// Speed is updated first, so on the frame it reaches zero freemoving is already false and
		// UpdateMove does not move the icon.
		UpdateSpeed();
		UpdateMove();
	}
	
	public void SetTarget(Vector3 pos)
	{
		target = pos;
	}
	
	public void SetData(MailBoxItem mail)
	{
		type = mail.m_type;
		switch(type)
		{
		case 0: //star
		case 1: //diamond
		case 2: //stamina
		case 3: //exp
		case 6: //cat
		case 7: //can
			// These types only keep the amount, and the icon's sprites stay as set on the prefab.
			value = mail.m_attachment.m_value;
			break;
		case 4: //item
			// For items the attachment value is an inventory item id, used for the icon sprite and
			// for the rarity background below; value is not set.
			InventoryCoreItem coreItem = MenuResource.Instance.inventoryitemData.GetCoreItem(mail.m_attachment.m_value);
			
			UISprite sprite = Item_Icon.GetComponent<UISprite>();
			sprite.spriteName = coreItem.m_sprite_name;
			
			string icon = "BG_Rare01";
			// Same fx-to-background mapping as MailBoxItemDisplay; any other fx keeps BG_Rare01.
			switch(mail.m_attachment.m_fx)
			{
			case 0:
				icon = "BG_Rare01";
				break;
			case 1:
				icon = "BG_Rare02";
				break;
			case 2:
				icon = "BG_Rare03";
				break;
			case 3:
				icon = "BG_Rare04";
				break;
			case 4:
				icon = "BG_Rare05";
				break;
			}
			UISprite spriteBg = Item_BG.GetComponent<UISprite>();
			spriteBg.spriteName = icon;
			break;
		}
	}
	public void SetData(GiftRewardsElem gift)
	{
		type = ConvertRewardTypeToMailType(gift.getType());//this is because of mail and msg used different type. 
		// An unknown reward type becomes -1, matches no case, and leaves value and the sprites as
		// they were.
		switch(type)
		{
		case 0: //star
		case 1: //diamond
		case 2: //stamina
		case 3: //exp
		case 6: //cat
		case 7: //can
			value = gift.getValue();
			break;
		case 4: //item
			InventoryCoreItem coreItem = MenuResource.Instance.inventoryitemData.GetCoreItem(gift.getValue());
			
			UISprite sprite = Item_Icon.GetComponent<UISprite>();
			sprite.spriteName = coreItem.m_sprite_name;
			
			string icon = "BG_Rare01";
			switch(gift.getFx())
			{
			case 0:
				icon = "BG_Rare01";
				break;
			case 1:
				icon = "BG_Rare02";
				break;
			case 2:
				icon = "BG_Rare03";
				break;
			case 3:
				icon = "BG_Rare04";
				break;
			case 4:
				icon = "BG_Rare05";
				break;
			}
			UISprite spriteBg = Item_BG.GetComponent<UISprite>();
			spriteBg.spriteName = icon;
			break;
		}
	}

	/// <summary>
	/// Maps reward type numbers (DefineIDs.REWARD_TYPE_*) to mail type numbers
	/// (DefineIDs.INBOX_ITEM_TYPE_*), for example reward 3 (Diamond) gives 1 and reward 2 (Item)
	/// gives 4; anything unlisted gives -1.
	/// </summary>
	private int ConvertRewardTypeToMailType(int type)
	{
		switch (type) {
		case 0: //"Star";
			return 0;
		case 3: //"Diamond";
			return 1;
		case 4: //"Stamina";
			return 2;
		case 1: //"Exp";
			return 3;
		case 5:	//"Cat";
			return 6;
		case 6: //"Can";
			return 7;
		case 2: //"Item";
			return 4;
		}
		return -1;
	}
	
	private void UpdateSpeed()
	{
		// Example: Speed 10 and Acceleration -20 reach 0 after 0.5 s of frames, and on that frame
		// the icon hands over to the tween.
		Speed += Acceleration * Time.deltaTime;
		
		if (Speed <= 0)
		{
			// Speed keeps falling after zero, so the flag makes sure ToTarget runs only once.
			if (freemoving == true)
			{
				freemoving = false;
				ToTarget();
			}
		}
	}
	
	private void UpdateMove()
	{
		if (freemoving == true)
			this.transform.position += this.transform.up * Time.deltaTime * Speed;
	}
	
	private void ToTarget()
	{
		TweenPosition tween = this.gameObject.GetComponent<TweenPosition>();
		
		// The current position and the target are both divided by the same 0.0014 factor before
		// they are written into the tween's from and to.
		Vector3 From = new Vector3(this.transform.position.x/0.0014f, this.transform.position.y/0.0014f, this.transform.position.z/0.0014f);
		Vector3 To = new Vector3(target.x / 0.0014f, target.y / 0.0014f, target.z / 0.0014f);
		
		tween.from.Set(From.x, From.y, From.z);
		tween.to.Set(To.x, To.y, To.z);
		
		float dist = Vector3.Distance(From, To);
		// The duration grows with distance and is capped at 1 s: a scaled distance of 250 gives
		// 0.5 s, and 800 gives 1.6, clamped to 1.
		float time = dist / 500;
		if(time > 1)
			time = 1;
		tween.duration = time;
		tween.enabled = true;
		// The tween is reset so that it plays from the new from value even if it has already run.
		tween.ResetToBeginning();
		tween.PlayForward();
	}
	
	public void TargetDone()
	{
		SoundManager.instance.Play(26, 1f);
		
		//update value
		MenuMng.Instance.UpdatePlayerInfoByType(type);
		
		// Unity destroys the object at the end of the frame, so the popup checks below still run.
		Destroy(this.gameObject);

        // In case we are refreshed from the daily reward after getting the reward
        if (MenuMng.Instance.getState() == MenuDef.MENUSTATE.POPUP_DAILYGIFT || MenuMng.Instance.getState() == MenuDef.MENUSTATE.POPUP_DAILYGIFTSCRATCH)
        {
            WorldMapIndex panel = MenuMng.Instance.WorldMap.GetComponent<WorldMapIndex>();
            // Indexes the second TweenScale on btnEmail, so that button needs at least two of
            // them.
            panel.btnEmail.GetComponents<TweenScale>()[1].enabled = true;
            panel.btnEmail.GetComponents<TweenScale>()[1].PlayForward();
		}
        if (MenuMng.Instance.getState() == MenuDef.MENUSTATE.POPUP_MISSION && MissionIndex.ItemIsDropping)
            MenuMng.Instance.MoveOutMission(MissionIndex.CurrentMissionID, MissionIndex.CurrentMissionDifficulty);

        if (MenuMng.Instance.getState() == MenuDef.MENUSTATE.POPUP_MISSIONLITE && MissionLiteIndex.ItemIsDropping)
            MenuMng.Instance.MoveOutMissionLite(MissionLiteIndex.CurrentMissionID, MissionLiteIndex.CurrentMissionDifficulty);
	}
}
public class MailBox
{
    public MailBoxItem[] m_maillist = null;
	
    public MailBox()
    {
    }

    public void LoadData(byte[] bin)
    {
        // Cleared first, so a decode failure or a count of zero or less leaves the list null.
        m_maillist = null;

        FBDecode obj = new FBDecode();
        if (! obj.decode(bin))
        {
            Utils.LogError("mailbox can't decode data");
            return;
        }

        // Key 0 holds the mail count, and keys 1 to count hold each mail's record, so with 3 mails
        // the keys are 1, 2 and 3.
        int length = obj.getInt(0);
        if (length <= 0)
            return;

        m_maillist = new MailBoxItem[length];

        for (int i = 0; i < length; ++i)
        {
            // An entry is null when its record fails to decode.
            m_maillist[i] = MailBoxItem.CreateMailBoxItem(obj.getBinary(1 + i));
        }
    }
	
	public int[] GetAllMailIdCanGetItem()
	{
		if (m_maillist == null)
			return null;
		
		List<int> alllist = new List<int>();
		for (int i = 0; i < m_maillist.Length; ++i)
        {
			// Collects ids of types 0, 1, 2, 3, 4, 6 and 7, leaving out type 5 and unknown types;
			// it returns an empty array when none match and null when nothing has been loaded.
			if (m_maillist[i].m_type == 1 || 
				m_maillist[i].m_type == 3 || 
				m_maillist[i].m_type == 4 ||
				m_maillist[i].m_type == 2 ||
				m_maillist[i].m_type == 0 ||
				m_maillist[i].m_type == 6 || //cat
				m_maillist[i].m_type == 7 //can
				)
				alllist.Add(m_maillist[i].m_id);
        }
		
		return alllist.ToArray();
	}
	
	public int CountDailyGiftMail()
    {
        int count = 0;
        for (int i = 0; m_maillist!=null && i < m_maillist.Length; ++i)
        {
            // The match ignores case, because the title is lower-cased before searching for "daily
            // gift".
            if (m_maillist[i].m_title.ToLower().Contains("daily gift"))
            {
                DateTime d = DateTime.SpecifyKind(new DateTime(2010, 2, 1), DateTimeKind.Utc);
                // Here m_date is treated as seconds: it is multiplied by 1000 into milliseconds
                // and added to a fixed UTC base, so 86400 moves the base forward one day.
                d = d.Add(new TimeSpan((long)(m_maillist[i].m_date * 1000) * TimeSpan.TicksPerMillisecond));

                // Only the day of the month is compared, against the local clock.
                if (d.Day == DateTime.Now.Day)
                    ++count;
            }
        }
        return count;
    }
}

public partial class MailBoxItem
{
    public int m_id;
    public int m_type;
    public string m_title;
    public string m_message;
    public string m_from;
    public long m_date;

    public AttachmentItem m_attachment = null;

    public MailBoxItem()
    {
    }

    public static MailBoxItem CreateMailBoxItem(byte[] bin)
    {
        FBDecode obj = new FBDecode();
        if (! obj.decode(bin))
        {
            Utils.LogError("mailboxitem can't decode data");
            return null;
        }

        MailBoxItem mailboxItem = new MailBoxItem();

        // Record keys: 0 id, 1 type, 2 reason binary for the title, 3 message, 4 date, 5 optional
        // attachment.
        mailboxItem.m_id = obj.getInt(0);
        mailboxItem.m_type = obj.getInt(1);

        GameReason reason = new GameReason(obj.getBinary(2));
        mailboxItem.m_title = reason == null ? "Null" : reason.toStr();

        mailboxItem.m_message = obj.getString(3);
        mailboxItem.m_date = obj.getLong(4);
        // The sender uses text 160 by default and text 161 when the reason id is 1, and is then
        // placed into the format text 162.
        string from = TextResource.Instance.GetText(160);
        if (reason != null && reason.reasonID == 1)
            from = TextResource.Instance.GetText(161);

        mailboxItem.m_from = Utils.ParseString(TextResource.Instance.GetText(162), new object[] {from});
		
		if (obj.containsKey(5))
		{
			// The attachment object is created whenever key 5 exists, so if its inner decode fails
			// its fields stay at zero and m_arrValue stays null.
			mailboxItem.m_attachment = new AttachmentItem();
			FBDecode att = new FBDecode();	
			if (att.decode(obj.getBinary(5)))
			{
				mailboxItem.m_attachment.m_type = att.getInt(0);
				mailboxItem.m_attachment.m_value = att.getInt(1);
				mailboxItem.m_attachment.m_fx = att.getInt(2);
                // Key 3 gives the array length and the values follow from key 4; a length of 2
                // reads keys 4 and 5.
                int arrValueSize = att.getInt(3);
                if (arrValueSize > 0)
                {
                    mailboxItem.m_attachment.m_arrValue = new int[arrValueSize];
                    for (int i = 0; i < arrValueSize; ++i)
                    {
                        mailboxItem.m_attachment.m_arrValue[i] = att.getInt(4 + i);
                    }
                }
			}
		}
		
        return mailboxItem;
    }
}

/// <summary>
/// Decoded attachment of a mail: m_value is an amount or, for item mails, an inventory item id, and
/// m_fx picks the rarity background.
/// </summary>
public class AttachmentItem
{
	public int m_type;
	public int m_value;
	public int m_fx;
    public int[] m_arrValue = null;
}
