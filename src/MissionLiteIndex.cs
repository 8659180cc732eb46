/*
 * Shows a single mission row instead of a list. UpdateInfo creates the row on first use and
 * refreshes it for the given mission index. DropItem spawns the reward drops and hooks OnFinished
 * to the row's TweenPosition, which MoveOut starts. OnFinished destroys the row and reports to
 * MenuMng. Its static flags are separate from those of the list version.
 */
using UnityEngine;

public class MissionLiteIndex : MonoBehaviour {
	public GameObject MissionContainer;
	private GameObject Missions;

	public GameObject DropTarget_Star;
	public GameObject DropTarget_Diamond;
	public GameObject DropTarget_Staminar;
	public GameObject DropTarget_Exp;
	public GameObject DropTarget_Item;
	public GameObject DropStarTemplate;
	public GameObject DropDiamondTemplate;
	public GameObject DropStaminarTemplate;
	public GameObject DropExpTemplate;
	public GameObject DropItemTemplate;

	[HideInInspector]
	public static bool ItemIsDropping = false;

	public static int CurrentMissionID = 0;
	public static int CurrentMissionDifficulty = 0;

	public static bool Notify = false;

	void Update()
	{
		UIGrid grid = MissionContainer.GetComponent<UIGrid>();
		grid.Reposition();
	}

	public void UpdateInfo(int missionindex)
	{
		// An index past the end of the missions array leaves the current row unchanged.
		if (missionindex >= GameInstance.mainPlayerInfo.mission.missions.Length) //Not have this mission
				return;

		// One row is created and then reused for whichever mission is shown. Once Unity destroys
		// it in OnFinished, the field compares equal to null, so the next call creates a fresh
		// row.
		if (Missions == null)
		{
			GameObject prefab = Resources.Load<GameObject>("Menu/Mission/Mission");
			Missions = Instantiate(prefab) as GameObject;
			Missions.transform.parent = MissionContainer.transform;
			Missions.transform.localScale = MissionContainer.transform.localScale;
		}
			
		GameInstance.mainPlayerInfo.mission.missions[missionindex].UpdateInfo(Missions);
		// Ids are offset by missionindex, so showing mission 1 gives MISSION_GO_1 + 1 and the
		// matching Hint, Done and Skip ids.
		setMenuButtonId(Missions.transform.FindChild("Buttons/Go").gameObject, MenuDef.BUTTONID.MISSION_GO_1 + missionindex);
		setMenuButtonId(Missions.transform.FindChild("Buttons/Hint").gameObject, MenuDef.BUTTONID.MISSION_HINT_1 + missionindex);
		setMenuButtonId(Missions.transform.FindChild("Buttons/Done").gameObject, MenuDef.BUTTONID.MISSION_DONE_1 + missionindex);
		setMenuButtonId(Missions.transform.FindChild("Buttons/Skip").gameObject, MenuDef.BUTTONID.MISSION_SKIP_1 + missionindex);
	}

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

	public GameObject GetMissionObj()
	{
		return Missions;
	}
		
	/// <summary>
	/// The mission is found in player data by id and difficulty, but the drops always start from
	/// the single row's reward anchors.
	/// </summary>
	public void DropItem(int missionID, int missionDifficulty)
	{
		for(int i = 0; i < GameInstance.mainPlayerInfo.mission.missions.Length; i ++)
		{
			MissionObj mission = GameInstance.mainPlayerInfo.mission.missions[i];
			if(mission.getId()==missionID&&mission.getDifficulty()==missionDifficulty)
			{
				ItemIsDropping = true;
				CurrentMissionID = mission.getId();
				CurrentMissionDifficulty = mission.getDifficulty();

				//Drop Diamond
				GiftRewardsElem rewardDiamond = new GiftRewardsElem((int)ItemTypeDef.MAT_ID.MAT_DIAMON, mission.getRewards()[1], null);
				GameObject diamondDrop = NGUITools.AddChild(MenuMng.Instance.DropItem, DropDiamondTemplate);
				diamondDrop.transform.position = Missions.transform.FindChild("Rewards/Reward1").position;
				InboxDropItem diamonDrop = diamondDrop.GetComponent<InboxDropItem>();
				diamonDrop.SetTarget(DropTarget_Diamond.transform.position);
				diamonDrop.SetData(rewardDiamond);

				//Drop Exp
				GiftRewardsElem rewardExp = new GiftRewardsElem((int)ItemTypeDef.MAT_ID.MAT_EXP, mission.getRewards()[0], null);
				GameObject expDrop = NGUITools.AddChild(MenuMng.Instance.DropItem, DropExpTemplate);
				expDrop.transform.position = Missions.transform.FindChild("Rewards/Reward2").position;
				InboxDropItem expdrop = expDrop.GetComponent<InboxDropItem>();
				expdrop.SetTarget(DropTarget_Exp.transform.position);
				expdrop.SetData(rewardExp);

				//Drop Star
				GiftRewardsElem rewardStar = new GiftRewardsElem((int)ItemTypeDef.MAT_ID.MAT_STAR, mission.getRewards()[2], null);
				GameObject starDrop = NGUITools.AddChild(MenuMng.Instance.DropItem, DropStarTemplate);
				starDrop.transform.position = Missions.transform.FindChild("Rewards/Reward3").position;
				InboxDropItem stardrop = starDrop.GetComponent<InboxDropItem>();
				stardrop.SetTarget(DropTarget_Star.transform.position);
				stardrop.SetData(rewardStar);

				// OnFinished runs only when the move-out tween finishes, so the row is destroyed
				// after it has slid away.
				TweenPosition tweenpos = Missions.GetComponent<TweenPosition>();
				if(tweenpos!=null){
					tweenpos.AddOnFinished(OnFinished);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Moves the row to local x 4000 only when its hidden labels match the given mission. Otherwise
	/// nothing happens.
	/// </summary>
	public void MoveOut(int missionID, int missionDifficulty)
	{
		UILabel tempID = Missions.transform.FindChild("Temp_MID").GetComponent<UILabel> ();
		UILabel tempDifficulty = Missions.transform.FindChild("Temp_MDifficulty").GetComponent<UILabel> ();
		if(int.Parse(tempID.text) == missionID && int.Parse(tempDifficulty.text) == missionDifficulty)
		{
			//Move Out
			TweenPosition tweenpos = Missions.GetComponent<TweenPosition>();
			
			if(tweenpos!=null){
				tweenpos.from = Missions.transform.localPosition;
				tweenpos.to = new Vector3(4000, tweenpos.from.y, tweenpos.from.z);
				tweenpos.enabled = true;
			}
		
		}
	}

	/// <summary>
	/// Destroys the row only if it still shows the recorded mission, but always calls
	/// CompleteMissionLiteResponse.
	/// </summary>
	public void OnFinished()
	{
		UILabel tempID = Missions.transform.FindChild("Temp_MID").GetComponent<UILabel> ();
		UILabel tempDifficulty = Missions.transform.FindChild("Temp_MDifficulty").GetComponent<UILabel> ();

		if(int.Parse(tempID.text) == CurrentMissionID && int.Parse(tempDifficulty.text) == CurrentMissionDifficulty)
		{
			Destroy(Missions);
		}

		MenuMng.Instance.CompleteMissionLiteResponse ();
	}
}
