/*
 * Places one thorn bullet per barrel on demand instead of firing on a timer; its SpawnBullet
 * yields once and then ends. Attack aims at a given world point, while OneShoot uses each barrel's
 * own position. Both pass TotalThorn, DeltaMove and ThornDistance to EnemyThornBullet.
 */
using System.Collections;
using UnityEngine;

public class BossThornWeapon : BossWeapon
{
    public float DeltaMove;

    public float ThornDistance;

    public int TotalThorn;
    public BossThornWeapon()
    {
    }
    public override IEnumerator SpawnBullet(BarrelInfo barrel)
    {
        yield return null;
    }

    public void Attack(Vector3 pos)
    {
        for (int i = 0; i < this.weapon.allBarrels.Length; i++)
        {
            BarrelInfo barrel = this.weapon.allBarrels[i];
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
                    (this.ebscript as EnemyThornBullet).SetThornInfo(0, this.TotalThorn, this.DeltaMove, this.ThornDistance);
                }
                // Example: a hit point of (2, 0, 5), DeltaMove 1, ThornDistance 3 and forward (0,
                // 0, 1) give (2, -1, 8). The point is lowered by DeltaMove and then pushed
                // ThornDistance along the weapon's forward.
                Vector3 t = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(pos, 0f);
                t.y -= this.DeltaMove;
                t += base.transform.forward * this.ThornDistance;
                bulletInst.transform.position = t;
                Quaternion bulletrotation = barrel.pProjective.rotation;
                bulletrotation.x = 0f;
                bulletrotation.z = 0f;
                bulletInst.transform.rotation = bulletrotation;
                GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, barrel.iBulletID);
            }
        }
    }

    /// <summary>
    /// Works like Attack, except each thorn starts from its own barrel's position instead of one
    /// shared point. Barrels at different spots therefore give separate thorns.
    /// </summary>
    public override void OneShoot()
    {
        for (int i = 0; i < this.weapon.allBarrels.Length; i++)
        {
            BarrelInfo barrel = this.weapon.allBarrels[i];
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
                    (this.ebscript as EnemyThornBullet).SetThornInfo(0, this.TotalThorn, this.DeltaMove, this.ThornDistance);
                }
                Vector3 t = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(barrel.pProjective.position, 0f);
                t.y -= this.DeltaMove;
                t += base.transform.forward * this.ThornDistance;
                bulletInst.transform.position = t;
                Quaternion bulletrotation = barrel.pProjective.rotation;
                bulletrotation.x = 0f;
                bulletrotation.z = 0f;
                bulletInst.transform.rotation = bulletrotation;
                GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, barrel.iBulletID);
            }
        }
    }
}
