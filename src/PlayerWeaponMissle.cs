/*
 * Fires pooled missiles from each projectile point, either flying straight or homing, depending on
 * Type. Init builds a container and one pool of hidden missiles with their damage and flight
 * settings. SpawnBullet takes one missile per point, moves it there, applies the flight settings
 * again and pushes it back into the pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerWeaponMissle : PlayerActiveWeapon{
	public enum TargetType
	{
		None=0,
		Target = 1
	}

	public float MaxSpeed;
	public float StartSpeed;
	public float Acceleration;
	public float Smart = 90;
	public float InitTime = 0.75f;

	public GameObject MissleObj;
	public GameObject[] Projectiles;
	public TargetType Type;

	public override void Init(float damageratio = 0,bool isShoot = false,bool isShootNow = false){
		base.Init(damageratio,isShoot,isShootNow);
		BulletContainer = new GameObject();
		BulletContainer.name = "PlayerMissleContainer";
		BulletPool = new PoolManager(1);
		InitGunBulletPool();
	}
	/// <summary>
	/// The constant 5 is multiplied by shots per second, so it acts as seconds in flight.
	/// SpawnDelay 1 with 2 projectiles and NumberOfSpawn 1 gives (5*1+1)*2*1 = 12.
	/// </summary>
	private int CalculatePoolSize(){
		if(Projectiles==null || Projectiles.Length ==0)
			return 0;

		float perounddistance = 5;
		float bulletpersecond = 1/SpawnDelay;
		return Mathf.FloorToInt((perounddistance*bulletpersecond+1)*Projectiles.Length*NumberOfSpawn);
	}
	private void InitGunBulletPool(){
		int poolsize = CalculatePoolSize();
		for (int i = 0; i < poolsize; i++) {
			// Without a prefab, the loop stops before creating anything.
			if(MissleObj==null)
				return;
			GameObject bulletinst = Instantiate(MissleObj,Vector3.zero,Quaternion.identity) as GameObject;
			bulletinst.transform.parent = BulletContainer.transform;

			bulletinst.SetActive(false);

			PlayerMissleMove move = bulletinst.GetComponent<PlayerMissleMove>();
			if(move){
				move.Init();
				move.SetDamage(Damage);
				// The first two flags are always opposite: Target passes false then true, and None
				// passes true then false.
				bool isTarget = (Type==TargetType.Target);
				move.SetupInfo(!isTarget,isTarget,false,null,StartSpeed,MaxSpeed,Acceleration,Smart,InitTime);
			}
			BulletPool.pushToPools(bulletinst,0,poolsize);
		}
	}
	
	public override IEnumerator SpawnBullet(){
		for (int i = 0; i < Projectiles.Length; i++) {
			GameObject bulletinst = BulletPool.popFromPool(0);
			if(bulletinst!=null){
				bulletinst.SetActive(true);
				bulletinst.transform.position = Projectiles[i].transform.position;
				bulletinst.transform.rotation = Projectiles[i].transform.rotation;

				PlayerMissleMove pScript = bulletinst.GetComponent<PlayerMissleMove>();
				if(pScript!=null){ 
					bool isTarget = (Type==TargetType.Target);
					// Flight settings are applied again on every shot, not only when the missile
					// is created.
					pScript.SetupInfo(!isTarget,isTarget,false,null,StartSpeed,MaxSpeed,Acceleration,Smart,InitTime);
				}	
				BulletPool.pushToPool(bulletinst,0);
			}
			// ShootInSequence staggers the points by BulletDelay; otherwise all fire in one frame.
			if(ShootInSequence)
				yield return new WaitForSeconds(BulletDelay);
		}
		yield return null;
	}
}
