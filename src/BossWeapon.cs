/*
 * Drives one destructible weapon mounted on a boss. It sets itself up from per-difficulty data and
 * stays dormant with its collider off until SetGunActive. After that, each frame it fires bullets
 * from its barrels, turns toward the player or along a scripted rotation, detects hits and draws
 * an HP bar. UsedDataConst must run before Init, because Init reads the material names and scale
 * ratio it fills in. Damage goes through DecreaseHP, into this weapon's own HP or to the owning
 * Boss; a laser ray kills outright. At zero HP, ExplosionEffect marks the weapon dead, and half a
 * second later DeathListener notifies the boss through the transform hierarchy, drops stars and
 * destroys the object.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public abstract class BossWeapon : MonoBehaviour
{
    /// <summary>
    /// Used both as the interval between collider corrections in CorrectCollider and as the
    /// per-bullet cooldown after a player bullet deals damage in CheckCollision.
    /// </summary>
    private const float DELTA_TIME_CORRECT_COLLIDER = 0.1f;

    public WeaponInfo weapon;
    public RocketOption rocket;

    public bool ScaleBullet = true;
    public bool drawHPBar = true;
    public bool isFindAndShot = true;

    private int weaponID;

    [HideInInspector]
    public int baseHp;
    [HideInInspector]
    public int crtHp;

    private Color flashBackupColor;
    private Color crtColor;
    private bool isFlash;

    private Vector3 crtScreenPos;

    private bool canShoot;
    [HideInInspector]
    public bool isGunActive;
    private bool alreadyShoot;
    /// <summary>
    /// HeathUpdate only ever sets this to true, once the main camera is the one named CamMove;
    /// OnGUI draws the HP bar only while it is set.
    /// </summary>
    private bool requestDraw;
    private bool isDeath;
    /// <summary>
    /// Time.time at which DeathListener finishes the death, half a second after ExplosionEffect.
    /// </summary>
    private float deathDelay;

    private CamMoveBehavior camscript;

    [HideInInspector]
    public EnemyBullet ebscript;

    [HideInInspector]
    public int activeID;
    [HideInInspector]
    public int starDrop;
    private string[] customMaterialName;

    public GameObject DeathInst;

    [HideInInspector]
    public float scaleratio;

    private Collider bwColider;
    /// <summary>
    /// True only when the object had a Collider at Init; without one, ListenWithCameraRaycast never
    /// applies laser kills.
    /// </summary>
    private bool activeLaser;

    private ColliderInfo colliderInfo;
    /// <summary>
    /// Next Time.time at which CorrectCollider may run again.
    /// </summary>
    private float lasttimecorrectcollider;

    private TurretBehaviorData vTurretData;
    private TweenRotation rotationscript;
    /// <summary>
    /// Index into the rotation phases; it moves past the end and stays there unless the rotation
    /// loops.
    /// </summary>
    private int currentphase;
    private float timeactiverotation;
    /// <summary>
    /// Time.time at which the current phase's tween ends and the next phase may start.
    /// </summary>
    private float lasttimecallrotation;

    #region sign

    public GameObject Sign;

    #endregion

    #region interface with boss

    [HideInInspector]
    public FUBoss BossScript;
    private Boss BossInstance;
    /// <summary>
    /// When true, damage goes to BossInstance instead of crtHp, and laser kills and
    /// ExplosionImmediately are ignored.
    /// </summary>
    private bool decreasebosshp;

    #endregion

    private float timeShowHP;
    private float lasttimetakelaserdamage;

    public virtual void _Awake()
    {
        // canShoot starts true, so the weapon fires as soon as it is activated.
        canShoot = true;
        isGunActive = false;
        isFlash = false;
        alreadyShoot = false;
        requestDraw = false;
        isDeath = false;
        flashBackupColor = Color.black;
        timeShowHP = 1.5f;
    }

    public virtual void Init()
    {
        // Reads customMaterialName, so UsedDataConst must already have run or no material is
        // swapped.
        SetCustomMaterial();

        // A ratio of zero or less leaves the prefab scale untouched; a ratio of 1.5 turns a scale
        // of (2,2,2) into (3,3,3).
        if(scaleratio > 0)
        {
            transform.localScale = transform.localScale * scaleratio;
        }

        bwColider = gameObject.GetComponent<Collider>();
        if (bwColider == null)
        {
            activeLaser = false;
        }
        else
        {
            // The collider stays off until SetGunActive, so a dormant weapon can't be hit.
            gameObject.collider.enabled = false;
            activeLaser = true;
        }

        // Looks for turret settings on the parent and, if found, keeps them plus the barrel's
        // TweenRotation for phase rotation.
        loadTurretBehaviorData();

        InitElem();
    }

    public virtual void InitElem()
    {
    }

    private void loadTurretBehaviorData()
    {
        if(transform.parent == null)
        {
            return;
        }

        TurretBehavior bd = transform.parent.gameObject.GetComponent<TurretBehavior>();
        if (bd == null)
        {
            return;
        }

        vTurretData = new TurretBehaviorData();
        vTurretData.Set(bd._Data);

        // The tween is fetched only when a barrel launcher exists; UpdateTurretRotationPhase
        // returns early without it.
        if (weapon.barrelLauncher != null)
        {
            rotationscript = weapon.barrelLauncher.GetComponent<TweenRotation>();
        }
    }

    private void InitRotation()
    {
        if (vTurretData == null)
        {
            return;
        }

        if (vTurretData._Rotation == null)
        {
            return;
        }

        // Rotation waits SkipRotateTime seconds after activation: activated at 10 s with a skip of
        // 2 s, turning starts after 12 s.
        timeactiverotation = Time.time + vTurretData._Rotation.SkipRotateTime;
    }

    private void UpdateTurretRotation()
    {
        if(vTurretData._Rotation == null)
        {
            return;
        }

        if(Time.time < timeactiverotation)
        {
            return;
        }
        
        // Player mode aims the barrel at the point GetRayCastHitPoint gives for the player at this
        // weapon's height; Phase mode plays scripted tween segments.
        if(vTurretData._Rotation._Type == RotationBehavior.Type.Player)
        {
            if (GameInstance.mainPlayer != null)
            {
                Vector3 targetpos = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(GameInstance.mainPlayer.transform.position, transform.position.y);
                Quaternion rotation = Quaternion.LookRotation(targetpos - weapon.barrelLauncher.transform.position);
                // Slerp clamps its factor to 1, so at 60 fps (0.0167 s × 180 ≈ 3) the barrel snaps
                // to the target each frame; it only eases in over several frames when frames are
                // shorter than about 5.6 ms.
                weapon.barrelLauncher.transform.rotation = Quaternion.Slerp(weapon.barrelLauncher.transform.rotation, rotation, Time.deltaTime * 180f);
            }
        } else
        if (vTurretData._Rotation._Type == RotationBehavior.Type.Phase)
        {
            UpdateTurretRotationPhase();
        }
    }

    private void UpdateTurretRotationPhase()
    {
        if(weapon.barrelLauncher == null)
        {
            return;
        }

        if(rotationscript == null)
        {
            return;
        }

        if (vTurretData._Rotation == null)
        {
            return;
        }

        if (vTurretData._Rotation.Phases == null)
        {
            return;
        }

        if (currentphase >= vTurretData._Rotation.Phases.Length)
        {
            return;
        }

        // A new phase starts only after the previous one's duration has passed. A null phase entry
        // is skipped without delay, so the next phase starts on the following frame.
        if (Time.time > lasttimecallrotation)
        {
            if(vTurretData._Rotation.Phases[currentphase] != null)
            {
                lasttimecallrotation = Time.time + vTurretData._Rotation.Phases[currentphase].Duration;
                // Each phase tweens the Y angle from From_Y to To_Y over Duration seconds and
                // restarts the tween from its beginning.
                rotationscript.from.Set(0, vTurretData._Rotation.Phases[currentphase].From_Y, 0);
                rotationscript.to.Set(0, vTurretData._Rotation.Phases[currentphase].To_Y, 0);
                rotationscript.duration = vTurretData._Rotation.Phases[currentphase].Duration;
                rotationscript.ResetToBeginning();
                rotationscript.Play(true);
            }
            currentphase++;
            // With Loop the sequence restarts at phase 0; without it currentphase stays at Length
            // and the guard above ends all further rotation.
            if (currentphase >= vTurretData._Rotation.Phases.Length)
            {
                if (vTurretData._Rotation.Loop)
                {
                    currentphase = 0;
                }
            }
        }
    }

    public void SetBoss(Boss boss)
    {
        BossInstance = boss;
    }

    public void SetBoss(FUBoss boss)
    {
        BossScript = boss;
    }

    public void SetDecreaseBossHP(bool istrue)
    {
        decreasebosshp = istrue;
    }

    public int GetWeaponId()
    {
        return weaponID;
    }

    private void ActiveSign(bool isvisible)
    {
        if(Sign != null)
        {
            Sign.SetActive(isvisible);
        }
    }

    public void SetCustomMaterial()
    {
        if (customMaterialName == null)
            return;
        int mapDf = GameLoop.instance.getMapDifficulty();
        // The entry for the current map difficulty holds a material name, or the literal string
        // "null" to keep the prefab's material. Only this renderer and direct children not tagged
        // Shadow get the replacement; deeper descendants keep theirs.
        if (customMaterialName[mapDf] != "null")
        {
            Material replaceMat = ResourceManager.LoadMaterial(customMaterialName[mapDf]);
            if (replaceMat == null)
            {
                Utils.LogError("Can't load material " + customMaterialName[mapDf] + "; " + gameObject.name);
                return;
            }
            if (renderer)
                renderer.material = replaceMat;
            for (int i = 0; i < transform.childCount; i++)
            {
                if (transform.GetChild(i).gameObject.renderer && !transform.GetChild(i).gameObject.CompareTag("Shadow"))
                {
                    transform.GetChild(i).gameObject.renderer.material = replaceMat;
                }
            }
        }
    }

    public virtual void Update()
    {
        if (isGunActive)
        {
            // alreadyShoot records that the gun has been active at least once. Nothing here resets
            // it, so every inactive frame after that calls StopShoot.
            if (!alreadyShoot)
            {
                alreadyShoot = true;	
            }
        
            // canShoot only gates starting new barrel coroutines; ones already running keep firing
            // until StopShoot.
            if (canShoot)
            {
                FindAndShoot();
            }

            HeathUpdate();
            DeathListener();
            ListenWithCameraRaycast();
            CheckCollision();

            // Turret rotation applies only when the parent supplied TurretBehavior data with
            // isTrust set.
            if(vTurretData != null)
            {
                if (vTurretData.isTrust)
                {
                    UpdateTurretRotation();
                }
            }
        }
        else
        {
            if (alreadyShoot)
            {
                StopShoot();
            }
        }
    }

    public virtual void OnGUI()
    {
        // Drawing also requires an enabled sphere or capsule collider, so dormant weapons show no
        // bar.
        if (!drawHPBar || isDeath || !CheckCollider())
        {
            return;
        }

        if (IGMMng.Instance.IsPauseGame())
        {
            return;
        }

        if (requestDraw)
        {
            if (crtHp > 0)
            {
                // The percentage uses integer math: 37 HP out of 120 gives 3700 / 120 = 30.
                HPBar.DrawHpBar(crtScreenPos.x, crtScreenPos.y, 60, 4, crtHp * 100 / baseHp, Color.green);
            }
            else
            {
                HPBar.DrawHpBar(crtScreenPos.x, crtScreenPos.y, 60, 4, 0, Color.green);
            }
        }
    }

    public virtual void UsedMyConst()
    {
    }

    /// <summary>
    /// Each stat comes from a per-difficulty array indexed by GameCore.Instance.mapDifficulty, so
    /// every array needs an entry for each difficulty.
    /// </summary>
    public void UsedDataConst(WeaponBossBasicInfo ifo)
    {
        activeID = ifo.activeID;

        starDrop = ifo.starDrop[GameCore.Instance.mapDifficulty];

        baseHp = ifo.hp[GameCore.Instance.mapDifficulty];
        // Current HP starts full.
        crtHp = baseHp;

		weapon.totalBulletPerDt = ifo.totalBulletPerDt[GameCore.Instance.mapDifficulty];
		weapon.bulletByBulletDt = ifo.bulletByBulletDt[GameCore.Instance.mapDifficulty];
		weapon.spawnBySpawnDt = ifo.spawnBySpawnDt[GameCore.Instance.mapDifficulty];
        weapon.bulletSpeed = ifo.bulletSpeed[GameCore.Instance.mapDifficulty];
		weapon.bulletDamage = ifo.damage[GameCore.Instance.mapDifficulty];
        weapon.damageDuration = ifo.damageDuration[GameCore.Instance.mapDifficulty];

        rocket.Acceleration = ifo.acceleration[GameCore.Instance.mapDifficulty];
        rocket.Accuration = ifo.accuration[GameCore.Instance.mapDifficulty];
        rocket.TargetTime = ifo.targettime[GameCore.Instance.mapDifficulty];

        // The names are copied into a new array, so SetCustomMaterial reads this weapon's own
        // array rather than the one in ifo.
        customMaterialName = new string[ifo.materialName.Length];
        Array.Copy(ifo.materialName, customMaterialName, ifo.materialName.Length);

        // Applied later by Init.
        scaleratio = ifo.ratio;
    }

	//-----------------------------------------------------------------------------------------

	public virtual void AttackPlayer()
    {
	}

	public virtual void FindAndShoot()
	{
        // Does nothing while there is no player.
        if(GameInstance.mainPlayer == null)
        {
            return;
        }

        if (isFindAndShot)
        {
            RotateToPlayer();
        }

        // Each barrel gets one SpawnBullet coroutine; isBarrelActive keeps later frames from
        // starting duplicates until StopShoot clears it.
        for(int i = 0; i < weapon.allBarrels.Length; i ++)
		{
			if(!weapon.allBarrels[i].isBarrelActive)
			{
				StartCoroutine("SpawnBullet", weapon.allBarrels[i]);
				weapon.allBarrels[i].isBarrelActive = true;
			}
		}
	}
		
	public virtual void RotateToPlayer()
	{
        Vector3 targetpos = GameInstance.mainPlayer.transform.position;
        // Putting the target at the barrel's height keeps the turn horizontal.
        targetpos.y = weapon.barrelLauncher.transform.position.y;
		Quaternion rotation = Quaternion.LookRotation(targetpos - weapon.barrelLauncher.transform.position);
		// The factor deltaTime × 360 is above 1 at normal frame rates (0.0167 × 360 ≈ 6) and is
		// clamped, so the barrel faces the player immediately.
		weapon.barrelLauncher.transform.rotation = Quaternion.Slerp(weapon.barrelLauncher.transform.rotation, rotation, Time.deltaTime * 360f);
	}

	/// <summary>
	/// Loops until stopped: a volley of totalBulletPerDt bullets, each followed by a wait of
	/// bulletByBulletDt, then a pause of spawnBySpawnDt. With 3 bullets, 0.1 s and 1 s, shots fire
	/// at 0, 0.1 and 0.2 s, and the next volley starts at 1.3 s. The per-bullet wait also runs when
	/// the pool returns nothing.
	/// </summary>
	public virtual IEnumerator SpawnBullet(BarrelInfo barrel)
	{
		while(true)
		{
			for(int i = 0; i < weapon.totalBulletPerDt; i ++)
			{
				GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool(barrel.iBulletID);
				if (bulletInst != null)
				{
                    bulletInst.SetActive(true);
                    // ebscript must be assigned before the parameterless UpdateBulletInfo, which
                    // reads it.
                    ebscript = bulletInst.GetComponent<EnemyBullet>();
                    if(ebscript)
                    {
                        UpdateBulletInfo();
					    ebscript.Reborn();
                        ebscript.SetParent(gameObject);
                    }

                    // The spawn point is the muzzle position passed through GetRayCastHitPoint
                    // with 20.3, not the muzzle itself.
                    bulletInst.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(barrel.pProjective.position, 20.3f);
				    Quaternion rot = barrel.pProjective.rotation;
				    // Zeroing the x and z quaternion components leaves a rotation about the
				    // vertical axis only.
				    rot.x = 0;
                    rot.z = 0;
				    bulletInst.transform.rotation = rot;

                    // ScaleBullet enlarges the bullet to 1.5 times the root scale listed for its
                    // bullet id.
                    if(ScaleBullet)
                    {
                        bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale * 1.5f;
                    }
                    else
                    {
                        bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale;
                    }

					GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, barrel.iBulletID);

					// Only the first barrel plays a sound, so a multi-barrel weapon makes one
					// sound per bullet of that barrel rather than one per barrel; -1 from
					// GetBulletSoundId means no sound.
					if(barrel == weapon.allBarrels[0])//for 1 barrel and 1 bullet
					{
						int iBulletSound = Utils.GetBulletSoundId(barrel.iBulletID, weapon.bulletSpeed, gameObject.name, weapon.allBarrels.Length);
						if(iBulletSound != -1)
							SoundManager.instance.Play(iBulletSound, 1f);
					}	
				}
			yield return new WaitForSeconds(weapon.bulletByBulletDt);
			}
			
			yield return new WaitForSeconds(weapon.spawnBySpawnDt);
		}
	}

    /// <summary>
    /// Fires one bullet from every barrel at once without a coroutine; unlike SpawnBullet it always
    /// uses the 1.5× scale and ignores ScaleBullet.
    /// </summary>
    public virtual void OneShoot()
    {
        for (int i = 0; i < weapon.allBarrels.Length; i++)
        {
            BarrelInfo barrel = weapon.allBarrels[i];
            GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool(barrel.iBulletID);
            if (bulletInst != null)
            {
                bulletInst.SetActive(true);
                ebscript = bulletInst.GetComponent<EnemyBullet>();
                if (ebscript)
                {
                    UpdateBulletInfo();
                    ebscript.Reborn();
                    ebscript.SetParent(gameObject);
                }

                bulletInst.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(barrel.pProjective.position, 20.3f);
                Quaternion rot = barrel.pProjective.rotation;
                rot.x = 0;
                rot.z = 0;
                bulletInst.transform.rotation = rot;

                bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale * 1.5f;

                GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, barrel.iBulletID);

                if (barrel == weapon.allBarrels[0])//for 1 barrel and 1 bullet
                {
                    int iBulletSound = Utils.GetBulletSoundId(barrel.iBulletID, weapon.bulletSpeed, gameObject.name, weapon.allBarrels.Length);
                    if (iBulletSound != -1)
                        SoundManager.instance.Play(iBulletSound, 1f);
                }
            }
        }
    }

	public virtual void StopShoot()
	{
		for(int i = 0; i < weapon.allBarrels.Length; i ++)
		{
			if(weapon.allBarrels[i].isBarrelActive)
			{
				// Stopping by name halts every SpawnBullet coroutine on this behaviour, so the
				// first active barrel stops all of them; later iterations only clear flags so
				// FindAndShoot can restart them.
				StopCoroutine("SpawnBullet");
				weapon.allBarrels[i].isBarrelActive = false;
			}
		}
	}

    /// <summary>
    /// Fetches the EnemyBullet itself and does nothing when the object has none.
    /// </summary>
    public void UpdateBulletInfo(GameObject bulletInst)
    {
        ebscript = bulletInst.GetComponent<EnemyBullet>();
        if (ebscript != null)
        {
            ebscript.SetRocketInfo(rocket);
			ebscript.SetSpeed(weapon.bulletSpeed);
            ebscript.SetDamage(weapon.bulletDamage);
            ebscript.SetTimeMakeDamage(weapon.damageDuration);
        }
    }

    /// <summary>
    /// Relies on ebscript being set by the caller; both spawn paths assign it just before calling.
    /// </summary>
    public void UpdateBulletInfo()
    {
        ebscript.SetSpeed(weapon.bulletSpeed);
        ebscript.SetDamage(weapon.bulletDamage);
        ebscript.SetRocketInfo(rocket);
        ebscript.SetTimeMakeDamage(weapon.damageDuration);
    }

	//----------------------------------------------------------------------------------------

    public virtual void SetGunActive()
	{
		isGunActive = true;

        // The weapon joins ActivedEnemy only when mapID is not 3, activeID is not -1 and a
        // collider is present.
        if (AdventureController.instance.mapID != 3 && activeID != -1 && collider)
        {
            ActivedEnemy.AddToList(gameObject);
        }

        // An activeID of -1 keeps the collider off, so the weapon can't be hit through
        // CheckCollision unless ActiveCollider turns it on.
        if (bwColider != null && activeID != -1)
        {
            gameObject.collider.enabled = true;
        }

        // Captures the collider's original size before CorrectCollider starts resizing it; the
        // remaining calls start child weapons, the rotation delay and the sign.
        InitColliderInfo();

        OnBossWeaponActive();

        ActiveSubWeapon();

        InitRotation();

        ActiveSign(true);
	}

    public void ActiveSubWeapon()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            // (1 << layer) & 0x1000 is non-zero only for layer 12. Such children tagged BossNode
            // hold a sub-weapon on their first child, which is activated the same way, so
            // activation spreads recursively down the hierarchy.
            if ((1 << transform.GetChild(i).gameObject.layer & 0x1000) != 0)
            {
                if (String.Compare(transform.GetChild(i).gameObject.tag, "BossNode") == 0)
                {
                    BossWeapon bw = transform.GetChild(i).GetChild(0).gameObject.GetComponent<BossWeapon>();
                    if (bw != null)
                    {
                        bw.SetGunActive();
                    }
                }
            }
        }
    }

    public virtual void OnBossWeaponActive()
    {
    }

    private void CorrectCollider()
    {
        // Runs at most once every 0.1 s.
        if (Time.time < lasttimecorrectcollider)
            return;

        Vector3 targetpos = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(transform.position, 20f);

        SphereCollider sphere = gameObject.GetComponent<SphereCollider>();
        if (sphere != null)
        {
            // The offset to the GetRayCastHitPoint result is divided by the world Y scale: an
            // offset of (0, -4, 2) at a scale of 2 becomes (0, -2, 1) before
            // Utils.TransformRotation.
            Vector3 posvalue = (targetpos - gameObject.transform.position) / transform.lossyScale.y;
            sphere.center = Utils.TransformRotation(transform, posvalue);
            // Sizes are half the values captured by InitColliderInfo, not half the current size,
            // so repeated calls don't keep shrinking it: a captured radius of 2 always gives 1.
            sphere.radius = colliderInfo.Radius / 2f;
        }
        else
        {
            CapsuleCollider capsule = gameObject.GetComponent<CapsuleCollider>();
            if (capsule != null)
            {
                Vector3 posvalue = (targetpos - gameObject.transform.position) / transform.lossyScale.y;
                capsule.center = Utils.TransformRotation(transform, posvalue);
                capsule.radius = colliderInfo.Radius / 2f;
                capsule.height = colliderInfo.Height / 2f;
            }
        }

        lasttimecorrectcollider = Time.time + DELTA_TIME_CORRECT_COLLIDER;
    }

    /// <summary>
    /// Only runs with an enabled collider and no active boss shield. With an active RaycastPoint
    /// child, each of its children casts a camera ray through its screen position against layer 17;
    /// otherwise CorrectCollider repositions the physical collider instead.
    /// </summary>
    private void CheckCollision()
    {
        if (!CheckCollider())
            return;

        if (BossInstance != null && BossInstance.IsHaveShield())
        {
            return;
        }


        Transform ray = transform.FindChild("RaycastPoint");
        if (ray != null)
        {
            if (ray.gameObject.activeInHierarchy)
            {
                for (int i = 0; i < ray.childCount; i ++)
                {
                    Ray r = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(ray.GetChild(i).position));
                    RaycastHit hit;
                    if (Physics.Raycast(r, out hit, 100f, 1 << 17))
                    {
                        PlayerBulletMove pbm = hit.collider.transform.gameObject.GetComponent<PlayerBulletMove>();
                        if(pbm)
                        {
                            // Per-bullet cooldown: the same bullet can deal damage again only 0.1
                            // s later, so a bullet that survives the hit can't damage the weapon
                            // every frame.
                            if(Time.time > pbm.lasttimemakedamage)
                            {
                                if (pbm.DestroyWhenHitEnemy)
                                {
                                    Explosion.Play(8, hit.point);
                                    hit.collider.transform.gameObject.SetActive(false);
                                }
                                MakeDamageInfo dInfoBullet = new MakeDamageInfo();
                                // An fDamage of -1 counts as 1; the bonus is added before
                                // RandomDamage with 20 and a critical roll.
                                dInfoBullet.damage = (pbm.fDamage == -1) ? 1 : pbm.fDamage;
                                dInfoBullet.damage += pbm.BonusDamage;
                                dInfoBullet.position = hit.point;
                                dInfoBullet.damage = pbm.RandomDamage(dInfoBullet.damage, 20);
                                dInfoBullet.damagetype = pbm.RandomCritical();
                                DecreaseHP(dInfoBullet);
                                pbm.lasttimemakedamage = Time.time + DELTA_TIME_CORRECT_COLLIDER;
                            }
                        } else
                        {
                            // Missiles always explode and vanish, with no cooldown, random spread
                            // or critical roll.
                            PlayerMissleMove pmm = hit.collider.transform.gameObject.GetComponent<PlayerMissleMove>();
                            if(pmm)
                            {
                                Explosion.Play(6, hit.point);
                                hit.collider.transform.gameObject.SetActive(false);
                                MakeDamageInfo dInfoMissle = new MakeDamageInfo();
                                dInfoMissle.damage = (pmm.fDamage == -1) ? 1 : pmm.fDamage;
                                dInfoMissle.damage += pmm.BonusDamage;
                                dInfoMissle.position = hit.point;
                                DecreaseHP(dInfoMissle);
                            }
                        }
                        // Only the first child ray that hits something is handled each frame, even
                        // when the hit object is neither bullet nor missile.
                        break;
                    }
                }
            }
            else
            {
                CorrectCollider();
            }
        } else
        {
            CorrectCollider();
        }
    }

    private void InitColliderInfo()
    {
        // A sphere collider takes priority over a capsule; with neither, colliderInfo keeps its
        // default values.
        colliderInfo = new ColliderInfo();

        SphereCollider sphere = gameObject.GetComponent<SphereCollider>();
        if (sphere != null)
        {
            colliderInfo.Radius = sphere.radius;
        }
        else
        {
            CapsuleCollider capsule = gameObject.GetComponent<CapsuleCollider>();
            if (capsule != null)
            {
                colliderInfo.Radius = capsule.radius;
                colliderInfo.Height = capsule.height;
            }
        }
        // The first correction is scheduled 0.1 s after activation.
        lasttimecorrectcollider = Time.time + DELTA_TIME_CORRECT_COLLIDER;
    }

    public void ActiveCollider(bool active)
    {
        SphereCollider sphere = gameObject.GetComponent<SphereCollider>();
        if (sphere != null)
        {
            sphere.enabled = active;
        }
        else
        {
            CapsuleCollider capsule = gameObject.GetComponent<CapsuleCollider>();
            if (capsule != null)
            {
                capsule.enabled = active;
            }
        }
    }

    /// <summary>
    /// True if either a sphere or a capsule collider is enabled; unlike ActiveCollider, the capsule
    /// is checked even when a sphere exists.
    /// </summary>
    public bool CheckCollider()
    {
        SphereCollider sphere = gameObject.GetComponent<SphereCollider>();
        if (sphere != null)
        {
            if (sphere.enabled)
                return true;
        }

        CapsuleCollider capsule = gameObject.GetComponent<CapsuleCollider>();
        if (capsule != null)
        {
            if (capsule.enabled)
                return true;
        }

        return false;
    }

	public virtual void HeathUpdate()
	{
        if (!drawHPBar)
        {
            return;
        }

        // The HP bar starts tracking once the main camera is the one named CamMove.
        if (!requestDraw && Camera.main.name == "CamMove")
        {
            requestDraw = true;
        }

        if (requestDraw)
        {
		    crtScreenPos = Camera.main.WorldToScreenPoint(new Vector3(transform.position.x, transform.position.y, transform.position.z));
		    // Screen Y is flipped because GUI coordinates start at the top: on a 720-pixel screen,
		    // y 100 becomes 620.
		    crtScreenPos.y = Screen.height - crtScreenPos.y;
        }
	}

    private void FlashBoss()
    {
        // BossScript is looked up lazily; if no FUBoss is found, the flash goes to the Boss set
        // through SetBoss.
        if (BossScript == null)
        {
            GetBossScript();
        }

        if (BossScript == null)
        {
            BossInstance.SetFlash(true);
        }
        else
        {
            BossScript.SetFlash(true);
        }
    }

    public void GetBossScript()
    {
        // Checks the grandparent, then the great-grandparent, for the Boss tag and keeps the
        // FUBoss component of the first match.
        if (transform.parent.parent.gameObject.CompareTag("Boss"))
        {
            BossScript = transform.parent.parent.gameObject.GetComponent<FUBoss>();
        }
        else if (transform.parent.parent.parent.gameObject.CompareTag("Boss"))
        {
            BossScript = transform.parent.parent.parent.gameObject.GetComponent<FUBoss>();
        }
    }

    private void FlashMySelf()
    {
        // Restores the backup color if another one is showing, then shows red once if isFlash is
        // set and clears the flag.
        if (crtColor != flashBackupColor)
        {
            SetMaterialColor(flashBackupColor);
            crtColor = flashBackupColor;
        }

        if (isFlash)
        {
            SetMaterialColor(Color.red);
            crtColor = Color.red;
            isFlash = false;
        }
    }

    public virtual void DecreaseHP(MakeDamageInfo info)
	{
        // Ignored while dormant, dead or unable to shoot.
        if (!isGunActive)
            return;

		if (isDeath)
			return;

		if (!canShoot)
			return;

        timeShowHP = 0;

        // Damage with source 3 is limited to one hit per 0.25 s: hits at 0, 0.1 and 0.3 s apply
        // only the first and third.
        if(info.source == 3)
        {
            if (Time.time < lasttimetakelaserdamage)
            {
                return;
            }
            lasttimetakelaserdamage = Time.time + 0.25f;
        }

        if(IGMMng.Instance != null)
        {
            IGMMng.Instance.ShowDamage(gameObject.transform, info.damage, info.damagetype);
        }

        FlashBoss();


        // With decreasebosshp the weapon's own crtHp is untouched, so damage alone doesn't kill
        // it.
        if (decreasebosshp)
        {
            BossInstance.DecreaseHP(info.damage);
        }
        else
        {
            crtHp -= info.damage;
        }

        // ExplosionEffect sets isDeath, which makes later calls return early, so the explosion
        // starts only once.
        if (crtHp <= 0)
        {
            ExplosionEffect();
        }
	}

    private void DeathListener()
    {
        if (isDeath)
        {
            // After the 0.5 s delay, the hierarchy decides how the boss is told: a grandparent
            // tagged Boss gets direct calls, otherwise the layout three levels up is used.
            if(deathDelay <= Time.time)
            {
				MakeScreenShake();

                WeaponBossNode weaponinfoNode;

                if (transform.parent.parent.gameObject.CompareTag("Boss"))
                {
                    weaponinfoNode = transform.parent.GetComponent<WeaponBossNode>();

                    Boss bs = transform.parent.parent.GetComponent<Boss>();
                    if(weaponinfoNode != null && bs != null)
                    {
                        bs.NotifyWeaponExplode(weaponinfoNode.GetNodeBossID());
                        bs.NotifyWeaponDeath(weaponinfoNode.GetNodeBossIndex());
                    }
                    else
                    {
                        // Without a WeaponBossNode or Boss component, the grandparent gets only a
                        // message, which may have no receiver.
                        transform.parent.parent.gameObject.SendMessage("NotifyWeaponExplode", SendMessageOptions.DontRequireReceiver);
                    }

                    if(transform.parent.parent.GetComponent<Boss01>() != null)
                    {
                        transform.parent.parent.GetComponent<Boss01>().NotifyWeaponExplode(transform.parent);
                    }
                }
                else//fu boss
                {
                    weaponinfoNode = transform.parent.GetComponent<WeaponBossNode>();

                    // The node's boss ID goes by message to the great-grandparent, and the boss
                    // index goes to the Boss on the node's Boss reference when that is set.
                    transform.parent.parent.parent.gameObject.SendMessage("NotifyWeaponExplode", weaponinfoNode.GetNodeBossID(), SendMessageOptions.DontRequireReceiver);
                    if(weaponinfoNode.Boss != null)
                    {
                        weaponinfoNode.Boss.GetComponent<Boss>().NotifyWeaponDeath(weaponinfoNode.GetNodeBossIndex());
                    }
                }

                // Stars appear at GetDeathPoint in the amount starDrop set from the difficulty
                // data.
                StarPatternHelper.CreateStarByPattern(GetDeathPoint(), starDrop);
                LoadDeathInst();
                ActiveSign(false);
                Destroy(gameObject);
            }
        }
    }

    public virtual void LoadDeathInst()
    {
        if(DeathInst)
        {
            // The death prefab copies this weapon's pose and local scale and takes its parent, so
            // it stays in place after the Destroy that follows.
            GameObject clone = Instantiate(DeathInst, transform.position, transform.rotation) as GameObject;
            clone.transform.parent = transform.parent;
            clone.transform.localScale = transform.localScale;
        }
    }

    public virtual void ExplosionImmediately()
    {
        // Instant kill used by the laser; skipped while dormant, already dying, or when damage
        // goes to the boss.
        if (!isGunActive)
        {
            return;
        }

        if (decreasebosshp)
        {
            return;
        }

        if (isDeath)
        {
            return;
        }

        crtHp = 0;
        ExplosionEffect();
    }

    public virtual void ListenWithCameraRaycast()
    {
        // A laser kill needs the global laser on, a collider present at Init and enabled now, a
        // valid activeID, canShoot and own HP.
        if(!GameCore.Instance.isLaserActive())
        {
            return;
        }

        if(!activeLaser)
        {
            return;
        }

        if (activeID == -1)
        {
            return;
        }

        if(!canShoot)
        {
            return;
        }

        if (decreasebosshp)
        {
            return;
        }

        if(collider != null && !collider.enabled)
        {
            return;
        }

        // The camera ray through this weapon's screen position checks layer 13 within 100 units.
        Ray ray = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(transform.position));
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 100f, 1 << 13))
        {
            ExplosionImmediately();
        }
    }

	private Vector3 GetDeathPoint()
	{
        return Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(transform.position, 20f);
	}

    private void ExplosionEffect()
    {
        // The actual removal waits 0.5 s in DeathListener.
        isDeath = true;

        deathDelay = Time.time + 0.5f;

        Explosion.Play(1, transform.position);
    }

    private void MakeScreenShake()
    {
        // The CamMoveBehavior is fetched from the main camera once and then cached.
        if (camscript)
        {
            camscript.Shake(0.5f);
        }
        else
        {
            camscript = Camera.main.GetComponent<CamMoveBehavior>();
            if (camscript)
            {
                camscript.Shake(0.5f);
            }
        }
    }

	private Color GetMaterialColor()
	{
        // Reads the grandparent's material color only for the VertexLit shader; any other shader
        // gives white.
        if (transform.parent.parent.renderer.material.shader.name == "VertexLit")
        {
		    return transform.parent.parent.renderer.material.color;
        }

        return Color.white;

	}

	private void SetMaterialColor(Color c)
	{
        // Only a VertexLit material on the grandparent is tinted, through its _Emission color.
        if (transform.parent.parent.renderer.material.shader.name == "VertexLit")
        {
		    transform.parent.parent.renderer.material.SetColor("_Emission", c);
        }

	}

    public void setCanShoot(bool active)
    {
        // canShoot also blocks damage and laser kills, and the sign's visibility follows it.
        canShoot = active;

        if(Sign != null)
        {
            Sign.SetActive(active);
        }
    }

    public bool getCanShoot()
    {
        return canShoot;
    }

}
