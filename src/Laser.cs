/*
 * Implements a timed laser that damages every enemy-layer collider it overlaps, on each physics
 * step of the overlap. When the time set by SetDuration passes, it tells GameCore that the player
 * laser is off and deactivates itself.
 */
using UnityEngine;

public class Laser : MonoBehaviour {

	private float laserEndTime;
	
	
	MakeDamageInfo damageinfo;

	float DamageRatio = 5f;

	public void SetDuration(float duration)
	{
		laserEndTime = Time.time + duration;
	}

	public void SetDamageRatio(float ratio)
	{
		DamageRatio = ratio;
	}

	void Update()
	{
		if(laserEndTime < Time.time)
		{
			GameCore.Instance.PlayerActiveLaser(false);
			gameObject.SetActive(false);
		}
	}
	
	void OnTriggerStay(Collider other)
	{
		// Layer 12 is the only layer whose bit, 1 << 12, equals 4096.
		if (1 << other.gameObject.layer == 4096)// 12Layer  Only Enemy
		{
			// The damage is computed once, at the first hit, so a SetDamageRatio call after that
			// has no effect. For example, fire damage 10 plus fixed damage 2, at ratio 5, gives 60
			// per step.
			if(damageinfo == null)
			{
				InitDamageInfo();
			}
			Enemy enemy = other.gameObject.GetComponent<Enemy>();
			if(enemy != null)
				enemy.DecreaseHP(damageinfo);
			else
			{
				BossWeapon weapon = other.gameObject.GetComponent<BossWeapon>();
				if(weapon != null)
				  weapon.DecreaseHP(damageinfo);
				
			}
		}
	}
	
	void InitDamageInfo()
	{
		damageinfo = new MakeDamageInfo();
		damageinfo.damage = Mathf.FloorToInt((GameInstance.mainPlayerInfo.GetTotalFireDamage() 
										+ GameInstance.mainPlayerInfo.GetFixDamage()) * DamageRatio);
		damageinfo.damagetype = 1;
		damageinfo.source = 3;
	}
	
}
