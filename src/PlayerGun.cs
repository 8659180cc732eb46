/*
 * Fires bullets from every spawn point in projectives at m_bullletpersecond volleys per second,
 * recycling them through pool index 0 of a PoolManager under a root object made in Init. Init must
 * run before shooting is enabled and before InitBullets, since it creates the pool, the root
 * object, the pool size and the rest rotation. Each FixedUpdate may pick a target and turn toward
 * it within a limited yaw, fires at most one volley, then adjusts the fire rate from the
 * CrazyBullet skill. Bullet damage is m_damage plus a bonus from the main player's active
 * PlayerBullet skill.
 */
using UnityEngine;

public class PlayerGun : MonoBehaviour {

	public int			m_damage;
	public float		m_bullletpersecond;
    public bool         FindTarget;
	public GameObject	m_bulletinst;
	public GameObject[]	projectives;

	/// <summary>
	/// The rate to restore when CrazyBullet ends; it is captured in Init and again each time the
	/// skill becomes active.
	/// </summary>
	float				m_originalBPS;
	/// <summary>
	/// Time.time after which the next volley may fire; 0 lets the first eligible FixedUpdate fire
	/// at once.
	/// </summary>
	float				m_nexttimetofire;
    PoolManager m_bulletpool;
	GameObject			rootPlayerBullet;
    /// <summary>
    /// The limit passed to every pushToPools call; it is computed once in Init.
    /// </summary>
    int                 m_poolsize;
    GameObject          m_target;
    /// <summary>
    /// Signed yaw offset in degrees from m_originalrotation, built up by the turning code; a
    /// negative value means the gun has turned left.
    /// </summary>
    float               m_rotationduration;
    /// <summary>
    /// The bound in degrees that RotateToTarget checks before each turn; Init sets it to 30.
    /// </summary>
    float               m_maxrotation;
    /// <summary>
    /// Turn speed in degrees per second; each step multiplies it by Time.deltaTime, which inside
    /// FixedUpdate is the fixed step.
    /// </summary>
    float               m_rotationspeed;
    Quaternion          m_originalrotation;
    /// <summary>
    /// Gate for UpdateSpawnBullets: while it is false, no bullet is popped or created.
    /// </summary>
    bool                isShoot;
    /// <summary>
    /// True while the CrazyBullet boost is applied, so the start and the end of the skill are each
    /// handled once.
    /// </summary>
    bool isCrazyBullet;
    bool init = false;
    /// <summary>
    /// When true, the fire sound plays once per volley, not once per spawn point.
    /// </summary>
    bool issoundeffect = false;
    public bool IsHaveSoundEffect()
    {
        return issoundeffect;
    }
    public void SetHaveSoundEffect(bool istrue)
    {
        issoundeffect = istrue;
    }
    /// <summary>
    /// Resets the firing state and builds a fresh pool and root object; calling it again creates
    /// new ones and leaves the old ones as they are.
    /// </summary>
    public void Init(bool isShot = false)
    {
        m_originalBPS = m_bullletpersecond;
        m_nexttimetofire = 0;
        m_target = null;
        m_bulletpool = new PoolManager(1);
        rootPlayerBullet = new GameObject();
        rootPlayerBullet.name = "RootPlayerBullet";
        // Pool size is bullets per spawn point (about 1.7 seconds of fire plus 2, at least 12)
        // times the number of spawn points. For example, 10 per second gives 17 + 2 = 19, so 3
        // spawn points hold 57; 4 per second gives 8, which is raised to 12.
        int num = Mathf.FloorToInt(m_originalBPS * 1.7f) + 2;
        if (num < 12)
        {
            num = 12;
        }
        m_poolsize = num * (projectives.Length);

        m_rotationspeed = 60;
        m_rotationduration = 0;
        m_maxrotation = 30;
        // The rest rotation that RotateToDefault snaps back to once the offset reaches zero.
        m_originalrotation = transform.rotation;
        isShoot = isShot;
        isCrazyBullet = false;
        init = true;
    }

	/// <summary>
	/// Order matters: the target is refreshed before turning, and a rate changed by UpdateSpeed
	/// affects only the delay scheduled at the next volley.
	/// </summary>
	void FixedUpdate () {
        
        if (FindTarget)
        {
            UpdateTarget();
            RotateTarget();
        }

        UpdateSpawnBullets();
        UpdateSpeed();
	}

    private void UpdateSpeed()
    {
        // Without a main player the rate is left unchanged; the main player is expected to carry a
        // PlayerSkillManager.
        if (GameInstance.mainPlayer == null) return;
        PlayerSkillManager skillManager = GameInstance.mainPlayer.GetComponent<PlayerSkillManager>();
        if (skillManager.IsActive((int)SkillIndex.CrazyBullet))
        {
            // On the first frame of the skill, the current rate becomes the one to restore later.
            if (!isCrazyBullet)
            {
                m_originalBPS = m_bullletpersecond;
                isCrazyBullet = true;
            }
            float value = skillManager.GetSkillValue((int)SkillIndex.CrazyBullet);
            // The boosted rate is the saved rate plus the skill value, never below 8; for example,
            // 3 plus 2 gives 5, which is raised to 8.
            m_bullletpersecond = m_originalBPS + value;
            if (m_bullletpersecond < 8.0f) m_bullletpersecond = 8.0f;
        }
        else
        {
            // The rate is restored only once, on the frame the skill stops.
            if (isCrazyBullet)
            {
                m_bullletpersecond = m_originalBPS;
                isCrazyBullet = false;
            }
            // With a main player present, the floor of 1 caps the delay between volleys at one
            // second.
            if (m_bullletpersecond <= 1.0f) m_bullletpersecond = 1.0f;
        }
    }

    void RotateTarget()
    {
        // Turns toward the target only while it is active; otherwise the gun eases back to its
        // rest rotation.
        if (m_target != null && m_target.activeSelf)
        {
            RotateToTarget(m_target.transform.position);
        }
        else
        {
            RotateToDefault();
        }
    }

    void UpdateTarget()
    {
        // Keeps the current target until it is deactivated, and only then asks ActivedEnemy for a
        // new one.
        if (m_target != null && m_target.activeSelf)
        {
            return;
        }
        m_target = ActivedEnemy.FindTarget(gameObject, 2);
    }	

    void RotateToDefault()
    {
        // Steps back toward zero by the turn speed times the step. When the offset is within one
        // step, it is set to 0 and the Rotate call turns by 0, so the leftover angle is removed by
        // the snap in the last branch on the next call.
        if (m_rotationduration > 0)
        {
            Utils.Log("RotateToDefault > 0");
            if (m_rotationduration > m_rotationspeed * Time.deltaTime)
            {
                m_rotationduration += -m_rotationspeed * Time.deltaTime;
                transform.Rotate(0, -m_rotationspeed * Time.deltaTime, 0);
            }
            else
            {
                m_rotationduration = 0;
                transform.Rotate(0, -m_rotationduration, 0);
            }
        }
        else if(m_rotationduration <0)
        {
            Utils.Log("RotateToDefault < 0");
            // For a negative offset, this comparison with a positive step always holds, so full
            // steps keep being added and the offset may pass zero; the positive branch and then
            // the snap finish the return. For example, -0.5 with a 1.2 step becomes 0.7, then 0,
            // then snaps.
            if (m_rotationduration < m_rotationspeed * Time.deltaTime)
            {
                m_rotationduration += m_rotationspeed * Time.deltaTime;
                transform.Rotate(0, m_rotationspeed * Time.deltaTime, 0);
            }
            else
            {
                m_rotationduration = 0;
                transform.Rotate(0, m_rotationduration, 0);
            }
        }
        else
        {
            // With an offset of exactly zero, the saved rotation is restored, which also clears
            // any drift left by the steps.
            transform.rotation = m_originalrotation;
        }
    }

    void RotateToTarget(Vector3 target)
    {
        // The angle between forward and the direction to the target is in degrees, and the sign of
        // the cross product's y picks the side. For example, forward (0,0,1) and a target along
        // (1,0,0) give y = -1, so the gun turns by a positive yaw, to the right.
        var targetRotation = target - transform.position;
        var forward = transform.forward;
        var targetrotate = Vector3.Angle(targetRotation, forward);
        var dir = Vector3.Cross(targetRotation, forward);
        // Turns a full step while the target is more than one step away, otherwise turns the exact
        // remaining angle. The ±m_maxrotation limit is checked before turning, so the offset can
        // end up to one step past it.
        if (targetrotate > m_rotationspeed * Time.deltaTime)
        {
            if (dir.y > 0)
            {
                if (m_rotationduration > -m_maxrotation)
                {
                    transform.Rotate(0, -m_rotationspeed * Time.deltaTime, 0);
                    m_rotationduration += -m_rotationspeed * Time.deltaTime;
                }
            }
            else
            {
                if (m_rotationduration < m_maxrotation)
                {
                    transform.Rotate(0, m_rotationspeed * Time.deltaTime, 0);
                    m_rotationduration += m_rotationspeed * Time.deltaTime;
                }
            }
        }
        else
        {
            if (dir.y > 0)
            {
                if (m_rotationduration > -m_maxrotation)
                {
                    transform.Rotate(0, -targetrotate, 0);
                    m_rotationduration += -targetrotate;
                }
            }
            else
            {
                if (m_rotationduration < m_maxrotation)
                {
                    transform.Rotate(0, targetrotate, 0);
                    m_rotationduration += targetrotate;
                }
            }

        }
    }
	
	/// <summary>
	/// Pre-fills the pool with m_poolsize inactive bullets, cycling spawn points with i %
	/// projectives.Length, so Init must have run first. Each bullet is parented to the root object
	/// and has its damage set up front.
	/// </summary>
	public void InitBullets()
	{
		for(int i =0; i < m_poolsize; ++i)
		{
			int totalDamage = m_damage;
			GameObject bulletinst = Instantiate(m_bulletinst, projectives[i % projectives.Length].transform.position,projectives[i % projectives.Length].transform.rotation ) as GameObject;
			bulletinst.transform.parent = rootPlayerBullet.transform;
			if(GameInstance.mainPlayer != null)
			{
				PlayerBulletMove moveComponent = bulletinst.GetComponent<PlayerBulletMove>();
				CPlayer cp = GameInstance.mainPlayer.GetComponent<CPlayer>();
				PlayerSkill bullet_skill = cp.GetSkillManager().GetActiveSkill((int)SkillIndex.PlayerBullet);
				if(moveComponent)
                {
					if(bullet_skill != null)
                    {
						// The skill value times 100, truncated, is passed as the percent (0.25
						// becomes 25); only the increase over base damage is stored as
						// BonusDamage.
						int dmg = Utils.IncreateValueByPercent(totalDamage,(int)(bullet_skill.Value * 100));
						moveComponent.BonusDamage = dmg - totalDamage;
					}
					else
                    {
						moveComponent.BonusDamage = 0;
					}
                    moveComponent.Init();
					moveComponent.SetDamage(totalDamage);
				}
			}

            // Restores the prefab's local scale after reparenting, then deactivates the bullet so
            // it waits in the pool.
            bulletinst.transform.localScale = m_bulletinst.transform.localScale;
			bulletinst.SetActive(false);
			m_bulletpool.pushToPools(bulletinst,0,m_poolsize);
		}
	}

    void UpdateSpawnBullets()
    {
        // Fires at most one volley per FixedUpdate, with one bullet per spawn point.
        if (isShoot) {
            if (m_nexttimetofire < Time.time) {
                for (int i = 0; i < projectives.Length; ++i) {
                    // When isPoolFull(0) reports true, an existing bullet is popped, reset and
                    // pushed back; otherwise a new instance is created and pushed.
                    if(m_bulletpool.isPoolFull(0)) {
                        GameObject bulletInst = m_bulletpool.popFromPool(0);
                        if(bulletInst) {
                            int totalDamage = m_damage ;

                            // The bullet is reactivated first, then its damage and scale are reset
                            // and it is moved to the spawn point.
                            bulletInst.SetActive(true);
                            if(GameInstance.mainPlayer != null) {
                                CPlayer cp = GameInstance.mainPlayer.GetComponent<CPlayer>();
                                PlayerSkill bullet_skill = cp.GetSkillManager().GetActiveSkill((int)SkillIndex.PlayerBullet);         
                                
                                PlayerBulletMove moveComponent = bulletInst.GetComponent<PlayerBulletMove>();
                                if(moveComponent) {
                                    if(bullet_skill != null) {
                                        int dmg = Utils.IncreateValueByPercent(totalDamage,(int)(bullet_skill.Value * 100));
                                        moveComponent.BonusDamage = dmg - totalDamage;
                                    }
                                    else {
                                        moveComponent.BonusDamage = 0;
                                    }
                                    moveComponent.SetDamage(totalDamage);
                                    moveComponent.ResetLocalScale();
                                }
                            }
                            bulletInst.transform.position = projectives[i].transform.position;
                            bulletInst.transform.rotation = projectives[i].transform.rotation;
                            m_bulletpool.pushToPools(bulletInst,0,m_poolsize);
                        }
                    }
                    else {
                        int totalDamage = m_damage;
                        GameObject bulletInst = Instantiate(m_bulletinst, projectives[i].transform.position,projectives[i].transform.rotation ) as GameObject;
                        if(GameInstance.mainPlayer != null) {
                            PlayerBulletMove moveComponent = bulletInst.GetComponent<PlayerBulletMove>();
                            CPlayer cp = GameInstance.mainPlayer.GetComponent<CPlayer>();
                            PlayerSkill bullet_skill = cp.GetSkillManager().GetActiveSkill((int)SkillIndex.PlayerBullet);
                            if(moveComponent) {
                                if(bullet_skill != null) {
                                    int dmg = Utils.IncreateValueByPercent(totalDamage,(int)(bullet_skill.Value * 100));
                                    moveComponent.BonusDamage = dmg - totalDamage;
                                }
                                else {
                                    moveComponent.BonusDamage = 0;
                                }
                                moveComponent.SetDamage(totalDamage);
                            }
                        }
                        m_bulletpool.pushToPools(bulletInst,0,m_poolsize);
                    }
                }
                if (issoundeffect)
                {
                    SoundManager.instance.Play((int)SoundID.EffBulletFire, 1.0f);
                }
                // The next volley waits 1/rate seconds; for example, 8 per second gives 0.125 s.
                m_nexttimetofire = Time.time + 1/m_bullletpersecond;	
            }
        }
    }

    /// <summary>
    /// Destroys the pooled bullets along with the gun; the null check covers a gun on which Init
    /// never ran.
    /// </summary>
    void OnDestroy()
	{
		if(m_bulletpool != null) 
		{
			m_bulletpool.DestroyAllObj(0);
		}
	}

    /// <summary>
    /// Also removes the root object, which exists only after Init.
    /// </summary>
    public void DestroyRootBullet()
    {
        if (m_bulletpool != null) 
		{
			m_bulletpool.DestroyAllObj(0);
		}
        GameObject.Destroy(rootPlayerBullet);
    }
    /// <summary>
    /// Needs Init to have run first, since the root object is created there.
    /// </summary>
    public void setNameRootPool(string value)
    {
        rootPlayerBullet.name = value;
    }
    public int GetDamage()
    {
        return m_damage;
    }
    public void SetDamage(int damage)
    {
        m_damage = damage;
    }

    /// <summary>
    /// Returns the current rate, including any CrazyBullet boost.
    /// </summary>
    public float GetFireRate()
    {
        return m_bullletpersecond;
    }

    public void setIsShoot(bool value)
    {
        isShoot = value;
    }

    public bool getIsShoot()
    {
        return isShoot;
    }
}
