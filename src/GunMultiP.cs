/*
 * Runs a multi-barrel turret enemy that aims itself on each call. Once the warm-up delay has
 * passed, every idle barrel whose timeShoot is past gets an endless coroutine firing bursts of
 * pooled bullets. Only the first barrel's coroutine sets the Animator's Attack trigger and plays
 * the shot sound, so the enemy gives one animation and one sound stream however many barrels it
 * has.
 */
using UnityEngine;
using System.Collections;

public class GunMultiP : Enemy
{
	public Animator GunAnim;	
	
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
		
		if(Time.time<TimeActive+weapon.waitingtime)
		{
			return;
		}
		
		for(int i =0 ; i<weapon.allBarrels.Length; i++)
		{
			if(!weapon.allBarrels[i].isBarrelActive && (weapon.allBarrels[i].timeShoot < Time.time) )
			{
				// Starting the coroutine by name lets StopCoroutine stop it by the same name, and
				// the BarrelInfo is passed as its single argument.
				StartCoroutine("SpawnBullet" ,weapon.allBarrels[i]);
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
				//Add Play Animation Fire - only play one time for the first one
				if(barrel == weapon.allBarrels[0] && GunAnim!= null)
				{
					// The trigger is set before the pool pop, so the animation plays even when no
					// bullet is available.
					GunAnim.SetTrigger("Attack");
				}
				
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
					
					// The bullet starts at the point the camera's ray cast returns for the muzzle
					// position, not at the muzzle itself.
					Bullets.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(barrel.pProjective.position,20.3f);
					
					Explosion.Play( 16, barrel.pProjective.position, 
						barrel.pProjective, true );
					
					Quaternion bulletrotation = barrel.pProjective.rotation;
					bulletrotation.x = 0.0f;
					bulletrotation.z = 0.0f;
					Bullets.transform.rotation = bulletrotation;
					
					Bullets.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[ barrel.iBulletID ].m_rootscale;
					
					GameCore.Instance.poolEnemyBullets.pushToPool (Bullets, barrel.iBulletID);
					
					if(barrel == weapon.allBarrels[0])
					{
						int iTempValue = Utils.GetBulletSoundId(barrel.iBulletID,weapon.bulletSpeed,gameObject.name,weapon.allBarrels.Length);
						if(iTempValue!=-1)
							SoundManager.instance.Play(iTempValue);	
					}
				}
				
				yield return new WaitForSeconds(weapon.bulletByBulletDt);
			}
			
			yield return new WaitForSeconds(weapon.spawnBySpawnDt);
		}
	}
}
