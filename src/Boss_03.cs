using UnityEngine;

public class Boss_03 : Boss {
	/// <summary>
	/// Default durations in seconds for the FIGHT, ANIM, READY, INVI and SHOW phases. SetTimeInvi
	/// turns them into cumulative end times.
	/// </summary>
	private const float timeFightD = 3f;
	private const float timeAnimD = 0.3f;
	private const float timeReadyInviD = 0.2f;
	private const float timeInviD = 1.5f;
	private const float timeShowD = 0.5f;

	private const float TIMEANIMFIRST = 1.2f;
	
	/// <summary>
	/// Spawn points. Each value is produced by casting a MovePath index, so the order here must
	/// match the order of the MovePath entries.
	/// </summary>
	public enum POINT{
		MIDB,
		RIGHTB,
		CENR,
		RIGHTF,
		LEFTF,
		CENL,
		LEFTB,
		MIDF,
		MIDLB,
		MIDRB,
		NULL
	}
	/// <summary>
	/// NONEFFECT is -2, so END is -1 and START is 0. StartBoss picks one of these as the intro
	/// state from elapsed time.
	/// </summary>
	public enum BOSSEFFECT{
		NONEFFECT = -2,
		END,
		START,
		LOADBULLET,
		SHOOT,
		LOADELECTRIC,
		INVI,
		SHOW,
		BULLETF3
	}
	/// <summary>
	/// Phases of the repeating hide-and-reappear cycle. InviBehavior chooses the phase from
	/// timeEffStart.
	/// </summary>
	public enum STATEINVI{
		FIGHT = 0,
        ANIM,
        READY,
		INVI,
		SHOW
	}

	/// <summary>
	/// Latches once the boss comes within activation range. From then on, every CheckActive call
	/// drives StartBoss.
	/// </summary>
	private bool isPauCamera = false;

	//--MASK BOSS
	private BossMask_03 maskBS = null;
	public GameObject maskBoss = null;
	//--MASK BOSS---------------

	public GameObject[] meshBoss = null;
	public float timeEffStart = 0f;
	private float timeAnimFirst = 0f;
	
	/// <summary>
	/// After InitElem these three become cumulative end times. With the defaults, timeLoad = 1.6 +
	/// 3.1 = 4.7 and timeShoot = 1.6 + 4.7 = 6.3.
	/// </summary>
	public float timeStart = 3.1f;
	public float timeLoad = 1.6f;
	public float timeShoot = 1.6f;

	/// <summary>
	/// Counts the seconds spent in FIGHT_2. It decides when the boss moves on to FIGHT_3.
	/// </summary>
	public float timeChangInvi = 0f;

	public BOSSEFFECT stateEffect;
	public BOSSEFFECT curStateEffect;

	public STATEINVI stateInvi;
	public STATEINVI curStateInvi;

	public POINT curPoint;

	/// <summary>
	/// Per-cycle flags and timer for the FIGHT_3 volley. The SHOW handler in UpdateInvi3 resets
	/// them.
	/// </summary>
	private bool isEffectF3 = false;
	private bool isShootF3 = false;
	private float timeShootF3 = 0f;

	//Invi
	private float timeFight = 3f;
	private float timeAnim = 1.3f;
	private float timeReadyInvi = 1.2f;
	private float timeInvi = 3f;
	private float timeShow = 3.8f;
	//--

	private bool isChangMaterialDeath = false;

	private bool isClearBullet = false;

	public float timeDeath = 0f;

	/// <summary>
	/// Added only when the intro reaches END. SetColBoss dereferences it, so it must not be called
	/// before then.
	/// </summary>
	private SphereCollider colBoss;

	private bool isMaskBossDestroy = false;

	private bool isStep_4 = false;

	/// <summary>
	/// Indexes into bossAnim.
	/// </summary>
	private enum BOSSANIMDEF{
		BODY = 0,
		WING
	}

	#region INIT
	/// <summary>
	/// Resets all fight state before activation. The intro and cycle timers start at zero, and the
	/// mask boss is readied with its meshes hidden.
	/// </summary>
	public override void InitElem(){
		isNewBoss_V3 = true;

		isPauCamera = false;
		
		timeLoad += timeStart;
		timeShoot += timeLoad;

		timeEffStart = 0f;

		timeChangInvi = 0f;
		
		// With the defaults, the cycle ends are FIGHT 3, ANIM 3.3, READY 3.5, INVI 5.0 and SHOW
		// 5.5.
		SetTimeInvi(timeFightD, timeAnimD, timeReadyInviD, timeInviD, timeShowD);

		isEffectF3 = false;
		isShootF3 = false;

		timeShootF3 = 0f;
		
		SetMeshBoss(false);
		
		timeAnimFirst = 0f;
		
		timeDeath = 0f;

		isChangMaterialDeath = false;
		isClearBullet = false;
		
		stateEffect = BOSSEFFECT.NONEFFECT;
		curStateEffect = BOSSEFFECT.NONEFFECT;
		
		stateInvi = STATEINVI.FIGHT;
		curStateInvi = STATEINVI.FIGHT;
		
		curPoint = POINT.MIDB;

		isMaskBossDestroy = false;

		isStep_4 = false;

		// Sets maskBS, which the next lines and every later mask call depend on.
		InitMaskBoss();
		ActiveMaskBoss(true);
		maskBS.SetMeshBoss(false);
	}
	#endregion
	
	/// <summary>
	/// When the boss's screen y reaches distanceActive + 2, the camera is told to stop and the
	/// player's shooting is switched off. Every later call then advances the intro.
	/// </summary>
	public override void CheckActive(){
		if(bossscreenpos.y <= distanceActive + 2f && !isPauCamera){
			isPauCamera = true;
            Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(0f, 0.8f);
            GameInstance.playerscript.ActiveShoot(false);
		}
		
		if(isPauCamera){
			StartBoss();
		}
	}
	
	/// <summary>
	/// Moves the boss and every MovePath point forward in z together. Because the points move with
	/// the boss, teleport targets keep pace with it.
	/// </summary>
	public override void UpdateMove(){
		if(!isActiveMove){
		}else{
			Vector3 pos = this.transform.position;
			pos.z += Time.deltaTime * moveSpeed;
			this.transform.position = pos;
			for(int i=0;i<MovePath.Length;i++){
				MovePath[i].z += Time.deltaTime * moveSpeed;
			}
		}
	}
	
	/// <summary>
	/// Steps through the fight stages. Stages 1 and 3 end on HP thresholds, stage 2 ends on time,
	/// and each stage drives the cycle through its own handler.
	/// </summary>
	public override void UpdateFight(BossDef.STEPFIGHT stepFight){
		switch(stepFight){
		case BossDef.STEPFIGHT.FIGHT_1:
			// Ends at 70% of baseHP. For example, a baseHP of 1000 gives 700.
			if(crtHP <= baseHP*7/10){
				SetColBoss(false);

				ActiveNodeGunByIndex(1, false, false, true);
				ActiveNodeGunByIndex(2, false, false, true);

				timeEffStart = 0f;
				isFlash = true;

				stateInvi = STATEINVI.FIGHT;
				// Builds a short cycle with ends at 0.2, 0.5, 0.7, 0.9 and 1.4 seconds.
				SetTimeInvi(timeReadyInviD, timeAnimD, timeReadyInviD, timeReadyInviD, timeShowD);

				//Invi
		     	SetBossStepFight(BossDef.STEPFIGHT.FIGHT_2);
				InviBehavior(BossDef.STEPFIGHT.FIGHT_2);
			}else{
				InviBehavior(BossDef.STEPFIGHT.FIGHT_1);
			}
			break;
		case BossDef.STEPFIGHT.FIGHT_2:
			// Flashes during the first 4 seconds of this stage. After 5 seconds the stage hands
			// over to FIGHT_3.
			if(timeChangInvi < 4f){
				isFlash = true;
			}
			
			if(timeChangInvi > 5f){
				// The cycle ends become 4, 4.3, 4.5, 6.0 and 6.5. Setting timeEffStart to 6.5
				// makes InviBehavior wrap it to 0 while keeping SHOW. Because curStateInvi is
				// INVI, UpdateInvi3 places the boss and the mask at once.
				SetTimeInvi(timeFightD + 1f, timeAnimD, timeReadyInviD, timeInviD, timeShowD);
				timeEffStart = timeShow;
				stateInvi = STATEINVI.SHOW;
				curStateInvi = STATEINVI.INVI;
				//Invi
		     	SetBossStepFight(BossDef.STEPFIGHT.FIGHT_3);
				InviBehavior(BossDef.STEPFIGHT.FIGHT_3);
			}else{
				InviBehavior(BossDef.STEPFIGHT.FIGHT_2);
				timeChangInvi += Time.deltaTime;
			}
			break;
		case BossDef.STEPFIGHT.FIGHT_3:
			// Ends at 40% of baseHP.
			if(crtHP <= baseHP*4/10){
				PlayEffectOnly(6, false);
				this.transform.rotation = Quaternion.identity;
				this.transform.Rotate(0f, 180f, 0f);
				
				SetColBoss(false);

				if(!isMaskBossDestroy){
					DestroyMaskBoss();
				}
				
				SetBodyBossAnim("test");

				// Jumping to timeInvi makes InviBehavior pick SHOW. UpdateInvi4 therefore
				// teleports the boss to point 8 or 9, unless the previous phase was already SHOW.
				timeEffStart = timeInvi;
				stateInvi = STATEINVI.INVI;
				//Invi
		     	SetBossStepFight(BossDef.STEPFIGHT.FIGHT_4);
				InviBehavior(BossDef.STEPFIGHT.FIGHT_4);
			}else{
				UpdatePosBoss();

				// Since timeFight is 4 here, the charge effect starts 2.2 seconds into the cycle
				// and the shot fires at 3.0 seconds.
				if(timeShootF3 > (timeFight - 1.8) && !isEffectF3){
					PlayEffectOnly(6, true);
					maskBS.PlayEffectOnly(6, true);
					isEffectF3 = true;
				}

				// Gun 3 is switched on only in the frame where isShootF3 flips. On every other
				// frame of this stage it is switched off.
				if(timeShootF3 > (timeFight - 1f) && !isShootF3){
					ActiveNodeGunByIndex(3, true, false, true);
					maskBS.ActiveNodeGunByIndex(3, true, false, true);
					isShootF3 = true;

					PlayEffectOnly(6, false);
					maskBS.PlayEffectOnly(6, false);
				}else{
					ActiveNodeGunByIndex(3, false, false, true);
					maskBS.ActiveNodeGunByIndex(3, false, false, true);
				}

				timeShootF3 += Time.deltaTime;

				InviBehavior(BossDef.STEPFIGHT.FIGHT_3);
			}
			break;
		case BossDef.STEPFIGHT.FIGHT_4:
			if(!isMaskBossDestroy){
				DestroyMaskBoss();
			}
			// The animator bool is set once on entering this stage.
			if(!isStep_4){
				isStep_4 = true;
				SetBodyBossAnim("isIndle_2", true, true);
			}
	     	InviBehavior(BossDef.STEPFIGHT.FIGHT_4);
			break;
		case BossDef.STEPFIGHT.FIGHT_5:
			break;
		}
	}

	/// <summary>
	/// Chooses the intro state from elapsed time. With the defaults that is START until 3.1
	/// seconds, LOADBULLET until 4.7, SHOOT until 6.3 and then END. The meshes appear from 5.1
	/// seconds onward.
	/// </summary>
	private void StartBoss(){
		if(timeEffStart < timeStart){
			stateEffect = BOSSEFFECT.START;
		}else if(timeEffStart >= timeStart && timeEffStart < timeLoad){
			stateEffect = BOSSEFFECT.LOADBULLET;
		}else if(timeEffStart >= timeLoad && timeEffStart < timeShoot){
			stateEffect = BOSSEFFECT.SHOOT;
			if(timeEffStart >= timeLoad + 0.4f){
				SetMeshBoss(true);
			}
		}else{

			if(timeEffStart >= timeLoad + 0.4f){//NGUY HIEM
				SetMeshBoss(true);
			}

			stateEffect = BOSSEFFECT.END;
		}	
		
		timeEffStart += Time.deltaTime;
		
		// Effects run only when the state changes, so each intro step fires once.
		if(curStateEffect != stateEffect){
			curStateEffect = stateEffect;
			UpdateStartEffect(stateEffect);
		}
		
	}

	/// <summary>
	/// Applies the intro effect for a state. END hands control to the fight.
	/// </summary>
	private void UpdateStartEffect(BOSSEFFECT state){
		
		switch(state){
		case BOSSEFFECT.START:
			Utils.CLog("STATE: START");
			IGMMng.Instance.InitBossHPBar(baseHP, 3);
			SetActive(bossEffect[0], true);
			break;
		case BOSSEFFECT.LOADBULLET:
			SetActive(bossEffect[1], true);
			break;
		case BOSSEFFECT.SHOOT:
			// Deals 10% of the player's base HP. For example, 500 gives 50.
			int dmg = GameInstance.playerscript.playerBaseHP * 10 / 100;
			SetActive(bossEffect[2], true);
			bossEffect[2].GetComponent<EnemyBullet>().SetDamage(dmg);
			bossEffect[2].GetComponent<EnemyBullet>().Reborn();
			break;
		case BOSSEFFECT.END:
			SetActive(bossEffect[0], false);
			SetActive(bossEffect[1], false);
			SetActive(bossEffect[2], false);
			// Restarts the timer so that the fight cycle begins at zero.
			timeEffStart = 0f;
			isBossActived = true;
			isActiveMove = true;
			maskBS.SetActiveMove(true);
			maskBS.SetActiveBoss(true);
			Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().UseDefaultSpeed(0f);
			SetBodyBossAnim("isIndle_1", true);
      		colBoss = this.gameObject.AddComponent<SphereCollider>();
			colBoss.radius = 2.2f;
			InitColliderInfo();
			// The boss stays unhittable until the first FIGHT phase turns the collider on.
			SetColBoss(false);
			GameInstance.playerscript.ActiveShoot(true);
			SetBossState(BossDef.STATE.FIGHT);
			SetBossStepFight(BossDef.STEPFIGHT.FIGHT_1);
			GameInstance.playerscript.FinishCutScreenAction();
			break;
		}
		
	}

	/// <summary>
	/// Maps timeEffStart to a phase using the cumulative ends and calls the current stage's handler
	/// only when the phase changes. Past timeShow the timer wraps to 0 while stateInvi keeps its
	/// last value, so the next frame begins a new FIGHT.
	/// </summary>
	private void InviBehavior(BossDef.STEPFIGHT state){
		
		if(timeEffStart < timeFight){
			stateInvi = STATEINVI.FIGHT;
		}else if(timeEffStart >= timeFight && timeEffStart < timeAnim){
			stateInvi = STATEINVI.ANIM;
		}else if(timeEffStart >= timeAnim && timeEffStart < timeReadyInvi){
			stateInvi = STATEINVI.READY;
		}else if(timeEffStart >= timeReadyInvi && timeEffStart < timeInvi){
			stateInvi = STATEINVI.INVI;
		}else if(timeEffStart >= timeInvi && timeEffStart < timeShow){
			stateInvi = STATEINVI.SHOW;
		}else{
			timeEffStart = 0;
		}
		
		if(curStateInvi != stateInvi){
			switch(state){
			case BossDef.STEPFIGHT.FIGHT_1:
				UpdateInvi(stateInvi);
				break;
			case BossDef.STEPFIGHT.FIGHT_2:
				UpdateInvi2(stateInvi);
				break;
			case BossDef.STEPFIGHT.FIGHT_3:
				UpdateInvi3(stateInvi);
				break;
			case BossDef.STEPFIGHT.FIGHT_4:
				UpdateInvi4(stateInvi);
				break;
			default:
				break;
			}
			
			curStateInvi = stateInvi;
		}
		timeEffStart += Time.deltaTime;
	}
	
	/// <summary>
	/// Stage 1 handler. The boss is visible, hittable and firing guns 1 and 2 during FIGHT, and
	/// hidden, unhittable and silent during INVI.
	/// </summary>
	private void UpdateInvi(STATEINVI state){
		
		switch(state){
		case STATEINVI.FIGHT:
			SetMeshBoss(true);
			SetColBoss(true);
			
			ActiveNodeGunByIndex(1, true, false, true);
			ActiveNodeGunByIndex(2, true, false, true);
			break;
		case STATEINVI.ANIM:
			SetBodyBossAnim("tgAtt_1");
			break;
		case STATEINVI.READY:
			PlayEffect(4);
			break;
		case STATEINVI.INVI:
			SetMeshBoss(false);
			SetColBoss(false);

			ActiveNodeGunByIndex(1, false, false, true);
			ActiveNodeGunByIndex(2, false, false, true);
			break;
		case STATEINVI.SHOW:
			// Takes an index from RandomRange over MovePath and casts it to POINT, so POINT stays
			// in step with MovePath.
			int indexPath = GameCore.Instance.RandomRange(0, MovePath.Length);
			curPoint = (POINT)indexPath;
			this.transform.position = MovePath[indexPath];
			
			PlayEffect(5);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Stage 2 handler. It toggles only the meshes, because entering FIGHT_2 already switched off
	/// the collider and guns.
	/// </summary>
	private void UpdateInvi2(STATEINVI state){
		switch(state){
		case STATEINVI.FIGHT:
			SetMeshBoss(true);
			break;
		case STATEINVI.ANIM:
			SetBodyBossAnim("tgAtt_1");
			break;
		case STATEINVI.READY:
			PlayEffect(4);
			break;
		case STATEINVI.INVI:
			SetMeshBoss(false);
			break;
		case STATEINVI.SHOW:
			int indexPath = GameCore.Instance.RandomRange(0, MovePath.Length);
			curPoint = (POINT)indexPath;
			this.transform.position = MovePath[indexPath];
			
			PlayEffect(5);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Stage 3 handler. It drives the boss and the mask boss together, including HP bars, meshes,
	/// gun 0 and effects.
	/// </summary>
	private void UpdateInvi3(STATEINVI state){
		switch(state){
		case STATEINVI.FIGHT:
			drawHPBar = true;
			maskBS.SetDrawHPBar(true);
			SetMeshBoss(true);
			maskBS.SetMeshBoss(true);
			SetColBoss(true);

			ActiveNodeGunByIndex(0, true, false, true, true);
			maskBS.ActiveNodeGunByIndex(0, true, false, true, true);
			break;
		case STATEINVI.ANIM:
			SetBodyBossAnim("tgAtt_1");
			break;
		case STATEINVI.READY:
			PlayEffect(4);
			maskBS.PlayEffect(4);
			break;
		case STATEINVI.INVI:
			drawHPBar = false;
			maskBS.SetDrawHPBar(false);

			SetMeshBoss(false);
			maskBS.SetMeshBoss(false);
			SetColBoss(false);
			
			ActiveNodeGunByIndex(0, false, false, true, true);
			maskBS.ActiveNodeGunByIndex(0, false, false, true, true);
			ActiveNodeGunByIndex(3, false, false, true, true);
			maskBS.ActiveNodeGunByIndex(3, false, false, true, true);
			break;
		case STATEINVI.SHOW:
			int indexPath = GameCore.Instance.RandomRange(1, 7);
			curPoint = (POINT)indexPath;
			this.transform.position = MovePath[indexPath];

			// Draws the mask's point from the other range of points than the boss's.
			if(indexPath >= 1 && indexPath < 4){
				indexPath = GameCore.Instance.RandomRange(4, 7);
			}else{
				indexPath = GameCore.Instance.RandomRange(1, 4);
			}

			maskBoss.transform.position = MovePath[indexPath];
			
			PlayEffect(5);
			maskBS.PlayEffect(5);

			// Rearms the stage 3 volley for the next cycle.
			isShootF3 = false;
			isEffectF3 = false;
			timeShootF3 = 0f;
			break;
		default:
			break;
		}
		// Mirrors the boss's HP onto the mask on every phase change.
		UpdateMaskHP();
	}
	
	/// <summary>
	/// Stage 4 handler. Guns 4 and 5 replace the earlier ones, and the mask is not involved.
	/// </summary>
	private void UpdateInvi4(STATEINVI state){
		switch(state){
		case STATEINVI.FIGHT:
			drawHPBar = true;
			SetMeshBoss(true);
			SetColBoss(true);
			
			ActiveNodeGunByIndex(5, true, false, true);
			ActiveNodeGunByIndex(4, true, false, true);
			break;
		case STATEINVI.ANIM:
			SetBodyBossAnim("tgAtt", false, true);
			break;
		case STATEINVI.READY:
			PlayEffect(4);
			break;
		case STATEINVI.INVI:
			drawHPBar = false;
			SetMeshBoss(false);
			SetColBoss(false);

			ActiveNodeGunByIndex(5, false, false, true);
			ActiveNodeGunByIndex(4, false, false, true);
			break;
		case STATEINVI.SHOW:
			int x = GameCore.Instance.RandomRange(0, 2);
			// A 0 selects point 8 (MIDLB). Any other value selects point 9 (MIDRB).
			x = (x == 0) ? 8 : 9;
			curPoint = (POINT)x;
			this.transform.position = MovePath[x];
			PlayEffect(5);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Shows or hides the boss by enabling or disabling each mesh's renderer.
	/// </summary>
	private void SetMeshBoss(bool value){
		for(int i=0;i<meshBoss.Length;i++){
			meshBoss[i].GetComponent<MeshRenderer>().enabled = value;
		}
	}
	
	/// <summary>
	/// Changes active state only when it differs from the requested value.
	/// </summary>
	private void SetActive(GameObject obj, bool value){
		if(obj.activeSelf != value){
			obj.SetActive(value);
		}
	}
	
	private void SetColBoss(bool value){
		colBoss.enabled = value;
	}
	
	/// <summary>
	/// Converts durations into cumulative end times. For example, (3, 0.3, 0.2, 1.5, 0.5) gives
	/// ends of 3, 3.3, 3.5, 5.0 and 5.5.
	/// </summary>
	private void SetTimeInvi(float timeF, float timeA, float timeR, float timeI, float timeS){
		timeFight = timeF;
		timeAnim = timeA;
		timeReadyInvi = timeR;
		timeInvi = timeI;
		timeShow = timeS;
		
		timeAnim = timeFight + timeAnim;
		timeReadyInvi = timeAnim + timeReadyInvi;
		timeInvi = timeReadyInvi + timeInvi;
		timeShow = timeInvi + timeShow;
	}

	/// <summary>
	/// Effects 4 and 5 are exclusive: the requested one plays and the other is deactivated. An id
	/// outside 4 to 5 deactivates both.
	/// </summary>
	private void PlayEffect(int id, bool value = true){
		for(int i = 4; i <= 5; i++){
			if(i == id){
				PlayEffectOnly(id, value);
			}else{
				SetActive(bossEffect[i], false);
			}
		}
	}

	/// <summary>
	/// Activates the effect and restarts its particle system, or deactivates it.
	/// </summary>
	private void PlayEffectOnly(int id, bool value){
		if(value){
			SetActive(bossEffect[id], true);
			bossEffect[id].particleSystem.Play();
		}else{
			SetActive(bossEffect[id], false);
		}
	}

	/// <summary>
	/// Initializes the mask only if it has not been initialized yet. It also turns off the mask's
	/// own HP decrease, since the boss copies its HP to the mask instead.
	/// </summary>
	private void InitMaskBoss(){
		if(maskBoss != null){
			maskBS = maskBoss.GetComponent<BossMask_03>();
			
			if(!maskBS.GetIsInit()){
				maskBS.Init();
			}
			
			maskBS.SetDecreaseHP(false);
		}else{
		}
	}
	
	private void ActiveMaskBoss(bool value){
		if(maskBoss.activeSelf != value){
			maskBoss.SetActive(value);
		}
	}

	/// <summary>
	/// At zero HP, silences gun 0 on both the boss and the mask and hides the mask.
	/// </summary>
	private void UpdateMaskHP(){
		if(crtHP <= 0){
			ActiveNodeGunByIndex(0, false, false, true);
			maskBS.ActiveNodeGunByIndex(0, false, false, true);

			maskBS.SetDrawHPBar(false);
            maskBS.SetMeshBoss(false);
		}
		maskBS.SetCtrHP(crtHP);
	}

	/// <summary>
	/// The first call destroys the mask, stops all the boss's guns and clears enemy bullets. After
	/// 6.5 seconds the boss swaps to its death material and hides its meshes.
	/// </summary>
	public override void UpdateDeath(){
		base.UpdateDeath();
		
		if(!isClearBullet){
			if(!isMaskBossDestroy){
				DestroyMaskBoss();
			}
			ActiveNodeGunByIndex(1, false, false, true);
			ActiveNodeGunByIndex(2, false, false, true);
			ActiveNodeGunByIndex(5, false, false, true);
			ActiveNodeGunByIndex(4, false, false, true);
			isClearBullet = true;

			GameCore.Instance.ClearAllEnemyBullets();
		}
		
		if(!isChangMaterialDeath && timeDeath > 6.5f){
			ChangeBossDeathMaterial();
			isChangMaterialDeath = true;
			SetMeshBoss(false);
		}
		
		timeDeath += Time.deltaTime;
	}

	/// <summary>
	/// Turns the boss and the mask toward the player's raycast point, each at its own height, at no
	/// more than 45 degrees per second.
	/// </summary>
	private void UpdatePosBoss(){
		Vector3 worldP = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(GameInstance.mainPlayer.transform.position, this.transform.position.y);
		Quaternion qu = Quaternion.LookRotation(worldP - this.transform.position);
		this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, qu, Time.deltaTime * 45f);

		worldP = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(GameInstance.mainPlayer.transform.position, maskBoss.transform.position.y);
		qu = Quaternion.LookRotation(worldP - maskBoss.transform.position);
		maskBoss.transform.rotation = Quaternion.RotateTowards(maskBoss.transform.rotation, qu, Time.deltaTime * 45f);
	}

	/// <summary>
	/// Unity defers Destroy until the end of the frame, so the maskBS calls that follow still reach
	/// the mask. isMaskBossDestroy prevents this from running twice.
	/// </summary>
	private void DestroyMaskBoss(){
		if(maskBoss){
			Destroy(maskBoss);
		}

		ActiveNodeGunByIndex(0, false, false, true);
		maskBS.ActiveNodeGunByIndex(0, false, false, true);
		ActiveNodeGunByIndex(3, false, false, true);
		maskBS.ActiveNodeGunByIndex(3, false, false, true);
		isMaskBossDestroy = true;
	}

	/// <summary>
	/// With _boolValue, sets the animator bool to true; otherwise fires a trigger. The same call is
	/// mirrored to the mask unless isMainBoss is set.
	/// </summary>
	private void SetBodyBossAnim(string value, bool _boolValue = false, bool isMainBoss = false){
		if(_boolValue){
			bossAnim[(int)BOSSANIMDEF.BODY].SetBool(value, true);
			if(!isMainBoss){
				maskBS.bossAnim [(int)BOSSANIMDEF.BODY].SetBool (value, true);
			}
		}else{
			bossAnim[(int)BOSSANIMDEF.BODY].SetTrigger(value);
			if(!isMainBoss){
				maskBS.bossAnim [(int)BOSSANIMDEF.BODY].SetTrigger (value);
			}
		}
	}
}
