/*
 * Implements a player missile that flies forward, accelerating from its start speed toward its
 * maximum, and explodes after 4 s. SetupInfo must run at each launch to reset the speeds and
 * timers. With follow-target on, after the inittime delay it turns toward an enemy picked by
 * ActivedEnemy.FindTarget at accuration degrees per second, or toward world +z when there is none.
 * It hits through a trigger overlap or through the UpdateCollistion raycasts. Each hit sends
 * DecreaseHP with flat damage, no random spread or critical; shields only make the missile
 * explode.
 */
using UnityEngine;

public class PlayerMissleMove : MonoBehaviour {
	public float fSpeed;
	
	[HideInInspector]
	public int fDamage = -1;

	[HideInInspector]
	public int BonusDamage;

	MakeDamageInfo damageIfo = null;

	[HideInInspector]
	public bool m_notarget;
	[HideInInspector]
	public bool m_followtarget;
	[HideInInspector]
	public bool m_onpath;

	[HideInInspector]
	public float m_startspeed;

	[HideInInspector]
	public float m_maxspeed;

	[HideInInspector]
	public float m_accelerate;

	GameObject m_target;
	Vector3[] m_path;
	float m_existtime;
	float m_readytargettime;
	float m_rotationspeed;
	bool m_readyfortarget;

	SortingOtherMng sortingView = null;

	public void Init()
	{
		damageIfo = new MakeDamageInfo( );
		m_target = null;
		sortingView = new SortingOtherMng();
		sortingView.Init(transform,150);
	}

	public void SetupInfo(bool  notarget,
	                      bool  followtarget,
	                      bool  onpath,
	                      Vector3[] path,
	                      float startspeed,
	                      float maxspeed,
	                      float accelerate,
	                      float accuration = 90,
	                      float inittime = .75f)
	{
		m_notarget = notarget;
		m_followtarget = followtarget;
		m_onpath = onpath;
		m_startspeed = startspeed;
		m_maxspeed = maxspeed;
		m_accelerate = accelerate;
		fSpeed = startspeed;
		// The missile's lifetime is fixed at 4 s from setup.
		m_existtime = Time.time + 4.0f;
		m_readytargettime = Time.time + inittime;
		m_rotationspeed = accuration;
		m_readyfortarget =  false;
		m_target = null;
		if(path != null)
		{
			// The path is copied, so later changes to the caller's array do not affect this
			// missile.
			m_path = new Vector3[path.Length];
			for(int i=0; i<path.Length;++i)
			{
				m_path[i] = new Vector3(path[i].x, path[i].y, path[i].z);
			}
		}
	}

	void UpdateTarget()
	{
		// The current target is kept while it is active; a new one is searched for only after it
		// is lost.
		if(m_target != null && m_target.activeSelf)
			return;

		m_target = ActivedEnemy.FindTarget(gameObject, 3);
	}

	void Update() {
		if(m_followtarget)
		{
			UpdateTarget();
			// The ready flag is set later in the same Update, in UpdateTimeLife, so turning starts
			// on the frame after the delay ends.
			if(m_readyfortarget == true)
			{
				FollowTarget();
			}
		}
		UpdateTimeLife();
		UpdateMove();
		UpdateSpeed();
	}

	void UpdateTimeLife()
	{
		if(m_followtarget && Time.time > m_readytargettime)
		{
			m_readyfortarget = true;
		}
		if(Time.time > m_existtime)
		{
			ExplodeSelf();
		}
	}

	void FollowTarget()
	{
		if(m_target != null && m_target.activeSelf)
			RotateToTarget(m_target.transform.position);
		else
		{
			Vector3 point = transform.position;
			// Without a target, the missile steers toward a point 500 units ahead along world z.
			point.z += 500.0f;
			RotateToPoint(point);
		}
	}

	void RotateToPoint(Vector3 point)
	{
		Quaternion calculatedTarget = Quaternion.LookRotation(point - transform.position);

		// The turn rate is in degrees per second. For example, 90 at a delta time of 0.02 turns
		// the missile 1.8 degrees per frame.
		transform.rotation = Quaternion.RotateTowards(transform.rotation, calculatedTarget, m_rotationspeed * Time.deltaTime);
	}

	void RotateToTarget(Vector3 target)
	{
		Quaternion calculatedTarget;
		
		// The missile aims at the camera ray hit point for the current target.
		Vector3 hitpoint = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(m_target.transform.position, 20f);

		calculatedTarget = Quaternion.LookRotation(hitpoint - transform.position);
		
		transform.rotation = Quaternion.RotateTowards(transform.rotation, calculatedTarget, m_rotationspeed * Time.deltaTime);
	}

	void UpdateMove()
	{
		transform.position += transform.forward * fSpeed * Time.deltaTime;
	}

	void UpdateSpeed()
	{
		// The speed climbs until it reaches m_maxspeed, and the last step can take it slightly
		// above that value.
		if(fSpeed < m_maxspeed)
		{
			fSpeed += m_accelerate * Time.deltaTime;
		}
	}

	public void UpdateCollistion()
	{
		if(GameInstance.mainPlayer == null)
			return;
		
		CapsuleCollider collider = gameObject.GetComponent<CapsuleCollider>();
		// This casts screen rays through the collider's left and right edges against layer 12
		// (mask 4096). The first ray that hits explodes the missile and damages the hit object.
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
				ExplodeSelf();
				damageIfo.damage = fDamage == -1 ? 1:fDamage;
				damageIfo.damage += BonusDamage;
				// The reported hit position is 35 units along the ray.
				damageIfo.position = ray1.GetPoint(35);
				hit.collider.transform.gameObject.SendMessage("DecreaseHP",damageIfo);
			}
			else if(Physics.Raycast(ray2, out hit,100.0f, 4096))
			{
				ExplodeSelf();
				damageIfo.damage = fDamage == -1 ? 1:fDamage;
				damageIfo.damage += BonusDamage;
				damageIfo.position = ray2.GetPoint(35);
				hit.collider.transform.gameObject.SendMessage("DecreaseHP",damageIfo);
			}
		}
		else
		{
			Ray ray = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(transform.position));	
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit,100.0f, 4096))
			{
				ExplodeSelf();
				damageIfo.damage = fDamage == -1 ? 1:fDamage;
				damageIfo.damage += BonusDamage;
				damageIfo.position = ray.GetPoint(35);
				hit.collider.transform.gameObject.SendMessage("DecreaseHP",damageIfo);
			}
		}
	}


	void OnTriggerStay(Collider other)
	{
		if (1 << other.gameObject.layer == 4096)// 12Layer  Only Enemy
		{
			if(other.gameObject.CompareTag("EnemyShield"))
			{
				Explosion.Play(6,transform.position);
				gameObject.SetActive(false);
			}
			else 
				OnHitEnemy(other);
		}
	}
	
	void OnHitEnemy(Collider enemy)
	{
		if(damageIfo == null)
			damageIfo = new MakeDamageInfo( );
		
		Explosion.Play(6,enemy.gameObject.transform.position);
		gameObject.SetActive(false);
		damageIfo.damage = fDamage == -1 ? 1:fDamage;
		damageIfo.damage += BonusDamage;
		damageIfo.position = enemy.gameObject.transform.position;
		enemy.gameObject.SendMessage("DecreaseHP",damageIfo);
	}
	
	public void SetDamage(int dmg)
	{
		fDamage = dmg;
	}
	

	public void ExplodeSelf()
	{
		// The explosion effect plays only when GameCore exists, but the missile is deactivated
		// either way.
		if(GameCore.Instance)
		{
			Explosion.Play(6,transform.position);
		}
		gameObject.SetActive(false);
	}
}
