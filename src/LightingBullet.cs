/*
 * Draws a lightning bolt from its own position to a target and lands one hit after half a second.
 * Each frame, Update deactivates the bolt if the target is gone, re-aims and stretches it, and
 * checks the damage timer. On the player side it sends DecreaseHP to the target and removes that
 * target from the parent PlayerLightningBulletMove; on the enemy side it damages the player.
 */
using UnityEngine;

public class LightingBullet : MonoBehaviour {
	
	private GameObject m_target;
	
	public int m_damage;
	
	
	public float m_size;
	
	public float m_timeupdateonoff;
	
	private float lasttimeupdateonoff;
	
	private float timeupdatetakedamage;


	private Vector3 m_orginalscale;
	
	[HideInInspector]
	public bool isenemyside;

	[HideInInspector]
	public int Critical = 1;
	// Use this for initialization
	void Start () {
		lasttimeupdateonoff = 0;
		// The hit lands 0.5 s after activation.
		timeupdatetakedamage = Time.time + .5f;
		m_orginalscale = transform.localScale;
	}
	
	public void Init()
	{
		// Init repeats Start for pooled reuse. Reborn resets the timers but keeps the stored base
		// scale.
		lasttimeupdateonoff = 0;
		timeupdatetakedamage = Time.time + .5f;
		m_orginalscale = transform.localScale;
	}

	public void Reborn()
	{
		lasttimeupdateonoff = 0;
		timeupdatetakedamage = Time.time + .5f;
	}

	public void SetTarget(GameObject target)
	{
		m_target = target;
	}

	void Update()
	{
		if(m_target == null)
		{
			gameObject.SetActive(false);
			return;
		}
		UpdateLighting();
		UpdateTakeDamage();
	}
	
	void UpdateLighting()
	{
		Vector3 hitpoint = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(m_target.transform.position, 20f);
		
		transform.LookAt(hitpoint);
		
		float distance = Vector3.Distance(transform.position, hitpoint);
		
		// The bolt is stretched by distance divided by m_size. For example, size 2 and distance 10
		// give 5 times the original scale, with x clamped to 80.
		float scale = distance/m_size;
		
		transform.localScale = m_orginalscale * scale;

		Vector3 tempScale = transform.localScale;
		if(tempScale.x > 80.0f)
		{
			tempScale.x = 80.0f;
		}
		transform.localScale = tempScale;
	}
	
	void UpdateTakeDamage()
	{
		if(Time.time > timeupdatetakedamage)
		{

			if(!isenemyside)
			{
				MakeDamageInfo info = new MakeDamageInfo();
				info.damage = m_damage;
				info.position = m_target.transform.position;
				// Critical carries the 1, 2 or 3 result from RandomCritical into damagetype.
				info.damagetype = Critical;
				m_target.SendMessage("DecreaseHP", info, SendMessageOptions.DontRequireReceiver);
				gameObject.SetActive(false);
				// Removing the target lets the parent strike the same enemy again on a later pass.
				PlayerLightningBulletMove check = transform.parent.gameObject.GetComponent<PlayerLightningBulletMove>();
				if(check != null)
				{
					check.RemoveTarget(m_target);
				}
			}
			else
			{
				GameInstance.playerscript.TakeDamage(m_damage);
				gameObject.SetActive(false);
			}
			
		}
	}
	
	private void UpdateOnOff()
	{
		if(Time.time > lasttimeupdateonoff)
		{
			gameObject.renderer.enabled = !gameObject.renderer.enabled;
		}
	}
}
