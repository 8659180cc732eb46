/*
 * Base weapons carry only an active flag; active weapons add a damage value and a timed burst
 * loop. While active, Update starts a burst once NextSpawn passes, firing NumberOfSpawn shots
 * SpawnBySpawn seconds apart, each through the overridable SpawnBullet.
 */
using UnityEngine;
using System.Collections;

public class PlayerWeapon : MonoBehaviour {

	protected bool isActive = false;
	
	public bool IsActive()
	{
		return isActive;
	}
	
	public void SetActive(bool istrue)
	{
		isActive = istrue;
	}
	
	public virtual void Init(float damageratio = 0,bool isShoot = false, bool isShootNow = false)
	{
		isActive = isShoot;
	}
}

public class PlayerActiveWeapon : PlayerWeapon
{
	protected int Damage;
	
	public float DamageRatio = 1.0f;
	public float SpawnDelay = 5.0f;
	public int NumberOfSpawn = 1;
	public float SpawnBySpawn = 0.2f;
	public float BulletDelay = 0.1f;
	public bool ShootInSequence = false;
	
	protected float NextSpawn = 0;

	protected PoolManager BulletPool;
	
	protected GameObject BulletContainer;

	
	public override void Init(float damageratio = 0,bool isShoot = false , bool isShootNow = false)
	{
		isActive = isShoot;
		// damageratio is a percent, e.g. 150 with fire damage 80 plus fixed damage 20 gives 1.5 ×
		// 100 = 150 damage; the default 0 gives 0.
		DamageRatio = damageratio / 100.0f;
		int dmg = GameInstance.mainPlayerInfo.GetTotalFireDamage() + GameInstance.mainPlayerInfo.GetFixDamage();
		
		Damage = Mathf.FloorToInt(dmg * DamageRatio);

		if(isShootNow)
		{
			NextSpawn = Time.time;	
		}
		else
		{
			NextSpawn = Time.time + SpawnDelay;	
		}
		
	}
	
	void Update()
	{	
		UpdateSpawnBullet();
	}
	
	void UpdateSpawnBullet()
	{
		if(!isActive)
		{
			return;
		}
		
		
		if(Time.time > NextSpawn)
		{
			StartCoroutine(SpawnBulletS());		
			
			// The next burst is timed from this burst's start, so 3 shots 0.2 apart with a 5
			// second delay leave about 4.6 seconds between bursts.
			NextSpawn = Time.time + SpawnDelay;
		}
	}
	
	IEnumerator SpawnBulletS()
	{
		
		for(int i =0; i < NumberOfSpawn; i++)
		{
			
			StartCoroutine(SpawnBullet());
			
			yield return new WaitForSeconds(SpawnBySpawn);
		}
	}
	
	public virtual IEnumerator SpawnBullet()
	{
		yield return null; //you have to override
	}
}

public class PlayerPassiveWeapon : PlayerWeapon
{
	
	
}
