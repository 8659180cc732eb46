/*
 * Boss weapon that fires endless bursts from one barrel. The attack animation and a muzzle effect
 * are switched on around each burst. InitElem takes the animator from the parent's WeaponBossNode
 * when one exists; otherwise the inspector value stays. Each burst fires totalBulletPerDt bullets
 * bulletByBulletDt seconds apart, stops the animation and effect, then waits spawnBySpawnDt before
 * the next burst.
 */
using UnityEngine;
using System.Collections;

//Quai khung long trong rung

public class Boss1_MachineGun : BossWeapon
{
	public Animator gunAnim;
	public Transform effShoot;

    public override void InitElem()
    {
		WeaponBossNode nodWpBoss = (WeaponBossNode)transform.parent.GetComponent<WeaponBossNode>();
		// With a parent node, its first wpAnim entry replaces any animator assigned in the
		// inspector.
		if(nodWpBoss)
		{
			gunAnim = nodWpBoss.wpAnim[0];
		}
    }

    public override IEnumerator SpawnBullet(BarrelInfo barrel)
    {
        Utils.Log("SpawnBullet: BossWeapon=> " + weapon.totalBulletPerDt + "; "+weapon.bulletByBulletDt + "; " + weapon.spawnBySpawnDt);
        while (true)
        {
            // The animator is optional. effShoot must be assigned, since ActiveEffShot uses it
            // without a check.
            if (gunAnim)
            {
                gunAnim.SetTrigger("tgAtt_1");
            }
			ActiveEffShot(true);
            int count = 0;
            while (count < weapon.totalBulletPerDt)
            {
                GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool(barrel.iBulletID);
                // A null pop skips the shot, but the wait still runs and the shot still counts
                // toward the burst.
                if (bulletInst != null)
                {
                    bulletInst.SetActive(true);
                    ebscript = bulletInst.GetComponent<EnemyBullet>();
                    if (ebscript)
                    {
                        UpdateBulletInfo();

                        ebscript.Reborn();
                        ebscript.SetParent(gameObject);
                    }

                    bulletInst.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(barrel.pProjective.position, 20.3f);

                    Quaternion bulletrotation = barrel.pProjective.rotation;
                    bulletrotation.x = 0; bulletrotation.z = 0;
                    bulletInst.transform.rotation = bulletrotation;

                    if (ScaleBullet)
                        bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale * 1.5f;
                    else
                        bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale;
                    GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, barrel.iBulletID);

                    // play sound of bullet
                    if (barrel == weapon.allBarrels[0])
                    {
                        // Only the first barrel plays a sound. A result of -1 means no sound.
                        int bulletSoundId = Utils.GetBulletSoundId(barrel.iBulletID, weapon.bulletSpeed, gameObject.name, weapon.allBarrels.Length);
                        if (bulletSoundId != -1)
                            SoundManager.instance.Play(bulletSoundId, 1);
                    }
                }

                yield return new WaitForSeconds(weapon.bulletByBulletDt);
                count++;
            }
			if (gunAnim)
			{
				// This ends the attack animation that was started with tgAtt_1 at the top of the
				// burst.
				gunAnim.SetTrigger("tgStopAtt_1");
			}
			ActiveEffShot(false);
            yield return new WaitForSeconds(weapon.spawnBySpawnDt);
        }
    }
	
	/// <summary>
	/// The muzzle effect stays visible for the whole burst.
	/// </summary>
	private void ActiveEffShot(bool value)
	{
		effShoot.gameObject.SetActive(value);
	}
}
