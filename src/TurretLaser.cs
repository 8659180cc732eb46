/*
 * A turret enemy that fires every barrel from its own endless burst coroutine and shows a shoot
 * effect object for the length of each burst. Barrels start when their timeShoot passes, with no
 * staggering done here. The Attack trigger fires once per burst rather than once per shot.
 */
using UnityEngine;
using System.Collections;

public class TurretLaser : Enemy {
	public Animator LaserAnim;
	public GameObject ShootEffect;
	
	public override void FindAndShoot() 
	{
		if( WeaponRotateType == TurretRotateType.ROTATE_TO_PLAYER )
		{
			RotateToPlayer();
		}
		
		if( WeaponRotateType == TurretRotateType.ROTATE_AROUND )
		{
			TurretRotateAround();
		}
		
		if(Time.time < (TimeActive+weapon.waitingtime)) return;
		
		for(int i=0; i<weapon.allBarrels.Length; ++i)
		{
			BarrelInfo barrel = (BarrelInfo)weapon.allBarrels[i];
			
			if(barrel.isBarrelActive) continue; 
			if(barrel.timeShoot < Time.time)
			{
				StartCoroutine("SpawnBullet", barrel);
				barrel.isBarrelActive = true;
			}
		}
	}
	
	public override IEnumerator SpawnBullet(BarrelInfo barrel)
	{
		while(true)
		{
			// LaserAnim and ShootEffect are optional; each is null-checked where used.
			if(LaserAnim != null)
			{
				LaserAnim.SetTrigger("Attack");
			}
			
			if(ShootEffect != null)
			{
				// The effect stays on through every shot and its bulletByBulletDt wait, then turns
				// off for the spawnBySpawnDt pause.
				ShootEffect.SetActive(true);
			}
			
			for(int i=0; i<weapon.totalBulletPerDt;++i)
			{
				GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool(barrel.iBulletID);
				
				if(bulletInst != null && ((BarrelInfo)barrel).pProjective!=null)
				{
					bulletInst.SetActive(true);
					ebscript = bulletInst.GetComponent(typeof(EnemyBullet)) as EnemyBullet;
					if(ebscript)
					{
						UpdateBulletInfo();
						ebscript.Reborn();
					}
					
					// Bullets start at the camera raycast point for the barrel position, with only
					// the y and w components of its rotation kept.
					bulletInst.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(barrel.pProjective.position, 20.3f);
					Explosion.Play(16, barrel.pProjective.position, barrel.pProjective, true);
					Quaternion bulletrotation = barrel.pProjective.rotation;
					bulletrotation.x = 0;
					bulletrotation.z = 0;
					bulletInst.transform.rotation = bulletrotation;
					bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[((BarrelInfo)barrel).iBulletID].m_rootscale;
					
					GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, barrel.iBulletID);
					
					// Only barrel 0 plays the shot sound, so several barrels firing together
					// produce one sound per shot.
					if(barrel == weapon.allBarrels[0])
					{
						int bulletsound = Utils.GetBulletSoundId(barrel.iBulletID, weapon.bulletSpeed, this.gameObject.name, weapon.allBarrels.Length);
						if( bulletsound != -1 )
						{
							SoundManager.instance.Play(bulletsound, 1.0f);    
						}
					}
				}
				
				yield return new WaitForSeconds(weapon.bulletByBulletDt);
			}
			
			if(ShootEffect != null)
			{
				ShootEffect.SetActive(false);
			}
			
			yield return new WaitForSeconds(weapon.spawnBySpawnDt);
		}
	}
}
