/*
 * Launches missiles from each projectives transform at a set rate, reusing pooled instances. Setup
 * runs once, guarded by init, from either Init or Start; Init also fills the pool and sets the
 * fighting flag, while Start leaves the pool empty and fighting off. While fighting, FixedUpdate
 * fires one missile per launch point each interval, reusing a pooled one once the pool reports
 * full and otherwise creating and adding a new one. Damage comes from m_damage, plus a bonus from
 * the player's active skill 5.
 */
using UnityEngine;

public class PlayerMissle : MonoBehaviour 
{
	void Start () 
	{
		if(!init)
		{
			m_nexttimetofire = Time.time	 + 0.5f;
			m_bulletpool = new PoolManager(1);
			
			rootPlayerMissle = new GameObject();
			rootPlayerMissle.name = "RootPlayerMissle";
			
			// When Start runs first the pool size comes from MAXPLAYERROCKET, e.g. 1 × 3 launch
			// points = 3.
			m_poolsize = MAXPLAYERROCKET * projectives.Length;
			
			if(GameInstance.mainPlayer == null)
			{
				m_bullletpersecond = 1.0f;
			}
			
			isFighting = false;
			init = true;
		}
		
	}
	
	private const int MAXRAIN = 3;
	private const int MAXPLAYERROCKET = 1;
		
	public float m_speed = 0;
	
	public float m_damage_ratio;
	public int m_damage = 0;
	
	public float m_bullletpersecond = 0;
	
	public GameObject m_bulletinst;
	
	public GameObject[] projectives;
	
	public bool m_notarget;
	public bool m_followtarget;
	
	public bool m_onpath;
	
	public float m_startspeed;
	public float m_maxspeed;
	public float m_accelerate;
	private float m_nexttimetofire = 0;
	
	private PoolManager m_bulletpool;
	
	private GameObject rootPlayerMissle;
	
	private int m_poolsize = 0;
	
	private bool isFighting = false;
	
	private bool init = false;
	
	public void Init(bool isShot = false)
	{
		if(!init)
		{
			m_nexttimetofire = Time.time	 + 0.5f;
			m_bulletpool = new PoolManager(1);
			
			rootPlayerMissle = new GameObject();
			rootPlayerMissle.name = "RootPlayerMissle";
			
			// Init sizes the pool by MAXRAIN, e.g. 3 × 2 launch points = 6 missiles.
			m_poolsize = MAXRAIN * projectives.Length;
			
			// Without a main player the rate is fixed at one volley per second.
			if(GameInstance.mainPlayer == null)
			{
				m_bullletpersecond = 1.0f;
			}
			InitPoolMissle();
			isFighting = isShot;
			init = true;
		}
	}
	
	void InitPoolMissle()
	{
	
		for(int i = 0 ; i < m_poolsize; i++)
		{
			
			int baseDamage = m_damage;
			
			if(m_bulletinst == null) 
			{
				return; 
			}

			// i modulo the launch point count spreads missiles over the points, e.g. 2 points and
			// 6 missiles give 0, 1, 0, 1, 0, 1.
			GameObject bullet = Instantiate(m_bulletinst,projectives[i%projectives.Length].transform.position,projectives[i%projectives.Length].transform.rotation) as GameObject;
			bullet.transform.parent = rootPlayerMissle.transform;
			
			if(GameInstance.mainPlayer)
			{
				
				PlayerMissleMove move = bullet.GetComponent<PlayerMissleMove>();
				
				CPlayer p = GameInstance.mainPlayer.GetComponent<CPlayer>();
				
				PlayerSkill skill = p.GetSkillManager().GetActiveSkill(5);
				
				
				if(move)
				{
					
					if(skill != null)
					{
						// The skill value is passed as a whole percent, e.g. 0.25 becomes 25, and
						// the bonus is the raised damage minus the base.
						int newdamage = Utils.IncreateValueByPercent(baseDamage,(int)(skill.Value * 100));
						move.BonusDamage = newdamage - baseDamage;
					}
					else
					{
						move.BonusDamage = 0;
					}
					
					move.Init ();
					move.SetupInfo(m_notarget,m_followtarget,m_onpath,null,m_startspeed,m_maxspeed,m_accelerate,90.0f,0.75f);
					move.SetDamage(baseDamage);
				}
			}
			else
			{
				// Without a main player the pre-made missiles start inactive and get no damage or
				// bonus.
				bullet.SetActive(false);
				
				PlayerMissleMove move = bullet.GetComponent<PlayerMissleMove>();
				
				if(move)
				{
					move.Init ();
					move.SetupInfo(m_notarget,m_followtarget,m_onpath,null,m_startspeed,m_maxspeed,m_accelerate,90.0f,0.75f);
				}
			}
			
			m_bulletpool.pushToPools(bullet,0,m_poolsize);
			
		}
	}
	
	void OnDestroy()
	{
		// The pool exists only after setup, hence the check.
		if(m_bulletpool != null)
		{
			m_bulletpool.DestroyAllObj(0);
		}
	}
	
	void FixedUpdate() {
		
		UpdateSpawnBullets();
		
	}
	
	void UpdateSpawnBullets()
	{
		
		if(!isFighting)
		{
			return;
		}
			
		if(m_nexttimetofire < Time.time)
		{
			for(int i = 0; i < projectives.Length;i++)
			{
				// Until the pool reports full, each shot creates a new missile and adds it instead
				// of reusing one.
				if(m_bulletpool.isPoolFull(0))
				{
					
					
					int baseDamage = m_damage;
					GameObject bullet = m_bulletpool.popFromPool(0);
					if(bullet)
					{
						
						if(GameInstance.mainPlayer)
						{
							CPlayer p = GameInstance.mainPlayer.GetComponent<CPlayer>();
				
							PlayerSkill skill = p.GetSkillManager().GetActiveSkill(5);
							
							PlayerMissleMove move = bullet.GetComponent<PlayerMissleMove>();
							if(move)
							{
								if(skill != null)
								{
									int newdamage = Utils.IncreateValueByPercent(baseDamage,(int)(skill.Value * 100));
									
									move.BonusDamage = newdamage - baseDamage;
								}
								else
								{
									move.BonusDamage = 0;
								}
								
								move.SetupInfo(m_notarget,m_followtarget,m_onpath,null,m_startspeed,m_maxspeed,m_accelerate,180.0f,0.3f);
								move.SetDamage(baseDamage);
							}
							bullet.SetActive(true);
						}
						else
						{
							bullet.SetActive(true);
							
							PlayerMissleMove move = bullet.GetComponent<PlayerMissleMove>();
							
							if(move)
							{
								move.SetupInfo(m_notarget,m_followtarget,m_onpath,null,m_startspeed,m_maxspeed,m_accelerate,180.0f,0.3f);
							}
						}
			
				
						// A reused missile is moved back to its launch point and pushed into the
						// pool again at once.
						bullet.transform.position = projectives[i].transform.position;
						bullet.transform.rotation = projectives[i].transform.rotation;
						m_bulletpool.pushToPools(bullet,0,m_poolsize);
					}
					
					
				}
				else
				{
					int baseDamage = m_damage;
					if(m_bulletinst == null) { return; }
					GameObject bullet = Instantiate(m_bulletinst,projectives[i].transform.position,projectives[i].transform.rotation) as GameObject;
					
					if(GameInstance.mainPlayer)
					{
						
						PlayerMissleMove move = bullet.GetComponent<PlayerMissleMove>();
				
						CPlayer p = GameInstance.mainPlayer.GetComponent<CPlayer>();
						
						PlayerSkill skill = p.GetSkillManager().GetActiveSkill(5);
						
						
						if(move)
						{
							if(skill != null)
							{
								
								int newdamage = Utils.IncreateValueByPercent(baseDamage,(int)(skill.Value * 100));
								
								move.BonusDamage = newdamage - baseDamage;
							}
							else
							{
								move.BonusDamage = 0;
							}
							
							move.SetupInfo(m_notarget,m_followtarget,m_onpath,null,m_startspeed,m_maxspeed,m_accelerate,180.0f,0.3f);
							move.SetDamage(baseDamage);
						}
					}
					else
					{
						bullet.SetActive(true);
							
						PlayerMissleMove move = bullet.GetComponent<PlayerMissleMove>();
							
						if(move)
						{
							move.SetupInfo(m_notarget,m_followtarget,m_onpath,null,m_startspeed,m_maxspeed,m_accelerate,180.0f,0.3f);
						}
					}
					m_bulletpool.pushToPools(bullet,0,m_poolsize);
					
				}
			}
			
			// The next volley is due after 1 / m_bullletpersecond seconds, passed through
			// Utils.FireRateIgnoredTimeScale; e.g. 4 per second gives 0.25 before that call.
			m_nexttimetofire = Time.time + Utils.FireRateIgnoredTimeScale(1.0f / m_bullletpersecond);
			
		}
	}
	
	/// <summary>
	/// This flag gates all firing in UpdateSpawnBullets.
	/// </summary>
	public void setIsFighting(bool value)
	{
		isFighting = value;
	}
	
	public bool getIsFighting()
	{
		return isFighting;
	}
}
