/*
 * A spider enemy that fires exactly two barrels, each from its own endless coroutine started by
 * name with a TurretShootInfo pairing the barrel with GunAnim[0]. Both barrels share that one
 * animator, and only barrel 0's coroutine sets its Attack trigger and plays the shot sound.
 */
using UnityEngine;
using System.Collections;

public class Spider_P2 : SpiderBase 
{
	/// <summary>
	/// Only element 0 is read, so at least one animator must be assigned, and weapon.allBarrels
	/// needs at least two entries.
	/// </summary>
	public Animator[] GunAnim;
	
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
			// With shootSync, barrel 1 starts half a shot interval after barrel 0:
			// bulletByBulletDt 0.2 gives a 0.1 s offset, so the barrels alternate. Otherwise both
			// start together.
			if(shootSync)
			{
				weapon.allBarrels[0].timeShoot = Time.time;
				weapon.allBarrels[1].timeShoot = Time.time + (weapon.bulletByBulletDt/2.0F);
			}
			else
			{
				weapon.allBarrels[0].timeShoot = Time.time;
				weapon.allBarrels[1].timeShoot = Time.time;
			}
			requestInitBarrels = false;
		}
		
			// Each barrel starts its coroutine on the first frame after its timeShoot;
			// isBarrelActive then makes later calls skip it.
			if(!weapon.allBarrels[0].isBarrelActive && weapon.allBarrels[0].timeShoot < Time.time)
			{
				StartCoroutine("SpawnBulletWithAnim", new TurretShootInfo(weapon.allBarrels[0], GunAnim[0]));
				weapon.allBarrels[0].isBarrelActive = true;
			}
		if(!weapon.allBarrels[1].isBarrelActive && weapon.allBarrels[1].timeShoot < Time.time)
			{
				StartCoroutine("SpawnBulletWithAnim", new TurretShootInfo(weapon.allBarrels[1], GunAnim[0]));
				weapon.allBarrels[1].isBarrelActive = true;
			}
	}
	public IEnumerator SpawnBulletWithAnim(TurretShootInfo info)
	{
		while(true)
		{
			for(int i=0; i<weapon.totalBulletPerDt;++i)
			{
				if(info.barrel == weapon.allBarrels[0])
				{
					// The trigger is set before every shot of barrel 0, not once per burst.
					GunAnim[0].SetTrigger("Attack");
				}

				GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool(info.barrel.iBulletID);
				
				if(bulletInst != null && ((BarrelInfo)info.barrel).pProjective!=null)
				{
					bulletInst.SetActive(true);
					ebscript = bulletInst.GetComponent(typeof(EnemyBullet)) as EnemyBullet;
					if(ebscript)
					{
						UpdateBulletInfo();
						ebscript.Reborn();
					}
					
					// As in MiniGun, the bullet is placed at the camera raycast point for the
					// barrel, with only the y and w components of the barrel rotation kept.
					bulletInst.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(info.barrel.pProjective.position, 20.3f);	
					Explosion.Play(16, info.barrel.pProjective.position, info.barrel.pProjective, true);
					Quaternion bulletrotation = info.barrel.pProjective.rotation;
					bulletrotation.x = 0;
					bulletrotation.z = 0;
					bulletInst.transform.rotation = bulletrotation;
					bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[info.barrel.iBulletID].m_rootscale;
					GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, info.barrel.iBulletID);
					
					if(info.barrel == weapon.allBarrels[0])
					{
						int bulletsound = Utils.GetBulletSoundId(info.barrel.iBulletID, weapon.bulletSpeed, this.gameObject.name, weapon.allBarrels.Length);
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
