/*
 * Drives one multi-phase boss: a jumping entrance, three timed weapon phases, and a hand-off to a
 * separate sub-boss. CheckActive starts the entrance once the boss comes near the screen. After
 * that, UpdateMove moves the boss through the appear steps and the per-phase attack movement,
 * while UpdateFight runs the weapon timers for the current phase. Each weapon group keeps a status
 * and a next-action time in two parallel arrays indexed by the WEAPON_CHECK constants, and a phase
 * ends when the groups it needs report death through IsWeaponDeath. The changes from phase 2 to 3
 * and from 3 to 4 span both updates: UpdateFight sets a flag and ChangingStepPhase, then
 * UpdateAttackMove plays the scripted move.
 */
using UnityEngine;
using System.Collections;

public class Boss_06 : Boss {
    /// <summary>
    /// Indices into the inherited bossEffect array; InitElem hides all four and detaches the two
    /// black-hole effects from the boss.
    /// </summary>
    public const int BOSS_EFFECT_BLACK_HOLD_1  = 0;
    public const int BOSS_EFFECT_BLACK_HOLD_2  = 1;
    public const int BOSS_EFFECT_ENGINE_SMOKE_1= 2;
    public const int BOSS_EFFECT_ENGINE_SMOKE_2= 3;

    /// <summary>
    /// Index into bossAnim; this body animator stays disabled until the entrance starts and
    /// receives every trigger this class sets.
    /// </summary>
    public const int BOSS_ANIM_INDEX_BODY = 0;

    /// <summary>
    /// Values for TurnDirection, which UpdateRotationFightingPhase2 reads as a target roll of -5,
    /// +5 or 0 degrees. The field starts at 0, so left is the default until SetTurning is called.
    /// </summary>
    public const int TURN_DIRECTION_LEFT = 0;
    public const int TURN_DIRECTION_RIGHT = 1;
    public const int TURN_DIRECTION_NONE = 2;

    /// <summary>
    /// Values for FollowState; FOLLOW_NO_TARGET is the only one this class assigns, and with it the
    /// yaw-follow switch does nothing.
    /// </summary>
    public const int FOLLOW_TARGET = 0;
    public const int FOLLOW_IDENTITY = 1;
    public const int FOLLOW_NO_TARGET = 2;

    /// <summary>
    /// Slots in the parallel arrays WeaponTimeChecking and WeaponStatus, one per weapon group; the
    /// rocket and step-2 laser groups each cover two nodeBoss entries, and TOTAL sizes both arrays.
    /// </summary>
    public const int WEAPON_CHECK_INDEX_CANON_P5 = 0;
    public const int WEAPON_CHECK_INDEX_CANON_P1 = 1;
    public const int WEAPON_CHECK_INDEX_ROCKET = 2;
    public const int WEAPON_CHECK_INDEX_LASER_STEP2 = 3;
    public const int WEAPON_CHECK_INDEX_LASER_STEP3 = 4;
    public const int WEAPON_CHECK_INDEX_LASER_STEP3_TAKE_DAMAGE_POINT = 5;
    public const int WEAPON_CHECK_INDEX_TOTAL = 6;

    /// <summary>
    /// Values kept in WeaponStatus. The update methods also write the literals 0 and 2, which equal
    /// IDLE and FIGHTING.
    /// </summary>
    public const int WEAPON_STATUS_IDLE = 0;
    public const int WEAPON_STATUS_FIND_TARGET = 1;
    public const int WEAPON_STATUS_FIGHTING = 2;
    public const int WEAPON_STATUS_READY_SHOOT = 3;
    public const int WEAPON_STATUS_DEATH = 4;

    /// <summary>
    /// Indices into the inherited nodeBoss array, passed to ActiveNodeGunByIndex and IsWeaponDeath;
    /// each node's first child is the part whose local rotation is reset when a phase is armed.
    /// </summary>
    public const int BOSS_NODE_INDEX_CANON_P5 = 0;
    public const int BOSS_NODE_INDEX_CANON_P1 = 1;
    public const int BOSS_NODE_INDEX_LASER_STEP2_LEFT = 2;
    public const int BOSS_NODE_INDEX_LASER_STEP2_RIGHT = 3;
    public const int BOSS_NODE_INDEX_ROCKET_LEFT = 4;
    public const int BOSS_NODE_INDEX_ROCKET_RIGHT = 5;
    public const int BOSS_NODE_INDEX_LASER_STEP3 = 6;
    public const int BOSS_NODE_INDEX_LASER_STEP3_TAKE_DAMAGE_POINT = 7;

    /// <summary>
    /// World height the boss holds from the end of the entrance on; the camera's top and bottom
    /// edges are queried at this height to get the z limits for every move.
    /// </summary>
    public float FightingPosY = 12f;

    /// <summary>
    /// Entrance path: each point needs child 0 as the jump start and child 1 as the jump end.
    /// AppearMovingTime[i] is the wait before jump i, so it needs at least as many entries as
    /// AppearPoints.
    /// </summary>
    public GameObject[] AppearPoints;
    public float[] AppearMovingTime;
    /// <summary>
    /// Forward speed during the entrance; the second entrance step lowers this field itself toward
    /// zero and does not restore it.
    /// </summary>
    public float AppearMovingSpeed;

    //Appearing
    private int		JumpIndex;
    /// <summary>
    /// True while the boss travels between a jump's start and end point, false while it waits for
    /// NextActionTime.
    /// </summary>
    private bool	isJumped;
    /// <summary>
    /// Make each point effect fire once per jump; both are cleared when the next jump is scheduled.
    /// </summary>
    private bool	point1effect;
    private bool	point2effect;
    /// <summary>
    /// Projected end point of the current jump; the jump counts as done within 1 unit of it.
    /// </summary>
    private Vector3 TargetPoint;
    /// <summary>
    /// Shared timer: the jump time during the entrance, the next random turn in phases 1 and 2, and
    /// the pauses of the phase-4 change.
    /// </summary>
    private float	NextActionTime;
    /// <summary>
    /// 1 while jumping through AppearPoints, 2 while gliding into fighting position.
    /// </summary>
    private int     AppearMovingStep;
    //Fighting
    private int		TurnDirection;
    private int		FollowState;
    /// <summary>
    /// Per weapon group, the Time.time at which its state machine next advances; a deadline 1000 s
    /// ahead keeps a group in its current state for that long.
    /// </summary>
    private float[]	WeaponTimeChecking;
    private int[]	WeaponStatus;
    //end fighting
    private bool isChangingToStep3 = false;
    private bool isChangingToStep4 = false;
    /// <summary>
    /// Sub-step of whichever change is running, starting at 1; each change gives the numbers its
    /// own meaning.
    /// </summary>
    private int ChangingStepPhase = 0;

    //step4
    public Boss_06b SubBoss;
    public Transform SubBossStartPoint;

    public override void InitElem() {
        //BossEffect for using Blackhole
        bossEffect[BOSS_EFFECT_BLACK_HOLD_1].SetActive(false);
        bossEffect[BOSS_EFFECT_BLACK_HOLD_2].SetActive(false);
        // Reparenting to the boss's parent stops the black-hole effects from following the boss's
        // own transform.
        bossEffect[BOSS_EFFECT_BLACK_HOLD_1].transform.parent = this.transform.parent;
        bossEffect[BOSS_EFFECT_BLACK_HOLD_2].transform.parent = this.transform.parent;
        //BossEffect for using engine
        bossEffect[BOSS_EFFECT_ENGINE_SMOKE_1].SetActive(false);
        bossEffect[BOSS_EFFECT_ENGINE_SMOKE_2].SetActive(false);
        //stop animation at begining
        bossAnim[BOSS_ANIM_INDEX_BODY].enabled = false;

        // Weapon Checking
        WeaponTimeChecking			= new float[WEAPON_CHECK_INDEX_TOTAL];
        WeaponStatus			    = new int[WEAPON_CHECK_INDEX_TOTAL];
    }

    /// <summary>
    /// Recursively turns an effect and all its descendants on or off, restarting any particles on
    /// each of them; the particles are restarted even when isactive is false.
    /// </summary>
    public void PlayEffect(GameObject effect, bool isactive) {
        effect.SetActive(isactive);
        // Old Unity component shortcuts; either may be null on a given object, so each is checked
        // before use.
        if (effect.particleSystem != null) {
            effect.particleSystem.Play();
        }
        if (effect.particleEmitter != null) {
            // Clearing before Emit restarts the legacy emitter from empty instead of adding to
            // particles already alive.
            effect.particleEmitter.ClearParticles();
            effect.particleEmitter.Emit();
        }
        for (int i = 0; i < effect.transform.childCount; i++) {
            PlayEffect(effect.transform.GetChild(i).gameObject, isactive);
        }
    }

    //OverRiding Function
    public override void CheckActive() {
        //check Active
        if (Camera.main.WorldToScreenPoint(this.transform.position).y <= distanceActive * 1.25f && isActiveMove == false && isWaitForDeath == false) {
            isActiveMove = true;
            //Start First
            AppearBehaviorInit();
        }
    }

    /// <summary>
    /// Death sequence of 16 steps, each followed by a 0.4 s wait: steps 0 to 13 play small
    /// explosions, step 14 the big one, and step 15 adds 1.5 s, about 7.9 s in all.
    /// </summary>
    public override IEnumerator explosionMySelf() {
        Vector3 pos = this.transform.position;
        for (int i = 0; i < 16; i++) {
            if (i == 15) {
                yield return new WaitForSeconds(1.5f);
            } else if (i == 14) {
                pos = BigExplosionPoint.transform.position;
                Explosion.Play(20, pos, BigExplosionPoint.transform, true);
                Vector3 deathpoint = GetDeathPoint();
                // The final star drop is offset 25 units along z from the death point.
                deathpoint.z += 25f;
                StarPatternHelper.CreateStarByPattern(deathpoint, listStarDrop[listStarDrop.Length - 1]);
            } else {
                // Explosion type 1 or 6 with even odds.
                int explosionID = GameCore.Instance.RandomRange(0, 100) < 50 ? 1 : 6;
                int posindex = GameCore.Instance.RandomRange(0, ExplosionPoint.Length);
                pos = ExplosionPoint[posindex].transform.position;
                Explosion.Play(explosionID, pos, ExplosionPoint[posindex].transform, true);
                // Every star pattern but the last drops at one small explosion: with four
                // patterns, steps 0 to 2 drop patterns 0 to 2 and step 14 drops pattern 3. With a
                // single pattern, only step 14 drops stars.
                if (listStarDrop.Length > 1 && i < listStarDrop.Length - 1) {
                    Vector3 tempPosition = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(pos, 20.3f);
                    StarPatternHelper.CreateStarByPattern(tempPosition, listStarDrop[i]);
                }
            }
            yield return new WaitForSeconds(0.4f);
        }
    }

    //Appear Behavior ==============================================================================
    private void AppearBehaviorInit() {
        AppearMovingStep = 1;
        isJumped = false;
        JumpIndex = 0;
        bossAnim[BOSS_ANIM_INDEX_BODY].enabled = true;
        NextActionTime = Time.time + AppearMovingTime[JumpIndex];
    }
    //Fighting Behavior ==============================================================================
    public override void UpdateFight(BossDef.STEPFIGHT stepFight) {
        switch (stepFight) {
            case BossDef.STEPFIGHT.FIGHT_1:
                UpdateFightingStep1();
                break;
            case BossDef.STEPFIGHT.FIGHT_2:
                UpdateFightingStep2();
                break;
            case BossDef.STEPFIGHT.FIGHT_3:
                UpdateFightingStep3();
                break;
        }
    }
    private void InitBossFightingStep3() {
        // The core laser cycle begins after 4 s and the damage point opens after 3 s.
        WeaponTimeChecking[WEAPON_CHECK_INDEX_LASER_STEP3] = Time.time + 4f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_LASER_STEP3_TAKE_DAMAGE_POINT] = Time.time + 3f;
        WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP3] = 0;
        WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP3_TAKE_DAMAGE_POINT] = 0;
        nodeBoss[BOSS_NODE_INDEX_LASER_STEP3].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_LASER_STEP3_TAKE_DAMAGE_POINT].GetChild(0).localRotation = Quaternion.identity;
    }
    /// <summary>
    /// While isChangingToStep3 the boss is still in its scripted move, so nothing fires.
    /// </summary>
    private void UpdateFightingStep3() {
        if (isChangingToStep3) {
            return;
        }
        UpdateLaserStep3();
        UpdateLaserStep3TakeDamagePoint();
        // Once the damage point is destroyed, this starts the phase-4 change that
        // UpdateAttackMoveStep4 carries out. bossStepFight is assigned directly, and from the next
        // frame UpdateFight matches no case, so the weapons stop.
        if(WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP3_TAKE_DAMAGE_POINT] == WEAPON_STATUS_DEATH){
            //prepare to changing to step 4
            bossStepFight = BossDef.STEPFIGHT.FIGHT_4;
            isChangingToStep4 = true;
            ChangingStepPhase = 1;
            //passive all weapon
            ActiveNodeGunByIndex(BOSS_NODE_INDEX_LASER_STEP3, false, false, false, true);
            //boss back away
            Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(2f, 0.4f);
            bossAnim[BOSS_ANIM_INDEX_BODY].SetTrigger("Step3ToStep4");
            //explosion boss
            StartCoroutine("explosionMySelf");
            //effect battle
            GameInstance.playerscript.StartCutScreenAction();
        }
    }
    /// <summary>
    /// The damage point fires once: it turns on after its first delay with a deadline 1000 s ahead,
    /// so it stays on until destroyed. After that its status is DEATH, which no branch reactivates.
    /// </summary>
    private void UpdateLaserStep3TakeDamagePoint() {
        if (WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP3_TAKE_DAMAGE_POINT] != WEAPON_STATUS_DEATH) {
            bool iscomplete = IsWeaponDeath(BOSS_NODE_INDEX_LASER_STEP3_TAKE_DAMAGE_POINT);
            if (iscomplete) {
                WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP3_TAKE_DAMAGE_POINT] = WEAPON_STATUS_DEATH;
            }
        }
        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_LASER_STEP3_TAKE_DAMAGE_POINT]) {
            if (WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP3_TAKE_DAMAGE_POINT] == 0) {
                WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP3_TAKE_DAMAGE_POINT] = WEAPON_STATUS_FIGHTING;
                WeaponTimeChecking[WEAPON_CHECK_INDEX_LASER_STEP3_TAKE_DAMAGE_POINT] = Time.time + 1000f;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_LASER_STEP3_TAKE_DAMAGE_POINT, true, true, false, true);
            }
        }
    }
    /// <summary>
    /// Laser cycle: idle → ready (animation trigger, 1.75 s wind-up) → firing (gun on for 1 s) →
    /// idle (gun off, 0.5 s rest) → ready again. That is a 3.25 s loop after the first 4 s. This
    /// laser has no death check and cycles until the phase ends.
    /// </summary>
    private void UpdateLaserStep3() {
        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_LASER_STEP3]) {
            if (WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP3] == 0) {
                WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP3] = WEAPON_STATUS_READY_SHOOT;
                WeaponTimeChecking[WEAPON_CHECK_INDEX_LASER_STEP3] = Time.time + 1.75f;
                //Set Animation boss laser
                bossAnim[BOSS_ANIM_INDEX_BODY].SetTrigger("Step3Attack");
            } else if (WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP3] == WEAPON_STATUS_READY_SHOOT) {
                WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP3] = WEAPON_STATUS_FIGHTING;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_LASER_STEP3, true, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_LASER_STEP3] = Time.time + 1f;
            } else if (WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP3] == WEAPON_STATUS_FIGHTING) {
                WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP3] = WEAPON_STATUS_IDLE;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_LASER_STEP3, false, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_LASER_STEP3] = Time.time + 0.5f;
            }
        }
    }
    private void UpdateFightingStep2() {
        // Phase 2 ends only when the laser, rocket and P1 cannon groups are all dead. The three
        // weapon updates still run on the frame of the change, and bossStepFight is assigned
        // directly.
        if (WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP2] == WEAPON_STATUS_DEATH &&
            WeaponStatus[WEAPON_CHECK_INDEX_ROCKET] == WEAPON_STATUS_DEATH &&
            WeaponStatus[WEAPON_CHECK_INDEX_CANON_P1] == WEAPON_STATUS_DEATH) {
            isChangingToStep3 = true;
            ChangingStepPhase = 1;
            bossStepFight = BossDef.STEPFIGHT.FIGHT_3;
        }
        UpdateLaserStep2();
        UpdateRocketStep2();
        UpdateCanonP1Step2();
    }
    /// <summary>
    /// Both lasers turn on together after the delay. The 1000 s deadline keeps them on, so the off
    /// branch with its 2.5 s pause is reached only if that deadline passes. The group is dead only
    /// when both sides are.
    /// </summary>
    private void UpdateLaserStep2() {
        if (WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP2] != WEAPON_STATUS_DEATH) {
            bool iscomplete = IsWeaponDeath(BOSS_NODE_INDEX_LASER_STEP2_LEFT) && IsWeaponDeath(BOSS_NODE_INDEX_LASER_STEP2_RIGHT);
            if (iscomplete) {
                WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP2] = WEAPON_STATUS_DEATH;
            }
        }
        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_LASER_STEP2]) {
            if (WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP2] == 0) {
                WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP2] = 2;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_LASER_STEP2_LEFT, true, true, false, true);
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_LASER_STEP2_RIGHT, true, true, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_LASER_STEP2] = Time.time + 1000f;
            } else if (WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP2] == 2) {
                WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP2] = 0;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_LASER_STEP2_LEFT, false, false, false, true);
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_LASER_STEP2_RIGHT, false, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_LASER_STEP2] = Time.time + 2.5f;
            }
        }
    }
    /// <summary>
    /// Same on/off pattern for the rocket pair, with a 4 s pause in the off branch; the group is
    /// dead only when both rockets are.
    /// </summary>
    private void UpdateRocketStep2() {
        if (WeaponStatus[WEAPON_CHECK_INDEX_ROCKET] != WEAPON_STATUS_DEATH) {
            bool iscomplete = IsWeaponDeath(BOSS_NODE_INDEX_ROCKET_LEFT) && IsWeaponDeath(BOSS_NODE_INDEX_ROCKET_RIGHT);
            if (iscomplete) {
                WeaponStatus[WEAPON_CHECK_INDEX_ROCKET] = WEAPON_STATUS_DEATH;
            }
        }
        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_ROCKET]) {
            if (WeaponStatus[WEAPON_CHECK_INDEX_ROCKET] == 0) {
                WeaponStatus[WEAPON_CHECK_INDEX_ROCKET] = 2;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_ROCKET_LEFT, true, true, false, true);
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_ROCKET_RIGHT, true, true, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_ROCKET] = Time.time + 1000f;
            } else if (WeaponStatus[WEAPON_CHECK_INDEX_ROCKET] == 2) {
                WeaponStatus[WEAPON_CHECK_INDEX_ROCKET] = 0;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_ROCKET_LEFT, false, false, false, true);
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_ROCKET_RIGHT, false, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_ROCKET] = Time.time + 4f;
            }
        }
    }
    /// <summary>
    /// Unlike UpdateCanonP1 in phase 1, this version checks for death and passes true as the second
    /// argument to ActiveNodeGunByIndex.
    /// </summary>
    private void UpdateCanonP1Step2() {
        if (WeaponStatus[WEAPON_CHECK_INDEX_CANON_P1] != WEAPON_STATUS_DEATH) {
            bool iscomplete = IsWeaponDeath(BOSS_NODE_INDEX_CANON_P1);
            if (iscomplete) {
                WeaponStatus[WEAPON_CHECK_INDEX_CANON_P1] = WEAPON_STATUS_DEATH;
            }
        }
        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_P1]) {
            if (WeaponStatus[WEAPON_CHECK_INDEX_CANON_P1] == 0) {
                WeaponStatus[WEAPON_CHECK_INDEX_CANON_P1] = 2;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_P1, true, true, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_P1] = Time.time + 1000f;
            } else if (WeaponStatus[WEAPON_CHECK_INDEX_CANON_P1] == 2) {
                WeaponStatus[WEAPON_CHECK_INDEX_CANON_P1] = 0;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_P1, false, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_P1] = Time.time + 2f;
            }
        }
    }
    /// <summary>
    /// The start offsets stagger the groups: P1 cannon at once, lasers after 3.5 s, rockets after 5
    /// s.
    /// </summary>
    private void InitFightingStep2() {
        //Weapon fighting ======================
        WeaponTimeChecking[WEAPON_CHECK_INDEX_LASER_STEP2] = Time.time + 3.5f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_P1] = Time.time;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_ROCKET] = Time.time + 5f;
        WeaponStatus[WEAPON_CHECK_INDEX_LASER_STEP2] = 0;
        WeaponStatus[WEAPON_CHECK_INDEX_CANON_P1] = 0;
        WeaponStatus[WEAPON_CHECK_INDEX_ROCKET] = 0;
        //reset rotate gun
        nodeBoss[BOSS_NODE_INDEX_LASER_STEP2_LEFT].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_LASER_STEP2_RIGHT].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_CANON_P1].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_ROCKET_LEFT].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_ROCKET_RIGHT].GetChild(0).localRotation = Quaternion.identity;
    }
    private void InitFightingStep1() {
        // P5 cannon after 3.5 s, P1 cannon at once.
        WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_P5] = Time.time + 3.5f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_P1] = Time.time;
        WeaponStatus[WEAPON_CHECK_INDEX_CANON_P5] = 0;
        WeaponStatus[WEAPON_CHECK_INDEX_CANON_P1] = 0;
        nodeBoss[BOSS_NODE_INDEX_CANON_P5].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_CANON_P1].GetChild(0).localRotation = Quaternion.identity;
    }
    /// <summary>
    /// Only the P5 cannon decides phase 1. Its death re-arms the timers for phase 2, which reuses
    /// the P1 cannon slot, and on that frame no phase-1 weapon update runs.
    /// </summary>
    private void UpdateFightingStep1() {
        if (WeaponStatus[WEAPON_CHECK_INDEX_CANON_P5] == WEAPON_STATUS_DEATH) {
            InitFightingStep2();
            SetBossStepFight(BossDef.STEPFIGHT.FIGHT_2);
        } else {
            UpdateCanonP1();
            UpdateCanonP5();
        }
    }
    /// <summary>
    /// Same on/off pattern as the phase-2 weapons, with a 5 s pause in the off branch.
    /// </summary>
    private void UpdateCanonP5() {
        //Check canonP5
        if (WeaponStatus[WEAPON_CHECK_INDEX_CANON_P5] != WEAPON_STATUS_DEATH) {
            bool iscomplete = IsWeaponDeath(BOSS_NODE_INDEX_CANON_P5);
            if (iscomplete) {
                WeaponStatus[WEAPON_CHECK_INDEX_CANON_P5] = WEAPON_STATUS_DEATH;
            }
        }
        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_P5]) {
            if (WeaponStatus[WEAPON_CHECK_INDEX_CANON_P5] == 0) {
                WeaponStatus[WEAPON_CHECK_INDEX_CANON_P5] = 2;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_P5, true, true, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_P5] = Time.time + 1000f;
            } else if (WeaponStatus[WEAPON_CHECK_INDEX_CANON_P5] == 2) {
                WeaponStatus[WEAPON_CHECK_INDEX_CANON_P5] = 0;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_P5, false, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_P5] = Time.time + 5f;
            }
        }
    }
    /// <summary>
    /// The phase-1 P1 cannon has no death check, so destroying it cannot end phase 1.
    /// </summary>
    private void UpdateCanonP1() {
        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_P1]) {
            if (WeaponStatus[WEAPON_CHECK_INDEX_CANON_P1] == 0) {
                WeaponStatus[WEAPON_CHECK_INDEX_CANON_P1] = 2;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_P1, true, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_P1] = Time.time + 1000f;
            } else if (WeaponStatus[WEAPON_CHECK_INDEX_CANON_P1] == 2) {
                WeaponStatus[WEAPON_CHECK_INDEX_CANON_P1] = 0;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_P1, false, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_P1] = Time.time + 2f;
            }
        }
    }
    //Move Behavior ==============================================================================
    public override void UpdateMove() {
        // Movement runs only after CheckActive sets isActiveMove; the death branch below runs
        // regardless.
        if (isActiveMove) {
            if (bossState == BossDef.STATE.APPEAR) {
                UpdateAppearMoving();
            } 
            // A separate if, so on the frame the entrance switches to FIGHT, the attack movement
            // already runs.
            if (bossState == BossDef.STATE.FIGHT) {
                UpdateAttackMove();
            }
        }

        if (bossState == BossDef.STATE.DEATH) {
            UpdateDeathMove();
        }
    }

    /// <summary>
    /// Places the boss at the next jump start and aims it at the jump end. Both points are
    /// projected through the camera at the boss's current height, so the path stays level. It
    /// returns without change once every point is used.
    /// </summary>
    private void BossNextJump() {
        if (JumpIndex >= AppearPoints.Length) {
            return;
        }
        Vector3 startJumpPoint  = AppearPoints[JumpIndex].transform.GetChild(0).position;
        Vector3 endJumpPoint    = AppearPoints[JumpIndex].transform.GetChild(1).position;
        Vector3 realPos         = (Camera.main.gameObject.GetComponent<CamMoveBehavior>()).GetRayCastHitPoint(startJumpPoint, this.transform.position.y);
        Vector3 realTarget      = (Camera.main.gameObject.GetComponent<CamMoveBehavior>()).GetRayCastHitPoint(endJumpPoint, this.transform.position.y);
        this.transform.position = realPos;
        this.transform.LookAt(realTarget);
        TargetPoint = realTarget;

        isJumped = true;
        JumpIndex++;
    }
    private void PlayFirstPointEffect(){
    }
    private void PlaySecondPointEffect() {
    }
    private void UpdateAppearMovingStep1() {
        if (isJumped) {
            if (Time.time > NextActionTime + 1f && point2effect == false) {
                PlaySecondPointEffect();
                point2effect = true;
            }
            // Moves along the facing that LookAt set in BossNextJump.
            this.transform.position += this.transform.forward * Time.deltaTime * AppearMovingSpeed;
            float distance = Vector3.Distance(this.transform.position, TargetPoint);
            // On arrival, either the last jump hands over to step 2, or the next wait is
            // scheduled.
            if (distance <= 1f) {
                if (JumpIndex >= AppearPoints.Length) {
                    //Final Jumped ( Completed)
                    AppearMovingStep = 2;
                    InitAppearMovingStep2();
                } else {
                    isJumped = false;
                    point1effect = false;
                    point2effect = false;
                    // JumpIndex already points at the next jump, because BossNextJump advanced it.
                    NextActionTime = Time.time + AppearMovingTime[JumpIndex];
                }
            }
        } else {
            // Example: with AppearMovingTime[0] = 3, the first effect plays 1.5 s after the start,
            // the jump at 3 s, and the second effect at 4 s, 1 s after the jump time.
            if (Time.time > NextActionTime - 1.5f && point1effect == false) {
                PlayFirstPointEffect();
                point1effect = true;
            }
            if (Time.time > NextActionTime) {
                bossAnim[BOSS_ANIM_INDEX_BODY].SetTrigger("NextJump");
                this.BossNextJump();
            }
        }
    }
    /// <summary>
    /// Puts the boss 50 units beyond the camera's top edge at fighting height, yawed 180 degrees so
    /// its forward points along negative z.
    /// </summary>
    private void InitAppearMovingStep2() {
        bossAnim[BOSS_ANIM_INDEX_BODY].SetTrigger("ReadyForStep1");
        float posz = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetTopCameraByY(FightingPosY);
        this.transform.position = new Vector3(0f, FightingPosY, posz + 50f);
        this.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
    }
    /// <summary>
    /// Phase 1 starts with FollowState set to no target, so only the roll turn moves the boss
    /// sideways.
    /// </summary>
    private void InitBossFightingStep1() {
        bossAnim[BOSS_ANIM_INDEX_BODY].SetTrigger("FightingStep1");
        FollowState = FOLLOW_NO_TARGET;
        InitFightingStep1();
    }
    /// <summary>
    /// Glides in at twice the entrance speed. Within 20 units of the top edge, the speed drops by
    /// 15 per second down to 0. Once 20 units inside the edge, the fight begins and the player's
    /// cut-screen action finishes. Example: with AppearMovingSpeed at 30, braking stops the boss
    /// after 2 s.
    /// </summary>
    private void UpdateAppearMovingStep2() {
        this.transform.position += this.transform.forward * Time.deltaTime * AppearMovingSpeed * 2f;
        float topCamPosZ = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetTopCameraByY(FightingPosY);
        if (this.transform.position.z < topCamPosZ + 20f) {
            AppearMovingSpeed += Time.deltaTime * (-15f);
            if (AppearMovingSpeed < 0) {
                AppearMovingSpeed = 0;
            }
        }
        if (transform.position.z < topCamPosZ - 20) {
            SetBossState(BossDef.STATE.FIGHT);
            SetBossStepFight(BossDef.STEPFIGHT.FIGHT_1);
            InitBossFightingStep1();
            GameInstance.playerscript.FinishCutScreenAction();
        }
    }
    /// <summary>
    /// Two separate ifs, so the frame that finishes step 1 already runs step 2.
    /// </summary>
    private void UpdateAppearMoving() {
        if (AppearMovingStep == 1) {
            UpdateAppearMovingStep1();
        } 
        if (AppearMovingStep == 2) {
            UpdateAppearMovingStep2();
        }
    }
    /// <summary>
    /// Movement per phase; phases 1 and 2 share the same drifting pattern.
    /// </summary>
    private void UpdateAttackMove() {
        switch (bossStepFight) {
            case BossDef.STEPFIGHT.FIGHT_1:
            case BossDef.STEPFIGHT.FIGHT_2:
                UpdateAttackMoveStep1vs2();
                break;
            case BossDef.STEPFIGHT.FIGHT_3:
                UpdateAttackMoveStep3();
                break;
            case BossDef.STEPFIGHT.FIGHT_4:
                UpdateAttackMoveStep4();
                break;
        }
    }
    /// <summary>
    /// The boss flies forward at 20 units/s until it is 20 units past the bottom edge. It then
    /// jumps to 50 units beyond the top edge and flies in again until it is 40 units inside. At
    /// that point phase 3 is armed and its weapons are released.
    /// </summary>
    private void UpdateChangingStep3() {
        if (ChangingStepPhase == 1) {
            //phase 1
            this.transform.position += Time.deltaTime * this.transform.forward * 20f;
            float botCamPosZ = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetBottomCameraByY(FightingPosY);
            if (this.transform.position.z < botCamPosZ - 20f) {
                float topCamPosZ = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetTopCameraByY(FightingPosY);
                Vector3 topCamPosition = new Vector3(0f, FightingPosY, topCamPosZ + 50f);
                this.transform.position = topCamPosition;
                ChangingStepPhase = 2;
            }
        }
        if (ChangingStepPhase == 2) {
            this.transform.position += Time.deltaTime * transform.forward * 20f;
            float topCamPosZ = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetTopCameraByY(FightingPosY);
            if (this.transform.position.z < topCamPosZ - 40f) { // enemy na hop cam tren
                ChangingStepPhase = 3;
                bossAnim[BOSS_ANIM_INDEX_BODY].SetTrigger("Step3Init");
                InitBossFightingStep3();
                // Cleared last, so UpdateFightingStep3 and the phase-3 movement start on the
                // following frames.
                isChangingToStep3 = false;
            }
        }
    }
    /// <summary>
    /// Brings in the sub-boss: activated, set moving and placed at SubBossStartPoint.
    /// </summary>
    private void CallSubBossAction() {
        SubBoss.gameObject.SetActive(true);
        SubBoss.SetActiveMove(true);
        SubBoss.gameObject.transform.position = SubBossStartPoint.position;
    }
    /// <summary>
    /// Sinks at 1.5 units/s until y is below 3, then swaps to the death material. 2 s later the
    /// door opens, and 2 s after that the sub-boss is called and this component disabled. Example:
    /// sinking from FightingPosY 12 takes 6 s if the boss is still at that height.
    /// </summary>
    private void UpdateAttackMoveStep4() {
        if (isChangingToStep4) {
            switch (ChangingStepPhase) {
                case 1:
                    Vector3 pos = transform.position;
                    pos.y -= 1.5f * Time.deltaTime;
                    transform.position = pos;
                    if (transform.position.y < 3f) {
                        ChangingStepPhase = 2;
                        NextActionTime = Time.time + 2f;
                        ChangeBossDeathMaterial();
                    }
                    break;
                case 2:
                    if (Time.time > NextActionTime) {
                        bossAnim[BOSS_ANIM_INDEX_BODY].SetTrigger("Step3ToStep4OpenDoor");
                        ChangingStepPhase = 3;
                        NextActionTime = Time.time + 2f;
                    }
                    break;
                case 3:
                    if (Time.time > NextActionTime) {
                        CallSubBossAction();
                        this.enabled = false;
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Until the change is done the scripted move runs; afterwards the boss moves against its
    /// facing at moveSpeed.
    /// </summary>
    private void UpdateAttackMoveStep3() {
        if (isChangingToStep3) {
            UpdateChangingStep3();
        } else {
            this.transform.position -= Time.deltaTime * this.transform.forward * moveSpeed;
        }
    }
    private void UpdateAttackMoveStep1vs2() {
        // z advances at moveSpeed no matter the facing; only x follows the roll.
        Vector3 prePos = this.transform.position;
        prePos.z += Time.deltaTime * moveSpeed;

        UpdateRotationFightingPhase2();

        // The roll in degrees becomes the x speed in units per second. Euler z comes back in 0 to
        // 360, so values over 6 are shifted down by 360: 355 becomes -5, and the boss drifts
        // toward negative x at 5 units/s.
        float forward = this.transform.rotation.eulerAngles.z;
        if (forward > 6) {
            forward -= 360;
        }
        prePos.x += Time.deltaTime * forward;

        this.transform.position = prePos;

        // Bounces between x = -12 and 12 by forcing the turn back toward the middle.
        if (prePos.x < -12) {
            SetTurning(TURN_DIRECTION_RIGHT);
        }
        if (prePos.x > 12) {
            SetTurning(TURN_DIRECTION_LEFT);
        }

        // Besides the bounces, a random turn is picked every 2 to 5 s.
        if (Time.time > NextActionTime) {
            if (GameCore.Instance.RandomRange(0, 100) > 50) {
                SetTurning(TURN_DIRECTION_LEFT);
            } else {
                SetTurning(TURN_DIRECTION_RIGHT);
            }
            NextActionTime = Time.time + GameCore.Instance.RandomRange(2f, 5f);
        }
    }
    /// <summary>
    /// Roll eases toward -5, +5 or 0 at 5 degrees per second, so swapping from -5 to +5 takes 2 s.
    /// With a follow state set, yaw then turns at 20 degrees per second toward the player's
    /// projected point or back to 180, keeping the current roll.
    /// </summary>
    private void UpdateRotationFightingPhase2() {
        Quaternion rot = Quaternion.identity;
        switch (TurnDirection) {
            case TURN_DIRECTION_LEFT:
                rot = Quaternion.Euler(0, 180, -5);
                break;
            case TURN_DIRECTION_RIGHT:
                rot = Quaternion.Euler(0, 180, 5);
                break;
            case TURN_DIRECTION_NONE:
                rot = Quaternion.Euler(0f, 180f, 0f);
                break;
        }
        this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, rot, Time.deltaTime * 5f);

        switch (FollowState) {
            case FOLLOW_TARGET:
                Vector3 hitPoint = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(GameInstance.mainPlayer.transform.position, this.transform.position.y);
                Quaternion lookrot = Quaternion.LookRotation(hitPoint - this.transform.position);
                rot = Quaternion.Euler(0, lookrot.eulerAngles.y, this.transform.rotation.eulerAngles.z);
                this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, rot, Time.deltaTime * 20f);
                break;
            case FOLLOW_IDENTITY:
                rot = Quaternion.Euler(0, 180, this.transform.rotation.eulerAngles.z);
                this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, rot, Time.deltaTime * 20f);
                break;
        }

    }
    /// <summary>
    /// Only stores the direction; UpdateRotationFightingPhase2 eases the roll toward it on later
    /// frames.
    /// </summary>
    public void SetTurning(int direction) {
        TurnDirection = direction;
    }
    /// <summary>
    /// In the DEATH state the position is left unchanged here.
    /// </summary>
    private void UpdateDeathMove() {

    }
}
