/*
 * Runs a tank boss that backs into view, fights in three phases and rolls on to a stop when
 * destroyed. CheckBossWarning, CheckActive and UpdateMove take it from the warning through a
 * braking appearance, and WeaponTweenDone ends that appearance and starts the fight. UpdateFight
 * refills listWeaponUsed every DeltaTimeStep seconds for the current FightingPhase. Each
 * per-weapon update then switches its node guns on and off inside that cycle, using activedgun and
 * TimeNextStep. HP thresholds in UpdateAttackMove lead to phase 2, then a drive off the bottom of
 * the view and back into phase 3, which adds power-up drops and a flickering shield. Death
 * movement, explosions and death material swaps finish it.
 */
using UnityEngine;
using System.Collections;

public class Boss2New : Boss
{
	/// <summary>
	/// Indices into the inherited bossAnim array: the body animator gets the movement, intro and
	/// death triggers, and the main gun animator gets its idle and attack triggers.
	/// </summary>
	public const int BOSS_ANIM_BODY_INDEX = 0;
	public const int BOSS_ANIM_MAIN_GUN_INDEX = 1;
	public const int BOSS_ANIM_MISSLE_INDEX = 2;
	public const int BOSS_ANIM_TURRET_LEFT_INDEX = 3;
	public const int BOSS_ANIM_TURRET_RIGHT_INDEX = 4;

	public const int MAIN_GUN_STATE_FINDING = 0;
	public const int MAIN_GUN_STATE_SHOOTING = 1;
	public const int MAIN_GUN_STATE_STOPED = 2;
	
	/// <summary>
	/// Slots of listWeaponUsed, which InitElem sizes to 8 to match these indices. UpdateWeaponUsed
	/// calls the update method of each slot whose value is 1.
	/// </summary>
	public const int WEAPON_INDEX_TURRET_LEFT   = 0;
	public const int WEAPON_INDEX_TURRET_RIGHT  = 1;
	public const int WEAPON_INDEX_MAIN_GUN      = 2;
	public const int WEAPON_INDEX_MISSLE        = 3;
	public const int WEAPON_INDEX_CANON_LEFT    = 4;
	public const int WEAPON_INDEX_CANON_RIGHT   = 5;
	public const int WEAPON_INDEX_CANON2_LEFT   = 6;
	public const int WEAPON_INDEX_CANON2_RIGHT  = 7;
	
	public const float TANK_SPEED_TO_WHEEL_SPEED = 5f;
	/// <summary>
	/// Number of mark objects prebuilt into poolWheelSign; the same value is passed as the pool
	/// capacity on every push.
	/// </summary>
	private const int lengPoolWheelSign = 30;
	private const int lengPoolFirstSign = 2;
	
	//BOSS NODE
	public const int BOSS_NODE_INDEX_TURRET_LEFT = 0;
	public const int BOSS_NODE_INDEX_TURRET_RIGHT = 1;
	public const int BOSS_NODE_INDEX_MAIN_GUN_LEFT = 2;
	public const int BOSS_NODE_INDEX_MAIN_GUN_RIGHT = 3;
	public const int BOSS_NODE_INDEX_MISSLE_LEFT = 4;
	public const int BOSS_NODE_INDEX_MISSLE_RIGHT = 5;
	public const int BOSS_NODE_INDEX_CANON_LEFT = 6;
	public const int BOSS_NODE_INDEX_CANON_RIGHT = 7;
	public const int BOSS_NODE_INDEX_CANON2_LEFT = 8;
	public const int BOSS_NODE_INDEX_CANON2_RIGHT = 9;
	
	public float appearbehaviormovespeed = 0f;
	public float appearbehaviorbraceacceletation = 0f;
	public GameObject ThapPhao;
	/// <summary>
	/// One 0/1 flag per nodeBoss entry, indexed by the BOSS_NODE_INDEX constants, recording whether
	/// this class last switched that node's gun on. It keeps each weapon update from calling
	/// ActiveNodeGunByIndex every frame. The missile and proximity-turret code keep the left and
	/// right flags equal and test only the left one.
	/// </summary>
	private int[] activedgun;
	public TweenPosition appearbehaviorposition;
	
	//FIGHTING BEHAVIOR
	public float DeltaTimeStep = 4.0f;
	/// <summary>
	/// Serves two timers. During the appearance it is the moment ThapPhao is shown. During a fight
	/// it is the end of the current weapon cycle, so TimeNextStep - DeltaTimeStep is the cycle
	/// start.
	/// </summary>
	private float TimeNextStep = 0.0f;
	private bool MissleOpen = false;
	private bool MissleFight = false;
	private bool TurretLeftOpen = false;
	private bool TurretRightOpen = false;
	private bool CanonLeftOpen = false;
	private bool CanonRightOpen = false;
	private bool CanonLeftOpen2 = false;
	private bool CanonRightOpen2 = false;
	private float tempspeed;
	/// <summary>
	/// 1 while the boss drives off the bottom of the view, 2 while it drives back in; read only
	/// while changetophase2 is set.
	/// </summary>
	private int changephasestep = 0;
	
	private float WheelSize = 5.9f;
	
	private bool isBrace = false;
	private float endBraceTime = 0;
	private bool isMakeBraceEffect = false;
	private bool isWeaponAppear = false;
	
	/// <summary>
	/// 0 until WeaponTweenDone, then 1, 2 and 3. It selects the weapon set in RandomWeaponUsed and
	/// the movement in UpdateAttackMove.
	/// </summary>
	private int FightingPhase = 0;
	
	private int MainGunState;
	
	private float timeupdatemaingun = 0f;
	private float timefightingmissle;
	
	private bool changetophase2;
	
	/// <summary>
	/// Wheel marks are laid only once the sign points reach this z; WeaponTweenDone sets it to the
	/// boss's z when the fight starts.
	/// </summary>
	private float CreateWheelSizePosZ = 693.8f;
	
	public GameObject PowerUpTemplate;
	public float deltatimegivepowerup;
	private PoolManager poolPowerUp;
	public PowerUpBox.PowerUpType _PowerUpType;
	private float lasttimegivepowerup = 0f;
	
	private bool runaway = false;
	
	private bool lastupdatebossdeath;
	
	private int[] listWeaponUsed;
	
	public GameObject[] TankWheel;
	public GameObject WheelSign;
	public GameObject FirstSign;
	private PoolManager poolWheelSign;
	private PoolManager poolFirstSign;
	
	public GameObject[] CreateSignPoint;
	public GameObject[] CreateSignPoint2;
	/// <summary>
	/// Z at which the next batch of wheel marks is due. 0 means no batch has been laid yet, which
	/// selects the first-sign pool.
	/// </summary>
	private float lastposcreatewheel = 0f;
	
	public GameObject[] _Effect;
	
	private bool ischangedeathmaterial = false;
	
	public GameObject Shield;
	/// <summary>
	/// timedisableshield ends the flicker window that UpdateGivePowerUp starts, needdisableshield
	/// marks that window as running, and lasttimeupdatedisable spaces the flicker toggles.
	/// </summary>
	private float timedisableshield = 0f;
	private bool needdisableshield = false;
	private float lasttimeupdatedisable = 0f;
	private float lasttimecorrectshieldcollider = 0f;
	
	public Transform[] listDeathElem;
	private bool isChangMaterialDeath;
	private float timeDeath;
	
	public override void InitElem ()
	{
		isNewBoss_V3 = true;
		
		// Raises ThapPhao 30 units on local y and aims the tween from there back to its placed
		// position, so it slides down into place when UpdateAppearMoving enables the tween; until
		// then it stays hidden.
		Vector3 exitpos = ThapPhao.transform.localPosition;
		exitpos.y += 30f;
		this.appearbehaviorposition.from = exitpos;
		this.appearbehaviorposition.to = ThapPhao.transform.localPosition;
		ThapPhao.transform.localPosition = exitpos;
		ThapPhao.SetActive(false);
		
		// All node guns start off. The length follows nodeBoss, so every BOSS_NODE_INDEX constant
		// used below must fall inside it.
		activedgun = new int[this.nodeBoss.Length];
		
		for (int i = 0;i<this.nodeBoss.Length;i++)
		{
			activedgun[i] = 0;
		}
		
		InitTankWheelSignPool();
		
		listWeaponUsed = new int[8];
		ResetListWeaponUsed();
		// The shield stays off through phases 1 and 2 and first comes on during the phase-change
		// drive.
		Shield.SetActive(false);
		SetShield(false);
	}
	
	private void InitTankWheelSignPool()
	{
		// Prebuilds inactive marks under one holder object: lengPoolWheelSign regular marks, plus
		// lengPoolFirstSign marks used only for the first pair ever laid.
		poolFirstSign = new PoolManager(1);
		poolWheelSign = new PoolManager(1);
		GameObject objholder = new GameObject();
		objholder.name = "BossTankWheelSign";
		for (int i = 0; i < lengPoolWheelSign; i++)
		{
			GameObject SignObj = (GameObject)Instantiate(WheelSign, Vector3.zero, WheelSign.transform.rotation);
			SignObj.transform.parent = objholder.transform;
			SignObj.SetActive (false);
			poolWheelSign.pushToPools(SignObj, 0, lengPoolWheelSign);
		}
		
		for (int i = 0; i < lengPoolFirstSign; i++)
		{
			GameObject SignObj = (GameObject)Instantiate(FirstSign, Vector3.zero, FirstSign.transform.rotation);
			SignObj.transform.parent = objholder.transform;
			SignObj.SetActive(false);
			poolFirstSign.pushToPools(SignObj, 0, lengPoolFirstSign);
		}
		
	}
	
	private void InitPowerUpPool()
	{
		poolPowerUp = new PoolManager(1);
		GameObject objholder = new GameObject();
		objholder.name = "BossPowerUpGiving";
		for (int i = 0; i < 3; i++)
		{
			GameObject obj = (GameObject)Instantiate(PowerUpTemplate, Vector3.zero, PowerUpTemplate.transform.rotation);
			obj.transform.parent = objholder.transform;
			obj.SetActive (false);
			poolPowerUp.pushToPools(obj, 0, 3);
		}
	}
	
	private void ResetListWeaponUsed()
	{
		for (int i=0; i<listWeaponUsed.Length; ++i)
		{
			listWeaponUsed[i] = 0;
		}
	}
	
	public override void CorrectCollider ()
	{
	}
	
	public override void CheckBossWarning ()
	{
	    // Once the boss's screen y drops below distanceActive, the warning is shown a single time,
	    // guarded by isWarning. The same sound is queued five times at delays of 0, 1, 2, 3 and 4
	    // seconds, and the player's cut-screen action starts; WeaponTweenDone later finishes it.
	    if (bossscreenpos.y < distanceActive)
	    {
			if (IGMMng.Instance != null && isWarning == false)
			{
				IGMMng.Instance.ShowBossWarning(true);
				isWarning = true;
				
				for (int i=0; i<5; ++i)
			    	 SoundManager.instance.PlayWithDelay(1, i * 1.0f, 1.0f);
				
				GameInstance.playerscript.StartCutScreenAction();
			}
	    }
	}
	
	public override void DisableBossWarning ()
	{
		// Hides the warning once, at a lower screen point than CheckBossWarning. With
		// distanceActive 900, the warning shows below y 900 and hides below y 630.
		if (bossscreenpos.y < distanceActive * 0.7f && !isDisWarning)
		{
			isDisWarning = true;
			IGMMng.Instance.ShowBossWarning(false);
		}
	}
	
	public override void CheckActive ()
	{
		// Starts movement when the boss's screen y falls to distanceActive / 2.25 (for example 400
		// when distanceActive is 900), but not while a death is pending. The collider is enabled
		// only from here on, and the HP bar is built from baseHP.
		if (Camera.main.WorldToScreenPoint(transform.position).y <= this.distanceActive / 2.25f && !isActiveMove && !isWaitForDeath)
	    {
			isActiveMove = true;
			Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(0f, 0.4f);
			IGMMng.Instance.InitBossHPBar(baseHP, 3);
			collider.enabled = true;
		}
	}
	
	public void WeaponTweenDone()
	{
		// Ends the appearance and starts phase 1. It records the current z as the point where
		// wheel marks may begin, gives the camera back its default speed and finishes the
		// cut-screen action. TimeNextStep is set one second ahead, so UpdateFight picks the first
		// weapon set after that second.
		bossAnim[BOSS_ANIM_MAIN_GUN_INDEX].SetTrigger("isIdle_1");
		bossAnim[BOSS_ANIM_BODY_INDEX].SetTrigger("tgMove_1");
		CreateWheelSizePosZ = transform.position.z;
		appearbehaviorposition.enabled = false;
		Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().UseDefaultSpeed(2.5f);
		GameInstance.playerscript.FinishCutScreenAction();
		
		SetBossState(BossDef.STATE.FIGHT);
		SetBossStepFight(BossDef.STEPFIGHT.FIGHT_1);
		FightingPhase = 1;
		TimeNextStep = Time.time + 1.0f;
		drawHPBar = true;
		
		PlayEffect(true, false);
	}
	
	public override void UpdateMove ()
	{
		// Appearance runs in BEGIN. Attack movement runs in FIGHT unless a phase change is under
		// way, and the phase-change drive runs while changetophase2 is set. These three run only
		// while isActiveMove is true, but death movement runs regardless of it.
		if (isActiveMove)
		{
			if (bossState == BossDef.STATE.BEGIN)
			{
				UpdateAppearMoving();
			}
			if (bossState == BossDef.STATE.FIGHT && !changetophase2)
			{
				UpdateAttackMove();
			}
			if (changetophase2)
			{
				UpdateMovingChangePhase2();
			}
		}

		if (bossState == BossDef.STATE.DEATH)
		{
			UpdateDeathMove();
		}
	}
	
	private void RandomWeaponUsed()
	{
		// Switches on the slots for the current phase after UpdateFight has cleared them: turrets
		// and main gun in phase 1; second canons, main gun and missiles in phase 2; first canons
		// and main gun in phase 3. Each phase sets the main gun's first shot 3 s into the cycle.
		if (FightingPhase==1)
		{
			listWeaponUsed[WEAPON_INDEX_TURRET_LEFT] = 1;
			listWeaponUsed[WEAPON_INDEX_TURRET_RIGHT] = 1;
			listWeaponUsed[WEAPON_INDEX_MAIN_GUN] = 1;
			timeupdatemaingun = Time.time + 3.0f;
		}
		if (FightingPhase==2)
		{
			listWeaponUsed[WEAPON_INDEX_CANON2_LEFT] = 1;
			listWeaponUsed[WEAPON_INDEX_CANON2_RIGHT] = 1;
			listWeaponUsed[WEAPON_INDEX_MAIN_GUN] = 1;
			timeupdatemaingun = Time.time + 3.0f;
			listWeaponUsed[WEAPON_INDEX_MISSLE] = 1;
		}
		if (FightingPhase==3)
		{
			listWeaponUsed[WEAPON_INDEX_CANON_LEFT] = 1;
			listWeaponUsed[WEAPON_INDEX_CANON_RIGHT] = 1;
			listWeaponUsed[WEAPON_INDEX_MAIN_GUN] = 1;
			timeupdatemaingun = Time.time + 3.0f;
		}
	}
	
	private void UpdateWeaponUsed()
	{
		for (int i=0; i<listWeaponUsed.Length; ++i)
		{
			if (listWeaponUsed[i] == 1)
			{
				switch(i)
				{
					case WEAPON_INDEX_TURRET_LEFT: UpdateTurretLeft(); break;
					case WEAPON_INDEX_TURRET_RIGHT: UpdateTurretRight(); break;
					case WEAPON_INDEX_MAIN_GUN: UpdateMainGun(); break;
					case WEAPON_INDEX_MISSLE: UpdateMissle(); break;
					case WEAPON_INDEX_CANON_LEFT: UpdateCanonLeft(); break;
					case WEAPON_INDEX_CANON_RIGHT: UpdateCanonRight(); break;
					case WEAPON_INDEX_CANON2_LEFT: UpdateCanonLeft2(); break;
					case WEAPON_INDEX_CANON2_RIGHT: UpdateCanonRight2(); break;
				}
			}
		}
	}
	
	public override void UpdateFight (BossDef.STEPFIGHT stepFight)
	{
		// Every DeltaTimeStep seconds the slot list is cleared and refilled for the current phase,
		// then every slot set to 1 is updated each frame. Nothing here runs while the boss is
		// changing phase.
		if (!changetophase2)
		{
			if (Time.time > TimeNextStep)
			{
				ResetListWeaponUsed();
				RandomWeaponUsed();
				TimeNextStep = Time.time + DeltaTimeStep;
			}
		
			UpdateWeaponUsed();
		}
	}
	
	private void UpdateCanonLeft2()
	{
		// A cycle starts at s = TimeNextStep - DeltaTimeStep. The open flag is set after s + 0.5,
		// the gun goes on after s + 1.0 and off after TimeNextStep - 0.5. With DeltaTimeStep 4 and
		// a cycle starting at 10 s, the canon fires from 11 to 13.5. This early return keeps it
		// from reopening in the last half second before the next cycle at 14.
		if (Time.time > TimeNextStep - 0.5f && CanonLeftOpen2 == false)
		{
			return;
		}
		
		if (CanonLeftOpen2 == false && Time.time > TimeNextStep - DeltaTimeStep + 0.5f)
		{
			CanonLeftOpen2 = true;
		}
		
		if (activedgun[BOSS_NODE_INDEX_CANON2_LEFT]==0 && Time.time > TimeNextStep-DeltaTimeStep+1.0f)
		{
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_CANON2_LEFT, true, true, true, true);
			activedgun[BOSS_NODE_INDEX_CANON2_LEFT] = 1;
		}
		
		if (CanonLeftOpen2 == true && Time.time > TimeNextStep - 0.5f)
		{
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_CANON2_LEFT, false, true, true, true);
			activedgun[BOSS_NODE_INDEX_CANON2_LEFT]=0;
			CanonLeftOpen2 = false;
		}
	}
	
	private void UpdateCanonRight2()
	{
		// Same timing as UpdateCanonLeft2, applied to the second right canon node.
		if (Time.time > TimeNextStep - 0.5f && CanonRightOpen2 == false)
		{
			return;
		}
		
		if (CanonRightOpen2 == false && Time.time > TimeNextStep - DeltaTimeStep + 0.5f)
		{
			CanonRightOpen2 = true;
		}
		
		if (activedgun[BOSS_NODE_INDEX_CANON2_RIGHT]==0 && Time.time > TimeNextStep-DeltaTimeStep+1.0f)
		{
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_CANON2_RIGHT, true, true, true, true);
			activedgun[BOSS_NODE_INDEX_CANON2_RIGHT] = 1;
		}
		
		if (CanonRightOpen2 == true && Time.time > TimeNextStep - 0.5)
		{
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_CANON2_RIGHT, false, true, true, true);
			activedgun[BOSS_NODE_INDEX_CANON2_RIGHT]=0;
			CanonRightOpen2 = false;
		}
	}
	
	private void UpdateCanonLeft()
	{
		// Same timing as UpdateCanonLeft2, applied to the first left canon node used in phase 3.
		if (Time.time > TimeNextStep - 0.5f && CanonLeftOpen == false)
		{
			return;
		}
		
		if (CanonLeftOpen == false && Time.time > TimeNextStep - DeltaTimeStep + 0.5f)
		{
			CanonLeftOpen = true;
		}
		
		if (activedgun[BOSS_NODE_INDEX_CANON_LEFT]==0 && Time.time > TimeNextStep-DeltaTimeStep+1.0f)
		{
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_CANON_LEFT, true, true, true, true);
			activedgun[BOSS_NODE_INDEX_CANON_LEFT] = 1;
		}
		
		if (CanonLeftOpen == true && Time.time > TimeNextStep - 0.5f)
		{
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_CANON_LEFT, false, true, true, true);
			activedgun[BOSS_NODE_INDEX_CANON_LEFT]=0;
			CanonLeftOpen = false;
		}
	}
	
	private void UpdateCanonRight()
	{
		// Same timing as UpdateCanonLeft2, applied to the first right canon node used in phase 3.
		if (Time.time > TimeNextStep - 0.5f && CanonRightOpen == false)
		{
			return;
		}
		
		if (CanonRightOpen == false && Time.time > TimeNextStep - DeltaTimeStep + 0.5f)
		{
			CanonRightOpen = true;
		}
		
		if (activedgun[BOSS_NODE_INDEX_CANON_RIGHT]==0 && Time.time > TimeNextStep-DeltaTimeStep+1.0f)
		{
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_CANON_RIGHT, true, true, true, true);
			activedgun[BOSS_NODE_INDEX_CANON_RIGHT] = 1;
		}
		
		if (CanonRightOpen == true && Time.time > TimeNextStep - 0.5)
		{
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_CANON_RIGHT, false, true, true, true);
			activedgun[BOSS_NODE_INDEX_CANON_RIGHT]=0;
			CanonRightOpen = false;
		}
	}
	
	private void UpdateTurretLeft()
	{
		// Same timing as UpdateCanonLeft2, applied to the left turret node in phase 1.
		if (Time.time > TimeNextStep - 0.5f && TurretLeftOpen == false)
		{
			return;
		}
		
		if (TurretLeftOpen == false && Time.time > TimeNextStep - DeltaTimeStep + 0.5f)
		{
			TurretLeftOpen = true;
		}
		
		if (activedgun[BOSS_NODE_INDEX_TURRET_LEFT]==0 && Time.time > TimeNextStep-DeltaTimeStep+1.0f)
		{
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_TURRET_LEFT, true, true, true, true);
			activedgun[BOSS_NODE_INDEX_TURRET_LEFT] = 1;
		}
		
		if (TurretLeftOpen == true && Time.time > TimeNextStep-0.5f)
		{
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_TURRET_LEFT, false, true, true, true);
			activedgun[BOSS_NODE_INDEX_TURRET_LEFT]=0;
			TurretLeftOpen = false;
		}
	}
	
	private void UpdateTurretRight()
	{
		// Same timing as UpdateCanonLeft2, applied to the right turret node in phase 1.
		if (Time.time > TimeNextStep - 0.5f && TurretRightOpen == false)
		{
			return;
		}
		
		if (TurretRightOpen == false && Time.time > TimeNextStep - DeltaTimeStep + 0.5f)
		{
			TurretRightOpen = true;
		}
		
		if (activedgun[BOSS_NODE_INDEX_TURRET_RIGHT]==0 && Time.time > TimeNextStep-DeltaTimeStep+1.0f)
		{
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_TURRET_RIGHT, true, true, true, true);
			activedgun[BOSS_NODE_INDEX_TURRET_RIGHT] = 1;
		}
		
		if (TurretRightOpen == true && Time.time > TimeNextStep-0.5f)
		{
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_TURRET_RIGHT, false, true, true, true);
			activedgun[BOSS_NODE_INDEX_TURRET_RIGHT]=0;
			TurretRightOpen = false;
		}
	}
	
	private void UpdateMainGun()
	{
		// Fires when timeupdatemaingun passes, then re-arms 3 s later. RandomWeaponUsed resets the
		// timer to 3 s after each cycle start, so with the default 4 s cycle the shot at s + 3 is
		// the only one per cycle: its re-arm at s + 6 is overwritten by s + 7 at the next cycle.
		if (Time.time > timeupdatemaingun)
		{
			TankWeaponShoot();
			timeupdatemaingun = Time.time + 3f;
		}
		
		Vector3 hitpoint = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(GameInstance.mainPlayer.transform.position, ThapPhao.transform.position.y);
		Quaternion rotation = Quaternion.LookRotation(hitpoint - ThapPhao.transform.position);
		// ThapPhao turns toward the point derived from the player's position at its own height, by
		// at most 45 degrees per second, so it trails a fast-moving player.
		ThapPhao.transform.rotation = Quaternion.RotateTowards(ThapPhao.transform.rotation, rotation, Time.deltaTime*45);
	}
	
	private void UpdateMissle()
	{
		// Same open, fire and close window as the canons, but both missile nodes switch together
		// and only the left flag is tested.
		if (Time.time > TimeNextStep - 0.5f && MissleOpen == false)
		{
			return;
		}
		
		if (MissleOpen == false  && Time.time > TimeNextStep - DeltaTimeStep + 0.5f)
		{
			MissleOpen = true;
		}
		
		if (activedgun[BOSS_NODE_INDEX_MISSLE_LEFT]==0 && Time.time > TimeNextStep-DeltaTimeStep+1.0f)
		{
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_MISSLE_LEFT, true, false, false, true);
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_MISSLE_RIGHT, true, false, false, true);
			activedgun[BOSS_NODE_INDEX_MISSLE_LEFT] = 1;
			activedgun[BOSS_NODE_INDEX_MISSLE_RIGHT] = 1;
		}
		
		if (MissleOpen == true && Time.time > TimeNextStep-0.5f)
		{
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_MISSLE_LEFT, false, false, false, true);
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_MISSLE_RIGHT, false, false, false, true);
			activedgun[BOSS_NODE_INDEX_MISSLE_LEFT]=0;
			activedgun[BOSS_NODE_INDEX_MISSLE_RIGHT]=0;
			MissleOpen = false;
		}
	}
	
	private void TankWeaponShoot()
	{
		// Plays the main gun attack trigger, then makes every node whose first child carries a
		// BossTankWeapon fire once. GetChild(0) is called on every node, so each node needs at
		// least one child.
		bossAnim[BOSS_ANIM_MAIN_GUN_INDEX].SetTrigger("tgAtt_1");
		for (int i=0; i<nodeBoss.Length; ++i)
		{
			BossTankWeapon weapon = nodeBoss[i].transform.GetChild(0).GetComponent<BossTankWeapon>();
			if (weapon != null)
			{
				weapon.OneShoot ();
			}
		}
	}
	
	private void TankMissleFighting()
	{
		for (int i=0; i<nodeBoss.Length; ++i)
		{
			BossWeapon weapon = nodeBoss[i].transform.GetChild(0).GetComponent<BossWeapon>();
			if (weapon != null)
			{
				if (i == BOSS_NODE_INDEX_MISSLE_LEFT || i == BOSS_NODE_INDEX_MISSLE_RIGHT)
				{
					weapon.OneShoot ();
				}
			}
		}
	}
	
	private void UpdateMovingChangePhase2()
	{
		// In step 1 the boss stands still until its z is within 35 of the camera bottom. It then
		// drives along transform.forward at 20 units per second, laying run-away marks, until it
		// is 20 below the bottom. That exit test needs z to fall, so forward lowers z here.
		if (changephasestep == 1)
		{
			float bottomy = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetBottomCameraByY(this.gameObject.transform.position.y);
			
			if (transform.position.z < bottomy + 35 && !runaway)
			{
				runaway = true;
				PlayEffect(false);
			}
			if (runaway)
			{
				UpdateWheelSignRunAway();
				SetWheelSpeed(20f);
				transform.position += transform.forward * Time.deltaTime * 20;
			}
			else
			{
				SetWheelSpeed(0f);
			}
			if (transform.position.z < bottomy - 20)
			{
				changephasestep = 2;
				// Resetting the rotation makes the same forward drive in step 2 raise z, bringing
				// the boss back in. The shield goes on here and stays on into phase 3 until the
				// first flicker.
				transform.rotation = Quaternion.identity;
				ThapPhao.transform.localRotation = Quaternion.identity;
				Shield.SetActive(true);
				SetShield(true);
				if (GameInstance.mainPlayerInfo.tutorial.NeedToDoTrigger(2, new object[]{GameLoop.instance.getMapId()}))
				{
					GameInstance.mainPlayerInfo.tutorial.DoTrigger(2, 3000, new object[0]);
				}
			}
		}
		else if (changephasestep == 2)
		{
			SetWheelSpeed(20f);
			transform.position += transform.forward * Time.deltaTime * 20;
			float centery = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetBottomCameraByY(this.gameObject.transform.position.y);
			// Once the boss is back 6 units above the camera bottom, fighting resumes in phase 3,
			// with its first weapon cycle one second later.
			if (transform.position.z > centery + 6)
			{
				changetophase2 = false;
				GameInstance.playerscript.FinishCutScreenAction();
				SetBossStepFight(BossDef.STEPFIGHT.FIGHT_1);
				TimeNextStep = Time.time + 1.0f;
				FightingPhase = 3;
			}
		}
	}
	
	private void UpdateDeathMove()
	{
		// The first call plays the death trigger and switches off the canons and turrets. From
		// then on the boss drives forward at moveSpeed until it is 30 above the camera bottom,
		// then stops, and its body animator is disabled to freeze the pose. The death materials
		// are applied once, when it passes 27.5.
		if (lastupdatebossdeath == false)
		{
			bossAnim[BOSS_ANIM_BODY_INDEX].SetTrigger("isDeath");
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_CANON_LEFT, false, true, true, true);
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_CANON_RIGHT, false, true, true, true);
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_TURRET_LEFT, false, false, false, true);
			ActiveNodeGunByIndex (BOSS_NODE_INDEX_TURRET_RIGHT, false, false, false, true);
			lastupdatebossdeath = true;
		}
		float centery = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetBottomCameraByY(this.gameObject.transform.position.y);
		if (!ischangedeathmaterial)
		{
			if (transform.position.z > centery + 27.5f)
			{
				ischangedeathmaterial = true;
				ChangeBossDeathMaterial();
				ChangeBossDeathMaterialTankWheel();
			}
		}
		if (transform.position.z < centery + 30)
		{
			SetWheelSpeed(moveSpeed);
			transform.position += transform.forward * Time.deltaTime * moveSpeed;
		}
		else
		{
			this.SetWheelSpeed(0f);
			bossAnim[BOSS_ANIM_BODY_INDEX].enabled = false;
		}
	}
	
	private void UpdateAttackMove()
	{
		// In phases 1 and 2 the boss backs along -forward while laying marks. With baseHP 600,
		// phase 2 starts below 500 HP and the phase change below 400. A drop straight past 400
		// during phase 1 skips phase 2.
		if (FightingPhase == 1 || FightingPhase == 2)
		{
			SetWheelSpeed(moveSpeed, false);
			transform.position += -transform.forward * Time.deltaTime * moveSpeed;
			UpdateWheelSignAttackMove();
			if (this.crtHP <  this.baseHP*5/6 && FightingPhase == 1)
			{
				FightingPhase = 2;
				TimeNextStep = Time.time + 0.5f;
			}
			
			// The second canons and missiles are switched off here because UpdateFight stops
			// updating them once changetophase2 is set, so their own closing step would not run.
			// Setting that flag also stops UpdateMove calling this method, so this block runs
			// once.
			if ( this.crtHP < baseHP*2/3)
			{
				tempspeed = this.moveSpeed;
				ActiveNodeGunByIndex (BOSS_NODE_INDEX_CANON2_LEFT, false, true, true, true);
				ActiveNodeGunByIndex (BOSS_NODE_INDEX_CANON2_RIGHT, false, true, true, true);
				ActiveNodeGunByIndex (BOSS_NODE_INDEX_MISSLE_LEFT, false, false, false, true);
				ActiveNodeGunByIndex (BOSS_NODE_INDEX_MISSLE_RIGHT, false, false, false, true);
				GameInstance.playerscript.StartCutScreenAction();
				changetophase2 = true;
				changephasestep = 1;
				bossAnim[BOSS_ANIM_BODY_INDEX].SetTrigger ("tgIntro_3");
				PlayEffect(true, true);
			}
		}
		// Phase 3 drives forward and layers power-up drops, proximity turrets and the shield cycle
		// on top of the weapon cycle from UpdateFight.
		if (FightingPhase == 3)
		{
			SetWheelSpeed(moveSpeed);
			transform.position += transform.forward * Time.deltaTime * moveSpeed;
			UpdateGivePowerUp();
			UpdateRandomWeapon();
			UpdateBossShield();
			UpdateShieldColliderPos();
		}
	}
	
	private void UpdateAppearMoving()
	{
		// Backs in at appearbehaviormovespeed. Once z passes 50 above the camera bottom it brakes
		// by appearbehaviorbraceacceletation per second, clamped at zero. It plays an explosion
		// 0.69 s in, and shows ThapPhao with its slide-down tween 2.25 s in. The speed field
		// itself is reduced, so its set value is used up by one appearance.
		SetWheelSpeed(appearbehaviormovespeed, false);
		transform.position += -transform.forward * Time.deltaTime * appearbehaviormovespeed;
		float centery = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetBottomCameraByY(this.gameObject.transform.position.y);
		if (transform.position.z > centery + 50f && !isBrace)
		{
			isBrace = true;
			bossAnim[BOSS_ANIM_BODY_INDEX].SetTrigger("isIntro_2");
			TimeNextStep = Time.time + 2.25f;
			endBraceTime = Time.time + 0.69f;
		}
		
		if (isBrace)
		{
			appearbehaviormovespeed -= appearbehaviorbraceacceletation * Time.deltaTime;
			if (appearbehaviormovespeed < 0)
			{
				appearbehaviormovespeed = 0;
			}
			if (isMakeBraceEffect == false)
			{
				if (Time.time > endBraceTime)
				{
					isMakeBraceEffect = true;
					Explosion.Play (lengPoolWheelSign, transform.position);
				}
			}
			if (Time.time > TimeNextStep && !isWeaponAppear)
			{
				isWeaponAppear = true;
				appearbehaviorposition.enabled = true;
				ThapPhao.SetActive(true);
			}
		}
	}
	
	
	private IEnumerator explosionFirstDeath()
	{
		Vector3 pos = transform.position;
		for (int i=0; i<16; ++i)
		{
			int explosionID = (GameCore.Instance.RandomRange(0,100)<50? 1 : 6);
			int posindex = GameCore.Instance.RandomRange(0,ExplosionPoint.Length);
			pos = ExplosionPoint[posindex].transform.position;
			Explosion.Play(explosionID, pos, ExplosionPoint[posindex].transform);
			yield return new WaitForSeconds(0.4f);
		}
	}
	
	private void UpdateRandomWeapon()
	{
		// Both turrets run only while the player's z is less than 5 above the boss's z. The left
		// flag alone tracks the pair, so crossing that line switches both on or off once rather
		// than every frame.
		if (GameInstance.mainPlayer.transform.position.z < transform.position.z + 5)
		{
			if (activedgun[BOSS_NODE_INDEX_TURRET_LEFT] == 0)
			{
				ActiveNodeGunByIndex (BOSS_NODE_INDEX_TURRET_LEFT, true, false, false, true);
				ActiveNodeGunByIndex (BOSS_NODE_INDEX_TURRET_RIGHT, true, false, false, true);
				activedgun[BOSS_NODE_INDEX_TURRET_LEFT] = 1;
				activedgun[BOSS_NODE_INDEX_TURRET_RIGHT] = 1;
			}
		}
		else
		{
			if (activedgun[BOSS_NODE_INDEX_TURRET_LEFT] == 1)
			{
				ActiveNodeGunByIndex (BOSS_NODE_INDEX_TURRET_LEFT, false, false, false, true);
				ActiveNodeGunByIndex (BOSS_NODE_INDEX_TURRET_RIGHT, false, false, false, true);
				activedgun[BOSS_NODE_INDEX_TURRET_LEFT] = 0;
				activedgun[BOSS_NODE_INDEX_TURRET_RIGHT] = 0;
			}
		}
	}
	
	private void UpdateGivePowerUp()
	{
		// lasttimegivepowerup holds the next drop time and starts at 0, so the first box drops as
		// soon as phase 3 begins and later ones every deltatimegivepowerup seconds. A box appears
		// at a random x between -8 and 8, height 20, just past the top of the view. Each drop also
		// starts a 1.5 s shield flicker.
		if (Time.time > lasttimegivepowerup)
		{
			PowerUpBox createbox = Utils.CreatePowerUpBox(new Vector3( 
				GameCore.Instance.RandomRange(-8, 8), 
				20, 
				Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetTopCameraByY(20f) + 2f
				), _PowerUpType, false);
			lasttimegivepowerup = Time.time + deltatimegivepowerup;
			needdisableshield = true;
			timedisableshield = Time.time + 1.5f;
		}
	}
	
	private void UpdateBossShield()
	{
		// While the flicker runs, the shield toggles every 0.1 s, about 15 times in 1.5 s. It is
		// then switched off, and EnableShield is started to restore it 7.5 s later, leaving an
		// unshielded window after each drop.
		if (needdisableshield)
		{
			if (Time.time > lasttimeupdatedisable)
			{
				Shield.SetActive(!Shield.activeSelf);
				SetShield(Shield.activeSelf);
				lasttimeupdatedisable = Time.time + 0.1f;
			}
			if (Time.time > timedisableshield)
			{
				Shield.SetActive(false);
				SetShield(false);
				StartCoroutine("EnableShield", 7.5f);
				needdisableshield = false;
			}
		}
	}
	
	private IEnumerator EnableShield(float time)
	{
		// Restores the shield only if the boss is still in FIGHT, so a boss that has died
		// meanwhile keeps it off.
		yield return new WaitForSeconds(time);
		if (bossState == BossDef.STATE.FIGHT)
		{
			Shield.SetActive(true);
			SetShield(true);
		}
	}
	
	public override void UpdateDeathBehavior ()
	{
	}
	
	public void SetWheelSpeed(float TankSpeed, bool isforward = true)
	{
	}
	
	private void UpdateWheelSignAttackMove()
	{
		// Lays a batch of four mark pairs, one row at each sign point, spaced WheelSize apart
		// along z. With the first point at z 700, marks go at 700, 705.9, 711.8 and 717.7, and the
		// next batch is due at 723.6, so the rows join up as the boss backs along +z. Only the
		// first pair of the very first batch comes from poolFirstSign.
		if (CreateSignPoint[0].transform.position.z < CreateWheelSizePosZ)
		{
			return;
		}
		
		if (CreateSignPoint[0].transform.position.z < lastposcreatewheel)
		{
			return;
		}
		
		bool firstsign = false;
		
		for (int i=0; i<4; ++i)
		{
			PoolManager tempPool;
			if (lastposcreatewheel == 0 && !firstsign)
			{
				firstsign = true;
				tempPool = poolFirstSign;
			}
			else
			{
				tempPool = poolWheelSign;
			}
			Vector3 spos1 = CreateSignPoint[0].transform.position;
			spos1.z += i * WheelSize;
			// Each mark is pushed back into its pool right after it is placed and is left active
			// in the scene.
			GameObject ws1 = tempPool.popFromPool(0);
			ws1.transform.position = spos1;
			ws1.transform.rotation = WheelSign.transform.rotation;
			tempPool.pushToPools(ws1, 0, lengPoolWheelSign);
			ws1.SetActive(true);
			
			Vector3 spos2 = CreateSignPoint[1].transform.position;
			spos2.z += i * WheelSize;
			GameObject ws2 = tempPool.popFromPool(0);
			ws2.transform.position = spos2;
			ws2.transform.rotation = WheelSign.transform.rotation;
			tempPool.pushToPools(ws2, 0, lengPoolWheelSign);
			ws2.SetActive(true);
		}
		
		lastposcreatewheel = CreateSignPoint[0].transform.position.z + 4 * WheelSize; 
	}
	
	private void UpdateWheelSignRunAway()
	{
		// Mirror of the attack-move marks for the drive toward lower z. Each batch holds three
		// pairs, and the next is due once the point falls 17.7 (3 × 5.9) below the current one.
		// The attack-move threshold left in lastposcreatewheel lies above, so the first call lays
		// a batch at once.
		if (CreateSignPoint2[0].transform.position.z < CreateWheelSizePosZ)
		{
			return;
		}
		
		if (CreateSignPoint2[0].transform.position.z > lastposcreatewheel)
		{
			return;
		}
		
		for (int i=0; i<3; ++i)
		{
			PoolManager tempPool = poolWheelSign;
			Vector3 spos1 = CreateSignPoint2[0].transform.position;
			spos1.z += i * WheelSize;
			GameObject ws1 = tempPool.popFromPool(0);
			ws1.transform.position = spos1;
			ws1.transform.rotation = WheelSign.transform.rotation;
			tempPool.pushToPools(ws1, 0, lengPoolWheelSign);
			ws1.SetActive(true);
			
			Vector3 spos2 = CreateSignPoint2[1].transform.position;
			spos2.z += i * WheelSize;
			GameObject ws2 = tempPool.popFromPool(0);
			ws2.transform.position = spos2;
			ws2.transform.rotation = WheelSign.transform.rotation;
			tempPool.pushToPools(ws2, 0, lengPoolWheelSign);
			ws2.SetActive(true);
		}
		lastposcreatewheel = CreateSignPoint2[0].transform.position.z - 3 * WheelSize;
	}
	
	private void PlayEffect(bool istrue, bool loop = false) 
	{
		// Turns every effect object on or off, sets its loop flag and restarts its particle
		// system. The phase change plays them looping; the fight start and the run-away play them
		// once.
		for (int i=0; i<_Effect.Length; ++i)
		{
			_Effect[i].SetActive(istrue);
			_Effect[i].particleSystem.loop = loop;
			_Effect[i].particleSystem.Play();
		}
	}
	
	public void ChangeBossDeathMaterialTankWheel()
	{
		// Applies the death material to the tank wheels too. Null entries and entries without a
		// renderer are skipped, and nothing changes if the material does not load.
		Material newmat = ResourceManager.LoadMaterial(GetDeathMaterialName());
		if (newmat != null && TankWheel != null)
		{
			for (int i=0; i<TankWheel.Length; ++i)
			{
				if (TankWheel[i] != null && TankWheel[i].renderer)
				{
					TankWheel[i].renderer.material = newmat;
				}
			}
		}
	}
	
	private void UpdateShieldColliderPos()
	{
		// Moves the shield's sphere collider centre to the point GetRayCastHitPoint returns for
		// the shield at height 20. The world offset is divided by lossyScale.y to get local units,
		// then passed through Utils.TransformRotation. The radius is fixed at 0.4 local units.
		if (Time.time < lasttimecorrectshieldcollider)
		{
			return;
		}
		Vector3 hitpoint = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(Shield.transform.position, 20f);
		SphereCollider collider = Shield.GetComponent<SphereCollider>();
		if (collider != null)
		{
			Vector3 realvalue = (hitpoint - Shield.transform.position) / Shield.transform.lossyScale.y;
			collider.center = Utils.TransformRotation(Shield.transform, realvalue);
			collider.radius = 0.4f;
		}
		lasttimecorrectshieldcollider = Time.time;
	}
	
	public override IEnumerator explosionMySelf()
	{
		// Iterations 0 to 13 play a random small explosion at a random ExplosionPoint. Iteration
		// 14 plays the big one at BigExplosionPoint: id 20 for the two named boss objects, 9
		// otherwise. Iteration 15 adds a 1.5 s pause. With the 0.4 s wait after each, the sequence
		// lasts 16 × 0.4 + 1.5 = 7.9 s.
		Vector3 pos = transform.position;
		for (int i=0; i<16; ++i)
		{
			if (i == 15)
			{
				yield return new WaitForSeconds(1.5f);
			}
			else if (i == 14)
			{
				pos = BigExplosionPoint.transform.position;
				if (this.gameObject.name.CompareTo("Boss_005") == 0)
				{
				    Explosion.Play(20, pos, BigExplosionPoint.transform);
				}
                else if (this.gameObject.name.CompareTo("Boss_002") == 0)
                {
                    Explosion.Play(20, pos, BigExplosionPoint.transform);
                }
				else
				{
					Explosion.Play(9, pos, BigExplosionPoint.transform);
				}
			}
			else
			{
				int explosionID = (GameCore.Instance.RandomRange(0,100)<50? 1 : 6);
				int posindex = GameCore.Instance.RandomRange(0,ExplosionPoint.Length);
				pos = ExplosionPoint[posindex].transform.position;
				Explosion.Play(explosionID, pos, ExplosionPoint[posindex].transform);
			}
			yield return new WaitForSeconds(0.4f);
		}
	}

    override public void DeathListenner ()
    {
        // Once a death is pending, movement stops after waitStopMove. After waitDeathTime the
        // explosion coroutine stops and the win is shown. With stars to drop, they spawn at the
        // death point and the end screen waits 5 s while the player does its win move; without
        // stars, the result is set and the end screen shown at once.
        if (this.isWaitForDeath == true)
	    {
			if (isActiveMove && waitStopMove < Time.time)
			{
				isActiveMove = false;
			}
			
		    if (this.waitDeathTime < Time.time)
		    {
				this.StopCoroutine("explosionMySelf");
				if (starDrop > 0)
				{
					Utils.CLog("create stars");
					StarPatternHelper.CreateStarByPattern(GetDeathPoint(), starDrop);
					if (IGMMng.Instance != null)
					{
						IGMMng.Instance.ShowEndGameWithTimer(true, 5f);
                        GameInstance.playerscript.ActiveMoveWinGame();
					}
					else
					{
						Utils.LogError("IGMMng does not exit!");
					}
				}
				else
				{
				    if (IGMMng.Instance != null)
				    {
					    IGMMng.Instance.setEndGameResult (true);
					    IGMMng.Instance.ShowEndGame(true);
				    }
				    else
				    {
					    Utils.LogError("IGMMng does not exit!");
				    }
				}
		        this.isDeath = true;
		    }
	    }
    }

	public override void UpdateDeath ()
	{
		base.UpdateDeath ();
		// timeDeath accumulates frame time after the check, so the swap happens once, on the first
		// call after more than 6.5 s of UpdateDeath calls. UpdateDeathMove may already have
		// applied the same material.
		if (!isChangMaterialDeath && timeDeath > 6.5f)
		{
			ChangeBossDeathMaterial();
			isChangMaterialDeath = true;
		}
		timeDeath += Time.deltaTime;
	}
	
	public override void ChangeBossDeathMaterial ()
	{
		// Loads the material named by GetDeathMaterialName and assigns it to each listed element
		// that has a renderer. A failed load or a missing list leaves the elements unchanged.
		Material newmat = ResourceManager.LoadMaterial(GetDeathMaterialName());
		if (newmat != null && listDeathElem != null)
		{
			for (int i=0; i<listDeathElem.Length; ++i)
			{
				if (listDeathElem[i] != null && listDeathElem[i].renderer)
				{
					listDeathElem[i].renderer.material = newmat;
				}
			}
		}
	}
}
