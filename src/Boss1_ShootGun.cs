/*
 * Fires a barrel's bullets in timed bursts using instances from the enemy-bullet pool, with a
 * muzzle particle and a gun animation on each shot. SpawnBullet runs as an endless coroutine for
 * one barrel. It switches the effShoot object on for the burst, then places, orients and scales
 * each pooled bullet, and switches the object off for the pause between bursts. InitElem can
 * replace gunAnim with an animator taken from a WeaponBossNode on the parent. Counts and delays
 * come from the weapon data held by BossWeapon.
 */
using System.Collections;
using UnityEngine;

public class Boss1_ShootGun : BossWeapon
{
    public Animator gunAnim;
    public Transform effShoot;
    public Boss1_ShootGun()
    {
    }

    public override void InitElem()
    {
        // Only the first entry of wpAnim is used. When the parent has no WeaponBossNode, gunAnim
        // keeps whatever was assigned before.
        WeaponBossNode weaponBossNode = base.transform.parent.GetComponent<WeaponBossNode>();
        if (weaponBossNode)
        {
            this.gunAnim = weaponBossNode.wpAnim[0];
        }
    }

    public override IEnumerator SpawnBullet(BarrelInfo barrel)
    {
        Utils.Log("SpawnBullet: BossWeapon=> " + this.weapon.totalBulletPerDt + "; " + this.weapon.bulletByBulletDt + "; " + this.weapon.spawnBySpawnDt);
        while (true)
        {
            ActiveEffShot(true);
            // With totalBulletPerDt 3, bulletByBulletDt 0.2 and spawnBySpawnDt 1, a burst waits 3
            // × 0.2 = 0.6 s and then pauses 1 s, so one cycle lasts 1.6 s. The wait also runs when
            // the pool returns null, so a missing bullet still takes its time slot in the burst.
            for (int i = 0; i < this.weapon.totalBulletPerDt; i++)
            {
                GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool(barrel.iBulletID);
                if (bulletInst != null)
                {
                    if (gunAnim)
                    {
                        gunAnim.SetTrigger("trAtt_1");
                    }
                    PlayEffShoot();
                    bulletInst.SetActive(true);
                    this.ebscript = bulletInst.GetComponent<EnemyBullet>();
                    if (this.ebscript)
                    {
                        this.UpdateBulletInfo();
                        this.ebscript.Reborn();
                        this.ebscript.SetParent(base.gameObject);
                    }
                    bulletInst.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(barrel.pProjective.position, 20.3f);
                    // Zeroing the quaternion's x and z components leaves only the y and w parts.
                    // The bullet therefore takes only the barrel's turn about the vertical axis.
                    Quaternion bulletrotation = barrel.pProjective.rotation;
                    bulletrotation.x = 0f;
                    bulletrotation.z = 0f;
                    bulletInst.transform.rotation = bulletrotation;
                    if (this.ScaleBullet)
                    {
                        bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale * 1.5f;
                    }
                    else
                    {
                        bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale;
                    }
                    GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, barrel.iBulletID);
                    // Sound plays only for bullets of the first barrel, so a weapon with several
                    // barrels sounds once per shot instead of once per barrel. A result of -1 from
                    // GetBulletSoundId means no sound is played.
                    if (barrel == this.weapon.allBarrels[0])
                    {
                        int bulletsound = Utils.GetBulletSoundId(barrel.iBulletID, this.weapon.bulletSpeed, base.gameObject.name, this.weapon.allBarrels.Length);
                        if (bulletsound != -1)
                        {
                            SoundManager.instance.Play(bulletsound, 1f);
                        }
                    }
                }
                yield return new WaitForSeconds(this.weapon.bulletByBulletDt);
            }
            ActiveEffShot(false);
            yield return new WaitForSeconds(this.weapon.spawnBySpawnDt);
        }
    }

    private void ActiveEffShot(bool value)
    {
        this.effShoot.gameObject.SetActive(value);
    }

    private void PlayEffShoot()
    {
        // Calling Stop before Play restarts the particle from the beginning on every bullet,
        // instead of letting an effect that is already running carry on.
        this.effShoot.GetComponent<ParticleSystem>().Stop();
        this.effShoot.GetComponent<ParticleSystem>().Play();
    }
}
