/*
 * Runs a multi-part boss through a timed intro, a flight along a path, a looping gun fight and a
 * death sequence that hands off to a separate head component. While polled through CheckActive,
 * the boss moves from WAIT to INTRO to FLYUP on one shared timer. StartFly then chains iTween
 * moves along MovePath through its own oncomplete callback, WaitToDown makes a final move, and
 * StartDown switches to the FIGHT hand-off state. UpdateFight alternates FIGHT_1 and FIGHT_2 on
 * timeStep1 and switches to FIGHT_3 when HP falls below a threshold. UpdateDeath turns off the
 * guns, gives the head half the base HP, and after 7.5 seconds swaps death materials and starts
 * the head.
 */
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class Boss_05 : Boss
{
    /// <summary>
    /// Values are indices into bossAnim, as SetAnimGun uses them; the literal indices 0 to 5 used
    /// elsewhere address the same array, with 0 as the body and 4 as the middle gun.
    /// </summary>
    private enum BOSSANIMDEF
    {
        BODY = 0,
        GUNTOP = 1,
        GUNLEFT = 2,
        GUNRIGHT = 3,
        GUNMID = 4,
        HEAD = 5,
    }

    /// <summary>
    /// FIGHT here is only the short hand-off span after landing; it ends by calling
    /// SetBossState(BossDef.STATE.FIGHT), and from then on the phase logic lives in UpdateFight.
    /// </summary>
    public enum STATEACTIVE
    {
        NONE,
        WAIT,
        INTRO,
        FLYUP,
        FIGHT,
    }

    /// <summary>
    /// Values are indices into bossEffect. LEG_FIGHT_1 through LEG_DUST_4 (0 to 7) must stay
    /// contiguous, because PlayLegEffect and PlayEffect loop over that numeric range.
    /// </summary>
    public enum BOSSEFFECT
    {
        NONEFFECT = -1,
        LEG_FIGHT_1,
        LEG_FIGHT_2,
        LEG_FIGHT_3,
        LEG_FIGHT_4,
        LEG_DUST_1,
        LEG_DUST_2,
        LEG_DUST_3,
        LEG_DUST_4,
        BODY_DUST1,
        BODY_DUST2,
        LAZER_4,
        LAZER_5
    }

    /// <summary>
    /// Extra transforms whose renderers also receive the death material in ChangeMoreDeathMaterial;
    /// null entries and entries without a renderer are skipped.
    /// </summary>
    public Transform[] listMoreElem;
    /// <summary>
    /// Must carry a Boss_05b, which InitElem fetches. Its TweenPosition is enabled when the intro
    /// starts and disabled in StartDown.
    /// </summary>
    public Transform head;
    /// <summary>
    /// Effect root that gets its z matched to the boss when the flight ends, and is deactivated
    /// once the fight begins.
    /// </summary>
    public Transform bossEff;

    private Boss_05b headBoss;
    /// <summary>
    /// Makes UpdateDeath initialise the head and set its HP only once.
    /// </summary>
    private bool isInitHeadBoss;

    public STATEACTIVE stateActive;
    /// <summary>
    /// Shared timer for the intro states. UpdateIntro adds deltaTime on every call, even in NONE
    /// and WAIT, so each state resets it on entry.
    /// </summary>
    float timeIntro;
    /// <summary>
    /// Index of the MovePath point the boss is currently at. StartFly pre-increments it, so the
    /// first move targets MovePath[1].
    /// </summary>
    int countPoint;
    /// <summary>
    /// Base duration of each flight leg; StartFly scales it per leg, and WaitToDown divides it by
    /// 1.1.
    /// </summary>
    public float timeFly = 2.5f;
    bool isFfly;
    bool isChangMaterialDeath;
    float timeDeath;
    /// <summary>
    /// Timer for the fight phases, reset to zero at the end of every 3.5 second cycle and on the
    /// switch to FIGHT_3.
    /// </summary>
    float timeStep1;
    /// <summary>
    /// isAtt1 and isAtt2 make the two timed actions of each fight cycle fire once per cycle.
    /// </summary>
    bool isAtt1;
    bool isAtt2;
    private bool isSetSpeed;
    private bool isLazerEff;
    private bool isShakeDeath;
    bool isDeactiveGun;
    bool isAnim;
    /// <summary>
    /// One-shot flags for raising each gun during INTRO, cleared again when INTRO ends.
    /// </summary>
    bool isGunTop;
    bool isGunLeft;
    bool isGunRight;
    bool isGunMid;

    // Use this for initialization
    public override void InitElem()
    {
        // Resets every per-run flag and timer so the boss can replay its intro and fight from the
        // start.
        stateActive = STATEACTIVE.NONE;
        isInitHeadBoss = false;
        timeIntro = 0;
        countPoint = 0;
        isFfly = false;

        isChangMaterialDeath = false;
        timeDeath = 0;
        timeStep1 = 0;

        isAtt1 = false;
        isAtt2 = false;

        isSetSpeed = false;
        isLazerEff = false;
        isShakeDeath = false;

        isDeactiveGun = false;
        isAnim = false;
        isGunTop = false;
        isGunLeft = false;
        isGunRight = false;
        isGunMid = false;

        isShakeStop = false;

        // Throws if head is unassigned, and leaves headBoss null if head lacks a Boss_05b, which
        // would break UpdateDeath later.
        headBoss = head.GetComponent<Boss_05b>();
        // Leg effects start hidden and are switched on only when the boss lifts off.
        PlayLegEffect(false);
    }

    public override void InitElemLate()
    {
        // Turns nodes 4 and 8 by -30 degrees and nodes 5 and 7 by +30 degrees around their local y
        // axis, keeping x and z.
        nodeBoss[4].localRotation = Quaternion.Euler(nodeBoss[4].localEulerAngles.x, nodeBoss[4].localEulerAngles.y - 30, nodeBoss[4].localEulerAngles.z);
        nodeBoss[5].localRotation = Quaternion.Euler(nodeBoss[5].localEulerAngles.x, nodeBoss[5].localEulerAngles.y + 30, nodeBoss[5].localEulerAngles.z);
        nodeBoss[7].localRotation = Quaternion.Euler(nodeBoss[7].localEulerAngles.x, nodeBoss[7].localEulerAngles.y + 30, nodeBoss[7].localEulerAngles.z);
        nodeBoss[8].localRotation = Quaternion.Euler(nodeBoss[8].localEulerAngles.x, nodeBoss[8].localEulerAngles.y - 30, nodeBoss[8].localEulerAngles.z);

        // Only half of starDrop is handed to InitStartDrop for the explosion drops.
        InitStartDrop(starDrop / 2);
    }


    /// <summary>
    /// Splits star across listStarDrop with integer division and gives the last slot the remainder,
    /// so the slots always sum to star. Example: star 10 over 3 slots gives 3, 3, 4. An empty array
    /// leaves nothing to fill, and a single slot receives all of star.
    /// </summary>
    private void InitStartDrop(int star)
    {
        int total = 0;
        Utils.CLog("total star: " + star);
        for (int i = 0; i < listStarDrop.Length; i++)
        {
            if (i == listStarDrop.Length - 1)
            {
                listStarDrop[i] = (star - total);
            }
            else
            {
                listStarDrop[i] = (star / listStarDrop.Length);
                total += listStarDrop[i];
            }
        }
    }

    public override void CheckActive()
    {
        // While the boss is below 1.12 times distanceActive on screen and the intro has not
        // started, the state is forced to WAIT each call. Once WAIT sets isIntro2, this no longer
        // fires.
        if (bossscreenpos.y < distanceActive * 1.12f && !bossAnim[0].GetBool("isIntro2"))
        {
            stateActive = STATEACTIVE.WAIT;
        }
        UpdateIntro();
    }

    void UpdateIntro()
    {
        switch (stateActive)
        {
                // none -> wait -> intro -> flyUp -> fight 
            case STATEACTIVE.WAIT:
                    // isIntro2 doubles as the run-once guard for starting the intro: dust, head
                    // tween, cut scene and camera shake.
                    if (!bossAnim[0].GetBool("isIntro2"))
                    {
                        bossAnim[0].SetBool("isIntro2", true);
                        PlayEffectOnly((int)BOSSEFFECT.BODY_DUST1, true);
                        head.GetComponent<TweenPosition>().enabled = true;
                        GameInstance.playerscript.StartCutScreenAction();
                        UnityEngine.Camera.main.GetComponent<CamMoveBehavior>().Shake(10);
                        UnityEngine.Camera.main.GetComponent<CamMoveBehavior>().SetShakeAmp(1);

                        UnityEngine.Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(0, 0.4f);
                        timeIntro = 0f;
                        stateActive = STATEACTIVE.INTRO;
                    }
                    break;
            case STATEACTIVE.INTRO:
                    // The else-if chain fires at most one gun step per frame. Top gun and head go
                    // up after 1.5 s, the side guns after 2.0 s, and the middle gun after 2.5 s.
                    if (timeIntro > 1.5 && !isGunTop)
                    {
                        isGunTop = true;
                        bossAnim[1].SetTrigger("isUp");
                        bossAnim[5].SetBool("isIntro1", true);
                    }
                    else if (timeIntro > 2.0f && !isGunLeft && !isGunRight)
                    {
                        isGunLeft = true;
                        isGunRight = true;
                        bossAnim[2].SetTrigger("isUp");
                        bossAnim[3].SetTrigger("isUp");
                    }
                    else if (timeIntro > 2.5 && !isGunMid)
                    {
                        isGunMid = true;
                        bossAnim[4].SetTrigger("isUp");
                    }
                    else
                    {
                    }

                    // After 3 s the gun flags are cleared, the leg effects start, and the timer
                    // restarts for FLYUP.
                    if (timeIntro > 3f)
                    {
                        timeIntro = 0f;
                        isGunTop = false;
                        isGunLeft = false;
                        isGunRight = false;
                        isGunMid = false;

                        PlayLegEffect();
                        stateActive = STATEACTIVE.FLYUP;
                    }
                    break;

            case STATEACTIVE.FLYUP:
                    // After 1 s the flight chain starts once; isAnim is not reset here, so
                    // StartFly is not called again from this state. The boss leaves FLYUP only
                    // when the iTween chain reaches StartDown.
                    if (timeIntro > 1.0f && !isAnim)
                    {
                        isAnim = true;
                    
                        StartFly();
                    }
                    else if (timeIntro > 2.0f && !bossAnim[0].GetBool("isIntro3"))
                    {
                        bossAnim[0].SetBool("isIntro3", true);
                        timeIntro = 0f;
                    }
                    else
                    {
                    }
                    break;
                case STATEACTIVE.FIGHT:
                    // The laser effects turn on 0.8 s after landing.
                    if (timeIntro > 0.8f && !isLazerEff)
                    {
                        isLazerEff = true;
                        PlayEffectOnly((int)BOSSEFFECT.LAZER_4, true);
                        PlayEffectOnly((int)BOSSEFFECT.LAZER_5, true);
                    }

                    // At 2.5 s the HP bar appears, the base state switches to fight, and the same
                    // gun set that FIGHT_2 hands back to FIGHT_1 is enabled, ending the cut scene.
                    if (timeIntro > 2.5f)
                    {
                        timeIntro = 0f;
                        drawHPBar = true;
                        isLazerEff = false;

                        SetBossState(BossDef.STATE.FIGHT);
                        ActiveNodeGun((int)BossDef.NODEGUN.TOP01, true, true, true);
                        ActiveNodeGun((int)BossDef.NODEGUN.RIGHT01, true, false, true);
                        ActiveNodeGun((int)BossDef.NODEGUN.RIGHT02, true, false, true);
                        SetActive(bossEff.gameObject, false);

                        GameInstance.playerscript.FinishCutScreenAction();
                    }
                    break;
        }

        // Runs after the switch, so a timer reset inside a case still receives this frame's
        // deltaTime.
        timeIntro += Time.deltaTime;
    }

    /// <summary>
    /// FIGHT_1 and FIGHT_2 each run a 3.5 s cycle and hand over to each other, swapping between two
    /// gun sets. FIGHT_3 repeats its own cycle, and this method gives it no exit.
    /// </summary>
    public override void UpdateFight(BossDef.STEPFIGHT stepFight)
    {
        switch (stepFight)
        {
            case BossDef.STEPFIGHT.FIGHT_1:
                // FIGHT_1 leaves for FIGHT_3 below 30% HP, FIGHT_2 below 50%. With baseHP 1000,
                // crtHP 400 triggers the switch only when FIGHT_2 is running.
                if (crtHP < baseHP * 0.3f)
                {
                    UpdateChangStep(BossDef.STEPFIGHT.FIGHT_3);
                    isLazerEff = false;
                }
                else
                {
                    // isLazerEff is not set here, so from 1.2 s the lasers are switched off on
                    // every frame; SetActive skips calls that would change nothing.
                    if (timeStep1 > 1.2f && !isLazerEff)
                    {
                        PlayEffectOnly((int)BOSSEFFECT.LAZER_4, false);
                        PlayEffectOnly((int)BOSSEFFECT.LAZER_5, false);
                    }
                    // At 1.8 s the first gun set is disabled and the middle gun goes down. At 2.5
                    // s the top and side guns come up.
                    if (timeStep1 > 1.8f && !isAtt1)
                    {
                        isAtt1 = true;
                        isAtt2 = false;

                        ActiveNodeGun((int)BossDef.NODEGUN.TOP01, false, true);
                        ActiveNodeGun((int)BossDef.NODEGUN.RIGHT01, false, true);
                        ActiveNodeGun((int)BossDef.NODEGUN.RIGHT02, false, true);

                        bossAnim[4].SetTrigger("isDown");
                    }
                    else if (timeStep1 > 2.5f && !isAtt2)
                    {
                        isAtt2 = true;
                        bossAnim[1].SetTrigger("isUp");
                        bossAnim[2].SetTrigger("isUp");
                        bossAnim[3].SetTrigger("isUp");
                    }                    
                    else if (timeStep1 > 3.5f)
                    {
                        isAtt1 = false;
                        isAtt2 = false;

                        timeStep1 = 0f;
                        ActiveNodeGun((int)BossDef.NODEGUN.TOP02, true, true, true);
                        ActiveNodeGun((int)BossDef.NODEGUN.LEFT01, true, true, true);
                        ActiveNodeGun((int)BossDef.NODEGUN.LEFT02, true, true, true);
                        SetBossStepFight(BossDef.STEPFIGHT.FIGHT_2);
                    }
                    else
                    {
                    }
                    // The timer advances only while no switch to FIGHT_3 is happening.
                    timeStep1 += Time.deltaTime;
                }
                break;
            case BossDef.STEPFIGHT.FIGHT_2:
                if (crtHP < baseHP * 0.5f)
                {
                    UpdateChangStep(BossDef.STEPFIGHT.FIGHT_3);
                    isLazerEff = false;
                }
                else
                {
                    // At 1.8 s the second gun set is disabled, the lasers turn on, and the top and
                    // side guns go down. The lasers then stay on until FIGHT_1 reaches 1.2 s.
                    if (timeStep1 > 1.8f && !isAtt1)
                    {
                        isAtt1 = true;
                        isAtt2 = false;
                        isLazerEff = false;

                        ActiveNodeGun((int)BossDef.NODEGUN.TOP02, false, true);
                        ActiveNodeGun((int)BossDef.NODEGUN.LEFT01, false, true);
                        ActiveNodeGun((int)BossDef.NODEGUN.LEFT02, false, true);

                        PlayEffectOnly((int)BOSSEFFECT.LAZER_4, true);
                        PlayEffectOnly((int)BOSSEFFECT.LAZER_5, true);

                        bossAnim[1].SetTrigger("isDown");
                        bossAnim[2].SetTrigger("isDown");
                        bossAnim[3].SetTrigger("isDown");
                    }
                    else if (timeStep1 > 2.5f && !isAtt2)
                    {
                        isAtt2 = true;
                        bossAnim[4].SetTrigger("isUp");
                    }
                    else if (timeStep1 > 3.5f)
                    {
                        isAtt1 = false;
                        isAtt2 = false;

                        timeStep1 = 0f;
                        ActiveNodeGun((int)BossDef.NODEGUN.TOP01, true, true, true);
                        ActiveNodeGun((int)BossDef.NODEGUN.RIGHT01, true, false, true);
                        ActiveNodeGun((int)BossDef.NODEGUN.RIGHT02, true, false, true);
                        SetBossStepFight(BossDef.STEPFIGHT.FIGHT_1);
                    }
                    else
                    {
                    }
                    timeStep1 += Time.deltaTime;
                }
                break;
            case BossDef.STEPFIGHT.FIGHT_3:
                // The FIGHT_3 cycle: lasers on at 0.6 s, middle gun up at 1.5 s, the three ONLY
                // guns on at 2.3 s, then at 3.5 s everything is turned off and the cycle restarts.
                if (timeStep1 > 0.6f && !isLazerEff)
                {
                    isLazerEff = true;
                    PlayEffectOnly((int)BOSSEFFECT.LAZER_4, true);
                    PlayEffectOnly((int)BOSSEFFECT.LAZER_5, true);
                }

                if (timeStep1 > 1.5f && !isAtt1)
                {
                    isAtt1 = true;
                    bossAnim[4].SetTrigger("isUp");
                }
                else if (timeStep1 > 2.3f && !isAtt2)
                {
                    isAtt2 = true;
                    ActiveNodeGun((int)BossDef.NODEGUN.ONLY01, true, true, true);
                    ActiveNodeGun((int)BossDef.NODEGUN.ONLY02, true, false, true);
                    ActiveNodeGun((int)BossDef.NODEGUN.ONLY03, true, false, true);
                }
                else if (timeStep1 > 3.5f)
                {
                    isAtt1 = false;
                    isAtt2 = false;
                    isLazerEff = false;
                    timeStep1 = 0f;
                    ActiveNodeGun((int)BossDef.NODEGUN.ONLY01, false, true);
                    ActiveNodeGun((int)BossDef.NODEGUN.ONLY02, false, true);
                    ActiveNodeGun((int)BossDef.NODEGUN.ONLY03, false, true);
                    PlayEffectOnly((int)BOSSEFFECT.LAZER_4, false);
                    PlayEffectOnly((int)BOSSEFFECT.LAZER_5, false);
                }

                timeStep1 += Time.deltaTime;
                break;
                // FIGHT_5 takes no action.
                case BossDef.STEPFIGHT.FIGHT_5:
                break;
        }
    }

    private void UpdateStep1()
    {

    }

    /// <summary>
    /// Only FIGHT_3 is handled. It disables all six phase guns whichever were active, lowers the
    /// top and side guns, sets the y rotation speed of nodeBoss[1]'s barrel to 50, and enables
    /// BODY01. Callers reset isLazerEff afterwards so FIGHT_3 can turn the lasers on.
    /// </summary>
    private void UpdateChangStep(BossDef.STEPFIGHT stepF)
    {
        switch (stepF)
        {
            case BossDef.STEPFIGHT.FIGHT_3:
                isAtt1 = false;
                isAtt2 = false;

                timeStep1 = 0f;
                ActiveNodeGun((int)BossDef.NODEGUN.TOP01, false, true);
                ActiveNodeGun((int)BossDef.NODEGUN.TOP02, false, true);
                ActiveNodeGun((int)BossDef.NODEGUN.LEFT01, false, true);
                ActiveNodeGun((int)BossDef.NODEGUN.LEFT02, false, true);


                ActiveNodeGun((int)BossDef.NODEGUN.RIGHT01, false, true);
                ActiveNodeGun((int)BossDef.NODEGUN.RIGHT02, false, true);

                bossAnim[1].SetTrigger("isDown");
                bossAnim[2].SetTrigger("isDown");
                bossAnim[3].SetTrigger("isDown");

                nodeBoss[1].GetChild(0).GetComponent<BossWeapon>().weapon.barrelLauncher.GetComponent<AnimRotate>().vRotate.y = 50;
                SetBossStepFight(BossDef.STEPFIGHT.FIGHT_3);
                ActiveNodeGun((int)BossDef.NODEGUN.BODY01, true, true, true);
                break;
        }
    }

    /// <summary>
    /// Called every frame while dying; each block guarded by a flag runs only once. The head is set
    /// up on the first call but started only once 7.5 s have passed.
    /// </summary>
    public override void UpdateDeath()
    {
        base.UpdateDeath();

        // Turns off the FIGHT_3 guns and the body gun, since death can only come from FIGHT_3 or
        // from a phase that has already turned its guns off.
        if (!isDeactiveGun)
        {
            isDeactiveGun = true;
            
            ActiveNodeGun((int)BossDef.NODEGUN.ONLY01, false, true);
            ActiveNodeGun((int)BossDef.NODEGUN.ONLY02, false, true);
            ActiveNodeGun((int)BossDef.NODEGUN.ONLY03, false, true);
            ActiveNodeGun((int)BossDef.NODEGUN.BODY01, false, true);
        }

        if (!isShakeDeath)
        {
            isShakeDeath = true;

            // shake khi boss cháy!
            UnityEngine.Camera.main.GetComponent<CamMoveBehavior>().Shake(7);
            UnityEngine.Camera.main.GetComponent<CamMoveBehavior>().SetShakeAmp(0.5f);
            GameInstance.playerscript.StartCutScreenAction();
        }

        // After 7.5 s of dying the boss and the extra elements get the death material, the lasers
        // turn off, and the head is started.
        if (!isChangMaterialDeath && timeDeath > 7.5f)
        {
            Utils.CLog("ChangeBossDeathMaterial");
            isChangMaterialDeath = true;
            ChangeBossDeathMaterial();
            ChangeMoreDeathMaterial();

            PlayEffectOnly((int)BOSSEFFECT.LAZER_4, false);
            PlayEffectOnly((int)BOSSEFFECT.LAZER_5, false);

            headBoss.isStart = true;
        }

        if (!isInitHeadBoss)
        {
            isInitHeadBoss = true;
            headBoss.Init();
            // The head receives half of the base HP as both current and base HP; with baseHP 1000
            // it gets 500.
            headBoss.SetCtrHP(baseHP /2);
            headBoss.SetBaseHP(baseHP / 2);
        }

        timeDeath += Time.deltaTime;
    }

    /// <summary>
    /// Draws the HP bar above the boss only after the intro has enabled drawHPBar, and never while
    /// waiting for death, paused or dead.
    /// </summary>
    public override void OnGUI()
    {
        if (!drawHPBar || isWaitForDeath)
        {
            return;
        }

        if (IGMMng.Instance.IsPauseGame())
        {
            return;
        }

        if (!this.isDeath)
        {
            
            Vector3 ts = UnityEngine.Camera.main.WorldToScreenPoint(new Vector3(transform.position.x,transform.position.y,transform.position.z));
            // WorldToScreenPoint measures y from the bottom of the screen and GUI measures it from
            // the top, so y is flipped.
            ts.y = UnityEngine.Screen.height - ts.y;
            if (this.crtHP > 0)
            {
                // Passes HP as a percentage; crtHP 250 of baseHP 1000 gives 25. HP at or below
                // zero draws an empty bar.
                HPBar.DrawHpBar(ts.x, ts.y, 60, 4, ((this.crtHP * 100) / baseHP), Color.green);
            }
            else
            {
                HPBar.DrawHpBar(ts.x, ts.y, 60, 4, 0f, Color.green);
            }
        }
    }

    /// <summary>
    /// Each call moves to the next MovePath point, and iTween calls StartFly again by name when the
    /// move finishes. Legs last 1.5, 0.8, 1.0 and then 1.5 times timeFly (3.75, 2.0, 2.5, 3.75 s at
    /// the default). The chain runs only if the object has a TweenPosition.
    /// </summary>
    private void StartFly()
    {
        int count = MovePath.Length;
        if (count <= 0)
        {
            Utils.CLog("ERROR: Does not have aipath!");
            return;
        }
        TweenPosition twp = gameObject.GetComponent<TweenPosition>();
        if (twp != null)
        {
            // The last point is reached when countPoint + 1 equals count. After that the boss
            // waits 4 s in WaitToDown and the camera speed drops back.
            if (countPoint + 1 < count)
            {
                Utils.CLog("-------------StartFly : " + MovePath[countPoint]);
                // Disabled so that only iTween drives the position during the move.
                twp.enabled = false;
                Hashtable ht = new Hashtable();
                ht.Add("position", MovePath[++countPoint]);
                if (countPoint == 1)
                {
                    // cất cánh!
                    ht.Add("time", timeFly * 1.5f);
                    PlayLegEffect();
                }
                else if (countPoint == 2)
                {
                    ht.Add("time", timeFly * 0.8f);
                    UnityEngine.Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().moveSpeed = 50;
                    UnityEngine.Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetTargetSpeed(50);
                }
                else if (countPoint == 3)
                {
                    ht.Add("time", timeFly * 1f);
                }
                else
                {
                    ht.Add("time", timeFly * 1.5f);
                }

                ht.Add("easetype", iTween.EaseType.easeInOutQuad);
                ht.Add("oncomplete", "StartFly");
                iTween.MoveTo(gameObject, ht);
            }
            else
            {
                Utils.CLog("-------------StartFly end:");
                StartCoroutine(WaitToDown(twp, 4));
                bossEff.position = new Vector3(bossEff.position.x, bossEff.position.y, transform.position.z);
                UnityEngine.Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().moveSpeed = 15;
                UnityEngine.Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetTargetSpeed(15);
                UnityEngine.Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(0, 1.5f);

            }

        }
    }

    /// <summary>
    /// After the delay, moves the boss to x 0, y 8 at its current z over timeFly / 1.1 seconds
    /// (about 2.27 s at the default), then calls StartDown. The isIntro5 flag is set as the move
    /// begins.
    /// </summary>
    IEnumerator WaitToDown(TweenPosition tweenposition, float _timer)
    {
        yield return new WaitForSeconds(_timer);
        tweenposition.enabled = false;

        Hashtable ht = new Hashtable();
        ht.Add("position", new Vector3(0, 8f, transform.position.z)); 
        ht.Add("time", timeFly/ 1.1f);
        ht.Add("easetype", iTween.EaseType.easeInOutQuad);
        ht.Add("oncomplete", "StartDown");
        iTween.MoveTo(gameObject, ht);


        bossAnim[0].SetBool("isIntro5", true);
    }

    /// <summary>
    /// Landing: switches to the FIGHT hand-off state with a fresh timer, shakes the camera briefly,
    /// lowers the top and side guns, hides the leg effects and plays body dust.
    /// </summary>
    private void StartDown()
    {
        stateActive = STATEACTIVE.FIGHT;
        timeIntro = 0;
        isFfly = false;

        UnityEngine.Camera.main.GetComponent<CamMoveBehavior>().SetShakeAmp(1);
        UnityEngine.Camera.main.GetComponent<CamMoveBehavior>().Shake(0.3f);
        bossAnim[1].SetTrigger("isDown");
        bossAnim[2].SetTrigger("isDown");
        bossAnim[3].SetTrigger("isDown");
        PlayLegEffect(false);

        PlayEffectOnly((int)BOSSEFFECT.BODY_DUST2, true);

        head.GetComponent<TweenPosition>().enabled = false;
    }

    /// <summary>
    /// Starting by name lets DeathListenner stop it with StopCoroutine(string), which in Unity only
    /// stops coroutines started through the string overload.
    /// </summary>
    void StartFlyHead()
    {
         StartCoroutine("explosionMySelf");
    }

    void StartHeadDown()
    {
        Utils.CLog("-------------StartHeadDown");
    }

    /// <summary>
    /// Indices whose listGunDeath entry is 0 are skipped for both enabling and disabling.
    /// </summary>
    void ActiveNodeGun(int index, bool active, bool collider = true, bool decreateHPBoss = false, bool powerUp = false)
    {
        if(listGunDeath[index] != 0)
            ActiveNodeGunByIndex(index, active, collider, decreateHPBoss, powerUp);
    }

    /// <summary>
    /// Throttled to once every 0.1 s. The collider center is moved to the camera raycast hit near
    /// the boss: the world offset is divided by lossyScale.y and passed through
    /// Utils.TransformRotation. A sphere collider is preferred over a capsule; if neither exists,
    /// only the timestamp is updated.
    /// </summary>
    public override void CorrectCollider()
    {
        if (Time.time < lasttimecorrectcollider)
        {
            return;
        }

        Vector3 hit = UnityEngine.Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(transform.position, 20);

        SphereCollider sc = gameObject.GetComponent<SphereCollider>();
        if (sc != null)
        {
            Vector3 v = (hit - gameObject.transform.position) / transform.lossyScale.y;
            sc.center = Utils.TransformRotation(transform, v);
            sc.radius = colliderInfo.Radius / 2.0f;
        }
        else
        {
            CapsuleCollider cc = gameObject.GetComponent<CapsuleCollider>();
            if (cc != null)
            {
                Vector3 v = (hit - gameObject.transform.position) / transform.lossyScale.y;
                cc.center = Utils.TransformRotation(transform, v);
                cc.radius = colliderInfo.Radius / 2.0f;
                cc.height = colliderInfo.Height / 2.0f;
            }
            else
            {
            }
        }
        lasttimecorrectcollider = Time.time + 0.1f;
    }

    /// <summary>
    /// Switches all eight leg effects (indices 0 to 7) together.
    /// </summary>
    private void PlayLegEffect(bool value = true)
    {
        for (int i = (int)BOSSEFFECT.LEG_FIGHT_1; i <= (int)BOSSEFFECT.LEG_DUST_4; i++)
        {
            PlayEffectOnly(i, value);
        }
    }

    /// <summary>
    /// Plays id and deactivates the other leg effects. An id outside 0 to 7 is never played, and
    /// all eight leg effects are turned off.
    /// </summary>
    private void PlayEffect(int id, bool value = true)
    {
        for (int i = (int)BOSSEFFECT.LEG_FIGHT_1; i <= (int)BOSSEFFECT.LEG_DUST_4; i++)
        {
            if (i == id)
            {
                PlayEffectOnly(id, value);
            }
            else
            {
                SetActive(bossEffect[i], false);
            }
        }
    }

    /// <summary>
    /// Turning on activates the object and restarts its particle system if it has one. Turning off
    /// only deactivates it.
    /// </summary>
    private void PlayEffectOnly(int id, bool value)
    {
        if (value)
        {
            SetActive(bossEffect[id], true);
            if (bossEffect[id].particleSystem)
            {
                bossEffect[id].particleSystem.Play();
            }
        }
        else
        {
            SetActive(bossEffect[id], false);
        }
    }

    /// <summary>
    /// Calls SetActive only when the state would actually change.
    /// </summary>
    void SetActive(GameObject obj, bool value)
    {
        if (obj.activeSelf != value)
        {
            obj.SetActive(value);
        }
    }

    public override void UpdateDeathBehavior()
    {
    }

    /// <summary>
    /// While waiting for death, stops movement once waitStopMove has passed. After waitDeathTime it
    /// stops the explosion coroutine and marks the boss dead.
    /// </summary>
    public override void DeathListenner()
    {
        if (isWaitForDeath)
        {
            if (isActiveMove)
            {
                if (waitStopMove < Time.time)
                {
                    isActiveMove = false;
                }
            }

            if (waitDeathTime < Time.time)
            {
                StopCoroutine("explosionMySelf");
                isDeath = true;
            }
        }
    }

    /// <summary>
    /// Runs 16 steps 0.4 s apart. Steps 0 to 13 play explosion 1 or 6 (about even odds) at a random
    /// ExplosionPoint. Step 14 plays explosion 20 at BigExplosionPoint; all three name branches are
    /// identical. Step 15 waits another 1.5 s and hides the object only when it is named
    /// "Boss_006".
    /// </summary>
    public override IEnumerator explosionMySelf()
    {
        Vector3 pos = transform.position;
        for (int i = 0; i < 16; i++)
        {
            pos = BigExplosionPoint.transform.position;
            if (i == 15)
            {
                yield return new WaitForSeconds(1.5f);
                if (gameObject.name.CompareTo("Boss_006") == 0)
                {
                    gameObject.SetActive(false);
                }
            }
            else if (i == 14)
            {
                pos = BigExplosionPoint.transform.position;
                if (gameObject.name.CompareTo("Boss_005") == 0)
                {
                    Explosion.Play(20, pos, BigExplosionPoint.transform, true);
                }
                else if (gameObject.name.CompareTo("Boss_002") == 0)
                {
                    Explosion.Play(20, pos, BigExplosionPoint.transform, true);
                }
                else
                {
                    Explosion.Play(20, pos, BigExplosionPoint.transform, true);
                }
            }
            else
            {
                int explosionID = GameCore.Instance.RandomRange(0, 100) < 50 ? 1 : 6;
                int posindex = GameCore.Instance.RandomRange(0, ExplosionPoint.Length);
                pos = ExplosionPoint[posindex].transform.position;
                Explosion.Play(explosionID, pos, ExplosionPoint[posindex].transform, true);
            }

            // Star drops go to the first listStarDrop.Length steps, each placed at the camera
            // raycast hit for that step's explosion position.
            if (listStarDrop.Length > 0 && i < listStarDrop.Length)
            {
                Vector3 tempPosition = UnityEngine.Camera.main.gameObject.GetComponent<CamMoveBehavior>()
                    .GetRayCastHitPoint(pos, 20.3f);

                StarPatternHelper.CreateStarByPattern(tempPosition, listStarDrop[i]);
            }

            yield return new WaitForSeconds(0.4f);
        }
    }

    /// <summary>
    /// Fires a trigger on the animator selected by the enum value.
    /// </summary>
    void SetAnimGun(BOSSANIMDEF animID, string value)
    {
        bossAnim[(int)animID].SetTrigger(value);
    }

    /// <summary>
    /// Nothing changes if the death material fails to load or listMoreElem is null.
    /// </summary>
    private void ChangeMoreDeathMaterial()
    {
        Material newMat = ResourceManager.LoadMaterial(GetDeathMaterialName());
        if (newMat != null && listMoreElem != null)
        {
            for (int i = 0; i < listMoreElem.Length; i++)
            {
                if (listMoreElem[i] != null && listMoreElem[i].renderer)
                {
                    listMoreElem[i].renderer.material = newMat;
                }
            }
        }
    }
}
