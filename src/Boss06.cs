/*
 * Moves a boss along z while it weaves between x of -6 and 6, with its roll setting its sideways
 * speed. As it nears the bottom of the screen, it shows a warning, then flies up and turns around
 * through iTween, and only then counts as active. On death it hands over to a Boss06b found under
 * its grandparent.
 */
using System.Collections;
using UnityEngine;

public class Boss06 : FUBoss {
	public override void UpdateMove()
	{
		if(isActiveMove == true)
		{
			Vector3 pos = this.transform.position;
			pos.z += Time.deltaTime * moveSpeed;
			
			// The first roll direction is chosen with an even chance.
			if(rotateduration == 0.0f)
			{
				if(GameCore.Instance.RandomRange(0, 100) < 50)
				{
					transform.Rotate(0, 0, Time.deltaTime * 5.0f);
					rotateduration += Time.deltaTime * 5.0f;
					moveDir = 2;
				}
				else
				{
					transform.Rotate(0, 0, -Time.deltaTime * 5.0f);
					rotateduration -= Time.deltaTime * 5.0f;
					moveDir = 1;
				}
			}
			
			
			if(moveDir == 1)
			{
				if(pos.x <= -6)
				{
					moveDir = 2;
				}
				if(rotateduration > -10)
				{
					transform.Rotate(0, 0, -Time.deltaTime * 5.0f);
					rotateduration -= Time.deltaTime * 5.0f;
				}
			}
			
			if(moveDir == 2)
			{
				if(pos.x >= 6){
					moveDir = 1;
				}
				if(rotateduration < 10)
				{
					transform.Rotate(0, 0, Time.deltaTime * 5.0f);
					rotateduration += Time.deltaTime * 5.0f;
				}
			}
			
			// Sideways speed follows the roll, which is held near plus or minus 10 degrees: at 8
			// degrees, x moves at half of moveSpeed. The direction flips once x passes -6 or 6.
			pos.x += Time.deltaTime * moveSpeed * (rotateduration / 16.0f);
			this.transform.position = pos;
		}
		if(isMoveSlow && waitMoveSlow < Time.time)
		{
			moveSpeed = 3;
			isMoveSlow = false;
		}
	}
	
	public override void CheckActive()
	{
		Vector3 posInScreen = Camera.main.WorldToScreenPoint(this.transform.position);
		// The warning shows at 1.5 times the activation height on screen; activation happens at
		// that height.
		if(posInScreen.y < distanceActive * 1.5f && IGMMng.Instance != null && showwarning == false)
		{
			IGMMng.Instance.ShowBossWarning(true);
			showwarning = true;
		}
		
		if(posInScreen.y <= distanceActive && isActiveMove == false)
		{
			isActiveMove = true;
			StartFlyAway();
		}
		
		CheckActiveBossNode();
	}

	public void StartFlyAway()
	{
		TweenPosition tween = GetComponent<TweenPosition>();
		if(tween != null)
		{
			tween.enabled = false;
			
			Hashtable ht = new Hashtable();
			ht.Add("position", new Vector3(0.0f, 10.0f, transform.position.z + 30.0f));
			ht.Add("time", 3);
			ht.Add("easetype", iTween.EaseType.easeInOutQuad);
			// iTween calls the named method on completion, chaining the fly-up, the half-turn and
			// DoneRotate180. Without a TweenPosition, none of this starts.
			ht.Add("oncomplete", "StartRotate180");
			iTween.MoveTo(gameObject, ht);
		}
	}
	
	public void StartRotate180()
	{
		Hashtable ht = new Hashtable();
		ht.Add("rotation", new Vector3(0.0f, 180.0f, 0.0f));
		ht.Add("time", 3);
		ht.Add("easetype", iTween.EaseType.easeInOutQuad);
		ht.Add("oncomplete", "DoneRotate180");
		iTween.RotateTo(gameObject, ht);
	}
	
	public void DoneRotate180()
	{
		isBossActived = true;
		CheckWeaponPriorityActive();
		
		// The guns wait until the boss has moved DistanceMoveBeforeActive further along z.
		PointActiveGun		= transform.position.z + DistanceMoveBeforeActive;
		OnBossActived();
	}
	
	public override void DeathListenner()
	{
		if(isWaitForDeath == true)
		{
			if(isActiveMove == true && waitStopMove < Time.time)
			{
				isActiveMove = false;
				isDeath = true;
				
				// After waitStopMove passes, the boss stops, is marked dead and starts the
				// fly-away of Boss_006b under "NodeBoss006b" beside its parent.
				Transform parentParent = transform.parent.parent;
				
				Transform nodeBoss06b = parentParent.FindChild("NodeBoss006b/Boss_006b");
				Boss06b boss = nodeBoss06b.GetComponent<Boss06b>();
				boss.StartFlyAway();
			}
		}
	}
	
	
	public override void DecreaseHP(MakeDamageInfo ifo)
	{
		if(crtHP <= 0)
			return;
		
		if(IGMMng.Instance != null)
			IGMMng.Instance.ShowDamage(this.gameObject.transform, ifo.damage, ifo.damagetype);
		// Damage is multiplied by damagetype. Hits after HP reaches 0 are ignored, and the
		// collider radius is set to 0 so nothing hits the boss during its explosion.
		crtHP -= ifo.damage * ifo.damagetype;
		isFlash = true;
		
		if(crtHP <= 0)
		{
			
			isWaitForDeath = true;
			StartCoroutine("explosionMySelf");
			
			// turn off the collider and let the time to explosion not be hitted
			SphereCollider collider = gameObject.GetComponent<SphereCollider>();
			if(collider)
				collider.radius = 0;
		}
	}
}
