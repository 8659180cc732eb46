/*
 * Holds one weapon's settings and fires it. UpdateInfo copies stats for the current map difficulty
 * from an EnemyInfo and sets when firing may begin. FindAndShoot aims the launcher on each call
 * and, from that time on, starts a SpawnBullet coroutine for each idle barrel whose shot time has
 * passed. The coroutine fires endless bursts until StopShoot ends it. The ebscript field is
 * shared: each new bullet's script is stored there before UpdateBulletInfo reads it.
 */
using UnityEngine;
using System.Collections;
using SoContants;

public class WeaponElement : MonoBehaviour {

	public WeaponInfo weapon;
	
	[HideInInspector]
	public RocketOption rocket;
	
	public new string name;
	public float activedelay;
	public TurretRotateType WeaponRotateType;
	public float RotateSpeed;
	
	[HideInInspector]
	public float activetime;
	
	[HideInInspector]
	public EnemyBullet ebscript;
	
	public void UpdateInfo (EnemyInfo info)
	{
		int difficulty = GameCore.Instance.mapDifficulty;
		
		weapon.totalBulletPerDt = info.totalBulletPerDt[difficulty];
		weapon.bulletByBulletDt = info.bulletByBulletDt[difficulty];
		weapon.spawnBySpawnDt = info.spawnBySpawnDt[difficulty];
		
		weapon.bulletSpeed = info.bulletSpeed[difficulty];
		weapon.bulletDamage = info.damage[difficulty];
		weapon.specialDamage = info.damagePerSecond[difficulty];
		weapon.damageDuration = info.damageDuration[difficulty];
		
		weapon.traprange = info.range[difficulty];
		weapon.waitingtime = info.watingtime[difficulty];
		
		rocket.Acceleration = info.acceleration[difficulty];
		rocket.Accuration = info.accuration[difficulty];
		rocket.TargetTime = info.targettime[difficulty];
		
		// With activedelay 2, firing begins 2 seconds after this call.
		activetime = Time.time + activedelay;
	}
	
	public void FindAndShoot ()
	{
		if (WeaponRotateType == TurretRotateType.ROTATE_TO_HERO) {
			RotateToPlayer ();
		}
		
		if (WeaponRotateType == TurretRotateType.ROTATE_AROUND) {
			TurretRotateAround ();
		}
		
		// Aiming happens before this check, so the launcher keeps tracking while it waits to fire.
		if (Time.time < activetime) {
			return;
		}
		
		foreach (BarrelInfo barrel in weapon.allBarrels) {
			if (!barrel.isBarrelActive && barrel.timeShoot < Time.time) {
				StartCoroutine ("SpawnBullet", barrel);
				barrel.isBarrelActive = true;
			}
		}
	}
	
	public void RotateToPlayer ()
	{
		if (weapon.barrelLauncher == null) {
			Utils.LogError (gameObject.name + " can not rotate to player because missing barrelLauncher");
			return;
		}
		
		Transform launcher = weapon.barrelLauncher.transform;
		// GetRayCastHitPoint at the launcher's height gives the point to aim at.
		Vector3 playerPoint = Camera.main.gameObject.GetComponent<CamMoveBehavior> ().GetRayCastHitPoint (GameInstance.mainPlayer.transform.position, launcher.position.y);
		Quaternion lookRotation = Quaternion.LookRotation (playerPoint - launcher.position);
		// The turn is capped at deltaTime * RotateSpeed degrees: RotateSpeed 90 at 60 frames per
		// second gives 1.5 degrees per frame.
		launcher.rotation = Quaternion.RotateTowards (launcher.rotation, lookRotation, Time.deltaTime * RotateSpeed);
	}
	
	public void TurretRotateAround ()
	{
		weapon.barrelLauncher.transform.Rotate (0, Time.deltaTime * RotateSpeed, 0);
	}
	
	public void UpdateBulletInfo ()
	{
		ebscript.SetSpeed (weapon.bulletSpeed);
		ebscript.SetDamage (weapon.bulletDamage);
		ebscript.SetTimeMakeDamage (weapon.damageDuration);
		ebscript.SetRocketInfo (rocket);
	}
	
	public virtual IEnumerator SpawnBullet (BarrelInfo barrel)
	{
		while (true) {
			// Timing example: 3 bullets, bulletByBulletDt 0.1 and spawnBySpawnDt 1 fire at 0, 0.1
			// and 0.2 seconds, and the next burst starts at 1.3.
			for (int i = 0; i < weapon.totalBulletPerDt; i++) {
				GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool (barrel.iBulletID);
				
				// A missing pooled bullet or projectile point skips that shot but still waits its
				// interval.
				if (bulletInst != null && barrel.pProjective != null) {
					bulletInst.SetActive (true);
					ebscript = bulletInst.GetComponent<EnemyBullet> ();
					if (ebscript) {
						UpdateBulletInfo ();
						ebscript.Reborn ();
					}
					
					CamMoveBehavior cam = Camera.main.gameObject.GetComponent<CamMoveBehavior> ();
					bulletInst.transform.position = cam.GetRayCastHitPoint (barrel.pProjective.position, 20.3f);
					Explosion.Play (16, barrel.pProjective.position, barrel.pProjective, true, 0);
					
					Quaternion bulletrotation = barrel.pProjective.rotation;
					bulletrotation.x = 0;
					bulletrotation.z = 0;
					bulletInst.transform.rotation = bulletrotation;
					bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet [barrel.iBulletID].m_rootscale;
					GameCore.Instance.poolEnemyBullets.pushToPool (bulletInst, barrel.iBulletID);
					
					PlayBulletSound (barrel);
				}
				
				yield return new WaitForSeconds (weapon.bulletByBulletDt);
			}
			
			yield return new WaitForSeconds (weapon.spawnBySpawnDt);
		}
	}
	
	protected void PlayBulletSound (BarrelInfo barrel)
	{
		// Only the first barrel plays sounds, so a volley across several barrels is heard once; -1
		// means no sound.
		if (barrel != weapon.allBarrels [0]) {
			return;
		}
		
		int bulletsound = Utils.GetBulletSoundId (barrel.iBulletID, weapon.bulletSpeed, gameObject.name, weapon.allBarrels.Length);
		if (bulletsound != -1) {
			SoundManager.instance.Play (bulletsound, 1);
		}
	}
	
	public void StopShoot ()
	{
		foreach (BarrelInfo barrel in weapon.allBarrels) {
			if (barrel.isBarrelActive) {
				// Stopping by name ends every SpawnBullet coroutine on this component at once;
				// clearing the flags lets FindAndShoot restart them.
				StopCoroutine ("SpawnBullet");
				barrel.isBarrelActive = false;
			}
		}
	}
}
