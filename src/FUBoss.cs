/*
 * Abstract base behaviour for a boss that scrolls with the camera, wakes up by screen height,
 * fights through its child weapon nodes in priority tiers, and then exposes its own body until it
 * dies. Init resets the state, and UsedMyDataConst loads per-difficulty HP, stars, wake distance
 * and materials. Update then runs activation, weaving movement, flash and HP-bar upkeep, and the
 * death countdown every frame. Nodes are armed in ascending WeaponBossNode active ID, with the
 * next tier opened when weapon-explode notifications empty the current one. After the last weapon
 * falls, a SphereCollider and HP bar appear, and a lethal DecreaseHP starts explosions that end in
 * a star drop or the end-game screen. Subclasses hook OnBossActived, NotifyNewWeaponActive and
 * UpdateCameraMove.
 */
using UnityEngine;
using System.Collections;
using CConst;
using System.Collections.Generic;
using System.Xml.Serialization;
using System;
public abstract class FUBoss : MonoBehaviour
{
	/// <summary>
	/// World z the boss must reach before node weapons are armed; set at activation as current z
	/// plus DistanceMoveBeforeActive.
	/// </summary>
	protected float PointActiveGun;
	[HideInInspector]
	public bool LookAtPlayer = true;
	[HideInInspector]
	public bool ReadyForSign = false;
	[HideInInspector]
	public bool isDeath = false;
	/// <summary>
	/// Speed restored by UpdateMove once a slow-move period expires.
	/// </summary>
	protected const float constMoveSpeed = 3.0f;
	/// <summary>
	/// Signed roll in degrees accumulated by UpdateMove and kept near ±10; it also scales sideways
	/// drift. Zero means weaving has not started, so a random side is chosen.
	/// </summary>
	protected float rotateduration;
	/// <summary>
	/// Set once the boss warning has been shown; CheckActive and CheckActiveBossNode both skip
	/// their warning call while it is true.
	/// </summary>
	protected bool showwarning;
	
	/// <summary>
	/// Init sets this true, and DecreaseHP starts the death sequence only while it is true.
	/// </summary>
	private bool isPointDeath;
	/// <summary>
	/// Seconds between CorrectCollider runs.
	/// </summary>
	private const float DELTA_TIME_CORRECT_COLLIDER = 0.1f;
	/// <summary>
	/// Radius and height of the body collider as first added; CorrectCollider derives halved sizes
	/// from these each time, so the halving never compounds.
	/// </summary>
	private ColliderInfo colliderInfo;
	/// <summary>
	/// Phases stored as an int in bossState; the plain NotifyWeaponExplode advances one step per
	/// destroyed weapon.
	/// </summary>
	public enum STATE {
		START,
		STEP1,
		STEP2,
		STEP3,
		STEP4,
		STEP5,
		STEP6,
		STEP7,
		STEP8,
		STEP9,
		END
	}
	
	/// <summary>
	/// Time.time before which CorrectCollider returns immediately.
	/// </summary>
	private float lasttimecorrectcollider;
	
	public Transform[] nodeBoss;
	public GameObject[] ListElement;
	public GameObject[] ExplosionPoint;
	public GameObject BigExplosionPoint;
	
	protected int bossState;
	[HideInInspector]
	public int baseHP=0;
	[HideInInspector]
	public int crtHP=0;
	/// <summary>
	/// Stars spawned at death; when it is zero the end-game screen is shown directly instead.
	/// </summary>
	private int starDrop=0;
	/// <summary>
	/// Screen-space y threshold in pixels: the wake-up fraction times Screen.height, e.g. 0.5 × 800
	/// = 400, so the warning appears below 600 and activation at 400.
	/// </summary>
	protected float distanceActive;
	[HideInInspector]
	public bool isWaitForDeath=false;
	protected float waitDeathTime;
	
	[HideInInspector]
	public bool isActiveMove;
	[HideInInspector]
	public float moveSpeed;
	/// <summary>
	/// When set, UpdateMove restores constMoveSpeed once Time.time passes waitMoveSlow.
	/// </summary>
	protected bool isMoveSlow;
	protected float waitMoveSlow;
	
	/// <summary>
	/// Time after a lethal hit at which DeathListenner stops forward movement.
	/// </summary>
	protected float waitStopMove;
	//===============
	//Move property
	protected int moveDir;
	
	//===============
	private Vector3 originalPos;
	//================
	protected bool isBossActived=false;
	/// <summary>
	/// Chosen by CheckWeaponPriorityActive as the smallest node ID other than -1, and raised by
	/// exactly one each time the current tier is cleared.
	/// </summary>
	protected int weaponActiveID = 0; //co nghia, neu boss co node3 va node 4 thi node3 se th\u1EE9 0 v\u00E0 node4 th\u1EE9 1. Boss khi xu\u1EA5t hi\u1EC7n ch\u1EC9 quan t\u00E2m tr\u00EAn m\u00E0n h\u00ECnh lu\u00F4n node c\u00F3 \u0111\u1ED9 \u01B0u ti\u00EAn cao nh\u1EA5t. Ch\u1EC9 khi node ch\u1EBFt \u0111i, n\u00F3 xu\u1EA5t hi\u1EC7n itemdrop, th\u00EC game m\u1EDBi chuy\u1EC3n xu\u1ED1ng \u01B0u ti\u00EAn cao nh\u1EA5t v\u1EDBi node c\u00F2n l\u1EA1i trong boss.
	/// <summary>
	/// Reset by Init and otherwise only read or written through its accessors here.
	/// </summary>
	private int weaponDeActiveID = 0;
	/// <summary>
	/// Number of still-armed nodes whose ID equals weaponActiveID; each weapon explosion decrements
	/// it.
	/// </summary>
	protected int weaponSamePriorityActiveCounter = 0;  // Co nghia, neu boss co 2 node dang thuc thi. 1 node da active len. Node con lai thuoc cung 1 bac active. De transform boss sang active attack, ta cho yeu cau no phai cho node de cho co bac cao nhat. 
	/// <summary>
	/// Scratch references reused by every node scan; they only hold the last node visited.
	/// </summary>
	private BossWeapon bwScript;
	private WeaponBossNode wbnScript;
	/// <summary>
	/// Remaining weapons, seeded from totalChild; reaching zero exposes the body.
	/// </summary>
	protected int numWeapons;
	/// <summary>
	/// Colour restored after a hit flash; crtColor tracks what is currently applied so restoring
	/// happens only when needed.
	/// </summary>
	private Color flashBackupColor;
	private Color crtColor;
	/// <summary>
	/// One-frame request consumed by FlashMySelf.
	/// </summary>
	protected bool isFlash;
	/// <summary>
	/// Turned on when the last weapon is destroyed; it gates the HP bar, screen tracking and
	/// collider correction.
	/// </summary>
	protected bool drawHPBar=false;
	[HideInInspector]
	public bool requestDraw=false;
	/// <summary>
	/// HP-bar anchor in GUI coordinates, refreshed by HeathUpdate.
	/// </summary>
	private Vector3 crtScreenPos;
	/// <summary>
	/// Material names indexed by difficulty; the literal "null" means keep the current material.
	/// </summary>
	string[] mainMaterialName;
	string deathMaterialName;
	public float DistanceMoveBeforeActive;
	//==============
	public virtual void Init()
	{
		Utils.CLog("FUBoss::Start");
		
		bossState = (int)STATE.START;
		
		Utils.Log("----: "+gameObject.name);
		
		//get speed move of camera
		CamAttMove camMove;
		// Prefers the projectile camera's CamAttMove and otherwise looks on the main camera's
		// parent.
		if(GameInstance.cameraMoveProjectile!=null)
		{
			camMove = GameInstance.cameraMoveProjectile.GetComponent<CamAttMove>();
		}
		else
		{
			camMove = Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>();
		}
		
		// Without a CamAttMove, moveSpeed keeps whatever value it already had.
		if(camMove)
		{
			moveSpeed = camMove.moveSpeed;
		}
		//================
		moveDir = 1;
		drawHPBar = false;
		requestDraw = false;
		originalPos = transform.position;
		isBossActived = false;
		isDeath = false;
		ReadyForSign = false;
		rotateduration = 0;
		showwarning = false;
		weaponActiveID = 0;
		weaponDeActiveID = 0;
		weaponSamePriorityActiveCounter = 0;
		// Arms the first lethal hit to trigger the death sequence.
		isPointDeath = true;
		
		// Captured from the first VertexLit element, or white if there is none, so FlashMySelf can
		// restore it.
		flashBackupColor = GetMaterialColor();
	}
	
	public void SetLookAtPlayer(bool istrue)
	{
		LookAtPlayer = istrue;
	}
	
	/// <summary>
	/// Picks the entry for GameLoop's difficulty and applies it to each ListElement's own renderer,
	/// without recursing. It needs mainMaterialName from UsedMyDataConst, and the index must be
	/// within that array.
	/// </summary>
	public void SetCustomMaterial()
	{
		int i = GameLoop.instance.getMapDifficulty();
		if(mainMaterialName[i] != "null")
		{
			Material mat = ResourceManager.LoadMaterial( mainMaterialName[i]);
			if(mat == null)
			{
				Utils.LogError("Can't load material "+mainMaterialName[i]+"; "+gameObject.name);				
			}
			else
			{
				if(ListElement!=null)
				{
					for(int index = 0;index<ListElement.Length;index++)
					{
					
						if(ListElement[index]!=null && ListElement[index].renderer)
						{	
							ListElement[index].renderer.material = mat; //customized
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Does nothing for null or "null"; otherwise loads the material and applies it through the
	/// recursive overload starting at this object.
	/// </summary>
	public void ChangeMaterial(string strTargetMat)
	{
		if(strTargetMat!=null && string.Compare(strTargetMat, "null") != 0)
		{
			Material mat = ResourceManager.LoadMaterial(strTargetMat);
			if(mat == null)
			{
				Utils.LogError("[Run-time change] Can't load material "+strTargetMat+"; "+gameObject.name);				
			}
			else
			{
				ChangeMaterial(mat, gameObject);
			}
		}
	}
	
	/// <summary>
	/// Walks the whole hierarchy depth-first, but only objects tagged Boss, BossWeapon, BossElement
	/// or BossNode get the material. Untagged parents are still descended into.
	/// </summary>
	public void ChangeMaterial(Material mat, GameObject obj)
	{
		if(obj.renderer)
		{
			//customized
			if( obj.tag == "Boss" || obj.tag == "BossWeapon" || obj.tag == "BossElement" || obj.tag == "BossNode")
				obj.renderer.material = mat;
		}
		
		for (int i = 0; i < obj.transform.childCount; ++i)
		{
			ChangeMaterial(mat, obj.transform.GetChild(i).gameObject);
		}
	}
	
	public void UsedMyDataConst(BossBasicInfo ifo,int totalChild)
	{
		// Per-difficulty values here come from GameCore.Instance.mapDifficulty, while
		// SetCustomMaterial indexes by GameLoop.instance.getMapDifficulty.
		baseHP 		= ifo.hp[GameCore.Instance.mapDifficulty];
		crtHP 		= baseHP;
		//drop star
		starDrop 	= ifo.starDrop[GameCore.Instance.mapDifficulty];
		//==========
		//boss status
		distanceActive = ifo.distanceWakeup[GameCore.Instance.mapDifficulty]*Screen.height;
		//================
		//material
		mainMaterialName = new string[ifo.mainMaterialName.Length];
		// Copies the names into a new array, so later writes to ifo's array do not change this
		// boss's materials.
		Array.Copy(ifo.mainMaterialName,mainMaterialName,ifo.mainMaterialName.Length);
		deathMaterialName = ifo.deathMaterialName;
		//get numberweapon
		numWeapons = totalChild;
		
		//custom material
		SetCustomMaterial();
	}
	
	public virtual void Update()
	{
		// Runs before the isDeath check so the sinking animation keeps going after the boss is
		// marked dead.
		if(isWaitForDeath)
		{
			UpdateDeathBehavior();
		}
		
		if(isDeath==true)
			return;
		
		// Order matters: activation sets isActiveMove before UpdateMove runs, and DeathListenner
		// sees any movement this frame.
		CheckActive();
		UpdateMove();
		UpdateCameraMove();
		HeathUpdate();
		DeathListenner();
		// Only once the body is exposed, which is when InitColliderInfo has filled colliderInfo.
		if(drawHPBar)
		{
			CorrectCollider();
		}
	}
	
	public virtual void UpdateCameraMove(){
	}
	
	
	// co giai doan chi tiet vao trong game FUBoss, vi the, phai khoi tao ColliderInfo trong day chu khong phai moi lan update
	private void InitColliderInfo(){
		// Sphere values win if both collider types are present; with neither, the sizes stay at
		// their defaults.
		colliderInfo = new ColliderInfo();
		SphereCollider sphereCollider = gameObject.GetComponent<SphereCollider>();
		if(sphereCollider != null){
			colliderInfo.Radius = sphereCollider.radius;
		} else {
			CapsuleCollider capsuleCollider = gameObject.GetComponent<CapsuleCollider>();
			if(capsuleCollider != null){
				colliderInfo.Radius = capsuleCollider.radius;
				colliderInfo.Height = capsuleCollider.height;
			}
		}
		// Delays the first correction by one interval.
		lasttimecorrectcollider = Time.time + DELTA_TIME_CORRECT_COLLIDER;
	}
	
	/// <summary>
	/// At most every 0.1 s, moves the collider centre to where the camera's ray through the boss
	/// hits, and sets the collider size to half the captured size.
	/// </summary>
	private void CorrectCollider(){
		if(Time.time < lasttimecorrectcollider){
			return;
		}

		Vector3 hitpoint = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(transform.position, 20f);
		SphereCollider sphereCollider = gameObject.GetComponent<SphereCollider>();
		
		if(sphereCollider != null){
			// Turns the world offset into collider units using the y scale for all axes before
			// rotating it into local space.
			Vector3 center = (hitpoint - gameObject.transform.position) / transform.lossyScale.y;
			sphereCollider.center = Utils.TransformRotation(transform, center);
			sphereCollider.radius = colliderInfo.Radius / 2;
		}else {
			CapsuleCollider capsuleCollider = gameObject.GetComponent<CapsuleCollider>();
			if(capsuleCollider != null){
				Vector3 center = (hitpoint - gameObject.transform.position) / transform.lossyScale.y;
				
				capsuleCollider.center = Utils.TransformRotation(transform, center);
				capsuleCollider.radius = colliderInfo.Radius / 2;
				capsuleCollider.height = colliderInfo.Height / 2;
			}
			else {
				Utils.LogError("Enemy has not contain any collider");
			}
		}
		lasttimecorrectcollider = Time.time + DELTA_TIME_CORRECT_COLLIDER;
	}
	
	/// <summary>
	/// While dying but not yet dead, the boss pitches 2°/s and drifts backward at moveSpeed/2.5
	/// (e.g. 3 → 1.2 units/s). After isDeath it speeds up to 5°/s and full moveSpeed.
	/// </summary>
	public virtual void UpdateDeathBehavior()
	{
		if(isDeath)
		{
			transform.Rotate(-Time.deltaTime*5,0,0);
			transform.Translate(-Vector3.forward * Time.deltaTime*moveSpeed);
		}
		else
		{
			transform.Rotate(-Time.deltaTime*2,0,0);
			transform.Translate(-Vector3.forward * Time.deltaTime*(moveSpeed/2.5f));
		}	
	}
	
	/// <summary>
	/// Screen y counts up from the bottom, so the warning comes at 1.5 × distanceActive, before
	/// activation at distanceActive. Activation happens only once and fixes PointActiveGun.
	/// </summary>
	public virtual void CheckActive()
	{
		//Check Distance to active me
		Vector3 screenpoint = Camera.main.WorldToScreenPoint(transform.position);

		if(screenpoint.y< distanceActive*1.5f && IGMMng.Instance != null && ! showwarning)
		{
			IGMMng.Instance.ShowBossWarning(true);
			showwarning = true;
		}
		
		if(screenpoint.y<=distanceActive && isBossActived==false)
		{
			isBossActived = true;
			isActiveMove = true;
			CheckWeaponPriorityActive();
			PointActiveGun = transform.position.z + DistanceMoveBeforeActive;

			OnBossActived();
		}

		// Called every frame and does nothing until activation, so a tier promoted later is armed
		// on the next frame.
		CheckActiveBossNode();

	}

	// For custom action
	public virtual void OnBossActived()
	{
	}
	/// <summary>
	/// Once z reaches PointActiveGun, checks children and grandchildren that are BossNode on layer
	/// 12 and still hold a child. The first child's BossWeapon is sent SetGunActive if it is
	/// inactive and its node ID equals weaponActiveID or is -1. Deeper nodes are not visited.
	/// </summary>
	public void CheckActiveBossNode()
	{
		//check active weapon when it is not activemymove
		if(isBossActived==true)
		{
			if(transform.position.z >= PointActiveGun)
			{
				if(IGMMng.Instance != null && ! showwarning)
				{
					IGMMng.Instance.ShowBossWarning(false);
					showwarning = true;
				}
				
				for(int i=0;i<transform.childCount;i++)
				{
					// A mask of 4096 is 1 << 12, so only layer 12 passes.
					if((1<<(transform.GetChild(i).gameObject.layer) == 4096) && string.Compare(transform.GetChild(i).tag,"BossNode")==0)
					{
						// A node with no children has lost its weapon and is skipped.
						if(transform.GetChild(i).childCount<=0)
						{
							continue;
						}
						wbnScript = transform.GetChild(i).GetComponent<WeaponBossNode>();
						if(wbnScript==null)
						{
							Utils.LogError("missing set-up script WeaponBossNode for node weapon: "+transform.GetChild(i).name);
						}
						else
						{
							Transform tmp = transform.GetChild(i).GetChild(0);
							if(tmp!=null)
							{
								bwScript = tmp.gameObject.GetComponent<BossWeapon>();
								if(bwScript)
								{
									if((bwScript.isGunActive==false) && wbnScript.GetActiveID()==weaponActiveID)
									{
										tmp.gameObject.SendMessage("SetGunActive",SendMessageOptions.DontRequireReceiver);	
									}
									
									// Nodes with ID -1 are armed regardless of the current tier.
									if((bwScript.isGunActive==false) && wbnScript.GetActiveID()==-1)
									{
										tmp.gameObject.SendMessage("SetGunActive",SendMessageOptions.DontRequireReceiver);	
									}
								}
							}
						}
					}
					else
					{
						for(int j=0;j<transform.GetChild(i).childCount;j++)
						{
							if((1<<(transform.GetChild(i).GetChild(j).gameObject.layer) == 4096) && string.Compare(transform.GetChild(i).GetChild(j).tag,"BossNode")==0)
							{
								if(transform.GetChild(i).GetChild(j).childCount<=0)
								{
									continue;
								}
								wbnScript = transform.GetChild(i).GetChild(j).GetComponent<WeaponBossNode>();
								if(wbnScript==null)
								{
									Utils.LogError("missing set-up script WeaponBossNode for node weapon: "+transform.GetChild(i).GetChild(j).name);
								}
								else
								{
									Transform tmp = transform.GetChild(i).GetChild(j).GetChild(0);
									if(tmp!=null)
									{
										bwScript = tmp.gameObject.GetComponent<BossWeapon>();
										if(bwScript)
										{
											if((bwScript.isGunActive==false) && wbnScript.GetActiveID()==weaponActiveID)
											{	
												tmp.gameObject.SendMessage("SetGunActive",SendMessageOptions.DontRequireReceiver);	
											}
											
											if((bwScript.isGunActive==false) && wbnScript.GetActiveID()==-1)
											{
												tmp.gameObject.SendMessage("SetGunActive",SendMessageOptions.DontRequireReceiver);	
											}
										}
									}
								}
							}
						}
					}
				}
				//move forward message
				ReadyForSign = true;
				// Keeps a dying boss from being restarted by this per-frame pass.
				if(!isWaitForDeath)
				{
					isActiveMove = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Finds the smallest ID other than -1 among nodes that still hold a weapon, and counts the
	/// nodes sharing it. With IDs 2, 1, 1 in order: 2 gives count 1, the first 1 resets to 0 then
	/// counts 1, and the second 1 gives 2.
	/// </summary>
	public void CheckWeaponPriorityActive() //XAC DINH XEM boss co bao nhieu bac weapon. chi xet toi level cao nhat (weapon priority active ( active functions Gun))
	{
		int numberWeapons = 0;
		for(int i=0;i<transform.childCount;i++)
		{
			if((1<<(transform.GetChild(i).gameObject.layer) == 4096) && string.Compare(transform.GetChild(i).tag,"BossNode")==0)
			{
				if(transform.GetChild(i).childCount<=0)
				{
					continue;
				}
				wbnScript = transform.GetChild(i).GetComponent<WeaponBossNode>();
				if(wbnScript==null)
				{
					Utils.LogError("missing set-up script WeaponBossNode for node weapon: "+transform.GetChild(i).name);
				}
				else
				{
					if(wbnScript.GetActiveID()==-1)
					{
						continue;
					}

					if(numberWeapons==0)
					{
						weaponActiveID = wbnScript.GetActiveID();
						weaponSamePriorityActiveCounter = 0;
					}
					else
					{
						if(weaponActiveID>wbnScript.GetActiveID())
						{
							weaponActiveID = wbnScript.GetActiveID();
							weaponSamePriorityActiveCounter = 0;
						}
					}
					
					if(weaponActiveID == wbnScript.GetActiveID())
					{
						weaponSamePriorityActiveCounter++;
					}
					numberWeapons++;
				}
			}
			else
			{
				for(int j=0;j<transform.GetChild(i).childCount;j++)
				{
					if((1<<(transform.GetChild(i).GetChild(j).gameObject.layer) == 4096) && string.Compare(transform.GetChild(i).GetChild(j).tag,"BossNode")==0)
					{
						if(transform.GetChild(i).GetChild(j).childCount<=0)
						{
							continue;
						}
						wbnScript = transform.GetChild(i).GetChild(j).GetComponent<WeaponBossNode>();
						if(wbnScript==null)
						{
							Utils.LogError("missing set-up script WeaponBossNode for node weapon: "+transform.GetChild(i).GetChild(j).name);
						}
						else
						{
							if(wbnScript.GetActiveID()==-1)
							{
								continue;	
							}
							if(numberWeapons==0)
							{
								weaponActiveID = wbnScript.GetActiveID();
								weaponSamePriorityActiveCounter = 0;
							}
							else
							{
								if(weaponActiveID>wbnScript.GetActiveID())
								{
									weaponActiveID = wbnScript.GetActiveID();
									weaponSamePriorityActiveCounter = 0;
								}
							}
							
							if(weaponActiveID == wbnScript.GetActiveID())
							{
								weaponSamePriorityActiveCounter++;
							}
							numberWeapons++;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Adds, without resetting, the count of weapon-holding nodes whose ID equals weaponActiveID.
	/// NotifyWeaponExplode zeroes the counter just before calling it.
	/// </summary>
	public void ReCheckWeaponPriorityActive() 
	{
		for(int i=0;i<transform.childCount;i++)
		{
			if((1<<(transform.GetChild(i).gameObject.layer) == 4096) && string.Compare(transform.GetChild(i).tag,"BossNode")==0)
			{
				if(transform.GetChild(i).childCount<=0)
				{
					continue;
				}
				wbnScript = transform.GetChild(i).GetComponent<WeaponBossNode>();
				if(wbnScript==null)
				{
					Utils.LogError("missing set-up script WeaponBossNode for node weapon: "+transform.GetChild(i).name);
				}
				else
				{
					if(weaponActiveID==wbnScript.GetActiveID())
						weaponSamePriorityActiveCounter++;
				}	
			}
			else{
				for(int j=0;j<transform.GetChild(i).childCount;j++)
				{
					if((1<<(transform.GetChild(i).GetChild(j).gameObject.layer) == 4096) && string.Compare(transform.GetChild(i).GetChild(j).tag,"BossNode")==0)
					{
						if(transform.GetChild(i).GetChild(j).childCount<=0)
						{
							continue;
						}
						wbnScript = transform.GetChild(i).GetChild(j).GetComponent<WeaponBossNode>();
						if(wbnScript==null)
						{
							Utils.LogError("missing set-up script WeaponBossNode for node weapon: "+transform.GetChild(i).GetChild(j).name);
						}
						else
						{
							if(weaponActiveID==wbnScript.GetActiveID())
								weaponSamePriorityActiveCounter++;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Advances z at moveSpeed and weaves. It rolls 5°/s toward -10 (moveDir 1) or +10 (moveDir 2)
	/// and reverses when x passes -3 or 3. Sideways speed is moveSpeed × roll / 16, e.g. 3 × 10 /
	/// 16 = 1.875 units/s.
	/// </summary>
	public virtual  void UpdateMove()
	{
		if(isActiveMove)
		{
			Vector3 pos = transform.position;
			pos.z+=Time.deltaTime*moveSpeed;
			if(rotateduration == 0){
				if(GameCore.Instance.RandomRange(0,100)<50){
					transform.Rotate(0, 0, Time.deltaTime*5);
					rotateduration+=Time.deltaTime*5;
					moveDir = 2;}
				else
				{
					transform.Rotate(0, 0, -Time.deltaTime*5);
					rotateduration-=Time.deltaTime*5;
					moveDir = 1;}
			}
			
			if(moveDir == 1)
			{
				// The direction flips here, but this frame still rolls toward the old side; the
				// new side starts next frame.
				if(pos.x<=-3)
				{
					moveDir = 2;
					
				}
				if(rotateduration>-10){
					transform.Rotate(0, 0, -Time.deltaTime*5);
					rotateduration-=Time.deltaTime*5;}
			}
			
			if(moveDir==2)
			{
				if(pos.x>=3)
				{
					moveDir = 1;
				}
				if(rotateduration<10){
					transform.Rotate(0, 0, Time.deltaTime*5);
					rotateduration+=Time.deltaTime*5;}
			}
			
			pos.x += Time.deltaTime*moveSpeed*(rotateduration/16);
			transform.position = pos;
		}
		
		// Checked even when not moving, so a slow period still ends on time.
		if(isMoveSlow && waitMoveSlow<Time.time)
		{
			moveSpeed = constMoveSpeed;
			isMoveSlow = false;
		}
	}
	
	/// <summary>
	/// Draws the bar only when the body is exposed, the boss is not dying, and the game is not
	/// paused. The percentage is integer math: 250 × 100 / 1000 = 25.
	/// </summary>
	public virtual void OnGUI()
	{
		if(!drawHPBar || isWaitForDeath)
		{
			return;
		}
		
		if(IGMMng.Instance.IsPauseGame())
		{
			return;
		}
		if(requestDraw && isDeath == false)
		{
            if (crtHP > 0)
            {
                HPBar.DrawHpBar(crtScreenPos.x, crtScreenPos.y, 60, 4, crtHP * 100 / baseHP, Color.green);
			}
			else
			{
                HPBar.DrawHpBar(crtScreenPos.x, crtScreenPos.y, 60, 4, 0, Color.green);
			}			
		}	
	}
	
	/// <summary>
	/// Flash runs every frame. Drawing is latched on the first frame the main camera is named
	/// "CamMove", and then the anchor follows the boss.
	/// </summary>
	public virtual void HeathUpdate()
	{
		FlashMySelf();
		if(!drawHPBar)
		{
			return;
		}
		if(requestDraw == false && Camera.main.name == "CamMove")
		{
			requestDraw = true;
		}
		
		if(requestDraw)
		{
			crtScreenPos = Camera.main.WorldToScreenPoint( new Vector3(transform.position.x,transform.position.y,transform.position.z));
			// Flips y because GUI coordinates start at the top while screen points start at the
			// bottom.
			crtScreenPos.y = Screen.height - crtScreenPos.y;
		}
	}
	
	public void SetFlash(bool istrue)
	{
		isFlash = istrue;
	}
	
	/// <summary>
	/// A hit turns elements red for one frame: the next call sees crtColor differ from the backup
	/// and restores it.
	/// </summary>
	private void FlashMySelf()
	{
		if(crtColor != flashBackupColor)
		{
			SetMaterialColor(flashBackupColor);
			crtColor = flashBackupColor;
		}
		if(isFlash)
		{
			SetMaterialColor(Color.red);
			crtColor = Color.red;
			isFlash = false;
		}
	}
	
	/// <summary>
	/// The camera ray's hit point near the boss, used as the star spawn position.
	/// </summary>
	public Vector3 GetDeathPoint() //chinh lai toa do cho star spawn
	{
		Vector3 deathpoint = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(transform.position, 20f);
		return deathpoint;
	}
	
	/// <summary>
	/// Stops movement after waitStopMove (2.5 s). At waitDeathTime (6.5 s) it stops the explosions,
	/// then either drops stars with a 5-second end-game timer and the player's win move, or reports
	/// a win directly. isDeath is set either way, which ends the rest of Update.
	/// </summary>
	public virtual void DeathListenner()
	{
		if(isWaitForDeath)
		{
			if(isActiveMove && waitStopMove<Time.time)
			{
				isActiveMove = false;
			}
			
			if(waitDeathTime<Time.time)
			{
				// Stopping by name works because the coroutine was started by name.
				StopCoroutine("explosionMySelf");
				if(starDrop>0)
				{
					Utils.CreateStar(GetDeathPoint(),starDrop,true,StarScript.AppearMoveType.Rand);

					if(IGMMng.Instance != null)
					{
						IGMMng.Instance.ShowEndGameWithTimer(true, 5f);
						GameInstance.playerscript.ActiveMoveWinGame();
					}
					else
					{
						Utils.LogError("IGMMng does not exit!");
					}
				}
				else if(IGMMng.Instance != null)
				{
					IGMMng.Instance.setEndGameResult(true);
					IGMMng.Instance.ShowEndGame(true);
				}
				else
				{
					Utils.LogError("IGMMng does not exit!");
				}
				isDeath = true;
			}
		}
	}
	
	/// <summary>
	/// Ignored once no weapons remain. Each call advances bossState and drains the tier counter; an
	/// empty tier moves to the next ID, recounts it and notifies subclasses. For example, two
	/// tier-0 nodes: the first loss leaves 1, and the second opens tier 1.
	/// </summary>
	public virtual void NotifyWeaponExplode()
	{
		if(numWeapons<=0)
			return;
	
		numWeapons--;
		bossState++;

		if(numWeapons>0)
		{
			weaponSamePriorityActiveCounter--;
			if(weaponSamePriorityActiveCounter<=0)
			{
				weaponActiveID++;
				weaponSamePriorityActiveCounter = 0;
				ReCheckWeaponPriorityActive();
				NotifyNewWeaponActive(weaponActiveID);
			}
		}
		else
		{
			// Added before InitColliderInfo so that InitColliderInfo finds this collider and
			// captures its size.
			SphereCollider sphere = gameObject.AddComponent<SphereCollider>();
			InitColliderInfo();
			drawHPBar = true;
		}
	}
	
	public virtual void NotifyWeaponExplode(Transform trans)
	{
		if(numWeapons<=0)
			return;
		
		numWeapons--;
		Utils.CLog ("------------------: " + trans.name);
		// Only Node3, Node4 and Node5 set a phase here, and other names leave bossState unchanged.
		// The tier logic after that matches the other overload.
		if(trans.name.CompareTo("Node4") == 0)
		{
			bossState = (int)FUBoss.STATE.STEP2;
		}
		else if(trans.name.CompareTo("Node5") == 0)
		{
			bossState = (int)FUBoss.STATE.STEP1;
		}
		else if(trans.name.CompareTo("Node3") == 0)
		{
			bossState = (int)FUBoss.STATE.STEP3;
		}
		else
		{

		}
		if(numWeapons>0)
		{
			weaponSamePriorityActiveCounter--;
			if(weaponSamePriorityActiveCounter<=0)
			{
				weaponActiveID++;
				weaponSamePriorityActiveCounter = 0;
				ReCheckWeaponPriorityActive();
				NotifyNewWeaponActive(weaponActiveID);
			}
		}
		else
		{
			SphereCollider sphere = gameObject.AddComponent<SphereCollider>();
			InitColliderInfo();
			drawHPBar = true;
		}
		
	}
	
	public virtual void NotifyNewWeaponActive(int weaponActiveID)
	{
		//khoi tao cac progress bar o day
	}

	// Gui vu khi bi danh
	// Tong quat, chua co cac hanh vi, chi danh ban HP
	public virtual void DecreaseHP(MakeDamageInfo ifo)
	{
		// Returns once HP is at or below zero, so the death sequence starts only once. Damage is
		// multiplied by damagetype, e.g. 20 × 2 = 40.
		if(crtHP<=0)
			return;
	
        if (IGMMng.Instance != null)
        {
            IGMMng.Instance.ShowDamage(gameObject.transform, ifo.damage, ifo.damagetype);
        }


        crtHP -= ifo.damage * ifo.damagetype;
		isFlash = true;
		
		// On the lethal hit it stops player fire, sets the 6.5 s death and 2.5 s stop timers,
		// shakes and stops the camera, clears one bullet type, starts the explosions, and zeroes
		// the collider radius.
		if(crtHP <= 0 && isPointDeath == true)
		{
			isWaitForDeath = true;
			//DESTROY all gun
			if(GameInstance.mainPlayer.GetComponent<CPlayer>())
			{
				GameInstance.mainPlayer.GetComponent<CPlayer>().DoNotPauseScreen(true);
				GameInstance.mainPlayer.GetComponent<CPlayer>().ActiveShoot(false); //xoa dan
			}
			//Stop Boss
			isActiveMove = false;
			//Active die
			waitDeathTime = Time.time+6.5f;
			//Stop Camera
			if(GameInstance.cameraMoveProjectile)
			{
				CamAttMove tmpScript = GameInstance.cameraMoveProjectile.GetComponent<CamAttMove>();
				tmpScript.ShakeAndStop(2.5f);
			}
			waitStopMove = Time.time+2.5f;
			//<< Destroy missle
			DestroyAllMissle();
			//Explosion Die Effect
			StartCoroutine("explosionMySelf");
			SphereCollider tmpCollider = gameObject.GetComponent<SphereCollider>();
			if(tmpCollider)
			{
				tmpCollider.radius = 0;
				
			}
			// This call also reports the kill to the score display.
			setPointDeath(true);
		}
		else
		{
		}
	}
	
	/// <summary>
	/// Plays 16 steps 0.2 s apart: steps 0–13 are random small blasts at ExplosionPoint, step 14 is
	/// the big blast, and step 15 waits 1.5 s then swaps to the death material. That is about 4.5 s
	/// in all, before the 6.5 s death time.
	/// </summary>
	private IEnumerator explosionMySelf()
	{
		Vector3 pos = transform.position;
		for(int i=0;i<16;i++){
			if(i == 15)
			{
				yield return new WaitForSeconds(1.5f);
				ChangeMaterial(deathMaterialName);
				// Only this named boss is hidden outright after the death material is applied.
				if(gameObject.name == "Boss_006")
				{
					gameObject.SetActive(false);
				}
			}
			else
			{
				if(i==14)
				{
					pos = BigExplosionPoint.transform.position;
					if(gameObject.name == "Boss_005")
					{
						Explosion.Play(KIND.EXPLOSION_9,pos,BigExplosionPoint.transform,true,0);
					}
					else if(gameObject.name == "Boss_002")
					{
						Explosion.Play(KIND.EXPLOSION_9,pos,BigExplosionPoint.transform,true,0);
					}
					else
					{
						Explosion.Play(KIND.EXPLOSION_1,pos,BigExplosionPoint.transform,true,0);
					}
				}
				else
				{
					int n = GameCore.Instance.RandomRange(0,100);
					int posindex = GameCore.Instance.RandomRange(0,ExplosionPoint.Length);
					pos = ExplosionPoint[posindex].transform.position;
					if(n < 50)
						Explosion.Play(KIND.EXPLOSION_2,pos,ExplosionPoint[posindex].transform,true,0);
					else
						Explosion.Play(KIND.EXPLOSION_7,pos,ExplosionPoint[posindex].transform,true,0);
				}
			}
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	private void DestroyAllMissle()
	{
		// Clears only pooled enemy bullets of the menbeam_1 type.
		GameCore.Instance.poolEnemyBullets.InactiveAllObj((int)ItemFire.TYPE.menbeam_1);
	}
	
	
	
	/// <summary>
	/// Tints only elements whose material uses the VertexLit shader; the others keep their colour
	/// through flashes.
	/// </summary>
	void SetMaterialColor(Color c)
	{
		if(ListElement!=null)
		{
			for(int i=0;i<ListElement.Length;i++)
			{	
				if(ListElement[i]!=null)
				{
					if(ListElement[i].renderer)
					{
						if(ListElement[i].renderer.material.shader.name == "VertexLit")
						{
							ListElement[i].renderer.material.color = c;
						}
					}
				}
			}
		}
	}
	
	Color GetMaterialColor()
	{
		if(ListElement!=null)
		{
			for(int i=0;i<ListElement.Length;i++)
			{	
				if(ListElement[i]!=null)
				{
					if(ListElement[i].renderer)
					{
						if(ListElement[i].renderer.material.shader.name == "VertexLit")
						{
							return ListElement[i].renderer.material.color;
						}
					}
				}
			}
		}
		return Color.white;
	}
	
	/// <summary>
	/// Updates the score whenever called, whatever the argument.
	/// </summary>
	public void setPointDeath(bool _isPointDeath)
	{
		if(IGMMng.Instance != null){
			Utils.Log("update score: boss death");
			IGMMng.Instance.setCurentEnemy(1);
			IGMMng.Instance.UpdateScore(IGMMng.Instance.getCurentStarDrop(), IGMMng.Instance.getCurentEnemy());
		}
		isPointDeath = _isPointDeath;
		
	}
	public bool getPointDeath()
	{
		return this.isPointDeath;
	}
	public int getCrtHP()
	{
		return this.crtHP;
	}
	
	/// <summary>
	/// Overrides the count that NotifyWeaponExplode counts down; reaching zero there is what
	/// exposes the body.
	/// </summary>
	public void setNumWeapons(int _numWeapons)
	{
		this.numWeapons = _numWeapons;
	}
	public int getNumWeapons()
	{
		return this.numWeapons;
	}
	
	public bool getIsBossActived()
	{
		return this.isBossActived;
	}
	
	public int getWeaponSamePriorityActiveCounter()
	{
		return this.weaponSamePriorityActiveCounter;
	}
	public void setWeaponSamePriorityActiveCounter(int value)
	{
		weaponSamePriorityActiveCounter = value;
	}
	
	public int getWeaponActiveID()
	{
		return this.weaponActiveID;
	}
	public void setWeaponActiveID(int value)
	{
		weaponActiveID = value;
	}
	
	public int getWeaponDeActiveID()
	{
		return this.weaponDeActiveID;
	}
	public void setWeaponDeActiveID( int value)
	{
		weaponDeActiveID = value;
	}
	
	public bool getBossDeath()
	{
		return this.isDeath;
	}

	public int getStarDrop()
	{
		return this.starDrop;
	}
}
