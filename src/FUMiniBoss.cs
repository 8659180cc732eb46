/*
 * Drives a mini boss that wakes when it drops low enough on screen, then flies forward while
 * swaying and rolling, turning on child weapons one priority group at a time. UsedMyDataConst has
 * to run before Update so HP, star drop, wake height and weapon count are set, and Start copies
 * the camera rig's move speed. Weapons hang under BossNode children, directly or one level deeper.
 * weaponActiveID and weaponSamePriorityActiveCounter hold the current group, and
 * NotifyWeaponExplode moves to the next group as guns die. After the last weapon the body gets a
 * collider and HP bar, and lethal damage starts a fall, explosions and destruction.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public abstract class FUMiniBoss : MonoBehaviour
{
	/// <summary>
	/// Full HP for the current difficulty, and the divisor for the HP bar percentage; OnGUI draws
	/// nothing while it is 0.
	/// </summary>
	int baseHP;
	private int crtHP;
	int starDrop;
	/// <summary>
	/// Screen-space height in pixels: the config fraction times Screen.height, so 0.5 on a
	/// 1080-pixel screen gives 540.
	/// </summary>
	private float distanceActive;
	
	[HideInInspector]
	public bool isWaitForDeath = false;
	[HideInInspector]
	public bool isActiveMove;
	
	[HideInInspector]
	public float moveSpeed;
	
	/// <summary>
	/// While set, UpdateMove puts moveSpeed back to constMoveSpeed once Time.time passes
	/// waitMoveSlow.
	/// </summary>
	private bool isMoveSlow;
	private float waitMoveSlow;
	
	/// <summary>
	/// Time at which DeathListenner stops movement, set to 2.5 seconds after the lethal hit.
	/// </summary>
	private float waitStopMove;
	private const float constMoveSpeed = 3;
	
	/// <summary>
	/// 1 ramps the roll toward -10 so the boss drifts to negative x, and 2 ramps it toward +10 for
	/// positive x.
	/// </summary>
	private int moveDir;
	
	private Vector3 originalPos;
	

	
	
	private bool isBossActived;
	/// <summary>
	/// Priority ID of the weapon group allowed to fire; -1 on a node means it fires regardless.
	/// </summary>
	private int weaponActiveID;
	private int weaponDeActiveID;
	
	/// <summary>
	/// How many weapon nodes share weaponActiveID; each explosion takes one off, and at 0 the next
	/// ID is chosen.
	/// </summary>
	private int weaponSamePriorityActiveCounter;
	
	private BossWeapon bwScript;
	private WeaponBossNode wbnScript;
	
	
	
	
	/// <summary>
	/// Weapons still alive; reaching 0 in NotifyWeaponExplode exposes the body.
	/// </summary>
	private int numWeapons;
	
	
	/// <summary>
	/// FlashMySelf puts the material back to flashBackupColor one frame after a red hit flash;
	/// crtColor avoids setting it again when unchanged.
	/// </summary>
	private Color flashBackupColor;
	private Color crtColor; 
	
	private bool isFlash;
	
	private bool drawHPBar;
	
	/// <summary>
	/// Latches true once the main camera is named CamMove, and gates both the screen position
	/// update and the HP bar draw.
	/// </summary>
	private bool requestDraw;
	
	/// <summary>
	/// GUI position of the boss, with y flipped so the origin is top-left.
	/// </summary>
	private Vector3 crtScreenPos;
	
	//change mateial
	//defined by user
	private string[]    mainMaterialName;		  //main material that we want to change, after this material is destroyed,
	private string deathMaterialName;	//the material that will be used in case textures have been destroyed
	//change mateial
	
	public float DistanceMoveBeforeActive = 0;
	
	/// <summary>
	/// World z the boss must pass after waking before any weapon is switched on.
	/// </summary>
	private float PointActiveGun;
	[HideInInspector]
	public bool ReadyForSign;
	
	//rotate
	private float rotateduration ;

	/// <summary>
	/// Must be true for lethal damage to start the death sequence; it starts true.
	/// </summary>
	private bool isPointDeath;

	/// <summary>
	/// Ground point the falling boss is tweened to, and where the final explosion plays.
	/// </summary>
	private Vector3 deathPoint;

	protected FUMiniBoss()
	{
	}

	// Use this for initialization
	public virtual void Start()
	{
		// Takes moveSpeed from CamAttMove on the projectile camera, or else on the main camera's
		// parent, so the boss keeps pace with the camera.
		Utils.CLog("FUMiniBoss::Start");
		if(GameInstance.cameraMoveProjectile != null){
			CamAttMove move = GameInstance.cameraMoveProjectile.GetComponent<CamAttMove>();			
			if (move)
				moveSpeed = move.moveSpeed;	
		}else{
			CamAttMove move = Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>();
			if (move)
				moveSpeed = move.moveSpeed;		
		}
		
		moveDir = 1;
		
		drawHPBar = false;
		requestDraw = false;
		
		originalPos = transform.position;
		isBossActived = false;
		
		ReadyForSign = false;
		
		//rotate
		rotateduration = 0;
		
		
		weaponActiveID = 0;
		weaponDeActiveID = 0;
		weaponSamePriorityActiveCounter = 0;

		isPointDeath = true;
		
		
	}
	
	//change mateial
	public void SetCustomMaterial()
	{
		// Difficulty comes from GameLoop here, while UsedMyDataConst indexes by
		// GameCore.Instance.mapDifficulty; mainMaterialName must already be set.
		int curGameDifficult = GameLoop.instance.getMapDifficulty();
		
		if (mainMaterialName[curGameDifficult] != "null")
		{
			Material mat = ResourceManager.LoadMaterial(mainMaterialName[curGameDifficult]);
			if (mat == null)
			{
				Utils.LogError("Can't load material " + mainMaterialName[curGameDifficult] + "; " + gameObject.name);
				return;
			}
			// Only the root renderer changes here, unlike ChangeMaterial, which also changes
			// direct children.
			this.renderer.sharedMaterial = mat;
		}
	}
	
	//change material
	public void ChangeMaterial(string strTargetMat)
	{
		// A null name or the literal "null" leaves materials unchanged.
		if (strTargetMat != null && string.Compare(strTargetMat, "null") != 0)
		{
			Material mat = ResourceManager.LoadMaterial(strTargetMat);
			if (mat == null)
			{
				Utils.LogError("[Run-time change] Can't load material " + strTargetMat + "; " + gameObject.name);
				return;
			}
			this.renderer.sharedMaterial = mat;
			// Only direct children with a renderer get the material; grandchildren keep theirs.
			for(int i = 0; i < this.transform.childCount; i++)
			{
				//check if child object has render
				if (this.transform.GetChild(i).gameObject.renderer)
				{
					this.transform.GetChild(i).gameObject.renderer.sharedMaterial = mat;
				}
			}
		}
		
	}
	//change mateial
	
	public void UsedMyDataConst(BossBasicInfo ifo, int totalChild)
	{
		// HP, star drop and wake height are all read from per-difficulty arrays at the same index.
		baseHP = ifo.hp[GameCore.Instance.mapDifficulty];
		crtHP = baseHP;
		
		starDrop = ifo.starDrop[GameCore.Instance.mapDifficulty];
		// Example: a wake fraction of 0.4 on an 800-pixel screen gives 320, so the boss wakes once
		// its screen y is at or below 320.
		distanceActive = ifo.distanceWakeup[GameCore.Instance.mapDifficulty] * Screen.height;
		
		
		//change mateial
		mainMaterialName = ifo.mainMaterialName;
		deathMaterialName = ifo.deathMaterialName;
		

		numWeapons = totalChild;
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		// Death motion runs first; DeathListenner runs last and can stop movement from the next
		// frame on.
		if (isWaitForDeath)
		{
			UpdateDeathBehavior();
		}
		CheckActive();
		UpdateMove();
		
		
		HeathUpdate();
		DeathListenner();
	}
	
	public virtual void UpdateDeathBehavior()
	{
		// Pitches back slowly and drifts along local -z at moveSpeed / 2.5, that is 40% of forward
		// speed.
		transform.Rotate(-Time.deltaTime * 2, 0, 0);
		transform.Translate(-Vector3.forward * Time.deltaTime * (moveSpeed / 2.5f));

	}
	
	public virtual void CheckActive()
	{
		
		// Screen y counts up from the bottom, so this fires once the boss sinks to the threshold;
		// isBossActived makes the wake block run only once.
		if (Camera.main.WorldToScreenPoint(transform.position).y <= distanceActive)
		{
			if (isBossActived == false)
			{
				isBossActived = true;
				
				isActiveMove = true;
				
				CheckWeaponPriorityActive();
				
				// Example: z 100 with DistanceMoveBeforeActive 20 means weapons wait until z
				// passes 120.
				PointActiveGun = transform.position.z + DistanceMoveBeforeActive;
			}
		}
		
		// Runs every frame, so a group whose ID becomes current later gets its guns switched on on
		// a later frame.
		CheckActiveBossNode();
		
	}
	
	public void CheckActiveBossNode()
	{
		
		
		if (isBossActived)
		{
			if (transform.position.z > PointActiveGun)
			{
				if(IGMMng.Instance != null)
				{
					IGMMng.Instance.ShowBossWarning(false);
				}

				for(int i = 0; i < transform.childCount; i++)
				{
					// 4096 is 1 << 12, so a node counts only on layer 12 with tag BossNode; nodes
					// without children are skipped, and the weapon is the node's first child.
					if (((1 << transform.GetChild(i).gameObject.layer) == 4096)&&
						(string.Compare(transform.GetChild(i).tag, "BossNode") == 0))
					{//is a VERY IMPORTANT NODE child
						
						if (transform.GetChild(i).childCount == 0) continue;
						wbnScript = transform.GetChild(i).GetComponent<WeaponBossNode>();
						if (wbnScript == null)
						{
							Utils.LogError("missing set-up script WeaponBossNode for node weapon: " + transform.GetChild(i).name);
						}
						else
						{
							Transform subChild = transform.GetChild(i).GetChild(0);
							
							if (subChild != null)
							{
								bwScript = subChild.gameObject.GetComponent<BossWeapon>();
								if (bwScript)
								{
									// A gun fires if its node matches the current priority or
									// carries -1, and isGunActive stops repeat SetGunActive
									// messages.
									if (bwScript.isGunActive == false && wbnScript.GetActiveID() == weaponActiveID)
									{
										subChild.gameObject.SendMessage("SetGunActive", SendMessageOptions.DontRequireReceiver);
									}
									
									//this gun does not have active condition
									if (bwScript.isGunActive == false && wbnScript.GetActiveID() == -1)
									{
										subChild.gameObject.SendMessage("SetGunActive", SendMessageOptions.DontRequireReceiver);
									}
								}
							}
						}
					}else{
						// A child that is not itself a node is searched one level down with the
						// same rules.
						for (int j = 0; j < transform.GetChild(i).childCount; j++)
						{
							if (((1 << transform.GetChild(i).GetChild(j).gameObject.layer) == 4096)&&
								(string.Compare(transform.GetChild(i).GetChild(j).tag, "BossNode") == 0))
							{
								
								if (transform.GetChild(i).GetChild(j).childCount == 0) continue;
								
								//for a new way for FU Mini boss
								wbnScript = transform.GetChild(i).GetChild(j).GetComponent<WeaponBossNode>();
								if (wbnScript == null)
								{
									Utils.LogError("missing set-up script WeaponBossNode for node weapon: " + transform.GetChild(i).GetChild(j).name);
								}
								
								else 
								{
									Transform subChild = transform.GetChild(i).GetChild(j).GetChild(0);
									
									if (subChild != null)
									{
										bwScript = subChild.gameObject.GetComponent<BossWeapon>();
										if (bwScript)
										{
											if (bwScript.isGunActive == false && wbnScript.GetActiveID() == weaponActiveID)
											{
												subChild.gameObject.SendMessage("SetGunActive", SendMessageOptions.DontRequireReceiver);
											}
											
											//this gun does not have active condition
											if (bwScript.isGunActive == false && wbnScript.GetActiveID() == -1)
											{
												subChild.gameObject.SendMessage("SetGunActive", SendMessageOptions.DontRequireReceiver);
											}
										}
									}	
								}
								
								

							}
						}
					}
				}
				
				
				// While the boss is not dying, this sets isActiveMove again on every frame past
				// PointActiveGun.
				ReadyForSign = true;

				if (!isWaitForDeath)
				{
					isActiveMove = true;
				}
			}	
		}
		
		
		
	}
	
	/// <summary>
	/// Finds the lowest non -1 ActiveID among the nodes and counts how many share it. Example, IDs
	/// 2, 0, 0, -1: the first node sets ID 2 and count 1, the second lowers to 0 and resets the
	/// count to 1, the third raises it to 2, and -1 is skipped, giving weaponActiveID 0 and count
	/// 2.
	/// </summary>
	public void CheckWeaponPriorityActive()
	{
		//get count of weapon has ActiveID > -1
		int ChildActiveCounter = 0;
		
		for(int i = 0; i < transform.childCount; i++)
		{
			if (((1 << transform.GetChild(i).gameObject.layer) == 4096)&&
				(string.Compare(transform.GetChild(i).tag, "BossNode") == 0))
			{//is a VERY IMPORTANT NODE child
				
				if (transform.GetChild(i).childCount == 0) continue;
				wbnScript = transform.GetChild(i).GetComponent<WeaponBossNode>();
				if (wbnScript == null)
				{
					Utils.LogError("missing set-up script WeaponBossNode for node weapon: " + transform.GetChild(i).name);
				}
				else 
				{
					if (wbnScript.GetActiveID() == -1) continue;

					if (ChildActiveCounter == 0)
					{
						weaponActiveID = wbnScript.GetActiveID();
						weaponSamePriorityActiveCounter = 0;
					}
					else if (weaponActiveID > wbnScript.GetActiveID())
					{
						weaponActiveID = wbnScript.GetActiveID();
						weaponSamePriorityActiveCounter = 0;
					}
					if (weaponActiveID == wbnScript.GetActiveID())
					{
						weaponSamePriorityActiveCounter++;
					}
					ChildActiveCounter++;		
				}
				
			}else{
				for (int j = 0; j < transform.GetChild(i).childCount; j++)
				{
					if (((1 << transform.GetChild(i).GetChild(j).gameObject.layer) == 4096)&&
						(string.Compare(transform.GetChild(i).GetChild(j).tag, "BossNode") == 0))
					{
						
						if (transform.GetChild(i).GetChild(j).childCount == 0) continue;
						
						//for a new way for FU Mini boss
						wbnScript = transform.GetChild(i).GetChild(j).GetComponent<WeaponBossNode>();
						if (wbnScript == null)
						{
							Utils.LogError("missing set-up script WeaponBossNode for node weapon: " + transform.GetChild(i).GetChild(j).name);
						}
						else 
						{

							if (wbnScript.GetActiveID() == -1) continue;

							if (ChildActiveCounter == 0)
							{
								weaponActiveID = wbnScript.GetActiveID();
								weaponSamePriorityActiveCounter = 0;
							}
							else if (weaponActiveID > wbnScript.GetActiveID())
							{
								weaponActiveID = wbnScript.GetActiveID();
								weaponSamePriorityActiveCounter = 0;
							}
							if (weaponActiveID == wbnScript.GetActiveID())
							{
								weaponSamePriorityActiveCounter++;
							}
							
							ChildActiveCounter++;
							
						}

						

					}
				}
			}
		}
		
		
		
	}
	
	/// <summary>
	/// Runs after NotifyWeaponExplode has raised weaponActiveID and zeroed the counter, and adds
	/// one for each node with a child that carries the new ID.
	/// </summary>
	public void ReCheckWeaponPriorityActive()
	{
		for(int i = 0; i < transform.childCount; i++)
		{
			if ((1 << transform.GetChild(i).gameObject.layer == 4096)&&
				(string.Compare(transform.GetChild(i).tag, "BossNode") == 0))
			{//is a VERY IMPORTANT NODE child
				if (transform.GetChild(i).childCount == 0) continue;
				wbnScript = transform.GetChild(i).GetComponent<WeaponBossNode>();
				if (wbnScript == null)
				{
					Utils.LogError("missing set-up script WeaponBossNode for node weapon: " + transform.GetChild(i).name);
				}
				
				else 
				{
					if (weaponActiveID == wbnScript.GetActiveID())
					{
						weaponSamePriorityActiveCounter++;
					}
				}
				
			}else{
				for (int j = 0; j < transform.GetChild(i).childCount; j++)
				{
					if (((1 << transform.GetChild(i).GetChild(j).gameObject.layer) == 4096)&&
						(string.Compare(transform.GetChild(i).GetChild(j).tag, "BossNode") == 0))
					{
						
						if (transform.GetChild(i).GetChild(j).childCount == 0) continue;
						
						//for a new way for FU Mini boss
						wbnScript = transform.GetChild(i).GetChild(j).GetComponent<WeaponBossNode>();
						if (wbnScript == null)
						{
							Utils.LogError("missing set-up script WeaponBossNode for node weapon: " + transform.GetChild(i).GetChild(j).name);
						}
						
						else 
						{
							if (weaponActiveID == wbnScript.GetActiveID())
							{
								weaponSamePriorityActiveCounter++;
							}
						}
						
					}
				}
			}
		}
	}
	
	
	//health of every node will be taken from main health
	//so, each time the node exploded, boss have to lose its main health
	
	public virtual void UpdateMove()
	{
		// Moves forward in z at moveSpeed. Sideways speed is moveSpeed * rotateduration / 16, so
		// at a full ±10 roll it is 0.625 of forward speed. The direction flips past x ±3 and the
		// roll ramps 5 degrees per second, so the sway reverses gradually.
		if(isActiveMove)
		{
			Vector3 t = transform.position;
			t.z += Time.deltaTime * moveSpeed;
			//change only x
			
			if (rotateduration == 0)
			{
				// A 50/50 starting direction is picked only while the roll is exactly 0, as on the
				// first moving frame.
				if (GameCore.Instance.RandomRange(0, 100) < 50)
				{
					transform.Rotate(0, 0, Time.deltaTime *5);
					rotateduration += Time.deltaTime *5;
					moveDir = 2;
				}else{
					transform.Rotate(0, 0, -Time.deltaTime *5);
					rotateduration -= Time.deltaTime *5;
					moveDir = 1;
				}
			}
			
			if (moveDir == 1){
			//move from right to left
			
			
			if (t.x <= -3) 
			{
				moveDir = 2;
				
			//rotate
			}
						if (rotateduration > -10){
						transform.Rotate(0, 0, -Time.deltaTime *5);
						rotateduration -= Time.deltaTime*5;
						}
			}
			
			
			if (moveDir == 2) 
			{//move from left to right
				if (t.x >= 3) 
				{
					moveDir = 1;
					//rotate
					}
						if (rotateduration < 10){
						transform.Rotate(0, 0, Time.deltaTime *5);
						rotateduration += Time.deltaTime*5;
						}
			}
			
			t.x +=	Time.deltaTime *moveSpeed * (rotateduration/16);
			
			transform.position = t;
		}
		
		if (isMoveSlow)
		{
			// Restores full speed once the slow period has run out.
			if (waitMoveSlow < Time.time) 
			{
				moveSpeed = constMoveSpeed;
				isMoveSlow = false;
			}
		}
		
	}
	
	


	public void OnGUI()
	{
		// The bar shows only after the last weapon is gone and never while paused.
		if (!drawHPBar) return;
		
		//no draw in pause
		if (IGMMng.Instance.IsPauseGame()) return;
		
		if (requestDraw && baseHP != 0)
		{
			if(crtHP > 0){
				// Integer percentage, e.g. 350 of 1000 HP draws 35; HP at or below 0 draws 0.
				HPBar.DrawHpBar(crtScreenPos.x, crtScreenPos.y, 60f, 4f, crtHP*100/baseHP, Color.green);
			}else{
				HPBar.DrawHpBar(crtScreenPos.x, crtScreenPos.y, 60f, 4f, 0, Color.green);
			}
		}
	}

	public virtual void HeathUpdate()
	{
		FlashMySelf();

		if (!drawHPBar) return;
		
		// requestDraw latches here, so later camera changes don't turn it off.
		if (!requestDraw && Camera.main.name == "CamMove")
			requestDraw = true;
		
		if (requestDraw)
		{
			//calc position on screen's backupmap
			crtScreenPos = Camera.main.WorldToScreenPoint(new Vector3(transform.position.x, transform.position.y, transform.position.z));
			
			// WorldToScreenPoint counts y from the bottom while GUI counts from the top, hence the
			// flip.
			crtScreenPos.y = Screen.height - crtScreenPos.y;
		}
		
	}


	/// <summary>
	/// A hit sets isFlash, this frame paints red, and the next call restores the backup color, so
	/// each hit flashes for one frame.
	/// </summary>
	private void FlashMySelf()
	{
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

	public virtual void DeathListenner()
	{
		// Stops all movement once the 2.5 second wait after the lethal hit has run out.
		if (isWaitForDeath && isActiveMove)
		{
			if (waitStopMove < Time.time)
			{
				isActiveMove = false;
			}
		}
	}
	
	/// <summary>
	/// Called once per destroyed weapon. Example: two guns at ID 0; the first explosion leaves the
	/// count at 1, the second drops it to 0, so the ID becomes 1 and the nodes with ID 1 are
	/// counted; CheckActiveBossNode switches them on next frame.
	/// </summary>
	public virtual void NotifyWeaponExplode()
	{
		if (numWeapons <= 0) return;
		
		numWeapons--;
		
		if (numWeapons > 0)
		{
			//continue let a gun active
			weaponSamePriorityActiveCounter--;
			if (weaponSamePriorityActiveCounter <= 0)
			{
				weaponActiveID++;
				weaponSamePriorityActiveCounter = 0;
				ReCheckWeaponPriorityActive();
			}
			//one is just gone
			
		}
		else{
			// With no weapons left the body gets a SphereCollider and shows its HP bar; lethal
			// damage later shrinks this collider's radius to 0.
			SphereCollider col = gameObject.AddComponent<SphereCollider>();
			
			drawHPBar = true;
		}
	}
	
	public virtual void DecreaseHP( MakeDamageInfo ifo)
	{	
		// Hits after death are ignored, so the death sequence below starts only once.
		if (crtHP <= 0)
		{
			return;
		}
		
		
		if(IGMMng.Instance != null)
		{
			IGMMng.Instance.ShowDamage(gameObject.transform, ifo.damage, ifo.damagetype);
		}
		// HP loss is damage times damagetype, e.g. 20 with type 2 costs 40, while ShowDamage is
		// given the raw 20.
		crtHP -= ifo.damage* ifo.damagetype;
		
		isFlash = true;

		if (crtHP <= 0 && isPointDeath == true)
		{
			isWaitForDeath = true;
			isActiveMove = false;
			waitStopMove = Time.time + 2.5f;
			
			ChangeMaterial(deathMaterialName);
			
			StartCoroutine("explosionMySelf");
			SphereCollider subcol = gameObject.GetComponent<SphereCollider>();
			if (subcol)
				subcol.radius = 0;
			
			//sudenly come to ground ~~
			Hashtable parms = new Hashtable();
			// Lands at ground height, up to 5 units to either side and 15 ahead in z, over 1.5
			// seconds, then iTween calls OnHitGround.
			deathPoint= new Vector3(transform.position.x + GameCore.Instance.RandomRange(-5, 5), 0, transform.position.z + 15);
			parms.Add("position", deathPoint);
			parms.Add("time", 1.5f);
			parms.Add("oncomplete", "OnHitGround");
			iTween.MoveTo(gameObject, parms);
			parms.Clear();

			parms.Add("y", 30);
			parms.Add("time", 1.5f);
			iTween.RotateTo(gameObject, parms);


			setPointDeath(true);		
		}
	}
	/// <summary>
	/// Ends the burst explosions, plays the death explosion at the landing point and destroys the
	/// boss.
	/// </summary>
	void OnHitGround()
	{
		StopCoroutine("explosionMySelf");
		Explosion.Play((int)enumExplosionType.MINIBOSS_DEAD, deathPoint, transform, true, 0);
		Destroy(gameObject);
	}
	/// <summary>
	/// Seven explosions 0.1 seconds apart, each blue or orange at 50/50 on a random child, take
	/// about 0.7 seconds, inside the 1.5-second fall.
	/// </summary>
	IEnumerator explosionMySelf()
	{
		Vector3 pos = transform.position;
		int begin = 0;
		
		while (begin < 7)
		{
			int explosionID = GameCore.Instance.RandomRange(0, 100) < 50
				? (int) enumExplosionType.BOMB_BLUE
				: (int) enumExplosionType.BOMB_ORANGE;
			int posindex = GameCore.Instance.RandomRange(0, transform.childCount);
			
			pos = transform.GetChild(posindex).position;
			
			Explosion.Play(explosionID, pos, transform.GetChild(posindex), true, 0);
			
			yield return new WaitForSeconds(0.1f);
			begin++;
		}
		
	}
	
	private void SetMaterialColor(Color c)
	{
		// Only VertexLit materials are tinted, through _Emission; any other shader ignores
		// flashes.
		if (transform.renderer.material.shader.name == "VertexLit")
		{
			transform.renderer.material.SetColor("_Emission", c);
		}
	}
	public void setPointDeath(bool _isPointDeath){
		isPointDeath = _isPointDeath;
	}
	public bool getPointDeath(){
		return isPointDeath;
	}
	
	public int getCrtHP()
	{
		return crtHP;
	}
	/// <summary>
	/// Replaces the count from UsedMyDataConst; the collider and HP bar depend on it reaching 0 in
	/// NotifyWeaponExplode.
	/// </summary>
	public void setNumWeapons(int _numWeapons){
		numWeapons = _numWeapons;
	}
	public int getNumWeapons(){
		return numWeapons;
	}

	public bool getIsBossActived()
	{
		return isBossActived;
	}
	
	public int getWeaponSamePriorityActiveCounter()
	{
		return weaponSamePriorityActiveCounter;
	}
	
	/// <summary>
	/// Callers that write these must keep the counter matched to weaponActiveID, or groups advance
	/// early or late.
	/// </summary>
	public void setWeaponSamePriorityActiveCounter(int value)
	{
		weaponSamePriorityActiveCounter = value;
	}
	
	public int getWeaponActiveID()
	{
		return weaponActiveID;
	}
	
	public void setWeaponActiveID(int value)
	{
		weaponActiveID = value;
	}
	
	public int getWeaponDeActiveID()
	{
		return weaponDeActiveID;
	}
	
	public void setWeaponDeActiveID(int value)
	{
		weaponDeActiveID = value;
	}
	
	public int getStarDrop()
	{
		return starDrop;
	}
}
