/*
 * Runs a single-barrel turret enemy. Each call aims it by its rotate type, and after the warm-up
 * delay it starts one endless coroutine on barrel 0. That coroutine fires bursts of pooled bullets
 * and sets the Attack animation trigger for every bullet. It keeps inShooting raised for the
 * length of each burst, so the follow-and-stop mode holds its aim while firing.
 */
using UnityEngine;
using System.Collections;

public class GunP1 : Enemy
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
		
		// In this mode the turret turns toward the player only while inShooting is false, which is
		// the spawnBySpawnDt pause between bursts.
		if(WeaponRotateType == TurretRotateType.FOLLOW_PLAYER_STOP_WHEN_SHOOT && inShooting == false)
		{
			RotateToPlayer();
		}
		
		if(Time.time<TimeActive+weapon.waitingtime)
		{
			return;
		}
		
		// Only the first barrel is checked, so any further entries in weapon.allBarrels never fire
		// here.
		if(!weapon.allBarrels[0].isBarrelActive && (weapon.allBarrels[0].timeShoot < Time.time) )
		{
			StartCoroutine("SpawnBullet" ,weapon.allBarrels[0]);
			weapon.allBarrels[0].isBarrelActive = true;
		}
	}
	
	public override IEnumerator SpawnBullet(BarrelInfo barrel)
	{
		while(true)
		{	
			inShooting = true;
			
			for(int i=0; i< weapon.totalBulletPerDt; ++i)
			{
				GunAnim.SetTrigger("Attack");
				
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
			
			// The flag is cleared only after the last bullet's bulletByBulletDt wait, so re-aiming
			// resumes from that point.
			inShooting = false;
			yield return new WaitForSeconds(weapon.spawnBySpawnDt);
		}
	}
}
