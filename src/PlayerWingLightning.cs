/*
 * Fires lightning from each projective point at a random active enemy at a fixed rate. Start
 * schedules the first shot. Each Update checks the time, picks a target for each point and creates
 * a new bullet parented to that point.
 */
using UnityEngine;

public class PlayerWingLightning : MonoBehaviour {

	public GameObject m_bulletinst;
	public GameObject[] projectives;
	public int m_damage;
	public float m_damage_ratio;
	public float m_bullletpersecond;
	private float m_nexttimetofire;

	
	void Start () {
		if(projectives == null)
		{
			Utils.LogError("winglightning config error: no projectives");
		}
		
		// The interval is one over the fire rate, passed through Utils.FireRateIgnoredTimeScale; 2
		// shots per second give 0.5 before that conversion.
		m_nexttimetofire = Time.time + Utils.FireRateIgnoredTimeScale(1/m_bullletpersecond);
	}
	
	// Update is called once per frame
	void Update () {
		if(projectives == null)
			return;
		UpdateTarget();

	}
	void UpdateTarget(){
		
		if (Time.time > m_nexttimetofire){
			
			System.Collections.Generic.List<GameObject> listenemy = new System.Collections.Generic.List<GameObject>();
			listenemy = ActivedEnemy.GetAllActiveEnemy();

			// With no enemies, the timer is left alone, so the wing fires on the first frame an
			// enemy appears.
			if(listenemy.Count<=0)
				return;
			for (int i = 0; i < projectives.Length; i++) {
				if(projectives[i]!=null){
					// Each point picks its own target, so several points may hit the same enemy.
					int randomTarget = GameCore.Instance.RandomRange(0,listenemy.Count);
					GameObject target = listenemy[randomTarget];
					LightingToTarget(projectives[i],target);
				}

			}
			m_nexttimetofire = Time.time + Utils.FireRateIgnoredTimeScale(1/m_bullletpersecond);
			
		}
	}
	
	void LightingToTarget(GameObject parent,GameObject target)
	{		
		// A new bullet is created for every shot instead of being pooled.
		GameObject bulletinst = Instantiate(m_bulletinst, parent.transform.position, Quaternion.identity) as GameObject;
		bulletinst.transform.parent = parent.transform;
		
		LightingBullet move = bulletinst.GetComponent<LightingBullet>();
		move.SetTarget(target);
		move.m_damage = m_damage;
	}
}
