/*
 * A trap enemy whose Rada object is scaled by the weapon's trap range. The first player hit arms
 * it, shows Warning, and plays an explosion after weapon.waitingtime. Update drives the timers
 * only while the enemy is active.
 */
using UnityEngine;

public class BombTrap : Enemy
{
	public float TimeWaiting = 1f;
	float TimeDestroyBomb = 0.25f;
	
	bool isbombstarted;
	bool isbombed;
	float timeforbombing;
	float timefordestroybomb;
	public GameObject Warning;
	public GameObject Rada;
	
	
	private void StartTheBomb ()
	{
		isbombstarted = true;
		// The explosion time is fixed at the moment of arming, from weapon.waitingtime.
		timeforbombing = Time.time + weapon.waitingtime;
		Warning.SetActive (true);
		
	}
	
	public override void Update ()
	{
		base.Update ();
		if (isEnemyActive) {
			if (isbombstarted && !isbombed) {
				WaitingForBomb ();
			}
			if (isbombed) {
				UpdateDestroyTheBomb ();
			}
			
		}
		
	}
	
	public override void Init ()
	{
		base.Init ();
		Rada.transform.localScale = Vector3.one * weapon.traprange;
	}
	
	private void WaitingForBomb ()
	{
		if (Time.time > timeforbombing) {
			ExploseTheBomb ();
		}
	}
	
	private void UpdateDestroyTheBomb ()
	{
		if (Time.time > timefordestroybomb) {
			DestroyTheBomb ();
		}
	}
	
	private void DestroyTheBomb ()
	{
		Utils.CLog ("BombTrap::DestroyTheBomb");
	}
	
	void ExploseTheBomb ()
	{
		isbombed = true;
		
		
		timefordestroybomb = Time.time + TimeDestroyBomb;
		Explosion.Play (25, transform.position, null, true, 0f);
	}
	
	public override void OnHitPlayer ()
	{
		//can instantly cause heavy damage to player's ship
		//then destroyed bomb
		if (!isbombstarted)
			StartTheBomb ();
		// A hit damages the player only after the explosion has played. The hit that arms the bomb
		// deals no damage.
		if (isbombed) {
			GameInstance.playerscript.TakeDamage ((int)weapon.specialDamage);
			DestroyTheBomb ();
		}
		
		
	}
}
