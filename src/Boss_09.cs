/*
 * Runs one boss that advances along z while swaying side to side, and plays a four-stage fight
 * through UpdateFight, which is called with the current stage. Stages 1, 3 and 4 end when
 * NotifyWeaponDeath has zeroed every listGunDeath slot for that stage's guns, and stage 2 ends on
 * a timer. Inside a stage, timeFight counts seconds and the isFight_ flags make each timed action
 * fire once, until ChangeStepF clears them for the next stage. Stage 3 spawns pooled ball enemies
 * from two tunnels, and numBall tracks them through spawns and ChildBossDeath. Zeroing the last
 * stage-4 gun calls Death.
 */
using UnityEngine;
using System.Collections;

public class Boss_09 : Boss
{
    /// <summary>
    /// Set every stage-1 frame: MID while gun 0's barrel yaw is within 50 degrees of zero,
    /// otherwise NON.
    /// </summary>
    public POS rotatePos;

    Vector3 movePos;
    INTRO stateIntro;
    bool isIntro_1;
    bool isIntro_2;
    bool isIntro_3;
    float timeIntro;

    /// <summary>
    /// One-shot triggers whose meaning depends on the stage. ChangeStepF clears all four together
    /// with timeFight.
    /// </summary>
    bool isFight_1;
    bool isFight_2;
    bool isFight_3;
    bool isFight_4;
    float timeFight;

    int _countPointDeath;

    /// <summary>
    /// Rises by 3 for each tunnel spawn coroutine started in stage 3 and falls by one in
    /// ChildBossDeath. It gates when the stage-3 cycle may restart.
    /// </summary>
    int numBall;
    Vector3 ballInitPos;
    Vector3 ballFlyPos;
    public Transform tunel_1;
    public Transform tunel_2;

    public GameObject ballEnemy;
    /// <summary>
    /// The number of ball instances created once in InitBallEnemy. SpawnBallEnemy only reuses
    /// these.
    /// </summary>
    public int poolSize = 12;
    PoolManager ballEnemyPool;

    bool isDeactiveGun;
    bool isShakeDeath;

    public enum POS
    {
        NON = 0,
        MID = 1,
    }
    public enum BOSSEFFECT
    {
        NONEFFECT = -1,
    }
    enum INTRO
    {
        NONE = -1,
        INTRO1,
        INTRO2,
        INTRO3,
    }

    enum BOSSANIMDEF
    { 
        TUNEL_1 = 0,
        TUNEL_2 = 1,
    }

    public override void InitElem()
    {
        movePos = new Vector3(0, 0, 0);
        stateIntro = INTRO.NONE;
        isIntro_1 = false;
        isIntro_2 = false;
        isIntro_3 = false;

        //Fight
        isFight_1 = false;
        isFight_2 = false;
        isFight_3 = false;
        isFight_4 = false;

        InitBallEnemy();

        isDeactiveGun = false;
        isShakeDeath = false;
    }

    void InitBallEnemy()
    {
        // Every ball goes into pool slot 0, the only slot this class pops from or pushes to.
        ballEnemyPool = new PoolManager(1);
        GameObject ballEParent = new GameObject();
        ballEParent.name = "BossEnemy";
        for (int i = 0; i < poolSize; i++)
        {
            // Each copy is initialised, marked isInPool and deactivated before it is pooled, so it
            // stays hidden until SpawnBallEnemy turns it on.
            GameObject go = Instantiate(ballEnemy, Vector3.zero, ballEnemy.transform.rotation) as GameObject;
            go.transform.parent = ballEParent.transform;
            go.name = ballEnemy.name;
            Enemy ballEnemyComp = go.GetComponent<Enemy>();
            ballEnemyComp.Init();
            ballEnemyComp.isInPool = true;
            go.SetActive(false);
            ballEnemyPool.pushToPools(go, 0, poolSize);
        }

        ballInitPos = new Vector3(0, 0, 0);
        ballFlyPos = new Vector3(0, 0, 0);
        numBall = 0;
    }

    public override void InitElemLate()
    {
        // Turns gun 0's barrel 50 degrees back from its node's yaw. If the node's yaw is 0, the
        // barrel reads 310, which is just outside the (310, 360] window tested in UpdateStep1, so
        // rotatePos starts as NON.
        nodeBoss[0].GetChild(0).GetComponent<GunBossFast>().GetBarrelLauncher().localRotation = Quaternion.Euler(nodeBoss[0].localEulerAngles.x, nodeBoss[0].localEulerAngles.y - 50, nodeBoss[0].localEulerAngles.z);
        nodeBoss[1].localRotation = Quaternion.Euler(nodeBoss[1].localEulerAngles.x, nodeBoss[0].localEulerAngles.y - 180, nodeBoss[1].localEulerAngles.z);
        // Node 2 takes its x and z angles from node 1 and its yaw from node 0, so it ends up with
        // the same rotation as node 1.
        nodeBoss[2].localRotation = Quaternion.Euler(nodeBoss[1].localEulerAngles.x, nodeBoss[0].localEulerAngles.y - 180, nodeBoss[1].localEulerAngles.z);
        nodeBoss[8].localRotation = Quaternion.Euler(nodeBoss[8].localEulerAngles.x, nodeBoss[8].localEulerAngles.y - 180, nodeBoss[8].localEulerAngles.z);

        // Animators of the tunnel guns on nodes 6 and 7, used for the isOpen and isClose triggers
        // in stage 3.
        bossAnim[0] = nodeBoss[6].GetChild(0).GetComponent<GunBossTunel>().anim;
        bossAnim[1] = nodeBoss[7].GetChild(0).GetComponent<GunBossTunel>().anim;
    }

    public override void CheckBossWarning()
    {
        // isWarning limits this to one call. The boss screen y has to drop below 1.5 times
        // distanceActive, and the fight starts later at 0.92 times.
        if (bossscreenpos.y < distanceActive * 1.5f && IGMMng.Instance != null && !isWarning)
        {
            IGMMng.Instance.ShowBossWarning(true);
            isWarning = true;
            for (int i = 0; i < 5; i++)
            {
                // Queues five plays of the same sound, with the second argument stepping from 0 to
                // 4.
                SoundManager.instance.PlayWithDelay(1, i * 1, 1f);
            }
            GameInstance.playerscript.StartCutScreenAction();
        }
    }

    public override void CheckActive()
    {
        if (bossscreenpos.y < distanceActive * 1.12)
        { 
        }
        if (bossscreenpos.y < distanceActive * 0.9)
        {
        }

        // isActiveMove makes this fire once. It ends the cut-screen action begun with the warning
        // and switches to the fight state, which also turns on movement in UpdateMove.
        if (bossscreenpos.y < distanceActive * 0.92f && !isActiveMove)
        {
            isActiveMove = true;
            GameInstance.playerscript.FinishCutScreenAction();
            SetBossState(STATE.FIGHT);
        }

        UpdateIntro();
    }

    void UpdateIntro()
    {
        switch (stateIntro)
        { 
            case INTRO.INTRO1:
                break;
            case INTRO.INTRO2:
                break;
            case INTRO.INTRO3:
                break;
        }
        // stateIntro starts as NONE, so in practice each call only advances timeIntro.
        timeIntro += Time.deltaTime;
    }

    /// <summary>
    /// rotateduration is a signed sway factor. moveDir 1 pulls it toward -5 and moveDir 2 toward
    /// +5, at 0.5 per second, and moveDir flips once x passes -1 or +1.
    /// </summary>
    public override void UpdateMove()
    {
        if (isActiveMove)
        {
            Vector3 mvPos = transform.position;
            mvPos.z += Time.deltaTime * moveSpeed;            
            // Uses x from before this frame's sideways step.
            bossPosition = GetBossPos(mvPos.x);
            // Only when the factor is exactly zero: a coin flip picks a direction and nudges the
            // factor off zero, so this branch does not repeat.
            if (rotateduration == 0)
            {
                if (GameCore.Instance.RandomRange(0, 100) < 50)
                {
                    rotateduration += Time.deltaTime * 5f;
                    moveDir = 2;
                }
                else
                {
                    rotateduration -= Time.deltaTime * 5f;
                    moveDir = 1;
                }
            }
            if (moveDir == 1)
            {
                if (mvPos.x <= -1 )
                {
                    moveDir = 2;
                }
                if (rotateduration > -5)
                {
                    rotateduration -= Time.deltaTime * 0.5f;
                }
            }
            if (moveDir == 2)
            {
                if (mvPos.x >= 1 )
                {
                    moveDir = 1;
                }
                if (rotateduration < 5)
                {
                    rotateduration += Time.deltaTime * 0.5f;
                }
            }
            // Sideways speed is moveSpeed * 1.2 * rotateduration / 16. For example, moveSpeed 3
            // and rotateduration 5 give 3 * 1.2 * 5 / 16 = 1.125 units per second.
            mvPos.x += Time.deltaTime * (moveSpeed * 1.2f) * (rotateduration / 16);
            transform.position = mvPos;
        }
        
        // Once the slow-down time has passed, speed returns to 3 and isMoveSlow is cleared so this
        // runs once.
        if (isMoveSlow && waitMoveSlow < Time.time)
        {
            moveSpeed = 3f;
            isMoveSlow = false;
        }
    }

    public override void UpdateFight(STEPFIGHT stepFight)
    {
        switch(stepFight)
        { 
            case STEPFIGHT.FIGHT_1:
                UpdateStep1();
                break;
            case STEPFIGHT.FIGHT_2:
                UpdateStep2();
                break;
            case STEPFIGHT.FIGHT_3:
                UpdateStep3();
                break;
            case STEPFIGHT.FIGHT_4:
                UpdateStep4();
                break;
        }        
    }

    /// <summary>
    /// Adjusts the camera rig speed for the new stage, then clears the one-shot flags and timer so
    /// the new stage's timings count from zero.
    /// </summary>
    void ChangeStepF(STEPFIGHT stepF)
    {
        switch (stepF)
        {
            case STEPFIGHT.FIGHT_2:
                SetSpeedPlayer(15f, 1.4f); 
                break;
            case STEPFIGHT.FIGHT_3:
                break;
            case STEPFIGHT.FIGHT_4:
                SetSpeedPlayer(5f, 1f); 
                break;
        }
        isFight_1 = false;
        isFight_2 = false;
        isFight_3 = false;
        isFight_4 = false;
        timeFight = 0;
        SetBossStepFight(stepF);
        Utils.CLog("--------------ChangeStepF: " + stepF);
    }

    public override void NotifyWeaponDeath(int nodeIndex)
    {
        // An entry of 1 means a living gun (stage 3 checks for 1), and 0 means dead. The stage
        // gates use slots 0-5 for stage 1, 6-8 for stage 3 and 9-16 for stage 4. Stage 2 ignores
        // deaths.
        listGunDeath[nodeIndex] = 0;
        switch (bossStepFight)
        {
            case STEPFIGHT.FIGHT_1:
                if (listGunDeath[0] == 0 && listGunDeath[1] == 0 && listGunDeath[2] == 0 && listGunDeath[3] == 0 && listGunDeath[4] == 0 && listGunDeath[5] == 0)
                {
                    ChangeStepF(STEPFIGHT.FIGHT_2);
                } 
                break;
            case STEPFIGHT.FIGHT_2:
                break;
            case STEPFIGHT.FIGHT_3:
                if (listGunDeath[6] == 0 && listGunDeath[7] == 0 && listGunDeath[8] == 0)
                {
                    ChangeStepF(STEPFIGHT.FIGHT_4);
                }
                break;
            case STEPFIGHT.FIGHT_4:
                if (listGunDeath[9] == 0 && listGunDeath[10] == 0 && listGunDeath[11] == 0 && listGunDeath[12] == 0 && listGunDeath[13] == 0 && listGunDeath[14] == 0 && listGunDeath[15] == 0 && listGunDeath[16] == 0)
                {
                    Death();
                }
                break;
        }
    }

    void UpdateStep1()
    {
        // After 2 seconds: starts gun 0's barrel sweep tween, turns on guns 1-5 and lets the
        // player shoot.
        if (!isFight_1 && timeFight > 2f)
        {
            isFight_1 = true;
            nodeBoss[0].GetChild(0).GetComponent<GunBossFast>().GetBarrelLauncher().GetComponent<TweenRotation>().enabled = true;
            ActiveNodeGun(1, true, true, false, true);
            ActiveNodeGun(2, true, true, false, true);
            ActiveNodeGun(3, true, true, false, true);
            ActiveNodeGun(4, true, true, false, true);
            ActiveNodeGun(5, true, true, false, true);
            GameInstance.playerscript.ActiveShoot(true);
        }
        if (nodeBoss[0].GetChild(0) != null && nodeBoss[0].GetChild(0).GetComponent<GunBossFast>() != null)
        {
            float ang = nodeBoss[0].GetChild(0).GetComponent<GunBossFast>().GetBarrelLauncher().localRotation.eulerAngles.y;
            // eulerAngles gives 0 to 360, so this is a band of 50 degrees either side of zero. For
            // example, 20 and 330 count as MID and 180 as NON. Gun 0 is activated again each time
            // the barrel comes back into the band, because leaving the band clears isFight_2.
            if ((ang >= 0 && ang < 50) || (ang <= 360 && ang > 310))
            {
                rotatePos = POS.MID;
                if (!isFight_2)
                {
                    isFight_2 = true;
                    ActiveNodeGun(0, true, true, false, true);
                }
            }
            else
            {
                rotatePos = POS.NON;
                if (isFight_2)
                {
                    isFight_2 = false;
                }
            }
        }

        timeFight += Time.deltaTime;
    }

    void UpdateStep2()
    { 
        // Waits 5 seconds, eases the camera back to default speed with argument 5, then moves to
        // stage 3.
        if (!isFight_1 && timeFight > 5f)
        {
            isFight_1 = true;
            UseDefaultSpeed(5); 
            ChangeStepF(STEPFIGHT.FIGHT_3);
        }
        timeFight += Time.deltaTime;
    }

    /// <summary>
    /// Repeating cycle: at 0.5 s the tunnels open, at 1.5 s balls spawn, at 2.5 s guns 6-8 activate
    /// (only once, since isFight_4 is not cleared in the loop), and at 4 s the tunnels close.
    /// </summary>
    void UpdateStep3()
    {
        if (!isFight_3 && timeFight > 0.5f)
        {
            isFight_3 = true;            
            if (bossAnim[0] != null)
            {
                bossAnim[0].SetTrigger("isOpen");
            }
            if (bossAnim[1] != null)
            {
                bossAnim[1].SetTrigger("isOpen");
            }
        }
        if (!isFight_1 && timeFight > 1.5f)
        {            
            Utils.CLog("--------SpawnBallEnemy_1 / numBall: " + numBall);
            isFight_1 = true;
            // Both branches do the same thing: each tunnel whose gun still reads 1 releases three
            // balls, whatever numBall is.
            if (numBall <= 0)
            {
                if (listGunDeath[6] == 1)
                {
                    StartCoroutine("SpawnBallEnemy_1", 3);
                    numBall += 3;
                }
                if (listGunDeath[7] == 1)
                {
                    StartCoroutine("SpawnBallEnemy_2", 3);
                    numBall += 3;
                }
            }
            else
            {
                if (listGunDeath[6] == 1)
                {
                    StartCoroutine("SpawnBallEnemy_1", 3);
                    numBall += 3;
                }
                if (listGunDeath[7] == 1)
                {
                    StartCoroutine("SpawnBallEnemy_2", 3);
                    numBall += 3;
                }
            }
        }

        if (!isFight_2 && timeFight > 4f)
        {
            isFight_2 = true; 
            if (bossAnim[0] != null)
            {
                bossAnim[0].SetTrigger("isClose");
            }
            if (bossAnim[1] != null)
            {
                bossAnim[1].SetTrigger("isClose");
            }
        }
        // The cycle restarts only after 5 seconds and once at most 3 balls remain. Otherwise
        // timeFight keeps growing and nothing new happens until ChildBossDeath lowers numBall.
        if (timeFight > 5f && numBall <= 3)
        {
            isFight_1 = false;
            isFight_2 = false;
            isFight_3 = false;
            timeFight = 0f;
        }

        if (!isFight_4 && timeFight > 2.5f)
        {
            isFight_4 = true;
            ActiveNodeGun(6, true, true, false, true);
            ActiveNodeGun(7, true, true, false, true);
            ActiveNodeGun(8, true, true, false, false);
        }

        timeFight += Time.deltaTime;
    }

    void UpdateStep4()
    {
        // At 1 s the camera returns to default speed, and at 2 s guns 9-14 activate.
        if (!isFight_1 && timeFight > 1f)
        {
            isFight_1 = true;
            UseDefaultSpeed(1);
        }

        if (!isFight_2 && timeFight > 2f)
        {
            isFight_2 = true;
            Utils.CLog("-----------------active step4");
            ActiveNodeGun(9, true, true, false, true);
            ActiveNodeGun(10, true, true, false, true);
            ActiveNodeGun(11, true, true, false, true);
            ActiveNodeGun(12, true, true, false, true);
            ActiveNodeGun(13, true, true, false, true);
            ActiveNodeGun(14, true, true, false, true);
        }

        if (!isFight_3 && timeFight > 4f)
        {
            isFight_3 = true;
            ActiveNodeGun(15, true, true, false, true);
            ActiveNodeGun(16, true, true, false, true);
            // Gun 15 sweeps from -20 to 60 and gun 16 from 20 to -60, mirror images of each other.
            TweenRotation tw = nodeBoss[15].GetChild(0).GetComponent<GunBossFast>().GetBarrelLauncher().GetComponent<TweenRotation>();
            tw.from.y = -20;
            tw.to.y = 60;
            tw.enabled = true;
            tw = nodeBoss[16].GetChild(0).GetComponent<GunBossFast>().GetBarrelLauncher().GetComponent<TweenRotation>();
            tw.from.y = 20;
            tw.to.y = -60;
            tw.enabled = true;
        }

        timeFight += Time.deltaTime;
    }

    /// <summary>
    /// Thin wrapper that adds default arguments to ActiveNodeGunByIndex.
    /// </summary>
    void ActiveNodeGun(int index, bool active, bool collider = true, bool decreateHPBoss = false, bool powerUp = true)
    {
        ActiveNodeGunByIndex(index, active, collider, decreateHPBoss, powerUp);
    }

    /// <summary>
    /// These camera helpers expect the main camera's parent to carry CamAttMove and the camera
    /// itself to carry CamMoveBehavior.
    /// </summary>
    void SetSpeedPlayer(float _mspeed, float _time)
    {
        Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(_mspeed, _time);
    }
    void UseDefaultSpeed(float _time)
    {
        Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().UseDefaultSpeed(_time);
    }
    void SetSpeedPlayerN(float _mspeed, float _tspeed)
    {
        Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().moveSpeed = _mspeed;
        Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetTargetSpeed(_tspeed);
    }
    float GetPlayerSpeed()
    {
        return Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().GetSpeed();
    }
    void Shake(float _time, float _amp)
    {
        Camera.main.GetComponent<CamMoveBehavior>().Shake(_time);
        Camera.main.GetComponent<CamMoveBehavior>().SetShakeAmp(_amp);
    }

    /// <summary>
    /// Takes a ball from slot 0, resets it, points it back at this boss and gives it a path from
    /// initpos to flypos. It is activated and pushed back into slot 0 right away.
    /// </summary>
    void SpawnBallEnemy(float size, Vector3 pos, Vector3 initpos, Vector3 flypos, bool followplayer)
    {
        GameObject ball = ballEnemyPool.popFromPool(0);
        ball.transform.position = pos;

        BallEnemy ballComp = ball.GetComponent<BallEnemy>();
        ballComp.myBoss = this;
        ballComp.Reborn();
        ballComp._state = BallEnemy.STATE.INIT;
        ballComp.canShoot = false;
        ballComp._initpos = initpos;
        ballComp._flyPos = flypos;
        ballComp._followplayer = followplayer;

        ball.SetActive(true);
        ballEnemyPool.pushToPool(ball, 0);
    }

    void DestroyAllBaby()
    {
        ActivedEnemy.KillAllEnemy();
    }

    /// <summary>
    /// Spawns num balls at tunnel_1, one per second, and is started by name, so the string in
    /// UpdateStep3 must match. For example, a tunnel at (4, 0, 50) gives an init point of (4, 0,
    /// 47) and a fly point 10 units up plus randY.
    /// </summary>
    IEnumerator SpawnBallEnemy_1(int num)
    {
        int i = 0;
        while (i < num)
        {
            int randX = GameCore.Instance.RandomRange(-5, 5);
            int randY = GameCore.Instance.RandomRange(-2, 2);
            ballInitPos.Set(tunel_1.position.x, tunel_1.position.y, tunel_1.position.z - 3f);
            ballFlyPos.Set(tunel_1.position.x, tunel_1.position.y + 10f + randY, tunel_1.position.z - 3f);
            // ballInitPos and ballFlyPos are shared with the other coroutine, but Vector3 is a
            // struct, so each ball keeps its own copy of the values passed here.
            SpawnBallEnemy(0.5f, tunel_1.position, ballInitPos, ballFlyPos, true);
            Utils.CLog("ballInitPos-------------: " + ballInitPos);
            Utils.CLog("ballFlyPos-------------: " + ballFlyPos);
            yield return new WaitForSeconds(1);
            i++;
        }
        yield return new WaitForSeconds(0f);
    }
    /// <summary>
    /// Same as SpawnBallEnemy_1 but for tunel_2, without the logging.
    /// </summary>
    IEnumerator SpawnBallEnemy_2(int num)
    {
        int i = 0;
        while (i < num)
        {
            int randX = GameCore.Instance.RandomRange(-5, 5);
            int randY = GameCore.Instance.RandomRange(-2, 2);
            ballInitPos.Set(tunel_2.position.x, tunel_2.position.y, tunel_2.position.z - 3f);
            ballFlyPos.Set(tunel_2.position.x, tunel_2.position.y + 10f + randY, tunel_2.position.z - 3f);
            SpawnBallEnemy(0.5f, tunel_2.position, ballInitPos, ballFlyPos, true);
            yield return new WaitForSeconds(1);
            i++;
        }
        yield return new WaitForSeconds(0f);
    }

    public override void ChildBossDeath()
    {
        // Called back for a ball dying, which lets the stage-3 cycle restart once numBall reaches
        // 3 or less.
        numBall--;
    }

    public override void UpdateDeath()
    {
        base.UpdateDeath();
        // Both flags are simply set once here, and nothing else in this class reads them.
        if (!isShakeDeath)
        {
            isShakeDeath = true;
        }
        if (!isDeactiveGun)
        {
            isDeactiveGun = true;
        }
    }

    public override void UpdateDeathBehavior()
    { 
    }

    /// <summary>
    /// Stops movement and schedules the death timers: waitDeathTime 6.5 s ahead and waitStopMove
    /// after DeathBehaviorTime. The player's pause and shoot changes and the camera shake run only
    /// when isShakeStop is set.
    /// </summary>
    void Death()
    {
        isWaitForDeath = true;

        CPlayer player = GameInstance.mainPlayer.GetComponent<CPlayer>();
        if (player && isShakeStop)
        {
            player.DoNotPauseScreen(true);
            player.ActiveShoot(false);
        }


        isActiveMove = false;
        waitDeathTime = Time.time + 6.5f;
        if (GameInstance.cameraMoveProjectile && isShakeStop)
        {
            CamAttMove camMove = GameInstance.cameraMoveProjectile.GetComponent<CamAttMove>();
            camMove.ShakeAndStop(DeathBehaviorTime);
        }


        waitStopMove = Time.time + DeathBehaviorTime;

        DestroyAllMissle();

        // Started by name, so the coroutine must exist under exactly this name.
        StartCoroutine("explosionMySelf");

        SphereCollider collBox = gameObject.GetComponent<SphereCollider>();
        if (collBox)
        {
            // A zero radius leaves the boss with nothing left to collide with while it explodes.
            collBox.radius = 0; 
        }
        setPointDeath(true); 
    }


}
