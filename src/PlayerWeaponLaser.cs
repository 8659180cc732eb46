/*
 * Gives each projectile point its own laser, created hidden at Init and parented to that point so
 * it follows it. SpawnBullet switches every laser on and sets how long it stays active, optionally
 * staggering them by BulletDelay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PlayerWeaponLaser : PlayerActiveWeapon {
	public GameObject LaserObj;
	private GameObject[] LaserInstance;
	public GameObject[] Projectiles;
	public float LaserActiveTime;
	public override void Init(float damageratio = 0,bool isShoot = false,bool isShootNow = false){
		base.Init(damageratio,isShoot,isShootNow);
		InitBulletPool();
	}
	
	private void InitBulletPool(){
		LaserInstance = new GameObject[Projectiles.Length];
		for (int i = 0; i < Projectiles.Length; i++) {
			// The laser keeps its prefab rotation rather than the projectile's rotation.
			LaserInstance[i] = Instantiate(LaserObj,Projectiles[i].transform.position,LaserObj.transform.rotation) as GameObject;
			LaserInstance[i].transform.parent = Projectiles[i].transform;
			// The prefab must carry a Laser component, or this call throws.
			LaserInstance[i].GetComponent<Laser>().SetDamageRatio(DamageRatio);
			LaserInstance[i].SetActive(false);
		}
	}

	public override IEnumerator SpawnBullet(){
		for (int i = 0; i < Projectiles.Length; i++) {
			GameObject bulletinst = LaserInstance[i];
			if(bulletinst){
				bulletinst.SetActive(true);
				Laser pScript = bulletinst.GetComponent<Laser>();
				if(pScript){
					// Each shot resets the active time to LaserActiveTime.
					pScript.SetDuration(LaserActiveTime);
				}
			}
			if(ShootInSequence)
				yield return new WaitForSeconds(BulletDelay);
		}
		yield return null;
	}
}
