/*
 * Runs a three-phase attack driven by remaining health: the main gun first, then subweapons[0]
 * below two thirds of baseHp, then subweapons[1] below one third.
 */
using UnityEngine;

public class MiniBoss8 : Enemy
{
	
	int fightingstate = 0;
	
	public override void FindAndShoot ()
	{		
		// Each call advances at most one phase and the state only moves forward; with baseHp 300
		// the switches happen below 200 and below 100.
		switch (fightingstate) {
		case 0:				
			FindAndShootMainGun();		
			if (crtHp < baseHp * 2 / 3){
				fightingstate = 1;				
				StopShoot();
			}
			break;
		case 1:			
			subweapons[0].FindAndShoot();
			if (crtHp < baseHp * 1 / 3){
				subweapons[0].StopShoot();				
				fightingstate = 2;
			}
			break;
		case 2:
			subweapons[1].FindAndShoot();			
			break;
		}
	}
	
	private void FindAndShootMainGun ()
	{
		if (WeaponRotateType == TurretRotateType.ROTATE_TO_HERO) {				
			RotateToPlayer ();
		}
		
		if (WeaponRotateType == TurretRotateType.ROTATE_AROUND) {				
			TurretRotateAround ();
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
