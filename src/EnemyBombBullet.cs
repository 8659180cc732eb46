/*
 * Flies a bomb straight ahead and, after TimeActiveBomb seconds, bursts it into a symmetric fan of
 * pooled enemy bullets before hiding itself. InitConfig sets the burst time and the bullet count.
 * Update runs the base update and then the timer check. BombExplose lays out the fan angles that
 * CreateBullet uses to spawn, configure and aim each child.
 */
using UnityEngine;

public class EnemyBombBullet : EnemyBullet
{
    public float TimeActiveBomb;
    public int BulletId;
    public int NumberOfBullet = 3;
    public float Angle = 10.0f;
    public float SpeedBoost = 1.0f;

    private float timeactive;
    private int numberbullets;

    // Use this for initialization
    public override void InitConfig()
    {
        timeactive = Time.time + TimeActiveBomb;
        numberbullets = NumberOfBullet;
    }

    // Update is called once per frame
    public override void Update()
    {
        base.Update();
        CheckActiveBomb();
    }
    public override void Move()
    {
        base.transform.position += base.transform.forward * Time.deltaTime * GetSpeed();
    }

    private void CheckActiveBomb()
    {
        if(Time.time > timeactive)
        {
            BombExplose();
            // Deactivating the object stops further Update calls, so the burst happens once per
            // activation.
            gameObject.SetActive(false);
        }
    }

    private void BombExplose()
    {
        ImpactExplose(1);
        // Invalid settings fall back to 3 bullets, 10 degrees and a boost of 1; the Angle and
        // SpeedBoost fields on the component itself are overwritten.
        if (numberbullets <= 0)
        {
            numberbullets = 3;
        }
        if (Angle <= 0.0f)
        {
            Angle = 10f;
        }
        if (SpeedBoost <= 0.0f)
        {
            SpeedBoost = 1f;
        }
        // Odd counts put one bullet straight ahead and pairs at multiples of Angle: 5 bullets at
        // 10 degrees give 0, ±10 and ±20.
        if (numberbullets % 2 == 1)
        {
            CreateBullet(0f);
            numberbullets--;
            for (int i = 0; i < numberbullets; i += 2)
            {
                CreateBullet(((i / 2) + 1) * Angle);
                CreateBullet(-((i / 2) + 1) * Angle);
            }
        }
        else
        {
            // Even counts straddle the heading: 4 bullets at 10 degrees give ±5, then ±15.
            CreateBullet(Angle / 2);
            CreateBullet(-Angle / 2);
            numberbullets -= 2;
            for (int j = 0; j < numberbullets; j += 2)
            {
                float temp = ((j / 2) + 1) * Angle + Angle / 2;
                CreateBullet(temp);
                CreateBullet(-temp);
            }
        }
    }

    private void CreateBullet(float angle)
    {
        GameObject bulletinstance = GameCore.Instance.poolEnemyBullets.popFromPool(BulletId);
        if (bulletinstance != null)
        {
            bulletinstance.SetActive(true);
            EnemyBullet bulletcontroller = bulletinstance.GetComponent<EnemyBullet>();
            if (bulletcontroller)
            {
                // Each child takes this bomb's speed scaled by SpeedBoost, plus its damage, damage
                // timing and rocket info, and Reborn is called only after these are set.
                bulletcontroller.SetSpeed(GetSpeed() * SpeedBoost);
                bulletcontroller.SetDamage(GetDamage());
                bulletcontroller.SetTimeMakeDamage(GetTimeMakeDamage());
                bulletcontroller.SetRocketInfo(rocketinfo);
                bulletcontroller.Reborn();
            }
            bulletinstance.transform.position = this.transform.position;
            bulletinstance.transform.rotation = this.transform.rotation;
            // Each child starts at the bomb's position and heading, then yaws by its fan angle.
            bulletinstance.transform.Rotate(0f, angle, 0f);
            bulletinstance.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[BulletId].m_rootscale;
            GameCore.Instance.poolEnemyBullets.pushToPool(bulletinstance, BulletId);
        }
    }
}
