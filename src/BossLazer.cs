/*
 * Gives every barrel its own endless burst coroutine. FindAndShoot starts SpawnBullet once for
 * each barrel whose isBarrelActive flag is clear, then sets the flag so later calls do not start a
 * second copy. Bullets are placed at the barrel's projective point with its full rotation, and
 * their scale is left unchanged.
 */
using System.Collections;
using UnityEngine;

public class BossLazer : BossWeapon
{
    public BossLazer()
    {
    }

    /// <summary>
    /// Fills any timing field that is zero with a default: 10 bullets per burst, 0.2 s between
    /// bullets and 1 s between bursts. Non-zero values are kept.
    /// </summary>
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

    public override void FindAndShoot()
    {
        for (int i = 0; i < this.weapon.allBarrels.Length; i++)
        {
            if (!this.weapon.allBarrels[i].isBarrelActive)
            {
                // The coroutine is started by name, so StopCoroutine("SpawnBullet") can stop it.
                StartCoroutine("SpawnBullet", this.weapon.allBarrels[i]);
                this.weapon.allBarrels[i].isBarrelActive = true;
            }
        }
    }

    public override IEnumerator SpawnBullet(BarrelInfo barrel)
    {
        Utils.Log("SpawnBullet: BossLazer");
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
                        this.ebscript.Reborn();
                        this.UpdateBulletInfo();
                        this.ebscript.SetParent(base.gameObject);
                    }
                    bulletInst.transform.position = barrel.pProjective.position;
                    bulletInst.transform.rotation = barrel.pProjective.rotation;
                    GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, barrel.iBulletID);
                }
                yield return new WaitForSeconds(this.weapon.bulletByBulletDt);
            }
            yield return new WaitForSeconds(this.weapon.spawnBySpawnDt);
        }
    }
}
