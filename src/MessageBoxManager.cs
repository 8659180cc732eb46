using UnityEngine;
using System.Collections;

public partial class MessageBoxManager : MonoBehaviour
{
	public GameObject AlphaBlend;
	public GameObject MessageBoxOkObj;
	public GameObject MessageBoxYesNoObj;
	public GameObject MessageBoxYesNoLater;
	public GameObject MessageBoxShowInfo;
	public GameObject MessageBoxMss;
	public GameObject AchiePopup;
	public GameObject MisPopup;
	public GameObject uMapPopup;
	public GameObject uSupPopup;
	public GameObject TextPopup;
	
	[HideInInspector]
	public bool isMessageBoxShow = false;
	
	[HideInInspector]
	public int QuestionId;
	
	float timeChangState = 0f;
	
	private string[] DIFFICULTY_COLOR = new string[] {"00FF00","FFFF00","FF0000","FF00FF"};
	
	public void init()
	{		
	}
	
	#region
	private System.Collections.Generic.List<Achievement> listAchievementUnlocked;
	private bool isShowAchivementPopup = false;
	
	private System.Collections.Generic.List<MissionObj> listMissionCompleted;
	private bool isShowMissionPopup = false;
	
	private System.Collections.Generic.List<string> listText;
	private System.Collections.Generic.List<float[]> listTextPos;
	private bool isShowTextPopup = false;
	
	private float X;
	private float Y;
	#endregion
	
	private void Start()
	{
#if UNITY_EDITOR
		Utils.PingLog("MessageBoxManager::init()");
#endif
		listAchievementUnlocked = new System.Collections.Generic.List<Achievement>();
		listMissionCompleted = new System.Collections.Generic.List<MissionObj>();
		
		listText = new System.Collections.Generic.List<string>();
		listTextPos = new System.Collections.Generic.List<float[]>();
		isShowAchivementPopup = false;
		isShowMissionPopup = false;
		isShowTextPopup = false;
		AchiePopup.SetActive(true);
		MisPopup.SetActive(true);
		X = this.TextPopup.transform.position.x;
		Y = this.TextPopup.transform.position.y;
	}
	
	private void Update()
	{
		UpdateAchievementPopup();
		UpdateMissionPopup();
		UpdateTextPopup();
		
		DepthManager.setDepth(this.gameObject, 300, false);
		DepthManager.setDepth(AlphaBlend, 200, false);
		AlphaBlend.SetActive(isMessageBoxShow);
	}
	
	private void UpdateTextPopup()
	{
		if(listText == null)
			return;
		
		if(listText.Count > 0 && !isShowTextPopup)
		{
			ShowTextPopup(listText[0], listTextPos[0]);
			isShowTextPopup = true;
		}
	}
	
	private void UpdateAchievementPopup()
	{
		if(listAchievementUnlocked == null)
			return;
		
		if(listAchievementUnlocked.Count > 0 && !isShowAchivementPopup && !isShowMissionPopup)
		{
			OpenAchievementPopup(listAchievementUnlocked[0]);
			listAchievementUnlocked.RemoveAt(0);
			isShowAchivementPopup = true;
		}
	}
	
	public void UpdateMissionPopup()
	{
		if(listMissionCompleted == null)
			return;
		
		if(listMissionCompleted.Count > 0 && !isShowMissionPopup && !isShowAchivementPopup)
		{
			OpenMissionPopup(listMissionCompleted[0]);
			listMissionCompleted.RemoveAt(0);
			isShowMissionPopup = true;
		}
	}
	
	#region public functions

	private bool IsExistText(string str)
	{
		for(int i = 0; i < listText.Count; i++)
		{
			if(str == listText[i])
				return true;
		}
		return false;
	}
	
	public void AddTextPopup(string message, float x = 10000, float y = 10000)
	{
		if(!IsExistText(message))
		{
			listText.Add(message);
			listTextPos.Add(new float[2] { (x != 10000 ? x : this.X), (y != 10000 ? y : this.Y)});
		}
	}
	
	public void AddUnlockAchievement(Achievement achi)
	{
		if(listAchievementUnlocked == null)
			listAchievementUnlocked = new System.Collections.Generic.List<Achievement>();
		
		listAchievementUnlocked.Add(achi);
	}
	
	public void AddMissionPopup(MissionObj mission)
	{
		listMissionCompleted.Add(mission);
	}
	
	#endregion
	
	#region Private functions
	private void ShowTextPopup(string message, float[] position)
    {
		Utils.CLog("-------------: " + message);
		this.TextPopup.SetActive(true);
		this.TextPopup.GetComponent<MessageBox>().ShowMessage(message, NGUIText.Alignment.Center);
		this.TextPopup.transform.position = new Vector3(position[0], position[1], 
			this.TextPopup.transform.position.z);
	}
	
	public void OpenAchievementPopup(Achievement achi)
	{
		AchiePopup.SetActive(true);
		AchievementPopup achiPop = AchiePopup.GetComponent<AchievementPopup>();
		achiPop.Set(achi);
    }
	
	public void CloseAchievementPopup()
	{
		AchiePopup.SetActive(false);
	}
	
	public void OnFinishAchievementPopup()
	{
		AchiePopup.SetActive(false);
		isShowAchivementPopup = false;
	}
	
	public void OpenMissionPopup(MissionObj mission)
	{
		MisPopup.SetActive(true);
		MissionPopup achiPop = MisPopup.GetComponent<MissionPopup>();
		achiPop.Set(mission);
    }
	
	public void CloseMissionPopup()
	{
		MisPopup.SetActive(false);
	}
	
	
	public void OnFinishMissionPopup()
	{
		MisPopup.SetActive(false);
		isShowMissionPopup = false;
	}
	
	public void OpenUnlockMapPopup(int _id, int _lv)
	{
		uMapPopup.SetActive(true);
		UnlockMapPopup ump = uMapPopup.GetComponent<UnlockMapPopup>();
		string mess_map = TextResource.Instance.GetMapTitleText(_id-1);
		string mess_diff = "[" + DIFFICULTY_COLOR[_lv] + "]" + TextResource.Instance.GetText(153 + _lv) + "[-]";
		ump.Set(mess_map + " " + mess_diff);
	}
	
	public void OnFinishUnlockMapPopup()
	{
#if UNITY_EDITOR
		Utils.PingLog("OnFinishUnlockMapPopup");
#endif
		uMapPopup.SetActive(false);
	}
	
	public void OpenLockSupPopup(int _id)
	{
		if(uSupPopup.activeSelf)
		{
			OnFinishUnlockSupPopup();
		}
		uSupPopup.SetActive(true);
		UnlockSupPopup ump = uSupPopup.GetComponent<UnlockSupPopup>();
		string mess_map = TextResource.Instance.GetMapTitleText(_id/100+12-1);//map
		string mess_map1 = TextResource.Instance.GetMapTitleText(_id/100-1);
		string mess_diff = "[" + DIFFICULTY_COLOR[1] + "]" + TextResource.Instance.GetText(154) + "[-]";
		string mess_diff1 =  TextResource.Instance.GetText(235) + " " + mess_map1 + " "  + mess_diff;
		ump.Set(mess_map, mess_diff1);
	}
	
	public void OpenLockMapDiff(int _id, int _diff)
	{
		if(uSupPopup.activeSelf)
		{
			OnFinishUnlockSupPopup();
		}
		uSupPopup.SetActive(true);
		UnlockSupPopup ump = uSupPopup.GetComponent<UnlockSupPopup>();
		string mess_map = TextResource.Instance.GetMapTitleText(_id-1);//map
		string mess_diff = "[" + DIFFICULTY_COLOR[_diff] + "]" + TextResource.Instance.GetText(153 + _diff) + "[-]";
		string mess_diff1 =  TextResource.Instance.GetText(236) + " "  + mess_diff;
		ump.Set(mess_map, mess_diff1);
	}
	
	public void OpenLockMapPre(int _id, int _diff)
	{
		if(uSupPopup.activeSelf)
		{
			OnFinishUnlockSupPopup();
		}
		uSupPopup.SetActive(true);
		UnlockSupPopup ump = uSupPopup.GetComponent<UnlockSupPopup>();
		string mess_map = TextResource.Instance.GetMapTitleText(_id-1);//map
		string mess_map1 = TextResource.Instance.GetMapTitleText(_id-1-1);
		string mess_diff = "[" + DIFFICULTY_COLOR[_diff] + "]" + TextResource.Instance.GetText(153 + _diff) + "[-]";
		string mess_diff1 =  TextResource.Instance.GetText(235) + " " + mess_map1 + " "  +  mess_diff;
		ump.Set(mess_map, mess_diff1);
	}
	
	public void CloseUnlockSupPopup()
	{
		uSupPopup.SetActive(false);
		uSupPopup.transform.FindChild("BG").GetComponent<UISprite>().alpha = 1.0f;
	}
	
	public void OnFinishUnlockSupPopup()
	{
		uSupPopup.SetActive(false);
		uSupPopup.transform.FindChild("BG").GetComponent<UISprite>().alpha = 1.0f;
	}
	
	public void OnFinishTextPopup()
	{
		if(IGMMng.Instance != null && IGMMng.Instance.getState() == MenuDef.MENUSTATE.ON_GAME_PLAYING)
		{
			listText.RemoveAt(0);
			listTextPos.RemoveAt(0);
			this.TextPopup.SetActive(false);
			listText.Clear();
			listTextPos.Clear();
			isShowTextPopup = false;
		}else
		{
			listText.RemoveAt(0);
			listTextPos.RemoveAt(0);
			this.TextPopup.SetActive(false);
			isShowTextPopup = false;
		}
	}
	
	public void ShowMessageBox(int type, string message, 
		int command = -1, NGUIText.Alignment alignment = NGUIText.Alignment.Center)
	{
		timeChangState = 0.1f;
		switch (type)
		{
			case 0:
				MessageBoxOkObj.SetActive(true);
				MessageBox msgOk = MessageBoxOkObj.GetComponent<MessageBox>();
				msgOk.ShowMessage(message, alignment);
				break;
			case 1:
				MessageBoxYesNoObj.SetActive(true);
				MessageBox msgYes = MessageBoxYesNoObj.GetComponent<MessageBox>();
				msgYes.ShowMessage(message, alignment);
				break;
			case 2:
				MessageBoxMss.SetActive(true);
				MessageBox msgMss = MessageBoxMss.GetComponent<MessageBox>();
				msgMss.ShowMessage(message, alignment);
				break;
			case 3:
				MessageBoxYesNoLater.SetActive(true);
				MessageBox msgLater = MessageBoxYesNoLater.GetComponent<MessageBox>();
				msgLater.ShowMessage(message, alignment);
				break;
		}
		isMessageBoxShow = true;
		QuestionId = command;
	}
	
	public void ShowMessageShowInfo(string message, string title)
	{
		MessageBoxShowInfo.SetActive(true);
		MessageShowInfo showInfo = MessageBoxShowInfo.GetComponent<MessageShowInfo>();
		showInfo.ShowMessage(message, title);
		isMessageBoxShow = true;
	}
	
	public void SetButtonID(int ok_btn_id, int yes_btn_id, int no_btn_id, int show_ok_btn, int later_btn_id)
	{
		MessageBoxOk messBoxOk = MessageBoxOkObj.GetComponent<MessageBoxOk>();
		messBoxOk.SetButtonId(ok_btn_id);
		MessageYesNo messYesNo = MessageBoxYesNoObj.GetComponent<MessageYesNo>();
		messYesNo.SetButtonId(yes_btn_id, no_btn_id);
		MessageShowInfo messShow = MessageBoxShowInfo.GetComponent<MessageShowInfo>();
		messShow.SetButtonId(show_ok_btn);
		this.MessageBoxYesNoLater.GetComponent<MessageBoxYesNoLater>().SetButtonId(yes_btn_id, no_btn_id, later_btn_id);
	}
	
	public void SetButtonIGMID(int ok_btn_id, int yes_btn_id, int no_btn_id, int later_btn_id)
	{
		MessageBoxOk messBoxOk = MessageBoxOkObj.GetComponent<MessageBoxOk>();
		messBoxOk.SetButtonIGMId(ok_btn_id);
		MessageYesNo messYesNo = MessageBoxYesNoObj.GetComponent<MessageYesNo>();
		messYesNo.SetButtonIGMId(yes_btn_id, no_btn_id);
		this.MessageBoxYesNoLater.GetComponent<MessageBoxYesNoLater>().SetButtonIGMId(yes_btn_id, no_btn_id, later_btn_id);
	}
	
	public void CloseMessage(int type)
	{
		switch (type)
		{
		case 0:
			StartCoroutine(CloseMssgWithTimeDelay(MessageBoxOkObj, false, timeChangState));
			break;
		case 1:
			StartCoroutine(CloseMssgWithTimeDelay(MessageBoxYesNoObj, false, timeChangState));
			break;
		case 3:
			StartCoroutine(CloseMssgWithTimeDelay(MessageBoxYesNoLater, false, timeChangState));
			break;
		}
		
		isMessageBoxShow = false;
	}
	
	public void CloseMessageShowInfo()
	{
		StartCoroutine(CloseMssgWithTimeDelay(MessageBoxShowInfo, false, timeChangState));
		isMessageBoxShow = false;
	}
	
	public void CloseAllMessage()
	{
		StartCoroutine(CloseAllMssgWithTimeDelay(timeChangState));		
	}
	
	private IEnumerator CloseMssgWithTimeDelay(GameObject obj, bool active, float _timer)
	{
		float timeunscale = Time.unscaledTime;
		while (Time.unscaledTime < timeunscale + _timer)
		{
			yield return null;
		}
		obj.SetActive(active);
	}
	
	private IEnumerator CloseAllMssgWithTimeDelay(float _timer)
	{
		float timeunscale = Time.unscaledTime;
		while (Time.unscaledTime < timeunscale + _timer)
		{
			yield return null;
		}
		MessageBoxOkObj.SetActive(false);
		MessageBoxYesNoObj.SetActive(false);
		if(MessageBoxShowInfo != null)
		{
			MessageBoxShowInfo.SetActive(false);
		}
		MessageBoxYesNoLater.SetActive(false);
		isMessageBoxShow = false;
	}
	#endregion
}

public class MessageBoxOk : MessageBox 
{
	public GameObject btn_ok;
	
	public void SetButtonId(int ok_btn_id)
	{
		MenuButtonID resumeID =  btn_ok.GetComponent<MenuButtonID>();
		resumeID.ButtonId = ok_btn_id;
	}
	
	public void SetButtonIGMId(int ok_btn_id)
	{
		IGMButtonID resumeID =  btn_ok.GetComponent<IGMButtonID>();
		resumeID.ButtonId = ok_btn_id;
	}
}

public class MessageBoxYesNoLater : MessageBox 
{
	public GameObject btn_yes;
	public GameObject btn_no;
	public GameObject btn_later;
	
	public void SetButtonId(int yes_btn_id, int no_btn_id, int later_btn_id)
	{
		MenuButtonID yesID =  btn_yes.GetComponent<MenuButtonID>();
		yesID.ButtonId = yes_btn_id;
		MenuButtonID noID =  btn_no.GetComponent<MenuButtonID>();
		noID.ButtonId = no_btn_id;
		btn_later.GetComponent<MenuButtonID>().ButtonId = later_btn_id;
	}
	
	public void SetButtonIGMId(int yes_btn_id, int no_btn_id, int later_btn_id)
	{
		IGMButtonID yesID =  btn_yes.GetComponent<IGMButtonID>();
		yesID.ButtonId = yes_btn_id;
		IGMButtonID noID =  btn_no.GetComponent<IGMButtonID>();
		noID.ButtonId = no_btn_id;
		btn_later.GetComponent<IGMButtonID>().ButtonId = later_btn_id;
	}
}

public class MessageShowInfo : MonoBehaviour
{
	public GameObject btn_yes;
	public UILabel txt_Title;
	public UILabel txt_message;
	
	public void SetButtonId(int yes_btn_id)
	{
		MenuButtonID yesID =  btn_yes.GetComponent<MenuButtonID>();
		yesID.ButtonId = yes_btn_id;
	}
	
	public virtual void ShowMessage(string message, string title)
	{
		UILabel txtMess = txt_message.GetComponent<UILabel>();
		txtMess.text = message;
		UILabel txtTi = txt_Title.GetComponent<UILabel>();
		txtTi.text = title;
	}
}

public class MessageBoxMss : MessageBox
{
}

public class MessageYesNo : MessageBox 
{
	public GameObject btn_yes;
	public GameObject btn_no;

	public void SetButtonId(int yes_btn_id, int no_btn_id)
	{
		MenuButtonID yesID =  btn_yes.GetComponent<MenuButtonID>();
		yesID.ButtonId = yes_btn_id;
		MenuButtonID noID =  btn_no.GetComponent<MenuButtonID>();
		noID.ButtonId = no_btn_id;
	}
	
	public void SetButtonIGMId(int yes_btn_id, int no_btn_id)
	{
		IGMButtonID yesID =  btn_yes.GetComponent<IGMButtonID>();
		yesID.ButtonId = yes_btn_id;
		IGMButtonID noID =  btn_no.GetComponent<IGMButtonID>();
		noID.ButtonId = no_btn_id;
	}
}

public class TextPopup : MessageBox 
{
	public UISprite BG;
	public const int MIN_WIDTH = 500;
	public const int MIN_HEIGHT = 60;
	
	public override void ShowMessage(string message, NGUIText.Alignment alignment = NGUIText.Alignment.Center)
	{
		base.ShowMessage(message, alignment);
		BG.width = txt_message.width + 20;
		BG.height = txt_message.height + 10;
		
		if(BG.width < MIN_WIDTH)
			BG.width = MIN_WIDTH;
		
		if(BG.height < MIN_HEIGHT)
			BG.height = MIN_HEIGHT;
	}
	
	void OnEnable()
	{
		BG.alpha = 0.0f;
		BG.Invalidate(true);
	}
}
