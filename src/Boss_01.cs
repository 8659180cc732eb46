/*
 * Drives one boss through its entrance flight, a staged fight and a sinking death, as overrides
 * that a Boss base class calls. CheckActive starts things once the boss is high enough on screen:
 * StartFlyAway chains iTween moves through MovePath, each move's completion calling StartFlyAway
 * again until the path runs out, and a last move ends in DoneRotate180, which switches to the
 * fight state. UpdateFight then runs the current step. Each step arms weapon nodes once, guarded
 * by flags, and moves to the next step when HP falls below a third of baseHP or a gun count
 * reaches zero. UpdateDeath and UpdateDeathBehavior swap materials, sink the hull and play water
 * effects, and InitElem resets the per-fight state.
 */
using UnityEngine;
using System.Collections;

public class Boss_01 : Boss {

	/// <summary>
	/// Indices into bossAnim. Indices 0 to 8 are set to idle in CheckActive, and the two tube
	/// controls are set in DoneRotate180.
	/// </summary>
	private enum BOSSANIMDEF
	{
		BODY 				= 0,
		TUBE_LEFT 			= 1,
		TUBE_RIGHT 			= 2,

		GUN1_LEFT 			= 3,
		GUN1_RIGHT 			= 4,
		GUN2_LEFT 			= 5,
		GUN2_RIGHT 			= 6,
		GUN3_LEFT 			= 7,
		GUN3_RIGHT 			= 8,

		TUBE_CONTROL_LEFT 	= 9,
		TUBE_CONTROL_RIGHT 	= 10,
	}
	
	public enum BOSSPOS
	{
		MID					= 0,
		LEFT				= 1,
		RIGHT				= 2,
	}

	public enum STATEACTION
	{
		STANDBY				= 0,
		MOVE				= 1,
		WAIT				= 2,
		FIRE				= 3,
	}

	public enum BOSSEFFECT
	{
		RING_1					= 0,
		RING_2					= 1,
		CORE_1					= 2,
		CORE_2					= 3,
	}
	
	/// <summary>
	/// Phase lengths in seconds for Action. Because TIMEWAIT is zero, WAIT passes to FIRE on the
	/// first Action call made while in WAIT.
	/// </summary>
	private const float TIMESTANDBY	= 2.5f;
	private const float TIMEMOVE	= 1.5f;
	private const float TIMEWAIT	= 0.0f;
	private const float TIMEFIRE	= 2.5f;
	
	/// <summary>
	/// Next index into MovePath. It is post-incremented in StartFlyAway, so it also counts the
	/// points already sent to iTween.
	/// </summary>
	private int countPoint		= 0;
	
	private bool isHitLeft		= false;
	private bool isHitRight		= false;
	
	private bool isWaiting		= false;
	
	private bool isChangMaterialDeath	= false;
	
	private float timeDeath			= 0;
	
	//-------------------Move right || left-----------------
	private Vector3 	newPos 				= new Vector3(0, 0, 0);
	public BOSSPOS	bossPos				= BOSSPOS.MID;
	public BOSSPOS	newBossPos				= BOSSPOS.MID;
	
	private float		timeMove			= 0;
	
	private STATEACTION	stateAction			= STATEACTION.STANDBY;
	public float		timeFly 			= 1.5f;
	
	private bool		isTubeAtt 			= false;
	
	/// <summary>
	/// Each isActive flag makes ActiveNodeGun run once per change instead of every frame, and each
	/// is cleared again when its step or phase ends.
	/// </summary>
	private bool		isActiveF_S_1		= false;
	private bool		isActiveF_S_2		= false;
	
	private bool		isActiveF_1			= false;
	private bool		isActiveF_2			= false;
	
	private bool		isActiveF_3			= false;
	private bool		isActiveF_4			= false;
	private float		timeActiveF_4		=  0;
	
	private bool		_isDeath			= false;
	
	private bool		isShowWaterEff		= false;
	
	private float		timeActive			= 0;
	
	public float		posPlayerZ;
	public float		posBossZ;
	
	public Transform[]	listDeathElem;
	public Transform[]	listEffWater;
	
	public override void InitElem()
	{
		isNewBoss_V3			= true;
		
		countPoint				= 0;
		
		isHitLeft				= false;
		isHitRight				= false;
		
		isWaiting				= false;
		
		timeDeath				= 0;
		
		isChangMaterialDeath	= false;
		
		//-------------
		newPos 					= new Vector3(0, 0, 0);
		bossPos					= BOSSPOS.MID;
		newBossPos				= bossPos;
		
		timeMove				= 0;
		
		stateAction				= STATEACTION.STANDBY;
		
		isTubeAtt				= false;
		
		isActiveF_S_1			= false;
		isActiveF_S_2			= false;
		
		isActiveF_1				= false;
		isActiveF_2				= false;
		
		isActiveF_3				= false;
		isActiveF_4				= false;
		timeActiveF_4			=  0;
		
		_isDeath				= false;
		
		isShowWaterEff			= false;
		
		timeActive				= 0;
	}
	
	public override void InitElemLate()
	{
		// Turns nodeBoss 0 and 1 by ten degrees of yaw in opposite directions from their current
		// angles.
		nodeBoss[0].localRotation = Quaternion.Euler(nodeBoss[0].localEulerAngles.x, nodeBoss[0].localEulerAngles.y - 10, nodeBoss[0].localEulerAngles.z);
		nodeBoss[1].localRotation = Quaternion.Euler(nodeBoss[1].localEulerAngles.x, nodeBoss[1].localEulerAngles.y + 10, nodeBoss[1].localEulerAngles.z);
	}
	
	public override void CheckActive()
	{
		// The 1.1 margin starts the idle animations slightly before activation. For example, with
		// distanceActive 100, idles begin below screen y 110 and the flight begins below 100.
		if (bossscreenpos.y < distanceActive*1.1f) {
			bossAnim[0].SetBool(ANIMBOSSCTRL.ANIMBOSS_IDLE_1, true);
			bossAnim[1].SetBool(ANIMBOSSCTRL.ANIMBOSS_IDLE_1, true);
			bossAnim[2].SetBool(ANIMBOSSCTRL.ANIMBOSS_IDLE_1, true);
			bossAnim[1].SetBool(ANIMBOSSCTRL.ANIMBOSS_IDLE_1, true);
			bossAnim[3].SetBool(ANIMBOSSCTRL.ANIMBOSS_IDLE_1, true);
			bossAnim[4].SetBool(ANIMBOSSCTRL.ANIMBOSS_IDLE_1, true);
			bossAnim[5].SetBool(ANIMBOSSCTRL.ANIMBOSS_IDLE_1, true);
			bossAnim[6].SetBool(ANIMBOSSCTRL.ANIMBOSS_IDLE_1, true);
			bossAnim[7].SetBool(ANIMBOSSCTRL.ANIMBOSS_IDLE_1, true);
			bossAnim[8].SetBool(ANIMBOSSCTRL.ANIMBOSS_IDLE_1, true);
		}
		
		// The isActiveMove guard makes this block run once, and it never runs while the boss is
		// waiting to die.
		if (bossscreenpos.y < distanceActive && !isActiveMove && !isWaitForDeath) {
			isActiveMove = true;
			
			StartFlyAway();
			
			IGMMng.Instance.InitBossHPBar(baseHP, 3);
			
			collider.enabled = true;
		}
	}
	
	public void StartFlyAway()
	{
		// An empty path logs and returns, so the boss never reaches DoneRotate180 and the fight
		// never starts.
		int pathLength		= MovePath.Length;
		
		if (pathLength <= 0)
		{
			Utils.CLog("ERROR: Does not have aipath!");
			return;
		}
		
		TweenPosition flyAwayTween = gameObject.GetComponent<TweenPosition>();
		
		// Without a TweenPosition component nothing is scheduled, which also stalls the entrance.
		if (flyAwayTween != null)
		{
			// Example with three points: MovePath[0] and [1] each take timeFly/2, because
			// countPoint is 1 and then 2 after the increment, and [2] takes timeFly. The fourth
			// call takes the else branch.
			if (countPoint < pathLength)
			{
				flyAwayTween.enabled = false;
				
				Hashtable args = new Hashtable();
				args.Add("position", MovePath[countPoint++]);
				
				if (countPoint <= 2) {
					args.Add("time", timeFly/2);
				}
				else {
					args.Add("time", timeFly);
				}
				args.Add("easetype", iTween.EaseType.linear);
				
				// iTween calls the named method on this gameObject when the move ends, which forms
				// the chain.
				args.Add("oncomplete", "StartFlyAway");
				
				iTween.MoveTo(gameObject, args);
			}
			else
			{
				flyAwayTween.enabled = false;
				
				Hashtable args = new Hashtable();
				// The final leg flies to x 0, height 9, 18 units further along z, then ends the
				// entrance through DoneRotate180.
				args.Add("position", new Vector3(0, 9, transform.position.z + 18f));
				args.Add("time", timeFly);
				args.Add("easetype", iTween.EaseType.linear);
				
				args.Add("oncomplete", "DoneRotate180");
				
				iTween.MoveTo(gameObject, args);	
			}
		}
	}
	
	/// <summary>
	/// Turns to yaw 180 over 3 seconds and finishes through the same DoneRotate180 handler as the
	/// flight.
	/// </summary>
	public void StartRotate180()
	{
		Hashtable args = new Hashtable();
		args.Add("rotation", new Vector3(0, 180.0f, 0));
		args.Add("time", 3);
		args.Add("easetype", iTween.EaseType.linear);
		args.Add("oncomplete", "DoneRotate180");
		
		iTween.RotateTo(gameObject, args);
	}
	
	/// <summary>
	/// Ends the entrance by hiding the rings, shrinking the core particles, starting the
	/// tube-control idle, entering FIGHT, and handing control and shooting back to the player.
	/// </summary>
	public void DoneRotate180()
	{
		isBossActived = true;
		UnActiveRingEff(false);
		
		bossAnim[(int)BOSSANIMDEF.TUBE_CONTROL_LEFT].SetBool(ANIMBOSSCTRL.ANIMBOSS_IDLE_2, true);
		bossAnim[(int)BOSSANIMDEF.TUBE_CONTROL_RIGHT].SetBool(ANIMBOSSCTRL.ANIMBOSS_IDLE_2, true);
		
		SetBossState(BossDef.STATE.FIGHT);
		
		GameInstance.playerscript.FinishCutScreenAction();
		GameInstance.playerscript.ActiveShoot(true);
	}
	
	/// <summary>
	/// Runs the step first, then toggles gun 6 on the player-to-boss z distance outside step 3,
	/// since Step3 arms gun 6 itself.
	/// </summary>
	public override void UpdateFight(BossDef.STEPFIGHT stepFight)
	{
		switch(stepFight)
		{
		case BossDef.STEPFIGHT.FIGHT_1:
			Step1();
			break;
		
		case BossDef.STEPFIGHT.FIGHT_2:
			Step2();
			break;
		
		case BossDef.STEPFIGHT.FIGHT_3:
			Step3();
			break;
		
		case BossDef.STEPFIGHT.FIGHT_4:
			Step4();
			break;
		
		case BossDef.STEPFIGHT.FIGHT_5:
			Step5();
			break;
		}
		
		posPlayerZ		= GameInstance.playerscript.transform.position.z;
		posBossZ		= transform.position.z;
		
		if (stepFight	!= BossDef.STEPFIGHT.FIGHT_3)
		{
			// The paired flags fire only when the distance crosses the threshold. For example,
			// with the boss at z 50, a player at 38 gives 48, which is not greater than 50, so the
			// gun is off. A player at 41 gives 51, so it turns on.
			if (posPlayerZ + 10 > posBossZ && !isActiveF_S_1)
			{
				isActiveF_S_1			= true;
				isActiveF_S_2			= false;
				
				ActiveNodeGun(6, true, false, false, false);
			}
			else
			if (posPlayerZ + 10 <= posBossZ && !isActiveF_S_2)
			{
				Utils.CLog("ActiveNodeGun: special: 6");
				
				isActiveF_S_1			= false;
				isActiveF_S_2			= true;
				
				ActiveNodeGun(6, false, false, false, false);
			}
		}
	}
	
	/// <summary>
	/// Called repeatedly while dying. The death animation is re-asserted on each call, and
	/// timeDeath grows by the frame delta after the checks.
	/// </summary>
	public override void UpdateDeath()
	{
		base.UpdateDeath();
		
		bossAnim[(int)BOSSANIMDEF.BODY].SetBool(ANIMBOSSCTRL.ANIMBOSS_DEATH, true);
		
		// After 6.5 seconds of death time the material is swapped and the whole object is
		// deactivated, once.
		if (!isChangMaterialDeath && timeDeath > 6.5f) {
			ChangeBossDeathMaterial();
			gameObject.SetActive(false);
			
			isChangMaterialDeath = true;
		}
		
		// The first death call shuts down the gun nodes and core effects.
		if (!_isDeath) {
			_isDeath		= true;
			
			ActiveNodeGun(4, false, false, false, false);
			ActiveNodeGun(5, false, false, false, false);
			ActiveNodeGun(6, false, false, false, false);
			ActiveNodeGun(9, false, false, false, false);
			ActiveNodeGun(10, false, false, false, false);
			
			UnActiveCoreEff(false);
		}
		
		timeDeath		+= Time.deltaTime;
	}
	
	/// <summary>
	/// While dead, the boss pitches and backs along its local forward axis until it drops to y -18.
	/// Otherwise it drifts at 2.5 times slower speed with a slower pitch.
	/// </summary>
	public override void UpdateDeathBehavior()
	{
		if (isDeath) {
			if (transform.position.y > -18.0f) {
				transform.Rotate(-Time.deltaTime * 5, 0f, 0f);
				transform.Translate(-Vector3.forward * Time.deltaTime * moveSpeed);
				
				// The water effect starts once, when the hull first reaches y 0.
				if (transform.position.y <= 0 && !isShowWaterEff) {
					isShowWaterEff = true;
					StartCoroutine("PlayEffWater");
				}
			}
		}
		else {
			transform.Rotate(-Time.deltaTime * 2, 0f, 0f);
			transform.Translate(-Vector3.forward * Time.deltaTime * (moveSpeed/2.5f));
		}
		
	}
	
	/// <summary>
	/// Applies one material loaded by name to every listed death element that has a renderer. It
	/// does nothing if the material or the list is null.
	/// </summary>
	public override void ChangeBossDeathMaterial()
	{
		Material mat		= ResourceManager.LoadMaterial(GetDeathMaterialName());
		
		if (mat != null && listDeathElem != null) {
			for (int i=0; i<listDeathElem.Length; i++) {
				if (listDeathElem[i] != null && listDeathElem[i].renderer) {
					listDeathElem[i].renderer.material	= mat;
				}
			}
		}
	}
	
	private void Step1()
	{
		// Step 1 ends when HP reaches two thirds. For example, with baseHP 90 it ends at crtHP 60,
		// which disarms and hides nodes 2 and 3 and plays idle 3 on the body.
		if (crtHP <= baseHP*2/3) {
			isActiveF_1		= false;
			
			SetBossStepFight(BossDef.STEPFIGHT.FIGHT_2);
			
			ActiveNodeGun(2, false, false, false, false);
			ActiveNodeGun(3, false, false, false, false);
			
			(nodeBoss[2].GetComponent<WeaponBossNode>()).wpAnim[0].SetTrigger(ANIMBOSSCTRL.ANIMBOSS_STOP);
			(nodeBoss[3].GetComponent<WeaponBossNode>()).wpAnim[0].SetTrigger(ANIMBOSSCTRL.ANIMBOSS_STOP);
			
			nodeBoss[2].gameObject.SetActive(false);
			nodeBoss[3].gameObject.SetActive(false);
			
			bossAnim[0].SetBool(ANIMBOSSCTRL.ANIMBOSS_IDLE_3, true);
			
			return;
		}
		
		// Guns 2 and 3 are armed on the first frame of the step.
		if (!isActiveF_1) {
			isActiveF_1				= true;
			
			ActiveNodeGun(2, true, false, false, false);
			ActiveNodeGun(3, true, false, false, false);
		}
	}
	
	private void Step2()
	{
		// Only the middle position can advance to step 3 or arm nodes 0 and 1. The side positions
		// arm just 4 and 5.
		if (bossPos == Boss_01.BOSSPOS.MID) {
			// The threshold is one third of baseHP, for example 30 for a baseHP of 90.
			if (crtHP <= baseHP*1/3) {
				isActiveF_2		= false;
				// isActiveF_3 is shared with Step3, and the side branch below may already have set
				// it. Clearing it here lets Step3 arm its guns.
				isActiveF_3		= false;
				
				SetBossStepFight(BossDef.STEPFIGHT.FIGHT_3);
				
				ActiveNodeGun(4, false, false, false, false);
				ActiveNodeGun(5, false, false, false, false);
				ActiveNodeGun(0, false, false, false, false);
				ActiveNodeGun(1, false, false, false, false);
				
				(nodeBoss[2].GetComponent<WeaponBossNode>()).wpAnim[0].SetTrigger(ANIMBOSSCTRL.ANIMBOSS_STOP);
				(nodeBoss[3].GetComponent<WeaponBossNode>()).wpAnim[0].SetTrigger(ANIMBOSSCTRL.ANIMBOSS_STOP);
				
				nodeBoss[2].gameObject.SetActive(false);
				nodeBoss[3].gameObject.SetActive(false);
				
				return;
			}
			
			if (!isActiveF_2) {
				isActiveF_2		= true;
				
				ActiveNodeGun(4, true, false, false, false);
				ActiveNodeGun(5, true, false, false, false);
				ActiveNodeGun(0, true, false, false, false);
				ActiveNodeGun(1, true, false, false, false);
			}
		}
		else {
			if (!isActiveF_3) {
				isActiveF_3		= true;
				
				ActiveNodeGun(4, true, false, false, false);
				ActiveNodeGun(5, true, false, false, false);
			}
		}
	}
	
	private void Step3()
	{
		if (!isActiveF_3) {
			Utils.CLog("ActiveNodeGun: Step3");
			
			isActiveF_3			= true;
			
			// Tube-control guns 9 and 10 are armed only when the map difficulty is above zero.
			if (GameLoop.instance.getMapDifficulty() > 0) {
				ActiveNodeGun(9, true, false, false, false);
				ActiveNodeGun(10, true, false, false, false);
			}
		}
		
		// Gun 6 waits until the step has gathered more than 2 seconds of frame deltas.
		if (!isActiveF_4 && timeActiveF_4 > 2) {
			isActiveF_4			= true;
			
			ActiveNodeGun(6, true, false, false, false);
		}
		else {
			timeActiveF_4		+= Time.deltaTime;
		}
	}
	
	private void Step4()
	{
		// Step 4 ends once listGunDeath[8] is zero. The boss then gets a 5-radius sphere collider
		// and a shown HP bar, and moves to FIGHT_5 and FIGHTMAIN. The step change keeps the
		// collider from being added again.
		if (listGunDeath[8] == 0) {
			DeActive(4, false);
			DeActive(5, false);
			
			SphereCollider one	= gameObject.AddComponent<SphereCollider>();
			one.radius			= 5;
			
			InitColliderInfo();
			
			drawHPBar			= true;
			
			SetBossStepFight(BossDef.STEPFIGHT.FIGHT_5);
			SetBossState(BossDef.STATE.FIGHTMAIN);
			
			return;
		}
		
		FightWithOutHit(4, false);
		FightWithOutHit(5, false);
	}
	
	private void Step5()
	{
	}
	
	/// <summary>
	/// Sets isWaiting after the given number of seconds when run as a coroutine.
	/// </summary>
	private IEnumerator TimeDelay(float _timer)
	{
		yield return new WaitForSeconds(_timer);
		
		isWaiting = true;
	}
	
	/// <summary>
	/// Pushes the boss along z at moveSpeed per second and records its lane from its x position.
	/// </summary>
	public override void UpdateMove ()
	{
		if (isActiveMove)
		{
			newPos 		= transform.position;
			newPos.z	+= Time.deltaTime * moveSpeed;
			
			bossPosition				= GetBossPos(newPos.x);
			
			transform.position 			= newPos;
		}
		
		// The slow phase ends once Time.time passes waitMoveSlow, which resets the speed to 3.
		if(isMoveSlow && waitMoveSlow < Time.time){
			moveSpeed		= 3f;
			isMoveSlow		= false;
		}
	}

	/// <summary>
	/// When the boss has settled, it picks a new target lane: from MID it goes left or right at
	/// random, except in steps 2 and 3, and from a side it returns to MID. Otherwise it runs Action
	/// toward the target.
	/// </summary>
	private void ActionMove()
	{
		if (bossPos == newBossPos) {
			switch (bossPos)
			{
				case Boss_01.BOSSPOS.MID:
					if (GetBossStepFight()	== BossDef.STEPFIGHT.FIGHT_2 || GetBossStepFight() == BossDef.STEPFIGHT.FIGHT_3) {
						return;
					}
					
					int rad					= GameCore.Instance.RandomRange(0,2);
					Utils.CLog("-------------rad: " + rad);
					if (rad > 0) {
						newBossPos			= BOSSPOS.LEFT;
					}
					else {
						newBossPos			= BOSSPOS.RIGHT;
					}
					
					break;
				
				case Boss_01.BOSSPOS.LEFT:
					newBossPos					= BOSSPOS.MID;
					break;
				
				case Boss_01.BOSSPOS.RIGHT:
					newBossPos					= BOSSPOS.MID;
					break;
			}
		}
		else {
			// Moving toward LEFT passes true, which gives a moveVector of -1 in Action.
			switch (newBossPos)
			{
				case Boss_01.BOSSPOS.MID:
					switch (bossPos)
					{
						case Boss_01.BOSSPOS.LEFT:
							Action(false);
							break;
						
						case Boss_01.BOSSPOS.RIGHT:
							Action(true);
							break;
					}
					break;
				
				case Boss_01.BOSSPOS.LEFT:
					Action(true);
					break;
				
				case Boss_01.BOSSPOS.RIGHT:
					Action(false);
					break;
			}
		}
	}

	/// <summary>
	/// Cycles through STANDBY (tubes attack, 2.5 s), MOVE (shift x at three times moveSpeed with a
	/// tilt, 1.5 s), WAIT and FIRE (2.5 s). At the end of FIRE, bossPos takes the target lane, so
	/// ActionMove picks a new target next time.
	/// </summary>
	private void Action(bool isMoveLeft)
	{
		int moveVector			= (isMoveLeft) ? -1 : 1;
		
		switch (stateAction)
		{
			case Boss_01.STATEACTION.STANDBY:
				if (timeMove >= TIMESTANDBY) {
					timeMove					= 0;
					stateAction					= STATEACTION.MOVE;
					
					bossAnim[(int)BOSSANIMDEF.TUBE_LEFT].SetTrigger(ANIMBOSSCTRL.ANIMBOSSTUBE_STOPATT);
					bossAnim[(int)BOSSANIMDEF.TUBE_RIGHT].SetTrigger(ANIMBOSSCTRL.ANIMBOSSTUBE_STOPATT);
					
					
					isTubeAtt					= false;
					
					// Guns 2 and 3 are disarmed for the move and re-armed when WAIT hands over to
					// FIRE.
					if (isActiveF_1) {
						isActiveF_1				= false;
						
						ActiveNodeGun(2, false, false, false, false);
						ActiveNodeGun(3, false, false, false, false);
					}
				}
				else {
					if (!isTubeAtt) {
						isTubeAtt				= true;
						
						bossAnim[(int)BOSSANIMDEF.TUBE_LEFT].SetTrigger(ANIMBOSSCTRL.ANIMBOSSTUBE_ATT);
						bossAnim[(int)BOSSANIMDEF.TUBE_RIGHT].SetTrigger(ANIMBOSSCTRL.ANIMBOSSTUBE_ATT);
					}
				}
				
				break;
			
			case Boss_01.STATEACTION.MOVE:
				if (timeMove >= TIMEMOVE) {
					timeMove					= 0;
					stateAction					= STATEACTION.WAIT;
				}
				else {
					newPos.x 					+= Time.deltaTime*moveVector * moveSpeed * 3;
					transform.Rotate(0.0f, Time.deltaTime*moveVector*15, -Time.deltaTime*moveVector*10);
				}
				
				break;
			
			case Boss_01.STATEACTION.WAIT:
				if (timeMove >= TIMEWAIT) {
					timeMove					= 0;
					stateAction					= STATEACTION.FIRE;
					
					if (!isActiveF_1) {
						isActiveF_1				= true;
						
						ActiveNodeGun(2, true, false, false, false);
						ActiveNodeGun(3, true, false, false, false);
					}
				}
				else {
				}
				
				break;
				
			case Boss_01.STATEACTION.FIRE:
				if (timeMove >= TIMEFIRE)
				{
					timeMove 						= 0;
					stateAction						= STATEACTION.STANDBY;
					
					switch (newBossPos)
					{
					case Boss_01.BOSSPOS.LEFT:
						bossPos						= BOSSPOS.LEFT;
						break;
					
					case Boss_01.BOSSPOS.RIGHT:
						bossPos						= BOSSPOS.RIGHT;
						break;
					
					case Boss_01.BOSSPOS.MID:
						bossPos						= BOSSPOS.MID;
						break;
					}
				}
				else {
				}
				break;
		}
		
		// The timer is added after the switch, so a phase that just reset starts with this frame's
		// delta.
		timeMove 						+= Time.deltaTime;
	}
	
	/// <summary>
	/// Shows or hides both ring effects. Whatever the argument, it also sets both core emitters to
	/// particle sizes 1 to 1.5.
	/// </summary>
	private void UnActiveRingEff(bool active)
	{
		bossEffect[(int)Boss_01.BOSSEFFECT.RING_1].gameObject.SetActive(active);
		bossEffect[(int)Boss_01.BOSSEFFECT.RING_2].gameObject.SetActive(active);
		
		bossEffect[(int)Boss_01.BOSSEFFECT.CORE_1].GetComponent<ParticleEmitter>().minSize = 1;
		bossEffect[(int)Boss_01.BOSSEFFECT.CORE_2].GetComponent<ParticleEmitter>().minSize = 1;
		
		bossEffect[(int)Boss_01.BOSSEFFECT.CORE_1].GetComponent<ParticleEmitter>().maxSize = 1.5f;
		bossEffect[(int)Boss_01.BOSSEFFECT.CORE_2].GetComponent<ParticleEmitter>().maxSize = 1.5f;
	}
	
	private void UnActiveCoreEff(bool active)
	{
		bossEffect[(int)Boss_01.BOSSEFFECT.CORE_1].gameObject.SetActive(active);
		bossEffect[(int)Boss_01.BOSSEFFECT.CORE_2].gameObject.SetActive(active);
	}
	
	/// <summary>
	/// Forwards to the base ActiveNodeGunByIndex.
	/// </summary>
	private void ActiveNodeGun(int index, bool active, bool collider = true, bool decreateHPBoss = false, bool powerUp = true)
	{
		ActiveNodeGunByIndex(index, active, collider, decreateHPBoss, powerUp);
	}
	
	/// <summary>
	/// Turns on each water effect 0.2 seconds apart. For example, four entries finish 0.6 seconds
	/// after the first.
	/// </summary>
	private IEnumerator PlayEffWater()
	{
		int cnt			= listEffWater.Length;
		
		for (int i=0; i<cnt; i++) {
			Utils.CLog("PlayEffWater: " + i);
			listEffWater[i].gameObject.SetActive(true);
			yield return new WaitForSeconds(0.2f);
		}
	}
}
