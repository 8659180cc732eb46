/*
 * Aims once at the player and flies at the speed captured in InitConfig. Within 15 units of the
 * player its speed changes by rocketinfo.Acceleration per second. If speed reaches exactly zero,
 * it bursts into four pooled bullets 90° apart, sometimes turned 45°, and deactivates.
 */
using UnityEngine;

public class EnemySignedBullet : EnemyBullet {

    public float BulletSpeed;
    public int BulletId;
    public Transform _Display;

    
    private bool firstmoveinit;
    private float currentspeed;

    public EnemySignedBullet()
    {

    }
    public override void InitConfig()
    {
        firstmoveinit = false;
        // The speed is captured during Init, so SetSpeed must come before Reborn.
        currentspeed = GetSpeed();
    }
    public override void Move()
    {
        if (!firstmoveinit)
        {
            transform.LookAt(GameInstance.mainPlayer.transform.position);
            // Resets the display child to world identity after aiming, so the visual does not tilt
            // with the heading.
            _Display.rotation = Quaternion.identity;
            firstmoveinit = true;
        }

        transform.position += transform.forward * Time.deltaTime * currentspeed;

        float distance = Vector3.Distance(transform.position, GameInstance.mainPlayer.transform.position);

        if (distance < 15)
        {
            currentspeed += Time.deltaTime * rocketinfo.Acceleration;
            // The clamp at zero makes the exact zero test below reachable when acceleration is
            // negative. A positive acceleration never triggers the burst.
            if (currentspeed < 0)
                currentspeed = 0;
        }

        if (currentspeed == 0)
        {
            BombExplose();
            gameObject.SetActive(false);
        }
    }

    private void BombExplose()
    {
        ImpactExplose(1);
        bool isrotate = false;
        // When RandomRange(0,100) returns below 50, all four children get an extra 45° turn.
        if (GameCore.Instance.RandomRange(0, 100) < 50)
        {
            isrotate = true;
        }
        CreateBullet(0,isrotate);
        CreateBullet(180, isrotate);
        CreateBullet(90, isrotate);
        CreateBullet(-90, isrotate);
    }

    private void CreateBullet(float angle,bool isrotate = false)
    {
        GameObject temp = GameCore.Instance.poolEnemyBullets.popFromPool(BulletId);
        if (temp != null)
        {
            temp.SetActive(true);
            EnemyBullet _enemybullet = temp.GetComponent<EnemyBullet>();
            if (_enemybullet)
            {
                // Speed is set before SetRocketInfo so the child's StartSpeed equals BulletSpeed.
                // Reborn runs last, after every setter.
                _enemybullet.SetSpeed(BulletSpeed);
                _enemybullet.SetDamage(GetDamage());
                _enemybullet.SetTimeMakeDamage(GetTimeMakeDamage());
                _enemybullet.SetRocketInfo(rocketinfo);
                _enemybullet.Reborn();
            }

            temp.transform.position = transform.position;
            temp.transform.rotation = Quaternion.Euler(0, angle, 0);
            if (isrotate)
            {
                temp.transform.Rotate(0, 45, 0);
            }
            // The child's scale comes from the per-BulletId entry in the enemy bullet data table.
            temp.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[BulletId].m_rootscale;
            GameCore.Instance.poolEnemyBullets.pushToPool(temp, BulletId);

        }
    }
}
