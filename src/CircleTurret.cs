/*
 * Enemy turret that spins its barrel launcher while active and starts one shooting coroutine per
 * idle barrel.
 */
using UnityEngine;

public class CircleTurret : Enemy {
	#region EnemyClass
	public override void UsedMyConst()
	{
		if(weapon.totalBulletPerDt == 0)
		{
			weapon.totalBulletPerDt = 10;
		}
		if(weapon.bulletByBulletDt == 0f)
		{
			weapon.bulletByBulletDt = 0.5f;
		}
		if(weapon.spawnBySpawnDt == 0f)
		{
			weapon.spawnBySpawnDt = 1f;
		}
	}

	public override void Update() { 
		base.Update();
		if (isEnemyActive) {
			// Time.deltaTime makes the spin frame-rate independent: 90 degrees per second about
			// the local up axis.
			weapon.barrelLauncher.transform.Rotate(Vector3.up * Time.deltaTime * 90);
		}
	}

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
