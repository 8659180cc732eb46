/*
 * A turret enemy that fires every barrel, each from its own endless burst coroutine. Barrel start
 * times are staggered once, so shots ripple across the barrels. Bullets spawn at the barrel's own
 * position with its full rotation.
 */
using UnityEngine;
using System.Collections;

public class MissleMultiProjectile : Enemy 
{
	/// <summary>
	/// Seconds between the first shots of neighbouring barrels.
	/// </summary>
	public const float DeltaTimeSynsShoot = 0.25f;
	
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

		if(requestInitBarrels)
		{
			// Runs once after the activation delay: with 3 barrels and Time.time = 10, they start
			// at 10, 10.25 and 10.5.
			for(int i=0; i<weapon.allBarrels.Length; ++i)
			{
				// stagger barrels for a smooth shoot
				weapon.allBarrels[i].timeShoot = Time.time + i * DeltaTimeSynsShoot;
				
			}
			requestInitBarrels = false;
		}

		
		for(int i=0; i<weapon.allBarrels.Length; ++i)
		{
			BarrelInfo barrel = (BarrelInfo)weapon.allBarrels[i];
			
			if(barrel.isBarrelActive) continue; 
			// The strict < starts a barrel on the first frame after its timeShoot; isBarrelActive
			// is then set, and later calls skip the barrel while it is.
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
					
					bulletInst.transform.position = barrel.pProjective.position;
					Explosion.Play(16, barrel.pProjective.position, barrel.pProjective, true);
					bulletInst.transform.rotation = barrel.pProjective.rotation;
					bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[((BarrelInfo)barrel).iBulletID].m_rootscale;
					
					GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, barrel.iBulletID);
					
					// With shootSync every barrel plays the shot sound, otherwise only barrel 0
					// does, and a GetBulletSoundId result of -1 plays nothing.
					bool playsound = false;
					if(shootSync) playsound = true;
					else if(barrel == weapon.allBarrels[0]) playsound = true;
					if(playsound)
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
			
			yield return new WaitForSeconds(weapon.spawnBySpawnDt);
		}
	}
}
