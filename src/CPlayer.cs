/*
 * Runs the player's ship: its HP, the pickups it has collected, drag-to-move steering, roll and
 * tilt animation, and the timed power-ups. Start loads the player's stats, equips the gun and
 * wing, and prepares the helper ships; isNeedUpdate is only set at the end of Start. Update then
 * runs each frame once the game has started and is not paused. Each frame it moves the ship, ticks
 * the HP regen timers, raycasts for hazards, applies poison, and ends silence. All damage funnels
 * into DecreaseHP. Power-ups enter through ActivePowerUp, which extends a running PlayerSkill in
 * PlayerSkillManager or adds a new one, then configures effect objects popped from GameCore's
 * pools.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class CPlayer : MonoBehaviour
{
	/// <summary>
	/// Holds PowerUpBox.PowerUpType values of collected power-up boxes, newest first because each
	/// one is inserted at index 0. On death the first three at most are dropped back as boxes, and
	/// then the list is cleared.
	/// </summary>
	private ArrayList PowerUpList = new ArrayList();
	/// <summary>
	/// Previous physics step's pointer x; -999 means no drag hit has been recorded yet. On the
	/// first hit it is copied from liveXPos, so the first UpdateTilt does not see a huge jump.
	/// </summary>
	private float backupXPos = -999;
	/// <summary>
	/// World x of the latest drag raycast hit. It only changes while dragging, so once the finger
	/// stops UpdateTilt sees no difference and calls ResetTilt.
	/// </summary>
	private float liveXPos = -999;
	private bool soundbulletcheck = true;
	public Transform effectPlayer;
	public Transform shadowPlayer;
	/// <summary>
	/// World point the ship lerps toward while dragging, already clamped to the camera bounds.
	/// UpdateTilt also reads it to decide when a full roll starts.
	/// </summary>
	private Vector3 moveTargetPoint;
	/// <summary>
	/// Ship position in GUI coordinates: y is flipped with Screen.height - y because screen space
	/// has its origin at the bottom left and GUI space at the top left.
	/// </summary>
	private Vector3 guiScreenPoint;
	/// <summary>
	/// Screen offset between the touch and the ship, taken at press time in finger-move mode.
	/// Subtracting it keeps the ship from jumping under the finger.
	/// </summary>
	private Vector3 movePointOffset;

	/// <summary>
	/// Forced to true in Start, whatever the Inspector value.
	/// </summary>
	public	bool	autoCollectStar;
	
	[HideInInspector]
	public	const	int		MAIN_GUN_INDEX					=	0;
    [HideInInspector]
	public	const	float	TIME_UPDATE_REGENT_HP			=	1f;
	public	const	float	TIME_UPDATE_REGENT_HP_BY_ITEM	=	2f;
	public	const	float	TIME_UPDATE_GOB_BESIDE_ME		=	0.25f;

	public	Transform laserBarrel;		//Remember to attach Joint 2 Laser transform in the Inspector panel
	public	int		playerBaseHP;

	private	PoolManager					poolBullets;
	/// <summary>
	/// Regen methods cap this at playerBaseHP. DecreaseHP subtracts with no floor, so it can fall
	/// below zero on the killing hit.
	/// </summary>
	private	int							playerCurHP;
	/// <summary>
	/// Only set by DecreaseHP when there is no IGMMng. Update then destroys the ship once Time.time
	/// passes timeCountDownDeathScense.
	/// </summary>
	private	bool						 isPlayerDie							=	false;
	private	float						timeCountDownDeathScense;

	/// <summary>
	/// True from Start until RequestPlayerAutoMove. While true, RequestGameUpdate returns false, so
	/// Update and UpdateTilt do nothing. OnMouseDownXXX only reacts while it is true.
	/// </summary>
	private	bool	isAttackWaiting				=	false;
	/// <summary>
	/// While true and the player is alive, UpdateMove raycasts the pointer and lerps the ship
	/// toward it.
	/// </summary>
	private	bool	isAttackMove				=	false;
	/// <summary>
	/// Set by RequestPlayerAutoMove. UpdateMove flies the ship to targetAutoMove until
	/// cutScenseMoveEndTime, then switches to attack movement.
	/// </summary>
	private	bool	isCutScenseAutoMove			=	false;
	/// <summary>
	/// Set by the first accepted tap, so later taps cannot start the game a second time.
	/// </summary>
	private	bool	isWaitCloudStartAutoMove	=	false;
	private	float	cutScenseMoveEndTime		=	0;
	/// <summary>
	/// Start puts this 7 units ahead of the spawn point (z) at height 20.
	/// </summary>
	private	Vector3	targetAutoMove;

	private	int	StarCount	=	0;
	private	int	EXPCount	=	0;
	private	int	GiftBoxCount	=	0;
	/// <summary>
	/// Copied from GiftBoxCount on each pickup but not cleared on death, so PickUpGiftBox still
	/// reports that a box was picked up after death has zeroed GiftBoxCount.
	/// </summary>
	private	int	GiftBoxCountTemp	=	0;
	private	int	CatCount	=	0;
	private	int	CanCount	=	0;

	/// <summary>
	/// Slow motion from UseSkill(0). UpdateSkill turns the game's slow mode off once
	/// slowTimeEndTime passes.
	/// </summary>
	private	bool	slowTimeActive	=	false;
	private	float	slowTimeEndTime;
	
	/// <summary>
	/// UpdateSkill resets this to 0 when it is 1 and laserBarrel has exactly four children.
	/// </summary>
	private	int	weaponID;
	/// <summary>
	/// MainGunUpgradeLevel(int) accepts only 0 to 3. The parameterless upgrade and downgrade wrap
	/// within 0 to 63 (64 becomes 0, -1 becomes 63).
	/// </summary>
	private	int	weaponLevel;

	private	CamAttMove	camScript;
	/// <summary>
	/// Time.time until which UpdateMove ignores dragging and arms the automatic pause. A tap
	/// outside the 0.1 s grace window clears it.
	/// </summary>
	private	float	timeskipupdatemove;

	/// <summary>
	/// Set to 0.1 s after SetTimeSkipUpdateMove, so the same tap that triggered the skip cannot
	/// cancel it at once.
	/// </summary>
	private float timeskipupdatemouse = 0F;
	/// <summary>
	/// Armed while the skip window is open. Once the window ends without a new tap, UpdateMove
	/// pauses the game and clears it.
	/// </summary>
	private	bool	needforcepause	=	false;
	/// <summary>
	/// While true, releasing the pointer does not schedule a pause. Cut-scenes set it through
	/// StartCutScreenAction.
	/// </summary>
	private	bool	donotpausescreen	=	false;
	/// <summary>
	/// With wingamemove, UpdateMove flies the ship straight forward from 3 s after
	/// ActiveMoveWinGame and skips all other movement.
	/// </summary>
	private	float	timeactivewinmove;
	private	bool	wingamemove	=	false;
	
	/// <summary>
	/// PlayerSkillManager on this object. It is the store for every timed skill or power-up checked
	/// by id (IsActive, GetSkillRemainTime, UpdateSkillTime).
	/// </summary>
	private	PlayerSkillManager	myactiveskill;
	/// <summary>
	/// Skill stored by PassiveSkill and added to the manager by the parameterless ActiveSkill.
	/// </summary>
	private	PlayerSkill			myskill;

	/// <summary>
	/// Next Time.time at which each periodic tick in Update may run again. All start at 0, so each
	/// tick fires on the first updating frame.
	/// </summary>
	private	float	lasttimeupdateregenthp;
	private	float	lasttimeupdateregenthpbyitem;
	private	float	lasttimeupdategodbesideme;
	private	float	lasttimeresettargetstatus;

	/// <summary>
	/// Damage per 0.5 s tick from an enemy bullet found by CheckElectricWall. isdecreasehp is
	/// recomputed every frame, so damage stops as soon as no ray hits a bullet.
	/// </summary>
	private	float	hpdecrease	=	0;
	private	bool	isdecreasehp	=	false;
	private	float lasttimeupdatedescreasehp;
	
	/// <summary>
	/// Next Time.time for the once-per-second poison tick in UpdatePoisonDecreaseHP.
	/// </summary>
	private	float lasttimeupdatepoisondamage;

	private int totalPower = 0;

	/// <summary>
	/// Active poisons. Each holds a damage value and a remaining tick count that
	/// UpdatePoisonDecreaseHP counts down.
	/// </summary>
	private	List<EnemyPoison>	PoisonList	=	new List<EnemyPoison>();

	/// <summary>
	/// Filled by SetInfo as total plus fixed stats. firedamage multiplies the Value of the rocket
	/// wall (12) and lightning (13) power-ups.
	/// </summary>
	private	float firerate = 0;
	private	int firedamage = 0;

	private	float lasttimeshowexp;
	/// <summary>
	/// Stars and EXP gathered since the last popup. Update flushes the star count through
	/// UpdateShowExp at most every 0.05 s, so rapid pickups merge into one popup.
	/// </summary>
	private	int currentexpneedtoshow;
	private	int currentstarsneedtoshow;

	public	float mousedown1_x	=	0;
	public	float mousedown2_x	=	0;
	public	Vector3 point1;
	public	Vector3 point2;

	/// <summary>
	/// Spin rates in degrees per second around z. They are multiplied by Time.deltaTime, which is
	/// the fixed step when called from FixedUpdate. ±360 drive steady tilts, ±180 the spring-back
	/// in ResetTilt, and ±540 full rolls.
	/// </summary>
	readonly	Vector3	eulerAngleVelocity = new Vector3(0, 0, 360);
	readonly	Vector3	eulerAngleVelocity2 = new Vector3(0, 0, -360);
	readonly	Vector3	eulerAngleVelocityLeft = new Vector3(0, 0, 180);
	readonly	Vector3	eulerAngleVelocityRight = new Vector3(0, 0, -180);
	readonly	Vector3	VelocityRollLeft = new Vector3(0, 0, 540);
	readonly	Vector3	VelocityRollRight = new Vector3(0, 0, -540);

	/// <summary>
	/// Children under PlayerRayPoint, found in Start. CheckElectricWall casts a camera ray through
	/// each of them, so hazards are caught at the ship's four edges.
	/// </summary>
	private	GameObject RayPointTop;
	private	GameObject RayPointBot;
	private	GameObject RayPointLeft;
	private	GameObject RayPointRight;

	/// <summary>
	/// Target-finder objects created once in InitTargetFinder and kept inactive. ActiveBabyComing
	/// reuses them as the aim targets of the two helper ships.
	/// </summary>
	private	GameObject	targetF1;
	private	GameObject	targetF2;

	/// <summary>
	/// ResetTilt's overshoot target (a rotation.z value) and the sign of the spin used to reach it.
	/// </summary>
	private	float	tilingmount;
	private	float	tilingdirection;
	/// <summary>
	/// Full-roll flags set by UpdateTilt. While either is set, steady tilts and the z clamp in
	/// UpdateMove are skipped.
	/// </summary>
	private	bool	isRollLeft = false;
	private	bool	isRollRight = false;
	
	/// <summary>
	/// Silence from TakeSilentEffect: weapons stay off until Time.time passes silenteffecttime.
	/// </summary>
	private	bool	silenteffect	=	false;
	private	float	silenteffecttime;

	/// <summary>
	/// Turned on as the last step of Start. It gates Update and OnTriggerEnter so pickups and
	/// movement never run on a half-initialised ship.
	/// </summary>
	public	bool	isNeedUpdate	=	false;
	
	/// <summary>
	/// When set and CanUsePassive is true, DecreaseHP spends the hit on a type 0 shield instead of
	/// taking damage.
	/// </summary>
	private	PlayerWeaponShield	passiveShield;
	private	PlayerWeaponManager weaponmanager;
	
	/// <summary>
	/// Mirrors the last value passed to ActiveShoot, and only changes when a PlayerWeaponManager is
	/// present.
	/// </summary>
	private bool isActiveShoot = false;

	public void SetPassiveShield( PlayerWeaponShield shield )
	{
		passiveShield	=	shield;
	}

	/// <summary>
	/// Drops every pending poison by replacing the list. It also pops an object from explosion pool
	/// 31 and hides it; TakeEnemyPoison plays explosion 31.
	/// </summary>
	public void RemovePoisonEffect()
	{
		PoisonList = new List<EnemyPoison>();

		GameObject poisonFx = GameCore.Instance.poolExplosions.popFromPool( 31 );
		if ( poisonFx != null ) {
			poisonFx.SetActive( false );
		}
	}

	/// <summary>
	/// Clears enemy bullets, stops pointer release from pausing the game, and turns weapons off for
	/// a cut-scene. FinishCutScreenAction undoes the last two.
	/// </summary>
	public void StartCutScreenAction()
	{
		GameCore.Instance.ClearAllEnemyBullets();
		DoNotPauseScreen(true);
		ActiveShoot(false);
	}
	
	public void FinishCutScreenAction()
	{
		DoNotPauseScreen(false);
		ActiveShoot(true);
	}

	public void DoNotPauseScreen( bool istrue = true )
	{
		donotpausescreen	=	istrue;
	}

	public bool IsDoNotPauseScreen()
	{
		return	donotpausescreen;
	}

	/// <summary>
	/// Arms the win exit: three seconds later UpdateMove starts flying the ship forward.
	/// </summary>
	public void ActiveMoveWinGame()
	{
		wingamemove	=	true;
		timeactivewinmove	=	Time.time + 3;
	}

	/// <summary>
	/// Suspends drag movement until the given Time.time. UpdateMove pauses the game once that time
	/// passes unless the player taps again.
	/// </summary>
	public void SetTimeSkipUpdateMove(float time) {
		timeskipupdatemove = time;
		timeskipupdatemouse = Time.time + 0.1F;
	}

	public PlayerSkillManager GetSkillManager()
	{
		return	myactiveskill;
	}
	
	public int GetStarEarned() {
		return StarCount;
	}
	
	public int GetEXPEarned() {
		return EXPCount;
	}
	
	public	int	GetCatEarned()
	{
		return	CatCount;
	}
	
	public	int	GetCanEarned()
	{
		return	CanCount;
	}
	
	public void EarnStar( int number ) {
		StarCount += number;
	}
	
	/// <summary>
	/// The bonus comes from skill 4 on GameInstance.mainPlayer, not from this object. Its Value is
	/// a fraction passed as a whole percent, so 0.25 becomes 25. Without that skill the number is
	/// added unchanged to both the total and the pending popup count.
	/// </summary>
	public void EarnEXP( int number ) {
		PlayerSkillManager tmp	=	GameInstance.mainPlayer.GetComponent< PlayerSkillManager >();
		PlayerSkill exppersecond = tmp.GetActiveSkill( 4 );
		int value = number;
		if ( exppersecond != null ) {
			value = Utils.IncreateValueByPercent( number , (int)( exppersecond.Value * 100 ) );
		}
		EXPCount += value;
		currentexpneedtoshow += value;
	}

	public	int	GetNumberOfGiftBox()
	{
		return	GiftBoxCount;
	}

	public	int	GetNumberOfGiftBoxTemp()
	{
		return	GiftBoxCountTemp;
	}
	
	public	bool	PickUpGiftBox()
	{
		// Non-zero once any box has been collected. It does not reset on death (see
		// GiftBoxCountTemp).
		return	( GiftBoxCountTemp != 0 );
	}

	public	void	UpdateShowExp()
	{
		// Only the pending star count produces a popup here. It is shown at the ship's position
		// and then zeroed.
		if ( currentstarsneedtoshow > 0 ) {
			IGMMng.Instance.ShowStarCollect( currentstarsneedtoshow , transform.position );
			currentstarsneedtoshow	=	0;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		// HP starts from the Inspector value. SetInfo overwrites it below when server stats are
		// ready.
		Utils.CLog( "CPlayer::Start" );
		playerCurHP	=	playerBaseHP;
		poolBullets = new PoolManager( 4 );
		isAttackWaiting	=	true;
		autoCollectStar	=	true;
		isCutScenseAutoMove	=	false;
		isWaitCloudStartAutoMove	=	false;
		isAttackMove	=	false;
		weaponID	=	0;
		weaponLevel	=	0;
		slowTimeActive	=	false;
		
		// Cut-scene fly-in destination: 7 units forward, at height 20.
		targetAutoMove = transform.position;
		targetAutoMove.z += 7;
		targetAutoMove.y = 20;
	
		myactiveskill	=	gameObject.GetComponent< PlayerSkillManager >();
		weaponmanager = gameObject.GetComponent< PlayerWeaponManager >();
		// Stats are applied only when player info asks for an update, and the request is then
		// marked complete so it is not applied twice.
		if ( GameInstance.mainPlayerInfo != null && GameInstance.mainPlayerInfo.RequestUpdateInfo() ) {
			SetInfo( GameInstance.mainPlayerInfo );
			GameInstance.mainPlayerInfo.CompleteUpdateInfo();
		}
		else {
			Utils.Log("Can't get player from server at Start function!");
		}

		// These child paths must exist in the prefab. A missing one makes FindChild return null,
		// and .gameObject then throws, stopping Start before isNeedUpdate is set.
		RayPointTop = (GameObject)gameObject.transform.FindChild( "PlayerRayPoint/Top" ).gameObject;
		RayPointBot = (GameObject)gameObject.transform.FindChild( "PlayerRayPoint/Bot" ).gameObject;
		RayPointLeft = (GameObject)gameObject.transform.FindChild( "PlayerRayPoint/Left" ).gameObject;
		RayPointRight = (GameObject)gameObject.transform.FindChild( "PlayerRayPoint/Right" ).gameObject;
		
		
		if ( IGMMng.Instance != null ) {
			IGMMng.Instance.UpdateHP( playerCurHP , playerBaseHP );
			IGMMng.Instance.CorrectTouchPlayerPos();
		}
		
		// Explosion 24 plays 9 units below and 2 ahead of the ship. OnMouseDownXXX later
		// deactivates every pool 24 object when play begins.
		Vector3	explosetx	=	transform.position;
		explosetx.y	-=	9;
		explosetx.z	+=	2;
		Explosion.Play( 24 , explosetx , null , true , 0 );

		SoundManager.instance.PlayMusic( SoundManager.instance.mySounds[0] , true , 1f );

		// Prepares the helper ships' guns and target finders before the weapons are equipped.
		InitTargetFinder();

		

		InitWeapon();
		
		// Set last, so Update and triggers only run after every reference above is filled in.
		isNeedUpdate	=	true;

		// Written directly, without going through ActiveShoot.
		isActiveShoot = true;
		
	}
	
	public	void	InitWeapon()
	{
		// Equipment slot 2 holds the gun and slot 1 the wing. An m_id of -1 marks an empty slot.
		InventoryItem gunitem = GameInstance.mainPlayerInfo.equipmentItems.Items[ 2 ];
		InventoryItem wing = GameInstance.mainPlayerInfo.equipmentItems.Items[ 1 ];
		if ( wing.m_id != -1 ) {
			weaponmanager.InitWing( wing.m_collection_id , (int)wing.m_level , false  );
		}

		if ( gunitem.m_id != -1 ) {
			// Each gun is initialised twice: once at the item's level and once at level 20.
			// SetPlayerGunShooting(…, true) uses the level 20 version for the max-level power-up.
			weaponmanager.InitGun( (int)gunitem.m_collection_id , (int)gunitem.m_level , false , true );
			weaponmanager.InitGun( (int)gunitem.m_collection_id , 20 , false , true );
		}
		else {
			// With no gun equipped, collection id 1 is used as the default gun.
			weaponmanager.InitGun( 1 , (int)gunitem.m_level , false , true );
			weaponmanager.InitGun( 1 , 20 , false , true );
		}

		// Pops the pool 7 effect, parks it at z -1000, and pushes it back. Its child PlayerMissle
		// is then initialised with false; ActiveRocketWall reuses the same pool.
		GameObject effect	=	GameCore.Instance.poolPowerUpEffect.popFromPool( 7 );
		effect.transform.position	=	new Vector3( 0 , 0 , -1000 );
		GameCore.Instance.poolPowerUpEffect.pushToPool( effect , 7 );
		PlayerMissle	eff	=	effect.transform.GetChild( 0 ).gameObject.GetComponent< PlayerMissle >();
		eff.Init( false );
	}

	public	void	SetPlayerGunShooting( bool isTrue , bool isMax = false )
	{
		// Chooses between the equipped gun (or collection 1 when the slot is empty) at level 20
		// when isMax is set, or at its own level otherwise. Shooting is always turned on.
		InventoryItem gunitem = GameInstance.mainPlayerInfo.equipmentItems.Items[ 2 ];

		if ( gunitem.m_id != -1 ) {

			if ( isMax == true )
			{
				weaponmanager.SetGunShooting( gunitem.m_collection_id , 20 , true );
			}
			else
			{
				weaponmanager.SetGunShooting( gunitem.m_collection_id , gunitem.m_level , true );
			}
		}
		else
		{
			if ( isMax == true )
			{
				weaponmanager.SetGunShooting( 1 , 20 , true );
			}
			else
			{
				weaponmanager.SetGunShooting( 1 , gunitem.m_level , true );
			}
		}
	}

	public	void	SetMissleFighting( bool isTrue )
	{
		// Without a wing in slot 1 nothing happens, so there are no missiles.
		InventoryItem wing = GameInstance.mainPlayerInfo.equipmentItems.Items[ 1 ];

		if ( wing.m_id != -1 ) {
			weaponmanager.SetMissleFighting( wing.m_collection_id , wing.m_level , isTrue );
		}
	}
	
	public	void	SetInfo( PlayerInfo playerinfo )
	{
		// Each stat is the total from equipment plus a fixed bonus. HP is refilled to the new
		// maximum.
		firerate = playerinfo.GetTotalFirerate() + playerinfo.GetFixAttackSpeed();
		firedamage = playerinfo.GetTotalFireDamage() + playerinfo.GetFixDamage();
		playerBaseHP = playerinfo.GetTotalHP() + playerinfo.GetFixHP();
		playerCurHP = playerBaseHP;
	}
	
	public void SetIsActtackMove( bool istrue ) {
		isAttackMove = istrue;
	}
	
	public	void	OnMouseDownXXX()
	{
		// While tutorial 2 is on steps 3000 to 3009, taps are ignored completely.
		if ( GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial( 2 ) == true ) {
			switch ( GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() ) {
			case	3000:
			case	3001:
			case	3002:
			case	3003:
			case	3004:
			case	3005:
			case	3006:
			case	3007:
			case	3008:
			case	3009:
				return;
			default:
				break;
			}
		}
		// Starts play on the first tap only, while the ship is still waiting and the fly-in has
		// not begun.
		if ( isAttackWaiting && !isWaitCloudStartAutoMove )
		{
			// Tutorial 0 must be finished or at step 1003, and tutorial 2 finished or at step
			// 3010. Any other tutorial step blocks the start.
			if ( GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial( 0 ) == false || ( GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial( 0 ) == true && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 1003 ) )
			{
				if ( GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial( 2 ) == false || ( GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial( 2 ) == true && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 3010 ) )
				{
					CameraController.ActiveMoveAttackCamera();
					
					CloudStart cloudStart = GameObject.Find("CloudStart(Clone)").GetComponent<CloudStart>();
					if (cloudStart != null)
					{
						cloudStart.requestCloudGoOut();
					}
					isWaitCloudStartAutoMove = true;

					// The sphere collider's radius is shrunk to 0.
					SphereCollider	spherecol	=	gameObject.GetComponent< SphereCollider >();
					if ( (bool)spherecol ) {
						spherecol.radius	=	0;
					}
					
					GameCore.Instance.poolExplosions.InactiveAllObj( 24 );
					if ( IGMMng.Instance != null )
					{
						IGMMng.Instance.StartGame();
					}
					// Records where the pointer was at the starting tap.
					mousedown1_x = Input.mousePosition.x;
				}
			}
		}
	}
	
	public	void	RequestPlayerAutoMove()
	{
		// Ends the waiting state, which makes RequestGameUpdate return true, and starts a 0.2 s
		// fly-in toward targetAutoMove.
		isAttackWaiting	=	false;
		isCutScenseAutoMove	=	true;
		cutScenseMoveEndTime	=	Time.time + 0.2f;
	}

	private	bool	RequestGameUpdate()
	{
		// False while the HUD reports a pause or the ship is still waiting for the first tap. Both
		// Update and UpdateTilt stop on false.
		return	( ( IGMMng.Instance != null && IGMMng.Instance.IsPauseGame() ) || isAttackWaiting ) ? false : true;
	}
	
	private void UpdateRegentHP()
	{
		// Adds skill 6's Value each tick, capped at max HP, and reports it to the HUD. Does
		// nothing without the skill.
		PlayerSkill	regenthp	=	myactiveskill.GetActiveSkill( 6 );
		if ( regenthp != null ) {
			playerCurHP += (int)regenthp.Value;
			if ( playerCurHP > playerBaseHP ) {
				playerCurHP	=	playerBaseHP;
			}
			if ( IGMMng.Instance != null ) {
				IGMMng.Instance.ShowRegentHP( (int)regenthp.Value );
				IGMMng.Instance.UpdateHP( playerCurHP , playerBaseHP );
			}
		}
	}
	
	private void UpdateRegentHPByItem()
	{
		// Item-based regen from player info every 2 s, capped at max HP. Zero or negative amounts
		// are ignored.
		int	hpregent	=	GameInstance.mainPlayerInfo.GetRegent();
		if ( hpregent > 0 ) {
			playerCurHP += hpregent;
			if ( playerCurHP > playerBaseHP ) {
				playerCurHP	=	playerBaseHP;
			}
			if ( IGMMng.Instance != null ) {
				IGMMng.Instance.UpdateHP( playerCurHP , playerBaseHP );
			}
		}
	}
	
	private void UpdateGodBesideMe()
	{
		// Skill 9 heals by its per-tick Value every 0.25 s. ActiveGodBesideMe sizes that Value so
		// the heal spreads over the power-up's duration.
		PlayerSkill	gbm	=	myactiveskill.GetActiveSkill( 9 );
		if ( gbm != null ) {
			playerCurHP += (int)gbm.Value;
			if ( playerCurHP > playerBaseHP ) {
				playerCurHP	=	playerBaseHP;
			}
			if ( IGMMng.Instance != null ) {
				IGMMng.Instance.ShowRegentHP( (int)gbm.Value );
				IGMMng.Instance.UpdateHP( playerCurHP , playerBaseHP );
			}
		}
	}

	void FixedUpdate()
	{
		// Tilt uses rigidbody.MoveRotation, so it runs at the physics rate.
		UpdateTilt();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Skips everything until Start finishes, then while paused or waiting for the first tap.
		if ( !isNeedUpdate ) {
			return;
		}

		if ( !RequestGameUpdate() )
		{
			return;
		}

		// Movement runs before the skill timers, regen ticks and hazard checks below.
		UpdateInput();
		UpdateMove();
		UpdateSkill();

		// Each timer stores its next due time, so the tick rate does not depend on frame rate.
		// Example: at 10.3 s with a due time of 10.0, regen runs and the next is due at 11.3.
		if ( Time.time > lasttimeupdateregenthp ) {
			lasttimeupdateregenthp	=	Time.time + TIME_UPDATE_REGENT_HP;
			UpdateRegentHP();
		}

		if ( Time.time > lasttimeupdateregenthpbyitem ) {
			lasttimeupdateregenthpbyitem	=	Time.time + TIME_UPDATE_REGENT_HP_BY_ITEM;
			UpdateRegentHPByItem();
		}
		
		if ( Time.time > lasttimeupdategodbesideme ) {
			lasttimeupdategodbesideme	=	Time.time + TIME_UPDATE_GOB_BESIDE_ME;
			UpdateGodBesideMe();
		}

		if ( Time.time > lasttimeshowexp ) {
			UpdateShowExp();
			lasttimeshowexp	=	Time.time + 0.05f;
		}

		guiScreenPoint	=	Camera.main.WorldToScreenPoint( new Vector3( transform.position.x , transform.position.y , transform.position.z ) );
		guiScreenPoint.y	=	Screen.height - guiScreenPoint.y ;

		// Only reachable after the no-HUD death path sets isPlayerDie. One second later the ship
		// is destroyed and the end screen is shown.
		if ( isPlayerDie && timeCountDownDeathScense < Time.time ) {
			Destroy( gameObject );
			if ( IGMMng.Instance != null ) {
				IGMMng.Instance.ShowEndGame( false );
			}
			else {
				Utils.LogError( "IGMMng does not exit!" );
			}
		}

		// CheckElectricWall must run before UpdateDecreaseHP, because it decides this frame
		// whether an enemy bullet is touching.
		UpdateTargetStatus();
		CheckElectricWall();
		UpdateDecreaseHP();
		UpdatePoisonDecreaseHP();
		UpdateSilentEffect();
	}

	private	void	UpdateTargetStatus()
	{
		if ( Time.time > lasttimeresettargetstatus ) {
			// The active-enemy check list is reset at most every 0.75 s.
			ActivedEnemy.ResetCheckList();
			lasttimeresettargetstatus	=	Time.time + 0.75f;
		}
	}


	void UpdateInput() {
	}
	
	public	void	ActiveShoot( bool shoot )
	{
		// Looks the component up again instead of using the cached field. If it is missing,
		// neither the slots nor isActiveShoot change.
		PlayerWeaponManager	weaponmanager	=	gameObject.GetComponent< PlayerWeaponManager >();
		if ( (bool)weaponmanager ) {
			weaponmanager.GunSlot.SetActive( shoot );
			weaponmanager.MissleSlot.SetActive( shoot );
			
			isActiveShoot = shoot;
		}
	}
	
	void UpdateMove()
	{
		if ( this.gameObject == null ) {
			return;
		}

		// Three seconds after ActiveMoveWinGame, the ship flies forward at 45 units per unscaled
		// second, so it keeps moving even with Time.timeScale at 0.
		if ( wingamemove && Time.time > timeactivewinmove ) {
			transform.Translate( Vector3.forward * Time.unscaledDeltaTime * 45 );
			return;
		}

		if ( isCutScenseAutoMove ) {
			// When the fly-in time is up, it switches to drag control and signals GameCore that
			// play can start. Weapons stay off on map 300. The pending tutorial step (1003 to
			// 1004, or 3010 to 3011) or an opening conversation is then triggered; the
			// conversation waits 3 s on map 300.
			if ( cutScenseMoveEndTime < Time.time ) {
				isCutScenseAutoMove	=	false;
				isAttackMove	=	true;
				transform.eulerAngles = Vector3.zero;
				GameCore.Instance.isReadyStart	=	true;
				if ( GameLoop.instance.getMapId() != 300 ) {
					SetMissleFighting( true );
					SetPlayerGunShooting( true , false );
				}
				if ( GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial( 0 ) == true && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 1003 ) {
					GameInstance.mainPlayerInfo.tutorial.DoTutorial( 1004 );
				}
				else if ( GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial( 2 ) == true && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 3010 ) {
					GameInstance.mainPlayerInfo.tutorial.DoTutorial( 3011 );
				}
				else if ( ConversationController.CheckConversation() ) {
					ConversationController.ActiveConversation( 0 , GameLoop.instance.getMapId() == 300 ? 3f : 0f );
				}
			}
			else {
				// Moves 15 units per call ignoring time scale, and pitches the nose by the height
				// left to descend, clamped to 0 to 20 degrees. Example: y 25 against a target y of
				// 20 gives a 5 degree pitch.
				transform.position	=	Vector3.MoveTowards( transform.position , targetAutoMove , Utils.MovingIgnoredTimeScale( 15.0F ) );
				Vector3	tmpt	=	new Vector3( transform.position.y - targetAutoMove.y , 0 , 0 );
				tmpt.x	=	Mathf.Clamp( tmpt.x , 0 , 20 );
				transform.eulerAngles	=	tmpt;
				return;
			}
		}

		// A tap after the 0.1 s grace window cancels the skip and the pending pause.
		if ( Time.time > timeskipupdatemouse && Input.GetMouseButtonDown( 0 ) ) {
		 	timeskipupdatemove	=	0;
			needforcepause	=	false;
		}


		// The skip window has ended with no new tap: stop following the pointer and pause the
		// game.
		if ( Time.time > timeskipupdatemove && needforcepause && isPlayerDie == false && !Input.GetMouseButtonDown( 0 ) ) {
			isAttackMove	=	false;
			Utils.Log("SLOWDOWN - 0");
			GameCore.Instance.gameStatus.SetGamePause( true );
			needforcepause	=	false;
		}

		// Inside the skip window, arm the pause and skip the rest of the movement code.
		if (Time.time < timeskipupdatemove && !Input.GetMouseButtonDown(0)) {
			needforcepause = true;
			return;
		}

		// A press during normal play, when no power-up skill is being aimed, resumes play. The
		// HUD's pause delay is pushed to float.MaxValue so no pause fires while the finger is
		// down.
		if ( Input.GetMouseButtonDown(0) && IGMMng.Instance != null
            && IGMMng.Instance.getState() == MenuDef.MENUSTATE.ON_GAME_PLAYING &&
            !IGMMng.Instance.getPowerUpUsingSkill() ) {
            
			isAttackMove	=	true;
			timeskipupdatemove	=	0;
			GameCore.Instance.gameStatus.SetGamePause( false );
				IGMMng.Instance.setPauseGameDelayTime( float.MaxValue );
            if (IGMMng.Instance != null && IGMMng.Instance.getState() == MenuDef.MENUSTATE.IGM_SLOWGAME)
            {
                IGMMng.Instance.setState(MenuDef.MENUSTATE.ON_GAME_PLAYING);
            }

			if ( GameLoop.instance != null && GameLoop.instance.gameSettings.isFingerMove ) {
				movePointOffset = Input.mousePosition - Camera.main.WorldToScreenPoint( transform.position );
			}
			mousedown1_x = Input.mousePosition.x;
		}

		// Lifting the finger stops movement and asks the HUD to pause after 0.01 s, unless the
		// ship is dead or donotpausescreen is set.
		if ( Input.GetMouseButtonUp(0) && isPlayerDie == false && donotpausescreen == false && !IGMMng.Instance.getPowerUpUsingSkill() ) {
			isAttackMove	=	false;
			if ( IGMMng.Instance != null && IGMMng.Instance.getState() == MenuDef.MENUSTATE.ON_GAME_PLAYING ) {
			IGMMng.Instance.setPauseGameDelayTime( 0.01f );
			}
		}
		if ( Input.GetMouseButtonUp( 0 ) ) {
			// During certain tutorial or trigger steps, or a type 0 conversation, releasing the
			// finger freezes time completely.
			if ( ( GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial( 0 ) && ( GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 1005 || GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 1007 ) ) || ( GameInstance.mainPlayerInfo.tutorial.NeedToDoTrigger( 2 , GameLoop.instance.getMapId() ) && ( GameInstance.mainPlayerInfo.tutorial.CurrentTriggerStep( 2 ) == 3000 || GameInstance.mainPlayerInfo.tutorial.CurrentTriggerStep( 2 ) == 3001 ) ) || ( ConversationController.isshowing && ConversationController.type == 0 ) ) {
				Time.timeScale = 0;
			}
		}
		if ( isAttackMove && isPlayerDie == false ) {
			Ray ray;
			if ( GameLoop.instance != null && GameLoop.instance.gameSettings.isFingerMove ) {
				ray = Camera.main.ScreenPointToRay( Input.mousePosition - movePointOffset );
			}
			else {
				ray = Camera.main.ScreenPointToRay( Input.mousePosition );
 			}
			RaycastHit hitInfo;
			// Hits only layer 9 within 100 units. When the ray misses, the ship stays where it is
			// this frame.
			if ( Physics.Raycast( ray , out hitInfo , 100 , 1 << 9 ) ) {
				moveTargetPoint = hitInfo.point;

				if ( GameLoop.instance != null && !GameLoop.instance.gameSettings.isFingerMove ) {
					// In normal mode the target sits 3 units ahead of the finger, so the ship is
					// not hidden under it.
					moveTargetPoint.z += 3;
				}
				liveXPos = hitInfo.point.x;
				if ( backupXPos == -999 ) {
					backupXPos = liveXPos;
				}

				// Keeps the ship inside a box around the camera: Const.playerBoundaryOffset holds
				// the x minimum and maximum, then the z minimum and maximum.
				moveTargetPoint.x	=	Mathf.Clamp(
				                            moveTargetPoint.x ,
				                            Camera.main.transform.position.x + Const.playerBoundaryOffset[0] ,
				                            Camera.main.transform.position.x + Const.playerBoundaryOffset[1] );
				moveTargetPoint.z	=	Mathf.Clamp(
				                            moveTargetPoint.z ,
				                            Camera.main.transform.position.z + Const.playerBoundaryOffset[2] ,
				                            Camera.main.transform.position.z + Const.playerBoundaryOffset[3] );
				// Frame-rate-scaled easing toward the target. Example: draggingDelay 1 gives a
				// factor of 12, so at 60 fps the ship covers 20% of the remaining gap each frame.
				transform.position	=	Vector3.Lerp(
				                            transform.position ,
				                            moveTargetPoint ,
				                            Time.deltaTime * ( GameLoop.instance.gameSettings.draggingDelay * 4 + 8 ) );
			}

			if ( !isRollLeft && !isRollRight ) {
				Quaternion	rot	=	rigidbody.rotation;
				// Clamps the raw quaternion z component, not an angle. ±0.35 is roughly ±41
				// degrees of bank.
				rot.z	=	Mathf.Clamp( rot.z , -0.35F , 0.35F );
				rigidbody.rotation	=	rot;
			}

            mousedown2_x = Input.mousePosition.x;
            point2 = transform.position;
		}
	}
	
	void UpdateTilt()
	{
		if ( !RequestGameUpdate() ) {
			return;
		}
		
		// A full roll starts when the drag target is more than 7 units to one side of the ship.
		float	distance	=	moveTargetPoint.x - transform.position.x;
		if ( !isRollLeft && !isRollRight ) {
			if ( distance < -7 ) {
				isRollLeft	=	true;
			}
			if ( distance > 7 ) {
				isRollRight	=	true;
			}
		}
		
		// A left roll ends when the target moves to the right, or when rotation.z comes back
		// between -0.2 and 0. A right roll ends when the target moves left, or when z is between 0
		// and 0.2.
		if ( isRollLeft ) {
			if ( distance > 0 ) {
				isRollLeft	=	false;
			}
			if ( rigidbody.rotation.z > -0.2F ) {
				if ( rigidbody.rotation.z < 0 ) {
					isRollLeft	=	false;
				}
			}
		}
		
		if ( isRollRight ) {
			if ( distance < 0 ) {
				isRollRight	=	false;
			}
			if ( rigidbody.rotation.z > 0 ) {
				if ( rigidbody.rotation.z < 0.2F ) {
					isRollRight	=	false;
				}
			}
		}

		// Pointer x movement since the last physics step. A shift of 0.2 or more left or right
		// gives a steady tilt that way; smaller changes spring back through ResetTilt. Example:
		// 5.0 before and 4.7 now gives 0.3, so it tilts left.
		float	distantX	=	backupXPos - liveXPos;
		if ( camScript == null && GameInstance.cameraMoveProjectile != null ) {
			camScript = GameInstance.cameraMoveProjectile.GetComponent<CamAttMove>();
		}

		if ( isRollLeft ) {
			Tilt( VelocityRollLeft );
		}
		else if ( isRollRight ) {
			Tilt( VelocityRollRight );
		}
		else if ( distantX >= 0.2F ) {
			// Sets tilingstate back to -1 so the next ResetTilt computes a fresh overshoot from
			// whatever bank the ship has then.
			tilingstate = -1;
			TiltLeft();
		}
		else if ( distantX <= -0.2F ) {
			tilingstate = -1;
			TiltRight();
		}
		else {
			ResetTilt();
		}
		
		// Taking the current value as the next baseline makes the shift 0 whenever the pointer has
		// not moved.
		backupXPos = liveXPos;
	}
	
	void TiltLeft()
	{
		Quaternion deltaRotation = Quaternion.Euler (eulerAngleVelocity * Time.deltaTime);
		rigidbody.MoveRotation (rigidbody.rotation * deltaRotation);
	}
	
	void TiltRight()
	{
		Quaternion deltaRotation = Quaternion.Euler (eulerAngleVelocity2 * Time.deltaTime);
		rigidbody.MoveRotation (rigidbody.rotation * deltaRotation);
	}
	
	void Tilt(Vector3 speed)
	{
		// Rotation composes with the current one through MoveRotation, at speed × frame time
		// degrees.
		Quaternion deltaRotation = Quaternion.Euler (speed * Time.deltaTime);
		rigidbody.MoveRotation (rigidbody.rotation * deltaRotation);
	}
	
	/// <summary>
	/// Spring-back phase: -1 not started, 1 swinging past centre to the overshoot, 2 returning to
	/// exactly level.
	/// </summary>
	private	float	tilingstate	=	-1;
	
	void ResetTilt()
	{
		// Already level after a full spring-back.
		if ( rigidbody.rotation.z == 0 && tilingstate == 2 ) {
			return;
		}
		
		// The overshoot target is half the current bank, on the other side. Example: z 0.3 gives a
		// target of -0.15; the ship spins at -180°/s until z < -0.15, then at +180°/s until z > 0,
		// and z is then set to 0.
		if ( tilingstate == -1 ) {
			tilingstate = 1;
			tilingmount	=	-rigidbody.rotation.z / 2F;
			if ( tilingmount > 0 ) {
				tilingdirection = 1;
			}
			else {
				tilingdirection = -1;
			}
		}
		
		// These are sequential ifs, so a phase or direction change takes effect in the same call
		// and the next block runs straight away.
		if ( tilingstate == 1 ) {
			if ( tilingdirection == 1) {
				Tilt(eulerAngleVelocityLeft);
				if ( rigidbody.rotation.z > tilingmount ) {
					tilingstate = 2;
					tilingmount = 0;
					tilingdirection = -1;
				}
			}
			if ( tilingdirection == -1) {
				Tilt(eulerAngleVelocityRight);
				if ( rigidbody.rotation.z < tilingmount ) {
					tilingstate = 2;
					tilingmount = 0;
					tilingdirection = 1;
				}
			}
		}
		
		// Setting z to 0 once it passes centre stops the ship from swinging a second time.
		if ( tilingstate == 2) {
			if ( tilingdirection == 1) {
				Tilt(eulerAngleVelocityLeft);
				if ( rigidbody.rotation.z > 0 ) {
					Quaternion	tmp	=	rigidbody.rotation;
					tmp.z	=	0;
					rigidbody.rotation	=	tmp;
				}
			}
			if ( tilingdirection == -1) {
				Tilt(eulerAngleVelocityRight);
				if ( rigidbody.rotation.z < 0) {
					Quaternion	tmp	=	rigidbody.rotation;
					tmp.z	=	0;
					rigidbody.rotation	=	tmp;
				}
			}
		}
	}
	
	void UpdateSkill()
	{
		if (weaponID == 1 && laserBarrel.childCount == 4) {
			weaponID = 0;
		}
		
		// check slow time
		if ( slowTimeActive && slowTimeEndTime < Time.time ) {
			slowTimeActive = false;
			
			GameCore.Instance.gameStatus.SetSlowMode( false );
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if ( !isNeedUpdate ) {
			return;
		}

		// A star counts only while isCorrect is set. The flag is cleared on the first touch, so a
		// repeated trigger from the same star adds 0.
		if (other.CompareTag("Star")) {
			StarScript	starscript	=	other.gameObject.GetComponent< StarScript >();
			int	starnumber	=	0;
			if ( starscript.isCorrect ) {
				starscript.isCorrect	=	false;
				starnumber	=	starscript.numberofstars;
			}
			other.gameObject.SetActive(false);
			StarCount += starnumber;
			currentstarsneedtoshow += starnumber;
			GameInstance.achiTracking.battleVar_starCollected += starnumber;
			// Achievement 23 is sent once the battle's star total is enough for it.
			if ( GameInstance.mainPlayerInfo.achievements.isEnoughQuantity( 23 , GameInstance.achiTracking.battleVar_starCollected ) == true ) {
				GameInstance.httpInst.SendUpdateAchievement( 23 , GameInstance.achiTracking.battleVar_starCollected );
			}
			if (IGMMng.Instance != null) {
				IGMMng.Instance.setCurentStarDrop( StarCount );
				IGMMng.Instance.UpdateScore(StarCount, IGMMng.Instance.getCurentEnemy());
			}
			
			SoundManager.instance.Play(10, 1f);
			
			IGMMng.Instance.UpdatePlayerStars( StarCount );
		}
		else if (other.CompareTag("Box")) {
			// Boxes stay counted only until death, when DecreaseHP drops them back into the world
			// and resets the count.
			GiftBoxCount	++;
			GiftBoxCountTemp	=	GiftBoxCount;
			other.gameObject.SetActive(false);
			IGMMng.Instance.UpdatePlayerGiftBoxs( GiftBoxCount );
			
			string	combostring	=	TextResource.Instance.GetText(147);
			IGMMng.Instance.ShowComboText( combostring );
			
			SoundManager.instance.Play( 12 , 1f );
			SoundManager.instance.PlayWithDelay( 11 , 1f , 1f );
			GameInstance.mainPlayerInfo.mission.CheckStatus( 44 , GameLoop.instance.getMapDifficulty() , Mission.SIDE.CLIENT , 1 );
		}
		else if (other.CompareTag("PowerUpBox")) {
			Utils.Log("I got a power up");
			SoundManager.instance.Play( 12 , 1f );
			PowerUpItem	powerupitem	=	other.gameObject.GetComponent< PowerUpItem >();
			// The box's own GetType() returns its PowerUpBox.PowerUpType. A RANDOM box grants a
			// random power-up, but RANDOM is still what gets recorded in PowerUpList.
			if ( powerupitem.GetType() == ( PowerUpBox.PowerUpType.RANDOM ) ) {
				PowerUpManager.GiveRandomPowerUp();
			}
			else {
				PowerUpManager.GivePowerUp( powerupitem.GetType() );
			}
			PowerUpList.Insert( 0 , powerupitem.GetType() );
			other.gameObject.SetActive(false);
		}
		else if (other.CompareTag("Aircraft")) {
			// Mini bosses are ignored on contact. Any other aircraft deals four times its weapon's
			// bullet damage, or 1 without an Enemy component, and is told to explode.
			if ( other.GetComponent< TestAircraft >().isMiniBoss ) {
				return;
			}
			Enemy	enemy	=	other.gameObject.GetComponent< Enemy >();
			if ( enemy != null ) {
				DecreaseHP( (int)enemy.weapon.bulletDamage * 4 , true );
			}
			else {
				DecreaseHP( 1 , true );
			}
			other.gameObject.SendMessage( "ExplosionImmediately" , SendMessageOptions.DontRequireReceiver );
		}
		else if (other.CompareTag("Rescue")) {
		}
	}

	private	int	GetMouseGUIEvent( Rect[] allRecs )
	{
		// Returns the index of the first rect under a mouse-down, or -1. Event.current is only set
		// during OnGUI, so this must be called from there.
		Event	currentevent	=	Event.current;
		if ( currentevent.isMouse && currentevent.type == EventType.MouseDown ) {
			for ( int i = 0 ; i < allRecs.Length ; i++ ) {
				if ( allRecs[ i ].Contains( currentevent.mousePosition ) ) {
					return	i;
				}
			}
		}
		return	-1;
	}
	
	void PauseScreenListener(int eventID) {

		// Event 4 fires the laser, 5 starts slow motion unless it is already running, and 6 raises
		// a 15 s shield.
		switch( eventID ) {
		case 4:
			ChangeWeapon( 1 );
			break;
		case 5:
			if (!slowTimeActive) {
				UseSkill(0);
			}
			break;
		case 6:
			ActiveShield();
			break;
		}
	}
	
	public bool getIsPlayerDie () {
		return isPlayerDie;
	}
	
	public void setCurrentHP(int value) {
		playerCurHP = value;
	}
	
	public	int	GetCurrentHP()
	{
		return	playerCurHP;
	}

	/// <summary>
	/// Order matters: a ready passive shield takes the whole hit first, then an active skill 1
	/// blocks it, and only then is armour subtracted. Example: 30 damage against 12 armour takes
	/// 18; against 40 armour it takes 0, the HUD still shows 0, and no blood flash plays.
	/// </summary>
	public void DecreaseHP(int damage , bool checkarmor = true ) {
		if ( isPlayerDie ) {
			return;
		}

		if ( passiveShield != null && passiveShield.CanUsePassive() ) {
			ActiveShield( 0 , passiveShield.ShieldActiveDuration );
			return;
		}
		bool	superShieldActive	=	myactiveskill.IsActive( 1 );
		if ( superShieldActive ) {
			return;
		}

		if ( checkarmor ) {
			int	defend	=	GameInstance.mainPlayerInfo.GetTotalAmour();
			damage -= defend;
		}

		if ( damage < 0 ) {
			damage	=	0;
		}

		// Vibrates only on the first hit taken from full HP.
		if ( playerBaseHP == playerCurHP ) {
			Handheld.Vibrate();
		}
		
		playerCurHP -= damage;

		if ( IGMMng.Instance != null ) {
			IGMMng.Instance.ShowPlayerTakeDamage( damage , GameInstance.mainPlayer.transform.position );
		}

		if ( IGMMng.Instance != null ) {
			IGMMng.Instance.UpdateHP( playerCurHP , playerBaseHP );
		}

		if ( damage > 0 ) {
			GameObject	bloodfx	=	GameObject.Find("BloodFx");
			if ( bloodfx != null ) {
				FlashCamera	fscript	=	bloodfx.GetComponent< FlashCamera >();
				if ( (bool)fscript ) {
					fscript.ActiveFlash();
				}
			}
		}
		
		// With a HUD, map 500 shows the end screen after 1 s and other maps open the explored-time
		// screen; the ship is deactivated either way. Without a HUD, isPlayerDie and a 1 s
		// countdown let Update destroy it.
		if (playerCurHP <= 0) {
			if ( IGMMng.Instance != null ) {
				Explosion.Play( 10 , transform.position , null , true , 0 );
				if ( GameLoop.instance.getMapId() != 500 ) {
					IGMMng.Instance.OpenExploredTime();
				}
				else {
					IGMMng.Instance.ShowEndGameWithTimer( true , 1f );
				}
				SetPlayerDeath( false );
				SoundManager.instance.PlayWithDelay( 24 , 1.25F , 1f );
			}
			else {
				isPlayerDie = true;
				GameInstance.achiTracking.battleVar_isPlayerDie	=	true;
				timeCountDownDeathScense = Time.time + 1f;
				Camera.main.gameObject.GetComponent<CamMoveBehavior>().Shake( 1f );
				Handheld.Vibrate();
				Explosion.Play( 10 , transform.position , null , true , 0 );
				SetPlayerDeath( false );
			}
			
			if ( IGMMng.Instance != null ) {
				IGMMng.Instance.SetPlayerGiftBoxs( 0 );
			}
			// Every carried gift box drops at the death point, along with the three newest
			// power-ups at most. Example: five collected gives only the last three picked up.
			for ( int	i = 0 ; i < GiftBoxCount ; i++ ) {
				Utils.CreateBox( GetDeathPoint() , true );	
			}
			GiftBoxCount	=	0;
			
			for ( int	i = 0 ; i < Mathf.Min( 3 , PowerUpList.Count ) ; i++ ) {
				Utils.CreatePowerUpBox( GetDeathPoint() , (PowerUpBox.PowerUpType)PowerUpList[ i ] , true );
			}
			PowerUpList.Clear();
		}
	}
	
	private	Vector3	GetDeathPoint()
	{
		// Asks the camera behaviour for a ray hit point from the ship's position, with 20 as the
		// distance argument.
		return	Camera.main.gameObject.GetComponent< CamMoveBehavior >().GetRayCastHitPoint( transform.position , 20f );
	}

	public	void	MainGunUpgradeLevel( int level )
	{
		// Values outside 0 to 3 leave the level unchanged.
		if ( level < 0 || level >= 4 ) {
			return;
		}
		
		weaponLevel = level;
	}
	
	public float GetWeaponBulletPerSecond() {
		return 0;
	}
	
	public void SetWeaponBulletPerSecond( float bulletpersecond ) {
	}
	
	public void SetBulletDamage(int damage) {
	}

	public int GetWeaponLevel() {
		return weaponLevel;
	}
	
	public void MainGunUpgradeLevel() {
		
		weaponLevel ++;
		if (weaponLevel >= 64) {
			weaponLevel = 0;
		}
	}
	
	public void MainGunDowngradeLevel() {
		
		weaponLevel --;
		if (weaponLevel < 0) {
			weaponLevel = 63;
		}
	}
	
	public void ChangeWeapon(int wpID) {
		// The laser lasts 3 s plus whatever time skill 0 still has. Example: 2 s remaining gives a
		// 5 s laser, and skill 0 is updated to 5 s rather than added again.
		float			skillDuration	=	3f;
		switch ( wpID ) {
		case 1:
			bool	isapplyskill	=	myactiveskill.IsActive( 0 );
			if ( isapplyskill ) {
				skillDuration	+=	myactiveskill.GetSkillRemainTime( 0 );
			}
			GameCore.Instance.PlayerActiveLaser( true );
			
			// The laser from pool 11 is attached to laserBarrel at its origin, given its duration,
			// and pushed back to the pool.
			GameObject	laser	=	GameCore.Instance.poolPowerUpEffect.popFromPool( 11 );
			laser.SetActive( true );
			laser.transform.parent	=	laserBarrel;
			laser.transform.localPosition	=	new Vector3(0, 0, 0);
			Laser	laserprop	=	laser.GetComponent< Laser >();
			laserprop.SetDuration( skillDuration );
			
			if ( isapplyskill == true ) {
				myactiveskill.UpdateSkillTime( 0 , skillDuration );
			}
			else {
				PlayerSkill	powerup	=	new PlayerSkill( 0 , skillDuration , 0 , true );
				myactiveskill.AddSkill( powerup );
			}
			
			GameCore.Instance.poolPowerUpEffect.pushToPool( laser , 11 );
			break;
		
		default:
			break;
		}
	}

	public	void	ActivePowerUp( PlayerSkill powerup )
	{
		if ( powerup == null ) {
			return;
		}
		// Unknown ids do nothing. Value means different things per id: a shield amount for 7, a
		// percent of max HP for 9, and a multiple of fire damage for 12 and 13. Example: id 12
		// with Value 2 and firedamage 150 deals 300.
		switch( powerup.SkillId ) {
		case	7:
			ActiveShield( 1 , (int)powerup.Value );
			break;
		case	8:
			ActiveCrazyBullet( (int)powerup.Duration , (int)powerup.Value );
			break;
		case	9:
			ActiveGodBesideMe( (int)powerup.Duration , (int)powerup.Value * playerBaseHP / 100 );
			break;
		case	10:
			ActiveBabyComing( (int)powerup.Duration , (int)powerup.Value );
			break;
		case	11:
			ActiveSuperBomb( (int)powerup.Duration , (int)powerup.Value );
			break;
		case	12:
			ActiveRocketWall( (int)powerup.Duration , (int)powerup.Value * firedamage );
			break;
		case	13:
			ActiveLighting( (int)powerup.Duration , (int)powerup.Value * firedamage );
			break;
		case	14:
			ActiveMaxLevel( (int)powerup.Duration , (int)powerup.Value );
			break;
		}

	}

	public	void	ActiveCrazyBullet( int duration , int speedincrease )
	{	
		SoundManager.instance.PlayWithDelay(9, 0.5F, SoundManager.instance.getVolume());
		
		// Stacking: if the skill is running, its remaining time is added to the new duration and
		// the skill is updated. Otherwise a new skill carrying the speed bonus is added. Most
		// timed power-ups below follow this pattern.
		bool	isapplyskill	=	myactiveskill.IsActive( 8 );
		float	skillDuration	=	(float)duration;
		if ( isapplyskill ) {
			skillDuration	+=	myactiveskill.GetSkillRemainTime( 8 );
			myactiveskill.UpdateSkillTime( 8 , skillDuration );
		}
		else {
			PlayerSkill	powerup	=	new PlayerSkill( 8 , skillDuration , speedincrease , true );
			ActiveSkill( powerup );
		}

		// The pool 2 particle follows the ship as a child and is set to live as long as the skill.
		GameObject	particle	=	GameCore.Instance.poolPowerUpEffect.popFromPool( 2 );
		particle.SetActive( true );
		particle.transform.position = transform.position;
		particle.transform.parent = gameObject.transform;
		
		TimeLife	timelife	=	particle.GetComponent< TimeLife >();
		timelife.SetDuration( skillDuration );
		GameCore.Instance.poolPowerUpEffect.pushToPool( particle , 2 );
	}

	public	void	ActiveSuperBomb( int duration , int damage )
	{
		SoundManager.instance.PlayWithDelay(5, 0.5F, SoundManager.instance.getVolume());
		
		// Unlike the other power-ups, the bomb never extends a running one; a new skill 11 is
		// always added.
		PlayerSkill	powerup	=	new PlayerSkill( 11 , duration , damage , true );
		ActiveSkill( powerup );

		// The bomb drops from height 30, 5 units behind the camera, at the camera's x.
		Vector3	position	=	Camera.main.transform.position;
		position.y	=	30;
		position.z	-=	5;
		GameObject	bomb	=	GameCore.Instance.poolPowerUpEffect.popFromPool( 5 );
		bomb.SetActive( true );
		bomb.transform.position = position;
		bomb.transform.rotation = Quaternion.identity;
		
		PlayerSuperBom	bombprop	=	bomb.GetComponent< PlayerSuperBom >();
		bombprop.m_damage	=	damage;
		bombprop.InitBomb();
		GameCore.Instance.poolPowerUpEffect.pushToPool( bomb , 5 );
	}

	public	void	ActiveMaxLevel( int duration , int value )
	{
	bool	isapplyskill	=	myactiveskill.IsActive( 14 );
	float	skillDuration	=	(float)duration;
	if ( isapplyskill ) {
		skillDuration	+=	myactiveskill.GetSkillRemainTime( 14 );
		myactiveskill.UpdateSkillTime( 14 , skillDuration );
	}
	else {
		PlayerSkill	powerup	=	new PlayerSkill( 14 , skillDuration , value , true );
		ActiveSkill( powerup );
	}
	// Switches the gun to the level 20 copy set up in InitWeapon.
	SetPlayerGunShooting( true , true );
	}

	public	void	ActiveLighting( int duration , int damage )
	{
		SoundManager.instance.PlayWithDelay(6, 0.5F, SoundManager.instance.getVolume());
		
		bool	isapplyskill	=	myactiveskill.IsActive( 13 );
		float	skillDuration	=	(float)duration;
		if ( isapplyskill ) {
			skillDuration	+=	myactiveskill.GetSkillRemainTime( 13 );
			myactiveskill.UpdateSkillTime( 13 , skillDuration );
		}
		else {
			PlayerSkill	powerup	=	new PlayerSkill( 13 , skillDuration , damage , true );
			ActiveSkill( powerup );
		}
		// Two lightning walls (pools 9 and 10) follow the ship for the skill's duration. Only the
		// pool 9 wall receives the damage value.
		Vector3	pos	=	transform.position;
		GameObject	wallleft	=	GameCore.Instance.poolPowerUpEffect.popFromPool( 9 );
		wallleft.SetActive(true);
		wallleft.transform.position = pos;
		wallleft.transform.rotation = Quaternion.identity;
		wallleft.transform.parent = gameObject.transform;
		
		PlayerLighting	lightleft	=	wallleft.GetComponent< PlayerLighting >();
		lightleft.m_damage	=	damage;
		
		TimeLife	lefttimelife	=	wallleft.GetComponent< TimeLife >();
		lefttimelife.SetDuration( skillDuration );
		
		GameCore.Instance.poolPowerUpEffect.pushToPool( wallleft , 9 );

		GameObject	wallright	=	GameCore.Instance.poolPowerUpEffect.popFromPool( 10 );
		wallright.SetActive(true);
		wallright.transform.position = transform.position;
		wallright.transform.rotation = Quaternion.identity;
		wallright.transform.parent = GameInstance.mainPlayer.transform;
		
		TimeLife	righttimelife	=	wallright.GetComponent< TimeLife >();
		righttimelife.SetDuration( skillDuration );
		GameCore.Instance.poolPowerUpEffect.pushToPool( wallright , 10 );
	}

	public	void	ActiveRocketWall( int duration , int damage )
	{
		SoundManager.instance.PlayWithDelay(4, 0.5F, SoundManager.instance.getVolume());
		
		bool	isapplyskill	=	myactiveskill.IsActive( 12 );
		float	skillDuration	=	(float)duration;
		if ( isapplyskill ) {
			skillDuration	+=	myactiveskill.GetSkillRemainTime( 12 );
			myactiveskill.UpdateSkillTime( 12 , skillDuration );
		}
		else {
			PlayerSkill	powerup	=	new PlayerSkill( 12 , skillDuration , damage , true );
			ActiveSkill( powerup );
		}
		
		// The missile effect follows MissleSlot rather than being parented to it. Its child
		// PlayerMissle is set to fight with the given damage after setup.
		Vector3	position	=	weaponmanager.MissleSlot.transform.position;
		GameObject	missle	=	GameCore.Instance.poolPowerUpEffect.popFromPool( 7 );
		missle.SetActive( true );
		missle.transform.position = position;
		missle.transform.rotation = Quaternion.identity;
		TimeLife	timelife	=	missle.GetComponent< TimeLife >();
		timelife.SetDuration( skillDuration );
		FollowTarget	followtarget	=	missle.GetComponent< FollowTarget >();
		followtarget.SetTarget( weaponmanager.MissleSlot.transform );
		GameCore.Instance.poolPowerUpEffect.pushToPool( missle , 7);

		// The rocket fire effect is parented to the main player and lasts for the skill's
		// duration.
		GameObject	rocketfire	=	GameCore.Instance.poolPowerUpEffect.popFromPool( 8 );
		rocketfire.SetActive( true );
		rocketfire.transform.position	=	GameInstance.mainPlayer.transform.position;
		rocketfire.transform.rotation = Quaternion.identity;
		rocketfire.transform.parent	=	GameInstance.mainPlayer.transform;
		TimeLife	firetimelife	=	rocketfire.GetComponent< TimeLife >();
		firetimelife.SetDuration( skillDuration );
		GameCore.Instance.poolPowerUpEffect.pushToPool( rocketfire , 8 );

		PlayerMissle	missleprop	=	missle.transform.GetChild( 0 ).gameObject.GetComponent< PlayerMissle >();
		missleprop.setIsFighting( true );
		missleprop.m_damage	=	damage;
	}
	
	public	void	ActiveBabyComing( int duration , int value )
	{	
		SoundManager.instance.PlayWithDelay(3, 0.5F, SoundManager.instance.getVolume());

		bool	isapplyskill	=	myactiveskill.IsActive( 10 );
		float	skillDuration	=	(float)duration;
		if ( isapplyskill ) {
			skillDuration	+=	myactiveskill.GetSkillRemainTime( 10 );
			myactiveskill.UpdateSkillTime( 10 , skillDuration );
		}
		else {
			// Skill 10 stores 0 as its value; the multiplier is only applied to the helper guns
			// below.
			PlayerSkill	powerup	=	new PlayerSkill( 10 , skillDuration , 0 , true );
			ActiveSkill( powerup );
		}

		// Spawns a helper ship and aims it with targetF1, which follows child 5/0 of the main
		// player; the second helper uses targetF2 and child 5/1. Each helper gun deals (total fire
		// damage + fixed damage) × value.
		GameObject	babychild1	=	GameCore.Instance.poolPowerUpEffect.popFromPool( 4 );
		babychild1.SetActive( true );
		babychild1.transform.position	=	transform.position;
		babychild1.transform.rotation = Quaternion.identity;
		GameObject	wingun1	=	targetF1;
		wingun1.transform.position	=	transform.position;
		wingun1.transform.rotation = Quaternion.identity;
		wingun1.SetActive( true );
		PlayerChild	childprop1	=	babychild1.GetComponent< PlayerChild >();
		SmartTarget	targetprop1	=	wingun1.GetComponent< SmartTarget >();
		targetprop1.Init();
		targetprop1.SetTarget( GameInstance.mainPlayer.transform.GetChild( 5 ).GetChild( 0 ).gameObject );
		childprop1.SetDuration( skillDuration );
		childprop1.SetTarget( wingun1 );
		GameCore.Instance.poolPowerUpEffect.pushToPool( babychild1 , 4 );
		//	remember to check this target and position when you change the bullet position in the game
		PlayerGun	childgun1	=	babychild1.transform.FindChild( "WeaponSlot/Weapon2/Guns/Gun" ).gameObject.GetComponent< PlayerGun >();
		childgun1.m_damage	=	(int)( ( GameInstance.mainPlayerInfo.GetTotalFireDamage() + GameInstance.mainPlayerInfo.GetFixDamage() ) * value );
		childgun1.setIsShoot( true );

		GameObject	babychild2	=	GameCore.Instance.poolPowerUpEffect.popFromPool( 4 );
		babychild2.SetActive( true );
		babychild2.transform.position	=	transform.position;
		babychild2.transform.rotation = Quaternion.identity;
		GameObject	wingun2	=	targetF2;
		wingun2.transform.position	=	transform.position;
		wingun2.transform.rotation = Quaternion.identity;
		wingun2.SetActive( true );
		PlayerChild	childprop2	=	babychild2.GetComponent< PlayerChild >();
		SmartTarget	targetprop2	=	wingun2.GetComponent< SmartTarget >();
		targetprop2.Init();
		targetprop2.SetTarget( GameInstance.mainPlayer.transform.GetChild( 5 ).GetChild( 1 ).gameObject );
		childprop2.SetDuration( skillDuration );
		childprop2.SetTarget( wingun2 );
		GameCore.Instance.poolPowerUpEffect.pushToPool( babychild2 , 4 );
		childgun1	=	babychild2.transform.FindChild( "WeaponSlot/Weapon2/Guns/Gun" ).gameObject.GetComponent< PlayerGun >();
		childgun1.m_damage	=	(int)( ( GameInstance.mainPlayerInfo.GetTotalFireDamage() + GameInstance.mainPlayerInfo.GetFixDamage() ) * value );
		childgun1.setIsShoot( true );
	}

	public	void	ActiveGodBesideMe( int duration , int hpregent )
	{
		SoundManager.instance.PlayWithDelay(8, 0.5F, SoundManager.instance.getVolume());

		bool	isapplyskill	=	myactiveskill.IsActive( 9 );
		float	skillDuration	=	(float)duration;
		if ( isapplyskill ) {
			skillDuration	+=	myactiveskill.GetSkillRemainTime( 9 );
			myactiveskill.UpdateSkillTime( 9 , skillDuration );
		}
		else {
			// The total heal is spread over four ticks per second, with integer division before
			// rounding. Example: Value 50 of 1000 max HP gives 500; over 10 s that is 500 / 40 =
			// 12 per tick, so 480 HP in all.
			PlayerSkill	powerup	=	new PlayerSkill( 9 , skillDuration , Mathf.RoundToInt( (float)( hpregent / ( duration * 4 ) ) ) , true );
			ActiveSkill( powerup );
		}

		GameObject	godeffect	=	GameCore.Instance.poolPowerUpEffect.popFromPool( 3 );
		godeffect.SetActive(true);
		godeffect.transform.position = transform.position;
		godeffect.transform.rotation = Quaternion.identity;
		godeffect.transform.parent = gameObject.transform;
		TimeLife	godelifetime	=	godeffect.GetComponent< TimeLife >();
		godelifetime.SetDuration( skillDuration );
		
		GameCore.Instance.poolPowerUpEffect.pushToPool( godeffect , 3 );
	}
	
	public void ActiveShield() {
		// Type 0 shield with a 15 s duration.
		ActiveShield( 0 , 15 );
	}
	
	public	void	ActiveShield( int type , int value )
	{
		switch(type)
		{
		case 0:
			// Type 0 is time-based skill 1, which also blocks all damage in DecreaseHP. A running
			// shield's remaining time is added, so 15 s on top of 4 s left gives 19 s.
			bool	ispassiveing	=	myactiveskill.IsActive( 1 );
			float	skillDuration	=	(float)value;
			
			if ( ispassiveing ) {
				skillDuration	+=	myactiveskill.GetSkillRemainTime( 1 );
			}
			
			// Show ShieldEffect
			GameObject	passiveeffect	=	GameCore.Instance.poolPowerUpEffect.popFromPool( 0 );
			passiveeffect.SetActive( true );
			passiveeffect.transform.position	=	gameObject.transform.position;
			passiveeffect.transform.parent	=	gameObject.transform;
			PlayerShield	passiveshieldprop	=	passiveeffect.GetComponent< PlayerShield >();
			passiveshieldprop.SetInfo( type , skillDuration );
			
			if ( ispassiveing ) {
				myactiveskill.UpdateSkillTime( 1 , skillDuration );
			}
			else {
				PlayerSkill	passive	=	new PlayerSkill( 1 , skillDuration , 0 , true );
				myactiveskill.AddSkill( passive );
			}
			
			GameCore.Instance.poolPowerUpEffect.pushToPool( passiveeffect , 0 );
			break;
			
		case 1:
			// sound
			SoundManager.instance.PlayWithDelay(7, 0.5F,SoundManager.instance.getVolume());
			
			// Type 1 is skill 7, whose amount lives in the skill's value with no duration, and
			// stacking adds to that value. UpdateDecreaseHP and TakeDamage let a type 1 shield
			// absorb hits through DecreaseArmor.
			bool	isshield	=	myactiveskill.IsActive( 7 );
			float	skillDuration1	=	(float)value;
			
			if ( isshield ) {
				skillDuration1	+=	myactiveskill.GetSkillValue( 7 );
			}
			
			// Show ShieldEffect
			GameObject	godeffect	=	GameCore.Instance.poolPowerUpEffect.popFromPool( 1 );
			godeffect.SetActive( true );
			godeffect.transform.position	=	gameObject.transform.position;
			godeffect.transform.parent	=	gameObject.transform;
			PlayerShield	godshieldprop	=	godeffect.GetComponent< PlayerShield >();
			godshieldprop.SetInfo( type , skillDuration1 );
			
			if ( isshield ) {
				myactiveskill.UpdateSkillValue( 7 , skillDuration1 );
			}
			else {
				PlayerSkill	godshield	=	new PlayerSkill( 7 , 0 , skillDuration1 , false );
				myactiveskill.AddSkill( godshield );
			}
			
			GameCore.Instance.poolPowerUpEffect.pushToPool( godeffect , 1 );
			break;
		default:
			
			break;
		}
	}

	public	void	UseSkill( int skill_id )
	{
		switch( skill_id ) {
		case 0:
			// Skill 0 here is 5 s of slow motion, recorded as skill 2. UpdateSkill ends it through
			// slowTimeEndTime.
			slowTimeEndTime = Time.time + 5f;
			slowTimeActive = true;
			GameCore.Instance.gameStatus.SetSlowMode( true );
			PlayerSkill	skillslowmotion	=	new PlayerSkill( 2 , 5f , 0 , true );
			myactiveskill.AddSkill( skillslowmotion );
			break;
		}
	}

	public	void	PassiveSkill( PlayerSkill skill )
	{
		myskill	=	skill;
	}

	public	void	ActiveSkill()
	{
		// Adds whatever PassiveSkill stored last.
		myactiveskill.AddSkill( myskill );
	}
	
	public	void	ActiveSkill( PlayerSkill skill )
	{
		myactiveskill.AddSkill( skill );
	}

	public	void	CheckElectricWall()
	{
		RaycastHit hitInfo = new RaycastHit();
		// Each edge point is projected to the screen and cast back from the camera on layer 15 for
		// up to 1000 units. The || stops at the first ray that hits, so hitInfo describes that hit
		// only.
		Ray rayfromcamera = Camera.main.ScreenPointToRay( Camera.main.WorldToScreenPoint( RayPointTop.gameObject.transform.position ) );
		Ray rayfromcamera1 = Camera.main.ScreenPointToRay( Camera.main.WorldToScreenPoint( RayPointBot.gameObject.transform.position ) );
		Ray rayfromcamera2 = Camera.main.ScreenPointToRay( Camera.main.WorldToScreenPoint( RayPointLeft.gameObject.transform.position ) );
		Ray rayfromcamera3 = Camera.main.ScreenPointToRay( Camera.main.WorldToScreenPoint( RayPointRight.gameObject.transform.position ) );
		if ( Physics.Raycast( rayfromcamera , out hitInfo , 1000F , 1 << 15 )
		    || Physics.Raycast( rayfromcamera1 , out hitInfo , 1000F , 1 << 15 )
		    || Physics.Raycast( rayfromcamera2 , out hitInfo , 1000F , 1 << 15 )
		    || Physics.Raycast( rayfromcamera3 , out hitInfo , 1000F , 1 << 15 ) ) {
			
			// A live electric wall deals its special damage on every frame of contact, with armour
			// applied.
			if(hitInfo.transform.gameObject.CompareTag("ElectricWall")) {
				ElectricWall	elec1	=	hitInfo.transform.parent.gameObject.GetComponent< ElectricWall >();
				if ( elec1 != null && elec1.getEnemyIsDeath() == false ) {
					DecreaseHP( (int)elec1.weapon.specialDamage , true );
				}
			}
			
			if(hitInfo.transform.gameObject.CompareTag("nodeTank")) {
				BombTrap bombtrap = hitInfo.transform.gameObject.GetComponent<BombTrap>();
				if (bombtrap) {
					bombtrap.OnHitPlayer();
				}
				
			}
			
			// An enemy bullet is not damaged here; its damage is queued for UpdateDecreaseHP's 0.5
			// s ticks. The EnemyBullet component may sit on the hit object or on its parent.
			if (hitInfo.transform.gameObject.CompareTag("enemyBullet")) {	
				EnemyBullet	ebullet	=	hitInfo.transform.gameObject.GetComponent< EnemyBullet >();	
				if ( ebullet == null ) {
					ebullet	=	hitInfo.transform.parent.gameObject.GetComponent< EnemyBullet >();
				}
				isdecreasehp	=	true;
				hpdecrease	=	ebullet.GetDamage();
			}
			else {
				isdecreasehp	=	false;
			}
		}
		else {
			isdecreasehp	=	false;
		}
	}
	
	public void ComputeTotalDamage( PlayerGun gunScript ) {
		Utils.Log("ComputeTotalDamage-------------------------");
		if (gunScript == null) {
			return;
		}

		// Power rating: base HP + 3.54 × gun damage + 0.88 × fire rate, rounded up. Example: 1000
		// HP, damage 200 and fire rate 50 give 1000 + 708 + 44 = 1752.
		totalPower = 
			(int)Mathf.Ceil(
				playerBaseHP + gunScript.GetDamage() * 354 / 100 + gunScript.GetFireRate() * 88 / 100
			);
		if ( IGMMng.Instance != null ) {
			IGMMng.Instance.SetPlayerTotalPower( totalPower );
		}
	}
	

	public	void	TakeEnemyPoison( EnemyPoison damage ) {
		// The poison effect attaches to the main player and runs for the poison's tick count. The
		// poison is then queued for UpdatePoisonDecreaseHP.
		Explosion.Play( 31 , GameInstance.mainPlayer.transform.position , GameInstance.mainPlayer.transform , false , damage.damageduration ); 
		PoisonList.Add( damage );
	}
	
	public	void	TakeSilentEffect( float duration ) {
		silenteffect = true;
		silenteffecttime	=	Time.time + duration;
		Explosion.Play( 32 , GameInstance.mainPlayer.transform.position , GameInstance.mainPlayer.transform , false , duration );
		// Weapons are switched off until UpdateSilentEffect sees the time pass.
		ActiveShoot( false );
	}
	
	private	void	UpdateSilentEffect()
	{
		if ( silenteffect && Time.time > silenteffecttime ) {
			silenteffect = false;
			ActiveShoot( true );
		}
	}

	private	void	UpdatePoisonDecreaseHP()
	{
		if ( PoisonList.Count > 0 ) {
			if ( Time.time > lasttimeupdatepoisondamage ) {
				float	totaldamage	=	0;
				
				// Sums every poison, then counts each one down. An entry still deals damage on its
				// last tick before it is removed, and i steps back after a removal so no entry is
				// skipped. Example: 5 damage for 3 ticks plus 8 for 1 tick gives 13, then 5, then
				// 5.
				for ( int i = 0 ; i < PoisonList.Count ; i++ ) {
					totaldamage += PoisonList[ i ].damage;
					PoisonList[ i ].damageduration--;
					if ( PoisonList[ i ].damageduration <= 0 ) {
						PoisonList.RemoveAt( i );
						i--;
					}
				}
				
				if ( totaldamage > 0 ) {
					// Poison ignores armour.
					DecreaseHP((int)totaldamage , false );
				}
				
				lasttimeupdatepoisondamage	=	Time.time + 1f;
			}
		}
	}
	
	public	void	UpdateDecreaseHP()
	{
		if ( isdecreasehp ) {
			// Contact damage ticks every 0.5 s. Skill 1 blocks the tick outright, and an active
			// type 1 shield child spends one armour instead of HP.
			if ( Time.time > lasttimeupdatedescreasehp ) {

				bool	havesupershield	=	myactiveskill.IsActive( 1 );
				
				if ( havesupershield ) {
					Utils.Log("have super shield");
					lasttimeupdatedescreasehp	=	Time.time + 0.5f;
					return;
				}

				bool	haveshield	=	myactiveskill.IsActive( 7 );
				
				if ( haveshield ) {
					for ( int i = 0 ; i < transform.childCount ; i++ ) {
						GameObject	child	=	transform.GetChild( i ).gameObject;
						if ( child.CompareTag( "electricShield" ) ) {
							PlayerShield	sc	=	child.GetComponent< PlayerShield >();
							//	if shield is actived
							if ( sc.ShieldType == 1 ) {
								sc.SendMessage( "DecreaseArmor" , SendMessageOptions.DontRequireReceiver );
								Utils.Log("have shield: decrease 1 armor");
								lasttimeupdatedescreasehp	=	Time.time + 0.5f;
								return;
							}
						}
					}	
				}
				
				Utils.Log("decrease hp " + hpdecrease);
				DecreaseHP((int)hpdecrease, true);
				
				lasttimeupdatedescreasehp	=	Time.time + 0.5f;
			}
		}
	}
	
	public	void	TakeDamage( int damage )
	{
		// The same shield checks as UpdateDecreaseHP, for a single hit with no tick timer. Damage
		// that gets through still passes DecreaseHP's passive shield and armour.
		bool	havesupershield	=	myactiveskill.IsActive( 1 );
		
		if ( havesupershield ) {
			Utils.Log("have super shield");
			return;
		}
		
		bool	haveshield	=	myactiveskill.IsActive( 7 );
		
		if ( haveshield ) {
			for ( int i = 0 ; i < transform.childCount ; i++ ) {
				GameObject	child	=	transform.GetChild( i ).gameObject;
				if ( child.CompareTag( "electricShield" ) ) {
					PlayerShield	sc	=	child.GetComponent< PlayerShield >();
					//	if shield is actived
					if ( sc.ShieldType == 1 ) {
						sc.SendMessage( "DecreaseArmor" , SendMessageOptions.DontRequireReceiver );
						Utils.Log("have shield: decrease 1 armor");
						return;
					}
				}
			}	
		}
		
		Utils.Log("decrease hp " + damage);
		DecreaseHP( damage , true );
	}


	private	void	InitTargetFinder()
	{
		// Readies two helper ships from pool 4: each gun gets its bullets under RootChildBullet
		// and starts with shooting off. They are pushed back for ActiveBabyComing to pop later.
		GameObject	emptygunslot	=	GameCore.Instance.poolPowerUpEffect.popFromPool( 4 );
		PlayerGun	weapongun	=	emptygunslot.transform.FindChild( "WeaponSlot/Weapon2/Guns/Gun" ).gameObject.GetComponent< PlayerGun >();
		weapongun.Init( false );
		weapongun.setNameRootPool( "RootChildBullet" );
		weapongun.InitBullets();
		weapongun.setIsShoot( false );
		GameCore.Instance.poolPowerUpEffect.pushToPool( emptygunslot , 4 );
		
		GameObject	emptygunslot1	=	GameCore.Instance.poolPowerUpEffect.popFromPool( 4 );
		weapongun	=	emptygunslot1.transform.FindChild( "WeaponSlot/Weapon2/Guns/Gun" ).gameObject.GetComponent< PlayerGun >();
		weapongun.Init( false );
		weapongun.setNameRootPool( "RootChildBullet" );
		weapongun.InitBullets();
		weapongun.setIsShoot( false );
		GameCore.Instance.poolPowerUpEffect.pushToPool( emptygunslot1 , 4 );
		
		// Creates both target finders at the ship and hides them until a helper needs one.
		targetF1	=	(GameObject)Instantiate( GameCore.Instance.resources.myGameObjects[ DataConst.ID_GAMEOBJ_TARGET_FINDER.ID ] , transform.position , Quaternion.identity );
		targetF2	=	(GameObject)Instantiate( GameCore.Instance.resources.myGameObjects[ DataConst.ID_GAMEOBJ_TARGET_FINDER.ID ] , transform.position , Quaternion.identity );
		targetF1.SetActive( false );
		targetF2.SetActive( false );
	}

	public	void	SetPlayerDeath( bool value )
	{
		// Weapons are toggled along with the object. Turning it off also shakes the camera and
		// vibrates the device.
		gameObject.SetActive( value );
		ActiveShoot( value );
		if ( value == false ) {
			Camera.main.gameObject.GetComponent<CamMoveBehavior>().Shake( 1f );
			Handheld.Vibrate();
		}
	}
	
	public	int	GetTotalPower()
	{
		return	totalPower;
	}
	
	public	int	GetCatCount()
	{
		return	CatCount;
	}
	
	public void IncreaseCat( int amount )
	{
		CatCount += amount;
	}
	
	public	int	GetCanCount()
	{
		return	CanCount;
	}
	
	public void IncreaseCan( int amount )
	{
		CanCount += amount;
	}
	
	public bool GetIsActiveShoot()
	{
		return isActiveShoot;
	}
}
