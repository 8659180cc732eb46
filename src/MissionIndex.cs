/*
 * Builds and drives the mission list, with one prefab row per mission in the player's mission
 * data, parented under a UIGrid that is repositioned every frame. UpdateInfo creates or refreshes
 * the rows and sets their button ids. Completing a mission runs in a fixed order. DropItem records
 * the mission in the static fields and spawns its reward drops, then hooks OnFinished to the row's
 * TweenPosition. MoveOut starts that tween, and OnFinished removes the row and reports to MenuMng.
 * Rows are matched by the numbers stored in their hidden Temp_MID and Temp_MDifficulty labels.
 */
using UnityEngine;

public class MissionIndex : MonoBehaviour {
	public GameObject MissionContainer;
	private GameObject [] Missions;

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

	/// <summary>
	/// Static, so it is shared by every instance. DropItem sets it and UpdateInfo clears it.
	/// </summary>
	[HideInInspector]
	public static bool ItemIsDropping = false;

	/// <summary>
	/// These record the mission whose rewards are dropping, so OnFinished can find its row after
	/// the tween ends.
	/// </summary>
	public static int CurrentMissionID = 0;
	public static int CurrentMissionDifficulty = 0;

	public static bool Notify = false;

	/// <summary>
	/// Repositioning every frame lets the grid close the gap left when OnFinished removes a row.
	/// </summary>
	void Update()
	{
		UIGrid grid = MissionContainer.GetComponent<UIGrid>();
		grid.Reposition();
	}

	void OnEnable()
	{
		UpdateInfo();
	}
	
	public void UpdateInfo()
	{
		GameObject prefab = Resources.Load<GameObject>("Menu/Mission/Mission");

		// The array is sized once, from the mission count at the first call, and later calls keep
		// that length.
		if (Missions == null)
		{
			Missions = new GameObject[GameInstance.mainPlayerInfo.mission.missions.Length]; //Allocate memory
		}

		for (int i = 0; i < Missions.Length; i++)
		{
			// Only empty slots get a new prefab instance, such as the trailing slot that
			// OnFinished nulls. Existing rows are refreshed in place.
			if (Missions[i] == null)
			{
				Missions[i] = Instantiate(prefab) as GameObject;
				Missions[i].transform.parent = MissionContainer.transform;
				Missions[i].transform.localScale = MissionContainer.transform.localScale;
			}
			
			GameInstance.mainPlayerInfo.mission.missions[i].UpdateInfo(Missions[i]);
			// Button ids are offset by the row index. Row 2 gets MISSION_GO_1 + 2, and Hint, Done
			// and Skip follow the same pattern.
			setMenuButtonId(Missions[i].transform.FindChild("Buttons/Go").gameObject, MenuDef.BUTTONID.MISSION_GO_1 + i);
			setMenuButtonId(Missions[i].transform.FindChild("Buttons/Hint").gameObject, MenuDef.BUTTONID.MISSION_HINT_1 + i);
			setMenuButtonId(Missions[i].transform.FindChild("Buttons/Done").gameObject, MenuDef.BUTTONID.MISSION_DONE_1 + i);
			setMenuButtonId(Missions[i].transform.FindChild("Buttons/Skip").gameObject, MenuDef.BUTTONID.MISSION_SKIP_1 + i);
		}

		DepthManager.setDepth(gameObject, 200, false);

		// These are reset here, so each refresh, including OnEnable, clears any pending drop
		// state.
		ItemIsDropping = false;
		Notify = false;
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

	public GameObject GetMissionObj(int index)
	{
		return Missions[index];
	}

	/// <summary>
	/// Finds a row by parsing its hidden labels as integers, and returns null when no row matches.
	/// int.Parse throws if a label is not numeric.
	/// </summary>
	public GameObject GetMissionObj(int missionID, int missionDifficulty)
	{
		for (int i = 0; i < Missions.Length; i++)
		{
			UILabel tempID = Missions[i].transform.FindChild("Temp_MID").GetComponent<UILabel> ();
			UILabel tempDifficulty = Missions[i].transform.FindChild("Temp_MDifficulty").GetComponent<UILabel> ();
			if(int.Parse(tempID.text)==missionID&&int.Parse(tempDifficulty.text)==missionDifficulty) return Missions[i];
		}
		return null;
	}


	/// <summary>
	/// The mission is looked up in player data by id and difficulty, and its array index i is
	/// reused as the row index. The rows must therefore stay in the same order as the missions
	/// array.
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
				// Reward 1 goes out as diamonds from Reward1, reward 0 as exp from Reward2, and
				// reward 2 as stars from Reward3. Each drop is a child of
				// MenuMng.Instance.DropItem and flies to its matching target.
				GameObject diamondDrop = NGUITools.AddChild(MenuMng.Instance.DropItem, DropDiamondTemplate);
				diamondDrop.transform.position = Missions[i].transform.FindChild("Rewards/Reward1").position;
				InboxDropItem diamonDrop = diamondDrop.GetComponent<InboxDropItem>();
				diamonDrop.SetTarget(DropTarget_Diamond.transform.position);
				diamonDrop.SetData(rewardDiamond);

				//Drop Exp
				GiftRewardsElem rewardExp = new GiftRewardsElem((int)ItemTypeDef.MAT_ID.MAT_EXP, mission.getRewards()[0], null);
				GameObject expDrop = NGUITools.AddChild(MenuMng.Instance.DropItem, DropExpTemplate);
				expDrop.transform.position = Missions[i].transform.FindChild("Rewards/Reward2").position;
				InboxDropItem expdrop = expDrop.GetComponent<InboxDropItem>();
				expdrop.SetTarget(DropTarget_Exp.transform.position);
				expdrop.SetData(rewardExp);

				//Drop Star
				GiftRewardsElem rewardStar = new GiftRewardsElem((int)ItemTypeDef.MAT_ID.MAT_STAR, mission.getRewards()[2], null);
				GameObject starDrop = NGUITools.AddChild(MenuMng.Instance.DropItem, DropStarTemplate);
				starDrop.transform.position = Missions[i].transform.FindChild("Rewards/Reward3").position;
				InboxDropItem stardrop = starDrop.GetComponent<InboxDropItem>();
				stardrop.SetTarget(DropTarget_Star.transform.position);
				stardrop.SetData(rewardStar);

				// OnFinished is hooked to the tween rather than called here, so the row is removed
				// only after the move started by MoveOut completes.
				TweenPosition tweenpos = Missions[i].GetComponent<TweenPosition>();
				if(tweenpos!=null){
					tweenpos.AddOnFinished(OnFinished);
				}

				break;
			}
		}
	}

	/// <summary>
	/// Slides the first matching row to local x 4000 and keeps its y and z.
	/// </summary>
	public void MoveOut(int missionID, int missionDifficulty)
	{
		for (int i = 0; i < Missions.Length; i++)
		{
			UILabel tempID = Missions[i].transform.FindChild("Temp_MID").GetComponent<UILabel> ();
			UILabel tempDifficulty = Missions[i].transform.FindChild("Temp_MDifficulty").GetComponent<UILabel> ();
			if(int.Parse(tempID.text) == missionID && int.Parse(tempDifficulty.text) == missionDifficulty)
			{
				//Move Out
				TweenPosition tweenpos = Missions[i].GetComponent<TweenPosition>();
				if(tweenpos!=null){
					tweenpos.from = Missions[i].transform.localPosition;
					tweenpos.to = new Vector3(4000, tweenpos.from.y, tweenpos.from.z);
					tweenpos.enabled = true;
				}
				break;
			}
		}
	}

	/// <summary>
	/// Destroys the row that matches the recorded mission and shifts later rows left. For example,
	/// [a, b, c] with a match on a becomes [b, c, null]. MenuMng is notified even when nothing
	/// matched.
	/// </summary>
	public void OnFinished()
	{
		for (int i = 0; i < Missions.Length; i++)
		{
			UILabel tempID = Missions[i].transform.FindChild("Temp_MID").GetComponent<UILabel> ();
			UILabel tempDifficulty = Missions[i].transform.FindChild("Temp_MDifficulty").GetComponent<UILabel> ();

			if(int.Parse(tempID.text) == CurrentMissionID && int.Parse(tempDifficulty.text) == CurrentMissionDifficulty)
			{
				Destroy(Missions[i].gameObject);
				for(int j = i; j < Missions.Length - 1; j++)
				{
					Missions[j] = Missions[j+1];
				}
				Missions[Missions.Length - 1] = null;
				break;
			}
		}

		MenuMng.Instance.CompleteMissionResponse ();
	}
}
