/*
 * Throws physics bullets in bursts. Each bullet gets a horizontal velocity along the barrel's
 * heading plus a random spread of up to 25 degrees either way. Bullets start at the camera raycast
 * point for the barrel position, and the first barrel plays one sound per burst.
 */
using System.Collections;
using UnityEngine;

public class BossPhysicalWeapon : BossWeapon
{

    public BossPhysicalWeapon()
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
                    this.ebscript = bulletInst.GetComponent<EnemyPhysicBullet>();
                    if (this.ebscript)
                    {
                        this.UpdateBulletInfo();
                        this.ebscript.Reborn();
                        this.ebscript.SetParent(base.gameObject);
                        Vector3 velocity;
                        velocity = default(Vector3);
                        velocity.y = 0f;
                        // Only the barrel's y Euler angle is used, so the velocity stays in the
                        // x–z plane. Example: a heading of 90 with zero spread gives π/2 radians,
                        // so velocity x = bulletSpeed and z = 0. A heading of 0 puts all of the
                        // speed along z.
                        float AngelY = barrel.pProjective.rotation.eulerAngles.y + GameCore.Instance.RandomRange(-25f, 25f);
                        float RadianY = 3.14159274f * AngelY / 180f;
                        velocity.x = this.weapon.bulletSpeed * Mathf.Sin(RadianY);
                        velocity.z = this.weapon.bulletSpeed * Mathf.Cos(RadianY);
                        bulletInst.GetComponent<EnemyPhysicBullet>().SetVelocity(velocity);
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
            // Unlike the other weapons, the sound plays once per burst after the loop, not once
            // per bullet.
            if (barrel == this.weapon.allBarrels[0])
            {
                int bulletsound = Utils.GetBulletSoundId(barrel.iBulletID, this.weapon.bulletSpeed, base.gameObject.name, weapon.allBarrels.Length);
                if (bulletsound != -1)
                {
                    SoundManager.instance.Play(bulletsound, 1f);
                }
            }
            yield return new WaitForSeconds(this.weapon.spawnBySpawnDt);
        }
    }
}
