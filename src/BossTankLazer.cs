/*
 * Fires endless bursts from each barrel, but first finds its owning FUBoss and stops all bursts
 * once that boss is waiting for death. The boss is looked up two or three levels up the parent
 * chain and then cached, so FindAndShoot depends on that hierarchy. Bullets spawn at the barrel
 * point with full rotation and 1.5 times their root scale.
 */
using System.Collections;
using UnityEngine;

public class BossTankLazer : BossWeapon
{
    /// <summary>
    /// The owning boss, cached on the first call to FindAndShoot.
    /// </summary>
    private FUBoss bossscript;
    public BossTankLazer()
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

    public override void FindAndShoot()
    {
        if (this.bossscript == null)
        {
            GameObject tempObject=null;
            // The grandparent is used when it is tagged "Boss". Otherwise the great-grandparent is
            // taken without checking its tag.
            if (base.transform.parent.parent.CompareTag("Boss"))
            {
                tempObject = base.transform.parent.parent.gameObject;
            }
            else
            {
                tempObject = base.transform.parent.parent.parent.gameObject;
            }
            this.bossscript = tempObject.GetComponent<FUBoss>();
        }
        if (this.bossscript.isWaitForDeath)
        {
            // StopCoroutine by name stops every SpawnBullet started on this component. The barrel
            // flags stay set, and the early return keeps the bursts from restarting.
            base.StopCoroutine("SpawnBullet");
            return;
        }
        for (int i = 0; i < this.weapon.allBarrels.Length; i++)
        {
            if (!this.weapon.allBarrels[i].isBarrelActive)
            {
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
                    bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale * 1.5f;
                    GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, barrel.iBulletID);
                }
                yield return new WaitForSeconds(this.weapon.bulletByBulletDt);
            }
            yield return new WaitForSeconds(this.weapon.spawnBySpawnDt);
        }
    }

    /// <summary>
    /// Turns at most 0.75 degrees toward the target per call. Once the remaining angle is 0.75 or
    /// less, it turns by exactly that amount. Example: being 2 degrees off takes three calls: 0.75,
    /// 0.75, then 0.5.
    /// </summary>
    public void RotateToTarget(Vector3 target)
    {
        Vector3 targetDir = target - base.transform.position;
        Vector3 forward = base.transform.forward;
        float phpn = Vector3.Angle(targetDir, forward);
        Vector3 vr = Vector3.Cross(targetDir, forward);
        if (phpn > 0.75f)
        {
            if (vr.y > 0f)
            {
                base.transform.Rotate(0f, -0.75f, 0f);
            }
            else
            {
                base.transform.Rotate(0f, 0.75f, 0f);
            }
        }
        else if (vr.y > 0f)
        {
            base.transform.Rotate(0f, -phpn, 0f);
        }
        else
        {
            base.transform.Rotate(0f, phpn, 0f);
        }
    }
}
