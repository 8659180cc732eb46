/*
 * Implements a player bullet that flies straight along its forward axis, optionally grows, and
 * damages enemy-layer colliders it touches through DecreaseHP, with randomized damage and a
 * critical type. Init must run before use. It records the base scale, allocates the reused damage
 * info and, when childbullet is above zero, pre-creates that many clones in a pool; on each hit
 * those clones are fanned evenly around the bullet. OnTriggerStay allows at most one hit every 0.1
 * s. The damage info object is shared and overwritten on every hit.
 */
using UnityEngine;



public class PlayerBulletMove : MonoBehaviour {
	
	public bool DestroyWhenHitEnemy = true;
	
	
	public float fSpeed;
	public float MaxScale = 1.0f;
	public float ScaleSpeed;
	
	[HideInInspector]
	public int fDamage = -1;

	[HideInInspector]
	public int BonusDamage;

	float timeEndScale;
	Vector3 localScaleBackup;

	MakeDamageInfo damageIfo = null;
	float lasttimecheckcollision;

	[HideInInspector]
	public float lasttimemakedamage;

	SortingOtherMng sortingView = null;

	GameObject BulletContainer;

	PoolManager BulletPool;

	int childbullet;
	public void SetBulletChild(int child)
	{
		childbullet = child;
	}

	public void Init()
	{
		timeEndScale = 0;
		lasttimecheckcollision = 0;
		localScaleBackup = transform.localScale;
		damageIfo = new MakeDamageInfo();
		if(childbullet > 0)
		{
			BulletContainer = new GameObject();
			BulletContainer.name = "PlayerBulletContainer";
			BulletPool = new PoolManager(1);
			InitGunBulletPool();
		}


		sortingView = new SortingOtherMng();
		sortingView.Init(transform,150);
	}
	
	void InitGunBulletPool()
	{
		int count = childbullet;
		for(int i=0;i<count;++i)
		{
			// The clones copy this object. Setting their child count to 0 stops them from building
			// pools of their own.
			GameObject bullet =   Instantiate(this.gameObject,Vector3.zero, Quaternion.identity) as GameObject;
			bullet.transform.parent = BulletContainer.transform;
			bullet.SetActive(false);
			PlayerBulletMove pbullet = bullet.GetComponent<PlayerBulletMove>();
			if(pbullet)
			{
				pbullet.SetBulletChild(0);
				pbullet.Init();
				// Clones take fDamage as it is at Init time, and CreateChildBullet refreshes it at
				// launch.
				pbullet.SetDamage(fDamage);
			}
			
			BulletPool.pushToPools(bullet,0,count);
		}
		
	}
	
	void CreateChildBullet()
	{
		// This uses integer division; for example, 4 children are spread 90 degrees apart.
		float rotation = 360/childbullet;
		for(int i=0 ; i<childbullet; i++)
		{
			GameObject bullet = BulletPool.popFromPool(0);
			if(bullet)
			{
				bullet.SetActive(true);
				PlayerBulletMove pbullet = bullet.GetComponent<PlayerBulletMove>();
				if(pbullet)
				{
					pbullet.fSpeed = 15.0f ;
					pbullet.fDamage = fDamage;
					pbullet.ResetLocalScale();
				}
				bullet.transform.position = gameObject.transform.position;
				bullet.transform.rotation = gameObject.transform.rotation;
				bullet.transform.Rotate(0,rotation * i ,0 );
				BulletPool.pushToPool(bullet,0);
			}
			
		}
	}

	public void ResetLocalScale()
	{
		timeEndScale = 0;
		transform.localScale = localScaleBackup;
	}
	
	public int RandomDamage(int damage, int percent)
	{
		int rand = GameCore.Instance.RandomRange(-percent,percent);
		
		// The offset is multiplied before dividing, so small integer damage still varies. For
		// example, damage 50 with rand 10 gives 50 + 500/100 = 55.
		return damage + rand * damage/100;
	}
	
	/// <summary>
	/// Returns 3 for excellent, 2 for critical and 1 for normal. With excellent 10, a roll in
	/// 0..100 below 10 gives 3; otherwise a second roll in 0..90 is compared with the critical
	/// chance.
	/// </summary>
	public int RandomCritical()
	{
		float basecritical = GameInstance.mainPlayerInfo.GetCritical();

		float excellent = GameInstance.mainPlayerInfo.GetExcellent();
		int maxvalue = 100;

		if(GameCore.Instance.RandomRange(0, maxvalue) < excellent)
		{
			return 3;
		}
		else
			maxvalue -= (int)excellent;
			
		if(GameCore.Instance.RandomRange(0, maxvalue) < basecritical)
		{
			// Each critical hit advances achievement counter 9 and reports it once the required
			// quantity is reached.
			++GameInstance.achiTracking.battleVar_criticalCounter;
			if(GameInstance.mainPlayerInfo.achievements.isEnoughQuantity(9,GameInstance.achiTracking.battleVar_criticalCounter))
				GameInstance.httpInst.SendUpdateAchievement(9, GameInstance.achiTracking.battleVar_criticalCounter);
	
			return 2;
				
		}

		return 1;


	}
	

	public void UpdateScale()
	{
		if (ScaleSpeed <= 0)
			  return;

		// Each second the bullet grows by ScaleSpeed times its base scale, and it is clamped to
		// MaxScale times the base once x passes that limit.
		Vector3 tmpScale = transform.localScale + localScaleBackup * ScaleSpeed * Time.deltaTime;
		if( tmpScale.x > localScaleBackup.x * MaxScale)
		{
			tmpScale = localScaleBackup * MaxScale;
		}
		transform.localScale  = tmpScale;
	}

	public virtual void Update()
	{
		// While the game is paused, the bullet does not move.
		if (Time.timeScale != 0)
			transform.position += transform.forward * fSpeed * Time.deltaTime;

		UpdateScale();
	}

	void CheckCollision()
	{
		if(GameInstance.mainPlayer == null)
			return;

		CapsuleCollider collider = gameObject.GetComponent<CapsuleCollider>();
		if(collider)
		{
			Vector3 pos1 = transform.position;
			Vector3 pos2 = transform.position;
			pos1.x -= collider.radius;
			pos2.x += collider.radius;
			Ray ray1 = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(pos1));
			Ray ray2 = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(pos2));	
			RaycastHit hit;
			if(Physics.Raycast(ray1, out hit,100.0f, 4096))
			{
				OnHitEnemy(hit);
			}
			else if(Physics.Raycast(ray2, out hit,100.0f, 4096))
			{
				OnHitEnemy(hit);
			}
		}
		else
		{
			Ray ray = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(transform.position));	
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit,100.0f, 4096))
			{
				OnHitEnemy(hit);
			}
		}
	}

	void OnHitEnemy(RaycastHit hit)
	{
		Explosion.Play(8,hit.point);
		gameObject.SetActive(false);
		// An fDamage of -1 means no damage was set, and it deals 1.
		damageIfo.damage = fDamage == -1 ? 1:fDamage;
		damageIfo.damage += BonusDamage;
		damageIfo.damage = RandomDamage(damageIfo.damage, 20);
		damageIfo.position = hit.point;
		damageIfo.damagetype = RandomCritical();
		hit.collider.transform.gameObject.SendMessage("DecreaseHP",damageIfo);
	}
	
	void OnHitEnemy(Collider enemy)
	{
		// The bullet vanishes only on live Enemy objects or on non-Enemy targets such as bosses.
		// Damage is still sent either way.
		if(DestroyWhenHitEnemy )
		{
			Enemy attackObj = enemy.gameObject.GetComponent<Enemy>();
			if( attackObj != null)
			{
				if(!attackObj.getEnemyIsDeath())
				{
					Explosion.Play(8, enemy.gameObject.transform.position);
					gameObject.SetActive(false);
				}
			}
			else // for boss
			{
				Explosion.Play(8, enemy.gameObject.transform.position);
				gameObject.SetActive(false);
			}
		}
		
		if(damageIfo == null)
			damageIfo = new MakeDamageInfo();

		if(childbullet > 0)
		{
			CreateChildBullet();
		}
		
		damageIfo.damage = fDamage == -1 ? 1:fDamage;
		damageIfo.damage += BonusDamage;
		damageIfo.damage = RandomDamage(damageIfo.damage, 20);
		damageIfo.position = enemy.gameObject.transform.position;
		damageIfo.damagetype = RandomCritical();
		damageIfo.source = 0;
		enemy.gameObject.SendMessage("DecreaseHP",damageIfo);
	}

	void OnTriggerStay(Collider other)
	{
		if (1 << other.gameObject.layer == 4096 && Time.time > lasttimemakedamage)// 12Layer  Only Enemy
		{
			// Shields absorb the bullet: it explodes but deals no damage, and the 0.1 s cooldown
			// still applies.
			if(other.gameObject.CompareTag("EnemyShield"))
			{
				Explosion.Play(8,transform.position);
				gameObject.SetActive(false);
			}
			else 
				OnHitEnemy(other);

			lasttimemakedamage = Time.time + 0.1f;
		}
	}
	
	
	
	public void SetDamage(int dmg)
	{
		fDamage = dmg;
	}

	/// <summary>
	/// This computes the same damage as a hit, for callers that apply it themselves. The returned
	/// object is the shared instance and is overwritten by the next hit.
	/// </summary>
	public MakeDamageInfo RandomDamageInfo()
	{
		if(damageIfo == null)
			damageIfo = new MakeDamageInfo();

		damageIfo.damage = fDamage == -1 ? 1:fDamage;
		damageIfo.damage += BonusDamage;
		damageIfo.damage = RandomDamage(damageIfo.damage, 20);
		damageIfo.position = transform.position;
		damageIfo.damagetype = RandomCritical();
		damageIfo.source = 0;

		return damageIfo;

	}
}
