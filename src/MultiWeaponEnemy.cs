/*
 * Extends Enemy with sub weapons that fire alongside the main weapon. Init runs the base setup,
 * then copies each sub weapon's stats for the current map difficulty from enemy data looked up by
 * the sub weapon's name. FindAndShoot then aims and fires the main weapon and every sub weapon on
 * each call. It starts one SpawnBullet coroutine per idle barrel whose shot time has passed.
 */
using UnityEngine;
using SoContants;

public class MultiWeaponEnemy : Enemy
{
	public SubWeapon [] SubWeapons;	
	
	public override void Init() {
		base.Init();		
		LoadSubWeaponSetting();
	}

	private void LoadSubWeaponSetting ()
	{
		// Nothing is loaded when the array is null or empty.
		if (SubWeapons == null) {
			return;
		}
		
		if (SubWeapons.Length == 0) {
			return;
		}
		
		for (int i = 0; i < SubWeapons.Length; i++) {
			EnemyInfo info = GameCore.Instance.eData.getEnemyInfo (SubWeapons[i].name); 
			// A sub weapon with no matching entry keeps its existing values.
			if (info != null) {
				UpdateSubWeaponInfo(SubWeapons[i], info);				
			}
		}
	}
	
	private void UpdateSubWeaponInfo (SubWeapon subweapon, EnemyInfo info)
	{				
		// Every stat array is indexed by mapDifficulty, so each must have an entry for that level.
		subweapon.weapon.totalBulletPerDt = info.totalBulletPerDt[GameCore.Instance.mapDifficulty];
		subweapon.weapon.bulletByBulletDt = info.bulletByBulletDt[GameCore.Instance.mapDifficulty];
		subweapon.weapon.spawnBySpawnDt = info.spawnBySpawnDt[GameCore.Instance.mapDifficulty];		

		subweapon.weapon.bulletSpeed = info.bulletSpeed[GameCore.Instance.mapDifficulty];
		subweapon.weapon.bulletDamage = info.damage[GameCore.Instance.mapDifficulty];
		subweapon.weapon.specialDamage = info.damagePerSecond[GameCore.Instance.mapDifficulty];
		subweapon.weapon.damageDuration = info.damageDuration[GameCore.Instance.mapDifficulty];

		subweapon.weapon.traprange = info.range[GameCore.Instance.mapDifficulty];
		subweapon.weapon.waitingtime = info.watingtime[GameCore.Instance.mapDifficulty];
		
		subweapon.rocket.Acceleration = info.acceleration[GameCore.Instance.mapDifficulty];
		subweapon.rocket.Accuration = info.accuration[GameCore.Instance.mapDifficulty];
		subweapon.rocket.TargetTime = info.targettime[GameCore.Instance.mapDifficulty];		
						
		// Firing start time is now plus the sub weapon's own delay.
		subweapon.activetime = Time.time + subweapon.activedelay;
	}
		
	public override void FindAndShoot ()
	{						
		FindAndShootMainWeapon();
		
		for (int i = 0; i < SubWeapons.Length; i++) {
			FindAndShootSubWeapon (SubWeapons[i]);
		}		
	}
	
	public void FindAndShootSubWeapon(SubWeapon subweapon) 
	{						
		if (subweapon.WeaponRotateType == TurretRotateType.ROTATE_TO_HERO) {				
			RotateToPlayer (subweapon.weapon.barrelLauncher, subweapon.RotateSpeed);
		}
		
		if (subweapon.WeaponRotateType == TurretRotateType.ROTATE_AROUND) {				
			TurretRotateAround (subweapon.weapon.barrelLauncher, subweapon.RotateSpeed);
		}
				
		for (int i = 0; i < subweapon.weapon.allBarrels.Length; i++) {
			if (!subweapon.weapon.allBarrels [i].isBarrelActive 
					&& subweapon.weapon.allBarrels [i].timeShoot < Time.time) {
				// The coroutine runs on this enemy, and isBarrelActive keeps a barrel from getting
				// a second one until the flag is cleared.
				StartCoroutine ("SpawnBullet", subweapon.weapon.allBarrels [i]);
				subweapon.weapon.allBarrels [i].isBarrelActive = true;
			}
		}
	}
	
	public void FindAndShootMainWeapon() 
	{
		if (WeaponRotateType == TurretRotateType.ROTATE_TO_HERO) {				
			RotateToPlayer ();
		}
		
		if (WeaponRotateType == TurretRotateType.ROTATE_AROUND) {				
			TurretRotateAround ();
		}			
		
		// Staggers barrel start times once per request: with timeShootSync 0.5 and three barrels
		// they first fire at now, now+0.5 and now+1.0.
		if (requestInitBarrels)
		{
			for (int i = 0; i < weapon.allBarrels.Length; i++) {
				weapon.allBarrels [i].timeShoot = Time.time + i * timeShootSync;
			}
			
			requestInitBarrels = false;
		}
		
		for (int i = 0; i < weapon.allBarrels.Length; i++) {
			if (!weapon.allBarrels [i].isBarrelActive 
					&& weapon.allBarrels [i].timeShoot < Time.time) {
				StartCoroutine ("SpawnBullet", weapon.allBarrels [i]);
				weapon.allBarrels [i].isBarrelActive = true;				
			}
		}
	}
}
