/*
 * A variant whose bursts launch each bullet straight from the barrel's projectile point with its
 * full rotation. It keeps the same timing, pooling, effect and sound steps as WeaponElement.
 */
using UnityEngine;
using System.Collections;

public class WeaponElementRocket : WeaponElement {

	public override IEnumerator SpawnBullet (BarrelInfo barrel)
	{
		while (true) {
			for (int i = 0; i < weapon.totalBulletPerDt; i++) {
				GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool (barrel.iBulletID);
				
				if (bulletInst != null && barrel.pProjective != null) {
					bulletInst.SetActive (true);
					ebscript = bulletInst.GetComponent<EnemyBullet> ();
					if (ebscript) {
						UpdateBulletInfo ();
						ebscript.Reborn ();
					}
					
					// Unlike the base, there is no camera projection to height 20.3, and the x and
					// z rotation components are kept.
					bulletInst.transform.position = barrel.pProjective.position;
					Explosion.Play (16, barrel.pProjective.position, barrel.pProjective, true, 0);
					
					bulletInst.transform.rotation = barrel.pProjective.rotation;
					bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet [barrel.iBulletID].m_rootscale;
					GameCore.Instance.poolEnemyBullets.pushToPool (bulletInst, barrel.iBulletID);
					
					PlayBulletSound (barrel);
				}
				
				yield return new WaitForSeconds (weapon.bulletByBulletDt);
			}
			
			yield return new WaitForSeconds (weapon.spawnBySpawnDt);
		}
	}
}
