/*
 * Chain of rising thorns. Each thorn rises along +y at 150 units/s until it has moved DeltaMove,
 * then plays its effect. If its index is below the total, it pops the next thorn from the pool,
 * ThornDistance ahead along forward, passing index + 1. SetThornInfo gives each thorn a one-second
 * lifetime.
 */
using UnityEngine;

public class EnemyThornBullet : EnemyBullet {

    public int BulletId;
    /// <summary>
    /// This GameObject hides the inherited BulletEffect field of the same name inside this class.
    /// </summary>
    public GameObject Effect;

    private int totalthorn;
    private int currentthorn;  

    private float DeltaMove;
    private float CurrentMove;
    private float ThornDistance;
    private bool isCreateNextThorn;

    public EnemyThornBullet()
    {
        
    }

    public void SetThornInfo(int current, int total, float movedistance, float thorndistance)
    {
        currentthorn = current;
        totalthorn = total;
        DeltaMove = movedistance;
        CurrentMove = 0;
        ThornDistance = thorndistance;
        // This must run after Reborn, which resets the lifetime to 10 s. CreateNextThorn keeps
        // that order.
        SetTimeLife(Time.time + 1);
        isCreateNextThorn = false;
        Effect.SetActive(false);
    }

    public override void Move()
    {
        // The flag stops the rise once the next thorn exists. CurrentMove can overshoot DeltaMove
        // by one frame's step.
        if (CurrentMove < DeltaMove && !isCreateNextThorn)
        {
            Vector3 movepos = transform.position;
            movepos.y += 150 * Time.deltaTime;
            transform.position = movepos;
            CurrentMove += 150 * Time.deltaTime;

            if (CurrentMove >= DeltaMove)
            {
                // A thorn whose current equals total starts no successor, so the chain stops there
                // (for example, 3 of 3).
                if (currentthorn < totalthorn)
                {
                    CreateNextThorn();
                    isCreateNextThorn = true;
                }
                
                PlayEffect();
            }
        }
    }
   
    private void PlayEffect()
    {
       
        Effect.SetActive(true);
        Effect.particleSystem.Play();
    }

    // pull a new node and use the info of teh previous node
    private void CreateNextThorn()
    {
        GameObject temp = GameCore.Instance.poolEnemyBullets.popFromPool(BulletId);
        if (temp != null)
        {
            temp.SetActive(true);
            EnemyBullet _enemybullet = temp.GetComponent<EnemyBullet>();
            if (_enemybullet)
            {
                _enemybullet.SetSpeed(GetSpeed());
                _enemybullet.SetDamage(GetDamage());
                _enemybullet.SetTimeMakeDamage(GetTimeMakeDamage());
                _enemybullet.SetRocketInfo(rocketinfo);
                _enemybullet.Reborn();
                (_enemybullet as EnemyThornBullet).SetThornInfo(currentthorn + 1, totalthorn, DeltaMove, ThornDistance);
            }
            // Uses the camera's raycast hit point under this thorn, lowered by DeltaMove so the
            // new thorn rises back to that level, then shifted ThornDistance along this thorn's
            // forward.
            Vector3 current_raycasthitpoint = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(transform.position,0);
            current_raycasthitpoint.y -= DeltaMove;
            current_raycasthitpoint += transform.forward * ThornDistance;

            temp.transform.position = current_raycasthitpoint;
            temp.transform.rotation = transform.rotation;
            GameCore.Instance.poolEnemyBullets.pushToPool(temp, BulletId);

        }


    }
}
