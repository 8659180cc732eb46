/*
 * Runs the in-game boost buttons. A stock of ItemBoost counters is copied in, and clicks spend
 * slots 0-3 to fire a power-up, while ids 4-6 count as used simply by being held. itemBoostUse
 * records use per id and backs the magnet, double-star and double-exp getters. Each click
 * refreshes labels and hides empty slots, and the first spend also unpauses the game and switches
 * the menu to playing. While the menu is at game start the panel follows the player on screen, and
 * maps with id 300 or more hide the whole panel.
 */
using UnityEngine;

public class PowerUpIndex : ObjIndex {
	
	public GameObject[] PowerUpList;
	private ItemBoost[] itemBoost;
	private int[] itemBoostUse;
	public bool isUsingSkill;
	public bool isFirstUsingSkill;
	/// <summary>
	/// Cap on the held count for ids 0-3. It is the label denominator and the count at which
	/// LockPriceButton(id, false) is called.
	/// </summary>
	public const int MAX_PER_ITEM = 7;
	
	public void Start(){		
		isUsingSkill = false;
		isFirstUsingSkill = false;
		SetUpSkillButton();
		//Init boost
		if(GameInstance.mainPlayerInfo.itemBoostStock != null){
			InitItemBoost(GameInstance.mainPlayerInfo.itemBoostStock);
		}
		ShowValueInfo();
		if (GameLoop.instance.getMapId() >= 300) {
			gameObject.SetActive(false);
		}
	}
	
	private void Update(){
		// The panel tracks the player only in the start-game menu state; once play begins it stays
		// where it was last placed.
		if(IGMMng.Instance != null && GameInstance.mainPlayer != null && IGMMng.Instance.getState() == MenuDef.MENUSTATE.ON_START_GAME){
			CorrectSkillPos();
		}
	}
	
	public void OnClick(int button_id) {
		// Button ids are 1000 + slot (see SetUpSkillButton). Ids 1000-1003 spend one from slots
		// 0-3 when the counter is above 0, count the use and trigger the effect. 1001 and 1003
		// report their mission status even when the counter is empty, and 1004-1006 only log.
		switch(button_id) {
		case 1000:
			Utils.Log("ITEMBOOST_ID_NUCLEAR");
			int nucleuscounter = itemBoost[0].getCounter();
			if(nucleuscounter > 0){
				itemBoost[0].setCounter(nucleuscounter - 1);
				itemBoostUse[0]++;
				PowerUpManager.ActivePowerUp(4);
				UpdateUsingSkill();
			}
			break;
		case 1001:
			Utils.Log("ITEMBOOST_ID_LAZER");
			int laserbeamcounter = itemBoost[1].getCounter();
			if(laserbeamcounter > 0){
				itemBoost[1].setCounter(laserbeamcounter - 1);
				itemBoostUse[1]++;
				GameInstance.playerscript.ChangeWeapon(1);
				UpdateUsingSkill();
			}
			GameInstance.mainPlayerInfo.mission.CheckStatus(33, GameLoop.instance.getMapDifficulty(), Mission.SIDE.CLIENT, 1);
			break;
		case 1002:
			Utils.Log("ITEMBOOST_ID_RAINOFFIRE");
			int rainoffirecounter = itemBoost[2].getCounter();
			if(rainoffirecounter > 0){
				itemBoost[2].setCounter(rainoffirecounter - 1);
				itemBoostUse[2]++;
				PowerUpManager.ActivePowerUp(5);
				UpdateUsingSkill();
			}
			break;
		case 1003:
			Utils.Log("ITEMBOOST_ID_SHIELD");
			int shieldcounter = itemBoost[3].getCounter();
			if(shieldcounter > 0){
				itemBoost[3].setCounter(shieldcounter - 1);
				itemBoostUse[3]++;
				GameInstance.playerscript.ActiveShield(0, 15);
				UpdateUsingSkill();
			}
			GameInstance.mainPlayerInfo.mission.CheckStatus(34, GameLoop.instance.getMapDifficulty(), Mission.SIDE.CLIENT, 1);
			break;
		case 1004:
			Utils.Log("ITEMBOOST_ID_X2_STAR");
			break;
		case 1005:
			Utils.Log("ITEMBOOST_ID_X2_EXP");
			break;
		case 1006:
			Utils.Log("ITEMBOOST_ID_MAGNET");
			break;
		}
		ShowValueInfo();
		HideItemDeActive();
	}
	
	/// <summary>
	/// An empty stock replaces nothing, so earlier arrays stay. When itemid names a slot, that
	/// button is shown and its unlock particle and label tween are played; the default -1 matches
	/// no slot.
	/// </summary>
	public void InitItemBoost(ItemBoostStock _itemBoostStock , int itemid = -1 ){
		if( _itemBoostStock.getItemBoostElem() >0 ){
			itemBoost = new ItemBoost[_itemBoostStock.getItemBoostElem()];
			itemBoostUse = new int[_itemBoostStock.getItemBoostElem()];
			for(int i=0; i < _itemBoostStock.getItemBoostElem() ;i++) {
				if (i == itemid) {
					PowerUpList[i].SetActive(true);
					Transform fxTransform = PowerUpList[i].transform.FindChild("FX_EnhanUp");
					GameObject fxAuraUnlock = (fxTransform != null) ? fxTransform.gameObject : null;
					if(fxAuraUnlock != null) {
						ParticleSystem fxAuraPS = fxAuraUnlock.GetComponent<ParticleSystem>();
						fxAuraPS.Play();
					}
					Transform lblTransform = PowerUpList[i].transform.FindChild("lbl");
					GameObject gObjAni = (lblTransform != null) ? lblTransform.gameObject : null;
					if(gObjAni != null) {
						UIPlayTween pTween = gObjAni.GetComponent<UIPlayTween>();
						pTween.Play(true);
					}
				}
				itemBoost[i] = new ItemBoost(false,0,0);
				itemBoost[i].setId(_itemBoostStock.getItemBoost()[i].getId());
				itemBoost[i].setCounter(_itemBoostStock.getItemBoost()[i].getCounter());
				itemBoostUse[i] = 0;
				// Marks use by boost id rather than by slot, so each id must be a valid index into
				// itemBoostUse.
				InitItemBoostUse(itemBoost[i].getId(),itemBoost[i].getCounter());
				
				//Update Button show only one item
				if( itemBoost[i].getId() >=0 && itemBoost[i].getId() < 4 && itemBoost[i].getCounter() >= MAX_PER_ITEM ){
					IGMMng.Instance.getBoostIndex().LockPriceButton(itemBoost[i].getId(),false);
				}
				if( itemBoost[i].getId() >=4 && itemBoost[i].getId() < 7 && itemBoost[i].getCounter() >= 1){
					IGMMng.Instance.getBoostIndex().LockPriceButton(itemBoost[i].getId(),false);
				}
			}
		}
		ShowValueInfo();
	}
	private void InitItemBoostUse(int id , int value){
		// Held ids 4, 5 and 6 count as in use from the start: id 6 with counter 1 sets
		// itemBoostUse[6] = 1, so getIsMagnet returns true. Every other id starts at 0.
		if (id == 6 || id == 4 || id == 5) {
			if(value > 0){
				itemBoostUse[id] = 1;
			}
			else{
				itemBoostUse[id] = 0;
			}
		}else{
			itemBoostUse[id] = 0;
		}
	}
	
	/// <summary>
	/// Projects the player to screen space with the main camera, then back to world space with the
	/// menu camera, found as the sibling "Camera" or by path. x is clamped to -0.2..0.2, so a
	/// projected x of 0.35 becomes 0.2.
	/// </summary>
	public void CorrectSkillPos(){
		Vector3 playerPos = GameInstance.mainPlayer.transform.position;
		Vector2 playerPosInScreen = (Vector2)Camera.main.WorldToScreenPoint(playerPos);
		
		Transform cameraTransform = transform.parent.FindChild("Camera");
		GameObject GameCamera = (cameraTransform != null) ? cameraTransform.gameObject : null;
		if (GameCamera == null){
			GameCamera = GameObject.Find("IGM(Clone)/Camera");
		}
		Camera camera = GameCamera.camera;
		Vector3 worldPos = camera.ScreenToWorldPoint(playerPosInScreen);
		//Limit
		worldPos.x = (worldPos.x > 0.2f)? 0.2f:worldPos.x;
		worldPos.x = (worldPos.x < -0.2f)? -0.2f:worldPos.x;

		transform.position = worldPos;


	}
	
	public void ShowListSkillActive(){
		if(itemBoost != null && itemBoost.Length > 0){
			for (int i = 0; i < itemBoost.Length; i++) {
				Utils.Log("-------------elem: " + i);
				Utils.Log("id: " + itemBoost[i].getId());
				Utils.Log("counter" + itemBoost[i].getCounter());
			}
		}
	}
	
	private void SetUpSkillButton() {
		for (int i = 0; i < PowerUpList.Length; i++) {
			SetUpButtonID(PowerUpList[i], (1000 + i));
		}
	}
	
	private void ShowValueInfo() {
		if (itemBoost != null && itemBoost.Length > 0) {
			for (int i = 0; i < itemBoost.Length; i++) {
				UILabel lbl =  PowerUpList[i].transform.FindChild("lbl").GetComponent<UILabel>();
				if (i < 4) {
					// Ids 0-3 show the counter over 7, such as "3/7"; the rest show the counter
					// over 1.
					lbl.text = itemBoost[i].getCounter().ToString() + "/" + MAX_PER_ITEM;
				} else {
					lbl.text = itemBoost[i].getCounter().ToString() + "/" + "1";
				}
			}
		}
	}
	
	private void SetUpButtonID(GameObject obj, int id) {
		IGMButtonID menuButtonId = obj.GetComponent<IGMButtonID>();
		menuButtonId.setButtonId(id);
	}
	
	/// <summary>
	/// Walks seven slots, so PowerUpList needs at least seven entries, and itemBoost does too once
	/// set. Slots 0-3 stay visible only with a counter above 0 on maps below 300; slots 4-6 are
	/// always hidden.
	/// </summary>
	public void HideItemDeActive() {
		for (int i = 0; i < (MAX_PER_ITEM); i++) {
			if (i < 4) {
				if (GameLoop.instance.getMapId() >= 300) {
					HideObj(false, PowerUpList[i]);
				} else {
					HideObj(itemBoost != null && itemBoost[i] != null && itemBoost[i].getCounter() > 0, PowerUpList[i]);
				}
			} else if (i < MAX_PER_ITEM) {
				HideObj(false, PowerUpList[i]);
			}
		}
	}
	
	//Show cả active lẫn non active
	public void ShowActiveItem() {
		for (int i = 0; i < (MAX_PER_ITEM); i++) {
			if (GameLoop.instance.getMapId() >= 300) {
				HideObj(false, PowerUpList[i]);
			} else {
				HideObj(itemBoost != null && itemBoost[i] != null && itemBoost[i].getCounter() > 0, PowerUpList[i]);
			}
		}
	}
	
	public int[] getItemBoostUse(){
		// Before any stock is loaded, returns a fresh all-zero array of seven entries.
		return (itemBoostUse != null)?itemBoostUse:new int[MAX_PER_ITEM];
	}
	
	/// <summary>
	/// Only the first spend acts: it passes Time.time + 1 to SetTimeSkipUpdateMove, unpauses the
	/// game and switches the menu to playing.
	/// </summary>
	private void UpdateUsingSkill() {
		if (!isUsingSkill) {
			isUsingSkill = true;
			isFirstUsingSkill = true;
			
			if (IGMMng.Instance != null) {
				GameInstance.playerscript.SetTimeSkipUpdateMove(Time.time + 1);
				GameCore.Instance.gameStatus.SetGamePause(false);
				IGMMng.Instance.setState(MenuDef.MENUSTATE.ON_GAME_PLAYING);
				Utils.Log("powerIndex::OnClick - ON_GAME_PLAYING");
			}
		}
	}
	
	//Get
	
	public bool getIsMagnet(){
		// These getters read itemBoostUse at ids 6, 4 and 5, and return false before a stock is
		// loaded.
		return (itemBoostUse != null)?itemBoostUse[6] > 0:false;
	}

	public bool getIsDoubleStar(){
		
		return (itemBoostUse != null)?itemBoostUse[4] > 0:false;
		
	}
	
	public bool getIsDoubleExp(){
		return (itemBoostUse != null)?itemBoostUse[5] > 0:false;
	}

	public int getAmountBoostItem(int boostid)
	{
		// Returns 0 before a stock is loaded.
		return (itemBoost != null && itemBoost[boostid] != null)?itemBoost[boostid].getCounter():0;
	}
}
