/*
 * Extends the player bullet so that, every 0.25 s, it spawns LightningInst bolts at up to
 * MaxLightCount enemies within Range that it has not already struck. The distance is measured from
 * the camera ray hit point of each enemy. Struck enemies are kept in listTarget; bolts remove
 * their target once they hit. After the first strike, an ActiveTime timer clears the whole list so
 * every enemy can be struck again.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerLightningBulletMove : PlayerBulletMove {
		
	public float Range ;
	
	public int MaxLightCount;
	
	public float ActiveTime;
	
	private List<GameObject> listTarget = new List<GameObject>();
	
	public GameObject LightningInst;

	private float lasttimeupdatetarget;

	private float timeactive;
	
	private bool checkactivetime;

		
	public override void Update ()
	{
		base.Update();
		
		UpdateTarget();
		
		CheckActive();

	}
	
	void CheckActive()
	{
		if(checkactivetime)
		{
			if(Time.time > timeactive )
			{
				// After the list is replaced, the timer rearms only on the next strike.
				listTarget = new List<GameObject>();
				checkactivetime = false;
			}
		}
	}
	
	void UpdateTarget()
	{
		if(Time.time < lasttimeupdatetarget)
			return;
			
		for(int i=0; i<listTarget.Count; ++i)
		{
			// Stale entries are dropped here; the i is decremented so that the element shifted
			// into slot i is still checked.
			if(listTarget[i] == null || listTarget[i].activeSelf != true)
			{
				listTarget.RemoveAt(i);
				--i;
			}
		}	
		int count = 0;
		List<GameObject> listActivedEnemy = ActivedEnemy.GetAllActiveEnemy();
		for(int i=0; i<listActivedEnemy.Count; ++i)
		{
			GameObject target = listActivedEnemy[i];
			// The count limits new bolts per pass, not the total number alive.
			if(count < MaxLightCount && isInTargetList(target) == false)
			{
				
				Vector3 hitpoint = Camera.main.gameObject.GetComponent<CamMoveBehavior>()
					.GetRayCastHitPoint(target.transform.position, 20f);
				
				float distance = Vector3.Distance(hitpoint, transform.position);
				
				if( distance < Range)
				{
					LightingToTarget(target);
					count++;
				}
			}
		}
		lasttimeupdatetarget = Time.time + 0.25f;
	}
	
	void LightingToTarget(GameObject target)
	{
		
		GameObject lineObj = Instantiate(LightningInst,transform.position, Quaternion.identity) as GameObject;
		lineObj.transform.parent = transform;
		LightingBullet line = lineObj.GetComponent<LightingBullet>();
		line.SetTarget(target);
		// The bolts take raw fDamage, without BonusDamage or the random spread.
		line.m_damage = fDamage;
		line.Critical = RandomCritical();
		listTarget.Add(target);
		if(checkactivetime == false)
			ActiveCheckActiveTime();
	}
	
	void ActiveCheckActiveTime()
	{
		timeactive = Time.time + ActiveTime;
		checkactivetime = true;
	}
	
	bool isInTargetList(GameObject target)
	{
		for(int i=0; i<listTarget.Count; ++i)
		{
			if(listTarget[i] == target)
			{
				return true;
			}
		}
		return false;
	}
	
	public void RemoveTarget(GameObject target)
	{
		for(int i=0; i<listTarget.Count; ++i)
		{
			if(listTarget[i] == target)
			{
				listTarget.RemoveAt(i);
				return;
			}
		}
	}
}
