/*
 * Runs a three-barrel turret enemy with one Animator per barrel. Each call aims it by its rotate
 * type. After the warm-up delay, a one-time setup driven by requestInitBarrels sets the barrels'
 * start times, and each barrel whose time has passed gets an endless coroutine. That coroutine
 * sets its Animator's Attack trigger and fires bursts of pooled bullets. All three coroutines
 * write the shared inShooting flag that the follow-and-stop mode reads.
 */
using UnityEngine;
using System.Collections;

public class GunP3 : Enemy
{
	public Animator[] GunAnim;
	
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
		
		if(WeaponRotateType == TurretRotateType.FOLLOW_PLAYER_STOP_WHEN_SHOOT && inShooting == false)
		{
			RotateToPlayer();
		}
		
		if(Time.time<TimeActive+weapon.waitingtime)
		{
			return;
		}
		
		// With shootSync, only barrel 1 is offset by half a bullet interval, while barrels 0 and 2
		// share a start time: with bulletByBulletDt at 0.4 s, barrels 0 and 2 fire at T and barrel
		// 1 at T+0.2.
		if(requestInitBarrels)
		{
			if(shootSync)
			{
				weapon.allBarrels[0].timeShoot = Time.time;
				weapon.allBarrels[1].timeShoot = Time.time + weapon.bulletByBulletDt/2.0f;
				weapon.allBarrels[2].timeShoot = Time.time;
			}
			else
			{
				weapon.allBarrels[0].timeShoot = Time.time;
				weapon.allBarrels[1].timeShoot = Time.time;
				weapon.allBarrels[2].timeShoot = Time.time;
			}
			requestInitBarrels = false;
		}
		
		// The three checks are independent, so barrels may start on different calls. Indexes 0 to
		// 2 need three barrels and three Animators.
		if(!weapon.allBarrels[0].isBarrelActive && (weapon.allBarrels[0].timeShoot < Time.time) )
		{
			StartCoroutine("SpawnBulletWithAnim" ,new TurretShootInfo(weapon.allBarrels[0],GunAnim[0]));
			weapon.allBarrels[0].isBarrelActive = true;
		}
		
		if(!weapon.allBarrels[1].isBarrelActive && (weapon.allBarrels[1].timeShoot < Time.time) )
		{
			StartCoroutine("SpawnBulletWithAnim" ,new TurretShootInfo(weapon.allBarrels[1],GunAnim[1]));
			weapon.allBarrels[1].isBarrelActive = true;
		}
		
		if(!weapon.allBarrels[2].isBarrelActive && (weapon.allBarrels[2].timeShoot < Time.time) )
		{
			StartCoroutine("SpawnBulletWithAnim" ,new TurretShootInfo(weapon.allBarrels[2] ,GunAnim[2]));
			weapon.allBarrels[2].isBarrelActive = true;
		}
		
	}
	
	public IEnumerator SpawnBulletWithAnim(TurretShootInfo info)
	{
		while(true)
		{	
			inShooting = true;
			
			for(int i=0; i< weapon.totalBulletPerDt; ++i)
			{
				info.anim.SetTrigger("Attack");
				
				GameObject Bullets = GameCore.Instance.poolEnemyBullets.popFromPool (info.barrel.iBulletID);
				if(Bullets!=null && info.barrel.pProjective!=null)
				{
					Bullets.SetActive(true);
					
					ebscript = Bullets.GetComponent<EnemyBullet>();
					if(ebscript)
					{
						UpdateBulletInfo();
						ebscript.Reborn();
					}
					
					Bullets.transform.position =  Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(info.barrel.pProjective.position,20.3f);
					Explosion.Play( 16, info.barrel.pProjective.position, 
						info.barrel.pProjective, true );
					
					Quaternion bulletrotation = info.barrel.pProjective.rotation;
					bulletrotation.x = 0.0f;
					bulletrotation.z = 0.0f;
					Bullets.transform.rotation = bulletrotation;
					
					Bullets.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[ info.barrel.iBulletID ].m_rootscale;
					
					GameCore.Instance.poolEnemyBullets.pushToPool (Bullets, info.barrel.iBulletID);
					
					// Only barrel 0's shots play a sound, so barrels 1 and 2 fire silently. Barrel
					// 2 shares barrel 0's timing, so its shots still line up with that sound.
					if(info.barrel == weapon.allBarrels[0])
					{
						int iTempValue = Utils.GetBulletSoundId(info.barrel.iBulletID,weapon.bulletSpeed,gameObject.name,weapon.allBarrels.Length);
						if(iTempValue!=-1)
							SoundManager.instance.Play(iTempValue);		
					}
				}
				
				yield return new WaitForSeconds(weapon.bulletByBulletDt);
			}
			
			// Any barrel's coroutine clears the flag at the end of its burst, so re-aiming can
			// resume while another barrel is still firing.
			inShooting = false;
			yield return new WaitForSeconds(weapon.spawnBySpawnDt);			
		}
	}
}
