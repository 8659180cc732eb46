/*
 * Fires endless bursts from each barrel it is given. Pooled bullets are placed directly at the
 * barrel's projective point with the barrel's full rotation. The weapon's bullet count and delays
 * set the rhythm, and ScaleBullet switches bullets to 1.5 times their root scale.
 */
using System.Collections;
using UnityEngine;

public class BossMissle : BossWeapon
{
    public BossMissle()
    {
    }
    public override IEnumerator SpawnBullet(BarrelInfo barrel)
    {
        while (true)
        {
            for (int i = 0; i < this.weapon.totalBulletPerDt; i++)
            {
                GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool(barrel.iBulletID);
                if (bulletInst != null)
                {
                    bulletInst.SetActive(true);
                    this.ebscript = bulletInst.GetComponent<EnemyBullet>();
                    if (this.ebscript)
                    {
                        this.UpdateBulletInfo();
                        this.ebscript.Reborn();
                        this.ebscript.SetParent(base.gameObject);
                    }
                    bulletInst.transform.position = barrel.pProjective.position;
                    bulletInst.transform.rotation = barrel.pProjective.rotation;
                    if (this.ScaleBullet)
                    {
                        bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale * 1.5f;
                    }
                    else
                    {
                        bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale;
                    }
                    GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, barrel.iBulletID);
                    // Sound is tied to the first barrel only and plays once for each bullet that
                    // barrel fires. It is skipped when GetBulletSoundId returns -1.
                    if (barrel == this.weapon.allBarrels[0])
                    {
                        int bulletsound = Utils.GetBulletSoundId(barrel.iBulletID, this.weapon.bulletSpeed, base.gameObject.name, weapon.allBarrels.Length);
                        if (bulletsound != -1)
                        {
                            SoundManager.instance.Play(bulletsound, 1f);
                        }
                    }
                }
                // The delay runs even when the pool had no bullet, so the burst takes the same
                // time either way.
                yield return new WaitForSeconds(this.weapon.bulletByBulletDt);
            }
            yield return new WaitForSeconds(this.weapon.spawnBySpawnDt);
        }
    }
}
