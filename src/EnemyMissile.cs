/*
 * Homing missile. InitConfig and RebornInit start a 9-second self-destruct and pick a start speed.
 * Move accelerates up to GetSpeed and switches phase on time: straight flight for one second,
 * turning toward the player for rocketinfo.TargetTime seconds, then straight again. Every impact
 * plays explosion 6.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyMissile : EnemyBullet {

    public const int ROCKET_STATE_INIT = 0;
    public const int ROCKET_STATE_FOLLOW_TARGET = 1;
    public const int ROCKET_STATE_LOST_TARGET = 2;

    private int moveState;
    private float InitTime;
    private float FollowTargetTime;
    
    private float CurrentSpeed;    
    public bool UseStartUpSpeed;
    // init implemnet say when actice pull out the object will to call the fuction

    public override void InitConfig()
    {
        // Runs from Init during Reborn, and RebornInit repeats the same setup. Deactivating the
        // object stops its coroutines, so a pending AutoExplode from an earlier use does not fire.
        StartCoroutine("AutoExplode");
        moveState = ROCKET_STATE_INIT;
        InitTime = Time.time + 1;
        // Example: TargetTime 3 at t=10 gives straight flight until 11, homing from 11 to 14, then
        // straight.
        FollowTargetTime = InitTime + rocketinfo.TargetTime;
        if (UseStartUpSpeed)
            CurrentSpeed = rocketinfo.StartSpeed;
        else
            CurrentSpeed = 0;
    }
    public override void RebornInit()
    {
        StartCoroutine("AutoExplode");
        moveState = ROCKET_STATE_INIT;
        InitTime = Time.time + 1;
        FollowTargetTime = InitTime + rocketinfo.TargetTime;
        if (UseStartUpSpeed)
            CurrentSpeed = rocketinfo.StartSpeed;
        else
            CurrentSpeed = 0;
    }
    public override void Move()
    {

        // Acceleration has no clamp, so the last step can push CurrentSpeed past the cap by one
        // frame's increment.
        if (CurrentSpeed< GetSpeed() )
        {
            CurrentSpeed += rocketinfo.Acceleration * Time.deltaTime;
        }

        if (Time.time<InitTime)
        {
            moveState = ROCKET_STATE_INIT;
        }
        else if(Time.time< FollowTargetTime)
        {
            moveState = ROCKET_STATE_FOLLOW_TARGET;
        }
        else
        {
            moveState = ROCKET_STATE_LOST_TARGET;
        }

        // Homing skips while there is no main player.
        if (moveState == ROCKET_STATE_FOLLOW_TARGET && GameInstance.mainPlayer!=null)
        {
            RotateToTarget(GameInstance.mainPlayer.transform.position);
        }
        // Moves along local z at CurrentSpeed, the missile's own ramped speed, instead of the base
        // speed.
        transform.Translate(0, 0, CurrentSpeed * Time.deltaTime, Space.Self);
    }
    public void RotateToTarget(Vector3 target)
    {
        Quaternion dirTarget = Quaternion.LookRotation(target - transform.position);

        // The turn rate in degrees per second is Accuration × 100, so 1.5 gives 150°/s.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, dirTarget, Time.deltaTime * rocketinfo.Accuration * 100);
    }
    
    public override void ImpactExplose(int objType)
    {
        // Both branches play the same explosion.
        if (objType == 0)
            Explosion.Play(6, transform.position);
        else
            Explosion.Play(6, transform.position);
    }
    public void ExplodeSelf()
    {
        Explosion.Play(6, transform.position);

        gameObject.SetActive(false);
    }

    IEnumerator AutoExplode()
    {
        yield return new WaitForSeconds(9f);
        ExplodeSelf();
    }
}
