/*
 * Fires pooled, forward-moving bullets from a set of projectile points. Init creates a bullet
 * container and a single pool, then fills the pool with hidden bullets sized from fire rate and
 * travel time. SpawnBullet takes one bullet per projectile, places it at that point and pushes it
 * back into the pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PlayerWeaponGun : PlayerActiveWeapon {
	public int BulletExplosionChildCount;
	public int BulletSpeed;
	public GameObject GunBulletObj;
	public GameObject[] Projectiles;
	public int FixPoolPerProjectile = 0;


	public override void Init(float damageratio = 0,bool isShoot = false,bool isShootNow = false){
		base.Init(damageratio,isShoot,isShootNow);
		BulletContainer = new GameObject();
		BulletContainer.name = "PlayerBulletContainer";
		BulletPool = new PoolManager(1);
		InitGunBulletPool();
	}
	/// <summary>
	/// With FixPoolPerProjectile set, 3 projectiles at 5 each give 15. Otherwise the count
	/// estimates how many bullets are in flight over 100 units: BulletSpeed 50 and SpawnDelay 1
	/// with 3 projectiles and NumberOfSpawn 1 give (2*1+1)*3*1 = 9.
	/// </summary>
	private int CalculatePoolSize(){
		if(Projectiles==null || Projectiles.Length ==0)
			return 0;
		if(FixPoolPerProjectile>0)
			return Projectiles.Length*FixPoolPerProjectile;

		float flighttimeondistance = 100/BulletSpeed;
		float bulletpersecond = 1/SpawnDelay;
		return Mathf.FloorToInt((flighttimeondistance*bulletpersecond+1)*Projectiles.Length*NumberOfSpawn);
	}
	private void InitGunBulletPool(){
		int poolsize = CalculatePoolSize();
		for (int i = 0; i < poolsize; i++) {
			// Without a prefab, the loop stops before creating anything.
			if(GunBulletObj==null)
				return;
			GameObject bulletinst = Instantiate(GunBulletObj,Vector3.zero,Quaternion.identity) as GameObject;
			bulletinst.transform.parent = BulletContainer.transform;

			bulletinst.SetActive(false);

			PlayerBulletMove move = bulletinst.GetComponent<PlayerBulletMove>();
			if(move){
				move.SetBulletChild(BulletExplosionChildCount);
				move.Init();
				move.SetDamage(Damage);
			}
			BulletPool.pushToPools(bulletinst,0,poolsize);
		}
	}

	public override IEnumerator SpawnBullet(){
		for (int i = 0; i < Projectiles.Length; i++) {
			GameObject bulletinst = BulletPool.popFromPool(0);
			if(bulletinst){
				bulletinst.SetActive(true);
				PlayerBulletMove pScript = bulletinst.GetComponent<PlayerBulletMove>();
				if(pScript){
					pScript.fSpeed = BulletSpeed;
					// Speed and scale are set on every shot, not only when the bullet is created.
					pScript.ResetLocalScale();
				}
				bulletinst.transform.position = Projectiles[i].transform.position;
				bulletinst.transform.rotation = Projectiles[i].transform.rotation;
				BulletPool.pushToPool(bulletinst,0);
			}
			// In sequence mode, each projectile waits BulletDelay after the previous one;
			// otherwise all fire in the same frame.
			if(ShootInSequence)
				yield return new WaitForSeconds(BulletDelay);
		}
		yield return null;
	}
}
