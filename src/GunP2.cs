/*
 * Runs a two-barrel turret enemy in which each barrel has its own Animator. After the warm-up
 * delay, a one-time setup driven by requestInitBarrels sets both barrels' start times. Then each
 * barrel whose time has passed gets an endless coroutine that sets its Animator's Attack trigger
 * and fires bursts of pooled bullets. Both coroutines write the one inShooting flag that the
 * follow-and-stop rotate mode reads.
 */
using UnityEngine;
using System.Collections;

public class GunP2 : Enemy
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
		
		// When shootSync is true, barrel 1 starts half a bullet interval later, so the barrels
		// alternate: with bulletByBulletDt at 0.2 s, barrel 0 fires at T and barrel 1 at T+0.1.
		// Otherwise both start at T.
		if(requestInitBarrels)
		{
			if(shootSync)
			{
				weapon.allBarrels[0].timeShoot = Time.time;
				weapon.allBarrels[1].timeShoot = Time.time + weapon.bulletByBulletDt/2.0f;
			}
			else
			{
				weapon.allBarrels[0].timeShoot = Time.time;
				weapon.allBarrels[1].timeShoot = Time.time;
			}
			requestInitBarrels = false;
		}
		
		// The test is strict, so a barrel whose timeShoot was just set to the current Time.time
		// starts on a later call. Indexes 0 and 1 need at least two barrels and two Animators.
		if(!weapon.allBarrels[0].isBarrelActive && (weapon.allBarrels[0].timeShoot < Time.time) )
		{
			// StartCoroutine by name passes a single argument, so TurretShootInfo carries the
			// barrel and its Animator together.
			StartCoroutine("SpawnBulletWithAnim" ,new TurretShootInfo(weapon.allBarrels[0],GunAnim[0]));
			weapon.allBarrels[0].isBarrelActive = true;
		}
		
		if(!weapon.allBarrels[1].isBarrelActive && (weapon.allBarrels[1].timeShoot < Time.time) )
		{
			StartCoroutine("SpawnBulletWithAnim" ,new TurretShootInfo(weapon.allBarrels[1],GunAnim[1]));
			weapon.allBarrels[1].isBarrelActive = true;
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
					
					Bullets.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(info.barrel.pProjective.position,20.3f);
					Explosion.Play( 16, info.barrel.pProjective.position, 
						info.barrel.pProjective, true );
					
					Quaternion bulletrotation = info.barrel.pProjective.rotation;
					bulletrotation.x = 0.0f;
					bulletrotation.z = 0.0f;
					Bullets.transform.rotation = bulletrotation;
					
					Bullets.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[ info.barrel.iBulletID ].m_rootscale;
					
					GameCore.Instance.poolEnemyBullets.pushToPool (Bullets, info.barrel.iBulletID);
					
					if(info.barrel == weapon.allBarrels[0])
					{
						int iTempValue = Utils.GetBulletSoundId(info.barrel.iBulletID,weapon.bulletSpeed,gameObject.name,weapon.allBarrels.Length);
						if(iTempValue!=-1)
							SoundManager.instance.Play(iTempValue);		
					}
				}
				
				yield return new WaitForSeconds(weapon.bulletByBulletDt);
			}
			
			// inShooting is shared by both coroutines, so when their bursts overlap, the first to
			// finish clears it while the other is still firing.
			inShooting = false;
			yield return new WaitForSeconds(weapon.spawnBySpawnDt);			
		}
	}
}
