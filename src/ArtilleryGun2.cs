/*
 * Drives a multi-barrel boss gun. InitElem builds one shoot-info slot per barrel. FindAndShoot
 * turns the launcher toward the player and starts one endless firing coroutine for each barrel not
 * yet active. UsedMyConst replaces zero timing values with defaults. InitElem must run before
 * FindAndShoot, because turretShotInfo is indexed by barrel, and GunAnim must have at least as
 * many entries as allBarrels.
 */
using UnityEngine;
using System.Collections;

public class ArtilleryGun2 : BossWeapon 
{
	private TurretShootInfo[] turretShotInfo;
	
	public Animator[] GunAnim;
	
	public override void InitElem()
	{
		Utils.CLog("------------------------ InitElem");
		InitTurret(weapon.allBarrels.Length);
	}

	private void InitTurret(int data)
	{
		turretShotInfo = new TurretShootInfo[data];
		
		for (int i = 0; i < data; ++i) {
			turretShotInfo[i] = new TurretShootInfo();
		}
	}
	
	public override void UsedMyConst()
	{
		// Zero is treated as unset. The defaults give bursts of 10 bullets one second apart, with
		// one more second between bursts.
		if(weapon.totalBulletPerDt == 0)
			weapon.totalBulletPerDt = 10;

		if(weapon.bulletByBulletDt == 0f)
			weapon.bulletByBulletDt = 1f;

		if(weapon.spawnBySpawnDt == 0f)
			weapon.spawnBySpawnDt = 1f;
	}
	
	public override void FindAndShoot()
	{
		if(GameInstance.mainPlayer == null)
			return;
		
		if(isFindAndShot)
		{	
			// The target point is whatever the camera helper returns for the player's position at
			// the launcher's height.
			Vector3 position = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(GameInstance.mainPlayer.transform.position, weapon.barrelLauncher.transform.position.y);
			
			Quaternion targetRotation = Quaternion.LookRotation(position - weapon.barrelLauncher.transform.position);
			// The turn is capped at 90 degrees per second, so the aim lags behind a moving player.
			weapon.barrelLauncher.transform.rotation = Quaternion.RotateTowards(weapon.barrelLauncher.transform.rotation, targetRotation, Time.deltaTime*90);
		}
		
		for(int i = 0; i < weapon.allBarrels.Length; i++)
		{
			// Setting isBarrelActive on the barrel blocks a second coroutine for it on later
			// calls.
			if(!weapon.allBarrels[i].isBarrelActive)
			{				
                turretShotInfo[i].SetTurretShootInfo(weapon.allBarrels[i], GunAnim[i]);										
				StartCoroutine("SpawnBulletAnim", turretShotInfo[i]);
				
				weapon.allBarrels[i].isBarrelActive = true;				
			}
		}
	}

	// Anim
	public IEnumerator SpawnBulletAnim(TurretShootInfo info) {
		// One cycle waits after every shot and then once more. With the defaults that is 10 shots
		// over 10 s plus a 1 s pause, an 11 s cycle.
		while (true) {
			int count = 0;
			while (count < weapon.totalBulletPerDt) {
				// The trigger fires on every shot, even when the pool returns no bullet.
				info.anim.SetTrigger("isAttack");
				GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool(info.barrel.iBulletID);
				if (bulletInst != null) {
					bulletInst.SetActive (true);
					ebscript = bulletInst.GetComponent<EnemyBullet>();
					if(ebscript)
					{
						UpdateBulletInfo();
						ebscript.Reborn();
						ebscript.SetParent(gameObject);
					}
					
					// The spawn point comes from the camera helper, given the muzzle position and
					// a fixed height.
					bulletInst.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(info.barrel.pProjective.position, 20.3f);
					
					Quaternion bulletrotation = info.barrel.pProjective.rotation;
					// Zeroing the x and z components keeps only the muzzle's turn about the
					// vertical axis.
					bulletrotation.x = 0; bulletrotation.z = 0;
					bulletInst.transform.rotation = bulletrotation;
					
					if(ScaleBullet)
						bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[info.barrel.iBulletID].m_rootscale * 1.5f;
					else
						bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[info.barrel.iBulletID].m_rootscale;
					GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, info.barrel.iBulletID);
					
					// play sound of bullet
					if(info.barrel == weapon.allBarrels[0])
					{
						// Only the first barrel plays a sound, so several barrels still give one
						// sound per shot. A result of -1 means no sound.
						int bulletSoundId = Utils.GetBulletSoundId(info.barrel.iBulletID, weapon.bulletSpeed, gameObject.name, weapon.allBarrels.Length);
						if(bulletSoundId != -1)
							SoundManager.instance.Play (bulletSoundId, 1); 
					}
				}
				
				yield return new WaitForSeconds(weapon.bulletByBulletDt);
				count++;
			}
			
			yield return new WaitForSeconds(weapon.spawnBySpawnDt);
		}
	}		
}
