/*
 * A turret enemy that fires only its first barrel, in an endless burst coroutine framed by Attack
 * and Stop animator triggers. FindAndShoot starts the coroutine once the activation delay has
 * passed and sets isBarrelActive, which makes later calls skip the barrel.
 */
using UnityEngine;
using System.Collections;

public class MiniGun : Enemy 
{
	public Animator GunAnim;
	public bool RandomProjectile;
	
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
		
		// Only barrel 0 is used; other entries in weapon.allBarrels never fire here.
		BarrelInfo barrel = (BarrelInfo)weapon.allBarrels[0];
		if(barrel.isBarrelActive) return;
		
		if(barrel.timeShoot < Time.time)
		{
			StartCoroutine("SpawnBullet", barrel);
			barrel.isBarrelActive = true;
		}
	}
	
	public override IEnumerator SpawnBullet(BarrelInfo barrel)
	{
		while(true)
		{
			GunAnim.SetTrigger("Attack");
			
			// Each burst has totalBulletPerDt shots spaced bulletByBulletDt apart, then a
			// spawnBySpawnDt pause. A shot that finds no pooled bullet or no pProjective still
			// waits, so the timing stays fixed.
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
					
					// The bullet starts at the point returned by the main camera's
					// CamMoveBehavior.GetRayCastHitPoint for the barrel position, not at the
					// barrel itself.
					bulletInst.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(barrel.pProjective.position, 20.3f);
					Explosion.Play(16, barrel.pProjective.position, barrel.pProjective, true);
					
					Quaternion bulletrotation = barrel.pProjective.rotation;
					// Zeroing x and z keeps only the y and w quaternion components of the barrel
					// rotation.
					bulletrotation.x = 0;
					bulletrotation.z = 0;
					bulletInst.transform.rotation = bulletrotation;
					
					bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[((BarrelInfo)barrel).iBulletID].m_rootscale;
					
					if(RandomProjectile)
					{
						bulletInst.transform.Rotate(0, GameCore.Instance.RandomRange(-10,10), 0);
					}
					
					GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, ((BarrelInfo)barrel).iBulletID);
					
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
			
			GunAnim.SetTrigger("Stop");
			
			yield return new WaitForSeconds(weapon.spawnBySpawnDt);
		}
	}
}
