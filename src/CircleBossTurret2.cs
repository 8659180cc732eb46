/*
 * Boss weapon that fires rings of bullets. Each barrel gets one endless coroutine that spreads
 * totalBulletPerDt bullets around the barrel's up axis, with a bulletByBulletDt pause between
 * bullets and a spawnBySpawnDt pause between rings.
 */
using UnityEngine;
using System.Collections;

public class CircleBossTurret2 : BossWeapon {
	#region EnemyClass
	public override void UsedMyConst()
	{
		// Only fields still at zero get a default, so values set elsewhere are kept.
		if(weapon.totalBulletPerDt == 0)
		{
			weapon.totalBulletPerDt = 10;
		}
		if(weapon.bulletByBulletDt == 0f)
		{
			weapon.bulletByBulletDt = 0f;
		}
		if(weapon.spawnBySpawnDt == 0f)
		{
			weapon.spawnBySpawnDt = 1f;
		}
	}
	public override void FindAndShoot (){
		for (int i=0; i < weapon.allBarrels.Length; i++) {
						// The flag is set right after the start, so later calls don't launch a
						// second coroutine for the same barrel.
						if (!weapon.allBarrels [i].isBarrelActive) {
								StartCoroutine ("SpawnBullet", weapon.allBarrels [i]);
								weapon.allBarrels [i].isBarrelActive = true;
						}
		}
	}
	public override IEnumerator SpawnBullet(BarrelInfo barrel){
		while(true) {
			for(int i = 0; i < weapon.totalBulletPerDt; i++) {
				// With 10 bullets per ring the step is 36 degrees, giving angles 0, 36, …, 324.
				float angle = i * (360 / weapon.totalBulletPerDt);
				Quaternion rotate = Quaternion.AngleAxis(angle, barrel.pProjective.up);
				GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool (barrel.iBulletID);
				if (bulletInst != null) {
					bulletInst.SetActive(true);
					ebscript = bulletInst.GetComponent<EnemyBullet>() as EnemyBullet;
					if (((MonoBehaviour) ebscript)) {
						ebscript.Reborn ();
						UpdateBulletInfo ();
					}
					bulletInst.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior> ().GetRayCastHitPoint (barrel.pProjective.position, 20.3f);
					Quaternion bulletrotation = rotate;
					// Clearing the quaternion's x and z parts leaves only y and w, so the bullet
					// turns about the vertical axis alone.
					bulletrotation.x = 0;
					bulletrotation.z = 0;
					bulletInst.transform.rotation = bulletrotation;
					GameCore.Instance.poolEnemyBullets.pushToPool (bulletInst, barrel.iBulletID);
				}
				yield return new WaitForSeconds(weapon.bulletByBulletDt);
			}
			yield return new WaitForSeconds(weapon.spawnBySpawnDt);
		}
	}
	#endregion
}
