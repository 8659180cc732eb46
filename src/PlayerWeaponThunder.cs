/*
 * Strikes nearby free enemies with pooled lightning bullets. Init fills a pool with
 * MaxThunderPerSpawn hidden bullets. SpawnBullet walks the enemy list, measures each enemy through
 * its camera raycast point against Range, and calls LightingToTarget for at most
 * MaxThunderPerSpawn enemies per spawn.
 */
using UnityEngine;
using System.Collections;

public class PlayerWeaponThunder : PlayerActiveWeapon {
	public int MaxThunderPerSpawn;
	public float Range = 15;
	public GameObject ThunderObj;

	public override void Init(float damageratio = 0,bool isShoot = false,bool isShootNow = false){
		base.Init(damageratio,isShoot,isShootNow);
		BulletContainer = new GameObject();
		BulletContainer.name = "PlayerThunderContainer";
		BulletPool = new PoolManager(1);
		InitThunderBulletPool();
	}

	private void InitThunderBulletPool(){
		int poolsize = MaxThunderPerSpawn;
		for (int i = 0; i < poolsize; i++) {
			if(ThunderObj==null)
				return;
			GameObject bulletinst = Instantiate(ThunderObj,Vector3.zero,Quaternion.identity) as GameObject;
			bulletinst.transform.parent = BulletContainer.transform;
			
			bulletinst.SetActive(false);

			LightingBullet move = bulletinst.GetComponent<LightingBullet>();
			if(move){
				move.Init();
				move.m_damage = Damage;
			}
			BulletPool.pushToPools(bulletinst,0,poolsize);
		}
	}
	
	public override IEnumerator SpawnBullet(){
		int count = 0;
		System.Collections.Generic.List<GameObject> listenemy = new System.Collections.Generic.List<GameObject>();
		listenemy = ActivedEnemy.GetAllFreeEnemy();
		for (int i = 0; i < listenemy.Count; i++) {
			GameObject target = listenemy[i];
			if(target!=null && target.activeSelf)
			{
				// Distance uses the point returned by the camera's raycast for the enemy, with 20
				// as its second argument, rather than the enemy's own position.
				Vector3 raycastpoint = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(target.transform.position,20f);

				float distance = Vector3.Distance(raycastpoint,transform.position);
				// Enemies at exactly Range or further away are skipped.
				if(distance>=Range)
					continue;
				LightingToTarget(target);
				count++;
				// The limit check comes before the delay, so no wait follows the last strike.
				if(count>=MaxThunderPerSpawn)
					break;

				if(ShootInSequence)
					yield return new WaitForSeconds(BulletDelay);
			}
		}
		yield return null;
	}

	private void LightingToTarget(GameObject target){
		GameObject bulletinst = BulletPool.popFromPool(0);
		bulletinst.SetActive(true);
		bulletinst.transform.position = transform.position;
		// The bullet is parented to the weapon and aimed at the same projected point used for the
		// range check.
		bulletinst.transform.parent = transform;
		Vector3 raycastpoint = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(target.transform.position,20f);
		bulletinst.transform.LookAt(raycastpoint);
		
		LightingBullet move = bulletinst.GetComponent<LightingBullet>();
		// The target is set before Reborn, and the bullet is then pushed back to pool 0.
		move.SetTarget(target);
		move.Reborn();
		BulletPool.pushToPool(bulletinst,0);
	}
}
