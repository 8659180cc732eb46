/*
 * Spreads each burst across a row of formation targets. Before every burst, RandomFormation picks
 * a random starting column and gives each bullet slot a target x. SpawnBullet then hands target i
 * to bullet i through EnemyFlyBullet. The formationtarget array is sized once, from
 * totalBulletPerDt, on its first use.
 */
using UnityEngine;
using System.Collections;

public class BossBeeGameTurret : BossWeapon
{
    /// <summary>
    /// Target positions for the current burst, indexed by the bullet's number within the burst.
    /// </summary>
    private Vector3[] formationtarget;
    public float Distance;
    public int NumberPerRow;
    public BossBeeGameTurret()
    {
    }
    public override IEnumerator SpawnBullet(BarrelInfo barrel)
    {
        while (true)
        {
            RandomFormation();
            for (int i = 0; i < this.weapon.totalBulletPerDt; i++)
            {
                GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool(barrel.iBulletID);
                if (bulletInst != null)
                {
                    bulletInst.SetActive(true);
                    this.ebscript = bulletInst.GetComponent<EnemyFlyBullet>();
                    if (this.ebscript)
                    {
                        this.UpdateBulletInfo();
                        this.ebscript.Reborn();
                        this.ebscript.SetParent(base.gameObject);
                        (this.ebscript as EnemyFlyBullet).SetFormationTarget(this.formationtarget[i]);
                    }
                    bulletInst.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(barrel.pProjective.position, 20.3f);
                    Quaternion bulletrotation = barrel.pProjective.rotation;
                    bulletrotation.x = 0f;
                    bulletrotation.z = 0f;
                    bulletInst.transform.rotation = bulletrotation;
                    bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale * 1.5f;
                    GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, barrel.iBulletID);
                }
                yield return new WaitForSeconds(this.weapon.bulletByBulletDt);
            }
            yield return new WaitForSeconds(this.weapon.spawnBySpawnDt);
        }
    }

    private void RandomFormation()
    {
        if (this.formationtarget == null)
        {
            this.formationtarget = new Vector3[this.weapon.totalBulletPerDt];
            for (int i = 0; i < this.weapon.totalBulletPerDt; i++)
            {
                this.formationtarget[i] = default(Vector3);
            }
        }
        // Columns run from -NumberPerRow to NumberPerRow and wrap around. Example: with
        // NumberPerRow 2, Distance 1.5, a start of -1 and four bullets, the x values are -1.5, 0,
        // 1.5 and 3. A fifth bullet would wrap to column -2, giving x = -3.
        int ran = GameCore.Instance.RandomRange(-this.NumberPerRow, this.NumberPerRow);
        for (int i = 0; i < this.formationtarget.Length; i++)
        {
            // The target's y is the same 20.3 that is passed for the spawn point. Its z is one
            // unit less than the turret's current z.
            this.formationtarget[i].Set((float)((this.Distance) * (ran)), 20.3f, (float)(base.transform.position.z) - 1f);
            ran++;
            if (ran > this.NumberPerRow)
            {
                ran = -this.NumberPerRow;
            }
        }
    }
}
