/*
 * Fires lightning bullets at nearby enemies on a 0.25 second timer. Each pass measures the
 * distance from this object to the point CamMoveBehavior returns for each free enemy, and every
 * enemy inside m_range gets its own bullet, parented here and given m_damage.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerLighting : MonoBehaviour
{
	public float m_range;
	public int m_damage;
	public GameObject m_bulletinst;
	
	private float lasttimeupdatetarget;
	
	void Update()
	{
		UpdateTarget();
	}
	
	void UpdateTarget()
	{
		if(Time.time < lasttimeupdatetarget)
			return;
		
		List<GameObject> list = ActivedEnemy.GetAllFreeEnemy();
		
		for(int i = 0; i < list.Count;i++)
		{
			GameObject enemy = list[i];
			Vector3 pos = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(enemy.transform.position, 20);
			float distance = Vector3.Distance(pos, transform.position);
			if(distance < m_range)
			{
				LightingToTarget(enemy);
			}
		}
		
		// The timer starts at 0, so the first Update scans at once.
		lasttimeupdatetarget = Time.time + 0.25f;
		
	}
	
	void LightingToTarget(GameObject target)
	{
		GameObject bullet = Instantiate(m_bulletinst,transform.position,Quaternion.identity) as GameObject;
		bullet.transform.parent = transform;
		LightingBullet l = bullet.GetComponent<LightingBullet>();
		l.SetTarget(target);
		l.m_damage = m_damage;
	}
	
	
}
