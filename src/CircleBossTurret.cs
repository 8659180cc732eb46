/*
 * Fires rings of bullets. Each burst spreads totalBulletPerDt bullets evenly around the barrel's
 * up axis. FindAndShoot starts one endless burst coroutine for each inactive barrel. Bullets start
 * at the camera raycast point for the barrel position, at 1.5 times their root scale.
 */
using System.Collections;
using UnityEngine;

public class CircleBossTurret : BossWeapon
{
    public CircleBossTurret()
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
            this.weapon.bulletByBulletDt = 0f;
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
                StartCoroutine("SpawnBullet", this.weapon.allBarrels[i]);
                this.weapon.allBarrels[i].isBarrelActive = true;
            }
        }
    }
    public override IEnumerator SpawnBullet(BarrelInfo barrel)
    {
        while (true)
        {
            for (int i = 0; i < this.weapon.totalBulletPerDt; i++)
            {

                // The count is cast to float before dividing, so the result is a float. Example:
                // 10 bullets give 36-degree steps from 0 to 324, and 7 bullets give about 51.43
                // degrees.
                float angle = (360 / ((float)this.weapon.totalBulletPerDt)) * i;
                Quaternion rotate = Quaternion.AngleAxis(angle, barrel.pProjective.up);
                GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool(barrel.iBulletID);
                if (bulletInst != null)
                {
                    bulletInst.SetActive(true);
                    this.ebscript = bulletInst.GetComponent<EnemyBullet>();
                    if (this.ebscript)
                    {
                        this.ebscript.Reborn();
                        this.UpdateBulletInfo();
                    }
                    bulletInst.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(barrel.pProjective.position, 20.3f);
                    // The rotation comes from the ring angle, not from the barrel's own rotation.
                    // Zeroing x and z keeps only the part about the vertical axis.
                    Quaternion bulletrotation = rotate;
                    bulletrotation.x = 0f;
                    bulletrotation.z = 0f;
                    bulletInst.transform.rotation = bulletrotation;
                    bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale * 1.5f;
                    GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, barrel.iBulletID);
                    // Every bullet from the first barrel plays the sound, so a 10-bullet ring can
                    // play it up to ten times.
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
            yield return new WaitForSeconds(this.weapon.spawnBySpawnDt);
        }
    }

}
