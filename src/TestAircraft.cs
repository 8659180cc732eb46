/*
 * Drives one enemy aircraft each frame. It wakes either at a set time or when the camera gets
 * close. It then flies a two-point line or a spline path that is pushed forward along z with the
 * camera. At the end it either keeps pace with the camera or flies straight until it is pooled or
 * destroyed. Path data phases retune acceleration, speed limits and weapon settings as path
 * progress t2 grows, and an optional chaser turns it toward the player once t2 passes a threshold.
 * On wake-up, a leader with formation data pops copies from the enemy pool, fills them through
 * CopyFrom and registers all of them in one AircraftGroupManager group.
 */
using UnityEngine;

public class TestAircraft : Enemy {
    public bool UseBottomToTop;
    public bool FollowCameraWhenEndPath;
    public bool RotateToPlayer;
    public bool OnCamera;
    bool isActiveByTime;
    float timeToActive;
    TestAircraftGroup aircraft_group;
    [HideInInspector]
    public int groupid = -1;
    /// <summary>
    /// Rotation that Spline.MoveOnPath writes back by ref each frame; Move then applies it to the
    /// transform.
    /// </summary>
    Quaternion rotation_temp2;
    /// <summary>
    /// Progress along the path. On a two-point path it is the distance from the first point over
    /// the segment length; on longer paths it is the spline parameter written by Spline.MoveOnPath.
    /// Phase tables and the chaser compare their times against it.
    /// </summary>
    float t2;
    bool shooting;
    /// <summary>
    /// Camera rig speed read in Init. UpdatePath and MoveFollowCamera add it to z each frame so the
    /// aircraft keeps pace with the camera. It is set to 0 when a mini boss freezes the camera.
    /// </summary>
    float cameraspeed;
    /// <summary>
    /// Path stored by SetRelativePath and rebuilt into vMovePaths by
    /// AircraftSpawnManager.CorrectPathFollowCamera at wake-up.
    /// </summary>
    Vector3[] RelativePath;
    bool isUsedSimpleMoveAtbegin;
    /// <summary>
    /// While this is set, Move only flies straight along the current facing until Time.time passes
    /// timemoveforward, after which the aircraft leaves play.
    /// </summary>
    bool ismoveforward;
    float timemoveforward;
    [HideInInspector]
    public AircraftAIData AIData;
    /// <summary>
    /// Set when the chaser triggers. While it is set, UpdateRotation turns toward the player and
    /// MoveForward waits for the nose to line up before switching to chaserspeed.
    /// </summary>
    bool reachtoplayer;
    float chaserspeed;
    public bool HelicopterMove;

    public static int NumberOfAircraft = 0;

    /// <summary>
    /// Euler rates in degrees per second for Tilt. The evader banks around z for sideways moves and
    /// around x for moves along z.
    /// </summary>
    readonly Vector3 VelocityLeft = new Vector3(0f, 0f, -180f);
    readonly Vector3 VelocityRight = new Vector3(0f, 0f, 180f);
    readonly Vector3 VelocityUp = new Vector3(-180f, 0f, 0f);
    readonly Vector3 VelocityDown = new Vector3(180f, 0f, 0f);
    /// <summary>
    /// Target point for the evader. Vector3.zero means no target has been chosen yet, so
    /// UpdateAIEvader picks one.
    /// </summary>
    Vector3 EvaderPos = Vector3.zero;

    /// <summary>
    /// Falls back to a speed of 5 when no speed was set.
    /// </summary>
    public override void UsedMyConst ()
    {
        if (fSpeed == 0f)
            fSpeed = 5f;
    }

    /// <summary>
    /// Takes its own copy of the points, so the caller can change its array afterwards without
    /// affecting this aircraft.
    /// </summary>
    public void SetRelativePath(Vector3[] path, bool isSpecialMove = false)
    {
        RelativePath = new Vector3[path.Length];
        System.Array.Copy(path, RelativePath, path.Length);
    }

    /// <summary>
    /// Copies the settings a formation or group follower takes from its leader. Health starts full
    /// from the leader's base value. The path points go into a new array, so the offset
    /// AddMovePathOffset later adds to a follower leaves the leader's path alone.
    /// </summary>
    public void CopyFrom(TestAircraft orginal)
    {
        fSpeed = orginal.fSpeed;
        baseHp = orginal.baseHp;
        crtHp = orginal.baseHp;
        enemyEXP = orginal.enemyEXP;
        numStar = orginal.numStar;
        isShakeScreen = orginal.isShakeScreen;
        ExplosionId = orginal.ExplosionId;
        ProtectedTime = orginal.ProtectedTime;
        UseBottomToTop = orginal.UseBottomToTop;
        OnCamera = orginal.OnCamera;
        distanceWakeup = orginal.distanceWakeup;
        FollowCameraWhenEndPath = orginal.FollowCameraWhenEndPath;
        RotateToPlayer = orginal.RotateToPlayer;
        isHaveGiftBox = orginal.isHaveGiftBox;
        isUsedSimpleMoveAtbegin = orginal.isUsedSimpleMoveAtbegin;
        // When the leader has no path, the follower keeps whatever vMovePaths it already had.
        if (orginal.vMovePaths != null)
        {
            vMovePaths = new Vector3[orginal.vMovePaths.Length];
            System.Array.Copy(orginal.vMovePaths, vMovePaths, orginal.vMovePaths.Length);
        }

        vPathData = new PathData();
        vPathData.Set(orginal.vPathData);

        AIData = new AircraftAIData();
        AIData.Set(orginal.AIData);
        customMaterialName = orginal.customMaterialName;
        weapon.totalBulletPerDt = orginal.weapon.totalBulletPerDt;
        weapon.bulletByBulletDt = orginal.weapon.bulletByBulletDt;
        weapon.spawnBySpawnDt = orginal.weapon.spawnBySpawnDt;
        weapon.bulletSpeed = orginal.weapon.bulletSpeed;
        weapon.bulletDamage = orginal.weapon.bulletDamage;
        weapon.barreldelay = orginal.weapon.barreldelay;

        rocket.Acceleration = orginal.rocket.Acceleration;
        rocket.Accuration = orginal.rocket.Accuration;
        rocket.TargetTime = orginal.rocket.TargetTime;

        // Applies the copied material name to the follower.
        SetCustomMaterial();
        isUpdatedInfo = true;
    }

    /// <summary>
    /// Resets per-flight state and reads the camera speed from the CamAttMove on the main camera's
    /// parent, so Camera.main must have such a parent. InitFormation calls it again on every
    /// follower after CopyFrom.
    /// </summary>
    public override void Init()
    {
        base.Init();
        shooting = false;

        // The spline rotation starts from the current facing, and t2 starts at the path start.
        rotation_temp2 = transform.rotation;
        t2 = 0f;
        ismoveforward = false;
        reachtoplayer = false;

        aircraft_group = GetComponent<TestAircraftGroup>();

        CamAttMove cammove = Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>();
        cameraspeed = (float)cammove.moveSpeed;
        fCameraSpeed = (float)cammove.moveSpeed; //for effect floating text
    }

    /// <summary>
    /// Per-frame order is: wake check, camera drift for time-activated aircraft, then shooting,
    /// movement, rotation, health, parent check, death, path data phases and AI. Everything after
    /// the drift runs only when the aircraft is active and is not waiting as a group spawner.
    /// </summary>
    public override void Update()
    {
        CheckActive();

        bool updatedpath = false;

        // Time-activated aircraft drift with the camera even before they wake, so they keep their
        // place on screen. The flag stops a second shift later in the same frame.
        if (OnCamera && isActiveByTime)
        {
            UpdatePath();
            updatedpath = true;
        }
        

        if (aircraft_group == null)
            aircraft_group = GetComponent<TestAircraftGroup>();

        // A leader still waiting for TestAircraftGroup to spawn its group, or an aircraft not yet
        // active, does nothing else. If it had been shooting, its fire is stopped once.
        if (aircraft_group.UseGroup || !isEnemyActive)
        {
            if (shooting)
            {
                StopShoot();
                shooting = false;
                
                return;
            }
            return;
        }

        if (canShoot)
        {
            shooting = true;
            FindAndShoot();
        }

        Move();
        UpdateRotation();

        if (OnCamera && !updatedpath)
        {
            UpdatePath();
        }

        HeathUpdate();

        UpdateDestroyWhenParentDeath();

        DeathListener();

        // Phase tables are only applied when the path data is marked trusted.
        if (vPathData.isTrust)
        {
            UpdateAcceleration();
            UpdateSpeed();
            UpdateWeapon();
            if (vPathData._Weapon != null && vPathData._Weapon._ShootType == AircraftWeaponInfo.ShootType.Phases)
                UpdateWeaponRotationPhases();
        }

        //update AI
        if (AIData != null)
        {
            UpdateAI();
        }
    }

    /// <summary>
    /// Formation followers linked to a leader explode as soon as the leader's Enemy reports death.
    /// </summary>
    void UpdateDestroyWhenParentDeath()
    {
        if (ishaveparent && parent != null)
        {
            Enemy enemy = parent.GetComponent<Enemy>();
            if (enemy.getEnemyIsDeath() == true)
            {
                ExplosionImmediately ();
            }
        }
    }

    /// <summary>
    /// The chaser fires on the first frame t2 exceeds Chaser.T, e.g. the first frame above 0.6 for
    /// T = 0.6. It stores the chase speed and switches to straight flight for up to 5 seconds,
    /// during which the aircraft turns toward the player.
    /// </summary>
    void UpdateAI()
    {
        if (AIData.Chaser != null && reachtoplayer == false && AIData.Chaser.IsUse == true)
        {
            if (t2 > AIData.Chaser.T)
            {
                reachtoplayer = true;
                chaserspeed = AIData.Chaser.Speed;
                timemoveforward = Time.time + 5f;
                ismoveforward = true;
            }
        }
    }

    /// <summary>
    /// Moves the path points, and usually the aircraft, along z by the camera's travel this frame.
    /// On a two-point path the body is pushed only while it waits to wake by time; once active,
    /// Move steers toward the shifted end point instead. Example: cameraspeed 4 with 0.02 s frames
    /// moves each point 0.08 forward.
    /// </summary>
    void UpdatePath()
    {
        Vector3 v = transform.position;
        if (vMovePaths == null || vMovePaths.Length != 2)
            v.z += Time.deltaTime * cameraspeed;
        else
            if (isActiveByTime == true && isEnemyActive == false)
            v.z += Time.deltaTime * cameraspeed;
        transform.position = v;

        for (int i = 0; vMovePaths != null && i < vMovePaths.Length; i++)
        {
            vMovePaths[i].z += Time.deltaTime * cameraspeed;
        }
    }

    /// <summary>
    /// Integrates the phase acceleration and keeps the speed within the path's range. For example,
    /// speed 6 with acceleration 10 over 0.1 s gives 7, which is cut down to MaxSpeed if MaxSpeed
    /// is lower.
    /// </summary>
    void UpdateSpeed()
    {
        fSpeed += fAcceleration * Time.deltaTime;

        if (fSpeed > vPathData.MaxSpeed)
            fSpeed = vPathData.MaxSpeed;

        if (fSpeed < vPathData.MinSpeed)
            fSpeed = vPathData.MinSpeed;
    }

    /// <summary>
    /// Takes the acceleration of the first phase, in array order, whose PhaseTime is still above
    /// t2. For example, with phases at 0.3 and 0.7, a t2 of 0.5 uses the second. Once t2 passes
    /// every phase, the last acceleration set stays in use.
    /// </summary>
    void UpdateAcceleration()
    {
        for (int i = 0; i < vPathData.Phases.Length; i++)
        {
            if (t2 < vPathData.Phases[i].PhaseTime)
            {
                fAcceleration = vPathData.Phases[i].Acceleration;
               
                break;
            }
        }
    }

    /// <summary>
    /// Plays the barrel rotation tween phase by phase. Each time the previous phase's Duration runs
    /// out, the next From_Y and To_Y are loaded into rotationscript and the tween restarts. A null
    /// phase is skipped on the next frame, and without Loop the rotation stops after the last
    /// phase.
    /// </summary>
    void UpdateWeaponRotationPhases()
    {
        if (weapon.barrelLauncher == null)
            return;

        if (rotationscript == null)
            return;

        if (vPathData._Weapon.RotationPhases == null)
            return;

        if (vPathData._Weapon.RotationPhases.Phases == null)
            return;


        // Barrel rotation waits until the path progress reaches SkipRotateTime.
        if (t2 < vPathData._Weapon.RotationPhases.SkipRotateTime)
            return;


        if (currentphase >= vPathData._Weapon.RotationPhases.Phases.Length)
            return;

        if (Time.time > lasttimecallrotation)
        {
            if (vPathData._Weapon.RotationPhases.Phases[currentphase] != null)
            {
                lasttimecallrotation = Time.time + vPathData._Weapon.RotationPhases.Phases[currentphase].Duration;
                rotationscript.from.Set(0f, vPathData._Weapon.RotationPhases.Phases[currentphase].From_Y, 0f);
                rotationscript.to.Set(0f, vPathData._Weapon.RotationPhases.Phases[currentphase].To_Y, 0f);
                rotationscript.duration = vPathData._Weapon.RotationPhases.Phases[currentphase].Duration;

                rotationscript.ResetToBeginning();
                rotationscript.Play(true);
            }

            currentphase++;

            if (currentphase >= vPathData._Weapon.RotationPhases.Phases.Length)
            {
                if (vPathData._Weapon.RotationPhases.Loop)
                    currentphase = 0;
            }
        }
    }

    override public void FindAndShoot()
    {
        // Nothing fires until weapon.waitingtime has passed since activation.
        if (Time.time < TimeActive + weapon.waitingtime)
            return;

        if (weapon.barrelLauncher != null)
        {
            Vector3 target = Vector3.zero;
            if (GameInstance.mainPlayer != null)
            {
                target = GameInstance.mainPlayer.transform.position;
            }
            // The aim point is dropped to the launcher's own height so the launcher only turns
            // sideways. Without a player, it aims at the world origin at that height.
            target.y = weapon.barrelLauncher.transform.position.y;

            Quaternion wantedRotation = Quaternion.LookRotation(target - weapon.barrelLauncher.transform.position);
            // Quaternion.Slerp clamps its factor to 1, so whenever a frame takes longer than 1/180
            // s the launcher snaps straight to the aim.
            weapon.barrelLauncher.transform.rotation = Quaternion.Slerp(weapon.barrelLauncher.transform.rotation, wantedRotation, Time.deltaTime * 180f);
        }

        // On the first shot after a barrel reset, each barrel's start time is staggered by
        // barreldelay. For example, a delay of 0.2 lets three barrels start at 0, 0.2 and 0.4
        // seconds from now.
        if (requestInitBarrels == true && weapon.totalBulletPerDt > 0)
        {
            for (int i = 0; i < weapon.allBarrels.Length; i++)
            {
                weapon.allBarrels[i].timeShoot = Time.time + i * weapon.barreldelay;
            }
            requestInitBarrels = false;
        }

        for (int i = 0; i < weapon.allBarrels.Length; i++)
        {
            // Marking the barrel active right after starting its SpawnBullet coroutine stops the
            // next frame from starting it again.
            if (weapon.allBarrels[i].isBarrelActive == false && weapon.totalBulletPerDt > 0 && weapon.allBarrels[i].timeShoot < Time.time)
            {
                StartCoroutine("SpawnBullet", weapon.allBarrels[i]);
                weapon.allBarrels[i].isBarrelActive = true;
            }
        }

        SubWeaponFindAndShoot();
    }

    /// <summary>
    /// Loads bullet settings from the first weapon phase whose PhaseTime is above t2. A phase
    /// without WeaponInfo still ends the search. This method can turn shooting on but never turns
    /// it off.
    /// </summary>
    void UpdateWeapon()
    {
        if (vAircraftWeaponInfo != null && vAircraftWeaponInfo.Phases != null)
        {
            for (int i = 0; i < vAircraftWeaponInfo.Phases.Length; i++)
            {
                if (vAircraftWeaponInfo.Phases[i] != null)
                {
                    if (t2 < vAircraftWeaponInfo.Phases[i].PhaseTime)
                    {
                        if (vAircraftWeaponInfo.Phases[i].WeaponInfo != null)
                        {
                            weapon.bulletByBulletDt = vAircraftWeaponInfo.Phases[i].WeaponInfo.BulletByBullet;
                            weapon.bulletSpeed = vAircraftWeaponInfo.Phases[i].WeaponInfo.BulletSpeed;
                            weapon.spawnBySpawnDt = vAircraftWeaponInfo.Phases[i].WeaponInfo.SpawnBySpawn;
                            weapon.totalBulletPerDt = vAircraftWeaponInfo.Phases[i].WeaponInfo.NumberBulletPerDT;

                            if (weapon.totalBulletPerDt > 0)
                                canShoot = true;
                        }
                        break;
                    }
                }

            }
        }
    }

    /// <summary>
    /// For example, being 3 units from the first point of a 12-unit segment gives t2 = 0.25. If the
    /// aircraft overshoots the end point, t2 goes above 1.
    /// </summary>
    void UpdateT2()
    {
        float distanceFromToT2 = Vector3.Distance(vMovePaths[0], transform.position);
        float distanceToT2 = Vector3.Distance(vMovePaths[0], vMovePaths[1]);
        t2 = distanceFromToT2 / distanceToT2;
    }

    /// <summary>
    /// Slerp clamps its factor, so at frame times above 1/180 s the aircraft faces the player at
    /// once.
    /// </summary>
    void UpdateRotation()
    {
        if (reachtoplayer == true)
        {
            Quaternion wantedRotation = Quaternion.LookRotation(GameInstance.mainPlayer.transform.position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * 180f);
        }
    }


    /// <summary>
    /// Picks one movement per frame: straight flight once ismoveforward is set, a straight line to
    /// the end point on a two-point path, the spline on longer paths, or flight along the facing
    /// when there is no path.
    /// </summary>
    public override void Move()
    {
        if (ismoveforward == true)
        {
            MoveForward();
            return;
        }

        if (vMovePaths != null)
        {
            if (vMovePaths.Length == 2)
            {
                transform.LookAt(vMovePaths[1]);
                transform.position += transform.forward * fSpeed * Time.deltaTime;

                float dis = Vector3.Distance(gameObject.transform.position, vMovePaths[1]);
                // Within 2 units of the end point, the aircraft switches to one more second of
                // straight flight and then leaves play.
                if (dis < 2f)
                {
                    ismoveforward = true;
                    timemoveforward = Time.time + 1.0f;
                }

                UpdateT2();
            }
            else
            {
                // Spline.MoveOnPath advances t2 by ref, and a t2 of exactly 1 marks the end of the
                // path.
                if (t2 != 1)
                {
                    Vector3 pos = Spline.MoveOnPath(vMovePaths, transform.position, ref t2, ref rotation_temp2, fSpeed, 500f, EasingType.None, true, true);
                    transform.position = pos;

                    // Helicopter mode keeps only the path's yaw and takes z from rotation_temp, so
                    // the body does not pitch along the curve.
                    if (HelicopterMove == true)
                        transform.rotation = Quaternion.Euler(0, rotation_temp2.eulerAngles.y, rotation_temp.eulerAngles.z);
                    else
                    transform.rotation = rotation_temp2;
                }

                // At the end of the path, the aircraft either stays with the camera, or flies
                // straight for one second and then leaves play.
                if (t2 == 1)
                {
                    if (FollowCameraWhenEndPath)
                    {
                        //freeze Camera when mini boss go out of path
                        if (isMiniBoss == true && getEnemyIsDeath() == false)
                        {
                            GameInstance.cameraMoveProjectile.GetComponent<CamAttMove>().SetSpeed(0, 5f);
                            // Zeroing cameraspeed stops the aircraft drifting forward while the
                            // camera is held.
                            cameraspeed = 0f;
                        }
                        MoveFollowCamera();
                    }
                    else
                    {
                        ismoveforward = true;
                        timemoveforward = Time.time + 1.0f;
                    }
                }
            }
        }
        else
        {
            transform.position += transform.forward * fSpeed * Time.deltaTime;
        }
    }

    /// <summary>
    /// While lining up with the chase target, the aircraft keeps its current speed. Once the angle
    /// to the player is under 1 degree, it takes the chaser speed and sets Chaser.T to 1, so
    /// UpdateAI cannot trigger again while t2 stays at or below 1.
    /// </summary>
    void MoveForward()
    {
        if (reachtoplayer == true)
        {
            Vector3 vec1 = GameInstance.mainPlayer.transform.position - transform.position;
            Vector3 vec2 = transform.forward;
            float degree = Vector3.Angle(vec1, vec2);
            if (System.Math.Abs(degree) < 1)
            {
                fSpeed = chaserspeed;
                reachtoplayer = false;
                AIData.Chaser.T = 1f;
            }
            transform.position += transform.forward * fSpeed * Time.deltaTime;
        }
        else
        {
            transform.position += transform.forward * fSpeed * Time.deltaTime;
        }

        // When the straight-flight time ends, the aircraft leaves its group and the active list.
        // Pooled aircraft are hidden and switched off for reuse; all others are destroyed.
        if (Time.time > timemoveforward)
        {
            ismoveforward = false;
            if (groupid != -1)
                AircraftGroupManager.RemoveAircraft(this, groupid);

            if (isStoreInPool == true)
            {
                StopParticle();
                EnableComponent(false);
                ActivedEnemy.RemoveToList(this.gameObject);
                gameObject.SetActive(false);
                return;
            }
            else
            {
                ActivedEnemy.RemoveToList(this.gameObject);
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Turns the rigidbody by the given rate for this frame only. For example, 180 degrees per
    /// second over 0.02 s is a 3.6 degree turn.
    /// </summary>
    private void Tilt(Vector3 speed)
    {
        var rot = Quaternion.Euler(speed * Time.deltaTime);
        rigidbody.MoveRotation(rigidbody.rotation * rot);
    }

    /// <summary>
    /// Picks a new evader target: x between -8 and 8, the current height, and z inside a band of
    /// the visible screen. The band is given as fractions of the screen height measured from the
    /// top, chosen by map difficulty.
    /// </summary>
    private void RandomEvaderPos()
    {
        EvaderPos.x = GameCore.Instance.RandomRange(-8, 8);
        EvaderPos.y = transform.position.y;

        float beginPercent = 0f;
        float endPercent = 0f;
        switch (GameLoop.instance.getMapDifficulty())
        {
            case 0:
                beginPercent = AIData.Evader._Easy.Begin;
                endPercent = AIData.Evader._Easy.End;
                break;
            case 1:
                beginPercent = AIData.Evader._Normal.Begin;
                endPercent = AIData.Evader._Normal.End;
                break;
            case 2:
                beginPercent = AIData.Evader._Hard.Begin;
                endPercent = AIData.Evader._Hard.End;
                break;
            case 3:
                beginPercent = AIData.Evader._Nightmare.Begin;
                endPercent = AIData.Evader._Nightmare.End;
                break;
        }
        // An End of 0 counts as the full height. An unknown difficulty leaves both fractions at 0,
        // so the band covers the whole screen.
        if (endPercent == 0)
            endPercent = 1;
        float top, bottom;

        float cameraTop = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetTopCameraByY(EvaderPos.y);
        float cameraBottom = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetBottomCameraByY(EvaderPos.y);
        float cameraHeight = cameraTop - cameraBottom;
        // Example: a top at z 30 and a bottom at z 10 with Begin 0.2 and End 0.5 give a z between
        // 26 and 20.
        top = cameraTop - beginPercent * cameraHeight;
        bottom = cameraTop - endPercent * cameraHeight;
        EvaderPos.z = GameCore.Instance.RandomRange(top, bottom);
    }

    /// <summary>
    /// Moves toward the evader target at Evader.Speed. A new target is picked on first use and
    /// whenever the aircraft gets within 0.25 units of the old one.
    /// </summary>
    private void UpdateAIEvader()
    {
        if (EvaderPos == Vector3.zero)
        {
            RandomEvaderPos();
        }
        if (Vector3.Distance(EvaderPos, transform.position) < 0.25f)
        {
            RandomEvaderPos();
        }

        Vector3 pos_state1 = transform.position;
        transform.position = Vector3.MoveTowards(transform.position, EvaderPos, Time.deltaTime * AIData.Evader.Speed);

        // The aircraft banks toward its move direction. Tilt is added only while the rotation
        // quaternion's z or x part is under 0.2, which limits how far it leans.
        if (System.Math.Abs(rigidbody.rotation.z) < 0.2f)
            if (pos_state1.x > transform.position.x)
                Tilt(VelocityRight);
            else
                Tilt(VelocityLeft);
        if (System.Math.Abs(rigidbody.rotation.x) < 0.2f)
            if (pos_state1.z > transform.position.z)
                Tilt(VelocityDown);
            else
                Tilt(VelocityUp);
    }

    /// <summary>
    /// Keeps the aircraft with the camera after its path ends. With RotateToPlayer set, it turns at
    /// up to 90 degrees per second toward the point CamMoveBehavior gives for the player at the
    /// aircraft's height. It also runs the evader when that is enabled.
    /// </summary>
    void MoveFollowCamera()
    {
        if (RotateToPlayer && GameInstance.mainPlayer != null)
        {
            Vector3 target = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(GameInstance.mainPlayer.transform.position, gameObject.transform.position.y);
            Quaternion wantedRotation = Quaternion.LookRotation(target - gameObject.transform.position);
            gameObject.transform.rotation = Quaternion.RotateTowards(gameObject.transform.rotation, wantedRotation, Time.deltaTime * 90f);
        }

        if (AIData != null && AIData.Evader != null && AIData.Evader.IsUse == true)
        {
            UpdateAIEvader();
        }

        Vector3 v = gameObject.transform.position;
        v.z += cameraspeed * Time.deltaTime;
        gameObject.transform.position = v;
    }

    /// <summary>
    /// Switches wake-up from camera distance to a fixed time. timeactive is an absolute Time.time
    /// value; TestAircraftGroup passes the current time plus a delay.
    /// </summary>
    public void SetActiveByTime(float timeactive)
    {
        isActiveByTime = true;
        timeToActive = timeactive;
    }

    public override void CheckActive()
    {
        // Wake-up waits until GameCore is ready, and then happens only while the aircraft is still
        // inactive.
        if (isEnemyActive == false && GameCore.Instance.isReadyStart)
        {
            if (isActiveByTime == true)
            {
                if (timeToActive <= Time.time)
                {
                    OnEnemyActive();
                }
            }
            else
            {
                Vector3 posCamera;
                posCamera.x = 0;
                posCamera.y = gameObject.transform.position.y;

                // Finds where a 26.5 degree downward view from the camera reaches the aircraft's
                // height. For example, a camera 20 units above gives 20 / tan 26.5° ≈ 40.1, so
                // that point lies about 40 units ahead of the camera in z.
                float dis = (Camera.main.transform.position.y - gameObject.transform.position.y) / Mathf.Tan(26.5f * Mathf.Deg2Rad);
                posCamera.z = Camera.main.transform.position.z + dis;

                if (transform.position.z - posCamera.z <= distanceWakeup)
                {
                    OnEnemyActive();
                }
            }
        }
    }

    /// <summary>
    /// Runs when the aircraft wakes. It rolls for a gift, counts the spawn, shows the body, enables
    /// smoke and collider, and joins the active list unless isOutOfSkill is set. It then rebuilds a
    /// relative path against the current camera and spawns any formation.
    /// </summary>
    private void OnEnemyActive()
    {
        CheckForGift();

        totalEnemySpawn++;
        isEnemyActive = true;
        TimeActive = Time.time;
        setMeshRenderer(true, gameObject);

        EnableComponent(true);
        StartParticle();


        if (isOutOfSkill == false)
        {
            ActivedEnemy.AddToList(this.gameObject);
        }

        //tinh toan lai path khi bi hien thi len luc toan man hinh
        if (RelativePath != null)
        {
            // The spawn manager is read from the second child of the camera's parent.
            GameObject go = Camera.main.transform.parent.GetChild(1).gameObject;
            if (go != null)
            {
                AircraftSpawnManager sp = go.GetComponent<AircraftSpawnManager>();
                vMovePaths = sp.CorrectPathFollowCamera(RelativePath);
            }
        }

        InitFormation();
    }

    /// <summary>
    /// Shifts every path point by the follower's formation offset, so the follower flies the
    /// leader's path in formation.
    /// </summary>
    void AddMovePathOffset(Vector3 offset)
    {
        if (vMovePaths == null)
            return;

        for (int i = 0; i < vMovePaths.Length; i++)
        {
            vMovePaths[i] += offset;
        }
    }


    /// <summary>
    /// Works only with trusted path data. It sets the starting speed and gives a leader that is not
    /// pooled the weapon info for slot 0. With formation enabled, it pops Number - 1 followers.
    /// </summary>
    void InitFormation()
    {
        if (vPathData.isTrust == false)
            return;

        fSpeed = vPathData.OriginalSpeed;

        if (isStoreInPool == false)
        {
            //Khoi tao gia tri dan cho aircraft chinh
            DefaultWeaponInfo wpn = vPathData.GetWeaponInfo(0);
            if (wpn != null)
            {
                vAircraftWeaponInfo = new DefaultWeaponInfo();
                vAircraftWeaponInfo.Set(wpn);
            }
        }

        if (vPathData._Formation.UseFormation == false)
            return;

        FormationInfo formationifo = gameObject.GetComponent<FormationInfo>();

        //spawn more aircraft
        int poolid = 0;
        // indexpower selects the formation slot that gets the power-up, with slot 0 being this
        // leader. A successful drop roll picks a random slot, a linked formation always uses slot
        // 0, and -1 means no power-up.
        int indexpower = -1;
        float powerupRate = GameCore.Instance.powerupDropRate.getDroprate(AdventureController.instance.mapID, AdventureController.instance.mapDifficulty);

        if (GameCore.Instance.RandomRange(0, 100) < powerupRate)
        {
            indexpower = GameCore.Instance.RandomRange(0, vPathData._Formation.Number);
        }

        if (formationifo != null && formationifo.RelationShip == true)
        {
            indexpower = 0;
        }

        if (indexpower == 0)
        {
            HavePowerUp = true;
            CustomForPowerUp();
        }

        // The star value is multiplied by the formation size and given to every follower as well.
        // For example, 2 stars in a 5-ship formation gives 10 stars to each.
        numStar *= vPathData._Formation.Number;

        AircraftGroupDetail groupdetail = new AircraftGroupDetail(AircraftGroupManager.GetNextGroupId());
        AircraftGroupManager.Add(groupdetail);

        // A fresh group id is created, and this leader joins it only if it is not already in a
        // group.
        if (groupid == -1)
            groupdetail.Add(this);

        // Followers 1 to Number - 2 come from the pool formationifo.All, and the last follower
        // from formationifo.Last. Without FormationInfo, every follower comes from pool 0.
        for (int i = 1; i < vPathData._Formation.Number; i++)
        {
            if (formationifo != null)
            {
                if (i < vPathData._Formation.Number - 1)
                {
                    poolid = (int)formationifo.All;
                }
                else
                {
                    poolid = (int)formationifo.Last;
                }
            }

            GameObject obj = GameCore.Instance.poolEnemys.popFromPool(poolid);
            // An empty pool skips that follower and leaves a gap in the formation.
            if (obj == null)
            {
                Utils.Log("InitFormation Error: enemy pool " + poolid + " is empty");
            }
            else
            {

                // Follower i sits at formation slot i - 1, offset from the leader, and its path is
                // shifted by the same offset.
                obj.transform.position = gameObject.transform.position + FormationUtils.GeneratePosFromFormat(vPathData._Formation._Format, i - 1, vPathData._Formation.Scale);
                TestAircraft var = obj.GetComponent<TestAircraft>();
                var.CopyFrom(GetComponent<TestAircraft>());
                var.AddMovePathOffset(FormationUtils.GeneratePosFromFormat(vPathData._Formation._Format, i - 1, vPathData._Formation.Scale));
                var.setMeshRenderer(false, obj);
                var.EnableComponent(false);

                if (i == indexpower)
                {
                    var.HavePowerUp = true;
                }
                else
                {
                    var.HavePowerUp = false;
                }

                var.numStar = numStar;

                // Init runs after CopyFrom so that it resets the follower's flight state. The
                // follower is then kept inactive and marked pooled. Its copied formation flag is
                // cleared so it does not spawn a formation of its own.
                var.Init();
                var.CustomForPowerUp();
                var.isEnemyActive = false;
                var.isStoreInPool = true;

                var.vPathData._Formation.UseFormation = false;

                if (var.groupid != -1)
                    AircraftGroupManager.RemoveAircraft(var, var.groupid);
                groupdetail.Add(var);

                // Linked followers get this leader as parent, so they explode when the leader
                // dies.
                if (formationifo != null && formationifo.RelationShip == true)
                {
                    var.ishaveparent = true;
                    var.parent = gameObject;
                }

                DefaultWeaponInfo wpn = vPathData.GetWeaponInfo(i);
                if (wpn != null)
                {
                    var.vAircraftWeaponInfo = new DefaultWeaponInfo();
                    var.vAircraftWeaponInfo.Set(wpn);
                }

                TestAircraftGroup group = obj.GetComponent<TestAircraftGroup>();
                if (group != null)
                {
                    group.UseGroup = false;
                }

                obj.SetActive(true);
                GameCore.Instance.poolEnemys.pushToPool(obj, poolid);
            }
        }
    }

    /// <summary>
    /// Draws a number below the count of enemies still expected to spawn and gives a gift when the
    /// draw is under the gifts left. For example, 2 gifts left with 10 spawns remaining gives about
    /// a 2 in 10 chance.
    /// </summary>
    void CheckForGift()
    {
        int timesSpawn = GameCore.Instance.RandomRange(0, totalEnemyCanHaveGift - totalEnemySpawn);

        if (timesSpawn < numberOfGift && numberOfGift > 0)
        {
            isHaveGiftBox = true;
            numberOfGift -= 1;
        }
        else
        {
            isHaveGiftBox = false;
        }
        CustomForGift();
    }

    /// <summary>
    /// Shows every child named HighLight when the aircraft carries a gift or a power-up, and hides
    /// those children otherwise.
    /// </summary>
    public void CustomForGift()
    {
        if (isHaveGiftBox || HavePowerUp)
        {
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                GameObject childObj = gameObject.transform.GetChild(i).gameObject;
                if (childObj.name == "HighLight")
                {
                    childObj.SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                GameObject childObj = gameObject.transform.GetChild(i).gameObject;
                if (childObj.name == "HighLight")
                {
                    childObj.SetActive(false);
                }
            }
        }
    }

    public bool IsActive()
    {
        return isEnemyActive;
    }

    /// <summary>
    /// Toggles the smoke_enemy children and the capsule collider together, so a hidden follower
    /// neither smokes nor can be hit.
    /// </summary>
    public void EnableComponent(bool isEnable)
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            if (string.Compare(transform.GetChild(i).name, "smoke_enemy") == 0)
            {
                transform.GetChild(i).gameObject.SetActive(isEnable);
            }
        }

        CapsuleCollider collider = this.GetComponent<CapsuleCollider>();
        if (collider != null)
        {
            collider.enabled = isEnable;
        }
    }
}
