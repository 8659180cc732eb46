/*
 * Base behaviour for pooled enemy projectiles. Each frame, Update checks whether the lifetime has
 * run out and then calls Move, which advances along transform.forward at the stored speed; the
 * first move can also fold the camera rig's speed into speed and heading. OnTriggerEnter sorts
 * hits by the other object's layer: 13 only deactivates, 11 hits armor, 10 damages the player or
 * applies an effect, and 17 lets player bullets wear down this bullet's HP when enabled. Reborn
 * resets per-use state and then runs the Init, InitConfig and RebornInit hooks that subclasses
 * override. Bullets are never destroyed, only deactivated with SetActive(false).
 */
using UnityEngine;

public abstract class EnemyBullet : MonoBehaviour
{

    /// <summary>
    /// Speed in units per second along forward. SetSpeed(float) ignores negative values, while
    /// SetSpeed(float, bool) writes any value.
    /// </summary>
    private float fSpeed;
    public enum BulletEffect
    {
        EFFECT_POISON,
        EFFECT_SILENT,
        NONE,
    }
    /// <summary>
    /// When true, the first Move after Reborn recomputes speed and heading with
    /// CalculateSpeedAndDirection.
    /// </summary>
    public bool SynsWithCamSpeed = true;
    public BulletEffect Effect = BulletEffect.NONE;
    private bool isSeen;
    private float timelife;
    /// <summary>
    /// Stays at -1 until SetDamage runs, and SetDamage raises any non-positive value to 1.
    /// </summary>
    private float fDamage = -1;
    public RocketOption rocketinfo;
    private float lasttimeupdatecollision;
    private float fTimeMakeDamage;
    /// <summary>
    /// Guards the one-time camera speed sync in Move. Reborn clears it.
    /// </summary>
    protected bool CalcutaleSpeed;

    /// <summary>
    /// Init resets this to false, so it must be set again after Init or Reborn. EnemyFlyBullet does
    /// this in RebornInit.
    /// </summary>
    private bool isDestroyPlayerBuller;
    private int bulletHP;

    public void SetEffect(BulletEffect effect)
    {
        this.Effect = effect;
    }
    public void SetTimeLife(float time)
    {
        timelife = time;
    }

    /// <summary>
    /// Starts a 10-second lifetime. Subclass RebornInit calls run later and can replace it with
    /// SetTimeLife.
    /// </summary>
    public virtual void Init()
    {
        isDestroyPlayerBuller = false;
        timelife = Time.time + 10f;
        InitConfig();
    }
    public virtual void InitConfig()
    {
    }
    public virtual void Update()
    {
        // The expiry check runs first, but Move still runs in the frame the bullet is deactivated.
        CheckActive();
        if (Time.time > lasttimeupdatecollision)
        {
            lasttimeupdatecollision = Time.time + 0.04f;
        }
        Move();
    }

    public virtual void CheckImpact()
    {
        RaycastHit hit;

        // Casts a ray from the camera through the bullet's screen position, so a hit means
        // something is under the bullet on screen. A layer 13 hit deactivates the bullet, but the
        // armor and player checks below still run.
        Ray ransomray = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(this.transform.position));
         
        if (GameCore.Instance.isLaserActive() && Physics.Raycast(ransomray, out hit, 100, 1<<13))
        {
            this.gameObject.SetActive(false);
        }
  
        // Armor (layer 11) is tested first. The player layer 10 is tested only when no armor is
        // under the ray.
        if (Physics.Raycast(ransomray, out hit, 100, 1<<11))
        {

            ImpactExplose(1);
            this.gameObject.SetActive(false);
            hit.transform.gameObject.SendMessage("DecreaseArmor", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            if (Physics.Raycast(ransomray, out hit, 100, 1 << 10))
            {
                ImpactExplose(0);
                this.gameObject.SetActive(false);
                hit.transform.gameObject.SendMessage("DecreaseHP", fDamage, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    public virtual void OnTriggerEnter(Collider other)
    {

        // Each test compares single-bit masks, which matches comparing layer numbers. The tests
        // are separate ifs, not else-ifs.
        if ((1<<(other.gameObject.layer))== 1 << 13) {
            this.gameObject.SetActive(false);
        }
        if ((1 << (other.gameObject.layer)) == 1 << 11)
        {
            
            ImpactExplose(1);
            this.gameObject.SetActive(false);
            other.gameObject.SendMessage("DecreaseArmor", SendMessageOptions.DontRequireReceiver);
        }
        if ((1 << (other.gameObject.layer)) == 1 << 10)
        {
           
            ImpactExplose(1);
            this.gameObject.SetActive(false);
            // A positive effect duration picks the Effect branch. Poison sends the damage and
            // duration together, silence applies only the duration with no HP loss, and NONE or no
            // duration cuts damage to an int (2.7 becomes 2).
            if (fTimeMakeDamage > 0)
            {
                switch (Effect)
                {
                    case BulletEffect.EFFECT_POISON:
                        other.gameObject.SendMessage("TakeEnemyPoison", new EnemyPoison(fDamage, fTimeMakeDamage), SendMessageOptions.DontRequireReceiver);
                        break;
                    case BulletEffect.EFFECT_SILENT:
                        GameInstance.playerscript.TakeSilentEffect(fTimeMakeDamage);
                        break;
                    case BulletEffect.NONE:
                        GameInstance.playerscript.DecreaseHP((int)fDamage);
                        break;
                }
            }
            else
                GameInstance.playerscript.DecreaseHP((int)fDamage);
    
        }

        // Player bullets (layer 17) matter only while SetDestroyBulletPlayer(true) is in force.
        if ((1 << (other.gameObject.layer)) == 1 << 17 && isDestroyPlayerBuller)
        {
            //hit the player buller
            this.OnHitPlayerBullet(other.gameObject);
        }
    }
    public virtual void OnHitPlayerBullet(GameObject playerbullet)
    {
        PlayerBulletMove playerbulletmove = playerbullet.GetComponent<PlayerBulletMove>();
        if (playerbulletmove != null)
        {
            // Damage type 2 doubles the hit and type 3 triples it; for example, 5 of type 3 takes
            // 15 HP. The popup shows the unmultiplied value. The bullet dies only below zero, so
            // HP 10 hit for 10 survives at 0.
            MakeDamageInfo damageinfo = playerbulletmove.RandomDamageInfo();
            int ranDamage = damageinfo.damage;    
            if (damageinfo.damagetype == 2)
                ranDamage *= 2;
            if(damageinfo.damagetype == 3)
                ranDamage *= 3;

            if (IGMMng.Instance != null)
                IGMMng.Instance.ShowDamage(this.gameObject.transform, damageinfo.damage, damageinfo.damagetype);
            Explosion.Play(8, playerbullet.transform.position,null,true);
            playerbullet.SetActive(false);
            
            bulletHP -= ranDamage;
            if (bulletHP < 0)
            {
                ImpactExplose(1);
                this.gameObject.SetActive(false);
            }

        }
    }
    public virtual void ImpactExplose(int objType)
    {
        // objType 0 plays explosion 7, and any other value plays explosion 5.
        if (objType == 0)
        {
            Explosion.Play(7, transform.position);
        }
        else        
            Explosion.Play(5, transform.position);        
    }
    public void CalculateSpeedAndDirection()
    { 
        // Builds a point one step ahead: forward times (speed + camera speed), plus camera speed
        // on z. The distance becomes the new speed and the bullet turns to face the point.
        // Example: speed 10, camera 5, forward +x gives offset (15,0,5), so speed ≈15.81 with
        // heading tilted toward +z.
        Vector3 a = transform.position;        
        a += transform.forward * (GetSpeed() + Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().moveSpeed);
        a.z += Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().moveSpeed;
        SetSpeed(Vector3.Distance(a, transform.position));
        transform.LookAt(a); 
    }
    public virtual void Move()
    {
        if (!CalcutaleSpeed && SynsWithCamSpeed)
        {            
            CalculateSpeedAndDirection();
            CalcutaleSpeed = true;
        }
        
        // Scaled by deltaTime, so movement does not depend on frame rate.
        transform.position += transform.forward * Time.deltaTime * GetSpeed();       
    }
    public virtual void CheckActive()
    {
        if (timelife < Time.time)
        {
            // Subclasses' ActiveEffect hook runs before the bullet is deactivated on expiry.
            ActiveEffect();
            this.gameObject.SetActive(false);
        }
    }
    public virtual void ActiveEffect()
    {

    }
    public virtual void SetParent(GameObject parent)
    {
    }
    /// <summary>
    /// Order matters. Init resets the flags and runs InitConfig, then RebornInit runs last, so
    /// subclass values override the base defaults. Restarts the tiled texture animation on the
    /// first child if it has one.
    /// </summary>
    public void Reborn()
    {
        CalcutaleSpeed = false;
        timelife = Time.time + 10f;
        Init();
        RebornInit();
        if (transform.childCount > 0)
        {
            var za = transform.GetChild(0).GetComponent<AnimateTiledTexture>();
            if (za)
            {
                za.ReStart();
            }
        }
    }
    public virtual void RebornInit()
    {
        
    }
    public void SetSpeed(float speed)
    {
        // Negative values keep the previous speed. Zero is accepted.
        if(speed<0)
        return;
        fSpeed = speed;
    }

    public float GetSpeed()
    {
        return fSpeed;
    }
    public void SetDamage(float damage)
    {
        if (damage <= 0)
            damage = 1;
        fDamage = damage;
    }
    public float GetDamage()
    {
        return fDamage;
    }
    public void SetRocketInfo(RocketOption rocket_info)
    {
        // Fills a new RocketOption from the argument's values. StartSpeed comes from this bullet's
        // current speed, not the argument, so call SetSpeed before this, as CreateBullet does.
        rocketinfo = new RocketOption();
        rocketinfo.Acceleration = rocket_info.Acceleration;
        rocketinfo.Accuration = rocket_info.Accuration;
        rocketinfo.TargetTime = rocket_info.TargetTime;
        rocketinfo.StartSpeed = fSpeed;
    }

    public void SetTimeMakeDamage(float timemakedamage)
    {
        fTimeMakeDamage = timemakedamage;
    }

    public float GetTimeMakeDamage()
    {
        return fTimeMakeDamage;
    }
    public void SetDestroyBulletPlayer(bool value)
    {
        isDestroyPlayerBuller = value;
    }
    /// <summary>
    /// Writes the speed without the negative check that the other overload has.
    /// </summary>
    public void SetSpeed(float value, bool a)
    {
        this.fSpeed = value;
    }

    public void SetBulletHP(int hp)
    {
        bulletHP = hp;
    }
}
