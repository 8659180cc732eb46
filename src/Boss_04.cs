/*
 * Runs a two-phase boss encounter. It starts with a timed entrance. In the first fight the boss
 * slides along -transform.forward while a laser, a middle turret and a pair of poison turrets
 * cycle on timers. At half health it transforms, and in the second fight it weaves sideways while
 * cannons, rockets, a poison gun, a distance-gated turret and a three-stage shaker attack cycle.
 * CheckBossWarning and CheckActive start the encounter; UpdateMove then advances movement by
 * bossState and FightingPhase, and UpdateFight advances weapons by fight step. Each weapon keeps
 * its state in two parallel arrays and moves on only when Time.time passes its stored deadline,
 * and pooled wheel and leg sign objects are placed at anchor transforms as the boss moves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss_04 : Boss
{
    public class EffectInfo
    {
        public float DelayTime;
        public int EffectType;
        public bool Active;
        public bool Loop;

        public EffectInfo(float delay, int type, bool active, bool loop)
        {
            DelayTime = delay;
            EffectType = type;
            Active = active;
            Loop = loop;
        }
    }

    /// <summary>
    /// Indices into the base bossAnim array. Index 0 is the body animator (Attack, Transform, Death
    /// triggers) and index 1 is the main gun animator (Attack, Open), which stays disabled until
    /// the entrance enables it.
    /// </summary>
    public const int BOSS_ANIM_BODY_INDEX = 0;
    public const int BOSS_ANIM_MAIN_GUN_INDEX = 1;

    /// <summary>
    /// Slots in WeaponTimeChecking and WeaponStatus, both sized WEAPON_CHECK_INDEX_TOTAL. Step 1
    /// indexes these arrays with BOSS_NODE_INDEX constants 0-2, whose values match the laser,
    /// middle turret and poison turret slots here. Step 2 uses these names directly.
    /// </summary>
    public const int WEAPON_CHECK_INDEX_LASER = 0;
    public const int WEAPON_CHECK_INDEX_MIDDLE_TURRET = 1;
    public const int WEAPON_CHECK_INDEX_POISON_TURRET = 2;
    public const int WEAPON_CHECK_INDEX_CANON = 3;
    public const int WEAPON_CHECK_INDEX_ROCKET = 4;
    public const int WEAPON_CHECK_INDEX_POISON_STEP2 = 5;
    public const int WEAPON_CHECK_INDEX_SHAKER = 6;
    public const int WEAPON_CHECK_INDEX_MIDDLE_TURRET_STEP2 = 7;
    public const int WEAPON_CHECK_INDEX_TOTAL = 8;

    /// <summary>
    /// Values kept in WeaponStatus. The timed guns alternate between IDLE and FIGHTING, and the
    /// laser cycles through IDLE, FIND_TARGET and READY_SHOOT. DEATH parks a step-1 gun so its
    /// timed switch no longer matches any branch.
    /// </summary>
    public const int WEAPON_STATUS_IDLE = 0;
    public const int WEAPON_STATUS_FIND_TARGET = 1;
    public const int WEAPON_STATUS_FIGHTING = 2;
    public const int WEAPON_STATUS_READY_SHOOT = 3;
    public const int WEAPON_STATUS_DEATH = 4;

    /// <summary>
    /// Indices into the base nodeBoss transforms; this class reaches each node's weapon through
    /// GetChild(0). Left/right pairs are switched together but tracked in a single status slot.
    /// </summary>
    public const int BOSS_NODE_INDEX_LASER_1 = 0;
    public const int BOSS_NODE_INDEX_MIDDLE_TURRET = 1;
    public const int BOSS_NODE_INDEX_POISON_TURRET_LEFT = 2;
    public const int BOSS_NODE_INDEX_POISON_TURRET_RIGHT = 3;
    public const int BOSS_NODE_INDEX_CANON_LEFT = 4;
    public const int BOSS_NODE_INDEX_CANON_RIGHT = 5;
    public const int BOSS_NODE_INDEX_MIDDLE_TURRET_STEP2 = 6;
    public const int BOSS_NODE_INDEX_ROCKET_LEFT = 7;
    public const int BOSS_NODE_INDEX_ROCKET_RIGHT = 8;
    public const int BOSS_NODE_INDEX_POISON_STEP2 = 9;
    public const int BOSS_NODE_INDEX_SHAKER = 10;

    //#################
    public GameObject Weapon;

    private float movespeedtemp = 35.0f;
    private float acceleration = -27.5f;
    /// <summary>
    /// One deadline shared by several sequences: the entrance stages, the 2 s wait before the phase
    /// change, the transform wait and death's 7 s delay, each in a different state. In step 2 both
    /// the random steering picks and the shaker use it; the shaker pushes it 1.5 s ahead to hold
    /// off the next steering pick.
    /// </summary>
    private float NextUpdateActionTime;

    /// <summary>
    /// Entrance stage, 0 to 5, advanced by UpdateAppearMoving each time NextUpdateActionTime
    /// passes.
    /// </summary>
    private int AppearBehavior = 0;

    /// <summary>
    /// Per-slot deadline (compared against Time.time) and per-slot status, indexed by the
    /// WEAPON_CHECK_INDEX slots and allocated in InitElem.
    /// </summary>
    private float[] WeaponTimeChecking;
    private int[] WeaponStatus;

    /// <summary>
    /// Set once health first reaches half in step 1. From then on, step 1 stops running weapons and
    /// only waits for NextUpdateActionTime.
    /// </summary>
    private bool waitingbeforechangephase;

    /// <summary>
    /// True from ChangeFightingStateInit until the transform finishes. While it is set, UpdateFight
    /// returns early and UpdateAttackMove runs UpdateChangeFightingPhase instead. ChangeStateStep
    /// is its sub-step: 1 while the weapon rotates, then 2 during the animation wait.
    /// </summary>
    private bool isInChangeState;
    private int ChangeStateStep;

    /// <summary>
    /// Selects the UpdateAttackMove branch: 0 before the entrance ends (no movement), 1 after it,
    /// and 2 from the half-health change onward.
    /// </summary>
    private int FightingPhase;

    private int MoveDirection;

    /// <summary>
    /// TurnDirection values. LEFT drives x at -5 units/s in step 2, while RIGHT and NONE both drive
    /// it at +5.
    /// </summary>
    public const int TURN_DIRECTION_LEFT = 0;
    public const int TURN_DIRECTION_RIGHT = 1;
    public const int TURN_DIRECTION_NONE = 2;

    /// <summary>
    /// FollowState values for UpdateRotationFightingPhase2: turn toward the player, turn toward yaw
    /// 180, or no extra turn beyond the slow pull back to 180.
    /// </summary>
    public const int FOLLOW_TARGET = 0;
    public const int FOLLOW_IDENTITY = 1;
    public const int FOLLOW_NO_TARGET = 2;

    private int TurnDirection;
    private int FollowState = 0;
    //#################

    private bool lastupdatebossdeath;

    /// <summary>
    /// Freezes the weapon tween and both animators until the entrance and transform enable them,
    /// allocates the weapon slot arrays, hides the shaker sign and fills the sign pools.
    /// TankWheelSign and ScorpionLegSign must be assigned, because InitTankWheelSignPool
    /// instantiates them.
    /// </summary>
    public override void InitElem()
    {
        Weapon.GetComponent<TweenPosition>().enabled = false;

        bossAnim[0].enabled = false;
        bossAnim[1].enabled = false;
        // Size 8 matches WEAPON_CHECK_INDEX_TOTAL; step 1 writes slots 0-2 and step 2 writes slots
        // 3-7.
        WeaponTimeChecking = new float[8];
        WeaponStatus = new int[8];

        createsigncheckpoint = new float[3];

        ShakerSign.SetActive(false);

        isNewBoss_V3 = true;

        InitTankWheelSignPool();
    }

    //VFX ============================================== START ==========================
    private const int lengPoolWheelSign = 200;
    /// <summary>
    /// Pool sizes: 200 wheel signs and 60 leg signs are created up front, and this class creates no
    /// more at runtime.
    /// </summary>
    private const int lengPoolLegSign = 60;
    public GameObject TankWheelSign;
    public GameObject ScorpionLegSign;

    private PoolManager poolWheelSign;
    private PoolManager poolLegSign;

    /// <summary>
    /// Distance in z the boss must travel in step 1 between two batches of wheel signs.
    /// </summary>
    private float WheelSignSize = 1.285f;
    private float lasttimeupdatewheelsign;

    /// <summary>
    /// Each successive pair of leg anchors is delayed by a further 0.15 s, and a new wave starts
    /// every 0.6 s.
    /// </summary>
    private float CreateLegSignDeltaTime = 0.15f;
    private float CreateLegSignWaweTime = 0.6f;
    private float[] createsigncheckpoint;

    //Shaker sign
    public GameObject ShakerSign;

    public Transform[] CreateWheelSignPoint;
    public Transform[] CreateLegSignPoint;

    /// <summary>
    /// Next z threshold for wheel signs, and next Time.time for a leg-sign wave. Both start at 0;
    /// the leg timer is first set 1.2 s ahead when the transform ends.
    /// </summary>
    private float lastposcreatewheelsign;
    private float lasttimecreatelegsign;

    /// <summary>
    /// Builds both pools under one new, empty container object. Each copy keeps its prefab's
    /// rotation, starts inactive at the origin, and is registered with pushToPools under
    /// EXP_TYPE.NORMAL together with the pool's full length.
    /// </summary>
    private void InitTankWheelSignPool()
    {
        poolWheelSign = new PoolManager(1);
        poolLegSign = new PoolManager(1);

        GameObject ContainerWheelSign = new GameObject();
        ContainerWheelSign.name = "BossTankWheelSign";

        for (int i = 0; i < lengPoolWheelSign; i++)
        {
            GameObject obj = Instantiate(TankWheelSign, Vector3.zero, TankWheelSign.transform.rotation) as GameObject;
            obj.transform.parent = ContainerWheelSign.transform;
            obj.SetActive(false);
            poolWheelSign.pushToPools(obj, (int)EXP_TYPE.NORMAL, lengPoolWheelSign);
        }

        for (int i = 0; i < lengPoolLegSign; i++)
        {
            GameObject obj = Instantiate(ScorpionLegSign, Vector3.zero, ScorpionLegSign.transform.rotation) as GameObject;
            obj.transform.parent = ContainerWheelSign.transform;
            obj.SetActive(false);
            poolLegSign.pushToPools(obj, (int)EXP_TYPE.NORMAL, lengPoolLegSign);
        }
    }

    /// <summary>
    /// Places one wheel sign at every anchor in CreateWheelSignPoint. UpdateAttackMove calls it
    /// each time the boss passes the next z threshold.
    /// </summary>
    private void UpdateCreateWheelSign()
    {
        for (int i = 0; i < CreateWheelSignPoint.Length; i++)
        {
            CreateWheelSign(CreateWheelSignPoint[i].position);
        }
    }

    /// <summary>
    /// Takes an object from pool 0, moves it to pos and activates it, then hands it straight back
    /// with pushToPool. The object is not deactivated here.
    /// </summary>
    private void CreateWheelSign(Vector3 pos)
    {
        GameObject obj = poolWheelSign.popFromPool(0);
        obj.transform.position = pos;
        obj.SetActive(true);
        poolWheelSign.pushToPool(obj, (int)EXP_TYPE.NORMAL);
    }

    /// <summary>
    /// Starts one coroutine per anchor, treating the points as consecutive pairs (i, i+1) that
    /// appear together; pair n waits n × 0.15 s. With six points, the pairs appear at 0, 0.15 and
    /// 0.3 s. An even number of points is assumed, because i+1 is read for every even i.
    /// </summary>
    private void UpdateCreateLegSign()
    {
        int count = 0;
        for (int i = 0; i < CreateLegSignPoint.Length; i = i + 2)
        {
            StartCoroutine(CreateLegSign(i, count * CreateLegSignDeltaTime));
            StartCoroutine(CreateLegSign(i + 1, count * CreateLegSignDeltaTime));
            count++;
        }
    }

    /// <summary>
    /// After the delay, places one leg sign at the anchor's position at that moment, not where it
    /// was when the wave started. It then passes the sign back to the pool as CreateWheelSign does.
    /// </summary>
    private IEnumerator CreateLegSign(int index, float delay)
    {
        yield return new WaitForSeconds(delay);

        GameObject obj = poolLegSign.popFromPool(0);
        obj.transform.position = CreateLegSignPoint[index].position;
        obj.SetActive(true);
        poolLegSign.pushToPool(obj, (int)EXP_TYPE.NORMAL);
    }
    //VFX ============================================== END ==========================

    //*************** CORE ************
    public override void CheckBossWarning()
    {
        // Uses a larger threshold than CheckActive (1.1 × distanceActive): with distanceActive
        // 500, the warning test passes below 550 and activation at 500 or below. isWarning limits
        // it to one firing. The alert sound is queued five times at 0-4 s delays, and the player's
        // shooting is turned off as the cut scene starts.
        if (bossscreenpos.y < distanceActive * 1.1f)
        {
            if (IGMMng.Instance != null)
            {
                if (!isWarning)
                {
                    IGMMng.Instance.ShowBossWarning(true);

                    isWarning = true;

                    //BOSS ALERT!!!!
                    for (int i = 0; i < 5; i++)
                    {
                        SoundManager.instance.PlayWithDelay((int)Sound_Enum._BOSS_WARNING, i * 1f, 1);
                    }

                    GameInstance.playerscript.StartCutScreenAction();

                    GameInstance.playerscript.ActiveShoot(false);
                }
            }
        }
    }

    /// <summary>
    /// Activates the boss once, when its screen y reaches distanceActive and it is neither already
    /// moving nor waiting for death. It enables movement, sets a new camera speed, starts the
    /// entrance sequence and creates the HP bar from baseHP.
    /// </summary>
    public override void CheckActive()
    {
        if (Camera.main.WorldToScreenPoint(transform.position).y <= distanceActive && !isActiveMove && !isWaitForDeath)
        {
            isActiveMove = true;

            //ACTIVE CAM MOVE ===============
            Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(0, 2.5f);

            AppearBehaviorInit();

            IGMMng.Instance.InitBossHPBar(baseHP, 2);
        }
    }

    public override void UpdateDeathBehavior()
    {
        //Disable update death
    }
    // ************* CORE ***********

    public override void OnGUI()
    {
    }

    // *********** APPEAR MOVING BEHAVIOR **************
    void AppearBehaviorInit()
    {
        // Enables the body animator and schedules the first entrance stage 1 s ahead. The shaker
        // sign is shown at y = -3 until stage 0 raises it to 1.4 and hides it.
        bossAnim[0].enabled = true;
        NextUpdateActionTime = Time.time + 1f;
        AppearBehavior = 0;

        ShakerSign.SetActive(true);
        Vector3 pos = ShakerSign.transform.position;
        pos.y = -3f;
        ShakerSign.transform.position = pos;
    }
    // *********** APPEAR MOVING BEHAVIOR **************

    // ************** MULTI STEP FIGHTING BEHAVIOR ************
    public override void UpdateFight(BossDef.STEPFIGHT stepFight)
    {
        // Blocks both fight steps during the phase change; that transition is driven from
        // UpdateMove through UpdateAttackMove instead.
        if (isInChangeState)
        {
            return;
        }

        switch (stepFight)
        {
            case BossDef.STEPFIGHT.FIGHT_1:
                UpdateFightingStep1();
                break;
            case BossDef.STEPFIGHT.FIGHT_2:
                UpdateFightingStep2();
                break;
        }
    }

    /// <summary>
    /// Arms step 1: the middle turret becomes due on the next frame, the laser after 1 s and the
    /// poison pair after 7.5 s, all starting IDLE.
    /// </summary>
    void InitForFightingStep1()
    {
        WeaponTimeChecking[BOSS_NODE_INDEX_LASER_1] = Time.time + 1f;
        WeaponTimeChecking[BOSS_NODE_INDEX_MIDDLE_TURRET] = Time.time;
        WeaponTimeChecking[BOSS_NODE_INDEX_POISON_TURRET_LEFT] = Time.time + 7.5f;

        WeaponStatus[BOSS_NODE_INDEX_LASER_1] = WEAPON_STATUS_IDLE;
        WeaponStatus[BOSS_NODE_INDEX_MIDDLE_TURRET] = WEAPON_STATUS_IDLE;
        WeaponStatus[BOSS_NODE_INDEX_POISON_TURRET_LEFT] = WEAPON_STATUS_IDLE;
    }

    /// <summary>
    /// Runs once, because setting isInChangeState makes UpdateFight return before
    /// UpdateFightingStep1 can call it again. Setting FightingPhase 2 switches UpdateAttackMove to
    /// the transform. It also clears the laser's sign and deactivates the first child of the middle
    /// turret node and both poison turret nodes.
    /// </summary>
    void ChangeFightingStateInit()
    {
        isInChangeState = true;
        ChangeStateStep = 1;

        FightingPhase = 2;
        Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(0, 2f);

        //Turn off Weapon

        //BOSS_NODE_INDEX_LASER_1
        nodeBoss[BOSS_NODE_INDEX_LASER_1].GetChild(0).gameObject.GetComponent<BossParticleLazer>().ClearSign();

        //BOSS_NODE_INDEX_MIDDLE_TURRET
        nodeBoss[BOSS_NODE_INDEX_MIDDLE_TURRET].GetChild(0).gameObject.SetActive(false);

        //BOSS_NODE_INDEX_POISON_TURRET_LEFT
        nodeBoss[BOSS_NODE_INDEX_POISON_TURRET_LEFT].GetChild(0).gameObject.SetActive(false);

        //BOSS_NODE_INDEX_POISON_TURRET_RIGHT
        nodeBoss[BOSS_NODE_INDEX_POISON_TURRET_RIGHT].GetChild(0).gameObject.SetActive(false);
    }

    /// <summary>
    /// Each frame until half health, runs the three step-1 weapons. Once crtHP ≤ baseHP / 2 (for
    /// example 500 of 1000), it stops them, disables the collider, and starts the phase change 2 s
    /// later.
    /// </summary>
    void UpdateFightingStep1()
    {
        if (!waitingbeforechangephase)
        {
            if (crtHP <= baseHP / 2)
            {
                waitingbeforechangephase = true;
                NextUpdateActionTime = Time.time + 2f;
                StopFightingStep1();
            }
            else
            {
                UpdateBossLazer();

                UpdateMiddleTurret();

                UpdatePoisonTurret();
            }
        }
        else
        {
            if (Time.time > NextUpdateActionTime)
            {
                ChangeFightingStateInit();
            }
        }
    }

    /// <summary>
    /// Switches off the middle turret and both poison turrets and disables the boss collider. The
    /// collider stays off until UpdateChangeFightingPhase re-enables it at the end of the
    /// transform. The laser is handled by ChangeFightingStateInit.
    /// </summary>
    void StopFightingStep1()
    {
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MIDDLE_TURRET, false, false, false, true);

        ActiveNodeGunByIndex(BOSS_NODE_INDEX_POISON_TURRET_LEFT, false, false, false, true);

        ActiveNodeGunByIndex(BOSS_NODE_INDEX_POISON_TURRET_RIGHT, false, false, false, true);

        collider.enabled = false;
    }

    /// <summary>
    /// Laser cycle of about 7 s: 3 s idle (1 s the first time), 2.5 s tracking, 1.5 s tracking with
    /// the sign shown, then one shot and back to idle. While tracking, the Weapon turns at 45
    /// degrees per second toward the point CamMoveBehavior returns for the player position at the
    /// weapon's height.
    /// </summary>
    void UpdateBossLazer()
    {
        if (WeaponStatus[BOSS_NODE_INDEX_LASER_1] == WEAPON_STATUS_FIND_TARGET
            || WeaponStatus[BOSS_NODE_INDEX_LASER_1] == WEAPON_STATUS_READY_SHOOT)
        {
            Vector3 hitPoint = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(GameInstance.mainPlayer.transform.position, Weapon.transform.position.y);

            Quaternion newRot = Quaternion.LookRotation(hitPoint - Weapon.transform.position);

            Weapon.transform.rotation = Quaternion.RotateTowards(Weapon.transform.rotation, newRot, Time.deltaTime * 45f);
        }

        if (Time.time > WeaponTimeChecking[BOSS_NODE_INDEX_LASER_1])
        {
            switch (WeaponStatus[BOSS_NODE_INDEX_LASER_1])
            {
                case WEAPON_STATUS_IDLE:
                    WeaponStatus[BOSS_NODE_INDEX_LASER_1] = WEAPON_STATUS_FIND_TARGET;
                    WeaponTimeChecking[BOSS_NODE_INDEX_LASER_1] = Time.time + 2.5f;
                    break;
                case WEAPON_STATUS_FIND_TARGET:
                    WeaponStatus[BOSS_NODE_INDEX_LASER_1] = WEAPON_STATUS_READY_SHOOT;
                    nodeBoss[BOSS_NODE_INDEX_LASER_1].GetChild(0).gameObject.GetComponent<BossParticleLazer>().CreateSign();
                    WeaponTimeChecking[BOSS_NODE_INDEX_LASER_1] = Time.time + 1.5f;
                    break;
                case WEAPON_STATUS_READY_SHOOT:
                    WeaponStatus[BOSS_NODE_INDEX_LASER_1] = WEAPON_STATUS_IDLE;
                    nodeBoss[BOSS_NODE_INDEX_LASER_1].GetChild(0).gameObject.GetComponent<BossParticleLazer>().OneShoot();
                    WeaponTimeChecking[BOSS_NODE_INDEX_LASER_1] = Time.time + 3f;
                    break;
            }
        }
    }

    /// <summary>
    /// Turns the middle turret on as soon as its deadline passes. It then stays on, since the next
    /// deadline is 1000 s away, and only after that would it rest 4 s. When IsWeaponDeath reports
    /// it destroyed, its status becomes DEATH, which matches neither timed branch. A still-idle
    /// poison pair is then made due at once instead of waiting out its 7.5 s.
    /// </summary>
    void UpdateMiddleTurret()
    {
        if (WeaponStatus[BOSS_NODE_INDEX_MIDDLE_TURRET] != WEAPON_STATUS_DEATH)
        {
            if (IsWeaponDeath(BOSS_NODE_INDEX_MIDDLE_TURRET))
            {
                WeaponStatus[BOSS_NODE_INDEX_MIDDLE_TURRET] = WEAPON_STATUS_DEATH;
                if (WeaponStatus[BOSS_NODE_INDEX_POISON_TURRET_LEFT] == WEAPON_STATUS_IDLE)
                {
                    WeaponTimeChecking[BOSS_NODE_INDEX_POISON_TURRET_LEFT] = Time.time;
                }
            }
        }

        if (Time.time > WeaponTimeChecking[BOSS_NODE_INDEX_MIDDLE_TURRET])
        {
            if (WeaponStatus[BOSS_NODE_INDEX_MIDDLE_TURRET] == WEAPON_STATUS_IDLE)
            {
                WeaponStatus[BOSS_NODE_INDEX_MIDDLE_TURRET] = WEAPON_STATUS_FIGHTING;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_MIDDLE_TURRET, true, false, false, true);
                WeaponTimeChecking[BOSS_NODE_INDEX_MIDDLE_TURRET] = Time.time + 1000;
            }
            else if (WeaponStatus[BOSS_NODE_INDEX_MIDDLE_TURRET] == WEAPON_STATUS_FIGHTING)
            {
                WeaponStatus[BOSS_NODE_INDEX_MIDDLE_TURRET] = WEAPON_STATUS_IDLE;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_MIDDLE_TURRET, false, false, false, true);
                WeaponTimeChecking[BOSS_NODE_INDEX_MIDDLE_TURRET] = Time.time + 4;
            }
        }
    }

    /// <summary>
    /// Both poison turrets share the left slot, so they switch on and off together, and the slot
    /// reaches DEATH only once both sides are destroyed. Timing mirrors the middle turret: on with
    /// a 1000 s deadline, then 5 s off.
    /// </summary>
    void UpdatePoisonTurret()
    {
        if (WeaponStatus[BOSS_NODE_INDEX_POISON_TURRET_LEFT] != WEAPON_STATUS_DEATH)
        {
            if (IsWeaponDeath(BOSS_NODE_INDEX_POISON_TURRET_LEFT) && IsWeaponDeath(BOSS_NODE_INDEX_POISON_TURRET_RIGHT))
            {
                WeaponStatus[BOSS_NODE_INDEX_POISON_TURRET_LEFT] = WEAPON_STATUS_DEATH;
            }
        }

        if (Time.time > WeaponTimeChecking[BOSS_NODE_INDEX_POISON_TURRET_LEFT])
        {
            if (WeaponStatus[BOSS_NODE_INDEX_POISON_TURRET_LEFT] == WEAPON_STATUS_IDLE)
            {
                WeaponStatus[BOSS_NODE_INDEX_POISON_TURRET_LEFT] = WEAPON_STATUS_FIGHTING;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_POISON_TURRET_LEFT, true, false, false, true);
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_POISON_TURRET_RIGHT, true, false, false, true);

                WeaponTimeChecking[BOSS_NODE_INDEX_POISON_TURRET_LEFT] = Time.time + 1000;
            }
            else if (WeaponStatus[BOSS_NODE_INDEX_POISON_TURRET_LEFT] == WEAPON_STATUS_FIGHTING)
            {
                WeaponStatus[BOSS_NODE_INDEX_POISON_TURRET_LEFT] = WEAPON_STATUS_IDLE;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_POISON_TURRET_LEFT, false, false, false, true);
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_POISON_TURRET_RIGHT, false, false, false, true);

                WeaponTimeChecking[BOSS_NODE_INDEX_POISON_TURRET_LEFT] = Time.time + 5;
            }
        }
    }

    /// <summary>
    /// Arms step 2: cannons due on the next frame, poison after 2.5 s, the shaker after 6 s and
    /// rockets after 15 s. The middle turret's step-2 slot gets no timer, because
    /// UpdateMiddleTurretStep2 is driven by distance. Each weapon node's first child has its local
    /// rotation reset, with the rockets' set to face 180 degrees about y.
    /// </summary>
    void InitForFightingStep2()
    {
        //BOSS_NODE_INDEX_CANON_LEFT
        //BOSS_NODE_INDEX_CANON_RIGHT
        WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON] = Time.time;
        WeaponStatus[WEAPON_CHECK_INDEX_CANON] = WEAPON_STATUS_IDLE;

        //BOSS_NODE_INDEX_ROCKET_LEFT
        //BOSS_NODE_INDEX_ROCKET_RIGHT
        WeaponTimeChecking[WEAPON_CHECK_INDEX_ROCKET] = Time.time + 15f;
        WeaponStatus[WEAPON_CHECK_INDEX_ROCKET] = WEAPON_STATUS_IDLE;

        //BOSS_NODE_INDEX_POISON_STEP2
        WeaponTimeChecking[WEAPON_CHECK_INDEX_POISON_STEP2] = Time.time + 2.5f;
        WeaponStatus[WEAPON_CHECK_INDEX_POISON_STEP2] = WEAPON_STATUS_IDLE;

        //Shaker
        WeaponTimeChecking[WEAPON_CHECK_INDEX_SHAKER] = Time.time + 6f;
        WeaponStatus[WEAPON_CHECK_INDEX_SHAKER] = WEAPON_STATUS_IDLE;

        //WEAPON_CHECK_INDEX_MIDDLE_TURRET_STEP2
        WeaponStatus[WEAPON_CHECK_INDEX_MIDDLE_TURRET_STEP2] = WEAPON_STATUS_IDLE;

        nodeBoss[BOSS_NODE_INDEX_CANON_LEFT].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_CANON_RIGHT].GetChild(0).localRotation = Quaternion.identity;

        nodeBoss[BOSS_NODE_INDEX_ROCKET_LEFT].GetChild(0).localRotation = Quaternion.Euler(0f, 180f, 0f);
        nodeBoss[BOSS_NODE_INDEX_ROCKET_RIGHT].GetChild(0).localRotation = Quaternion.Euler(0f, 180f, 0f);

        nodeBoss[BOSS_NODE_INDEX_POISON_STEP2].GetChild(0).localRotation = Quaternion.identity;

        nodeBoss[BOSS_NODE_INDEX_SHAKER].GetChild(0).localRotation = Quaternion.identity;
    }

    /// <summary>
    /// Runs every step-2 weapon each frame. Each weapon reads only its own slot, so the call order
    /// does not change their timing.
    /// </summary>
    void UpdateFightingStep2()
    {
        UpdateMiddleTurretStep2();

        UpdateCanon();
        UpdateRocket();

        UpdatePoisonStep2();

        UpdateShaker();
    }

    void StopFightingStep2()
    {
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MIDDLE_TURRET_STEP2, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_LEFT, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_RIGHT, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_ROCKET_LEFT, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_ROCKET_RIGHT, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_POISON_STEP2, false, false, false, true);
    }

    /// <summary>
    /// Shaker, in three timed stages numbered 0-2, where 0 doubles as the IDLE value. Stage 0 stops
    /// player tracking and holds off steering for 1.5 s. 0.75 s later, stage 1 shows the sign and
    /// fires both Attack triggers. 0.5 s after that, stage 2 attacks at the sign, plays the
    /// explosion, restores tracking, hides the sign and waits spawnBySpawnDt before the next cycle.
    /// </summary>
    void UpdateShaker()
    {
        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_SHAKER])
        {
            switch (WeaponStatus[WEAPON_CHECK_INDEX_SHAKER])
            {
                case 0:
                    WeaponStatus[WEAPON_CHECK_INDEX_SHAKER] = 1;
                    WeaponTimeChecking[WEAPON_CHECK_INDEX_SHAKER] = Time.time + 0.75f;

                    // TURN_DIRECTION_NONE still moves x at +5 units/s, so the boss keeps drifting
                    // during the wind-up. Pushing NextUpdateActionTime prevents a new random
                    // left/right pick for 1.5 s.
                    SetRotateState(FOLLOW_NO_TARGET);
                    SetTurning(TURN_DIRECTION_NONE);
                    NextUpdateActionTime = Time.time + 1.5f;
                    break;

                case 1:
                    ShakerSign.SetActive(true);
                    WeaponStatus[WEAPON_CHECK_INDEX_SHAKER] = 2;
                    WeaponTimeChecking[WEAPON_CHECK_INDEX_SHAKER] = Time.time + 0.5f;

                    bossAnim[BOSS_ANIM_BODY_INDEX].SetTrigger("Attack");
                    bossAnim[BOSS_ANIM_MAIN_GUN_INDEX].SetTrigger("Attack");
                    break;

                case 2:
                    nodeBoss[BOSS_NODE_INDEX_SHAKER].GetChild(0).GetComponent<BossThornWeapon>().Attack(ShakerSign.transform.position);
                    Explosion.Play((int)Explosion.Type.Boss_4, ShakerSign.transform.position, null, true);
                    // The interval to the next shaker cycle comes from the BossThornWeapon's own
                    // weapon data, not from a constant here.
                    WeaponTimeChecking[WEAPON_CHECK_INDEX_SHAKER] = Time.time + nodeBoss[BOSS_NODE_INDEX_SHAKER].GetChild(0).GetComponent<BossThornWeapon>().weapon.spawnBySpawnDt;
                    WeaponStatus[WEAPON_CHECK_INDEX_SHAKER] = WEAPON_STATUS_IDLE;

                    SetRotateState(FOLLOW_TARGET);
                    ShakerSign.SetActive(false);
                    break;
            }
        }
    }

    /// <summary>
    /// Turns the step-2 middle turret on while the player's z is greater than the boss's z minus
    /// 30, and off otherwise. For example, with the boss at z 100, a player at 75 keeps it on and
    /// one at 65 turns it off. Status changes only on a transition, so the gun is not switched
    /// every frame.
    /// </summary>
    void UpdateMiddleTurretStep2()
    {
        if (GameInstance.mainPlayer.transform.position.z > transform.position.z - 30)
        {
            if (WeaponStatus[WEAPON_CHECK_INDEX_MIDDLE_TURRET_STEP2] == WEAPON_STATUS_IDLE)
            {
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_MIDDLE_TURRET_STEP2, true, false, false, true);
                WeaponStatus[WEAPON_CHECK_INDEX_MIDDLE_TURRET_STEP2] = WEAPON_STATUS_FIGHTING;
            }
        }
        else
        {
            if (WeaponStatus[WEAPON_CHECK_INDEX_MIDDLE_TURRET_STEP2] == WEAPON_STATUS_FIGHTING)
            {
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_MIDDLE_TURRET_STEP2, false, false, false, true);
                WeaponStatus[WEAPON_CHECK_INDEX_MIDDLE_TURRET_STEP2] = WEAPON_STATUS_IDLE;
            }
        }
    }

    /// <summary>
    /// Cannon pair: on for 6 s, off for 4 s, starting on the first frame of step 2.
    /// </summary>
    void UpdateCanon()
    {
        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON])
        {
            if (WeaponStatus[WEAPON_CHECK_INDEX_CANON] == WEAPON_STATUS_IDLE)
            {
                WeaponStatus[WEAPON_CHECK_INDEX_CANON] = WEAPON_STATUS_FIGHTING;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_LEFT, true, false, false, true);
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_RIGHT, true, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON] = Time.time + 6;
            }
            else if (WeaponStatus[WEAPON_CHECK_INDEX_CANON] == WEAPON_STATUS_FIGHTING)
            {
                WeaponStatus[WEAPON_CHECK_INDEX_CANON] = WEAPON_STATUS_IDLE;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_LEFT, false, false, false, true);
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_RIGHT, false, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON] = Time.time + 4;
            }
        }
    }

    /// <summary>
    /// Rocket pair: a 1 s burst every 6 s (1 s on, 5 s off), the first at 15 s into step 2.
    /// </summary>
    void UpdateRocket()
    {
        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_ROCKET])
        {
            if (WeaponStatus[WEAPON_CHECK_INDEX_ROCKET] == WEAPON_STATUS_IDLE)
            {
                WeaponStatus[WEAPON_CHECK_INDEX_ROCKET] = WEAPON_STATUS_FIGHTING;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_ROCKET_LEFT, true, false, false, true);
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_ROCKET_RIGHT, true, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_ROCKET] = Time.time + 1f;
            }
            else if (WeaponStatus[WEAPON_CHECK_INDEX_ROCKET] == WEAPON_STATUS_FIGHTING)
            {
                WeaponStatus[WEAPON_CHECK_INDEX_ROCKET] = WEAPON_STATUS_IDLE;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_ROCKET_LEFT, false, false, false, true);
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_ROCKET_RIGHT, false, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_ROCKET] = Time.time + 5f;
            }
        }
    }

    /// <summary>
    /// Step-2 poison gun: the same 1 s on, 5 s off rhythm as the rockets, first due 2.5 s into step
    /// 2.
    /// </summary>
    void UpdatePoisonStep2()
    {
        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_POISON_STEP2])
        {
            if (WeaponStatus[WEAPON_CHECK_INDEX_POISON_STEP2] == WEAPON_STATUS_IDLE)
            {
                WeaponStatus[WEAPON_CHECK_INDEX_POISON_STEP2] = WEAPON_STATUS_FIGHTING;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_POISON_STEP2, true, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_POISON_STEP2] = Time.time + 1f;
            }
            else if (WeaponStatus[WEAPON_CHECK_INDEX_POISON_STEP2] == WEAPON_STATUS_FIGHTING)
            {
                WeaponStatus[WEAPON_CHECK_INDEX_POISON_STEP2] = WEAPON_STATUS_IDLE;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_POISON_STEP2, false, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_POISON_STEP2] = Time.time + 5f;
            }
        }
    }
    // ************** MULTI STEP FIGHTING BEHAVIOR ************

    // ********* MOVING BEHAVIOR *********
    public override void UpdateMove()
    {
        // Entrance and fight movement run only after CheckActive has set isActiveMove. Death
        // movement runs whatever its value.
        if (isActiveMove)
        {
            if (bossState == BossDef.STATE.ENTER)
            {
                UpdateAppearMoving();
            }

            if (bossState == BossDef.STATE.FIGHT)
            {
                UpdateAttackMove();
            }
        }

        if (bossState == BossDef.STATE.DEATH)
        {
            UpdateDeathMove();
        }
    }

    //Boss state
    private void BossDeathFirstProcess()
    {
        // Plays the body Death trigger, freezes the main gun animator and switches off the same
        // step-2 guns that StopFightingStep2 covers.
        bossAnim[BOSS_ANIM_BODY_INDEX].SetTrigger("Death");
        bossAnim[BOSS_ANIM_MAIN_GUN_INDEX].enabled = false;

        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MIDDLE_TURRET_STEP2, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_LEFT, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_RIGHT, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_ROCKET_LEFT, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_ROCKET_RIGHT, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_POISON_STEP2, false, false, false, true);
    }

    /// <summary>
    /// On the first death frame, lastupdatebossdeath triggers BossDeathFirstProcess and a 7 s wait.
    /// After that, the death materials are applied and the deadline is pushed 1000 s ahead, so they
    /// are applied only once in practice.
    /// </summary>
    void UpdateDeathMove()
    {
        if (!lastupdatebossdeath)
        {
            lastupdatebossdeath = true;
            NextUpdateActionTime = Time.time + 7f;
            BossDeathFirstProcess();
        }

        if (Time.time > NextUpdateActionTime)
        {
            ChangeBossDeathMaterial();
            ChangeBossDeathMaterialTankWheel();
            NextUpdateActionTime = Time.time + 1000;
        }
    }

    public void ChangeBossDeathMaterialTankWheel()
    {
    }

    //Fighting behavior
    void UpdateAttackMove()
    {
        // In step 1 the boss slides along -transform.forward at moveSpeed. Each time its z passes
        // lastposcreatewheelsign, wheel signs are placed and the threshold moves to z + 1.285; for
        // example, at z 10.2 the next batch comes after z 11.485.
        if (FightingPhase == 1)
        {
            transform.position += -transform.forward * Time.deltaTime * moveSpeed;

            if (transform.position.z > lastposcreatewheelsign)
            {
                UpdateCreateWheelSign();
                lastposcreatewheelsign = transform.position.z + WheelSignSize;
            }
        }

        // While transforming, only the transform runs. Afterwards the boss weaves and drops a
        // leg-sign wave every 0.6 s, the first 1.2 s after the transform ends.
        if (FightingPhase == 2)
        {
            if (isInChangeState)
            {
                UpdateChangeFightingPhase();
            }
            else
            {
                UpdateAttackMoveFightingPhase2();

                if (Time.time > lasttimecreatelegsign)
                {
                    UpdateCreateLegSign();
                    lasttimecreatelegsign = Time.time + CreateLegSignWaweTime;
                }
            }
        }
    }

    /// <summary>
    /// Starts the weapon's position tween and its first child's rotation tween, both of which
    /// InitElem left disabled. Called once the weapon has turned to yaw 180.
    /// </summary>
    void ChangeWeaponPosForScorpionState()
    {
        Weapon.GetComponent<TweenPosition>().enabled = true;
        Weapon.transform.GetChild(0).gameObject.GetComponent<TweenRotation>().enabled = true;
    }

    /// <summary>
    /// Step 1 turns the Weapon toward yaw 180 at 30 degrees per second, so a 90 degree turn takes
    /// about 3 s. On arrival it starts the tweens, fires the body Transform trigger and waits 1.5
    /// s. Step 2 then ends the change state, switches to FIGHT_2, re-enables the collider, resumes
    /// player tracking, arms the step-2 weapons and restores the default camera speed.
    /// </summary>
    void UpdateChangeFightingPhase()
    {
        switch (ChangeStateStep)
        {
            case 1:
                Quaternion newRot = Quaternion.Euler(0, 180, 0);
                Weapon.transform.rotation = Quaternion.RotateTowards(Weapon.transform.rotation, newRot, Time.deltaTime * 30);

                // Quaternion equality tolerates small float error; RotateTowards lands on the
                // target once the remaining angle is below the step, which is what lets this test
                // pass.
                if (Weapon.transform.rotation == newRot)
                {
                    ChangeWeaponPosForScorpionState();
                    bossAnim[BOSS_ANIM_BODY_INDEX].SetTrigger("Transform");
                    NextUpdateActionTime = Time.time + 1.5f;
                    ChangeStateStep = 2;
                }
                break;
            case 2:
                if (Time.time > NextUpdateActionTime)
                {
                    lasttimecreatelegsign = Time.time + 1.2f;

                    isInChangeState = false;
                    // With isInChangeState cleared just above, the next UpdateFight call runs the
                    // step-2 weapons.
                    SetBossStepFight(BossDef.STEPFIGHT.FIGHT_2);
                    collider.enabled = true;
                    SetRotateState(FOLLOW_TARGET);

                    InitForFightingStep2();

                    Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().UseDefaultSpeed(2);
                }

                break;
        }
    }

    /// <summary>
    /// Sets how UpdateRotationFightingPhase2 turns the boss; takes a FOLLOW_* value.
    /// </summary>
    public void SetRotateState(int state)
    {
        FollowState = state;
    }

    /// <summary>
    /// Sets the sideways drift used by UpdateAttackMoveFightingPhase2; takes a TURN_DIRECTION_*
    /// value.
    /// </summary>
    public void SetTurning(int direction)
    {
        TurnDirection = direction;
    }

    /// <summary>
    /// Applies two rotations per frame. First comes a 5 degree/s pull toward yaw 180, which every
    /// TurnDirection shares as its target. Then, depending on FollowState, a 20 degree/s turn goes
    /// toward the player's hit point or back toward yaw 180, keeping the current z roll. With
    /// FOLLOW_NO_TARGET only the slow pull applies.
    /// </summary>
    void UpdateRotationFightingPhase2()
    {
        Quaternion newRot = Quaternion.identity;
        switch (TurnDirection)
        {
            case TURN_DIRECTION_LEFT:
                newRot = Quaternion.Euler(0f, 180f, 0f);
                break;
            case TURN_DIRECTION_RIGHT:
                newRot = Quaternion.Euler(0f, 180f, 0f);
                break;
            case TURN_DIRECTION_NONE:
                newRot = Quaternion.Euler(0f, 180f, 0f);
                break;
        }

        transform.rotation = Quaternion.RotateTowards(transform.rotation, newRot, Time.deltaTime * 5);

        switch (FollowState)
        {
            case FOLLOW_TARGET:
                Vector3 hitPoint = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(GameInstance.mainPlayer.transform.position, transform.position.y);
                Quaternion rot = Quaternion.LookRotation(hitPoint - transform.position);
                // Only the yaw of the look rotation is kept, so tracking sets the x tilt to 0.
                newRot = Quaternion.Euler(0f, rot.eulerAngles.y, transform.rotation.eulerAngles.z);
                transform.rotation = Quaternion.RotateTowards(transform.rotation, newRot, Time.deltaTime * 20);

                break;
            case FOLLOW_IDENTITY:
                newRot = Quaternion.Euler(0, 180, transform.rotation.eulerAngles.z);
                transform.rotation = Quaternion.RotateTowards(transform.rotation, newRot, Time.deltaTime * 20);
                break;
        }
    }

    /// <summary>
    /// Weaving in step 2: z advances by moveSpeed per second in world space regardless of facing,
    /// and x by ±5 per second. Crossing x = -12 or 12 reverses the drift, so x can overshoot by one
    /// frame's step before turning back. Every 2-5 s (random) a new drift is picked, with a
    /// RandomRange(0, 100) result above 50 choosing left.
    /// </summary>
    void UpdateAttackMoveFightingPhase2()
    {
        Vector3 newpos = transform.position;
        newpos.z += Time.deltaTime * moveSpeed;

        UpdateRotationFightingPhase2();

        float direction = 5;
        if (TurnDirection == TURN_DIRECTION_LEFT)
        {
            direction = -5;
        }

        newpos.x += Time.deltaTime * (direction);
        transform.position = newpos;

        if (newpos.x < -12)
        {
            SetTurning(TURN_DIRECTION_RIGHT);
        }

        if (newpos.x > 12)
        {
            SetTurning(TURN_DIRECTION_LEFT);
        }

        if (Time.time > NextUpdateActionTime)
        {
            if (GameCore.Instance.RandomRange(0, 100) > 50)
            {
                SetTurning(TURN_DIRECTION_LEFT);
            }
            else
            {
                SetTurning(TURN_DIRECTION_RIGHT);
            }

            NextUpdateActionTime = Time.time + GameCore.Instance.RandomRange(2f, 5f);
        }
    }

    void UpdateAttackMovePhase2()
    {
        Vector3 hitPoint = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(GameInstance.mainPlayer.transform.position, transform.position.y);

        Quaternion newRot = Quaternion.LookRotation(hitPoint - transform.position);

        float angle = transform.rotation.eulerAngles.y - newRot.eulerAngles.y;

        if (Mathf.Abs(angle) < 5)
        {
        }
        else
        {
            float distance = Vector3.Distance(hitPoint, transform.position);

            if (distance > 35)
            {
                MoveDirection = 1;
            }
            else if (distance < 20)
            {
                MoveDirection = 0;
            }

            if (MoveDirection == 1)
            {
                transform.position += transform.forward * Time.deltaTime * 10f;
            }
            else
            {
                transform.position += -transform.forward * Time.deltaTime * 10f;
            }

            transform.rotation = Quaternion.RotateTowards(transform.rotation, newRot, Time.deltaTime * 60f);
        }
    }

    // Appearing behavior
    void UpdateAppearMoving()
    {
        // Entrance timeline after CheckActive, each stage waiting for NextUpdateActionTime. At 1 s
        // the shaker sign is raised and hidden, and at 1.05 s an explosion plays at the boss.
        // Stage 2 at 1.55 s adds a further 0.6 s wait, then at 2.15 s an explosion plays 10 units
        // back in z. At 2.95 s the main gun animator opens, and at 3.7 s the fight begins.
        if (Time.time > NextUpdateActionTime)
        {
            switch (AppearBehavior)
            {
                case 0:
                    AppearBehavior = 1;
                    NextUpdateActionTime = Time.time + 0.05f;
                    Vector3 pos = ShakerSign.transform.position;
                    pos.y = 1.4f;
                    ShakerSign.transform.position = pos;

                    ShakerSign.SetActive(false);
                    break;
                case 1:
                    Debug.Log("play effect 1");
                    AppearBehavior = 2;
                    NextUpdateActionTime = Time.time + 0.5f;
                    Explosion.Play((int)Explosion.Type.Boss_4, transform.position);
                    break;
                case 2:
                    Debug.Log("play effect 2");
                    AppearBehavior = 3;
                    NextUpdateActionTime = Time.time + 0.6f;
                    Vector3 pos2 = transform.position;
                    pos2.z -= 5f;
                    break;
                case 3:
                    Debug.Log("play effect 3");
                    AppearBehavior = 4;
                    NextUpdateActionTime = Time.time + 0.8f;
                    Vector3 pos3 = transform.position;
                    pos3.z -= 10f;
                    Explosion.Play((int)Explosion.Type.Boss_4, pos3);
                    break;
                case 4:
                    AppearBehavior = 5;
                    NextUpdateActionTime = Time.time + 0.75f;
                    bossAnim[BOSS_ANIM_MAIN_GUN_INDEX].enabled = true;
                    bossAnim[BOSS_ANIM_MAIN_GUN_INDEX].SetTrigger("Open");

                    break;
                case 5:
                    // Enters FIGHT with step 1 and FightingPhase 1 and arms the step-1 weapon
                    // deadlines. InitColliderInfo runs before the collider is enabled, then the HP
                    // bar is shown and the player's cut scene ends.
                    SetBossState(BossDef.STATE.FIGHT);
                    SetBossStepFight(BossDef.STEPFIGHT.FIGHT_1);
                    FightingPhase = 1;

                    InitForFightingStep1();

                    InitColliderInfo();
                    collider.enabled = true;
                    drawHPBar = true;

                    GameInstance.playerscript.FinishCutScreenAction();

                    Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().UseDefaultSpeed(2);
                    break;
            }
        }
    }
    // ********* MOVING BEHAVIOR *********
}
