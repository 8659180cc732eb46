/*
 * Runs a boss through an entry walk along a looping spline and then three fight steps, all driven
 * by the override hooks the base Boss class calls. InitElem must run first: it turns the placed
 * path and jump children into position arrays, sizes the weapon arrays and fills a pool of baby
 * spiders. CheckActive starts the entry walk. After that, UpdateMove routes movement by bossState
 * and UpdateFight routes weapon logic by fight step. Every weapon shares two parallel arrays,
 * WeaponTimeChecking (when it may act next) and WeaponStatus (its state), and each slot is paired
 * with the nodeBoss entry of the same number. Step 1 ends when the egg spawner dies, through a
 * scripted approach. Step 2 ends when its damage point dies, and step 3 then walks backward with
 * timed jumps, spawns and nets.
 */
using UnityEngine;

public class Boss_08 : Boss {

    /// <summary>
    /// Parent object whose children's world positions become the spline waypoints. InitMovePath
    /// destroys it after reading them.
    /// </summary>
    public GameObject AppearMovingPath;
    /// <summary>
    /// Parent object whose children's positions become the jump triggers. Only their z values are
    /// compared.
    /// </summary>
    public GameObject AppearMovingJumpPoint;
    /// <summary>
    /// Walking speed during the entry phase. Each path loop resets to it, and it also serves as the
    /// base for the camera speed.
    /// </summary>
    public float AppearMovingSpeed;
    /// <summary>
    /// Speed used for the 0.75 s airborne part of each path jump.
    /// </summary>
    public float AppearMovingJumpSpeed;
    /// <summary>
    /// Walking speed in fight step 1. It is also the speed restored after a jump outside the entry
    /// phase, and the base for the camera speed then.
    /// </summary>
    public float AttackStep1MovingSpeed;

    public GameObject BabySpider;
    /// <summary>
    /// Number of clones built once in InitBabySpiderPool. Each landing in step 3 pops five.
    /// </summary>
    public int BabySpiderPoolSize = 12;
    
    /// <summary>
    /// Index into bossAnim for the body animator, which receives every trigger in this class.
    /// </summary>
    public const int BOSS_ANIM_BODY = 0;

    /// <summary>
    /// Z offset added to all waypoints and jump points each time the spline is finished, so the
    /// boss keeps walking forward on a copy of the path. A waypoint at z = 10 moves to 245.4, then
    /// to 480.8.
    /// </summary>
    const float PathDistance = 235.4f;

    #region appear moving value
    Vector3[] AppearMovingWayPoint;
    Vector3[] AppearMovingJumpPos;
    
    private int NextJumpPos;
    /// <summary>
    /// Progress along the spline, advanced by Spline.MoveOnPath. It is reset to 0 by LoopMovingPath
    /// once it reaches 1.
    /// </summary>
    private float CurrentPathPos;
    /// <summary>
    /// Receives the spline rotation through ref each frame before it is copied to the transform.
    /// </summary>
    private Quaternion rotation_temp2;
    /// <summary>
    /// Speed shared by spline walking, jumps and the step-3 backward walk.
    /// </summary>
    private float CurrentSpeed;
    /// <summary>
    /// With IsJumpFinished, forms the jump cycle: airborne, then landing recovery, then both false.
    /// </summary>
    private bool IsJumping;
    private bool IsJumpFinished;
    /// <summary>
    /// Ensures SpawnNet fires only once during each step-3 landing pause.
    /// </summary>
    private bool IsSpawnNet;
    #endregion

    #region WEAPON_CHECK_INDEX
    /// <summary>
    /// Slots in WeaponTimeChecking and WeaponStatus. They line up one-to-one with the
    /// BOSS_NODE_INDEX values of the same number.
    /// </summary>
    public const int WEAPON_CHECK_INDEX_POISON = 0;
    public const int WEAPON_CHECK_INDEX_EGG_SPAWNER = 1;
    public const int WEAPON_CHECK_INDEX_MISSLE_1 = 2;
    public const int WEAPON_CHECK_INDEX_MISSLE_2 = 3;
    public const int WEAPON_CHECK_INDEX_MISSLE_3 = 4;
    public const int WEAPON_CHECK_INDEX_MISSLE_4 = 5;
    public const int WEAPON_CHECK_INDEX_MISSLE_5 = 6;
    public const int WEAPON_CHECK_INDEX_MISSLE_6 = 7;
    public const int WEAPON_CHECK_INDEX_FIRE = 8;
    public const int WEAPON_CHECK_INDEX_NET_SPAWNER = 9;
    public const int WEAPON_CHECK_INDEX_CANON_1 = 10;
    public const int WEAPON_CHECK_INDEX_CANON_2 = 11;
    public const int WEAPON_CHECK_INDEX_STEP_2_TAKE_DAMAGE_POINT = 12;
    public const int WEAPON_CHECK_INDEX_STEP_3_TAKE_DAMAGE_POINT = 13;
    /// <summary>
    /// Array length for both weapon arrays. It must stay one past the highest slot.
    /// </summary>
    public const int WEAPON_CHECK_INDEX_TOTAL = 14;
    #endregion

    #region WeaponStatus
    /// <summary>
    /// IDLE lets a weapon act once its time passes. FIGHTING is set on activation, and only a reset
    /// to IDLE lets it act again. READY_SHOOT is the wind-up of two-stage weapons. DEATH is latched
    /// once IsWeaponDeath reports.
    /// </summary>
    public const int WEAPON_STATUS_IDLE = 0;
    public const int WEAPON_STATUS_FIND_TARGET = 1;
    public const int WEAPON_STATUS_FIGHTING = 2;
    public const int WEAPON_STATUS_READY_SHOOT = 3;
    public const int WEAPON_STATUS_DEATH = 4;
    #endregion

    #region boss node
    /// <summary>
    /// Each nodeBoss entry's first child is the gun that is rotated, activated or queried for its
    /// components.
    /// </summary>
    public const int BOSS_NODE_INDEX_POISON = 0;
    public const int BOSS_NODE_INDEX_EGG_SPAWNER = 1;
    public const int BOSS_NODE_INDEX_MISSLE_1 = 2;
    public const int BOSS_NODE_INDEX_MISSLE_2 = 3;
    public const int BOSS_NODE_INDEX_MISSLE_3 = 4;
    public const int BOSS_NODE_INDEX_MISSLE_4 = 5;
    public const int BOSS_NODE_INDEX_MISSLE_5 = 6;
    public const int BOSS_NODE_INDEX_MISSLE_6 = 7;
    public const int BOSS_NODE_INDEX_FIRE = 8;
    public const int BOSS_NODE_INDEX_NET_SPAWNER = 9;
    public const int BOSS_NODE_INDEX_CANON_1 = 10;
    public const int BOSS_NODE_INDEX_CANON_2 = 11;
    public const int BOSS_NODE_INDEX_STEP_2_TAKE_DAMAGE_POINT = 12;
    public const int BOSS_NODE_INDEX_STEP_3_TAKE_DAMAGE_POINT = 13;
    #endregion

    /// <summary>
    /// Single timer shared by jumps, the step 1→2 transition and the step-3 cycle. Whichever sets
    /// it last decides the next action.
    /// </summary>
    private float NextActionTime;
    /// <summary>
    /// Set to 1 by AppearBehaviorInit. It selects which z test in UpdateAppearMoving ends the entry
    /// phase.
    /// </summary>
    private int appearmovingstate = 0;
    #region Attack value
    private float[] WeaponTimeChecking;
    private int[] WeaponStatus;
    /// <summary>
    /// True while the scripted step 1→2 approach runs. UpdateFightingStep2 does nothing until it
    /// clears.
    /// </summary>
    private bool inchangestate = false;
    /// <summary>
    /// Substep of that approach: 1 walks away, 2 walks back toward the camera.
    /// </summary>
    private int changingstep;
    #endregion

    PoolManager BabySpiderPool;
    /// <summary>
    /// Latch so BossDeathBehaviorInit runs on only the first death frame.
    /// </summary>
    private bool BossDeathInit;

    #region INIT
    /// <summary>
    /// Array setup has to come before anything reads waypoints, jump points or weapon slots.
    /// AppearBehaviorInit indexes waypoint 0, and every update indexes the weapon arrays.
    /// </summary>
    public override void InitElem()
    {
        InitMovePath();
        InitJumpPoint();
        WeaponTimeChecking = new float[WEAPON_CHECK_INDEX_TOTAL];
        WeaponStatus = new int[WEAPON_CHECK_INDEX_TOTAL];

        InitBabySpiderPool();
    }

    /// <summary>
    /// Builds every clone in advance under a new "BossEnemy" object. Each clone is initialised,
    /// flagged as pooled and deactivated, then stored in pool slot 0 of a one-slot PoolManager.
    /// </summary>
    void InitBabySpiderPool()
    {
        BabySpiderPool = new PoolManager(1);
        GameObject _parentEnemy = new GameObject();
        _parentEnemy.name = "BossEnemy";
        for (int gidx = 0; gidx < BabySpiderPoolSize; gidx++)
        {
            GameObject newBabySpider = Instantiate(BabySpider, Vector3.zero, BabySpider.transform.rotation) as GameObject;
            newBabySpider.transform.parent = _parentEnemy.transform;
            newBabySpider.name = BabySpider.name;

            Enemy newEnemyBehavior = newBabySpider.GetComponent<Enemy>();
            // Init runs while the clone is still active, before it is flagged and hidden.
            newEnemyBehavior.Init();
            newEnemyBehavior.isInPool = true;

            newBabySpider.SetActive(false);
            BabySpiderPool.pushToPools(newBabySpider, 0, BabySpiderPoolSize);
        }
    }
    /// <summary>
    /// Copies each child position into the array and then destroys the path object, so the array is
    /// the only record of the path afterwards. LoopMovingPath shifts that array in place.
    /// </summary>
    void InitMovePath()
    {
        AppearMovingWayPoint = new Vector3[AppearMovingPath.transform.childCount];
        for (int i = 0; i < AppearMovingWayPoint.Length; i++)
        {
            Vector3 temploc = AppearMovingPath.transform.GetChild(i).position;
            AppearMovingWayPoint[i] = new Vector3(temploc.x, temploc.y, temploc.z);
        }
        DestroyObject(AppearMovingPath);
    }
    void InitJumpPoint()
    {
        AppearMovingJumpPos = new Vector3[AppearMovingJumpPoint.transform.childCount];
        for (int i = 0; i < AppearMovingJumpPos.Length; i++)
        {
            Vector3 temploc = AppearMovingJumpPoint.transform.GetChild(i).position;
            AppearMovingJumpPos[i] = new Vector3(temploc.x, temploc.y, temploc.z);
        }
    }
    #endregion

    #region CheckActive
    /// <summary>
    /// Screen y is measured in pixels from the bottom. With distanceActive = 500, activation
    /// happens once the boss projects at y ≤ 700. isActiveMove keeps this from running twice, and
    /// nothing starts while the boss waits for death.
    /// </summary>
    public override void CheckActive()
    {
        if (Camera.main.WorldToScreenPoint(transform.position).y <= distanceActive * 1.4f
            && !isActiveMove
            && !isWaitForDeath)
        {
            isActiveMove = true;
            AppearBehaviorInit();
        }
    }

    /// <summary>
    /// Snaps the boss to the first waypoint with zero rotation and clears the jump and path state.
    /// An empty waypoint array throws an index exception here.
    /// </summary>
    void AppearBehaviorInit()
    {
        IsJumping = false;
        IsJumpFinished = false;
        CurrentPathPos = 0;
        NextJumpPos = 0;
        CurrentSpeed = AppearMovingSpeed;
        transform.rotation = Quaternion.identity;
        rotation_temp2 = Quaternion.identity;
        transform.position = AppearMovingWayPoint[0];

        bossAnim[BOSS_ANIM_BODY].SetTrigger("MoveForward");
        appearmovingstate = 1;
    }
    /// <summary>
    /// At Time.time = 10, poison waits until 12.5, the egg spawner may act at once, and the
    /// missiles open at 13, 13.2, …, 14. This staggering is why they fire in sequence.
    /// </summary>
    void InitFightingStep1()
    {
        #region Init timechecking
        WeaponTimeChecking[WEAPON_CHECK_INDEX_POISON] = Time.time + 2.5f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_EGG_SPAWNER] = Time.time;

        WeaponTimeChecking[WEAPON_CHECK_INDEX_MISSLE_1] = Time.time + 3f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_MISSLE_2] = Time.time + 3f + 0.2f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_MISSLE_3] = Time.time + 3f + 0.4f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_MISSLE_4] = Time.time + 3f + 0.6f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_MISSLE_5] = Time.time + 3f + 0.8f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_MISSLE_6] = Time.time + 3f + 1f;
        #endregion

        #region Init status
        WeaponStatus[WEAPON_CHECK_INDEX_POISON] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_EGG_SPAWNER] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_1] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_2] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_3] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_4] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_5] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_6] = WEAPON_STATUS_IDLE;
        #endregion

        #region reset gun rotation
        nodeBoss[BOSS_NODE_INDEX_POISON].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_EGG_SPAWNER].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_MISSLE_1].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_MISSLE_2].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_MISSLE_3].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_MISSLE_4].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_MISSLE_5].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_MISSLE_6].GetChild(0).localRotation = Quaternion.identity;
        #endregion

        // The boss and the camera rig switch to the step-1 speed together.
        CurrentSpeed = AttackStep1MovingSpeed;
        Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(AttackStep1MovingSpeed, 2.5f);
    }

    /// <summary>
    /// Stops the six missile guns and halts the camera. NextActionTime = now + 2 s sets how long
    /// substep 1 of UpdateChangingStep1ToStep2 walks away.
    /// </summary>
    void ChangeStep1ToStep2Init()
    {
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_1] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_2] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_3] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_4] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_5] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_6] = WEAPON_STATUS_IDLE;

        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MISSLE_1, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MISSLE_2, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MISSLE_3, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MISSLE_4, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MISSLE_5, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MISSLE_6, false, false, false, true);

        Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(0, 2.5f);

        NextActionTime = Time.time + 2f;
    }

    /// <summary>
    /// Runs when the scripted approach ends. The laser waits 5 s, the cannons and the step-2 damage
    /// point may act at once, and the missiles restart on the same 3 s staggered schedule as step
    /// 1.
    /// </summary>
    void InitFightingStep2()
    {
        WeaponStatus[WEAPON_CHECK_INDEX_FIRE] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_CANON_1] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_CANON_2] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_1] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_2] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_3] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_4] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_5] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_6] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_STEP_2_TAKE_DAMAGE_POINT] = WEAPON_STATUS_IDLE;

        #region Init timechecking
        WeaponTimeChecking[WEAPON_CHECK_INDEX_FIRE] = Time.time + 5f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_1] = Time.time;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_2] = Time.time;

        WeaponTimeChecking[WEAPON_CHECK_INDEX_MISSLE_1] = Time.time + 3f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_MISSLE_2] = Time.time + 3f + 0.2f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_MISSLE_3] = Time.time + 3f + 0.4f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_MISSLE_4] = Time.time + 3f + 0.6f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_MISSLE_5] = Time.time + 3f + 0.8f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_MISSLE_6] = Time.time + 3f + 1f;

        WeaponTimeChecking[WEAPON_CHECK_INDEX_STEP_2_TAKE_DAMAGE_POINT] = Time.time;
        #endregion

        #region reset gun rotation
        nodeBoss[BOSS_NODE_INDEX_FIRE].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_CANON_1].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_CANON_2].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_MISSLE_1].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_MISSLE_2].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_MISSLE_3].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_MISSLE_4].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_MISSLE_5].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_MISSLE_6].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_STEP_2_TAKE_DAMAGE_POINT].GetChild(0).localRotation = Quaternion.identity;
        #endregion
    }

    /// <summary>
    /// Clears any laser warning, resets and stops the missiles and cannons, and sets the camera and
    /// boss to speed 5.
    /// </summary>
    void ChangeStep2ToStep3Init()
    {
        #region clear lazer
        BossParticleLazer currentLazer = nodeBoss[BOSS_NODE_INDEX_FIRE].GetChild(0).gameObject.GetComponent<BossParticleLazer>();
        if (currentLazer != null)
        {
            currentLazer.ClearSign();
        }
        #endregion

        #region clear status
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_1] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_2] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_3] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_4] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_5] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_6] = WEAPON_STATUS_IDLE;

        WeaponStatus[WEAPON_CHECK_INDEX_CANON_1] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_CANON_2] = WEAPON_STATUS_IDLE;
        #endregion

        #region stop weapon
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MISSLE_1, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MISSLE_2, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MISSLE_3, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MISSLE_4, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MISSLE_5, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MISSLE_6, false, false, false, true);

        ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_1, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_2, false, false, false, true);
        #endregion

        Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(5f, 1f);

        // Setting the timer to now makes UpdateJumpStep3 start a jump on the very next update.
        NextActionTime = Time.time;
        IsJumping = false;
        IsJumpFinished = false;
        CurrentSpeed = 5f;

        bossAnim[BOSS_ANIM_BODY].SetTrigger("MovePrevert");
        InitFightingStep3();
    }

    /// <summary>
    /// The cannons open 1.5 s in. The net timer is set 20 s out, but SpawnNet pulls it forward at
    /// each landing.
    /// </summary>
    void InitFightingStep3()
    {
        #region Reset status
        WeaponStatus[WEAPON_CHECK_INDEX_CANON_1] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_CANON_2] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_NET_SPAWNER] = WEAPON_STATUS_IDLE;
        #endregion

        #region Init timechecking
        WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_1] = Time.time + 1.5f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_2] = Time.time + 1.5f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_NET_SPAWNER] = Time.time + 20f;
        #endregion

        #region reset gun rotation
        nodeBoss[BOSS_NODE_INDEX_NET_SPAWNER].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_STEP_3_TAKE_DAMAGE_POINT].GetChild(0).localRotation = Quaternion.identity;
        #endregion
    }

    /// <summary>
    /// Uses the same stop pattern for the cannons as elsewhere, clears spawned enemies and plays
    /// the death animation.
    /// </summary>
    void BossDeathBehaviorInit()
    {
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_1, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_2, false, false, false, true);
        // Delegates to ActivedEnemy.KillAllEnemy.
        DestroyAllBaby();
        bossAnim[BOSS_ANIM_BODY].SetTrigger("Death");
    }
    #endregion

    #region UpdateLogic
    /// <summary>
    /// Dispatches on the step passed in, unlike UpdateAttackMove, which reads the bossStepFight
    /// field.
    /// </summary>
    public override void UpdateFight(BossDef.STEPFIGHT stepFight)
    {
        switch (stepFight)
        {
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

    /// <summary>
    /// Entry and fight movement need isActiveMove. Death handling runs whenever bossState is DEATH.
    /// </summary>
    public override void UpdateMove()
    {
        if (isActiveMove)
        {
            if (bossState == BossDef.STATE.APPEARING)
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

    public override void UpdateDeathBehavior()
    {

    }

    /// <summary>
    /// Draws an HP bar only in step 3, and only while the game is not paused and the boss is alive
    /// and not waiting for death.
    /// </summary>
    public override void OnGUI()
    {
        if (isWaitForDeath)
        {
            return;
        }
        if (IGMMng.Instance.IsPauseGame())
        {
            return;
        }
        if (GetBossStepFight() != BossDef.STEPFIGHT.FIGHT_3)
        {
            return;
        }

        if (!isDeath)
        {
            // Anchors the bar 10 units below the boss along z before projecting it.
            Vector3 tempbarloc = Camera.main.WorldToScreenPoint(new Vector3(
                +transform.position.x,
                +transform.position.y,
                +transform.position.z - 10f));
            // WorldToScreenPoint measures y from the bottom, while GUI drawing measures it from
            // the top, hence the flip.
            tempbarloc.y = Screen.height - tempbarloc.y;
            if (crtHP > 0)
            {
                // Passes HP as a percentage. crtHP 250 of baseHP 1000 gives 25.
                HPBar.DrawHpBar(tempbarloc.x, tempbarloc.y, 60f, 4f, crtHP * 100 / baseHP, Color.green);
            }
            else
            {
                HPBar.DrawHpBar(tempbarloc.x, tempbarloc.y, 60f, 4f, 0, Color.green);
            }
        }
    }
    #endregion

    #region MovingLogic
    /// <summary>
    /// Keeps the camera roughly in step with the boss by comparing the boss's z with the top-camera
    /// value for its height. With camPosY = 100, below z = 50 a faster camera slows to the phase
    /// speed minus 2.5 (entry) or minus 1.25. Above z = 70 a slower camera speeds up by the same
    /// margin. Between 50 and 70 nothing changes, which avoids flipping every frame.
    /// </summary>
    void UpdateCameraMoveSpeed()
    {
        float camPosY = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetTopCameraByY(transform.position.y);
        float camAttPosY = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetBottomCameraByY(transform.position.y);
        float currentCamMoveSpeed = Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().moveSpeed;
        // The slow-down is skipped during landing recovery, so the short speed-2 landing does not
        // drag the camera back.
        if (transform.position.z < camPosY - 50 && CurrentSpeed < currentCamMoveSpeed && !IsJumpFinished)
        {
            if (bossState == BossDef.STATE.APPEARING)
            {
                Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(AppearMovingSpeed - 2.5f, 2.5f);
            }
            else
            {
                Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(AttackStep1MovingSpeed - 1.25f, 1.25f);
            }
        }

        if (transform.position.z > camPosY - 30 && CurrentSpeed > currentCamMoveSpeed)
        {
            if (bossState == BossDef.STATE.APPEARING)
            {
                Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(AppearMovingSpeed + 2.5f, 2.5f);
            }
            else
            {
                Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(AttackStep1MovingSpeed + 1.25f, 1.25f);
            }
        }
    }
    /// <summary>
    /// Spline.MoveOnPath advances CurrentPathPos and fills rotation_temp2 through ref, and both are
    /// applied to the transform. Reaching progress 1 rebases the path ahead instead of stopping.
    /// </summary>
    void MoveOnPath()
    {
        Vector3 position = Spline.MoveOnPath(AppearMovingWayPoint, transform.position,
            ref CurrentPathPos, ref rotation_temp2, CurrentSpeed, 250f, EasingType.QuartInOut, true, false);
        transform.position = position;
        transform.rotation = rotation_temp2;

        if (CurrentPathPos >= 1.0f)
        {
            LoopMovingPath();
        }
    }
    /// <summary>
    /// Runs a three-phase jump. When the boss passes the next jump point's z, it takes off at jump
    /// speed for 0.75 s, lands at speed 2 for 0.75 s, then returns to the phase speed. A take-off
    /// at t = 10 lands after 10.75 and resumes after 11.5. Each phase waits for a fresh
    /// NextActionTime, so one call advances at most one phase.
    /// </summary>
    void UpdateJump()
    {
        if (NextJumpPos < AppearMovingJumpPos.Length)
        {
            if (transform.position.z > AppearMovingJumpPos[NextJumpPos].z)
            {
                IsJumping = true;
                bossAnim[BOSS_ANIM_BODY].SetTrigger("Jump");

                NextActionTime = Time.time + 0.75f;

                CurrentSpeed = AppearMovingJumpSpeed;

                // Jump points are consumed in array order, and LoopMovingPath resets this counter.
                NextJumpPos++;
            }
        }

        if (IsJumping && Time.time > NextActionTime)
        {
            IsJumping = false;
            IsJumpFinished = true;

            NextActionTime = Time.time + 0.75f;

            CurrentSpeed = 2f;
        }

        if (IsJumpFinished && Time.time > NextActionTime)
        {
            IsJumpFinished = false;
            if (bossState == BossDef.STATE.APPEARING)
            {
                CurrentSpeed = AppearMovingSpeed;
            }
            else
            {
                CurrentSpeed = AttackStep1MovingSpeed;
            }
        }
    }

    /// <summary>
    /// Movement, jumps and camera tracking run before the exit test, so the test uses this frame's
    /// position.
    /// </summary>
    void UpdateAppearMoving()
    {
        MoveOnPath();
        UpdateJump();
        UpdateCameraMoveSpeed();

        float camPosY = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetTopCameraByY(transform.position.y);
        switch (appearmovingstate)
        {
            case 1:
                // The entry phase ends once the boss is within 40 units of the top-camera value.
                // Fight step 1 starts and the player's cutscene is closed.
                if (transform.position.z > camPosY - 40)
                {
                    SetBossState(BossDef.STATE.FIGHT);
                    SetBossStepFight(BossDef.STEPFIGHT.FIGHT_1);
                    InitFightingStep1();

                    GameInstance.playerscript.FinishCutScreenAction();
                }
                break;

            case 2:
                // This branch ends the entry phase when the boss drops more than 10 units below
                // the top-camera value, without closing the cutscene.
                if (transform.position.z < camPosY - 10)
                {
                    SetBossState(BossDef.STATE.FIGHT);
                    SetBossStepFight(BossDef.STEPFIGHT.FIGHT_1);
                    InitFightingStep1();
                }
                break;
        }
    }
    #endregion

    #region AttackMoveLogic
    void UpdateAttackMove()
    {
        switch (bossStepFight)
        {
            case BossDef.STEPFIGHT.FIGHT_1:
                UpdateAttackMovingStep1();
                break;

            case BossDef.STEPFIGHT.FIGHT_2:
                UpdateAttackMovingStep2();
                break;

            case BossDef.STEPFIGHT.FIGHT_3:
                UpdateAttackMovingStep3();
                break;
        }
    }

    /// <summary>
    /// Step-3 cycle. It jumps at speed 35 for 0.75 s, then lands with a shake and five baby spiders
    /// and holds still for 4.5 s. A net is queued 0.5 s before the hold ends, and the boss then
    /// walks at speed 5 for 10 s. From a jump at t = 0: landing at about 0.75, net at about 4.75,
    /// walking at about 5.25, next jump at about 15.25.
    /// </summary>
    void UpdateJumpStep3()
    {
        if (Time.time > NextActionTime && !IsJumping && !IsJumpFinished)
        {
            IsJumping = true;
            bossAnim[BOSS_ANIM_BODY].SetTrigger("Jump");

            NextActionTime = Time.time + 0.75f;

            CurrentSpeed = 35;
        }

        if (IsJumping && Time.time > NextActionTime)
        {
            IsJumping = false;
            IsJumpFinished = true;

            NextActionTime = Time.time + 4.5f;

            CurrentSpeed = 0;

            Camera.main.GetComponent<CamMoveBehavior>().Shake(0.4f);
            SpawnBabySpiderSupposter();
        }

        if (IsJumpFinished && Time.time > NextActionTime - 0.5f && !IsSpawnNet)
        {
            SpawnNet();
            IsSpawnNet = true;
        }

        if (IsJumpFinished && Time.time > NextActionTime)
        {
            IsJumpFinished = false;
            IsSpawnNet = false;

            CurrentSpeed = 5;
            NextActionTime = Time.time + 10f;
            bossAnim[BOSS_ANIM_BODY].SetTrigger("MovePrevert");
        }
    }

    void UpdateAttackMovingStep3()
    {
        // Moves against the facing direction, scaled by the frame time so the speed is in units
        // per second.
        transform.position -= transform.forward * Time.deltaTime * CurrentSpeed;

        UpdateJumpStep3();
    }

    /// <summary>
    /// Step 1 keeps the entry-phase walking, jumping and camera tracking.
    /// </summary>
    void UpdateAttackMovingStep1()
    {
        MoveOnPath();
        UpdateJump();
        UpdateCameraMoveSpeed();
    }

    /// <summary>
    /// In step 2 the boss only moves during the scripted approach, and otherwise stands while
    /// attacking.
    /// </summary>
    void UpdateAttackMovingStep2()
    {
        if (inchangestate)
        {
            UpdateChangingStep1ToStep2();
        }
    }

    /// <summary>
    /// Substep 1 walks forward at 15 until the 2 s timer ends. The boss is then placed at x = 0, 40
    /// units beyond the top-camera value, turned 180° so forward points toward −z, and given its
    /// scale back. Substep 2 walks it back at 5 until it is 40 units short of that value, an
    /// 80-unit walk of about 16 s if the camera value stays put. Step 2 then starts.
    /// </summary>
    void UpdateChangingStep1ToStep2()
    {
        float camPosY = 0;
        switch (changingstep)
        {
            case 1:
                transform.position += transform.forward * Time.deltaTime * 15;
                if (Time.time > NextActionTime)
                {
                    changingstep = 2;
                    camPosY = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetTopCameraByY(transform.position.y);
                    transform.position = new Vector3(0, transform.position.y, camPosY + 40);
                    transform.rotation = Quaternion.Euler(0, 180, 0);
                    transform.localScale = Vector3.one;
                    bossAnim[BOSS_ANIM_BODY].SetTrigger("MoveForwardSlow");

                    NextActionTime = Time.time + 1f;
                }
                break;

            case 2:
                transform.position += transform.forward * Time.deltaTime * 5;
                if (Time.time > NextActionTime)
                {
                    // Adding 1 to the old timer, rather than to now, keeps the shakes on a steady
                    // one-second beat.
                    NextActionTime += 1f;
                    Camera.main.GetComponent<CamMoveBehavior>().Shake(0.25f);
                }
                camPosY = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetTopCameraByY(transform.position.y);
                if (transform.position.z < camPosY - 40)
                {
                    inchangestate = false;
                    bossAnim[BOSS_ANIM_BODY].SetTrigger("StandAttackStep2");
                    InitFightingStep2();
                }
                break;
        }
    }

    /// <summary>
    /// Resets the jump and path state. Because the arrays are shifted in place, offsets add up:
    /// after n loops every point sits n × 235.4 further along z.
    /// </summary>
    void LoopMovingPath()
    {
        IsJumping = false;
        IsJumpFinished = false;
        CurrentPathPos = 0;
        NextJumpPos = 0;
        // This sets the entry speed in every state, including step 1.
        CurrentSpeed = AppearMovingSpeed;

        for (int i = 0; i < AppearMovingWayPoint.Length; i++)
        {
            AppearMovingWayPoint[i].z += PathDistance;
        }
        for (int i = 0; i < AppearMovingJumpPos.Length; i++)
        {
            AppearMovingJumpPos[i].z += PathDistance;
        }
    }
    #endregion

    #region DeathMoveLogic
    void UpdateDeathMove()
    {
        if (!BossDeathInit)
        {
            BossDeathBehaviorInit();
            BossDeathInit = true;
        }
    }
    #endregion

    #region Attack logic
    /// <summary>
    /// The weapons update first. The egg spawner's DEATH, latched inside UpdateEggSpawnerStep1,
    /// then starts the approach, with inchangestate and changingstep set before the step changes.
    /// </summary>
    void UpdateFightingStep1()
    {
        UpdateStep1Poison();
        UpdateEggSpawnerStep1();
        UpdateMissleStep1();
        if (WeaponStatus[WEAPON_CHECK_INDEX_EGG_SPAWNER] == WEAPON_STATUS_DEATH)
        {
            inchangestate = true;
            changingstep = 1;
            SetBossStepFight(BossDef.STEPFIGHT.FIGHT_2);
            ChangeStep1ToStep2Init();
        }
    }

    /// <summary>
    /// Activates poison once when its time passes. The status stays FIGHTING afterwards, so the new
    /// 25 s time only matters after a reset to IDLE.
    /// </summary>
    void UpdateStep1Poison()
    {
        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_POISON] && WeaponStatus[WEAPON_CHECK_INDEX_POISON] == WEAPON_STATUS_IDLE)
        {
            WeaponStatus[WEAPON_CHECK_INDEX_POISON] = WEAPON_STATUS_FIGHTING;
            ActiveNodeGunByIndex(BOSS_NODE_INDEX_POISON, true, false, false, true);
            WeaponTimeChecking[WEAPON_CHECK_INDEX_POISON] = Time.time + 25f;
        }
    }

    /// <summary>
    /// Death is checked before activation, so a destroyed spawner is never switched on again. The
    /// latched DEATH is what ends step 1.
    /// </summary>
    void UpdateEggSpawnerStep1()
    {
        if (WeaponStatus[WEAPON_CHECK_INDEX_EGG_SPAWNER] != WEAPON_STATUS_DEATH && IsWeaponDeath(WEAPON_CHECK_INDEX_EGG_SPAWNER))
        {
            WeaponStatus[WEAPON_CHECK_INDEX_EGG_SPAWNER] = WEAPON_STATUS_DEATH;
        }

        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_EGG_SPAWNER] && WeaponStatus[WEAPON_CHECK_INDEX_EGG_SPAWNER] == WEAPON_STATUS_IDLE)
        {
            WeaponStatus[WEAPON_CHECK_INDEX_EGG_SPAWNER] = WEAPON_STATUS_FIGHTING;
            ActiveNodeGunByIndex(BOSS_NODE_INDEX_EGG_SPAWNER, true, true, false, false);
            WeaponTimeChecking[WEAPON_CHECK_INDEX_EGG_SPAWNER] = Time.time + 25f;
        }
    }

    void UpdateMissleStep1()
    {
        UpdateWeaponByIndex(WEAPON_CHECK_INDEX_MISSLE_1, BOSS_NODE_INDEX_MISSLE_1);
        UpdateWeaponByIndex(WEAPON_CHECK_INDEX_MISSLE_2, BOSS_NODE_INDEX_MISSLE_2);
        UpdateWeaponByIndex(WEAPON_CHECK_INDEX_MISSLE_3, BOSS_NODE_INDEX_MISSLE_3);
        UpdateWeaponByIndex(WEAPON_CHECK_INDEX_MISSLE_4, BOSS_NODE_INDEX_MISSLE_4);
        UpdateWeaponByIndex(WEAPON_CHECK_INDEX_MISSLE_5, BOSS_NODE_INDEX_MISSLE_5);
        UpdateWeaponByIndex(WEAPON_CHECK_INDEX_MISSLE_6, BOSS_NODE_INDEX_MISSLE_6);
    }
    /// <summary>
    /// One-shot activation shared by the missiles and cannons. A slot fires again only after
    /// something such as StopMissleAndPlayNextTime sets it back to IDLE.
    /// </summary>
    void UpdateWeaponByIndex(int indexcheck, int indexnode)
    {
        if (Time.time > WeaponTimeChecking[indexcheck] && WeaponStatus[indexcheck] == WEAPON_STATUS_IDLE)
        {
            WeaponStatus[indexcheck] = WEAPON_STATUS_FIGHTING;
            ActiveNodeGunByIndex(indexnode, true, false, false, true);
            WeaponTimeChecking[indexcheck] = Time.time + 25f;
        }
    }

    /// <summary>
    /// Step 3 reuses the step-2 cannon routine alongside the net and the step-3 damage point.
    /// </summary>
    void UpdateFightingStep3()
    {
        UpdateCanonStep2();
        UpdateNetSpawner();
        UpdateTakeDamagePointStep3();
    }

    /// <summary>
    /// Weapons stay idle while the approach runs. After the updates, a dead step-2 damage point
    /// moves the fight to step 3 in the same frame.
    /// </summary>
    void UpdateFightingStep2()
    {
        if (inchangestate)
        {
            return;
        }

        UpdateBossLazer();
        UpdateMissleStep1();
        UpdateCanonStep2();
        UpdateTakeDamagePointStep2();

        if (WeaponStatus[WEAPON_CHECK_INDEX_STEP_2_TAKE_DAMAGE_POINT] == WEAPON_STATUS_DEATH)
        {
            SetBossStepFight(BossDef.STEPFIGHT.FIGHT_3);
            ChangeStep2ToStep3Init();
        }
    }

    /// <summary>
    /// Makes UpdateNetSpawner begin its wind-up on the next update, whatever time was scheduled
    /// before.
    /// </summary>
    void SpawnNet()
    {
        WeaponStatus[WEAPON_CHECK_INDEX_NET_SPAWNER] = WEAPON_STATUS_IDLE;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_NET_SPAWNER] = Time.time;
    }

    void SpawnBabySpider(int number)
    {
        Vector3 tempTransform = transform.position;
        tempTransform.y = 0;
        tempTransform.z -= 10;
        const float spawnSapce = 6f;
    }

    /// <summary>
    /// Each landing takes five clones from the pool: three defenders and then two attackers.
    /// </summary>
    void SpawnBabySpiderSupposter()
    {
        SpawnBabyDefend();
        SpawnBabyAttack();
    }

    /// <summary>
    /// Defenders appear in a row at the boss's z, at x = 0 and ±6, each with an init position 5
    /// units lower in z. With the boss at z = 200 they target z = 195.
    /// </summary>
    void SpawnBabyDefend()
    {
        Vector3 tempTransform = transform.position;
        tempTransform.y = 0;
        const float spawnSapce = 6f;

        SpawnBabySpider(new Vector3(0, 0, tempTransform.z), new Vector3(0, 0, tempTransform.z - 5), false);
        SpawnBabySpider(new Vector3(1 * spawnSapce, 0, tempTransform.z), new Vector3(1 * spawnSapce, 0, tempTransform.z - 5), false);
        SpawnBabySpider(new Vector3(-1 * spawnSapce, 0, tempTransform.z), new Vector3(-1 * spawnSapce, 0, tempTransform.z - 5), false);
    }

    /// <summary>
    /// Attackers appear at x = ±30, 60 units beyond the bottom-camera value, and head for points at
    /// half that x, 10 units further on. With a camera value of 100 they spawn at z = 160 with init
    /// points (±15, 0, 170), and they follow the player.
    /// </summary>
    void SpawnBabyAttack()
    {
        float camPos = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetBottomCameraByY(0);
        float attackdistance = camPos + 60;

        const float spawnSapce = 30f;
        SpawnBabySpider(new Vector3(1 * spawnSapce, 0, attackdistance), new Vector3(1 * spawnSapce / 2, 0, attackdistance + 10), true);
        SpawnBabySpider(new Vector3(-1 * spawnSapce, 0, attackdistance), new Vector3(-1 * spawnSapce / 2, 0, attackdistance + 10), true);
    }

    /// <summary>
    /// Two-stage net. From IDLE it plays BellyAttack and waits 0.4 s. From READY_SHOOT it fires
    /// once through SpiderNetSpawner and returns to IDLE with a 100 s wait, which SpawnNet cuts
    /// short at each landing.
    /// </summary>
    void UpdateNetSpawner()
    {
        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_NET_SPAWNER])
        {
            switch (WeaponStatus[WEAPON_CHECK_INDEX_NET_SPAWNER])
            {
                case WEAPON_STATUS_IDLE:
                    WeaponStatus[WEAPON_CHECK_INDEX_NET_SPAWNER] = WEAPON_STATUS_READY_SHOOT;
                    WeaponTimeChecking[WEAPON_CHECK_INDEX_NET_SPAWNER] = Time.time + 0.4f;
                    bossAnim[BOSS_ANIM_BODY].SetTrigger("BellyAttack");
                    break;

                case WEAPON_STATUS_READY_SHOOT:
                    WeaponStatus[WEAPON_CHECK_INDEX_NET_SPAWNER] = WEAPON_STATUS_IDLE;
                    nodeBoss[BOSS_NODE_INDEX_NET_SPAWNER].GetChild(0).gameObject.GetComponent<SpiderNetSpawner>().OneShoot();
                    WeaponTimeChecking[WEAPON_CHECK_INDEX_NET_SPAWNER] = Time.time + 100f;
                    break;
            }
        }
    }

    /// <summary>
    /// Activates the step-3 damage point once its time passes. This method never marks it dead.
    /// </summary>
    void UpdateTakeDamagePointStep3()
    {
        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_STEP_3_TAKE_DAMAGE_POINT] && WeaponStatus[WEAPON_CHECK_INDEX_STEP_3_TAKE_DAMAGE_POINT] == WEAPON_STATUS_IDLE)
        {
            WeaponStatus[WEAPON_CHECK_INDEX_STEP_3_TAKE_DAMAGE_POINT] = WEAPON_STATUS_FIGHTING;
            ActiveNodeGunByIndex(BOSS_NODE_INDEX_STEP_3_TAKE_DAMAGE_POINT, true, true, true, false);
            WeaponTimeChecking[WEAPON_CHECK_INDEX_STEP_3_TAKE_DAMAGE_POINT] = Time.time + 25f;
        }
    }

    /// <summary>
    /// Follows the egg-spawner pattern: DEATH is latched before activation, and that state ends
    /// step 2.
    /// </summary>
    void UpdateTakeDamagePointStep2()
    {
        if (WeaponStatus[WEAPON_CHECK_INDEX_STEP_2_TAKE_DAMAGE_POINT] != WEAPON_STATUS_DEATH && IsWeaponDeath(WEAPON_CHECK_INDEX_STEP_2_TAKE_DAMAGE_POINT))
        {
            WeaponStatus[WEAPON_CHECK_INDEX_STEP_2_TAKE_DAMAGE_POINT] = WEAPON_STATUS_DEATH;
        }

        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_STEP_2_TAKE_DAMAGE_POINT] && WeaponStatus[WEAPON_CHECK_INDEX_STEP_2_TAKE_DAMAGE_POINT] == WEAPON_STATUS_IDLE)
        {
            WeaponStatus[WEAPON_CHECK_INDEX_STEP_2_TAKE_DAMAGE_POINT] = WEAPON_STATUS_FIGHTING;
            ActiveNodeGunByIndex(BOSS_NODE_INDEX_STEP_2_TAKE_DAMAGE_POINT, true, true, false, false);
            WeaponTimeChecking[WEAPON_CHECK_INDEX_STEP_2_TAKE_DAMAGE_POINT] = Time.time + 25f;
        }
    }

    /// <summary>
    /// Both cannons use the one-shot activation, each with its own slot and node.
    /// </summary>
    void UpdateCanonStep2()
    {
        UpdateWeaponByIndex(WEAPON_CHECK_INDEX_CANON_1, BOSS_NODE_INDEX_CANON_1);
        UpdateWeaponByIndex(WEAPON_CHECK_INDEX_CANON_2, BOSS_NODE_INDEX_CANON_2);
    }

    /// <summary>
    /// Two-stage laser. From IDLE it shows the warning sign, waits 1.5 s and pauses the missiles
    /// for 2.5 s. From READY_SHOOT it fires and re-arms after the weapon's spawnBySpawnDt plus 2 s.
    /// A sign at t = 10 fires at 11.5, the missiles resume from 12.5 to 13.5, and with
    /// spawnBySpawnDt = 3 the next sign comes at 16.5.
    /// </summary>
    void UpdateBossLazer()
    {
        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_FIRE])
        {
            switch (WeaponStatus[WEAPON_CHECK_INDEX_FIRE])
            {
                case WEAPON_STATUS_IDLE:
                    WeaponStatus[WEAPON_CHECK_INDEX_FIRE] = WEAPON_STATUS_READY_SHOOT;
                    nodeBoss[BOSS_NODE_INDEX_FIRE].GetChild(0).gameObject.GetComponent<BossParticleLazer>().CreateSign();
                    WeaponTimeChecking[WEAPON_CHECK_INDEX_FIRE] = Time.time + 1.5f;
                    StopMissleAndPlayNextTime(2.5f);
                    break;

                case WEAPON_STATUS_READY_SHOOT:
                    WeaponStatus[WEAPON_CHECK_INDEX_FIRE] = WEAPON_STATUS_IDLE;
                    nodeBoss[BOSS_NODE_INDEX_FIRE].GetChild(0).gameObject.GetComponent<BossParticleLazer>().OneShoot();
                    bossAnim[BOSS_ANIM_BODY].SetTrigger("FireAttack");
                    WeaponTimeChecking[WEAPON_CHECK_INDEX_FIRE] = Time.time +
                        nodeBoss[BOSS_NODE_INDEX_FIRE].GetChild(0).gameObject.GetComponent<BossParticleLazer>().weapon.spawnBySpawnDt + 2f;
                    break;
            }
        }
    }

    /// <summary>
    /// Returning the missiles to IDLE is what lets UpdateWeaponByIndex activate them again on the
    /// new schedule, 0.2 s apart starting at now + nexttime.
    /// </summary>
    void StopMissleAndPlayNextTime(float nexttime)
    {
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_1] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_2] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_3] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_4] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_5] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_MISSLE_6] = WEAPON_STATUS_IDLE;

        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MISSLE_1, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MISSLE_2, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MISSLE_3, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MISSLE_4, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MISSLE_5, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_MISSLE_6, false, false, false, true);

        WeaponTimeChecking[WEAPON_CHECK_INDEX_MISSLE_1] = Time.time + nexttime;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_MISSLE_2] = Time.time + nexttime + 0.2f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_MISSLE_3] = Time.time + nexttime + 0.4f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_MISSLE_4] = Time.time + nexttime + 0.6f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_MISSLE_5] = Time.time + nexttime + 0.8f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_MISSLE_6] = Time.time + nexttime + 1f;
    }

    /// <summary>
    /// Takes a clone from pool slot 0 and places it before enabling it, so it first appears at pos.
    /// Its SpiderEnemy fields are reset and set for this spawn, and the clone is then pushed back
    /// into slot 0 while it stays active.
    /// </summary>
    void SpawnBabySpider(Vector3 pos, Vector3 initpos, bool followplayer)
    {
        GameObject newBabySpider = BabySpiderPool.popFromPool(0);
        newBabySpider.transform.position = pos;
        SpiderEnemy newBabySpiderBehavior = newBabySpider.GetComponent<SpiderEnemy>();
        newBabySpiderBehavior.Reborn();
        newBabySpiderBehavior._state = SpiderEnemy.SpiderState.INIT;
        newBabySpiderBehavior.canShoot = false;
        newBabySpiderBehavior._initpos = initpos;
        newBabySpiderBehavior._followplayer = followplayer;

        newBabySpider.SetActive(true);
        BabySpiderPool.pushToPool(newBabySpider, 0);
    }

    /// <summary>
    /// Used at death, before the death animation trigger.
    /// </summary>
    void DestroyAllBaby()
    {
        ActivedEnemy.KillAllEnemy();
    }
    #endregion
}
