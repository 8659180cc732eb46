/*
 * Base MonoBehaviour for enemy units that wake up as the camera approaches, move, fire pooled
 * bullets at the player, take damage and hand out rewards when killed. Init prepares an enemy
 * before it runs: it reads a Path child, turret data from the parent and per-difficulty stats from
 * the enemy data keyed by the object's name. Each unpaused frame, Update calls CheckActive, which
 * activates the enemy when it is within distanceWakeup. While active it moves, starts one
 * SpawnBullet coroutine per barrel, periodically shrinks and recentres its collider and drives
 * turret phases. DecreaseHP leads to OnEnemyKilled and ExplosionEffect, which set isDeath and a
 * deathDelay. After that delay, DeathListener spawns stars, boxes and zombies and then deactivates
 * or destroys the object; static counters shared by all enemies spread gift boxes across spawns.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
/*
Class: Enemy
Description: Some variable and fuction that have in every enemies
*/
public abstract class Enemy : MonoBehaviour {

	#region PUBLIC VAR
    /// <summary>
    /// Set true by CheckActive once the enemy is inside its wake distance; while false, Update only
    /// stops shooting and still runs DeathListener.
    /// </summary>
    [HideInInspector]
	public bool isEnemyActive;
    /// <summary>
    /// Gates all shooting in Update. Reborn sets it true, and UpdateTurretParam sets it true when a
    /// turret phase fires more than zero bullets.
    /// </summary>
    public bool canShoot;
	public WeaponInfo weapon;
    /// <summary>
    /// Each entry is refreshed from the enemy data under its own object name in InitSubWeapon.
    /// Entries start and stop together with the main weapon through SubWeaponFindAndShoot and
    /// SubWeaponStopShoot.
    /// </summary>
    public WeaponElement[] subweapons;
    [HideInInspector]
	public RocketOption rocket;
	/// <summary>
	/// When true, timeShootSync is 0 and every barrel gets the same first shot time. Otherwise
	/// barrel i starts i × 0.5 s later; with three barrels scheduled at time 10 they start at 10,
	/// 10.5 and 11.
	/// </summary>
	public bool shootSync;
	/// <summary>
	/// Static enemies skip Move in Update; this flag is also one of the conditions for the mini
	/// boss camera pause in CameraUpdate.
	/// </summary>
	public  bool isStaticEnemy;
    [HideInInspector]
	public float fSpeed;
    [HideInInspector]
	public float fAcceleration;
    [HideInInspector]
	public Vector3[] vMovePaths;
    /// <summary>
    /// Seconds an active static mini boss waits before it asks the camera to stop. After firing,
    /// CameraUpdate sets it to float.MaxValue, so the value stays positive and the stop is not
    /// requested again.
    /// </summary>
    public float fPauseDelay = 4f;
    [HideInInspector]
    public PathData vPathData;
    [HideInInspector]
    public TurretBehaviorData vTurretData;
    [HideInInspector]
    public DefaultWeaponInfo vAircraftWeaponInfo;
    public bool isMiniBoss;
    public bool isOutOfSkill;
    /// <summary>
    /// A 0.1 s interval that serves two purposes: it spaces collider corrections and limits laser
    /// damage to one hit per interval.
    /// </summary>
    protected const float DELTA_TIME_CORRECT_COLLIDER = 0.1f;
    protected float fCameraSpeed;
    protected bool isSetSpeed;
    public bool isMoveEndPath;
    /// <summary>
    /// Spline progress passed by reference to Spline.MoveOnPath; Move treats a value of exactly 1
    /// as the end of the path.
    /// </summary>
    protected float t;
    protected Quaternion rotation_temp;
    /// <summary>
    /// Maximum HP, restored into crtHp by Init and Reborn. OnGUI divides by it only when it is
    /// nonzero.
    /// </summary>
    [HideInInspector]
    public int baseHp;
    [HideInInspector]
    public int enemyEXP;
    [HideInInspector]
    public int ExplosionId = -1;
    /// <summary>
    /// Stored already divided by 100 in UsedMyDataConst, then passed to the camera shake.
    /// </summary>
    [HideInInspector]
	public float Shake;
    /// <summary>
    /// Seconds after TimeActive during which DecreaseHP ignores all damage.
    /// </summary>
    [HideInInspector]
	public float ProtectedTime;
    public bool drawHPBar;
    [HideInInspector]
	public int crtHp;
    public bool isShakeScreen;
    /// <summary>
    /// Number of stars created at death by StarPatternHelper.
    /// </summary>
    [HideInInspector]
	public int numStar;

	/// <summary>
	/// Z distance ahead of the camera's projected view point at which CheckActive wakes the enemy.
	/// </summary>
	[HideInInspector]
	public float distanceWakeup;
	/// <summary>
	/// When true, UsedMyDataConst keeps the wake distance given to SetDistanceWakeup instead of the
	/// table value.
	/// </summary>
	public bool isSetDistanceWakeup;

    /// <summary>
    /// Colour read in Init and put back by FlashMySelf 0.15 s after a hit flash.
    /// </summary>
    private Color flashBackupColor;
    private Color crtColor;
    private bool isFlash;

    /// <summary>
    /// Becomes true once the main camera is named "CamMove"; until then HeathUpdate computes no
    /// screen position and OnGUI draws no bar.
    /// </summary>
    private bool requestDraw;
    private Vector2 crtScreenPos;

    private bool isDeath;
    /// <summary>
    /// Game time after which DeathListener finishes the death: 0.8 s after ExplosionEffect, or
    /// immediately for the names it singles out.
    /// </summary>
    private float deathDelay;

    private CamMoveBehavior camscript;

    /// <summary>
    /// Per-barrel stagger in seconds used when barrel start times are scheduled.
    /// </summary>
    protected float timeShootSync;
    /// <summary>
    /// One-shot flag that Init and Reborn raise so the next FindAndShoot or Shoot call schedules
    /// barrel start times; the shooting method clears it.
    /// </summary>
    protected bool requestInitBarrels;
    [HideInInspector]
    public EnemyBullet ebscript;

    private GameObject texthudobj;
    private HUDText enemytext;

    private Vector3 deathPoint;
    [HideInInspector]
    public bool isHaveGiftBox = false;
    /// <summary>
    /// Static counters shared by every Enemy instance. CheckForGift draws against them and
    /// decrements numberOfGift, and CheckActive counts spawns of gift-eligible tags.
    /// </summary>
    public static int totalEnemySpawn = 0;
    public static int numberOfGift = 0;
    [HideInInspector]
    public static int totalEnemyCanHaveGift = 0;

    [HideInInspector]
    public bool isUpdatedInfo = false;
    /// <summary>
    /// Enemies flagged here skip the enemy-data load in Init when they have no parent. Aircraft
    /// with this flag are deactivated rather than destroyed at death.
    /// </summary>
    [HideInInspector]
    public bool isStoreInPool = false;
    /// <summary>
    /// When true, leaving the screen or dying deactivates the object instead of destroying it;
    /// Reborn sets it.
    /// </summary>
    [HideInInspector]
    public bool isInPool;
    [HideInInspector]
    public string customMaterialName;

    [HideInInspector]
    public bool HavePowerUp = false;

    /// <summary>
    /// Update calls FindAndShoot while this is true. Otherwise it calls Shoot once and sets the
    /// flag back to true.
    /// </summary>
    private bool isFindTarget;

    /// <summary>
    /// Collider size snapshot taken at activation. CorrectCollider halves these values, and
    /// ReSetCollider writes them back.
    /// </summary>
    protected ColliderInfo colliderInfo;
    protected float lasttimecorrectcollider;

    /// <summary>
    /// Game time of activation. It is the base for birth protection, the first-shot wait in
    /// FindAndShoot and the turret weapon phases.
    /// </summary>
    [HideInInspector]
    public float TimeActive;
    /// <summary>
    /// Game time after which UpdateTurretRotationPhase may start the next rotation phase.
    /// </summary>
    [HideInInspector]
    public float lasttimecallrotation;
    /// <summary>
    /// Index into the rotation phases; Init resets it to 0 and UpdateTurretRotationPhase advances
    /// it.
    /// </summary>
    [HideInInspector]
    public int currentphase;
    [HideInInspector]
    public TweenRotation rotationscript;
    /// <summary>
    /// Turret rotation is skipped until this time, which InitRotation sets.
    /// </summary>
    private float timeactiverotation;
    public float RotationSpeed = 90f;
    /// <summary>
    /// When ishaveparent is set and this object exists, DecreaseHP forwards all damage to its Enemy
    /// component instead of applying it here.
    /// </summary>
    [HideInInspector]
    public GameObject parent;
    [HideInInspector]
    public bool ishaveparent = false;
    [HideInInspector]
    public bool enemyinfoloaded = false;
    /// <summary>
    /// Time of the last red flash, compared in FlashMySelf.
    /// </summary>
    private float lasttimeflash;
    /// <summary>
    /// Earliest time the next laser hit may do damage.
    /// </summary>
    private float lasttimetakelaserdamage;

    /// <summary>
    /// When non-empty, the flash colour is applied only to these objects' renderers instead of this
    /// object and its children.
    /// </summary>
    public GameObject[] EnemyObjects;
    private SortingOtherMng sortingView;
    private bool isInit;

    //=============
    public TurretRotateType WeaponRotateType;
    /// <summary>
    /// Shared by every running SpawnBullet coroutine; RotationFix is captured only when no volley
    /// is currently marked as in progress.
    /// </summary>
    protected bool inShooting;
    protected Quaternion RotationFix;
    /// <summary>
    /// Marks a finished zombie lookup that found no match; zombieId holds the matching zombie table
    /// index, or -1.
    /// </summary>
    private bool isInitZombie = false;
    private int zombieId;
    #endregion
    #region PRIVATE FUNCTION

    //______[ LOAD SAVE DATA ]______
    private void loadTurretBehaviorData()
    {
        // Turret data comes only from a TurretBehavior on the parent; without a parent or that
        // component, vTurretData keeps its previous value.
        if(transform.parent == null)
            return;
        TurretBehavior _tb = transform.parent.gameObject.GetComponent<TurretBehavior>();
        if(_tb == null)
            return;
        vTurretData = new TurretBehaviorData();
        vTurretData.Set(_tb._Data);
        // For Trust rotation the launcher's TweenRotation is disabled, because
        // UpdateTurretRotation turns the launcher directly each frame.
        if (weapon.barrelLauncher != null)
        {
            this.rotationscript = weapon.barrelLauncher.GetComponent<TweenRotation>();
            if (vTurretData._Rotation != null && this.rotationscript != null && vTurretData._Rotation._Type == RotationBehavior.Type.Trust)
            {
                this.rotationscript.enabled = false;
            }
        }
    }
    //_________________[ UPDATE TURRET DATA ]_________________
    private void UpdateTurretParam()
    {
        //cal current phase
        float currentphase = Time.time - TimeActive;
        // The local currentphase holds seconds since activation, not the rotation index field. The
        // loop picks the first phase whose PhaseTime is still ahead, so PhaseTimes act as
        // ascending end times. With phases ending at 5 and 12, at 7 s the second phase's weapon
        // values apply. After the last phase nothing changes and the last applied values stay.
        if(vTurretData._Weapon == null)
            return;
        if(vTurretData._Weapon.Phases == null)
            return;
        TurretWeaponPhase[] phases = vTurretData._Weapon.Phases;
        for(int i = 0; i < phases.Length; i++)
        {
            if(phases[i] != null && currentphase < phases[i].PhaseTime)
            {
                if(phases[i].WeaponInfo != null)
                {
                    weapon.bulletByBulletDt = phases[i].WeaponInfo.BulletByBullet;
                    weapon.bulletSpeed = phases[i].WeaponInfo.BulletSpeed;
                    weapon.spawnBySpawnDt = phases[i].WeaponInfo.SpawnBySpawn;
                    weapon.totalBulletPerDt = phases[i].WeaponInfo.NumberBulletPerDT;
                    // canShoot is only switched on here; a phase with zero bullets leaves its
                    // current value.
                    if(weapon.totalBulletPerDt > 0)
                        this.canShoot = true;
                }
                break;
            }
        }
    }

    /// <summary>
    /// Delays turret rotation by SkipRotateTime seconds from now; CheckActive calls this at
    /// activation.
    /// </summary>
    public void InitRotation()
    {
        if(vTurretData._Rotation == null)
            return;
        timeactiverotation = Time.time + vTurretData._Rotation.SkipRotateTime;
    }
    private void UpdateTurretRotation()
    {
        if(vTurretData._Rotation == null)
            return;
        if(Time.time < timeactiverotation)
            return;
        // The player position is projected through the camera raycast at the enemy's height. The
        // launcher then slerps toward it with factor deltaTime × 180. Slerp clamps that factor to
        // 1, so at 60 fps (factor 3) the launcher snaps onto the target each frame.
        if(vTurretData._Rotation._Type == RotationBehavior.Type.Trust && GameInstance.mainPlayer != null)
        {
            //rotation to player
            Vector3 nextpos = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint
                (GameInstance.mainPlayer.transform.position, transform.position.y);
            Quaternion rot = Quaternion.LookRotation(nextpos - this.weapon.barrelLauncher.transform.position);
            this.weapon.barrelLauncher.transform.rotation = Quaternion.Slerp(this.weapon.barrelLauncher.transform.rotation, rot, Time.deltaTime * 180f);
        }
        if(vTurretData._Rotation._Type == RotationBehavior.Type.Phase)
        {
            UpdateTurretRotationPhase();
        }
    }
    private void UpdateTurretRotationPhase()
    {
        if(this.weapon.barrelLauncher == null)
            return;
        if(this.rotationscript == null)
            return;
        if(vTurretData._Rotation == null)
            return;
        if(vTurretData._Rotation.Phases == null)
            return;
        // Once the index passes the last phase, rotation stops for good unless Loop has reset it
        // to 0 below.
        if(this.currentphase >= vTurretData._Rotation.Phases.Length)
            return;
        //ok can call rotation
        if(Time.time > lasttimecallrotation)
        {
            if(vTurretData._Rotation.Phases[currentphase] != null)
            {
                lasttimecallrotation = Time.time + vTurretData._Rotation.Phases[currentphase].Duration;
                rotationscript.from.Set(0, vTurretData._Rotation.Phases[currentphase].From_Y, 0);
                rotationscript.to.Set(0, vTurretData._Rotation.Phases[currentphase].To_Y, 0);
                rotationscript.duration = vTurretData._Rotation.Phases[currentphase].Duration;
                rotationscript.ResetToBeginning();
                rotationscript.Play(true);
            }
            //change phase
            currentphase++;
            if(currentphase >= vTurretData._Rotation.Phases.Length && vTurretData._Rotation.Loop)
                currentphase = 0;
        }
    }
    //______[ SPAWN AND DEATH INTERFACE ]______
    public virtual void Reborn()
    {
        // Prepares a pooled enemy for reuse: it restores HP and the shooting and target flags and
        // marks it as pooled. Clearing isBarrelActive lets the next shooting call start new
        // SpawnBullet coroutines after rescheduling.
        this.crtHp = baseHp;
        this.isFlash = false;

		this.requestInitBarrels = true;
		this.isFindTarget = true;
		this.isDeath = false;
        this.isInPool = true;
        this.canShoot = true;

        for(int i = 0; i < weapon.allBarrels.Length; i++)
        {
            weapon.allBarrels[i].isBarrelActive = false;
        }
    }
    /// <summary>
    /// Prepares a fresh enemy before activation: path, turret data, bullet ids, stats, material,
    /// power-up roll, camera speed and subweapons. It leaves isEnemyActive false, so CheckActive
    /// decides when the enemy wakes.
    /// </summary>
    public virtual void Init()
    {
        isInit = true;
        this.isEnemyActive = false;
        this.crtHp = this.baseHp;
        this.requestDraw = false;
        this.isFlash = false;

        this.requestInitBarrels = true;
        this.isFindTarget = true;
        this.isHaveGiftBox = false;
        this.isSetSpeed = false;
        this.isMoveEndPath = false;

        // Read before SetCustomMaterial below, so the flash restores the colour of the material
        // present at this point.
        this.flashBackupColor = this.GetMaterialColor();
        // Must precede the Trust check below, because loadMoveAI fills vPathData from the Path
        // object and then destroys that object.
        loadMoveAI();
        loadTurretBehaviorData();
        if(this.shootSync)
            this.timeShootSync = 0;
        else
            this.timeShootSync = 0.5f;
        // Every barrel's bullet id is clamped into the bullet table now, so later pool and table
        // lookups in SpawnBullet use a valid index.
        for(int i = 0; i < weapon.allBarrels.Length; i++)
        {
            validBulletID(weapon.allBarrels[i]);
        }

        //Load Enemy
        if(transform.parent == null && !isUpdatedInfo && !isStoreInPool)
        {
            LoadFromEnemyData();
        } // end if
        if(transform.parent != null)
        {
            AdventureMapNode nodeasset = transform.parent.gameObject.GetComponent<AdventureMapNode>();
            if(nodeasset == null)
            {
                LoadFromEnemyData();
            }
        } // end if

        isDeath = false;
        StopParticle();
        SetCustomMaterial();

        // random for powwer-up box
        if (gameObject.CompareTag("Ship") || gameObject.CompareTag("nodeTank") || gameObject.CompareTag("StaticGun"))
        {
            float dropRate = GameCore.Instance.powerupDropRate.getDroprate(AdventureController.instance.mapID, AdventureController.instance.mapDifficulty);
            // Only Ship, nodeTank and StaticGun tags roll. A draw from RandomRange(0, 100) below
            // the drop rate for the current map and difficulty grants a power-up; with a rate of
            // 15, a draw of 14 wins and 15 loses.
            if (GameCore.Instance.RandomRange(0, 100) < dropRate)
            {
                HavePowerUp = true;
            }
            else
            {
                HavePowerUp = false;
            }
            // May clear HavePowerUp again if the object has no HighLight child to show it.
            CustomForPowerUp();
        }

        // Trust path data overrides the table speed and, when present, the barrel delay.
        if (vPathData.isTrust)
        {
            this.fSpeed = vPathData.OriginalSpeed;
            if(vPathData._Weapon != null)
            {
                this.weapon.barreldelay = vPathData._Weapon.BarrelDelay;
            }
        }

        if (weapon.barrelLauncher != null)
        {
            rotationscript = weapon.barrelLauncher.GetComponent<TweenRotation>();
        }
        //camera
        //camera
        CamAttMove campos = Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>();
        // Camera scroll speed is read from the CamAttMove on the main camera's parent; Camera.main
        // must have a parent.
        fCameraSpeed = campos.moveSpeed;
        //init current turret info
        this.currentphase = 0;
        //Init SubWeapon
        InitSubWeapon();
        // Both subweapon stats and the zombie lookup depend on GameCore data already being loaded.
        InitZombieId();
    }
    /// <summary>
    /// Creates a new sorting manager for this transform on each call; GetSortingView returns the
    /// latest one.
    /// </summary>
    public void InitSortingView(int sortingValue)
    {
        sortingView = new SortingOtherMng();
        sortingView.Init(this.transform, sortingValue);
    }
    public SortingOtherMng GetSortingView()
    {
        return sortingView;
    }
    private void InitSubWeapon()
    {
        if(subweapons == null)
            return;
        
        // Null entries and subweapons without enemy data keep their current settings.
        for (int i = 0; i < subweapons.Length; ++i)
        {
            if (subweapons[i] != null)
            {
                EnemyInfo ifo = GameCore.Instance.eData.getEnemyInfo(subweapons[i].name);
                if (ifo != null)
                {
                    subweapons[i].UpdateInfo(ifo);
                }
            }
        }
    }
    public void InitColliderInfo()
    {
        // The snapshot is taken from a sphere collider first and a capsule second; with neither,
        // the values stay at their defaults. The first correction runs 0.1 s later.
        colliderInfo = new ColliderInfo();
        SphereCollider sphr = this.gameObject.GetComponent<SphereCollider>();
        if(sphr != null)
        {
            colliderInfo.Radius = sphr.radius;
            colliderInfo.Center = sphr.center;
        }
        else
        {
            CapsuleCollider cap = this.gameObject.GetComponent<CapsuleCollider>();
            if (cap != null)
            {
                colliderInfo.Radius = cap.radius;
                colliderInfo.Height = cap.height;
                colliderInfo.Center = cap.center;
            }
        }
        lasttimecorrectcollider = Time.time + DELTA_TIME_CORRECT_COLLIDER;
    }

    public void InitZombieId()
    {
        // Finds the zombie table entry whose lifeName equals this transform's name. zombieId stays
        // -1 when none matches, and LoadZombie then spawns nothing. isInitZombie is set only on a
        // miss, so a matched enemy repeats the search on its next Init.
        if (!isInitZombie
         && GameCore.Instance.zombieData.zombie != null
         && GameCore.Instance.zombieData.zombie.Length > 0)
        {
            zombieId = -1;
            for (int i = 0; i < GameCore.Instance.zombieData.zombie.Length; ++i)
            {
                if (transform.name.CompareTo(GameCore.Instance.zombieData.zombie[i].lifeName) == 0)
                {
                    zombieId = i;
                    return;
                }
            }
            isInitZombie = true;
        }
    }
    

    public void CustomForPowerUp()
    {
        // check high light
        bool haveHighLight = false;
        if (HavePowerUp)
        {
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                GameObject child = gameObject.transform.GetChild(i).gameObject;
                if (child.name == "HighLight")
                {
                    child.SetActive(true);
                    haveHighLight = true;
                }
            }
        }
        else
        {
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                GameObject child = gameObject.transform.GetChild(i).gameObject;
                if (child.name == "HighLight")
                {
                    child.SetActive(false);
                    haveHighLight = false;
                }
            }
        }
        if (!haveHighLight)
        {
            HavePowerUp = false;
        }
    }

    public void SetCustomMaterial()
    {
        // The null, empty or literal "null" material names are skipped. The loaded material is
        // assigned as the renderer's sharedMaterial.
        if (customMaterialName != null
            && string.Compare(customMaterialName, string.Empty) != 0
            && string.Compare(customMaterialName, "null") != 0)
        {
            Material customMaterial = ResourceManager.LoadMaterial(customMaterialName);
			if(customMaterial == null)
            {
                Utils.LogError("Can't load material " + customMaterialName + "; " + gameObject.name);
				return;
			}

			if(this.renderer)
			{
                this.renderer.sharedMaterial = customMaterial;
			}
        }
    }

    public void InitHudText()
    {
    }

    #endregion
    #region PUBLIC BUT RESTRICT FUNCTION
    public virtual void OnHitPlayer()
    {
    }

    public virtual void Update()
    {
        // While paused, the whole update is skipped, including activation and the death check.
        if (IGMMng.Instance != null)
        {
            if (IGMMng.Instance.IsPauseGame())
            {
                return;
            }
        }
        this.CheckActive();
        if(this.isEnemyActive)
        {
            this.CameraUpdate();
            this.HeathUpdate();
			if(!this.isStaticEnemy)
	       		this.Move();
			// A one-off Shoot call skips FindAndShoot's initial wait and subweapons, then
			// FindAndShoot resumes next frame.
			if(this.canShoot)
            {
                if (isFindTarget)
                    this.FindAndShoot();
                else
                {
                    this.Shoot();
                    this.setFindTarget(true);
                }
            }
            // Collider correction is skipped for Aircraft-tagged objects and for an object named
            // exactly "Worm".
            if (!gameObject.CompareTag("Aircraft") && gameObject.name.CompareTo("Worm") != 0)
            {
                this.CorrectCollider();
            }
            // Turret phases and rotation run only when a parent TurretBehavior supplied Trust
            // data.
            if(vTurretData != null && vTurretData.isTrust)
            {
                UpdateTurretParam();
                UpdateTurretRotation();
            }
        } else {
            // An inactive enemy that may shoot has its barrels stopped every frame.
            if(this.canShoot) 
                this.StopShoot();
        }

        // Runs even when inactive, so a killed enemy is cleaned up regardless of activity.
        this.DeathListener();
    }
    public virtual void CameraUpdate()
    {
        // Only an active, living, static mini boss counts down the pause before it asks the camera
        // to stop over 5 seconds.
        if (isEnemyActive && isMiniBoss && isStaticEnemy && !isDeath)
        { //pause a little to ready for spawing enemy
            if (fPauseDelay > 0f)
            {
                fPauseDelay -= Time.deltaTime;
            }
            else
            {
                fPauseDelay = float.MaxValue;
                GameInstance.cameraMoveProjectile.GetComponent<CamAttMove>().SetSpeed(0f, 5f);
            }
        }
    }
    public virtual void LateUpdate() { }
    public virtual void OnGUI()
    {
        if (!this.drawHPBar)
            return;
        if (isDeath)
            return;
        if (IGMMng.Instance.IsPauseGame())
        {
            return;
        }
        // The percentage is integer arithmetic: 37 HP of 120 gives 3700 / 120 = 30. Zero or
        // negative HP draws an empty bar.
        if(this.requestDraw && this.baseHp != 0)
        {
            if(crtHp > 0)
            {
                HPBar.DrawHpBar(this.crtScreenPos.x, this.crtScreenPos.y, 60f, 4f, crtHp * 100 / baseHp, Color.green);
            }
            else
            {
                HPBar.DrawHpBar(this.crtScreenPos.x, this.crtScreenPos.y, 60f, 4f, 0, Color.green);
            }
        }
    }
    //______[ WAKEUP DISTANCE INTERFACE ]______
	public void SetDistanceWakeup(float distance)
	{
        // Marks the distance as fixed so the enemy data no longer overrides it.
        distanceWakeup = distance;
		this.isSetDistanceWakeup = true;
	}

    //______[ AI INTERFACE ]______
    public virtual void UsedMyConst()
    {
    }

    public void UsedMyDataConst(EnemyInfo ifo)
    {
        // Every stat is indexed by GameCore's mapDifficulty into per-difficulty arrays, so each
        // array needs an entry for that difficulty.
        this.fSpeed = ifo.moveSpeed[GameCore.Instance.mapDifficulty];
        this.baseHp = ifo.hp[GameCore.Instance.mapDifficulty];
        this.enemyEXP = ifo.exp[GameCore.Instance.mapDifficulty];
        this.crtHp = baseHp;

        this.numStar = ifo.starDrop[GameCore.Instance.mapDifficulty];
        this.ProtectedTime = ifo.protectedTime[GameCore.Instance.mapDifficulty];
        this.ExplosionId = ifo.explosionid[GameCore.Instance.mapDifficulty];
        this.Shake = ifo.shake[GameCore.Instance.mapDifficulty];
        // A table value of 25 becomes a shake strength of 0.25.
        this.Shake = this.Shake / 100;
        //distanceWakeup
        if(!this.isSetDistanceWakeup)
            distanceWakeup = ifo.distaceWakeup[GameCore.Instance.mapDifficulty];
        //weapon
        this.weapon.totalBulletPerDt = ifo.totalBulletPerDt[GameCore.Instance.mapDifficulty];
        this.weapon.bulletByBulletDt = ifo.bulletByBulletDt[GameCore.Instance.mapDifficulty];
        this.weapon.spawnBySpawnDt = ifo.spawnBySpawnDt[GameCore.Instance.mapDifficulty];
        this.weapon.bulletSpeed = ifo.bulletSpeed[GameCore.Instance.mapDifficulty];
        this.weapon.bulletDamage = ifo.damage[GameCore.Instance.mapDifficulty];
        this.weapon.specialDamage = ifo.damagePerSecond[GameCore.Instance.mapDifficulty];
        this.weapon.damageDuration = ifo.damageDuration[GameCore.Instance.mapDifficulty];
        this.weapon.traprange = ifo.range[GameCore.Instance.mapDifficulty];
        this.weapon.waitingtime = ifo.watingtime[GameCore.Instance.mapDifficulty];
        //rocket
        this.rocket.Acceleration = ifo.acceleration[GameCore.Instance.mapDifficulty];
        this.rocket.Accuration = ifo.accuration[GameCore.Instance.mapDifficulty];
        this.rocket.TargetTime = ifo.targettime[GameCore.Instance.mapDifficulty];

        // The name is applied only when SetCustomMaterial runs, which Init does after loading
        // data.
        customMaterialName = ifo.materialName;
        enemyinfoloaded = true;
    }

    public virtual void LoadFromEnemyData()
    {
        // The lookup uses the object's full name, and a missing entry leaves enemyinfoloaded
        // unchanged.
        EnemyInfo ifo = GameCore.Instance.eData.getEnemyInfo(this.gameObject.name);
        if(ifo == null)
        {
            Utils.LogError("can't get info of node " + this.gameObject.name);
                return;
        }
        // Equivalent to layer == 12. Stats and aircraft group settings are applied only to objects
        // on that layer; other objects just get the loaded flag.
        if (1 << this.gameObject.layer == 1 << 12)
        {
            //trustregion
            if (this.gameObject.CompareTag("Aircraft"))
            {
                //check group
                TestAircraftGroup aircraftgroup = this.gameObject.GetComponent<TestAircraftGroup>();
                if (aircraftgroup != null)
                {
                    // Group size, spawn interval and shooting permission for aircraft groups come
                    // from the same difficulty index.
                    aircraftgroup.SetGroupInfo(ifo.duplicateNumber[GameCore.Instance.mapDifficulty], ifo.duplicateDeltatime[GameCore.Instance.mapDifficulty], ifo.duplicateCanShoot[GameCore.Instance.mapDifficulty]);
                }
            }
            UsedMyDataConst(ifo);
        }
        enemyinfoloaded = true;
    }

	public void SetActivity(bool isactive)
	{
		this.isEnemyActive = isactive;
	}
    public bool IsActive()
    {
        return this.isEnemyActive;
    }
    public virtual void EnemyActiveCB()
    {
    }


    public virtual void CheckActive()
    {

        if (!this.isEnemyActive)
        {
            if (GameCore.Instance.isReadyStart)
            {

                // check forcus
                Vector3 posCam = new Vector3();
                posCam.x = 0;
                posCam.y = this.gameObject.transform.position.y;
                float dis = (Camera.main.transform.position.y - this.gameObject.transform.position.y) / (Mathf.Tan(0.46251225f));
                posCam.z = Camera.main.transform.position.z + dis;
                
                if (transform.position.z - posCam.z <= this.distanceWakeup)
                {
                    this.isEnemyActive = true;

                    // Only gift-eligible tags roll for a gift and are counted in totalEnemySpawn,
                    // and they are counted after their own roll.
                    if (gameObject.CompareTag("Ship") || gameObject.CompareTag("nodeTank") || gameObject.CompareTag("StaticGun"))
                    {
                        this.CheckForGift();
                        this.CustomForGift();
                        Enemy.totalEnemySpawn++;
                    }
                    if (!isOutOfSkill)
                        ActivedEnemy.AddToList(gameObject);

                    // Activation snapshots the collider, runs the subclass hook and stamps
                    // TimeActive, which protection, firing delay and turret phases all measure
                    // from.
                    this.InitColliderInfo();
                    this.EnemyActiveCB();
                    this.TimeActive = Time.time;
                    this.InitRotation();
                }
            }
        }
        else
        {
            // Once active, an enemy more than 20 units behind the camera's first child in z is
            // deactivated if pooled, else destroyed.
            Transform camPos = Camera.main.transform.GetChild(0);
            if (transform.position.z < camPos.position.z - 20f)
            {
                if (isInPool)
                {
                    this.gameObject.SetActive(false);
                }
                else
                {
                    Destroy(this.gameObject);
                }
            } // end if
        }
    }
    /// <summary>
    /// Restores the activation snapshot. It needs InitColliderInfo to have run first, because
    /// colliderInfo is null before that.
    /// </summary>
    public void ReSetCollider()
    {
        SphereCollider sphr = this.gameObject.GetComponent<SphereCollider>();
        if(sphr != null)
        {
            sphr.center = colliderInfo.Center;
            sphr.radius = colliderInfo.Radius;
        }
        else
        {
            CapsuleCollider cap = this.gameObject.GetComponent<CapsuleCollider>();
            if (cap != null)
            {
                cap.center = colliderInfo.Center;
                cap.radius = colliderInfo.Radius;
                cap.height = colliderInfo.Height;
            }
        }
    }
    public void CorrectCollider()
    {
        // Every 0.1 s, the collider centre moves to the camera raycast point for this position and
        // a value of 20, the same call GetDeathPoint uses. The offset is scaled by lossyScale.y
        // and rotated into local space, and the size is halved from the snapshot; a radius of 2
        // becomes 1.
        if(Time.time < lasttimecorrectcollider)
            return;
        //calculate the tem position
        Vector3 hitorg = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(transform.position, 20f);
        
        SphereCollider sphr = this.gameObject.GetComponent<SphereCollider>();
        if(sphr != null)
        {
            Vector3 pos = (hitorg - this.gameObject.transform.position) / transform.lossyScale.y;
            sphr.center = Utils.TransformRotation(transform, pos);
            sphr.radius = colliderInfo.Radius / 2f;
        }
        else
        {
            CapsuleCollider cap = this.gameObject.GetComponent<CapsuleCollider>();
            if (cap != null)
            {
                Vector3 pos = (hitorg - this.gameObject.transform.position) / transform.lossyScale.y;
                cap.center = Utils.TransformRotation(transform, pos);
                cap.radius = colliderInfo.Radius / 2f;
                cap.height = colliderInfo.Height / 2f;
            }
        }

        lasttimecorrectcollider = Time.time + DELTA_TIME_CORRECT_COLLIDER;
    }
  
    private void CheckForGift()
    {
        // The upper bound shrinks as eligible enemies spawn, so remaining gifts become likelier.
        // With 20 eligible, 15 spawned and 2 gifts left, the draw comes from RandomRange(0, 5) and
        // draws 0 and 1 give a gift.
        int ran = GameCore.Instance.RandomRange(0, (totalEnemyCanHaveGift - totalEnemySpawn));
        if (ran < numberOfGift && numberOfGift > 0)
        {
            isHaveGiftBox = true;
            numberOfGift--;
        }
        else
            isHaveGiftBox = false;
        CustomForGift();
    }

    public void CustomForGift()
    {
        // The HighLight children show when either a gift box or a power-up is carried.
        if (isHaveGiftBox || HavePowerUp)
        {
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                GameObject child = gameObject.transform.GetChild(i).gameObject;

                if (child.name.CompareTo("HighLight") == 0)
                {
                    child.SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                GameObject child = gameObject.transform.GetChild(i).gameObject;

                if (child.name.CompareTo("HighLight") == 0)
                {
                    child.SetActive(false);
                }
            }
        }
    }


    public virtual void Move()
    {
		if(vMovePaths != null)
		{
			// MoveOnPath advances t along the spline and returns the next position plus a facing
			// in rotation_temp.
			Vector3 nextPos = Spline.MoveOnPath(vMovePaths, this.transform.position, ref t, ref rotation_temp, fSpeed, 500f, EasingType.EaseInSinus, true, true);
	        this.transform.position = nextPos;
	        if( t != 1f)
	        {
	        	this.transform.rotation = rotation_temp;
	        }
			else
			{
                // At the path end, a living mini boss asks the camera to stop once; isSetSpeed
                // prevents repeats until OnEnemyKilled clears it.
                if (this.isMiniBoss && this.isSetSpeed != true && !isDeath)
                {
                    GameInstance.cameraMoveProjectile.GetComponent<CamAttMove>().SetSpeed(0f, 5f);
                    this.isSetSpeed = true;
                }
	        	isMoveEndPath = true;
	        }
		}
		else
		{
			// Without a path, the enemy moves straight along its forward axis at fSpeed units per
			// second.
			this.transform.position += this.transform.forward * fSpeed * Time.deltaTime;
		}
    }

    public virtual void loadMoveAI()
    {
        Transform pathTrans = null;

        // A Path-tagged child of the enemy takes priority; otherwise the first Path-tagged child
        // of the parent is used.
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).CompareTag("Path"))
            {
                pathTrans = transform.GetChild(i);
                break;
            }
        }
        if (pathTrans == null && transform.parent)
        {
            for (int i = 0; i < transform.parent.childCount; i++)
            {
                if (transform.parent.GetChild(i).CompareTag("Path"))
                {
                    pathTrans = transform.parent.GetChild(i);
                    break;
                }
            }
        }
        
        if (pathTrans != null)
        {
            int n = 0;
            // Path points are the world positions of the Path object's children, in child order.
            this.vMovePaths = new Vector3[pathTrans.childCount];

            for (int i = 0; i < pathTrans.childCount; i++)
            {
                this.vMovePaths[n++] = new Vector3(pathTrans.GetChild(i).position.x, pathTrans.GetChild(i).position.y, pathTrans.GetChild(i).position.z);
            }
            // Optional path settings and aircraft AI settings are copied off the Path object,
            // because the object itself is destroyed below.
            SpecificMovePath script = pathTrans.GetComponent<SpecificMovePath>();
            if (script != null)
            {
                vPathData = new PathData();
                vPathData.Set(script._PathData);
            }
            //check if current enemy is aircraft
            if (this.gameObject.CompareTag("Aircraft"))
            {
                TestAircraft enemyaircraftscrip = this.gameObject.GetComponent<TestAircraft>();
                if (enemyaircraftscrip != null)
                {
                    AircraftAI aiinfo = pathTrans.GetComponent<AircraftAI>();
                    if (aiinfo != null)
                    {
                        enemyaircraftscrip.AIData = new AircraftAIData();
                        enemyaircraftscrip.AIData.Set(aiinfo.Data);
                    }
                }
            }
            //delete AI
            GameObject.Destroy(pathTrans.gameObject);
        }


    }//end function

    /// <summary>
    /// A null path is logged and ignored. Otherwise the points are copied into a new array, so
    /// later edits to the caller's array do not move the enemy.
    /// </summary>
    public virtual void SetMovePath(Vector3[] path)
    {
        if(path == null)
        {
            Utils.Log("Enemy:SetMovePath() error path = null");
            return;
        }
        this.vMovePaths = new Vector3[path.Length];
        Array.Copy(path, this.vMovePaths, path.Length);
    }

    public virtual void FindAndShoot()
    {
        // Shooting waits weapon.waitingtime seconds after activation.
        if (Time.time < TimeActive + weapon.waitingtime)
        {
            return;
        }
        Vector3 targetpos = Vector3.zero;
        if (GameInstance.mainPlayer != null)
        {
            targetpos = GameInstance.mainPlayer.transform.position;
        }
        // for shooting at y plane
        targetpos.y = weapon.barrelLauncher.transform.position.y;
        Quaternion rotat = Quaternion.LookRotation(targetpos - weapon.barrelLauncher.transform.position);

        //only one time
        if(requestInitBarrels)
        {
            for(int i = 0; i < weapon.allBarrels.Length; ++i)
            {
                weapon.allBarrels[i].timeShoot = Time.time + (i * timeShootSync);
            }
            requestInitBarrels = false;
        }

        //shoot
        for(int i = 0; i < weapon.allBarrels.Length; i++)
        {
            if(weapon.allBarrels[i].isBarrelActive == false && weapon.allBarrels[i].timeShoot < Time.time)
            {
                this.StartCoroutine("SpawnBullet", weapon.allBarrels[i]);
                weapon.allBarrels[i].isBarrelActive = true;
            }
        }
        this.SubWeaponFindAndShoot();
    }

    /// <summary>
    /// Same barrel scheduling and start as FindAndShoot, but without the activation wait and
    /// without subweapons.
    /// </summary>
    public virtual void Shoot()
    {
        Vector3 targetpos = Vector3.zero;
        if (GameInstance.mainPlayer != null)
        {
            targetpos = GameInstance.mainPlayer.transform.position;
        }
        // for shooting at y plane
        targetpos.y = weapon.barrelLauncher.transform.position.y;
        Quaternion rotat = Quaternion.LookRotation(targetpos - weapon.barrelLauncher.transform.position);

        //only one time
        if (requestInitBarrels)
        {
            for (int i = 0; i < weapon.allBarrels.Length; ++i)
            {
                weapon.allBarrels[i].timeShoot = Time.time + (i * timeShootSync);
            }
            requestInitBarrels = false;
        }

        //shoot
        for (int i = 0; i < weapon.allBarrels.Length; i++)
        {
            if (weapon.allBarrels[i].isBarrelActive == false && weapon.allBarrels[i].timeShoot < Time.time)
            {
                this.StartCoroutine("SpawnBullet", weapon.allBarrels[i]);
                weapon.allBarrels[i].isBarrelActive = true;
            }
        }
    }

    /// <summary>
    /// Loops until stopped: a volley of totalBulletPerDt bullets spaced bulletByBulletDt apart,
    /// then a pause of spawnBySpawnDt. With 3 bullets, 0.1 and 2, shots fire at 0, 0.1 and 0.2 and
    /// the next volley starts at 2.3.
    /// </summary>
    public virtual IEnumerator SpawnBullet(BarrelInfo barrel)
    {
        while (true)
        {
            if (!inShooting)
            {
                RotationFix = Quaternion.Euler(this.transform.rotation.eulerAngles);
                inShooting = true;
            }
            for (int i = 0; i < weapon.totalBulletPerDt; i++)
            {
                // A bullet is taken from the pool under the barrel's bullet id. A null bullet or a
                // barrel without a projective point still consumes its time slot.
                GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool(barrel.iBulletID);

                if (bulletInst != null)
                {
                    if (barrel.pProjective != null) 
					{
                        //init bullet info
                        bulletInst.SetActive(true);
                        // The parameterless UpdateBulletInfo relies on this field being set just
                        // before it is called.
                        ebscript = bulletInst.GetComponent<EnemyBullet>();
                        if (ebscript)
                        {
                            UpdateBulletInfo();
                            ebscript.Reborn();
                        }
                        //for simple fire without tween
                        bulletInst.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(barrel.pProjective.position, 20.3f);
                        Explosion.Play(16, barrel.pProjective.position , barrel.pProjective);
                        // Zeroes the x and z components of the muzzle rotation, keeping its y and
                        // w parts for the bullet.
                        Quaternion r = barrel.pProjective.rotation; r.x = 0; r.z = 0;
                        bulletInst.transform.rotation = r;
                        //fix bug special
                        bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale;
                        
                        // The configured bullet is handed back to the pool under the same id right
                        // after setup.
                        GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, barrel.iBulletID);
                        // Only the first barrel plays the shot sound, so multi-barrel volleys do
                        // not stack sounds.
                        if (barrel == weapon.allBarrels[0])//play sound with first barrel
                        {
                            int bulletsound = Utils.GetBulletSoundId(barrel.iBulletID, weapon.bulletSpeed, this.gameObject.name, weapon.allBarrels.Length);
                            if (bulletsound != -1)
                            {
                                SoundManager.instance.Play(bulletsound, 1f);
                            }
                        }
                    }//end if
                }
                yield return new WaitForSeconds(weapon.bulletByBulletDt);
            }//end for
            inShooting = false;
            yield return new WaitForSeconds(weapon.spawnBySpawnDt);
        }//end while
    }//end function

    public virtual void StopShoot()
    {
        // StopCoroutine by name stops every SpawnBullet coroutine on this behaviour, so the first
        // active barrel found stops them all; the loop then clears each active flag.
        for (int i = 0; i < weapon.allBarrels.Length; i++)
        {
            if (weapon.allBarrels[i].isBarrelActive == true)
            {
                this.StopCoroutine("SpawnBullet");
                weapon.allBarrels[i].isBarrelActive = false;
            }
        }
        this.SubWeaponStopShoot();
    }

    /// <summary>
    /// Pushes the current weapon and rocket settings onto the bullet's EnemyBullet, if it has one.
    /// </summary>
    public void UpdateBulletInfo(GameObject bulletInst)
    {
        ebscript = bulletInst.GetComponent<EnemyBullet>();

        if (ebscript != null)
        {
            ebscript.SetSpeed(this.weapon.bulletSpeed);
            ebscript.SetDamage(this.weapon.bulletDamage);
            ebscript.SetTimeMakeDamage(this.weapon.damageDuration);
            ebscript.SetRocketInfo(this.rocket);
        }
    }

    public void UpdateBulletInfo()
    {
        ebscript.SetSpeed(this.weapon.bulletSpeed);
        ebscript.SetDamage(this.weapon.bulletDamage);
        ebscript.SetTimeMakeDamage(this.weapon.damageDuration);
        ebscript.SetRocketInfo(this.rocket);
    }
    //______[ UPDATE FOR HEALTH ]______
    public virtual void HeathUpdate()
    {
        //flier lopp for flash
        FlashMySelf();

        if (!this.drawHPBar)
            return;
	
		if(!this.requestDraw && Camera.main.name.CompareTo("CamMove") == 0)
		{
			this.requestDraw = true;
		}
        //just request draw when camera is ready
		if(this.requestDraw)
        {
            // GUI coordinates count y from the top, so the screen y is flipped.
            this.crtScreenPos = Camera.main.WorldToScreenPoint(this.transform.position);
            this.crtScreenPos.y = Screen.height - this.crtScreenPos.y;
        }
    }

    private void FlashMySelf()
    {
        // A hit turns the material red; the backup colour returns once 0.15 s pass without a new
        // hit. A hit at 5.00 s restores after 5.15 s, and a second hit at 5.10 s moves that to
        // after 5.25 s.
        if (crtColor != flashBackupColor && 
            (Time.time > (lasttimeflash + 0.15f))
            )
        {
            SetMaterialColor(flashBackupColor);
            crtColor = flashBackupColor;
        }
        if (isFlash)
        {
            SetMaterialColor(Color.red);
            crtColor = Color.red;
            isFlash = false;
            lasttimeflash = Time.time;
        }
    }

    //______[ DECREASE HP INTERFACE ]______
    public virtual void DecreaseHP(MakeDamageInfo ifo)
    {
        if (this.isDeath)
            return;
        // Parts linked to a parent pass damage on; the parent must carry an Enemy component.
        if (ishaveparent && parent != null)
        {
            parent.GetComponent<Enemy>().DecreaseHP(ifo);
            return;
        }
        bool isbirthprotected = Time.time < (this.TimeActive + this.ProtectedTime);
        if (!isbirthprotected)
        {
            // Damage source 3 is accepted at most once per 0.1 s.
            if (ifo.source == 3)//laser
            {
                if (Time.time < lasttimetakelaserdamage)
                    return;
                else
                    lasttimetakelaserdamage = Time.time + DELTA_TIME_CORRECT_COLLIDER;
            }

            if (IGMMng.Instance != null)
            {
                IGMMng.Instance.ShowDamage(this.gameObject.transform, ifo.damage, ifo.damagetype);
            }

            isFlash = true;
            // Damage is multiplied by its type, so 50 damage of type 2 removes 100 HP.
            crtHp = crtHp - (ifo.damage * ifo.damagetype);
            // OnEnemyKilled sets isDeath, so later hits return at the top and the kill is counted
            // once.
            if (crtHp <= 0)
            {
                deathPoint = ifo.position;
                OnEnemyKilled();
            }
            if (ifo.damagetype == 2)
            {
                GameInstance.mainPlayerInfo.mission.CheckStatus(39, GameLoop.instance.getMapDifficulty(), Mission.SIDE.CLIENT, 1);
            }
            if (ifo.damagetype == 1)
            {
                GameInstance.mainPlayerInfo.mission.CheckStatus(40, GameLoop.instance.getMapDifficulty(), Mission.SIDE.CLIENT, ifo.damage);
            }
        }
    }
	public virtual void ExplosionImmediately()
    {
        // Forces death with zero HP, skipping protection and damage rules; dead enemies are
        // ignored.
        if (this.isDeath)
            return;
		
		crtHp = 0;
		OnEnemyKilled();
    }

	/// <summary>
	/// ExplosionEffect runs first to set isDeath and the deathDelay. Kill counters, experience and
	/// score update only when IGMMng exists; achievement counters update regardless.
	/// </summary>
	public virtual void OnEnemyKilled()
	{
        ExplosionEffect(this.gameObject.name);

        if (IGMMng.Instance != null)
        {
            GameInstance.playerscript.EarnEXP(this.enemyEXP);
           
            if (this.gameObject.CompareTag("Aircraft"))
            {
                IGMMng.Instance.setCurrentAir(1);
                GameInstance.mainPlayerInfo.mission.CheckStatus(54, GameLoop.instance.getMapDifficulty(), Mission.SIDE.CLIENT, 1);
            }
            //ObjDestroy
            if (gameObject.CompareTag("objDestroy"))
            {
                IGMMng.Instance.setCurrentObjDes(1);
                if (gameObject.name.ToLower().CompareTo("objbarrel") == 0)
                {
                    GameInstance.mainPlayerInfo.mission.CheckStatus(29, GameLoop.instance.getMapDifficulty(), Mission.SIDE.CLIENT, 1);
                    GameInstance.mainPlayerInfo.mission.CheckStatus(53, GameLoop.instance.getMapDifficulty(), Mission.SIDE.CLIENT, 1);
                }
                if (gameObject.name.ToLower().CompareTo("objcontainer") == 0)
                {
                    GameInstance.mainPlayerInfo.mission.CheckStatus(30, GameLoop.instance.getMapDifficulty(), Mission.SIDE.CLIENT, 1);
                }
            }
            if (gameObject.CompareTag("StaticGun"))
            {
                IGMMng.Instance.setCurrentTurret(1);
            }
            if (gameObject.CompareTag("Ship"))
            {
                IGMMng.Instance.setCurrentShip(1);
                GameInstance.mainPlayerInfo.mission.CheckStatus(49, GameLoop.instance.getMapDifficulty(), Mission.SIDE.CLIENT, 1);
                GameInstance.mainPlayerInfo.mission.CheckStatus(50, GameLoop.instance.getMapDifficulty(), Mission.SIDE.CLIENT, 1);
            }
            if (gameObject.CompareTag("nodeTank"))
            {
                IGMMng.Instance.setCurrentTank(1);
                GameInstance.mainPlayerInfo.mission.CheckStatus(51, GameLoop.instance.getMapDifficulty(), Mission.SIDE.CLIENT, 1);
                GameInstance.mainPlayerInfo.mission.CheckStatus(52, GameLoop.instance.getMapDifficulty(), Mission.SIDE.CLIENT, 1);
            }

            IGMMng.Instance.setCurentEnemy(1);
            // The score is recalculated from IGMMng's current star and enemy totals after this
            // kill is counted.
            IGMMng.Instance.UpdateScore(IGMMng.Instance.getCurentStarDrop(), IGMMng.Instance.getCurentEnemy());
        }

        GameInstance.achiTracking.battleVar_isExplodeSomeone = true;
        if (gameObject.name.StartsWith("Turret_"))
        {
            GameInstance.achiTracking.battleVar_isExplodeTurret = true;
            GameInstance.achiTracking.battleVar_turretTakedownCounter++;
            if (GameInstance.mainPlayerInfo.achievements.isEnoughQuantity(
                    5
                    , GameInstance.achiTracking.battleVar_turretTakedownCounter))
            {
                GameInstance.httpInst.SendUpdateAchievement(
                    5
                    , GameInstance.achiTracking.battleVar_turretTakedownCounter);
            }
        }
        if (gameObject.name.CompareTo("FlyingWorm") == 0)
        {
            GameInstance.achiTracking.battleVar_earthWormKilledCounter++;
            if (GameInstance.mainPlayerInfo.achievements.isEnoughQuantity(
                    12
                    , GameInstance.achiTracking.battleVar_earthWormKilledCounter))
            {
                GameInstance.httpInst.SendUpdateAchievement(
                    12
                    , GameInstance.achiTracking.battleVar_earthWormKilledCounter);
            }
            GameInstance.mainPlayerInfo.mission.CheckStatus(45, GameLoop.instance.getMapDifficulty(), Mission.SIDE.CLIENT, 1);
        }
        if (gameObject.name.ToLower().CompareTo("sceneobjcontainer") == 0)
        {
            GameInstance.achiTracking.battleVar_containerDetroyCounter++;
            if (GameInstance.mainPlayerInfo.achievements.isEnoughQuantity(
                    26
                    , GameInstance.achiTracking.battleVar_containerDetroyCounter))
            {
                GameInstance.httpInst.SendUpdateAchievement(
                    26
                    , GameInstance.achiTracking.battleVar_containerDetroyCounter);
            }
        }
        if (gameObject.name.ToLower().CompareTo("aircraft_011") == 0)
        {
            GameInstance.httpInst.SendUpdateAchievement(25, 1);
        }


        // A mini boss returns the camera to its default speed and clears isSetSpeed.
        if (isMiniBoss)
        {
            GameInstance.cameraMoveProjectile.GetComponent<CamAttMove>().UseDefaultSpeed(5f);
            isSetSpeed = false;
        }

		this.isDeath = true;
	}

    public virtual void DeathListener()
    {
        // Fires once the death delay has passed. It ends by deactivating or destroying the object,
        // so it runs once per death until Init resets isDeath.
        if (isDeath && deathDelay <= Time.time)
        {
            if(gameObject.name.StartsWith("Aircraft_001"))
            {
                // This check reads renderer.material, so the object needs a renderer.
                if (renderer.material.name.StartsWith("Aircraft_Green"))
                {
                    GameInstance.achiTracking.battleVar_greenPlanesTakedownCounter++;
                    if (GameInstance.mainPlayerInfo.achievements.isEnoughQuantity(
                            4
                            , GameInstance.achiTracking.battleVar_greenPlanesTakedownCounter))
                    {
                        GameInstance.httpInst.SendUpdateAchievement(
                            4
                            , GameInstance.achiTracking.battleVar_greenPlanesTakedownCounter);
                    }
                }
            }
            this.LoadZombie();
            //remove Star pattern
            if (gameObject.CompareTag("Aircraft") == true)
            {
                // Aircraft-tagged enemies are expected to be TestAircraft here. A grouped aircraft
                // drops its group's stars only when it is the last one removed.
                if ((this as TestAircraft).groupid != -1)
                {
                    AircraftGroupManager.DestroyAircraft(this as TestAircraft, (this as TestAircraft).groupid);
                    if (AircraftGroupManager.GetRemainAircraftInGroup((this as TestAircraft).groupid) == 0)
                    {
                        StarPatternHelper.CreateStarByPattern(GetDeathPoint(), numStar);
                    }
                }
                else
                {
                    StarPatternHelper.CreateStarByPattern(GetDeathPoint(), numStar);
                }
            }
            else
            {
                StarPatternHelper.CreateStarByPattern(GetDeathPoint(), numStar);
            }
            
            // A gift box, a random power-up and a PowerUpBox component's own type can each create
            // a box, so one death can yield up to three.
            if (isHaveGiftBox)
            {
                Utils.CreateBox(GetDeathPoint(), false);
            }// random
            if (HavePowerUp)
            {
                Utils.CreatePowerUpBox(GetDeathPoint(), PowerUpBox.PowerUpType.RANDOM, false);
            }

            PowerUpBox powerUp = gameObject.GetComponent<PowerUpBox>();
            if (powerUp != null)
            {
                Utils.CreatePowerUpBox(GetDeathPoint(), powerUp.type, false);
            }
            // Pooled aircraft also stop their child particles before deactivation.
            if (gameObject.CompareTag("Aircraft") && isStoreInPool)
            {
                this.StopParticle();
                this.gameObject.SetActive(false);
            } // end if
            else
            {
                if (isInPool)
                {
                    this.gameObject.SetActive(false);
                }
                else
                {
                    Destroy(this.gameObject);
                }
            } // end if
        } // end if
    }

    /// <summary>
    /// Drops land where the camera raycast for the current position meets the value 20.
    /// </summary>
    private Vector3 GetDeathPoint()
    {
        return Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(this.transform.position, 20f);
    }

    public void StopParticle()
    {
        // Only direct children are touched; legacy emitters are cleared and particle systems
        // stopped.
        for (int i = 0; i < transform.gameObject.transform.childCount; i++)
        {
            Transform transChild = transform.gameObject.transform.GetChild(i);
			if(transChild.gameObject.particleEmitter)
			{
	            transChild.gameObject.particleEmitter.ClearParticles();	
			}
            if (transChild.gameObject.particleSystem)
            {
                transChild.gameObject.particleSystem.Stop();
            }
        }
    }

    /// <summary>
    /// Starts the same direct-child effects that StopParticle stops.
    /// </summary>
    public void StartParticle()
    {
        for (int i = 0; i < transform.gameObject.transform.childCount; i++)
        {
            Transform transChild = transform.gameObject.transform.GetChild(i);
            if (transChild.gameObject.particleEmitter)
            {
                transChild.gameObject.particleEmitter.Emit();
            }
            if (transChild.gameObject.particleSystem)
            {
                transChild.gameObject.particleSystem.Play();
            }
        }
    }

    public virtual void ListenWithCameraRaycast()
    {
        // While the laser is active, a ray from the camera through this enemy's screen point that
        // hits layer 13 within 100 units kills the enemy instantly.
        if (!GameCore.Instance.isLaserActive())
            return;
        if (isDeath || !isEnemyActive)
            return;
        Ray ray = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(this.transform.position));
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 100f, 1 << 13))
        {
            deathPoint = hit.point;
            this.ExplosionImmediately();
        }

    }

    //______[ EXPLOSION INTERFACE ]______ // only with bullet type normal
    public void ExplosionEffect(string name)
    {
        // isDeath is set here, so DeathListener can start counting even before OnEnemyKilled
        // finishes.
        isDeath = true;
        deathDelay = Time.time + 0.8f;
		// When "Clone" appears, the last seven characters are cut, so "Tank(Clone)" becomes
		// "Tank".
		string nodenameclone = (name.Contains("Clone")) ? name.Substring(0, name.Length - 7) : name;
        // Aircraft, flying worms and the three listed scene objects finish dying on the next
        // DeathListener call; everything else waits 0.8 s.
        if (nodenameclone.ToLower().Contains("aircraft") || nodenameclone.ToLower().Contains("flyingworm"))
        {
            deathDelay = 0;
        }
        else
        {
            switch (nodenameclone)
            {
                case "Barrel_Metal_destroy":
                case "SceneObjTent":
				case "SceneObjContainer":
                    deathDelay = 0;
                    break;
            }
        }
        // The explosion effect plays only when effects are enabled in the game settings.
        if (GameLoop.instance.gameSettings.isEffects)
        {
            Explosion.Play(this.ExplosionId, this.transform.position);
        }
        if (gameObject.name.CompareTo("FlyingWorm") == 0)
        {
            SoundManager.instance.Play(20, 1);
        }
        if (isShakeScreen)
            MakeScreenShake();
    }

    private void MakeScreenShake()
    {
        // The camera's CamMoveBehavior is looked up once and cached for later shakes.
        if (camscript)
        {
            camscript.Shake(this.Shake);
        }
        else
        {
            camscript = Camera.main.GetComponent<CamMoveBehavior>();
            if (camscript)
                camscript.Shake(this.Shake);
        }
    }
	

	private Color GetMaterialColor()
    {
		// The colour comes from this renderer's _Color, else from the first child's renderer, else
		// white. Without an own renderer, the object must have at least one child.
		if(this.renderer)
		{
	        if (this.renderer.material.HasProperty("_Color"))
	        {
	            return this.renderer.material.GetColor("_Color");
	        }
		}
		else
		{
			if(this.transform.GetChild(0).gameObject.renderer && 
               this.transform.GetChild(0).gameObject.renderer.material.HasProperty("_Color"))
			{
				return this.transform.GetChild(0).gameObject.renderer.material.GetColor("_Color");
			}
		}
        return Color.white;
    }

    private void SetMaterialColor(Color c)
    {
        // EnemyObjects, when filled, replaces this object and its direct children as flash
        // targets; each renderer gets its own material instance coloured.
        if (EnemyObjects != null && EnemyObjects.Length > 0)
        {
            for (int i = 0; i < EnemyObjects.Length; i++)
            {
                if (EnemyObjects[i] != null && EnemyObjects[i].renderer != null)
                {
                    EnemyObjects[i].renderer.material.color = c;
                }
            }
        }
        else
        {
            if (this.renderer)
            {
                this.renderer.material.color = c;
            }

            // set for child
            for (int i = 0; i < this.transform.childCount; i++)
            {
                Transform child = this.transform.GetChild(i);
                if (child.renderer != null)
                {
                    child.renderer.material.color = c;
                }
            }
        }
    }
    private void validBulletID(BarrelInfo barrel)
    {
        // Out-of-range ids fall back to 0: with 5 table entries, 7 and -1 become 0 and 4 stays.
        if(barrel.iBulletID < 0 || barrel.iBulletID > (GameCore.Instance.enemybulletData.m_enemybullet.Length-1))
        {
            barrel.iBulletID = 0;
        }
    }

    public void setFindTarget(bool _isFindTarget)
    {
        this.isFindTarget = _isFindTarget;
    }
    public bool getFindTarget() { return isFindTarget; }
    
    public bool getEnemyIsDeath() { return isDeath; }

    /// <summary>
    /// Replaces the move path with a copy of the given points, in order.
    /// </summary>
    public void SetAIPathMoving(List<Vector3> points)
    {
        vMovePaths = new Vector3[points.Count];
        for (int i = 0; i < points.Count; i++)
        {
            vMovePaths[i] = points[i];
        }
    }

    public void setMeshRenderer(bool active, GameObject myObj)
    {
        //change all renderber
        Renderer[] renderers = this.GetComponentsInChildren<Renderer>();
        int i = 0;
        for (i = 0; i < renderers.Length; i++)
        {
            if (renderers[i] && renderers[i].enabled != active)
                renderers[i].renderer.enabled = active;
        }
        MeshRenderer meshrender = myObj.transform.GetComponent<MeshRenderer>();//turret
        if (meshrender && meshrender.enabled != active)
            meshrender.enabled = active;
    }
    //Zombie
    private void LoadZombie(string enemyName)
    {
        // Name-based variant of LoadZombie: it scans every zombie entry whose lifeName equals
        // enemyName.
        for (int i = 0; i < GameCore.Instance.zombieData.zombie.Length; i++)
        {
            if (enemyName.CompareTo(GameCore.Instance.zombieData.zombie[i].lifeName) == 0)
            {
                int ran = GameCore.Instance.RandomRange(0, 8);
                // check for 2 zombie up side_down
                if (enemyName.CompareTo(GameCore.Instance.zombieData.zombie[0].lifeName) == 0 ||
                    enemyName.CompareTo(GameCore.Instance.zombieData.zombie[1].lifeName) == 0)
                { //only 1/8 ratio for up side down
                    if (ran != 3)
                        return;
                }

                // A pooled zombie takes this enemy's scale, position and rotation, gets its id and
                // launcher rotation, and is pushed back to the pool after setup.
                if (!GameCore.Instance.poolZombie.isEmpty(GameCore.Instance.zombieData.zombie[i].id))
                {
                    GameObject zombieInst = GameCore.Instance.poolZombie.popFromPool(GameCore.Instance.zombieData.zombie[i].id);
                    zombieInst.SetActive(true);
                    zombieInst.transform.localScale = this.transform.localScale;
                    zombieInst.transform.position = this.transform.position;
                    zombieInst.transform.rotation = this.transform.rotation;
                    CDestroyByOutScreen cd = zombieInst.GetComponent<CDestroyByOutScreen>();
                    if (cd != null)
                    {
                        cd.setIdZombie(GameCore.Instance.zombieData.zombie[i].id);
                    }
                    EnemyZombie eza = zombieInst.GetComponent<EnemyZombie>();
                    if (eza != null)
                    {
                        eza.SetLauncherRotation(this);
                    }
                    //get aircraft
                    AircraftZombieBehavior airc = zombieInst.GetComponent<AircraftZombieBehavior>();
                    if (airc != null)
                    {
                        airc.setIdZombie(GameCore.Instance.zombieData.zombie[i].id);
                        airc.Init();
                    }
                    GameCore.Instance.poolZombie.pushToPool(zombieInst, GameCore.Instance.zombieData.zombie[i].id);
                }//end if
            }
        }
    }

    /// <summary>
    /// Uses the index cached by InitZombieId; -1 means this enemy leaves no zombie.
    /// </summary>
    public void LoadZombie()
    {
        if (zombieId < 0)
            return;
        int ran = GameCore.Instance.RandomRange(0, 8);
        // Table entries 0 and 1 spawn only when the draw from RandomRange(0, 8) equals 3.
        if (zombieId == 0 || zombieId == 1)
        { //only 1/8 ratio for up side down
            if (ran != 3)
                return;
        }

        int id = GameCore.Instance.zombieData.zombie[zombieId].id;
        if (!GameCore.Instance.poolZombie.isEmpty(id))
        {
            GameObject zombieInst = GameCore.Instance.poolZombie.popFromPool(id);
            zombieInst.SetActive(true);
            zombieInst.transform.localScale = this.transform.localScale;
            zombieInst.transform.position = this.transform.position;
            zombieInst.transform.rotation = this.transform.rotation;
            CDestroyByOutScreen cd = zombieInst.GetComponent<CDestroyByOutScreen>();
            if (cd != null)
            {
                cd.setIdZombie(id);
            }
            EnemyZombie eza = zombieInst.GetComponent<EnemyZombie>();
            if (eza != null)
            {
                eza.SetLauncherRotation(this);
            }
            //get aircraft
            AircraftZombieBehavior airc = zombieInst.GetComponent<AircraftZombieBehavior>();
            if (airc != null)
            {
                airc.setIdZombie(id);
                airc.Init();
            }
            GameCore.Instance.poolZombie.pushToPool(zombieInst, id);
        }
    }

    /// <summary>
    /// script will follow player.position - turret will rotate to this direction
    /// </summary>
    public virtual void RotateToPlayer()
    {
        // Turns the launcher toward the player's projected point at RotationSpeed degrees per
        // second; at 90 and 60 fps that is 1.5° per frame. mainPlayer must exist.
        if(weapon.barrelLauncher == null)
        {
            Utils.LogError(this.gameObject.name + " can not rotate to player because missing barrelLauncher");
            return;
        }
        Vector3 nextpos = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint
            (GameInstance.mainPlayer.transform.position, this.weapon.barrelLauncher.transform.position.y);
        Quaternion rot = Quaternion.LookRotation(nextpos - this.weapon.barrelLauncher.transform.position);
        this.weapon.barrelLauncher.transform.rotation = Quaternion.RotateTowards(this.weapon.barrelLauncher.transform.rotation, rot, Time.deltaTime * RotationSpeed);
    }

    /// <summary>
    /// Spins the launcher about Y at RotationSpeed degrees per second without a target.
    /// </summary>
    public virtual void TurretRotateAround()
    {
        this.weapon.barrelLauncher.transform.Rotate(0f, Time.deltaTime * RotationSpeed, 0f);
    }

    /// <summary>
    /// Same as the parameterless version, for any launcher and a given turn speed in degrees per
    /// second.
    /// </summary>
    public virtual void RotateToPlayer(GameObject barrelLauncher, float speed = 90)
    {
        if (barrelLauncher == null)
        {
            Utils.LogError(this.gameObject.name + " can not rotate to player because missing barrelLauncher");
            return;
        }
        Vector3 nextpos = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint
            (GameInstance.mainPlayer.transform.position, barrelLauncher.transform.position.y);
        Quaternion rot = Quaternion.LookRotation(nextpos - barrelLauncher.transform.position);
        barrelLauncher.transform.rotation = Quaternion.RotateTowards(barrelLauncher.transform.rotation, rot, Time.deltaTime * speed);
    }
    /// <summary>
    /// Spins the given launcher about Y at speed degrees per second.
    /// </summary>
    public virtual void TurretRotateAround(GameObject barrelLauncher, float speed = 90)
    {
        barrelLauncher.transform.Rotate(0f, Time.deltaTime * speed, 0f);
    }
    /// <summary>
    /// Null subweapon slots are skipped; a null array does nothing.
    /// </summary>
    public void SubWeaponFindAndShoot()
    {
        if(subweapons == null)
            return;
        for(int i = 0; i < subweapons.Length; i++)
        {
            if(subweapons[i] != null)
            {
                subweapons[i].FindAndShoot();
            }
        }
    }
    public void SubWeaponStopShoot()
    {
        if(subweapons == null)
            return;
        for(int i = 0; i < subweapons.Length; i++)
        {
            if(subweapons[i] != null)
            {
                subweapons[i].StopShoot();
            }
        }
    }
    #endregion
}
