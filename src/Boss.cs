/*
 * Runs one boss enemy. Init builds its weapons from library data, reads HP, star count and wake
 * distance for the current difficulty, copies an optional path and sets up gun bookkeeping. After
 * that, Unity's Update drives a state machine from AWAKE through FIGHT or FIGHTMAIN to DEATH.
 * While awake the boss watches its screen height to raise a warning and switch to fighting, and
 * while moving it drifts forward in z and sways from side to side. Guns are switched on and off by
 * active ID, node ID or node index, with int arrays recording which are engaged. Damage lowers HP
 * and flashes the model red; at zero it starts a timed explosion coroutine, then star drops and
 * the end-game screen.
 */
using UnityEngine;
using System.Collections;

public class Boss : MonoBehaviour {
	
	/// <summary>
	/// Optional parent whose children's positions become MovePath in InitAIPath; the object is
	/// destroyed once they are copied.
	/// </summary>
	public Transform AIPath = null;
	
	/// <summary>
	/// When true, each HP drop is pushed to IGMMng.UpdateBossHP. Init sets it false before calling
	/// InitElem, so a subclass that wants it must set it there or later.
	/// </summary>
	protected bool isNewBoss_V3 = false;
	
	public Animator[] bossAnim;                     //boss animation
	protected int baseHP;                           //base boss HP
	protected int crtHP;                            //current boss HP
	protected int starDrop;							//number star drop
	/// <summary>
	/// In pixels: the wakeup fraction for the difficulty times Screen.height, compared against the
	/// boss's screen y.
	/// </summary>
	protected float distanceActive;                 //screen distance to activate boss
	protected bool isWaitForDeath;                  //boss hp is zero, waiting for death
	public float DeathBehaviorTime = 2.5f;          //time to stop moving after death
	/// <summary>
	/// Absolute Time.time after which DeathListenner drops the stars and ends the game; the killing
	/// hit sets it 6.5 s ahead.
	/// </summary>
	protected float waitDeathTime;
	protected bool showwarning;
	protected bool isActiveMove;
	protected float moveSpeed;
	protected bool isMoveSlow;
	protected float waitMoveSlow;
	/// <summary>
	/// Absolute Time.time at which DeathListenner clears isActiveMove, DeathBehaviorTime after the
	/// killing hit.
	/// </summary>
	protected float waitStopMove;
	/// <summary>
	/// 1 sways toward negative x and 2 toward positive x; UpdateMove switches from 1 to 2 once x is
	/// at or below -5 and from 2 to 1 once x is at or above 5.
	/// </summary>
	protected int moveDir;
	protected bool isBossActived;
	
	protected int weaponActiveID;
	protected int numWeapons;
	
	//for bossHP bar on screen
	protected bool drawHPBar;                       //allow draw HPbar on game Screen
	private bool isPointDeath;                      //flag for update score pattern
	private bool requestDraw;
	protected bool isDeath;
	
	protected bool isWarning;
	protected bool isDisWarning;
	/// <summary>
	/// Accumulated sway tilt in degrees around z, kept near -10 to 10; its sign and size also set
	/// the sideways speed.
	/// </summary>
	protected float rotateduration;
	private Vector3 crtScreenPos;                   //position of boss HP
	protected Vector3 bossscreenpos;
	
	protected Vector3[] MovePath;                   //list of vector3 for moving path
	protected bool isMovePath;                      //allow boss to move by pattern path
	
	public Transform[] nodeBoss;                    //node of boss weapon

	/// <summary>
	/// Indexed by weapon active ID, with length equal to the largest ID plus one; 1 marks a gun
	/// engaged by FightAndHit or FightWithOutHit, and ActiveGun only touches guns whose entry is 0.
	/// </summary>
	protected int[] listGunActive;
	/// <summary>
	/// Length numWeapons; ActiveNodeGun and the Fight and DeActive calls index it by node boss ID,
	/// while ActiveNodeGunByIndex indexes it by node position.
	/// </summary>
	protected int[] listNodeActive;
	
	/// <summary>
	/// Starts at 1 for every node; NotifyWeaponExplode sets an entry to 0.
	/// </summary>
	protected int[] listGunDeath;                   //list of death gun index

    /// <summary>
    /// Five shares of starDrop filled by InitStarDropElem: the first four fall during the explosion
    /// coroutine and the last one in DeathListenner.
    /// </summary>
    protected int[] listStarDrop;

    //for gamelogic
	public GameObject[] ListElement;                //list of elements to change

	public GameObject[] ExplosionPoint;             //explode on this point
	public GameObject BigExplosionPoint;            //explode boss effect after explosed
	
	private BossBasicInfo bossBasicInfo;
	private string[] mainMaterialName = null;
    private string deathMaterialName = null;

    protected bool isFlash = false;                 //flash boss if it get hit
    protected bool isFlashBack = false;
    private int frameCountFlash = 0;                //frame counter for flash delay

    public GameObject[] bossEffect;                 //effects appeal on boss

    protected bool isDecreaseHP;                    //allow decreasing boss HP
    protected bool isShakeStop;

    protected float lasttimecorrectcollider;            //time count down to correct boss collider
    protected ColliderInfo colliderInfo = null;         //boss collider info
    /// <summary>
    /// Each element's colour after the difficulty material is applied; FlashMySelf restores these
    /// after a red flash.
    /// </summary>
    protected Color[] ListElementColor = null;          //color list of elements

    private bool isInit = false;

	public string nameNodeBoss;						//name of current node
	
	public BossDef.STATE bossState = BossDef.STATE.AWAKE;
	
	public BossDef.STEPFIGHT bossStepFight = BossDef.STEPFIGHT.FIGHT_1;

    public BossDef.BOSSPOSITION bossPosition;
	
	public BossDef.ERROR bossError = BossDef.ERROR.SUCCESSFULL;

    private bool isHaveShield;
    public bool IsHaveShield(){ return isHaveShield;}
    public void SetShield(bool shield){isHaveShield = shield;}

	public void Init()
	{
        Utils.CLog("Boss --------------- Init");
		// The log runs on every call; everything after this line runs only on the first call.
		if(isInit)return;
		
		isNewBoss_V3 = false;
		isWaitForDeath = false;
		showwarning = false;
		isActiveMove = false;
		moveDir = 1;
		isBossActived = false;

        weaponActiveID = 0;
		// Set before InitBossWeapon, which loops over numWeapons.
		numWeapons = nodeBoss.Length;
		
		drawHPBar = false;
		isDeath = false;
		isWarning = false;
		isDisWarning = false;
		rotateduration = 0;
		
		isMovePath = false;
		
		isFlash = false;
		isFlashBack = false;
        isDecreaseHP = true;
        isShakeStop = true;
		
		lasttimecorrectcollider = 0;

        isPointDeath = true;
        requestDraw = false;
		
		// Allocated before InitBossData, whose InitStarDropElem fills these five slots.
		listStarDrop = new int[5];
		
		frameCountFlash = 0;

		SetBossState(BossDef.STATE.AWAKE);
		SetBossStepFight(BossDef.STEPFIGHT.FIGHT_1);
		bossError = BossDef.ERROR.SUCCESSFULL;
		
		InitElem();
		InitCamMove();
		// InitBossWeapon must come before InitBossData because it is what stores bossBasicInfo;
		// InitBossData logs MISSINGDATA if that is still null.
		InitBossWeapon();
		InitBossData();

		InitAIPath();
		// Sized to the largest active ID plus one so every active ID is a valid index; IDs 0, 1
		// and 3 give length 4.
		InitListGunActive(maxValueActiveID()+1);
		InitListNodeActive(numWeapons);
		
		InitListGunDeath(numWeapons);
		
		// Runs after InitBossData so the colours captured are those of the difficulty material.
		InitElemColor();

		isInit = true;
		
		// ActiveAllGun wakes each gun object, then StopShootGunFirst passes every active ID from 0
		// to the maximum through ActiveGun with shooting, HP bar and collider off. Every
		// listGunActive entry is still 0 here, so ActiveGun's guard lets each matching gun
		// through.
		ActiveAllGun();
		StopShootGunFirst(maxValueActiveID());

		InitElemLate();

        if(collider != null)
        {
            collider.enabled = false;
        }
	}
	
	public virtual void InitElem(){}
	public virtual void InitElemLate(){}
	
    /// <summary>
    /// Copies moveSpeed from the CamAttMove on the projectile camera object, or else from the main
    /// camera's parent, so the boss's forward drift uses the same speed value; if the component is
    /// missing, moveSpeed is left as it was.
    /// </summary>
    private void InitCamMove()
    {
        CamAttMove activeCamMove;
        if(GameInstance.cameraMoveProjectile != null)
        {
            activeCamMove = GameInstance.cameraMoveProjectile.GetComponent<CamAttMove>();
        }
        else
        {
            activeCamMove =  Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>();
        }
		
		if(activeCamMove)
		{
			moveSpeed = activeCamMove.moveSpeed;
		}
    }

	/// <summary>
	/// Reads HP, star count and wake distance for GameCore's difficulty index. For example, a
	/// wakeup value of 0.8 on a 1000-pixel-high screen gives distanceActive 800.
	/// </summary>
	private void InitBossData()
	{
        if (bossBasicInfo != null)
		{
			baseHP = bossBasicInfo.hp[GameCore.Instance.mapDifficulty];
            crtHP = baseHP;

			starDrop = bossBasicInfo.starDrop[GameCore.Instance.mapDifficulty];
			InitStarDropElem(starDrop);

            distanceActive = bossBasicInfo.distanceWakeup[GameCore.Instance.mapDifficulty] * Screen.height;

            //set up material
            mainMaterialName = new string[bossBasicInfo.mainMaterialName.Length];
            // The names go into a new array of this boss's own, which InitCustomMaterial indexes
            // by difficulty.
            System.Array.Copy(bossBasicInfo.mainMaterialName, mainMaterialName, bossBasicInfo.mainMaterialName.Length);

            deathMaterialName = bossBasicInfo.deathMaterialName;   

            InitCustomMaterial();
        }
        else
        {
            ShowError(BossDef.ERROR.MISSINGDATA);//Missing data
        }
	}
	
	//init ai path
	private void InitAIPath()
	{
        // Child world positions are copied into MovePath before the path object is destroyed, so
        // only these copies remain; UpdatePathMove shifts them forward each frame.
        if (AIPath != null)
        {
			isMovePath = true;
			
			int count = 0;
			int length = AIPath.childCount;
			MovePath = new Vector3[length];
			
			for (int i = 0; i < AIPath.childCount; i++)
			{
				MovePath[count++] = new Vector3(AIPath.GetChild(i).position.x,
                        AIPath.GetChild(i).position.y, AIPath.GetChild(i).position.z);
			}
            Destroy(AIPath.gameObject);
		}
		else
        {
			isMovePath = false;
            ShowError(BossDef.ERROR.UNUSINGAIPATH);//dont using move path
        }
	}
	
    /// <summary>
    /// Builds BossData from nameNodeBoss and GameCore's boss and weapon libraries and instantiates
    /// the weapons. Then, for each node, it tags the WeaponBossNode with active ID, node ID and
    /// index, and hands weapon data to the gun under the node.
    /// </summary>
    private void InitBossWeapon()
    {
        BossData bossdata = new BossData(nameNodeBoss, GameCore.Instance.bossLib, GameCore.Instance.bossWeaponLib);
        SetUpWeapon(bossdata);

        if (bossdata != null)
        {
            bossBasicInfo = bossdata.info;
            for (int i = 0; i < numWeapons; i++)
            {
                #region Dont have any weapon

				// Checks the boss's own child count, not the node's; when the boss has no children
				// every node is skipped with a log.
				if(transform.childCount == 0)
				{
					ShowError(BossDef.ERROR.MISSINGBOSSWEAPON);
					continue;
				}
				
                #endregion Dont have any weapon
				
				#region Init Boss Weapon Node

				WeaponBossNode bossweaponbossnode = nodeBoss[i].GetComponent<WeaponBossNode>();
				if(bossweaponbossnode != null)
                {
					// The active ID is looked up by the node's object name, the node ID by its
					// position in nodeBoss.
					bossweaponbossnode.SetActiveID(bossdata.GetActiveIDFromLocation(nodeBoss[i].name));
                    bossweaponbossnode.SetNodeBossID(bossdata.GetNodeBossID(i));
					bossweaponbossnode.SetNodeBossIndex(i);
                }
				
				#endregion Init Boss Weapon Node
				
				#region Init Boss Weapon Data

				// The first child of the node is the weapon instance that SetUpWeapon parented
				// there.
				BossWeapon bossweapon = nodeBoss[i].GetChild(0).GetComponent<BossWeapon>();
				WeaponBossBasicInfo _weaponbasicinfo = bossdata.GetWeaponNameByLocation(nodeBoss[i].name);
				if(bossweapon != null && _weaponbasicinfo != null)
				{
                    bossweapon.UsedDataConst(_weaponbasicinfo);
					bossweapon.SetBoss(this);
				}
                else
				{
					ShowError(BossDef.ERROR.MISSINGBOSSWEAPONDATA);
				}
				
				#endregion Init Boss Weapon Data

            }
        }
        else
        {
			ShowError(BossDef.ERROR.MISSINGDATA);//Missing data
        }
    }

	/// <summary>
	/// Loads the material named for GameLoop's difficulty and puts it on each ListElement that has
	/// a renderer. The literal name "null" keeps the existing material, and a failed load logs an
	/// error and changes nothing.
	/// </summary>
	public void InitCustomMaterial()
	{
		
		int customLevel = GameLoop.instance.getMapDifficulty();

        if (mainMaterialName[customLevel] != "null")
        {
			Material TryLoadMaterial = ResourceManager.LoadMaterial(mainMaterialName[customLevel]);

            if (TryLoadMaterial == null)//can't load material
            {
                Utils.LogError("Can't load material " + mainMaterialName[customLevel] + "; " + gameObject.name);
                return;
            }

            if (ListElement != null)
            {
                //Change Material
                for (int i = 0; i < ListElement.Length; i++)
                {
                    if (ListElement[i] != null && ListElement[i].renderer)
                    {
                        ListElement[i].renderer.material = TryLoadMaterial;
                    }
                }
            }
        }
	}
	
	/// <summary>
	/// Each ListElement entry needs a renderer here, since every material colour is read without a
	/// check.
	/// </summary>
	public void InitElemColor()
	{
		int elementCount = ListElement.Length;
		ListElementColor = new Color[elementCount];
        for (int i = 0; i < elementCount; i++)
        {
			ListElementColor[i] = ListElement[i].renderer.material.color;
        }		
	}
	
	/// <summary>
	/// Swaps each ListElement that has a renderer to the death material; if the material does not
	/// load, nothing changes.
	/// </summary>
	public virtual void ChangeBossDeathMaterial()
	{
		Material TryLoadMaterial = ResourceManager.LoadMaterial(deathMaterialName);
		
		if(TryLoadMaterial != null && ListElement != null)
		{
			//Change Material
			for (int i = 0; i < ListElement.Length; i++)
			{
				if (ListElement[i] != null && ListElement[i].renderer)
				{
					ListElement[i].renderer.material = TryLoadMaterial;
				}
			}
		}
	}

    //setup weapon for boss
    private void SetUpWeapon(BossData ifo)
    {
        // For each node, the weapon name is looked up by the node's object name and the prefab is
        // loaded and instantiated. The instance is parented under the node at its local origin,
        // and then _Awake and Init are called on its BossWeapon, in that order.
        for (int i = 0; i < numWeapons; i++)
        {
            string weaponname = ifo.GetWeaponNameByLocation(nodeBoss[i].name).weaponName;

            if (weaponname != null)
            {
				GameObject tempBossWeapon = ResourceManager.LoadBossWeapon(weaponname);
				
				if(tempBossWeapon != null)
				{
               		GameObject bossweapons = GameObject.Instantiate(tempBossWeapon, Vector3.zero, tempBossWeapon.transform.rotation) as GameObject;
                	bossweapons.name = Utils.CorrectGameObjName(bossweapons.name);

					bossweapons.transform.parent = nodeBoss[i];
					bossweapons.transform.localPosition = Vector3.zero;

                    BossWeapon bweapon = bossweapons.GetComponent<BossWeapon>();

                    if (bweapon)
                    {
						bweapon._Awake();
						bweapon.Init();
                    }
				}
				else
				{
					ShowError(BossDef.ERROR.MISSINGBOSSWEAPONDATA);
				}
                
            }
            else
            {
				ShowError(BossDef.ERROR.MISSINGBOSSWEAPONDATA);
            }
        }
    }

    //set up boss collider
    public void InitColliderInfo()
    {
        // Stores the untouched radius, plus the height for a capsule, so CorrectCollider halves
        // from these originals each time instead of shrinking again. A sphere collider is checked
        // before a capsule, and this must run before CorrectCollider, which reads colliderInfo.
        colliderInfo = new ColliderInfo();

        SphereCollider tempSphereCollider = gameObject.GetComponent<SphereCollider>();
        if (tempSphereCollider != null)
        {
            colliderInfo.Radius = tempSphereCollider.radius;
        }
        else
        {
            CapsuleCollider tempCapsuleCollider = gameObject.GetComponent<CapsuleCollider>();
            if (tempCapsuleCollider != null)
            {
                colliderInfo.Radius = tempCapsuleCollider.radius;
                colliderInfo.Height = tempCapsuleCollider.height;
            }
        }

        // Delays the first correction by 0.1 s.
        lasttimecorrectcollider = Time.time + 0.1f;
    }

    //update correct boss collider
    public virtual void CorrectCollider()
    {
        // Throttles the correction to at most once every 0.1 s of game time.
        if(Time.time < lasttimecorrectcollider)
        {
            return;
        }

        Vector3 temp_screen_pos;
        // Point returned by CamMoveBehavior.GetRayCastHitPoint for the boss position and distance
        // 20; GetDeathPoint uses the same query.
        temp_screen_pos = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(transform.position, 20.0f);

        SphereCollider tempSphereCollider = gameObject.GetComponent<SphereCollider>();
        if (tempSphereCollider != null)
        {
            // The world offset to that point is divided by lossyScale.y to put it in local units,
            // then passed through Utils.TransformRotation before becoming the centre; the radius
            // is half the stored original.
            Vector3 diffPosition = (temp_screen_pos - gameObject.transform.position) / transform.lossyScale.y;
            tempSphereCollider.center = Utils.TransformRotation(transform, diffPosition);
            tempSphereCollider.radius = colliderInfo.Radius / 2;
        }
        else
        {
            CapsuleCollider tempCapsuleCollider = gameObject.GetComponent<CapsuleCollider>();
            if (tempCapsuleCollider != null)
            {
                Vector3 diffPosition = (temp_screen_pos - gameObject.transform.position) / transform.lossyScale.y;
                tempCapsuleCollider.center = Utils.TransformRotation(transform, diffPosition);
                tempCapsuleCollider.radius = colliderInfo.Radius / 2;
                tempCapsuleCollider.height = colliderInfo.Height / 2;
            }
        }

        lasttimecorrectcollider = Time.time + 0.1f;
    }

	/// <summary>
	/// Splits star into listStarDrop. Each slot but the last gets 40% of star divided evenly with
	/// integer math, and the last slot gets the remainder. With star 50 and five slots, (50*4)/10 =
	/// 20 and 20/5 = 4, giving 4, 4, 4, 4 and 50 - 16 = 34; with star 0 every slot is 0.
	/// </summary>
	void InitStarDropElem(int star)
	{
		int count = 0;
		Utils.CLog("total star: "+star);
		for(int i = 0; i < listStarDrop.Length; i++)
		{
			if(i == listStarDrop.Length - 1)
			{
				listStarDrop[i] = star - count;
			}
			else
			{
				listStarDrop[i] = (((star*4)/10)/listStarDrop.Length);
				count += listStarDrop[i];
			}
		}
	}
	
    /// <summary>
    /// Draws a 60 by 4 green bar at the point HeathUpdate computed. It draws only when drawHPBar is
    /// set, death is not pending, the game is not paused and HeathUpdate has set requestDraw.
    /// </summary>
    public virtual void OnGUI()
    {
        if(drawHPBar == false)
        {
			return;
		}
		
		if(isWaitForDeath == true)
		{
			return;
		}
		
		if(IGMMng.Instance.IsPauseGame())
		{
			return;
		}

        if (requestDraw)
        {
            if (isDeath == false)
            {
                if (crtHP > 0)
                {
                    // Fill is an integer percentage: crtHP 375 of baseHP 1500 gives 25.
                    HPBar.DrawHpBar(crtScreenPos.x, crtScreenPos.y, 60, 4, (crtHP * 100 / baseHP), Color.green);
                }
                else
                {
                    //draw emty hp bar
                    HPBar.DrawHpBar(crtScreenPos.x, crtScreenPos.y, 60, 4, 0, Color.green);
                }
            }
        }
    }
	
	/// <summary>
	/// Only the per-state work is switched on bossState; movement and flashing run in every state,
	/// and collider correction runs whenever the HP bar is on. FIGHTMAIN only tracks the HP bar
	/// position, and WARNING does nothing.
	/// </summary>
	public void Update()
	{
        switch (bossState)
        {
            case BossDef.STATE.AWAKE: UpdateAwake(); break;
            case BossDef.STATE.FIGHT: UpdateFight(bossStepFight); break;
            case BossDef.STATE.FIGHTMAIN: HeathUpdate(); break;
            case BossDef.STATE.DEATH: UpdateDeath(); break;
            case BossDef.STATE.WARNING:
            default:
                break;
        }

        UpdateMove();

        FlashMySelf();

		if(drawHPBar)
        {
			CorrectCollider();
		}
	}
	
    /// <summary>
    /// Unity screen y is measured from the bottom edge, and all three checks compare it to
    /// distanceActive. CheckActive runs first, so in the frame it switches to FIGHT the warning
    /// checks still run, and Update stops calling this method while the state is FIGHT.
    /// </summary>
    public void UpdateAwake()
    {
        bossscreenpos = Camera.main.WorldToScreenPoint(transform.position);

        CheckActive();

        CheckBossWarning();

        DisableBossWarning();
    }

    /// <summary>
    /// Does nothing for any step in this class; it is virtual.
    /// </summary>
    public virtual void UpdateFight(BossDef.STEPFIGHT stepFight)
    {
        switch (stepFight)
        {
            case BossDef.STEPFIGHT.FIGHT_1:
                 
                break;
            case BossDef.STEPFIGHT.FIGHT_2:
                 
                break;
            case BossDef.STEPFIGHT.FIGHT_3:
                 
                break;
        }
    }
	
	/// <summary>
	/// Until isDeath is set, DeathListenner waits for the death timer; after that,
	/// UpdateDeathBehavior moves the wreck each frame.
	/// </summary>
	public virtual void UpdateDeath()
	{
		if(isDeath == false)
		{
			DeathListenner();
		}
		else
		{
			UpdateDeathBehavior();
		}
	}
	
    //Enable boss warning
    public virtual void CheckBossWarning()
    {
        // Fires once, at 1.5 times the wake distance: with distanceActive 800 it fires when screen
        // y drops below 1200. It plays the warning sound five times, one second apart starting
        // now, starts the player's cut-screen action and stops the player shooting. Without an
        // IGMMng instance it does not fire and isWarning stays false, so it is retried each awake
        // frame.
        if (bossscreenpos.y < (distanceActive * 1.5f))
        {
            if (IGMMng.Instance != null && isWarning == false)
            {                
                IGMMng.Instance.ShowBossWarning(true);
                isWarning = true;

                for (int i = 0; i < 5; i++)
                {
                    SoundManager.instance.PlayWithDelay(E_MUSIC2D.BOSS_WARNING, i * 1f);
                }

                GameInstance.playerscript.StartCutScreenAction();
                GameInstance.playerscript.ActiveShoot(false);
            }
        }
    }

    //disable boss warning
    public virtual void DisableBossWarning()
    {
        // Hides the warning once, when screen y goes below distanceActive itself.
        if (bossscreenpos.y < distanceActive && isDisWarning == false)
        {
			isDisWarning = true;
			IGMMng.Instance.ShowBossWarning(false);
        }
    }

    //active this boss
	public virtual void CheckActive()
	{
		// Once screen y is at or below distanceActive, the boss starts moving and switches to
		// FIGHT; this happens a single time.
		if (bossscreenpos.y <= distanceActive && isBossActived == false)
        {
			isBossActived = true;
            isActiveMove = true;
            SetBossState(BossDef.STATE.FIGHT);
		}
	}

	//disable all weapons
	public void StopShootGunFirst(int listGun)
	{
		// The upper bound is inclusive because listGun is the largest active ID, so IDs 0 through
		// listGun are all passed to ActiveGun with everything off.
		for(int i = 0; i <= listGun; i++)
		{
			ActiveGun(i, false, false);
		}
	}
	
	public void ActiveNodeGun(int weaponID, bool active, bool collider = true, bool decrease_hp_boss = false)
	{
		// activeCollider is true only when both collider and active are true.
		bool activeCollider = collider ? active : collider;
		for(int i = 0; i < numWeapons; i++)
		{
			WeaponBossNode bossweaponbossnode = nodeBoss[i].GetComponent<WeaponBossNode>();
			if(bossweaponbossnode != null)
			{
				// Acts on every node whose node ID matches, and only while the listNodeActive
				// entry for that ID is 0; the Fight and DeActive callers set or clear that entry
				// around this call.
				if(bossweaponbossnode.GetNodeBossID() == weaponID && listNodeActive[weaponID] == 0)
				{
					BossWeapon bossweapon = nodeBoss[i].GetChild(0).transform.GetComponent<BossWeapon>();
					if(bossweapon != null)
					{
						bossweapon.StopShoot();
						
						bossweapon.setCanShoot(active);
						bossweapon.drawHPBar = active;

                        if(decrease_hp_boss) //this weapon dont drawHP when this boss is decerase hp boss
                        {
                            bossweapon.drawHPBar = false;
                        }
						
						bossweapon.ActiveCollider(activeCollider);

                        bossweapon.SetDecreaseBossHP(decrease_hp_boss);
						
						//no hit and no shoot dont have in power up list
						if(activeCollider)
						{
							// When activeCollider is false the power-up list is left unchanged.
							AddToPowerUpList(bossweapon.gameObject, active);
						}
					}
				}
			}
		}
	}

    /// <summary>
    /// Targets the single node at index if it has a child, marks its gun active and records the new
    /// state in listNodeActive under that index; unlike ActiveNodeGun, it ignores the entry's
    /// current value. With powerUp set, the gun is added to the power-up list when collider is true
    /// and removed when it is false.
    /// </summary>
    public void ActiveNodeGunByIndex(int index, bool active, bool collider = true, bool decrease_hp_boss = false, bool powerUp = true)
    {
        bool activeCollider = collider ? active : collider;
        if (nodeBoss[index].childCount > 0)
        {
            BossWeapon bossweapon = nodeBoss[index].GetChild(0).transform.GetComponent<BossWeapon>();

            if (bossweapon != null)
            {
                bossweapon.isGunActive = true;
                bossweapon.StopShoot();

                bossweapon.setCanShoot(active);
                bossweapon.drawHPBar = active;
                listNodeActive[index] = active ? 1 : 0;//1: active; 0: deactive

                if (decrease_hp_boss) //this weapon dont drawHP when this boss is decerase hp boss
                {
                    bossweapon.drawHPBar = false;
                }

                bossweapon.ActiveCollider(activeCollider);
                bossweapon.SetDecreaseBossHP(decrease_hp_boss);

                //no hit and no shoot dont have in power up list
                if (powerUp)
                {
                    AddToPowerUpList(bossweapon.gameObject, collider);
                }
            }
        }
    }

    //active gun from weapon active id
	public void ActiveGun(int activeID, bool active, bool collider = true)
	{
        // Uses the same gating as ActiveNodeGun but matches on active ID and listGunActive; the
        // power-up list entry follows collider alone, not active.
        bool activeCollider = collider ? active : collider;
		for(int i = 0; i < numWeapons; i++)
		{
			WeaponBossNode bossweaponbossnode = nodeBoss[i].GetComponent<WeaponBossNode>();
			if(bossweaponbossnode != null)
			{
				if(bossweaponbossnode.GetActiveID() == activeID && listGunActive[activeID] == 0)
				{
					BossWeapon bossweapon = nodeBoss[i].GetChild(0).transform.GetComponent<BossWeapon>();
					if(bossweapon != null)
					{
						bossweapon.StopShoot();
						
						bossweapon.setCanShoot(active);
						bossweapon.drawHPBar = active;
						
						bossweapon.ActiveCollider(activeCollider);
						
						AddToPowerUpList(bossweapon.gameObject, collider);
					}
				}
			}
		}
	}
	
    /// <summary>
    /// This function is used to fight and hit
    /// </summary>
    /// <param name="id"></param>
    /// <param name="isByNodeID"></param>
	public void FightAndHit(int id, bool isByNodeID = false)
	{
		// ActiveGun or ActiveNodeGun runs before the entry is set to 1 because both act only on
		// entries that are 0; a second call for the same id finds 1 and changes nothing.
		if(isByNodeID == false)
		{
        	ActiveGun(id, true, true);
        	listGunActive[id]= 1;
		}
		else
		{
			ActiveNodeGun(id, true, true);
        	listNodeActive[id]= 1;
		}
	}

    /// <summary>
    /// This function is used to fight and Not hit
    /// </summary>
    /// <param name="id"></param>
    /// <param name="isByNodeID"></param>
	public void FightWithOutHit(int id, bool isByNodeID = false)
	{
		// Uses the same order as FightAndHit but with collider off, so the gun shoots but cannot
		// be hit; in the active-ID case it is also removed from the power-up list.
		if(isByNodeID == false)
		{
        	ActiveGun(id, true, false);
        	listGunActive[id] = 1;
		}
		else
		{
			ActiveNodeGun(id, true, false);
        	listNodeActive[id] = 1;
		}
	}
	
	public void DeActive(int id, bool isByNodeID = false)
	{
		if(isByNodeID == false)
		{
			// The entry is cleared before the call so ActiveGun's guard lets the gun through; it
			// then stops shooting with its collider and HP bar off.
			listGunActive[id] = 0;
	    	ActiveGun(id, false, false);//don;t hit

	        listGunActive[id] = 0;
		}
		else
		{
			listNodeActive[id] = 0;
	    	ActiveNodeGun(id, false, false);//don;t hit

	        listNodeActive[id] = 0;
		}
	}

    public void AddToPowerUpList(GameObject obj, bool active)
    {
        
        if (active)
        {
            ActivedEnemy.AddToList(obj);
        }
        else
        {
            ActivedEnemy.RemoveToList(obj);
        }
    }

    public virtual void UpdateMove()
    {
        if (isActiveMove)
        {
            Vector3 temppos = transform.position;
            // temppos is read before UpdatePathMove runs and written back at the end, so the boss
            // ends this frame at temppos.
            temppos.z += Time.deltaTime * moveSpeed;

            //update move path
            if (isMovePath)
                UpdatePathMove();

            bossPosition = GetBossPos(temppos.x);

            //update move behaviour by time by dir
            if (rotateduration == 0)
            {
                // Only while the tilt is exactly 0, which after Init is the first moving frame, a
                // coin toss picks the first sway direction.
                if (GameCore.Instance.RandomRange(0, 100) < 50)
                {
                    transform.Rotate(0, 0, Time.deltaTime * 5);
                    rotateduration += Time.deltaTime * 5;
                    moveDir = 2;
                }
                else
                {
                    transform.Rotate(0, 0, -Time.deltaTime * 5);
                    rotateduration -= Time.deltaTime * 5;
                    moveDir = 1;
                }
            }

            // Direction 1 tilts toward -10 degrees and switches to 2 once x reaches -5; direction
            // 2 mirrors this toward +10 and x = 5. The tilt steps 5 degrees per second, so it can
            // pass 10 by one frame's step.
            if (moveDir == 1)
            {
                if (temppos.x <= -5)
                {
                    moveDir = 2;
                }

                if (rotateduration > -10)
                {
                    transform.Rotate(0, 0, -Time.deltaTime * 5);
                    rotateduration -= (Time.deltaTime * 5);
                }
            }

            //go to right
            if (moveDir == 2)
            {
                if (temppos.x >= 5)
                {
                    moveDir = 1;
                }

                if (rotateduration < 10)
                {
                    transform.Rotate(0, 0, Time.deltaTime * 5);
                    rotateduration += (Time.deltaTime * 5);
                }
            }

            // Sideways speed scales with tilt: with moveSpeed 3 and tilt 10, that is 3 * 3 * 10 /
            // 16 = 5.625 units per second toward +x, and a negative tilt moves toward -x.
            temppos.x += Time.deltaTime * (moveSpeed * 3) * (rotateduration / 16);
            transform.position = temppos;
        }

        //update move slow
        if (isMoveSlow && waitMoveSlow < Time.time)
        {
            // Once waitMoveSlow has passed, speed is set to a fixed 3.
            moveSpeed = 3;
            isMoveSlow = false;
        }
    }

    /// <summary>
    /// Bands by x: below -2 is LEFT, above 2 is RIGHT, and -2 to 2 inclusive is MID.
    /// </summary>
    public BossDef.BOSSPOSITION GetBossPos(float pos)
    {
        if (pos < -2) { return BossDef.BOSSPOSITION.LEFT; }
        else if (pos > 2) { return BossDef.BOSSPOSITION.RIGHT; }
        else return BossDef.BOSSPOSITION.MID;
    }
	
	/// <summary>
	/// Moves the boss and every MovePath point forward in z by the same step, so the points keep
	/// their offset from the boss.
	/// </summary>
	public void UpdatePathMove()
	{
		Vector3 temppos = transform.position;
        temppos.z += Time.deltaTime * moveSpeed;
        transform.position = temppos;

        for (int i = 0; i < MovePath.Length; i++)
        {
            MovePath[i].z += Time.deltaTime * moveSpeed;
        }
	}

    //decrease boss hp, active some thing, explosion
    public void DecreaseHP(int damage)
    {
        // Hits count only while HP is above 0 and isDecreaseHP is set, so the death branch runs
        // once: the killing hit takes HP to 0 or below and later hits are ignored.
        if (crtHP > 0 && isDecreaseHP == true)
        {
            crtHP -= damage;

            isFlash = true;
            if(isNewBoss_V3)
                IGMMng.Instance.UpdateBossHP(crtHP);
            

            if (crtHP <= 0 && isPointDeath == true)
            {
                // On death, the HP bar and player shooting stop and sway halts. Deadlines are set
                // 6.5 s ahead for stars and DeathBehaviorTime ahead for stopping, the camera
                // shakes, boss bullets clear, explosions start, the sphere collider radius goes to
                // zero and the state becomes DEATH.
                isWaitForDeath = true;
                CPlayer playerscrpit = GameInstance.mainPlayer.GetComponent<CPlayer>();
                if (playerscrpit && isShakeStop)
                {
                    playerscrpit.DoNotPauseScreen(true);
                    playerscrpit.ActiveShoot(false);
                }
                isActiveMove = false;//stop move

                waitDeathTime = Time.time + 6.5f;//death time -> out star

                if (GameInstance.cameraMoveProjectile && isShakeStop)
                {
                    CamAttMove activeCamMove = GameInstance.cameraMoveProjectile.GetComponent<CamAttMove>();
                    activeCamMove.ShakeAndStop(DeathBehaviorTime);
                }

                waitStopMove = Time.time + DeathBehaviorTime;

                DestroyAllMissle();
                StartCoroutine("explosionMySelf");

                SphereCollider tempCollider = gameObject.GetComponent<SphereCollider>();
                if (tempCollider)
                {
                    tempCollider.radius = 0;
                }

                setPointDeath(true);
            }
        }
    }

	//using for state still damage
	public void DecreaseHP(MakeDamageInfo ifo)
	{
		
		// Follows the same flow as the int overload, but the damage is first shown through IGMMng
		// and multiplied by damagetype: damage 40 with type 2 removes 80 HP.
		if (crtHP > 0 && isDecreaseHP == true)
        {
			//show debug Damage text
			if(IGMMng.Instance != null)
			{
				IGMMng.Instance.ShowDamage(this.gameObject.transform, ifo.damage, ifo.damagetype);
			}
			
            crtHP -= ifo.damage * ifo.damagetype;

            isFlash = true;
            if(isNewBoss_V3)
                IGMMng.Instance.UpdateBossHP(crtHP);
			
            if (crtHP <= 0 && isPointDeath == true)
            {
                isWaitForDeath = true;
                CPlayer playerscrpit = GameInstance.mainPlayer.GetComponent<CPlayer>();
                if (playerscrpit && isShakeStop)
                {
                    playerscrpit.DoNotPauseScreen(true);
                    playerscrpit.ActiveShoot(false);
                }
                isActiveMove = false;//stop move

                waitDeathTime = Time.time + 6.5f;//death time -> out star

                if (GameInstance.cameraMoveProjectile && isShakeStop)
                {
                    CamAttMove activeCamMove = GameInstance.cameraMoveProjectile.GetComponent<CamAttMove>();
                    activeCamMove.ShakeAndStop(DeathBehaviorTime);
                }
                
                waitStopMove = Time.time + DeathBehaviorTime;

                DestroyAllMissle();
                StartCoroutine("explosionMySelf");

                SphereCollider tempCollider = gameObject.GetComponent<SphereCollider>();
                if (tempCollider)
                {
                    tempCollider.radius = 0;
                }

                setPointDeath(true);
            }
        }
    }

    /// <summary>
    /// boss HP Update
    /// </summary>
    public virtual void HeathUpdate()
    {
		// requestDraw is granted once the main camera is the object named CamMove, and it stays
		// set after that.
		if(drawHPBar == false)
        {
			return;
		}

        if (!requestDraw)
        {
            if (Camera.main.name == "CamMove") requestDraw = true;
        }

        if (requestDraw)
        {
            //get 3D & 2D position
            crtScreenPos = Camera.main.WorldToScreenPoint(new Vector3(transform.position.x, transform.position.y, transform.position.z));
            // WorldToScreenPoint measures y from the bottom while OnGUI measures from the top, so
            // y is flipped for the bar.
            crtScreenPos.y = Screen.height - crtScreenPos.y;
        }
    }

    /// <summary>
    /// flash boss when got hited
    /// </summary>
    public void FlashMySelf()
    {
        // A hit sets isFlash, and the next call paints every element red and sets isFlashBack.
        // frameCountFlash then counts 1, 2 and 3 over the next calls, and the call after that
        // restores the saved colours, so red lasts four frames including the one it was painted
        // in. Hits in that time wait in isFlash and are repainted in the same call that restores.
        if (isFlashBack == true)
        {
			if(frameCountFlash > 2)
			{
	            for (int i = 0; i < ListElement.Length; i++)
	            {
	                SetMaterialColor(ListElement[i], ListElementColor[i]);
	            }
				isFlashBack = false;
				frameCountFlash = 0;
			}
			else
			{
				frameCountFlash++;
			}
        }
        if (isFlash == true && isFlashBack == false)
        {
            for (int i = 0; i < ListElement.Length; i++)
            {
                SetMaterialColor(ListElement[i], Color.red);
            }
            isFlash = false;
            isFlashBack = true;
        }
    }
	
	/// <summary>
	/// Call when boss hp is zero and boss is facing player
	/// </summary>
    public virtual void DeathListenner()
    {
        // Does nothing until DecreaseHP has set isWaitForDeath.
        if (isWaitForDeath == true)
        {
			if (isActiveMove == true && waitStopMove < Time.time)
	        {
	            isActiveMove = false;
	        }

            // At waitDeathTime the explosion coroutine is stopped. It started 6.5 s earlier with
            // 0.4 s steps, so it has passed its big explosion at about 5.6 s and is in its final
            // 1.5 s wait.
            if (waitDeathTime < Time.time)
            {
                StopCoroutine("explosionMySelf");

                // With stars, the last listStarDrop share drops at the death point, the end screen
                // opens on a 5 s timer and the player moves to its win position. With no stars,
                // the win result shows at once. isDeath is set either way, which hands the
                // following frames to UpdateDeathBehavior.
                if (starDrop > 0)
                {
                    Utils.CLog("create stars");
                    
                    if(listStarDrop.Length > 0)
                    {
                        //final star
                        StarPatternHelper.CreateStarByPattern(GetDeathPoint(), listStarDrop[listStarDrop.Length-1]);
                    }
                    else
                    {
                        StarPatternHelper.CreateStarByPattern(GetDeathPoint(), starDrop);
                    }
                    
                    //interface recieve star
                    if (IGMMng.Instance != null)
                    {
                        IGMMng.Instance.ShowEndGameWithTimer(true, 5.0f);

                        //move player to final point
                        GameInstance.playerscript.ActiveMoveWinGame();
                    }
                    else
                    {
                        Utils.LogError("IGMMng does not exit!");
                    }
                }//not have star
                else
                {
                    if (IGMMng.Instance != null)
                    {
                        IGMMng.Instance.setEndGameResult(true);
                        IGMMng.Instance.ShowEndGame(true);
                    }
                    else
                    {
                        Utils.LogError("IGMMng does not exit!");
                    }
                }
                isDeath = true;
            }
        }
    }
	
	/// <summary>
	/// When reached from UpdateDeath, isDeath is already set, so the boss pitches 5 degrees per
	/// second and moves along its local -z at moveSpeed; the slower branch applies only when this
	/// is called with isDeath false.
	/// </summary>
	public virtual void UpdateDeathBehavior()
	{
		if(isDeath == true)
		{
			transform.Rotate(-Time.deltaTime * 5, 0, 0);
			transform.Translate(-Vector3.forward * Time.deltaTime * moveSpeed);
		}
		else
		{
        	transform.Rotate(-Time.deltaTime * 2, 0, 0);
        	transform.Translate(-Vector3.forward * Time.deltaTime * (moveSpeed/2.5f));
		}
	}

    /// <summary>
    /// Marks the gun at weaponID as dead in listGunDeath; weaponID must be below numWeapons.
    /// </summary>
    public virtual void NotifyWeaponExplode(int weaponID)
    {
		listGunDeath[weaponID] = 0;
    }

    public void NotifyWeaponExplode()
    {
        Utils.CLog("--------------: NotifyWeaponExplode");
    }

    public virtual void NotifyWeaponDeath(int nodeIndex)
    {
        // add further logic to specialize this function
    }

    public virtual void ChildBossDeath(){}

    /// <summary>
    /// DeathListenner drops the final star share at this point.
    /// </summary>
    public Vector3 GetDeathPoint()
    {
        return Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(transform.position, 20.0f);//(MaxCamY) -> mainplayer pos
    }
	
	/// <summary>
	/// Entries start at 0, meaning no gun is engaged.
	/// </summary>
	private void InitListGunActive(int value)
	{
		listGunActive = new int[value];
		for(int i = 0; i < value; i++)
		{
			listGunActive[i] = 0;
		}
	}
	
	private void InitListNodeActive(int value)
	{
		listNodeActive = new int[value];
		for(int i = 0; i < value; i++)
		{
			listNodeActive[i] = 0;
		}
	}
	
	private void InitListGunDeath(int value)
	{
		listGunDeath = new int[value];
		for(int i = 0; i < value; i++)
		{
			listGunDeath[i] = 1;
		}
	}

    /// <summary>
    /// Runs sixteen steps 0.4 s apart. Steps 0 to 13 each set off effect 1 or 6, at even odds, at a
    /// random ExplosionPoint; step 14 sets off a big one at BigExplosionPoint; and step 15 waits an
    /// extra 1.5 s. An uninterrupted run takes 16 * 0.4 + 1.5 = 7.9 s.
    /// </summary>
    public virtual IEnumerator explosionMySelf()
    {
        Vector3 pos = transform.position;

        int i = 0;
		int posindex;
        while (i < 16)
        {
			if(i == 15)
			{
				yield return new WaitForSeconds(1.5f);
			}
			else if(i == 14)
			{
            	pos = BigExplosionPoint.transform.position;
				// Bosses whose object name is in this list use effect 20 for the big explosion;
				// all others use 9.
				if(gameObject.name.CompareTo("Boss_005") == 0
					|| gameObject.name.CompareTo("Boss_002") == 0
					|| gameObject.name.CompareTo("Boss_006") == 0
					|| gameObject.name.CompareTo("Boss_006_Aircraft") == 0
					|| gameObject.name.CompareTo("Boss08") == 0
					|| gameObject.name.CompareTo("Boss_09") == 0)
                {
					Explosion.Play(20, pos, BigExplosionPoint.transform, true, 0);
				}
				else
				{
					Explosion.Play(9, pos, BigExplosionPoint.transform, true, 0);
				}
				
			}
			else
			{
				int explosionID = GameCore.Instance.RandomRange(0, 100) < 50 ? 1 : 6;
				posindex = GameCore.Instance.RandomRange(0, ExplosionPoint.Length);
				pos = ExplosionPoint[posindex].transform.position;
				Explosion.Play(explosionID, pos, ExplosionPoint[posindex].transform, true, 0);

				//fall star   
                if (listStarDrop.Length > 1)
				{
					if(i < (listStarDrop.Length - 1))
					{
						Vector3 temppos = Camera.main.gameObject.GetComponent<CamMoveBehavior>()
                            .GetRayCastHitPoint(pos, 20.3f);//(MaxCamY) -> mainplayer pos
	                    StarPatternHelper.CreateStarByPattern(temppos, listStarDrop[i]);
					}
				}
			}
			
            yield return new WaitForSeconds(0.4f);

            i = i + 1;
        }
    }
	
	/// <summary>
	/// For each node with a WeaponBossNode and a child, a BossWeapon that is not yet active gets
	/// its HP bar turned off and receives SetGunActive by SendMessage, which is ignored if no
	/// component handles it. Nodes without a WeaponBossNode or a child only log.
	/// </summary>
	void ActiveAllGun()
	{
		for(int i = 0; i < numWeapons; i++)
		{
			WeaponBossNode bossweaponbossnode = nodeBoss[i].GetComponent<WeaponBossNode>();
			if(bossweaponbossnode != null && nodeBoss[i].childCount > 0 && nodeBoss[i].GetChild(0) != null)
			{
				BossWeapon bossweapon = nodeBoss[i].GetChild(0).GetComponent<BossWeapon>();
				if(bossweapon != null)
				{
					if (bossweapon.isGunActive == false)//boss weapon child active
					{
						bossweapon.drawHPBar = false;
						bossweapon.gameObject.SendMessage("SetGunActive", SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			else
            {
                ShowError(BossDef.ERROR.MISSINGBOSSWEAPON);//Dont have any weapon in the node!
            }
		}
	}

    /// <summary>
    /// A node counts as dead when it has no child or its first child carries no BossWeapon.
    /// </summary>
    public bool IsWeaponDeath(int index)
    {
        if (nodeBoss[index].childCount <= 0)
        {
            return true;
        }
        else
        {
            if (nodeBoss[index].GetChild(0).gameObject.GetComponent<BossWeapon>() == null)
            {
                return true;
            }
        }
        return false;
    }
	
	/// <summary>
	/// Starts from 0, so the result is never negative; node IDs 0, 2 and 1 give 2.
	/// </summary>
	int maxValueActiveID()
	{
		int max = 0;
		for(int i = 0; i < numWeapons; i++)
		{
			WeaponBossNode bossweaponbossnode = nodeBoss[i].GetComponent<WeaponBossNode>();
			if(bossweaponbossnode != null)
			{
				if(bossweaponbossnode.GetActiveID() > max)
				{
					max = bossweaponbossnode.GetActiveID();
				}
			}
			else
			{
				ShowError(BossDef.ERROR.MISSINGBOSSWEAPON);//Dont have any weapon in the node!
			}
		}
		return max;
	}
	
	/// <summary>
	/// Sets every pooled enemy bullet of the BOSS type inactive.
	/// </summary>
	public void DestroyAllMissle()
	{
		GameCore.Instance.poolEnemyBullets.InactiveAllObj(GameCore.E_ENEMYTYPE.BOSS);
	}
	
	/// <summary>
	/// Reads the grandparent's material colour when its shader is named VertexLit, otherwise
	/// returns white.
	/// </summary>
	Color GetMaterialColor()
	{
		if (transform.parent.parent.renderer.material.shader.name == "VertexLit")
        {
            return transform.parent.parent.renderer.material.color;
        }
        return Color.white;
	}
	
	void SetMaterialColor(GameObject obj, Color c)
	{
		obj.renderer.material.color = c;
	}

    /// <summary>
    /// Only logs one line per code; it does not change bossError or stop initialisation.
    /// </summary>
    public void ShowError(BossDef.ERROR value)
    {
        switch (value)
        {
            case BossDef.ERROR.SUCCESSFULL:
				Utils.CLog("BOSS INFO: NO ERROR");
                break;
            case BossDef.ERROR.MISSINGDATA:
                Utils.CLog("BOSS INFO: MISSINGDATA");
                break;
            case BossDef.ERROR.UNUSINGAIPATH:
                Utils.CLog("BOSS INFO: DON'T USING AI DATA PATH");
                break;
			case BossDef.ERROR.MISSINGBOSSWEAPON: 
				Utils.CLog("BOSS INFO: DOES NOT ANY WEAPON IN THIS NODE");
				break;
			case BossDef.ERROR.MISSINGBOSSWEAPONDATA:
				Utils.CLog("BOSS INFO: DOES NOT ANY WEAPON DATA IN THIS NODE");
				break;
            default:
                break;
        }
    }

    /// <summary>
    /// Both DecreaseHP overloads call this with true; it also switches the state to DEATH, so
    /// Update calls UpdateDeath from then on.
    /// </summary>
    public void setPointDeath(bool _isPointDeath)
    {
        if (IGMMng.Instance != null)
        {
            Utils.Log("update score: boss death");
        }

        isPointDeath = _isPointDeath;
        SetBossState(BossDef.STATE.DEATH);
    }
	
	/// <summary>
	/// InitBossWeapon replaces bossBasicInfo with the BossData info during Init, so a value set
	/// before Init does not survive it.
	/// </summary>
	public void SetBossBasicInfo (BossBasicInfo value)
	{
		bossBasicInfo = value;
	}
	
	public void SetBossState(BossDef.STATE value)
	{
		bossState = value;
	}
	
	public BossDef.STATE GetBossState()
	{
		return bossState;
	}
	
	public void SetBossStepFight(BossDef.STEPFIGHT value)
	{
		bossStepFight = value;
	}
	
	public BossDef.STEPFIGHT GetBossStepFight()
	{
		return bossStepFight;
	}
	
	public void SetFlash(bool value)
	{
		isFlash = value;
	}
	
	public string GetDeathMaterialName()
	{
		return deathMaterialName;
	}
	
	public bool GetIsInit()
	{
		return isInit;
	}
	
	public int GetStarDrop()
	{
		return starDrop;
	}
	
	/// <summary>
	/// UpdateMove, UpdatePathMove and the death drift all read this value; the move-slow reset sets
	/// it back to 3.
	/// </summary>
	public void SetMoveSpeed(float value)
	{
		moveSpeed = value;
	}
	
	public void SetActiveMove(bool isactive)
	{
		isActiveMove = isactive;
	}
	
	/// <summary>
	/// value is an absolute Time.time deadline that DeathListenner compares against.
	/// </summary>
	public void SetWaitDeathTime(float value)
	{
		waitDeathTime = value;
	}
	
	public float GetWaitDeathTime()
	{
		return waitDeathTime;
	}
	
	/// <summary>
	/// Gates OnGUI, HeathUpdate and the collider correction in Update; CorrectCollider needs
	/// InitColliderInfo to have run before this is turned on.
	/// </summary>
	public void SetDrawHP(bool istrue)
	{
		drawHPBar = istrue;
	}
}
