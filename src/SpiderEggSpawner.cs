/*
 * Boss weapon that launches egg bullets whose hit points follow the map difficulty. The first
 * FindAndShoot reads the difficulty once and staggers each barrel's start time. Later calls start
 * each barrel's endless burst coroutine once its time has passed. Eggs appear at the barrel's own
 * position and rotation.
 */
using UnityEngine;
using System.Collections;

public class SpiderEggSpawner : BossWeapon {
	private bool isSetupTimeShoot;

	bool isgetbulletHP;
	/// <summary>
	/// BulletHP stays 0 if the difficulty is outside 0 to 3, since the switch has no default case.
	/// </summary>
	int BulletHP;

	private void GetBulletHP()
	{
		// Example: difficulty 2 gives each egg 1000 HP.
		int mapDifficulty = GameLoop.instance.getMapDifficulty();
		switch(mapDifficulty)
		{
		case 0:
			BulletHP = 200;
			break;
		case 1:
			BulletHP = 500;
			break;
		case 2:
			BulletHP = 1000;
			break;
		case 3:
			BulletHP = 2000;
			break;
		}
	}

	#region EnemyClass
	public override void FindAndShoot (){
		// The difficulty is read on the first FindAndShoot, not in Init, and only once per object.
		if (!isgetbulletHP) {
			isgetbulletHP = true;
			GetBulletHP();
		}

		//setup timeshoot 1 lan
		if (!isSetupTimeShoot) {
			for (int i=0; i < weapon.allBarrels.Length; i++) {
				// Example: if the first call comes at t=5, barrels 0, 1 and 2 may start at 5, 5.2
				// and 5.4 seconds.
				weapon.allBarrels [i].timeShoot = Time.time + i * 0.2f;
			}
			isSetupTimeShoot = true;
		}		

		for (int i=0; i < weapon.allBarrels.Length; i++) {
			if (!weapon.allBarrels [i].isBarrelActive && Time.time > weapon.allBarrels[i].timeShoot) {
				StartCoroutine ("SpawnBullet", weapon.allBarrels [i]);
				weapon.allBarrels [i].isBarrelActive = true;
			}
		}
	}
	public override IEnumerator SpawnBullet(BarrelInfo barrel){
		while(true) {
			for(int i = 0; i < weapon.totalBulletPerDt; i++) {
				GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool (barrel.iBulletID);
				if (bulletInst != null) {
					bulletInst.SetActive(true);
					ebscript = bulletInst.GetComponent<SpiderEggBullet>() as SpiderEggBullet;
					if (((MonoBehaviour) ebscript)) {
						UpdateBulletInfo ();
						// Each egg gets the hit points chosen for the current difficulty.
						ebscript.SetBulletHP(BulletHP);
						ebscript.Reborn();
						ebscript.SetParent(gameObject);
					}
					bulletInst.transform.position = barrel.pProjective.position;
					bulletInst.transform.rotation = barrel.pProjective.rotation;
					bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale;
					GameCore.Instance.poolEnemyBullets.pushToPool (bulletInst, barrel.iBulletID);
				}

				// Here the sound check sits outside the null check, so the first barrel plays its
				// sound even when the pool returns no bullet.
				if(barrel == weapon.allBarrels[0])
				{
					int bulletsound = Utils.GetBulletSoundId (barrel.iBulletID, weapon.bulletSpeed, gameObject.name, weapon.allBarrels.Length);
					if(bulletsound != -1)
					{
						SoundManager.instance.Play (bulletsound);
					}
				}
				yield return new WaitForSeconds(weapon.bulletByBulletDt);
			}
			yield return new WaitForSeconds(weapon.spawnBySpawnDt);
		}
	}
	#endregion
}
