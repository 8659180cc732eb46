/*
 * Runs one boss encounter in three stages: a scripted intro that starts as the boss nears the
 * player's view, a five-step fight, and a death drift. CheckActive raises the activation latches
 * and drives the intro state machine through INTRO1, INTRO2 and INTRO3, which ends by entering the
 * FIGHT state. UpdateFight then dispatches to one step method per fight step. Each step fires
 * timed actions from the shared timer timeActiveF_1 and one-shot flags, and ChangeStepF clears
 * those on every transition. Steps 1 to 3 end when NotifyWeaponDeath has counted enough destroyed
 * gun nodes, and step 4 ends on its own timer.
 */
using UnityEngine;
using System.Collections;

public class Boss_07 : Boss 
{	
	/// <summary>
	/// NONE means CheckActive has not yet activated the boss, so UpdateIntro's switch does nothing
	/// and only rotates the bodies.
	/// </summary>
	private enum INTRO
	{
		NONE = -1,
		INTRO1,
		INTRO2,
		INTRO3,
	}
	
	/// <summary>
	/// Each body spins around its local Y axis in UpdateRotateBody. Body1 and Body3 also slide in
	/// on a TweenPosition that CheckActive enables and the OnFinishBody handlers disable.
	/// </summary>
	public Transform Body1;
	public Transform Body2;
	public Transform Body3;
	/// <summary>
	/// TurretMid is tweened by ActiveTurret2, TurretArmor by ActiveTurret3, and Lava holds the
	/// RocketSpawnPoint objects that ActiveLava repositions.
	/// </summary>
	public Transform[] TurretMid;
	public Transform[] TurretArmor;
	public Transform[] Lava;
	
	private INTRO stateIntro;
	private bool isActive;
	private bool isIntro1;
	/// <summary>
	/// timeIntro advances in INTRO1 only after OnFinishBody3 sets isTimeIntro, so the intro
	/// timeline waits for Body3's slide to finish.
	/// </summary>
	private float timeIntro;
	private bool isTimeIntro;
	private bool isTurret1;
	private bool isTurret2;
	
	private Vector3 vRotate;
	private Vector3 newpos;
	private Vector3 lavaPos;
	
	/// <summary>
	/// Spin rates in degrees per second, passed to UpdateRotateBody. Each intro phase and fight
	/// step overwrites them, and a negative value reverses the spin.
	/// </summary>
	private int speedBody1;
	private int speedBody2;
	private int speedBody3;
	
	/// <summary>
	/// One-shot latches and the shared step timer for the current fight step. ChangeStepF resets
	/// all of them, so every step's timeline starts from zero.
	/// </summary>
	private bool isActiveF_1;
	private bool isActiveF_2;
	private bool isActiveF_3;
	private bool isActiveEff;
	private float timeActiveF_1;
	private float timeActiveLava;
	/// <summary>
	/// Lower bound for how many lava points ActiveLava activates per burst.
	/// </summary>
	private int numLavaStep;
	
	/// <summary>
	/// Destroyed-node count for the current step, compared against 5 in FIGHT_1 and FIGHT_2 and
	/// against 1 in FIGHT_3.
	/// </summary>
	private int countPointDeath_1;
	private bool isShakeDeath;
	private bool isDeactiveGun;
	private float timeDeath;
	
	/// <summary>
	/// Indexes into bossAnim: three bodies first, then three groups of five turret animators, so
	/// bossAnim needs at least 18 entries.
	/// </summary>
	private enum BOSSANIMDEF
	{
		BODY1 = 0,
		BODY2 = 1,
		BODY3 = 2,
		
		TURRET1_1 = 3,
		TURRET1_2 = 4,
		TURRET1_3 = 5,
		TURRET1_4 = 6,
		TURRET1_5 = 7,
		
		TURRET2_1 = 8,
		TURRET2_2 = 9,
		TURRET2_3 = 10,
		TURRET2_4 = 11,
		TURRET2_5 = 12,
		
		TURRET3_1 = 13,
		TURRET3_2 = 14,
		TURRET3_3 = 15,
		TURRET3_4 = 16,
		TURRET3_5 = 17
	}
	
	/// <summary>
	/// Indexes into bossEffect: BODY is 0, TURRET1_1..5 are 1..5, TURRET3_1..5 are 6..10, LAZER is
	/// 11 and LAZEREFF is 12.
	/// </summary>
	public enum BOSSEFFECT
	{
		NONEFFECT = -1,
		BODY,
		TURRET1_1,
		TURRET1_2,
		TURRET1_3,
		TURRET1_4,
		TURRET1_5,
		TURRET3_1,
		TURRET3_2,
		TURRET3_3,
		TURRET3_4,
		TURRET3_5,
		LAZER,
		LAZEREFF,
	}	
	
	/// <summary>
	/// Returns every intro, fight and death latch to its starting value, sets the idle spin of
	/// 60/90/60, and hides all lava points.
	/// </summary>
	public override void InitElem()
	{
		isActive = false;
		stateIntro = INTRO.NONE;
		vRotate = new Vector3(0,1,0);
		lavaPos = new Vector3(0,0,0);
		isTimeIntro = false;
		isTurret1 = false;
		isTurret2 = false;
		speedBody1 = 60;
		speedBody2 = 90;
		speedBody3 = 60;
		
		isActiveF_1 = false;
		isActiveF_2 = false;
		isActiveF_3 = false;
		isActiveEff = false;
		timeActiveF_1 = 0;
		timeActiveLava = 0;
		numLavaStep = 3;
		
		countPointDeath_1 = 0;
		isShakeDeath = false;
		isDeactiveGun = false;
		timeDeath = 0;
		
		InitLava();
	}
	
	public override void CheckBossWarning()
	{
		// Fires once, guarded by isWarning, when the boss's screen y drops below 1.5 ×
		// distanceActive. The loop queues five sounds at delays of 0, 1, 2, 3 and 4 seconds.
		if(bossscreenpos.y < distanceActive*1.5f && IGMMng.Instance != null && !this.isWarning)
		{
			IGMMng.Instance.ShowBossWarning(true);
			this.isWarning = true;
			
			for(int i=0; i<5; i++)
			{
				SoundManager.instance.PlayWithDelay(1,i*1.0f);
			}
			// The cutscene started here ends in INTRO3 through FinishCutScreenAction.
			GameInstance.playerscript.StartCutScreenAction();
		}
	}
	
	public override void CheckActive()
	{
		// Each threshold is checked on every call and has its own latch. For example, with
		// distanceActive 10, the warning fires below y 15, activation below 11.2 and the body
		// slides below 9.
		if(bossscreenpos.y < distanceActive*1.12f && !isActive)
		{
			isActive = true;
			stateIntro = INTRO.INTRO1;
			
			//set speed
			speedBody1 = 10;
			speedBody2 = 430;
			speedBody3 = 10;
		}
		
		if(bossscreenpos.y < distanceActive*0.9 && !isIntro1)
		{
			isIntro1 = true;
			Body1.GetComponent<TweenPosition>().enabled = true;
			Body3.GetComponent<TweenPosition>().enabled = true;
			Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(0, 0.4f);
		}
		
		if(bossscreenpos.y < distanceActive*0.7 && !isActiveMove)
		{
		}
		
		// Runs on every call, even before activation, so the bodies already spin at InitElem's
		// idle speeds.
		UpdateIntro();
	}
	
	private void UpdateIntro()
	{
		switch(stateIntro)
		{
			case INTRO.INTRO1:
			{
				// INTRO1 timeline: at 1 s the mid turrets start their tween, and at 2 s the top
				// turrets play isIntro and the state moves to INTRO2 with the timer reset.
				if(isTimeIntro)
				{
					timeIntro += Time.deltaTime;
				}
				
				if(timeIntro > 1 && !isTurret2)
				{
					isTurret2 = true;
					ActiveTurret2(false);
				}
				
				if(timeIntro > 2)
				{
					timeIntro = 0;
					isTurret2 = false;
					
					AnimTurretBodyTop("isIntro");
					
					stateIntro = INTRO.INTRO2;
				}
				
				if(isActiveMove)
				{
					moveSpeed = Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().GetSpeed();
				}
			}
			break;
			
			case INTRO.INTRO2:
			{
				// The timer is incremented after the check, so the switch happens on the first
				// frame after 1.2 s. Setting isActiveMove here lets UpdateMove start moving the
				// boss forward, and the camera speed is set to 4.
				if(timeIntro > 1.2f && !isActiveMove)
				{
					timeIntro = 0;
					isActiveMove = true;
					Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().moveSpeed = 4;
					Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetTargetSpeed(4);
					
					stateIntro = INTRO.INTRO3;
				}
				timeIntro += Time.deltaTime;
			}
			break;
			
			case INTRO.INTRO3:
			{
				// For 1.2 s the boss copies the camera's current speed into moveSpeed so it keeps
				// pace. After that the normal spin is restored, the cutscene ends, guns 11 to 15
				// are enabled, and the boss enters FIGHT.
				if(timeIntro < 1.2f)
				{
					moveSpeed = Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().GetSpeed();
				}
				else
				{
					timeIntro = 0;
					
					//set speed
					speedBody1 = 60;
					speedBody2 = 90;
					speedBody3 = 60;
					
					//active for play
					GameInstance.playerscript.FinishCutScreenAction();
					
					ActiveNodeGun(11, true, true,false,false);
					ActiveNodeGun(12, true, true,false,false);
					ActiveNodeGun(13, true, true,false,false);
					ActiveNodeGun(14, true, true,false,false);
					ActiveNodeGun(15, true, true,false,false);
					
					SetBossState(BossDef.STATE.FIGHT);
				}
				
				timeIntro += Time.deltaTime;
			}
			break;
		}
		
		// Rotation is applied in every intro state, including NONE.
		UpdateRotateBody(speedBody1,speedBody2,speedBody3);
	}
	
	public override void UpdateFight(BossDef.STEPFIGHT stepFight)
	{
		switch(stepFight)
		{
			case BossDef.STEPFIGHT.FIGHT_1:
			{
				UpdateStep1();
			}
			break;
			
			case BossDef.STEPFIGHT.FIGHT_2:
			{
				UpdateStep2();
			}
			break;
			
			case BossDef.STEPFIGHT.FIGHT_3:
			{
				UpdateStep3();
			}
			break;
			
			case BossDef.STEPFIGHT.FIGHT_4:
			{
				UpdateStep4();
			}
			break;
			
			case BossDef.STEPFIGHT.FIGHT_5:
			{
				UpdateStep5();
			}
			break;
			
		}
		
		// The lava timer runs independently of the fight step. When it passes 8 it fires one burst
		// and restarts from zero before adding this frame's delta.
		if(timeActiveLava > 8)
		{
			ActiveLava();
			timeActiveLava = 0;
		}
		timeActiveLava += Time.deltaTime;
	}
	
	/// <summary>
	/// FIGHT_1: node 5 is enabled at once, and nodes 0 to 4 follow after 0.6 s. The step ends only
	/// when NotifyWeaponDeath has counted five deaths.
	/// </summary>
	private void UpdateStep1()
	{
		if(!isActiveF_1)
		{
			isActiveF_1 = true;
			ActiveNodeGun(5, true, false,false,false);				//mid top
		}
		
		if(!isActiveF_2 && timeActiveF_1 > 0.6f)
		{
			isActiveF_2 = true;
			ActiveNodeGun(0, true, true,false,true);
			ActiveNodeGun(1, true, true,false,true);
			ActiveNodeGun(2, true, true,false,true);
			ActiveNodeGun(3, true, true,false,true);
			ActiveNodeGun(4, true, true,false,true);
		}
		
		timeActiveF_1 += Time.deltaTime;
	}
	
	/// <summary>
	/// FIGHT_2 timeline: at 0.5 s the mid turrets animate and spin becomes 50/80/50, at 1 s node 16
	/// and nodes 6 to 10 appear, node 17 appears at 1.5 s and node 19 at 3 s.
	/// </summary>
	private void UpdateStep2()
	{
		if(!isActiveEff && timeActiveF_1 > 0.5f)
		{
			isActiveEff = true;
			AnimTurretBodyMid("isIntro");
			
			//set speed
			speedBody1 = 50;
			speedBody2 = 80;
			speedBody3 = 50;
		}
		
		if(!isActiveF_1 && timeActiveF_1 > 1)
		{
			isActiveF_1 = true;
			ActiveNodeGun(16, true, false,false,false);				//mid center
			ActiveNodeGun(6, true, true,false,true);
			ActiveNodeGun(7, true, true,false,true);
			ActiveNodeGun(8, true, true,false,true);
			ActiveNodeGun(9, true, true,false,true);
			ActiveNodeGun(10, true, true,false,true);	
		}
		
		if(!isActiveF_2 && timeActiveF_1 > 1.5f)
		{
			isActiveF_2 = true;
			ActiveNodeGun(17, true, false,false,false);				//mid bottom left
		}
		
		if(!isActiveF_3 && timeActiveF_1 > 3)
		{
			isActiveF_3 = true;
			ActiveNodeGun(19, true, false,false,false);				//mid bottom right
		}
		
		timeActiveF_1 += Time.deltaTime;
	}
	
	/// <summary>
	/// FIGHT_3: at 0.5 s node 18 appears and all bodies reverse. A single node death then moves to
	/// FIGHT_4.
	/// </summary>
	private void UpdateStep3()
	{
		if(!isActiveEff && timeActiveF_1 > 0.5f)
		{
			isActiveEff = true;
			ActiveNodeGun(18, true, true,false,true);
			
			speedBody1 = -50;
			speedBody2 = -80;
			speedBody3 = -50;
		}
		
		timeActiveF_1 += Time.deltaTime;
	}
	
	private void UpdateStep4()
	{
		// FIGHT_4 runs on time alone. The tween ranges are filled from the current pose before the
		// tweens are enabled, so the boss pitches +73° on x and moves +15.28 on y and +5 on z from
		// where it stands.
		if(!isActiveF_1 && timeActiveF_1 > 3)
		{
			isActiveF_1 = true;
			this.GetComponent<TweenRotation>().from.x = transform.localEulerAngles.x;
			this.GetComponent<TweenRotation>().to.x = transform.localEulerAngles.x + 73.0f;
			this.GetComponent<TweenPosition>().from.y = transform.localPosition.y;
			this.GetComponent<TweenPosition>().to.y = transform.localPosition.y + 15.28f;
			this.GetComponent<TweenPosition>().from.z = transform.localPosition.z;
			this.GetComponent<TweenPosition>().to.z = transform.localPosition.z + 5;
			
			this.GetComponent<TweenRotation>().enabled = true;
			this.GetComponent<TweenPosition>().enabled = true;
		}
		
		// At 6 s the tweens stop, bossAnim[0] plays isIntro2 and the armor turrets tween. At 7.5 s
		// the armor stops, the step becomes FIGHT_5 and the HP bar appears.
		if(!isActiveF_2 && timeActiveF_1 > 6)
		{
			isActiveF_2 = true;
			bossAnim[0].SetBool("isIntro2", true);
			this.GetComponent<TweenRotation>().enabled = false;
			this.GetComponent<TweenPosition>().enabled = false;
			ActiveTurret3(true);
		}
		
		if(!isActiveF_3 && timeActiveF_1 > 7.5f)
		{
			isActiveF_3 = true;
			ActiveTurret3(false);
			ChangeStepF(BossDef.STEPFIGHT.FIGHT_5);
			drawHPBar = true;
		}
		
		timeActiveF_1 += Time.deltaTime;
	}
	
	/// <summary>
	/// FIGHT_5 repeats a 6-second cycle: laser glow at 2 s, laser at 3 s, both off at 5 s, reset at
	/// 6 s. Node 20 is the only node enabled with decreateHPBoss true.
	/// </summary>
	private void UpdateStep5()
	{
		//Summon Gun
		if(!isActiveF_1 && timeActiveF_1 > 1.5f)
		{
			isActiveF_1 = true;
			ActiveNodeGun(20, true, true,true,false);
			ActiveNodeGun(21, true, false,false,false);
			ActiveNodeGun(22, true, false,false,false);
			ActiveNodeGun(23, true, false,false,false);
			ActiveNodeGun(24, true, false,false,false);
			ActiveNodeGun(25, true, false,false,false);				//mini gun bot
		}
		
		if(!isActiveEff && timeActiveF_1 > 2)
		{
			isActiveEff = true;
			ActiveLazerEff(true);
		}
		
		if(!isActiveF_2 && timeActiveF_1 > 3)
		{
			isActiveF_2 = true;
			ActiveLazer(true);
		}
		
		if(!isActiveF_3 && timeActiveF_1 > 5)
		{
			isActiveF_3 = true;
			ActiveLazer(false);
			ActiveLazerEff(false);
		}
		
		// isActiveF_1 is left set, so the guns are summoned only once while the other flags repeat
		// every cycle.
		if(timeActiveF_1 > 6)
		{
			isActiveEff = false;
			isActiveF_2 = false;
			isActiveF_3 = false;
			timeActiveF_1 = 0;
		}
		
		timeActiveF_1 += Time.deltaTime;
	}
	
	/// <summary>
	/// Switches off the previous step's guns and sets new spin speeds or effects for the target
	/// step, then clears the shared timer and flags before recording the step. Any new step's timed
	/// actions must use these same fields to start cleanly.
	/// </summary>
	private void ChangeStepF(BossDef.STEPFIGHT stepF)
	{
		switch(stepF)
		{
			case BossDef.STEPFIGHT.FIGHT_1:
			{
					
			}
			break;
			
			case BossDef.STEPFIGHT.FIGHT_2:
			{
				ActiveNodeGun(5, false,true,false,true);		//mid top
				ActiveNodeGun(0, false, true,false,true);
				ActiveNodeGun(1, false, true,false,true);
				ActiveNodeGun(2, false, true,false,true);
				ActiveNodeGun(3, false, true,false,true);
				ActiveNodeGun(4, false, true,false,true);
				
				//set speed
				speedBody1 = 20;
				speedBody2 = 40;
				speedBody3 = 20;
				
				ActiveTurret2(true);
			}
			break;
			
			case BossDef.STEPFIGHT.FIGHT_3:
			{
				ActiveNodeGun(6, false, true,false,true);
				ActiveNodeGun(7, false, true,false,true);
				ActiveNodeGun(8, false, true,false,true);
				ActiveNodeGun(9, false, true,false,true);
				ActiveNodeGun(10, false, true,false,true);
				ActiveNodeGun(16, false, true,false,true);
				ActiveNodeGun(17, false, true,false,true);
				ActiveNodeGun(19, false, true,false,true);
				
				//set speed
				speedBody1 = -70;
				speedBody2 = -40;
				speedBody3 = -70;
			}
			break;
			
			case BossDef.STEPFIGHT.FIGHT_4:
			{
				ActiveNodeGun(6, false, true,false,true);
				ActiveNodeGun(7, false, true,false,true);
				ActiveNodeGun(8, false, true,false,true);
				ActiveNodeGun(9, false, true,false,true);
				ActiveNodeGun(10, false, true,false,true);
				ActiveNodeGun(16, false, true,false,true);
				ActiveNodeGun(17, false, true,false,true);
				ActiveNodeGun(19, false, true,false,true);
				
				//set speed
				speedBody1 = 20;
				speedBody2 = 120;
				speedBody3 = 20;
				// Started by name, so the string must match the coroutine method exactly.
				StartCoroutine("MiniExplosion");
				
				Camera.main.GetComponent<CamMoveBehavior>().Shake(5.0f);
				Camera.main.GetComponent<CamMoveBehavior>().SetShakeAmp(0.5f);
				// This cutscene spans the scripted FIGHT_4 and ends when FIGHT_5 is entered.
				GameInstance.playerscript.StartCutScreenAction();
			}
			break;
			
			case BossDef.STEPFIGHT.FIGHT_5:
			{
				GameInstance.playerscript.FinishCutScreenAction();
			}
			break;
		}
		
		//reset data
		isActiveF_1 = false;
		isActiveF_2 = false;
		isActiveF_3 = false;
		isActiveEff = false;
		timeActiveF_1 = 0;
		
		SetBossStepFight(stepF);
		Utils.CLog("--------------: " + stepF);
	}
	
	/// <summary>
	/// Speeds are degrees per second scaled by frame time, and Body2 is negated to spin the other
	/// way. For example, speed2 90 at 60 fps gives 1.5° per frame in the reverse direction.
	/// </summary>
	private void UpdateRotateBody(int speed1, int speed2, int speed3)
	{
		Body1.Rotate(vRotate * speed1 * Time.deltaTime);
		Body2.Rotate(vRotate * speed2 * Time.deltaTime * -1);
		Body3.Rotate(vRotate * speed3 * Time.deltaTime);
	}
	
	/// <summary>
	/// Moves the boss along world z at moveSpeed per second, but only after INTRO2 sets
	/// isActiveMove.
	/// </summary>
	public override void UpdateMove()
	{
		if(isActiveMove)
		{		
			newpos = transform.position;
			newpos.z += Time.deltaTime * moveSpeed;
			transform.position = newpos;
			
			UpdateRotateBody(speedBody1,speedBody2,speedBody3);
		}
	}
	
	/// <summary>
	/// Public handler that ends Body1's slide: it slows the spin to 10/20/10, gives a short light
	/// camera shake and stops Body1's tween.
	/// </summary>
	public void OnFinishBody1()
	{
		speedBody1 = 10;
		speedBody2 = 20;
		speedBody3 = 10;
		Camera.main.GetComponent<CamMoveBehavior>().Shake(0.2f);
		Camera.main.GetComponent<CamMoveBehavior>().SetShakeAmp(0.1f);
		
		Body1.GetComponent<TweenPosition>().enabled = false;
	}
	
	/// <summary>
	/// Public handler for Body3's arrival. Setting isTimeIntro here is what starts INTRO1's timer,
	/// so the intro stalls if this is never called.
	/// </summary>
	public void OnFinishBody3()
	{
		isTimeIntro = true;
		speedBody1 = 0;
		speedBody3 = 0;
		Camera.main.GetComponent<CamMoveBehavior>().Shake(0.2f);
		Camera.main.GetComponent<CamMoveBehavior>().SetShakeAmp(0.3f);
		
		Body3.GetComponent<TweenPosition>().enabled = false;
		bossAnim[0].SetBool("isIntro1", true);
	}
	
	/// <summary>
	/// Sets the given bool true on all five animators of one turret group. The three helpers never
	/// set it back to false.
	/// </summary>
	private void AnimTurretBodyTop(string anim)
	{
		bossAnim[(int)BOSSANIMDEF.TURRET1_1].SetBool(anim, true);
		bossAnim[(int)BOSSANIMDEF.TURRET1_2].SetBool(anim, true);
		bossAnim[(int)BOSSANIMDEF.TURRET1_3].SetBool(anim, true);
		bossAnim[(int)BOSSANIMDEF.TURRET1_4].SetBool(anim, true);
		bossAnim[(int)BOSSANIMDEF.TURRET1_5].SetBool(anim, true);
	}
	
	private void AnimTurretBodyArmor(string anim)
	{
		bossAnim[(int)BOSSANIMDEF.TURRET2_1].SetBool(anim, true);
		bossAnim[(int)BOSSANIMDEF.TURRET2_2].SetBool(anim, true);
		bossAnim[(int)BOSSANIMDEF.TURRET2_3].SetBool(anim, true);
		bossAnim[(int)BOSSANIMDEF.TURRET2_4].SetBool(anim, true);
		bossAnim[(int)BOSSANIMDEF.TURRET2_5].SetBool(anim, true);
	}
	
	private void AnimTurretBodyMid(string anim)
	{
		bossAnim[(int)BOSSANIMDEF.TURRET3_1].SetBool(anim, true);
		bossAnim[(int)BOSSANIMDEF.TURRET3_2].SetBool(anim, true);
		bossAnim[(int)BOSSANIMDEF.TURRET3_3].SetBool(anim, true);
		bossAnim[(int)BOSSANIMDEF.TURRET3_4].SetBool(anim, true);
		bossAnim[(int)BOSSANIMDEF.TURRET3_5].SetBool(anim, true);
	}
	
	/// <summary>
	/// Forwards to the base class's ActiveNodeGunByIndex. Call sites pass the flags explicitly
	/// rather than relying on these defaults.
	/// </summary>
	private void ActiveNodeGun(int index, bool active, bool collider = true, bool decreateHPBoss = false, bool powerUp = true)
	{
		ActiveNodeGunByIndex(index,active,collider,decreateHPBoss, powerUp);
	}
	
	private void ActiveEffTurret2(bool value)
	{
	}
	
	/// <summary>
	/// false enables every mid turret's tween. true rewinds each tween and rewrites its y range to
	/// 16.5 to 18.3 without changing whether it is enabled.
	/// </summary>
	private void ActiveTurret2(bool value)
	{
		if(!value)				//active thu mid top ra
		{
			for(int i=0; i<TurretMid.Length; i++)
			{
				TurretMid[i].GetComponent<TweenPosition>().enabled = true;
			}
		}
		else					//cho em nam binh thuong
		{
			for(int i=0; i<TurretMid.Length; i++)
			{
				TurretMid[i].GetComponent<TweenPosition>().ResetToBeginning();
				TurretMid[i].GetComponent<TweenPosition>().from.y = 16.5f;
				TurretMid[i].GetComponent<TweenPosition>().to.y = 18.3f;
			}
		}
	}
	
	private void ActiveTurret3(bool value)
	{
		if(!value)
		{
			for(int i=0; i<TurretArmor.Length; i++)
			{
				TurretArmor[i].GetComponent<TweenPosition>().enabled = false;
			}
		}
		else
		{
			for(int i=0; i<TurretArmor.Length; i++)
			{
				TurretArmor[i].GetComponent<TweenPosition>().enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Ids at or beyond bossEffect.Length are logged and ignored. Enabling also restarts the
	/// object's particle system if it has one.
	/// </summary>
	private void PlayEffectOnly(int id, bool value)
	{
		if(id >= bossEffect.Length)
		{
			Utils.CLog("Wrong id: " + id);
			return;
		}
		
		if(value)
		{
			SetActive(bossEffect[id],true);
			if(bossEffect[id].particleSystem)bossEffect[id].particleSystem.Play();
		}
		else
		{
			SetActive(bossEffect[id],false);
		}
	}
	
	/// <summary>
	/// Calls SetActive only when the state actually changes.
	/// </summary>
	private void SetActive(GameObject obj, bool value)
	{
		if(obj.activeSelf != value)
		{
			obj.SetActive(value);
		}
	}
	
	/// <summary>
	/// Counts node deaths per step, and only steps 1 to 3 react. For example, in FIGHT_1 nodeIndex
	/// 2 hides bossEffect[3] (TURRET1_3), and the fifth death resets the count and moves to
	/// FIGHT_2.
	/// </summary>
	public override void NotifyWeaponDeath(int nodeIndex)
	{
		switch(bossStepFight)
		{
			case BossDef.STEPFIGHT.FIGHT_1:
			{
				PlayEffectOnly(1+nodeIndex,false);			//1-5
				countPointDeath_1++;
				
				if(countPointDeath_1 >= 5)
				{
					countPointDeath_1 = 0;
					ChangeStepF(BossDef.STEPFIGHT.FIGHT_2);
				}
			}
			break;
			
			case BossDef.STEPFIGHT.FIGHT_2:
			{
				PlayEffectOnly(nodeIndex,false);			//0-4
				countPointDeath_1++;
				
				if(countPointDeath_1 >= 5)
				{
					countPointDeath_1 = 0;
					ChangeStepF(BossDef.STEPFIGHT.FIGHT_3);
				}
			}
			break;
			
			case BossDef.STEPFIGHT.FIGHT_3:
			{
				countPointDeath_1++;
				
				if(countPointDeath_1 >= 1)
				{
					countPointDeath_1 = 0;
					ChangeStepF(BossDef.STEPFIGHT.FIGHT_4);
				}
			}
			break;
		}
	}
	
	/// <summary>
	/// Plays ten explosions 0.4 s apart, about 4 s in all, each at a random ExplosionPoint. It uses
	/// id 1 when the roll is below 50 and id 6 otherwise.
	/// </summary>
	public IEnumerator MiniExplosion()
	{
		Vector3 pos = this.transform.position;
		for(int i=0; i<10; i++)
		{
			int explosionID = GameCore.Instance.RandomRange(0, 100) < 50? 1: 6;
			int posindex = GameCore.Instance.RandomRange(0,ExplosionPoint.Length);
			
			pos = ExplosionPoint[posindex].transform.position;
			
			Explosion.Play(explosionID, pos, ExplosionPoint[posindex].transform, true);
			yield return new WaitForSeconds(0.4f);
		}
	}
	
	private void ActiveLazerEff(bool value)
	{
		if(!value)
		{
			SetActive(bossEffect[(int)BOSSEFFECT.LAZEREFF].gameObject,value);
		}
		else
		{
			SetActive(bossEffect[(int)BOSSEFFECT.LAZEREFF].gameObject,value);
		}
	}
	
	/// <summary>
	/// Each time the laser is switched on, its EnemyBullet gets damage 200 and is reborn.
	/// </summary>
	private void ActiveLazer(bool value)
	{
		if(!value)
		{
			SetActive(bossEffect[(int)BOSSEFFECT.LAZER].gameObject,value);
		}
		else
		{
			SetActive(bossEffect[(int)BOSSEFFECT.LAZER].gameObject,value);
			bossEffect[(int)BOSSEFFECT.LAZER].GetComponent<EnemyBullet>().SetDamage(200);
			bossEffect[(int)BOSSEFFECT.LAZER].GetComponent<EnemyBullet>().Reborn();
		}
	}
	
	/// <summary>
	/// Draws nothing until FIGHT_4 sets drawHPBar. The screen y is flipped because GUI coordinates
	/// start at the top, and the bar fill is crtHP*100/baseHP, so 750 of 1000 gives 75. Zero or
	/// lower HP draws an empty bar.
	/// </summary>
	public override void OnGUI()
	{
		if(!drawHPBar || isWaitForDeath)return;
		if(IGMMng.Instance.IsPauseGame()) return;
		
		if(!isDeath)
		{
			Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z));
			p.y = Screen.height-p.y;
			
			if(crtHP > 0)HPBar.DrawHpBar(p.x,p.y, 60,4,(float)crtHP * 100 / baseHP, Color.green);
			else HPBar.DrawHpBar(p.x,p.y, 60,4,0, Color.green);
		}
	}
	
	public override void UpdateDeath()
	{
		base.UpdateDeath();
		
		if(!isShakeDeath)
		{
			isShakeDeath = true;
		}
		
		// The isDeactiveGun latch makes the laser and FIGHT_5's nodes 20 to 25 shut off only once
		// per death.
		if(!isDeactiveGun)
		{
			ActiveLazer(false);
			
			ActiveNodeGun(20, false, true,false,true);
			ActiveNodeGun(21, false, true,false,true);
			ActiveNodeGun(22, false, true,false,true);
			ActiveNodeGun(23, false, true,false,true);
			ActiveNodeGun(24, false, true,false,true);
			ActiveNodeGun(25, false, true,false,true);
			isDeactiveGun = true;
		}
	}
	
	public override void UpdateDeathBehavior()
	{
		// After death the boss pitches at -25°/s and backs off at moveSpeed for 4.5 s, which is
		// 112.5° in total. It then moves up one unit every frame, regardless of frame rate.
		if(isDeath)
		{
			if(timeDeath <= 4.5f)
			{
				transform.Rotate(-Time.deltaTime*25.0f,0,0);
				transform.Translate(-Vector3.forward*Time.deltaTime*moveSpeed);
			}
			else
			{
				transform.Translate(Vector3.up);
			}
			timeDeath += Time.deltaTime;
		}
		else
		{
			// While not dead, it drifts with a slower pitch of 2°/s and moves at moveSpeed / 2.5.
			transform.Rotate(-Time.deltaTime*2.0f,0,0);
			transform.Translate(-Vector3.forward*Time.deltaTime*(moveSpeed/2.5f));	
		}
	}
	
	/// <summary>
	/// Prepares and hides every lava point. Entries without a RocketSpawnPoint are skipped.
	/// </summary>
	private void InitLava()
	{
		for(int i=0; i<Lava.Length; i++)
		{
			RocketSpawnPoint rocket = Lava[i].GetComponent<RocketSpawnPoint>();
			if(rocket != null)
			{
				rocket.Init();
				rocket.SetIsDestroyNode(false);
				SetActive(Lava[i].gameObject, false);
			}
		}
	}
	
	private void DeactiveLava()
	{
		for(int i=0; i<Lava.Length; i++)
		{
			ActiveLava(i, false);
		}
	}
	
	/// <summary>
	/// Activates a random number of points bounded by numLavaStep and Lava.Length-2. Ids are drawn
	/// independently, so one point can be picked twice and simply be repositioned again.
	/// </summary>
	private void ActiveLava()
	{
		int id;
		int val = GameCore.Instance.RandomRange(this.numLavaStep,Lava.Length-2);
		for(int i=0; i<val; i++)
		{
			id = GameCore.Instance.RandomRange(0, Lava.Length);
			ActiveLava(id, true);
		}
	}
	
	/// <summary>
	/// Rebirths the point and places it ahead of the boss at local z = boss z + 60 − num, keeping
	/// its x and y. For example, with boss z 100 and num 5 it lands at 155.
	/// </summary>
	private void ActiveLava(int id, bool value)
	{
		int num = GameCore.Instance.RandomRange(-8, 8);
		RocketSpawnPoint rocket = Lava[id].GetComponent<RocketSpawnPoint>();
		if(rocket != null)
		{
			rocket.ReBorn();
			
			SetActive(Lava[id].gameObject, value);
			
			lavaPos.x = Lava[id].localPosition.x;
			lavaPos.y = Lava[id].localPosition.y;
			lavaPos.z = transform.localPosition.z + 60 - num;
			
			Lava[id].localPosition = lavaPos; 
		}
	}
}
