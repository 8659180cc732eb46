/*
 * Enemy turret that fires rings of bullets. Each idle barrel gets one endless coroutine, which
 * places totalBulletPerDt bullets at even angles about the barrel's up axis, then waits
 * spawnBySpawnDt before the next ring.
 */
using UnityEngine;
using System.Collections;

public class CircleTurret2 : Enemy {
	#region EnemyClass
	/// <summary>
	/// Defaults apply only to fields left at zero: 10 bullets per ring and 1 second between rings.
	/// </summary>
	public override void UsedMyConst()
	{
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
			// isBarrelActive marks a barrel whose coroutine is running, so repeated calls start
			// each barrel once.
			if (!weapon.allBarrels [i].isBarrelActive) {
				StartCoroutine ("SpawnBullet", weapon.allBarrels [i]);
				weapon.allBarrels [i].isBarrelActive = true;
			}
		}
	}
	public override IEnumerator SpawnBullet(BarrelInfo barrel){
		while(true) {
			for(int i = 0; i < weapon.totalBulletPerDt; i++) {
				// Example: 10 bullets give 36 degrees apart, so bullet 3 faces 108 degrees.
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
					// Zeroing the x and z quaternion components keeps the bullet's turn to the
					// vertical axis.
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
