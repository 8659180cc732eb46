/*
 * Fires one laser bullet from the first barrel on a fixed period and shows a warning effect during
 * the two seconds before each shot. FindAndShoot is polled and advances the timer only while
 * IsDoNotPauseScreen returns false. OnBossWeaponActive starts the first period.
 */
using UnityEngine;

public class BossLazer1 : BossWeapon
{
    /// <summary>
    /// The Time.time at which the next shot fires.
    /// </summary>
    private float nextimefire;
    private GameObject sign;
    /// <summary>
    /// Set once the warning for the current period has been created, so CreateSign runs only once
    /// per period.
    /// </summary>
    private bool signed;
    public BossLazer1()
    {
    }

    public override void UsedMyConst()
    {
        if (this.weapon.totalBulletPerDt == 0)
        {
            this.weapon.totalBulletPerDt = 10;
        }
        if (this.weapon.bulletByBulletDt == 0f)
        {
            this.weapon.bulletByBulletDt = 0.2f;
        }
        if (this.weapon.spawnBySpawnDt == 0f)
        {
            this.weapon.spawnBySpawnDt = 1f;
        }
    }

    public override void OnBossWeaponActive()
    {
        this.nextimefire = Time.time + this.weapon.spawnBySpawnDt;
        this.signed = false;
    }

    public override void FindAndShoot()
    {
        if (!GameInstance.playerscript.IsDoNotPauseScreen())
        {
            this.LazerShoot();
        }
    }

    private void LazerShoot()
    {
        // This check runs before the fire check. Even if a frame lands past nextimefire, the sign
        // is created before the code below hides it. Example: with spawnBySpawnDt 5 and a shot at
        // t = 10, the sign appears at t = 13 and the next shot fires at t = 15. With a period of 2
        // s or less, the sign appears on the first call after a shot.
        if (Time.time > this.nextimefire - 2f && !this.signed)
        {
            this.signed = true;
            this.CreateSign();
        }
        if (Time.time > this.nextimefire)
        {
            this.nextimefire = Time.time + this.weapon.spawnBySpawnDt;
            this.signed = false;
            this.sign.SetActive(false);
            GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool(this.weapon.allBarrels[0].iBulletID);
            if (bulletInst != null)
            {
                bulletInst.SetActive(true);
                this.ebscript = bulletInst.GetComponent<EnemyBullet>();
                if (this.ebscript)
                {
                    this.ebscript.Reborn();
                    this.UpdateBulletInfo();
                    this.ebscript.SetParent(base.gameObject);
                }
                bulletInst.transform.position = this.weapon.allBarrels[0].pProjective.position;
                bulletInst.transform.rotation = this.weapon.allBarrels[0].pProjective.rotation;
                bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[this.weapon.allBarrels[0].iBulletID].m_rootscale * 1.5f;
                GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, this.weapon.allBarrels[0].iBulletID);
            }
        }
    }

    private void CreateSign()
    {
        this.sign = Explosion.Play(28, this.weapon.allBarrels[0].pProjective.position, null, true, 0f);
        this.sign.transform.parent = this.weapon.allBarrels[0].pProjective;
    }
}
