/*
 * Only sets default timings for fields that are zero; its FindAndShoot does nothing, so it never
 * starts bursts itself.
 */
using UnityEngine;

public class BossTankWeapon : BossWeapon
{
    public BossTankWeapon()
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
    }
}
