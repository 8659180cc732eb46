/*
 * Drives the world map screen from inspector-assigned transforms: main maps and their roads, sub
 * maps and their roads, mission icons, and menu buttons. MapId, RoadId, subMapId and subRoadId are
 * parallel arrays indexed together, and sub map index k stands for map id (k+1)*100. Init must run
 * first; it caches the scroll view, disables every map collider and hides the scroll and buttons.
 * SetUpButtonID then tags each button, and the Unlock/Lock methods reveal maps one at a time.
 * MapVerticalScroll is static, so a scroll position saved by one instance can be restored by the
 * next.
 */
using UnityEngine;
public class WorldMapIndex : MonoBehaviour {
	const int MaxMapId = 8;

	public Transform[] MapId;
	public Transform[] RoadId;

	public Transform[] subMapId;
	public Transform[] subRoadId;

	public Transform[] MissionIcon;
	public Transform[] MissionIcon_Sub;
	public MapMissionStatusDisplay[] MapMissionStatus;

	public GameObject Scrool;

	public Transform Scrool_Show;

	public Transform Scrool_Achieve;

	public Transform Scrool_Rank;

	public Transform Scrool_Library;
	public Transform Scrool_Challenge;

	public Transform Scrool_Shop;

	public Transform Scrool_Inventory;
	public Transform btnBack;
	public Transform btnSetting;

	public GameObject ScroolLeft;

	public Transform btnEmail;
	public Transform btnQuest;
	public Transform btnEvent;
	public Transform btn7Day;
	public GameObject MapBg;
	public GameObject MenuButton;

	private UIScrollView MapBg_Scroll;
	/// <summary>
	/// Shared by every instance and starts at 1.0 until SaveMapBGPos stores a value.
	/// </summary>
	public static float MapVerticalScroll = 1.0f;

	public void SaveMapBGPos(){
		MapVerticalScroll = MapBg_Scroll.verticalScrollBar.value;
	}

	public void SetMapBGPos(){
		MapBg_Scroll.verticalScrollBar.value = MapVerticalScroll;
	}

	public void Init(){
		// MapBg_Scroll is set only here, so SaveMapBGPos, SetMapBGPos, SetTouchOnMap and StrollMap
		// need Init to have run first.
		MapBg_Scroll = MapBg.GetComponent<UIScrollView>();

		// Maps start untappable. Colliders come back per map through UnlockMapID, UnlockSubMapID
		// and LockMapId, or all at once through SetTouchOnMap(true).
		LockAllMap(false);
		LockAllSubMap(false);

		HideMulObj(false,Scrool.gameObject,btnBack.gameObject,btnSetting.gameObject,
			btnEmail.gameObject,btnQuest.gameObject, btnEvent.gameObject, btn7Day.gameObject);
		// Resetting to NON_STATE makes the next Update that sees a different MenuMng state apply
		// the sorting order again.
		state = MenuDef.MENUSTATE.NON_STATE;
	}
	/// <summary>
	/// The last menu state Update acted on, so sorting order is only recomputed when the state
	/// changes.
	/// </summary>
	MenuDef.MENUSTATE state;
	private void Update(){
		if(MenuMng.Instance!=null&&MenuMng.Instance.getState() != state)
		{
			// Sorting order 1 is used only on MAP_INDEX while the tutorial is inactive. Every
			// other case, including the tutorial running on the map, gets 0.
			if(MenuMng.Instance.getState()==MenuDef.MENUSTATE.MAP_INDEX&&GameInstance.mainPlayerInfo.tutorial.IsInactive())
			{
				SetSortingOrder(1);
			}else
			{
				SetSortingOrder(0);
			}
			state = MenuMng.Instance.getState();
		}
	}
	public void SetUpButtonID()
	{
		setMenuButtonId(Scrool_Show,MenuDef.BUTTONID.STROLL_SHOW);
		setMenuButtonId(Scrool_Inventory,MenuDef.BUTTONID.STROLL_INVENTORY);
		setMenuButtonId(Scrool_Shop,MenuDef.BUTTONID.STROLL_SHOP);
		setMenuButtonId(Scrool_Challenge,MenuDef.BUTTONID.STROLL_CHALLENGE);
		setMenuButtonId(Scrool_Library,MenuDef.BUTTONID.STROLL_LIBRARY);
		setMenuButtonId(Scrool_Rank,MenuDef.BUTTONID.STROLL_RANK);
		setMenuButtonId(Scrool_Achieve,MenuDef.BUTTONID.STROLL_ACHIEVE);

		setMenuButtonId(btnBack,MenuDef.BUTTONID.BACK);
		setMenuButtonId(btnSetting,MenuDef.BUTTONID.SETTING);

		setMenuButtonId(btnEmail,MenuDef.BUTTONID.EMAIL);
		setMenuButtonId(btnQuest,MenuDef.BUTTONID.QUEST);
		setMenuButtonId(btnEvent,MenuDef.BUTTONID.EVENT);
		setMenuButtonId(btn7Day,MenuDef.BUTTONID.GIFT7DAY);
		// Map buttons are tagged last, through the same routine that ShowMissionShortCut uses to
		// restore them.
		SetUpMapID();
	}

	public void CheckShowButtonWorldMap(){
		// The event button shows only when a daily reward element exists, and the 7-day button
		// only when currentGift7Day is 0 or more.
		btnEvent.gameObject.SetActive(GameInstance.dailyGift.gifts.getRewardElem()!=null);
		btn7Day.gameObject.SetActive(GameInstance.mainPlayerInfo.currentGift7Day >=0);
	}

	public void SetUpMapID()
	{
		for(int i=0;i<MapId.Length;i++)
		{
			// Button ids follow array order. MapId[2] gets MAP1+2 and subMapId[2] gets MAP100+2,
			// so the enum values after MAP1 and MAP100 must stay consecutive.
			setMenuButtonId(MapId[i],(MenuDef.BUTTONID)((int)(MenuDef.BUTTONID.MAP1)+i));
		}
		for(int i=0;i<subMapId.Length;i++)
		{
			setMenuButtonId(subMapId[i],(MenuDef.BUTTONID)((int)(MenuDef.BUTTONID.MAP100)+i));
		}
	}
	/// <summary>
	/// Expects a MenuButtonID component on obj and throws if there is none.
	/// </summary>
	private void setMenuButtonId(Transform obj,MenuDef.BUTTONID id)
	{
		int buttonId = (int)id;
		MenuButtonID menuButton = obj.GetComponent<MenuButtonID>();
		menuButton.setButtonId(buttonId);
	}

	/// <summary>
	/// value is the wanted active state, so true shows obj. SetActive is called only when the state
	/// would change, and null is ignored.
	/// </summary>
	public void HideObj(bool value,GameObject obj)
	{
		if(obj != null && value != obj.activeSelf)
		{
			obj.SetActive(value);
		}
	}

	private void HideMulObj(bool value,params GameObject[] obj)
	{
		for(int i=0;i<obj.Length;i++)
		{
			if(obj[i]!=null&&obj[i].activeSelf != value){
				obj[i].SetActive(value);
			}
		}
	}

	private void UpdateMapBgPos() {
		if(MapBg_Scroll.verticalScrollBar.value <= 0.0f) {
			MapBg_Scroll.verticalScrollBar.value = 0.001f;
		}
		if(MapBg_Scroll.verticalScrollBar.value >= 1.0f) {
			MapBg_Scroll.verticalScrollBar.value = 0.999f;
		}
	}

	public void UnlockMapID(int mId,bool active,bool isFirst)
	{
		// Ids past the end of MapId are ignored, while RoadId, subMapId and subRoadId are indexed
		// with the same mId.
		if(mId>=MapId.Length)
			return;
		TweenColor mapTween1 = MapId[mId].GetComponent<TweenColor>();
		PixmaRenderer pmr = MapId[mId].GetComponent<PixmaRenderer>();
		if(MapId[mId].gameObject.activeSelf != active)
		{
			if(isFirst)
			{
			}
			MapId[mId].gameObject.SetActive(active);
		}
		BoxCollider boxcol = MapId[mId].transform.GetComponent<BoxCollider>();
		// The collider is enabled whatever active is, and the renderer and the Boss sprite are
		// reset to opaque white.
		boxcol.enabled = true;
		if(pmr)
		{
			pmr.SetColor(new Color(1f,1f,1f,1f));
		}
		Transform obj = MapId[mId].FindChild("Boss");
		if(obj)
		{
			obj.GetComponent<UISprite>().color = new Color(1f,1f,1f,1f);
		}
		RoadMotion rMotion = RoadId[mId].GetComponent<RoadMotion>();
		// On a first unlock with a RoadMotion, the map, its sub map and the sub road are handed to
		// RoadMotion. The sub map is passed only when AVAILABLE_SUBMAPS holds (mId+1)*100, e.g.
		// mId 1 checks key 200. Otherwise every road child is shown at once.
		if(rMotion && isFirst)
		{
			rMotion.setIsFirst(true, MapId[mId], MenuMng.Instance.AVAILABLE_SUBMAPS.ContainsKey((mId+1)*100) ? subMapId[mId] : null, subRoadId[mId]);
		}else{
			for(int i=0;i<RoadId[mId].childCount;i++)
			{
				RoadId[mId].GetChild(i).gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Same steps as UnlockMapID but for subMapId and subRoadId, with no bounds check. On a first
	/// unlock with a RoadMotion, the road children are left as they are.
	/// </summary>
	public void UnlockSubMapID(int mId,bool active,bool isFirst)
	{
		Utils.Log("UnlockSubMapID: " + mId);
		TweenColor mapTween1 = subMapId[mId].GetComponent<TweenColor>();
		PixmaRenderer pmr = subMapId[mId].GetComponent<PixmaRenderer>();
		if(subMapId[mId].gameObject.activeSelf != active)
		{
			if(isFirst)
			{
			}
			subMapId[mId].gameObject.SetActive(active);
		}
		BoxCollider boxcol = subMapId[mId].transform.GetComponent<BoxCollider>();
		boxcol.enabled = true;
		if(pmr)
		{
			pmr.SetColor(new Color(1f,1f,1f,1f));
		}
		Transform obj = subMapId[mId].FindChild("Boss");
		if(obj)
		{
			obj.GetComponent<UISprite>().color = new Color(1f,1f,1f,1f);
		}
		RoadMotion rMotion = subRoadId[mId].GetComponent<RoadMotion>();
		if(rMotion && isFirst)
		{
		}else{
			for(int i=0;i<subRoadId[mId].childCount;i++)
			{
				subRoadId[mId].GetChild(i).gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Sets the map's active state and enables its collider, but unlike UnlockMapID it leaves
	/// colors and roads untouched.
	/// </summary>
	public void LockMapId(int mId,bool active,bool isFirst)
	{
		if(mId>=MapId.Length)
			return;
		if(MapId[mId].gameObject.activeSelf != active)
		{
			if(isFirst)
			{
			}
			MapId[mId].gameObject.SetActive(active);
		}
		BoxCollider boxcol = MapId[mId].GetComponent<BoxCollider>();
		boxcol.enabled = true;
	}

	/// <summary>
	/// value is the collider enabled state, so false makes every main map untappable. Null entries
	/// are logged rather than skipped silently.
	/// </summary>
	private void LockAllMap(bool value)
	{
		for(int i=0;i<MapId.Length;i++)
		{
			if(MapId[i] != null){
				BoxCollider obj = MapId[i].GetComponent<BoxCollider>();
				obj.enabled = value;
			}else{
				Utils.Log("<color=red>Error missing mapid: </color>"+MapId[i]);
			}
		}
	}

	private void LockAllSubMap(bool value)
	{
		for(int i=0;i<subMapId.Length;i++)
		{
			if(subMapId[i] != null){
				BoxCollider obj = subMapId[i].GetComponent<BoxCollider>();
				obj.enabled = value;
			}else{
				Utils.Log("<color=red>Error missing mapid: </color>"+subMapId[i]);
			}
		}
	}
	
	/// <summary>
	/// Scrolling and tapping on every main and sub map are switched together.
	/// </summary>
	public void SetTouchOnMap(bool value)
	{
		if(MapBg_Scroll.enabled != value){
			MapBg_Scroll.enabled = value;
		}
		LockAllMap(value);
		LockAllSubMap(value);
	}

	public void LockAllEff()
	{
		for(int i=0;i<MapId.Length;i++)
		{
			if(MapId[i] != null){
				Transform Eff = MapId[i].transform.FindChild("EF_TouchMap");
				if(Eff && Eff.gameObject.activeSelf)
				{
					Eff.gameObject.SetActive(false);
				}
			}else{
				Utils.Log("<color=red>Error missing mapid: </color>"+MapId[i]);
			}
		}
	}

	/// <summary>
	/// mapId here is a zero-based MapId index. That map's EF_TouchMap effect is shown and all
	/// others are hidden.
	/// </summary>
	public void UnlockMapEff(int mapId)
	{
		for(int i=0;i<MapId.Length;i++)
		{
			if(mapId == i)
			{
				if(MapId[i] != null){
					Transform Eff = MapId[i].transform.FindChild("EF_TouchMap");
					if(Eff && !Eff.gameObject.activeSelf)
					{
						Eff.gameObject.SetActive(true);
					}
				}
			}else{
				Transform Eff = MapId[i].transform.FindChild("EF_TouchMap");
				if(Eff && Eff.gameObject.activeSelf)
				{
					Eff.gameObject.SetActive(false);
				}
			}
		}
	}

	public void UnlockMapAnim(int mapId)
	{
		// Here ids under 100 are one-based main map numbers, so mapId 3 selects MapId[2]. Larger
		// ids are sub maps, so 300 selects subMapId[2].
		if(mapId < 100) {
			int mapSelect = mapId-1;
			for(int i=0;i<MapId.Length;i++)
			{
				if(mapSelect == i)
				{
					if(MapId[i] != null){
						PixmaRenderer pmr = MapId[i].GetComponent<PixmaRenderer>();
						if(pmr){
							// The selected map's renderer gets name "1" with looping and its
							// Target/Boss turned on. All others get "0" without looping.
							pmr.name = "1";
							pmr.loop = true;
							pmr.Refresh();
						}
						ActiveTarget(MapId[i],true);
					}
				}else{
					if(MapId[i] != null){
						PixmaRenderer pmr = MapId[i].GetComponent<PixmaRenderer>();
						if(pmr){
							pmr.name = "0";
							pmr.loop = false;
							pmr.Refresh();
						}
						ActiveTarget(MapId[i],false);
					}
				}
			}
			// Selecting a main map resets every sub map, and the branch below does the reverse.
			for(int i=0;i<subMapId.Length;i++)
			{
				if(subMapId[i] != null){
					PixmaRenderer pmr = subMapId[i].GetComponent<PixmaRenderer>();
					if(pmr){
						pmr.name = "0";
						pmr.loop = false;
						pmr.Refresh();
					}
					ActiveTarget(subMapId[i],false);
				}
			}
		}else{
			int mapSelect = (mapId/100)-1;
			for(int i=0;i<subMapId.Length;i++)
			{
				if(mapSelect == i)
				{
					if(subMapId[i] != null){
						PixmaRenderer pmr = subMapId[i].GetComponent<PixmaRenderer>();
						if(pmr){
							pmr.name = "1";
							pmr.loop = true;
							pmr.Refresh();
						}
						ActiveTarget(subMapId[i],true);
					}
				}else{
					if(subMapId[i] != null){
						PixmaRenderer pmr = subMapId[i].GetComponent<PixmaRenderer>();
						if(pmr){
							pmr.name = "0";
							pmr.loop = false;
							pmr.Refresh();
						}
						ActiveTarget(subMapId[i],false);
					}
				}
			}
			for(int i=0;i<MapId.Length;i++)
			{
				if(MapId[i] != null){
					PixmaRenderer pmr = MapId[i].GetComponent<PixmaRenderer>();
					if(pmr){
						pmr.name = "0";
						pmr.loop = false;
						pmr.Refresh();
					}
					ActiveTarget(MapId[i],false);
				}
			}
		}
	}
	/// <summary>
	/// Applies to every main and sub map renderer and refreshes each so the new order takes effect.
	/// </summary>
	public void SetSortingOrder(int value)
	{
		for(int i=0;i<MapId.Length;i++)
		{
			var pixmaRender = MapId[i].GetComponent<PixmaRenderer>();
			if(pixmaRender != null)
			{
				pixmaRender.SortingOrder = value;
				pixmaRender.Refresh();
			}
		}
		for(int j=0;j<subMapId.Length;j++)
		{
			var pixmaRender = subMapId[j].GetComponent<PixmaRenderer>();
			if(pixmaRender != null)
			{
				pixmaRender.SortingOrder = value;
				pixmaRender.Refresh();
			}
		}
	}

	/// <summary>
	/// Toggles the Target child and the Boss position tween. When turning off, Boss is also snapped
	/// back to its local origin so it does not stay offset where the tween left it.
	/// </summary>
	public void ActiveTarget(Transform trans,bool active)
	{
		Transform obj = trans.FindChild("Target");
		if(obj != null){
			obj.gameObject.SetActive(active);
		}
		Transform objBoss = trans.FindChild("Boss");
		if(objBoss != null)
		{
			if(active)
			{
				objBoss.GetComponent<TweenPosition>().enabled = true;
			}else{
				objBoss.GetComponent<TweenPosition>().enabled = false;
				objBoss.localPosition = Vector3.zero;
			}
		}
	}

	/// <summary>
	/// Clamps the scroll bar instead of setting it. Ids 0 to 3, 200 and 300 only raise it to a
	/// minimum; ids 5 to 11 only lower it to a maximum; 4 and 500 clamp both ways. For example,
	/// case 2 moves 0.3 up to 0.55, while case 6 leaves 0.3 and lowers 0.6 to 0.5. Unlisted ids
	/// change nothing.
	/// </summary>
	public void StrollMap(int mapId)
	{
		switch(mapId)
		{
		case 0:
			MapBg_Scroll.verticalScrollBar.value = MapBg_Scroll.verticalScrollBar.value < 0.9f ? 0.9f: MapBg_Scroll.verticalScrollBar.value;
			break;
		case 1:
			MapBg_Scroll.verticalScrollBar.value = MapBg_Scroll.verticalScrollBar.value < 0.75f ? 0.75f: MapBg_Scroll.verticalScrollBar.value;
			break;
		case 2:
			MapBg_Scroll.verticalScrollBar.value = MapBg_Scroll.verticalScrollBar.value < 0.55f ? 0.55f: MapBg_Scroll.verticalScrollBar.value;
			break;
		case 3:
			MapBg_Scroll.verticalScrollBar.value = MapBg_Scroll.verticalScrollBar.value < 0.45f ? 0.45f: MapBg_Scroll.verticalScrollBar.value;
			break;
		case 4:
			MapBg_Scroll.verticalScrollBar.value = MapBg_Scroll.verticalScrollBar.value < 0.25f ? 0.25f: MapBg_Scroll.verticalScrollBar.value;
			MapBg_Scroll.verticalScrollBar.value = MapBg_Scroll.verticalScrollBar.value > 0.92f ? 0.92f: MapBg_Scroll.verticalScrollBar.value;
			break;
		case 5:
			MapBg_Scroll.verticalScrollBar.value = MapBg_Scroll.verticalScrollBar.value > 0.7f ? 0.7f: MapBg_Scroll.verticalScrollBar.value;
			break;
		case 6:
			MapBg_Scroll.verticalScrollBar.value = MapBg_Scroll.verticalScrollBar.value > 0.5f ? 0.5f: MapBg_Scroll.verticalScrollBar.value;
			break;
		case 7:
			MapBg_Scroll.verticalScrollBar.value = MapBg_Scroll.verticalScrollBar.value > 0.3f ? 0.3f: MapBg_Scroll.verticalScrollBar.value;
			break;
		case 8:
			MapBg_Scroll.verticalScrollBar.value = MapBg_Scroll.verticalScrollBar.value > 0.047f ? 0.047f: MapBg_Scroll.verticalScrollBar.value;
			break;
		case 9:
			MapBg_Scroll.verticalScrollBar.value = MapBg_Scroll.verticalScrollBar.value > 0.44f ? 0.44f: MapBg_Scroll.verticalScrollBar.value;
			break;
		case 10:
			MapBg_Scroll.verticalScrollBar.value = MapBg_Scroll.verticalScrollBar.value > 0.3f ? 0.3f: MapBg_Scroll.verticalScrollBar.value;
			break;
		case 11:
			MapBg_Scroll.verticalScrollBar.value = MapBg_Scroll.verticalScrollBar.value > 0.2f ? 0.2f: MapBg_Scroll.verticalScrollBar.value;
			break;
			
		case 200:
			MapBg_Scroll.verticalScrollBar.value = MapBg_Scroll.verticalScrollBar.value < 0.67f ? 0.67f: MapBg_Scroll.verticalScrollBar.value;
			break;
		case 300:
			MapBg_Scroll.verticalScrollBar.value = MapBg_Scroll.verticalScrollBar.value < 0.46f ? 0.46f: MapBg_Scroll.verticalScrollBar.value;
			break;
		case 500:
			MapBg_Scroll.verticalScrollBar.value = MapBg_Scroll.verticalScrollBar.value < 0.16f ? 0.16f: MapBg_Scroll.verticalScrollBar.value;
			MapBg_Scroll.verticalScrollBar.value = MapBg_Scroll.verticalScrollBar.value > 0.8f ? 0.8f: MapBg_Scroll.verticalScrollBar.value;
			break;
		default:
			break;
		}
	}

	public void OnFinishEmailBtnScale()
	{
		// Expects at least two TweenScale components on the email button and disables the second
		// one.
		btnEmail.GetComponents<TweenScale>()[1].enabled = false;
	}

	/// <summary>
	/// _is is the wanted active state, so true shows every main and sub map.
	/// </summary>
	public void HideAllMap(bool _is)
	{
		for(int i = 0; i < MapId.Length; i++)
		{
			SetActive(MapId[i].gameObject, _is);
		} 
		for(int i = 0; i < subMapId.Length; i++)
		{
			SetActive(subMapId[i].gameObject, _is);
		}
	}

	private void SetActive(GameObject obj, bool _is)
	{
		if(obj.activeSelf != _is)
		{
			obj.SetActive(_is);
		}
	}

	public void DisableAllMissionIcon()
	{
		for(int i = 0; i < MissionIcon.Length; i++)
		{
			MissionIcon[i].gameObject.SetActive(false);
		}
		for(int i = 0; i < MissionIcon_Sub.Length; i++)
		{
			MissionIcon_Sub[i].gameObject.SetActive(false);
		}
	}

	public void UpdateMapMissionStatus() {
		for(int i = 0; i < MapMissionStatus.Length; i++) {
			// Each display fetches its status and effect from mapmissionData using its own MapId.
			MapMissionStatus[i].UpdateStatus(MenuResource.Instance.mapmissionData.GetMissionStatus(MapMissionStatus[i].MapId), MenuResource.Instance.mapmissionData.GetMissionStatusEffect(MapMissionStatus[i].MapId));
		}
	}

	public void ShowMissionShortCut(MissionObj[] missions)
	{
		// Re-tagging first returns every map to its plain MAP id, so maps that held a mission id
		// from an earlier call lose it.
		SetUpMapID();
		DisableAllMissionIcon();
		for(int i = 0 ; i < missions.Length ; i++)
		{
			// A mission is shown only if it is not done, has a map, and its difficulty does not
			// exceed the highest difficulty reached on that map.
			if(!missions[i].isDone() && missions[i].getMapID() != -1 && 
			   missions[i].getDifficulty() <=  GameInstance.worldMapInfo.getMaxDiffOnMap(missions[i].getMapID()))
			{
				// Map ids up to 12 are one-based main maps; larger ids are sub maps indexed id/100
				// - 1. For example, mission index 2 on map 300 lights MissionIcon_Sub[2] and tags
				// subMapId[2] with ACHIEVE+2. If two missions share a map, the later one's id and
				// color win.
				if(missions[i].getMapID() <= 12) {
					MissionIcon[missions[i].getMapID() - 1].gameObject.SetActive(true);
					setMenuButtonId(MapId[missions[i].getMapID() - 1] , (MenuDef.BUTTONID)((int)(MenuDef.BUTTONID.ACHIEVE)+i));
					UISprite sp = MissionIcon[missions[i].getMapID () -1].GetComponent<UISprite>();
					sp.color = MissionObj.DIFFICULTY_COLOR_2[missions[i].getDifficulty()];
				} else {
					MissionIcon_Sub[(missions[i].getMapID()/100) - 1].gameObject.SetActive(true);
					setMenuButtonId(subMapId[(missions[i].getMapID()/100) - 1] , (MenuDef.BUTTONID)((int)(MenuDef.BUTTONID.ACHIEVE)+i));
					UISprite sp = MissionIcon_Sub[(missions[i].getMapID()/100) -1].GetComponent<UISprite>();
					sp.color = MissionObj.DIFFICULTY_COLOR_2[missions[i].getDifficulty()];
				}
			}
		}
	}
}
