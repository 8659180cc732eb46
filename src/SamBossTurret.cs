/*
 * Boss turret that by default fires two-bullet bursts half a second apart, with 1.5 seconds
 * between bursts, starting one coroutine per idle barrel.
 */
using UnityEngine;

public class SamBossTurret : BossWeapon {

	public override void UsedMyConst()
	{
		if(weapon.totalBulletPerDt == 0)
		{
			weapon.totalBulletPerDt = 2;
		}
		if(weapon.bulletByBulletDt == 0f)
		{
			weapon.bulletByBulletDt = 0.5f;
		}
		if(weapon.spawnBySpawnDt == 0f)
		{
			weapon.spawnBySpawnDt = 1.5f;
		}
	}

	#region EnemyClass
	public override void FindAndShoot (){
		for (int i=0; i < weapon.allBarrels.Length; i++) {
			if (!weapon.allBarrels [i].isBarrelActive) {
				StartCoroutine ("SpawnBullet", weapon.allBarrels [i]);
				weapon.allBarrels [i].isBarrelActive = true;
			}
		}
	}
	#endregion
}
