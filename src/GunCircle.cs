/*
 * Runs a turret enemy that aims itself on each call and, after a warm-up delay, gives every idle
 * barrel whose start time has passed its own endless firing coroutine. Each coroutine fires bursts
 * of pooled bullets and keeps only their heading about the y axis. Only the first barrel plays the
 * particle flash and the shot sound.
 */
using UnityEngine;
using System.Collections;

public class GunCircle : Enemy
{
	public	GameObject ShootEffect;	
	
	public override void FindAndShoot()
	{		
		if(WeaponRotateType == TurretRotateType.NOT_ROTATE)
		{
			RotateToPlayer();
		}
		
		if(WeaponRotateType == TurretRotateType.ROTATE_AROUND)
		{
			TurretRotateAround();
		}
		
		// Aiming runs before this check, so the turret still turns during the weapon.waitingtime
		// seconds after TimeActive.
		if(Time.time<TimeActive+weapon.waitingtime)
		{
			return;
		}
		
		for(int i =0 ; i<weapon.allBarrels.Length; i++)
		{
			if(!weapon.allBarrels[i].isBarrelActive && (weapon.allBarrels[i].timeShoot < Time.time) )
			{
				StartCoroutine("SpawnBullet" ,weapon.allBarrels[i]);
				// Marking the barrel active keeps later calls from starting a second coroutine for
				// the same barrel.
				weapon.allBarrels[i].isBarrelActive = true;
			}
		}
	}
	
	public override IEnumerator SpawnBullet(BarrelInfo barrel)
	{
		while(true)
		{			
			for(int i=0; i< weapon.totalBulletPerDt; ++i)
			{
				GameObject Bullets = GameCore.Instance.poolEnemyBullets.popFromPool (barrel.iBulletID);	
				if(Bullets!=null && barrel.pProjective!=null)
				{
					Bullets.SetActive(true);
					
					ebscript = Bullets.GetComponent<EnemyBullet>();
					if(ebscript)
					{
						UpdateBulletInfo();
						ebscript.Reborn();
					}
					
					Bullets.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(barrel.pProjective.position,20.3f);
					
					Explosion.Play( 16, barrel.pProjective.position, 
						barrel.pProjective, true );
					
					Quaternion bulletrotation = barrel.pProjective.rotation;
					// Zeroing x and z leaves only the y and w components, so the bullet keeps the
					// barrel's turn about the y axis without its tilt.
					bulletrotation.x = 0.0f;
					bulletrotation.z = 0.0f;
					Bullets.transform.rotation = bulletrotation;
					
					Bullets.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[ barrel.iBulletID ].m_rootscale;
					
					GameCore.Instance.poolEnemyBullets.pushToPool (Bullets, barrel.iBulletID);
					if(barrel == weapon.allBarrels[0])
					{
						PlayShootEffect();
						
						int iTempValue = Utils.GetBulletSoundId(barrel.iBulletID,weapon.bulletSpeed,gameObject.name,weapon.allBarrels.Length);
						if(iTempValue!=-1)
							SoundManager.instance.Play(iTempValue);	
					}
					
				}
				// This wait runs even when the pool gave no bullet, so a missed shot still takes
				// its slot. With 3 bullets per burst, 0.1 s between bullets and 1 s between
				// bursts, shots fire at 0, 0.1 and 0.2 s, and the next burst starts at 1.3 s.
				yield return new WaitForSeconds(weapon.bulletByBulletDt);
			}
			
			yield return new WaitForSeconds(weapon.spawnBySpawnDt);
		}
	}
	
	void PlayShootEffect()
	{
		// Clearing before emitting drops particles left from the previous shot, so each shot
		// restarts the flash.
		ShootEffect.particleEmitter.ClearParticles();
		ShootEffect.particleEmitter.Emit();	
	}
}
