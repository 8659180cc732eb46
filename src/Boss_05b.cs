/*
 * Drives one boss through a scripted entrance, a two-phase attack loop and a death sequence.
 * CheckActive starts the entrance once isStart is set. StartFlyAway then tweens along MovePath one
 * iTween leg at a time, calling itself again on each completion, and FlyEnd switches the boss to
 * the fight state. Each frame, UpdateFight alternates FIGHT_1 and FIGHT_2 using the shared
 * timeStep timer and attack flags, while UpdateMove drifts the boss with the camera and sways it
 * side to side. UpdateDeath and UpdateDeathBehavior switch off the guns and effects and sink the
 * boss away.
 */
using System.Collections;
using UnityEngine;


public class Boss_05b : Boss
{

    private enum BOSSANIMDEF
    {
        HEAD = 0,
    }
    
    /// <summary>
    /// Values index the bossEffect array: FIGHT_1 is 0, FIGHT_2 is 1 and EFFSHOOT is 2.
    /// </summary>
    public enum BOSSEFFECT
    {
        NONEFFECT = -1,
        FIGHT_1,
        FIGHT_2,
        EFFSHOOT
    }  
    
    /// <summary>
    /// Most path legs take this many seconds. The fourth leg takes half of it (0.75 s), while the
    /// camera speed change is given the full value.
    /// </summary>
    private const float timeFly = 1.5f;

    public bool isStart;
    /// <summary>
    /// Index of the next MovePath point. After a leg is queued it equals the number of legs
    /// started, which picks that leg's effects and duration.
    /// </summary>
    private int countPoint;
    private bool isStartShoot;
    private bool isChangMaterialDeath;
    private bool isUnActive;
    /// <summary>
    /// Each FIGHT_1 timed action fires once per cycle because of these flags. FIGHT_2 reuses
    /// isAtt1.
    /// </summary>
    private bool isEff;
    private bool isAtt1;
    private bool isAtt2;
    /// <summary>
    /// Seconds spent in the current fight phase. Both phases share it, and it is reset to zero on
    /// each switch.
    /// </summary>
    private float timeStep;
    private float timeDeath;

    public override void InitElem()
    {
        isStart = false;
        countPoint = 0;
        isStartShoot = false;
        isChangMaterialDeath = false;
        isUnActive = false;
        isEff = false;
        isAtt1 = false;
        isAtt2 = false;
        timeStep = 0f;
        timeDeath = 0f;
    }
    public override void InitElemLate()
    {
        // Only half of starDrop is shared out across the drop slots.
        InitStartDrop(starDrop / 2);
    }
    
    /// <summary>
    /// Splits star evenly over listStarDrop and gives the remainder to the last slot, so the slots
    /// sum to star. For example, star 10 over 3 slots gives 3, 3, 4.
    /// </summary>
    private void InitStartDrop(int star)
    {
        int count = 0;
        Utils.CLog("total star: " + star);
        for (int i = 0; i < listStarDrop.Length; i++)
        {
            if (i == listStarDrop.Length - 1)
            {
                listStarDrop[i] = star - count;
            }
            else
            {
                listStarDrop[i] = star / listStarDrop.Length;
                count += listStarDrop[i];
            }
        }
    }
    
    /// <summary>
    /// Clears the flag before starting the path, so later frames do not restart the entrance.
    /// </summary>
    public override void CheckActive()
    {
        if (isStart)
        {
            isStart = false;
            GetComponent<TweenPosition>().duration = 1f;
            StartFlyAway();
            Utils.CLog("heheeh");
        }
    }
    
    public override void CheckBossWarning()
    {
    }
    
    /// <summary>
    /// In FIGHT_1, the boss shows the shot effect and raises its head at 0.2 s, enables gun node 0
    /// at 1 s, and at 2 s undoes both and hands over to FIGHT_2. In FIGHT_2, gun node 1 runs from
    /// 0.2 s to 3.5 s. timeStep is added after the checks, so each check sees the time up to the
    /// previous frame.
    /// </summary>
    public override void UpdateFight(BossDef.STEPFIGHT stepFight)
    {
        switch(stepFight)
        {
            case BossDef.STEPFIGHT.FIGHT_1:
                // The FIGHT_1 timer stays still until the boss starts moving, which the check at
                // the end of this method decides.
                if(!isActiveMove) break;
                if(timeStep > 0.2f && !isEff)
                {
                    Utils.CLog("-----------------up");
                    isEff = true;
                    PlayEffectOnly((int)BOSSEFFECT.EFFSHOOT, true);
                    bossAnim[0].SetTrigger("isUp");
                }
                else if(timeStep > 1f && !isAtt1)
                {
                    Utils.CLog("-----------------isDown");
                    isAtt1 = true;
                    ActiveNodeGun(0, true, true, true);
                }
                else if(timeStep > 2f && !isAtt2)
                {
                    Utils.CLog("-----------------reset");
                    isAtt2 = true;
                    timeStep = 0f;
                    ActiveNodeGun(0, false);
                    PlayEffectOnly((int)BOSSEFFECT.EFFSHOOT, false);
					bossAnim[0].SetTrigger("isDown");
                    isEff = false;
                    isAtt1 = false;
                    isAtt2 = false;
                    SetBossStepFight(BossDef.STEPFIGHT.FIGHT_2);
                }
                timeStep += Time.deltaTime;
            break;
            case BossDef.STEPFIGHT.FIGHT_2:
                
                if(timeStep > 0.2 && !isAtt1)
                {
                    isAtt1 = true;
                    ActiveNodeGun(1, true, true, true);
                }
                else if(timeStep > 3.5f)
                {
                    isAtt1 = false;
                    timeStep = 0f;
                    ActiveNodeGun(1, false);
                    SetBossStepFight(BossDef.STEPFIGHT.FIGHT_1);
                }
                timeStep += Time.deltaTime;
            break;
            case BossDef.STEPFIGHT.FIGHT_3:
            break;
        }
        
        // Once the boss's z falls below the camera's top edge computed for its y, movement starts
        // and gun node 2 is enabled. isActiveMove stops this from repeating.
        float y = UnityEngine.Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetTopCameraByY(this.transform.position.y);
        if(this.transform.position.z < y && !isActiveMove)
        {
            Utils.CLog("------------------: " + this.transform.position.z + "/" + y);
            isActiveMove = true;
            ActiveNodeGun(2, true, true, true);
        }
    }

    /// <summary>
    /// Each call sends the boss to MovePath[countPoint] and names itself as the oncomplete
    /// callback. The legs therefore chain until countPoint reaches the path length, and then FlyEnd
    /// runs. Nothing happens without a TweenPosition.
    /// </summary>
    public void StartFlyAway()
    {
        int lengPath = MovePath.Length;
        if(lengPath <= 0)
        {
            Utils.CLog("ERROR: Does not have aipath!");
            return;
        }
        TweenPosition com = gameObject.GetComponent<TweenPosition>();
        if(com != null)
        {
            if(countPoint < lengPath)
            {
                Utils.CLog("-------------StartFlyAway : " + MovePath[countPoint]);
                
                com.enabled = false;
                Hashtable hash = new Hashtable ();
                // countPoint is incremented here, so the checks below test the one-based number of
                // the leg just queued.
                hash.Add("position", MovePath[countPoint++]);
                if(countPoint == 1)
                {
                    PlayEffectOnly((int)BOSSEFFECT.FIGHT_1, true);
                    hash.Add("time", 3f);
                }
                else if(countPoint == 2)
                {
                    PlayEffectOnly((int)BOSSEFFECT.FIGHT_2, true);
                    PlayEffectOnly((int)BOSSEFFECT.FIGHT_1, false);
                    hash.Add("time", 3f);
                }
                else if(countPoint == 4)
                {
                    // On leg 4 the camera rig speeds up to 10 over timeFly seconds, while the boss
                    // covers the leg in half that time.
                    UnityEngine.Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetSpeed(10f, timeFly);
                    PlayEffectOnly((int)BOSSEFFECT.FIGHT_2, false);
                    PlayEffectOnly((int)BOSSEFFECT.FIGHT_1, true);
                    hash.Add("time", timeFly/2f);
                    
                }
                else
                {
                    hash.Add("time", timeFly);
                }
                Utils.CLog("-------------StartFlyAway : " + countPoint);
                hash.Add("easetype", iTween.EaseType.easeInOutQuad);
                hash.Add("oncomplete","StartFlyAway");
                iTween.MoveTo(gameObject, hash);
            }
            else
            {
                FlyEnd();
            }
        }
    }
    
    /// <summary>
    /// Turns the boss to 180 degrees on y over 0.5 s, then calls FlyEnd through iTween's
    /// oncomplete.
    /// </summary>
    public void StartRotate180()
    {
        Utils.CLog("-------------StartRotate180 end");
        Hashtable hash = new Hashtable ();
        hash.Add("rotation", new Vector3(0f, 180f, 0f));
        hash.Add("time", 0.5f);
        hash.Add("easetype", iTween.EaseType.easeInOutQuad);
        hash.Add("oncomplete","FlyEnd");
        iTween.RotateTo(gameObject, hash);
    }
    
    /// <summary>
    /// Flips the boss on y, turns both fight effects on, enters the FIGHT state, shows the HP bar,
    /// releases the player's cutscene and matches the camera's speed.
    /// </summary>
    public void FlyEnd()
    {
        Utils.CLog("FlyEnd");
        this.transform.Rotate(0f, 180f, 0f);
        PlayEffectOnly((int)BOSSEFFECT.FIGHT_1, true);
        PlayEffectOnly((int)BOSSEFFECT.FIGHT_2, true);
        SetBossState(BossDef.STATE.FIGHT);
        drawHPBar = true;
        GameInstance.playerscript.FinishCutScreenAction();
        SetMoveSpeed(UnityEngine.Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().moveSpeed);
    }
    
    /// <summary>
    /// rotateduration is a signed tilt kept near ±10. Sideways speed is moveSpeed * rotateduration
    /// / 16, so moveSpeed 16 with rotateduration 8 slides the boss 8 units per second. A tilt of
    /// exactly zero triggers a coin flip for the direction.
    /// </summary>
    public override void UpdateMove()
    {
        if(isActiveMove)
        {
            SetMoveSpeed(UnityEngine.Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().moveSpeed);
            Vector3 pos = transform.position;
            pos.z += Time.deltaTime * moveSpeed;
            bossPosition = GetBossPos(pos.x);
			//xoay dan
			if(rotateduration == 0)
			{
				if(GameCore.Instance.RandomRange(0, 100) < 50)
				{
           			transform.Rotate(0, 0, -Time.deltaTime * 5);
					rotateduration += Time.deltaTime * 5;
					moveDir = 2;
				}
				else
				{
					transform.Rotate(0, 0, Time.deltaTime * 5);
					rotateduration -= Time.deltaTime * 5;
					moveDir = 1;
				}
			}
			// Direction 1 tilts toward negative x and changes to direction 2 at x -3. Direction 2
			// mirrors this at +3, so the boss sways between the two limits.
			if(moveDir == 1)
			{
				if(pos.x <= -3f)
				{
					moveDir = 2;
				}
				if(rotateduration > -10)
				{
					transform.Rotate(0, 0, Time.deltaTime * 8);
					rotateduration -= Time.deltaTime * 5;
				}
			}
			if(moveDir == 2)
			{
				if(pos.x >= 3f)
				{
					moveDir = 1;
				}
				if(rotateduration < 10)
				{
					transform.Rotate(0, 0, -Time.deltaTime * 8);
					rotateduration += Time.deltaTime * 5;
				}
			}
			pos.x += Time.deltaTime * moveSpeed * (rotateduration/16);
            transform.position = pos;
        }
        // When the slow-down wait ends, speed returns to a fixed 3.
        if(isMoveSlow && waitMoveSlow < Time.time)
        {
            moveSpeed = 3f;
            isMoveSlow = false;
        }
    }

    /// <summary>
    /// Turning an effect on also restarts its particle system if it has one. Turning it off only
    /// deactivates the object.
    /// </summary>
    private void PlayEffectOnly(int id, bool value)
    {
        if(value)
        {
            SetActive(bossEffect[id], true);
            if(bossEffect[id].particleSystem)
            {
                bossEffect[id].particleSystem.Play();
            }
        }
        else
        {
            SetActive(bossEffect[id], false);
        }   
    }
    
    
    private void SetActive(GameObject obj, bool value)
    {
        if(obj.activeSelf != value)
        {
            obj.SetActive(value);
        }
    }
    
    private void ActiveNodeGun(int index, bool active, bool collider = true, bool decreateHPBoss = false, bool powerUp = false)
    {
        if(listGunDeath[index] != 0) //Nếu đạn bị bắn đủ số lượng thì ko cần làm lại.
            ActiveNodeGunByIndex(index, active, collider, decreateHPBoss, powerUp);
    }
    
    /// <summary>
    /// OnGUI uses crtHP and baseHP to draw the health percentage.
    /// </summary>
    public void SetCtrHP(int value)
    {
        crtHP = value;
    }
    
    public void SetBaseHP(int value)
    {
        baseHP = value;
    }

    /// <summary>
    /// On the first death frame, guns 0 to 2 and both fight effects are switched off once. After
    /// 7.5 s of death time the material is swapped once.
    /// </summary>
    public override void UpdateDeath()
    {
        base.UpdateDeath();
        if(!isUnActive)
        {
            isUnActive = true;
            ActiveNodeGun(0, false);
            ActiveNodeGun(1, false);
            ActiveNodeGun(2, false);
            PlayEffectOnly((int)BOSSEFFECT.FIGHT_1, false);
            PlayEffectOnly((int)BOSSEFFECT.FIGHT_2, false);
        }
        if(!isChangMaterialDeath && timeDeath > 7.5f)
        {
            ChangeBossDeathMaterial();
            isChangMaterialDeath = true;
        }
        timeDeath += Time.deltaTime;
    }
    
    /// <summary>
    /// While isDeath is set, the boss pitches at 5 degrees per second and moves at moveSpeed.
    /// Otherwise it pitches at 2 and moves at moveSpeed/2.5, which is 4 for a speed of 10.
    /// </summary>
    public override void UpdateDeathBehavior()
    {
        if(isDeath)
        {
            transform.Rotate(Time.deltaTime * 5, 0, 0);
            transform.Translate(Vector3.forward * Time.deltaTime * moveSpeed);
        }
        else
        {
            transform.Rotate(Time.deltaTime * 2, 0, 0);
            transform.Translate(Vector3.forward * Time.deltaTime * (moveSpeed/2.5f));
            
        }
    }
    
    /// <summary>
    /// Anchors the bar 10 units behind the boss on z and flips y for GUI coordinates. The fill is
    /// crtHP*100/baseHP, so 60 of 120 gives 50, and it shows 0 once HP is not positive.
    /// </summary>
    public override void OnGUI()
    {
        if(!drawHPBar || isWaitForDeath)
        {
            return;
        }
        if(IGMMng.Instance.IsPauseGame()) return;
        if(!isDeath)
        {
            Vector3 screenPos = UnityEngine.Camera.main.WorldToScreenPoint(new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z - 10));
            screenPos.y = (float) Screen.height - screenPos.y;
            if(crtHP > 0)
                HPBar.DrawHpBar(screenPos.x -30, screenPos.y, 60f, 4f, crtHP * 100/baseHP, Color.green);
            else
                HPBar.DrawHpBar(screenPos.x -30, screenPos.y, 60f, 4f, 0f, Color.green);
        }
    }
}
