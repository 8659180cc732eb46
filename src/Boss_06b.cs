/*
 * A boss that climbs into view, speeds forward along its heading while pacing the camera, then
 * fights by weaving sideways and cycling three weapon groups on timers, and finally sinks and
 * slows when dead. UpdateMove routes each frame by bossState: UpdateAppearMoving steps IntroState
 * 1 to 6, and its last step switches to FIGHT, seeds the weapon timers through InitFightingStep1
 * and enables the collider. UpdateFight then toggles each weapon group through the shared
 * WeaponTimeChecking and WeaponStatus arrays. These arrays are allocated only in InitElem, so it
 * has to run before the fight begins. In DEATH, UpdateDeathMove runs BossDeathInit once and
 * decelerates until FightingSpeed reaches zero.
 */
using UnityEngine;

public class Boss_06b : Boss
{
    public const int BOSS_ANIM_INDEX_BODY = 0;

    public const int BOSS_EFFECT_ENGINE = 0;

    public const int WEAPON_STATUS_IDLE = 0;
    public const int WEAPON_STATUS_FIND_TARGET = 1;
    public const int WEAPON_STATUS_FIGHTING = 2;
    public const int WEAPON_STATUS_READY_SHOOT = 3;
    public const int WEAPON_STATUS_DEATH = 4;


    public const int WEAPON_CHECK_INDEX_CANON = 0;
    public const int WEAPON_CHECK_INDEX_BOMB = 1;
    public const int WEAPON_CHECK_INDEX_CANON_2 = 2;
    /// <summary>
    /// Size of the per-weapon arrays; the three check indices above address its slots.
    /// </summary>
    public const int WEAPON_CHECK_INDEX_TOTAL = 3;

    /// <summary>
    /// Indices into nodeBoss; each cannon group fires from a left and a right node together, while
    /// the bomb uses one node.
    /// </summary>
    public const int BOSS_NODE_INDEX_CANON_LEFT = 0;
    public const int BOSS_NODE_INDEX_CANON_RIGHT = 1;
    public const int BOSS_NODE_INDEX_BOMB = 2;
    public const int BOSS_NODE_INDEX_CANON_2_LEFT = 3;
    public const int BOSS_NODE_INDEX_CANON_2_RIGHT = 4;


    /// <summary>
    /// Picked by SetTurning and read by UpdateRotationFighting to choose a roll target of -5, +5 or
    /// 0 degrees.
    /// </summary>
    public const int TURN_DIRECTION_LEFT = 0;
    public const int TURN_DIRECTION_RIGHT = 1;
    public const int TURN_DIRECTION_NONE = 2;

    /// <summary>
    /// Chooses the yaw handling in UpdateRotationFighting; FOLLOW_NO_TARGET matches no case there,
    /// so yaw is left untouched.
    /// </summary>
    public const int FOLLOW_TARGET = 0;
    public const int FOLLOW_IDENTITY = 1;
    public const int FOLLOW_NO_TARGET = 2;

    /// <summary>
    /// Height where the climb ends and the camera lookup in intro step 5 is made; FightingSpeed is
    /// both the forward cruise speed and, after death, the speed that is worn down to zero.
    /// </summary>
    public float FightingPosY = 20f;
    public float FightingSpeed = 25f;

    /// <summary>
    /// Intro step, 1 to 6, advanced only by UpdateAppearMoving.
    /// </summary>
    private int IntroState;

    /// <summary>
    /// Shared deadline, used for the intro pauses and then for the next random turn during the
    /// fight.
    /// </summary>
    private float NextActionTime = 0f;

    /// <summary>
    /// Forward speed during intro step 3, ramped from 0 up to FightingSpeed.
    /// </summary>
    private float IntroSpeed = 0f;

    /// <summary>
    /// Per weapon group, the time of its next on/off toggle.
    /// </summary>
    private float[] WeaponTimeChecking = null;

    /// <summary>
    /// Per weapon group, its current phase; only IDLE and FIGHTING are used by the update methods.
    /// </summary>
    private int[] WeaponStatus = null;

    private int TurnDirection;

    private int FollowState;

    //Death Behavior
    private bool lastupdatebossdeath = false;

    /// <summary>
    /// 0 before death, 1 while sinking with the death rotation on, 2 once the body has been hidden.
    /// </summary>
    private int deathbehaviorstate = 0;

    public TweenRotation bossdeathrotation = null;
    //End Death Behavior
    // Use this for initialization
    public override void InitElem()
    {
        // Starts the intro at the climbing step.
        IntroState = 1;

        WeaponTimeChecking = new float[WEAPON_CHECK_INDEX_TOTAL];

        WeaponStatus = new int[WEAPON_CHECK_INDEX_TOTAL];

        // Kept off through the whole intro and turned on only when the fight starts.
        collider.enabled = false;

        bossdeathrotation.enabled = false;

        bossEffect[BOSS_EFFECT_ENGINE].SetActive(false);
    }

    public override void CheckBossWarning()
    {
    }

    public override void CheckActive()
    {
        // Once the boss's screen height falls to 1.25 times distanceActive or lower, it is
        // deactivated unless it is moving or waiting for death.
        if (Camera.main.WorldToScreenPoint(transform.position).y <= distanceActive * 1.25f)
        {
            if (!isActiveMove && !isWaitForDeath)
            {
                gameObject.SetActive(false);
                return;
            }
        }
    }

    /// <summary>
    /// Only FIGHT_1 is handled; any other step does nothing.
    /// </summary>
    public override void UpdateFight(BossDef.STEPFIGHT stepFight)
    {
        switch (stepFight)
        {
            case BossDef.STEPFIGHT.FIGHT_1:
                //Update Fighting Step 1
                UpdateFightingStep1();
                break;
        }
    }

    private void InitFightingStep1()
    {
        FollowState = FOLLOW_NO_TARGET;

        // Staggered start from the fight's first frame: cannon 1 fires at once, the bomb at 4 s
        // and cannon 2 at 9 s. Each then runs 4 s on and 9 s off, so cannon 1 is on 0 to 4, the
        // bomb 4 to 8 and cannon 2 9 to 13, repeating every 13 s.
        WeaponTimeChecking[WEAPON_CHECK_INDEX_BOMB] = Time.time + 4f;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON] = Time.time;
        WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_2] = Time.time + 9f;

        WeaponStatus[WEAPON_CHECK_INDEX_BOMB] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_CANON] = WEAPON_STATUS_IDLE;
        WeaponStatus[WEAPON_CHECK_INDEX_CANON_2] = WEAPON_STATUS_IDLE;

        // Resets each gun node's first child to its rest rotation before firing starts.
        nodeBoss[BOSS_NODE_INDEX_BOMB].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_CANON_LEFT].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_CANON_RIGHT].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_CANON_2_LEFT].GetChild(0).localRotation = Quaternion.identity;
        nodeBoss[BOSS_NODE_INDEX_CANON_2_RIGHT].GetChild(0).localRotation = Quaternion.identity;
    }


    private void UpdateFightingStep1()
    {
        UpdateCanon1();

        UpdateCanon2();

        UpdateBomb();
    }

    private void UpdateCanon1()
    {
        // Two-phase toggle: when the deadline passes, an idle group is switched on for 4 s, and a
        // firing group is switched off for 9 s.
        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON])
        {
            if (WeaponStatus[WEAPON_CHECK_INDEX_CANON] == WEAPON_STATUS_IDLE)
            {
                WeaponStatus[WEAPON_CHECK_INDEX_CANON] = WEAPON_STATUS_FIGHTING;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_LEFT, true, false, false, true);
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_RIGHT, true, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON] = Time.time + 4f;
            }
            else if (WeaponStatus[WEAPON_CHECK_INDEX_CANON] == WEAPON_STATUS_FIGHTING)
            {
                WeaponStatus[WEAPON_CHECK_INDEX_CANON] = WEAPON_STATUS_IDLE;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_LEFT, false, false, false, true);
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_RIGHT, false, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON] = Time.time + 9f;
            }
        }
    }

    /// <summary>
    /// Same on/off cycle as cannon 1, applied to the second cannon pair.
    /// </summary>
    private void UpdateCanon2()
    {
        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_2])
        {
            if (WeaponStatus[WEAPON_CHECK_INDEX_CANON_2] == WEAPON_STATUS_IDLE)
            {
                WeaponStatus[WEAPON_CHECK_INDEX_CANON_2] = WEAPON_STATUS_FIGHTING;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_2_LEFT, true, false, false, true);
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_2_RIGHT, true, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_2] = Time.time + 4f;
            }
            else if (WeaponStatus[WEAPON_CHECK_INDEX_CANON_2] == WEAPON_STATUS_FIGHTING)
            {
                WeaponStatus[WEAPON_CHECK_INDEX_CANON_2] = WEAPON_STATUS_IDLE;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_2_LEFT, false, false, false, true);
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_2_RIGHT, false, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_CANON_2] = Time.time + 9f;
            }
        }
    }

    /// <summary>
    /// Same on/off cycle, applied to the single bomb node.
    /// </summary>
    private void UpdateBomb()
    {
        if (Time.time > WeaponTimeChecking[WEAPON_CHECK_INDEX_BOMB])
        {
            if (WeaponStatus[WEAPON_CHECK_INDEX_BOMB] == WEAPON_STATUS_IDLE)
            {
                WeaponStatus[WEAPON_CHECK_INDEX_BOMB] = WEAPON_STATUS_FIGHTING;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_BOMB, true, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_BOMB] = Time.time + 4f;
            }
            else if (WeaponStatus[WEAPON_CHECK_INDEX_BOMB] == WEAPON_STATUS_FIGHTING)
            {
                WeaponStatus[WEAPON_CHECK_INDEX_BOMB] = WEAPON_STATUS_IDLE;
                ActiveNodeGunByIndex(BOSS_NODE_INDEX_BOMB, false, false, false, true);
                WeaponTimeChecking[WEAPON_CHECK_INDEX_BOMB] = Time.time + 9f;
            }
        }
    }

    /// <summary>
    /// Intro and fight movement need isActiveMove, but death movement runs without it.
    /// </summary>
    public override void UpdateMove()
    {
        if (isActiveMove)
        {
            if (bossState == BossDef.STATE.APPEAR)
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

    private void BossDeathInit()
    {
        // Sets the camera rig's speed to 0, with 2.5 as the second argument, so the camera stops
        // following forward while the wreck drifts on.
        Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(0f, 2.5f);

        bossdeathrotation.enabled = true;

        deathbehaviorstate = 1;

        SetActiveMove(true);

        // Switches every gun node off, so no weapon keeps firing during the death fall.
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_LEFT, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_RIGHT, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_2_LEFT, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_CANON_2_RIGHT, false, false, false, true);
        ActiveNodeGunByIndex(BOSS_NODE_INDEX_BOMB, false, false, false, true);
    }

    private void UpdateDeathMove()
    {
        // Ends death motion for good once the speed is used up. With the default 25 and a loss of
        // 2.5 per second, that takes 10 s, covering about 125 units forward and dropping 25 units.
        if (FightingSpeed <= 0f)
        {
            return;
        }

        // Runs BossDeathInit only on the first death frame.
        if (!lastupdatebossdeath)
        {
            BossDeathInit();

            lastupdatebossdeath = true;
        }

        Vector3 newpos = transform.position;

        newpos.z +=  Time.deltaTime * FightingSpeed;

        newpos.y -=  Time.deltaTime * 2.5f;

        transform.position = newpos;

        FightingSpeed -=  Time.deltaTime * 2.5f;


        // Reaching y 1 during state 1 stops the spin, hides the engine effect and the body, and
        // moves to state 2 so this runs once.
        if (transform.position.y < 1f && deathbehaviorstate == 1)
        {
            bossdeathrotation.enabled = false;
            deathbehaviorstate = 2;

            bossEffect[BOSS_EFFECT_ENGINE].SetActive(false);

            bossAnim[BOSS_ANIM_INDEX_BODY].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// First rolls toward the turn target, then optionally adjusts yaw while keeping the current
    /// roll.
    /// </summary>
    private void UpdateRotationFighting()
    {
        Quaternion followrotation = Quaternion.identity;

        switch (TurnDirection)
        {
            case TURN_DIRECTION_LEFT:
                followrotation = Quaternion.Euler(0, 0, -5);
                break;
            case TURN_DIRECTION_RIGHT:
                followrotation = Quaternion.Euler(0, 0, 5);
                break;
            case TURN_DIRECTION_NONE:
                followrotation = Quaternion.Euler(0, 0, 0);
                break;
        }

        // RotateTowards caps the change at 5 degrees per second, so a full swing from -5 to +5
        // takes about 2 s.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, followrotation, Time.deltaTime * 5f);

        switch (FollowState)
        {
            case FOLLOW_TARGET:

                // Projects the player's position to a point at the boss's own height, so the look
                // direction stays level.
                Vector3 targetpoint = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(GameInstance.mainPlayer.transform.position,  transform.position.y);
            

                Quaternion targetrotation = Quaternion.LookRotation(targetpoint - transform.position);  
          
                // Keeps only the yaw toward the player and the existing roll, so tracking does not
                // undo the turning roll.
                followrotation = Quaternion.Euler(0,targetrotation.eulerAngles.y, transform.rotation.eulerAngles.z);
            
                transform.rotation = Quaternion.RotateTowards(transform.rotation, followrotation, Time.deltaTime * 20f);

                break;
            case FOLLOW_IDENTITY:

                // Faces yaw 180 while keeping the current roll.
                followrotation = Quaternion.Euler(0, 180, transform.rotation.eulerAngles.z);

                transform.rotation = Quaternion.RotateTowards(transform.rotation, followrotation, Time.deltaTime * 20f);

                break;
        }
    }

    private void UpdateAttackMove()
    {
        Vector3 bossattackpos = transform.position;

        bossattackpos.z += Time.deltaTime * FightingSpeed;

        UpdateRotationFighting();

        // The roll angle drives sideways drift. eulerAngles.z is reported in 0..360, so a -5 roll
        // reads 355; values above 6 are shifted down by 360, so 355 becomes -5, and x then changes
        // by -5 units per second.
        float bossz = transform.rotation.eulerAngles.z;

        if (bossz > 6)
        {
            bossz -= 360f;
        }

        bossattackpos.x += Time.deltaTime * bossz;

        transform.position = bossattackpos;

        //Check for Max X

        if (bossattackpos.x < -5f)
        {
            SetTurning(TURN_DIRECTION_RIGHT);
        }

        if (bossattackpos.x > 5f)
        {
            SetTurning(TURN_DIRECTION_LEFT);
        }

        //Check for Action

        if (Time.time > NextActionTime)
        {
            if (GameCore.Instance.RandomRange(0, 100) > 50)
            {
                SetTurning(TURN_DIRECTION_LEFT);
            }
            else
            {
                SetTurning(TURN_DIRECTION_RIGHT);
            }

            NextActionTime = Time.time + GameCore.Instance.RandomRange(2f, 5f);
        }
    }



    /// <summary>
    /// Sets the turn direction that UpdateRotationFighting will roll toward.
    /// </summary>
    public void SetTurning(int direction)
    {
        TurnDirection = direction;
    }

    private void UpdateAppearMoving()
    {
        //Intro State 1
        //Focus on UP
        if (IntroState == 1)
        {
            Vector3 newpos = transform.position;

            // Climbs 2 units per second; the engine effect lights up above y 8.
            newpos.y += Time.deltaTime * 2f;

            transform.position = newpos;

            if (transform.position.y > 8f)
            {
                bossEffect[BOSS_EFFECT_ENGINE].SetActive(true);
            }

            // At FightingPosY, the boss holds for 1 s and fires the SpeedUp animation trigger.
            if (transform.position.y >= FightingPosY)
            {
                IntroState = 2;

                NextActionTime = Time.time + 1f;

                bossAnim[BOSS_ANIM_INDEX_BODY].SetTrigger("SpeedUp");
            }
        }

        //Stop for 1s
        if (IntroState == 2 && Time.time > NextActionTime)
        {
            IntroState = 3;

            // Acceleration starts from rest.
            IntroSpeed = 0;
        }

        //SpeedUp;
        if (IntroState == 3)
        {
            // Moves at the speed from before this frame's increase. At 25 per second of
            // acceleration and the default FightingSpeed of 25, the ramp lasts about 1 s, then
            // step 4 begins.
            transform.position += transform.forward * Time.deltaTime * IntroSpeed;
            if (IntroSpeed < FightingSpeed)
            {
                IntroSpeed += Time.deltaTime * 25f;
                if (IntroSpeed >= FightingSpeed)
                {
                    IntroState = 4;

                    NextActionTime = Time.time + 1f;
                }
            }
        }

        //Moving 
        if (IntroState == 4)
        {
            transform.position += transform.forward * Time.deltaTime * FightingSpeed;

            if (Time.time > NextActionTime)
            {
                IntroState = 5;
                // After 1 s of cruising, the camera is set 5 faster than the boss so that it
                // catches up.
                Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(FightingSpeed + 5f, 5f);
            }
        }

        if (IntroState == 5)
        {
            transform.position += transform.forward * Time.deltaTime * FightingSpeed;

            float campos = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetTopCameraByY(FightingPosY);

            // Once the boss is more than 10 units behind the camera's top edge at FightingPosY,
            // the camera speed is matched to the boss and the fight begins 0.75 s later.
            if (transform.position.z < campos - 10f)
            {
                Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(FightingSpeed, 1.25f);
                IntroState = 6;

                NextActionTime = Time.time + 0.75f;
            }
        }

        if (IntroState == 6)
        {
            transform.position += transform.forward * Time.deltaTime * FightingSpeed;

            if (Time.time > NextActionTime)
            {
                // Enters the fight: the state and step are set, the weapon timers are seeded from
                // the current time, the collider is enabled, and the player's cutscene is ended.
                SetBossState(BossDef.STATE.FIGHT);

                SetBossStepFight(BossDef.STEPFIGHT.FIGHT_1);

                InitFightingStep1();

                collider.enabled = true;

                GameInstance.playerscript.FinishCutScreenAction();
            }
        }
    }

    public override void OnGUI()
    {
        // The health bar is drawn only while the boss is fighting and alive, and the game is not
        // paused.
        if (bossState != BossDef.STATE.FIGHT) return;
        if (isWaitForDeath) return;
        if (IGMMng.Instance.IsPauseGame()) return;
        if (!isDeath)
        {
            Vector3 WorldToScreen = Camera.main.WorldToScreenPoint(new Vector3(transform.position.x, transform.position.y, transform.position.z));

            // Screen coordinates count y from the bottom, while GUI coordinates count from the
            // top, so the y value is flipped.
            WorldToScreen.y = Screen.height - WorldToScreen.y;

            if (crtHP > 0)
            {
                // The bar fill is a percentage, for example 30 of 120 HP gives 25. At zero or
                // below, the else branch draws an empty bar.
                HPBar.DrawHpBar(WorldToScreen.x, WorldToScreen.y, 60, 4, (crtHP*100)/baseHP, Color.green);
            }else{
                HPBar.DrawHpBar(WorldToScreen.x, WorldToScreen.y, 60, 4, 0, Color.green);
            }
        }
    }

    public override void UpdateDeathBehavior()
    {

    }
}
