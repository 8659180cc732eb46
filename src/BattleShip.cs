using UnityEngine;

public class BattleShip : Enemy
{
	
	// Update is called once per frame
	public override void FindAndShoot ()
	{
		// In stop-when-shoot mode the hull holds RotationFix while firing instead of tracking the
		// player.
		if (WeaponRotateType == TurretRotateType.FOLLOW_PLAYER_STOP_WHEN_SHOOT) {
			if(!inShooting){
				RotateToPlayer ();
			}else{
				transform.rotation = RotationFix;
				
			}
			
		} else {
			RotateToPlayer ();
		}
		
		if (Time.time < TimeActive + weapon.waitingtime)
			return;
		
		//init spawn barings list
		//each barrel has each own start-time
		if (requestInitBarrels) {
			// Barrels are staggered by timeShootSync: with 0.2, barrel 2 first fires 0.4 seconds
			// after barrel 0.
			for (int i=0; i<weapon.allBarrels.Length; i++) {
				weapon.allBarrels [i].timeShoot = Time.time + i * timeShootSync;
			}
			requestInitBarrels = false;
		}
		for (int i=0; i<weapon.allBarrels.Length; i++) {
			// the barrel hasn't activated and the time to shoot comes
			if (!weapon.allBarrels [i].isBarrelActive && weapon.allBarrels [i].timeShoot < Time.time) {
				StartCoroutine ("SpawnBullet", weapon.allBarrels [i]);		// spawn bullet at this barrel
				// The flag stops a second coroutine starting for a barrel that is already looping.
				weapon.allBarrels [i].isBarrelActive = true;				//but this barrel is activated
			}
		}
		
		SubWeaponFindAndShoot ();
	}
}
