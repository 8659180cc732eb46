/*
 * Drives a boss that rides forward with the camera while it traces a looping path read from a
 * "Path" object, rolling as it drifts sideways. Update shifts the boss and every path point by the
 * camera speed, unlocks gun groups once per HP band, and starts a timed shield-and-hide cycle that
 * InviBoss runs. Gun state is kept per child index in listGunActive. ActiveGun writes that list
 * and ActiveAllGun(bool) reads it, so a hide cycle only re-arms the groups that the HP bands have
 * unlocked. Init has to run before Update, since it builds that list, the path and the shield
 * references.
 */
using UnityEngine;

public class Boss03:FUBoss {
	public const string TagNode = "BossNode";
    /// <summary>
    /// Limit, in degrees, on the roll summed in isRotateduration; Move stops rolling one way once
    /// the total reaches plus or minus this value.
    /// </summary>
    public const int AngleRotate=30;
    public Vector3[] MovePath;
	public float fSpeed;
	public float RSpeed;
	float t2;
	Quaternion rotation_temp2;
	float cameraspeed;

	/// <summary>
	/// Boss x position after the previous spline step; Move compares the new x against it to choose
	/// the roll direction.
	/// </summary>
	float firstPoint;
	float isRotateduration;

	int stepBoss = 0;
	enum STEPBOSS{START=0, FIRE, INVI,ERROR};
	bool isInviBoss = false;
	public float timeInviBossUnShot = 0.0f;
	public float timeInviBossShot = 0.0f;
	float countTimeInvi = 0.0f;
	float countTimeUnInvi = 0.0f;
	GameObject ShieldBoss;
	ParticleSystem particleBoss;
	bool isShieldBoss = false;
	GameObject ShieldBoss1;
	ParticleSystem particleBoss1;
	bool isShieldBoss1 = false;
	/// <summary>
	/// Last value applied by ActiveAllGun(bool). A call with the same value does nothing, so
	/// starting at true makes the first call with true a no-op.
	/// </summary>
	bool isDeActiveAllGun = true;
	float countTimeInput = 0.0f;
	/// <summary>
	/// One entry per child of the boss, by child index. An entry is 1 while that child's gun group
	/// is allowed to fire and 0 once ActiveGun turns it off.
	/// </summary>
	int[] listGunActive;

	bool testHp1 = false;
	bool testHp2 = false;
	bool testHp3 = false;
	int FullBossHP = 0;
	/// <summary>
	/// Shares of full HP for each band, as percentages that Init turns into fractions. With 30, 40,
	/// 30 and 1000 full HP, group 0 fires at 700 and above, group 1 from 300 to 699, and groups 2
	/// and 3 below 300.
	/// </summary>
	public float perHP1 = 30.0f; 
	public float perHP2 = 40.0f; 
	public float perHP3 = 30.0f; 

	public override void Init() {
		base.Init();
		loadMoveAI();
		CamAttMove cammove = Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>();
		cameraspeed = cammove.moveSpeed;
		rotation_temp2 = transform.rotation;
		firstPoint = 0;
		isRotateduration = 0;
		isInviBoss = false;
		stepBoss = 0;
		InitShieldBoss();
		setNumWeapons(0);
		SetColiderBoss(false);
		ActiveShieldBoss(false);
		countTimeInvi = 0.0f;
		countTimeUnInvi = 0.0f;
		isDeActiveAllGun = true;
		countTimeInput = 0.0f;
		testHp1 = false;
		testHp2 = false;
		testHp3 = false;
		
		// Divided in place, so an inspector value of 30 becomes 0.3.
		perHP1 /= 100; 
		perHP2 /= 100; 
		perHP3 /= 100; 

		// Read after base.Init so the bands are measured from the starting HP.
		FullBossHP = getCrtHP();
		
		// The list has to exist before StopShootGunFirst runs, because its ActiveGun calls write
		// into it.
		InitListGunActive(transform.childCount);
		ActiveAllGun();
		// Turns off group IDs from 0 up to the highest ID found, and clears their flags;
		// UnLockGunWithHP then switches groups on by HP.
		StopShootGunFirst(maxValueActiveID());

		isShieldBoss = false;
		isShieldBoss1 =false;
	}

	public override void OnGUI()
	{
		if(gameObject.renderer.enabled == false)	
			return;
		if(IGMMng.Instance.IsPauseGame () == true)
			return;
		if(isWaitForDeath)
			return;
		
		if(!isDeath)
		{	
			// WorldToScreenPoint has y growing upward while GUI drawing has y growing downward, so
			// y is flipped.
			Vector3 pos = Camera.main.WorldToScreenPoint (transform.position);
			pos.y = Screen.height - pos.y;
			// The bar length is the HP percentage, so 250 of 1000 draws 25. Zero or negative HP
			// draws an empty bar.
			if(crtHP > 0)
				HPBar.DrawHpBar(pos.x,pos.y,60,4,crtHP*100/baseHP,Color.green);
			else
				HPBar.DrawHpBar(pos.x,pos.y,60,4,0.0f,Color.green);
		}
	}

	public override void UpdateMove() 
	{
		if(isActiveMove == true)
			Move ();
	}

	public override void Update() {
		base.Update ();

		if(isActiveMove == true)
		{
			UpdatePath();
			
			UnLockGunWithHP( getCrtHP() );
		}
		
		BossDeath ();		
		
		// Once HP is gone, the nodes and shield are hidden and the mesh is shown again, even if
		// death comes in the middle of a hide cycle.
		if(getCrtHP() <= 0)
		{						
			ActiveBossNode(false);	
			ActiveShieldBoss(false);
			SetRenderBoss(true);
		}
		
		// The timer is zeroed when a cycle starts and again when InviBoss ends it, so the next
		// cycle starts just over 3 s after the boss reappears.
		if(countTimeUnInvi > 3.0f && isInviBoss == false && isActiveMove && !getBossDeath())
		{
			isInviBoss = true;
			countTimeUnInvi = 0.0f;
		}
		
		if(isActiveMove)
		{
			countTimeUnInvi += Time.deltaTime;
			InviBoss ();
		}
	}

	void FixedUpdate()
	{
		// Runs on the physics step. The arrow keys are read only after more than 1 s, and the
		// timer restarts only when a key is held, so a held key logs at most once per second.
		countTimeInput += Time.deltaTime;
		if(countTimeInput > 1.0f)
		{
			if (Input.GetKey ("up")) {
				Utils.Log("up arrow key " + getWeaponActiveID());
				particleBoss1.Play();
				countTimeInput = 0.0f;
			}
			
			if (Input.GetKey ("down")) {
				Utils.Log("down arrow key " + getWeaponActiveID());
				countTimeInput = 0.0f;
			}
		}
	}
	void UpdatePath()
	{
		// The boss and all path points move forward in z together at camera speed, so the path
		// keeps its place relative to the moving camera.
		Vector3 p = transform.position;
		p.z += Time.deltaTime* cameraspeed;
		transform.position = p;
		
		for(int i = 0; i < MovePath.Length;++i)
		{
			MovePath[i].z += Time.deltaTime * cameraspeed;
		}
	}

	public void Move()
	{
		// Without a path, the boss only moves along its own forward axis.
		if(MovePath != null)
		{
			// A two-point path is followed as a straight line toward the second point; the spline
			// is used only for other lengths.
			if(MovePath.Length == 2)
			{
				transform.LookAt(MovePath[1]);
				transform.position += transform.forward*fSpeed*Time.deltaTime;
			}
			else
			{
				// t2 is the progress along the path. Once it reaches 1 it is wrapped to 0, so the
				// boss loops the path.
				if(t2 != 1) 
				{
					Vector3 pos =  Spline.MoveOnPath(MovePath, transform.position, ref t2, ref rotation_temp2, fSpeed, 500,  EasingType.LERP, true, true);
					
					// Both halves roll the same way: toward positive z rotation while x grows and
					// back while it shrinks. With fSpeed 10, RSpeed 1 and a 0.02 s frame, each
					// step is 0.2 degrees, so reaching the 30-degree limit takes 150 frames.
					if(pos.x > 0)
					{
						if(pos.x > firstPoint)
						{
							if(isRotateduration < AngleRotate)
							{
								transform.Rotate(0, 0, Time.deltaTime * fSpeed * RSpeed);
								isRotateduration += Time.deltaTime * fSpeed * RSpeed;
							}
						}
						else
						{
							if(isRotateduration > -AngleRotate)
							{
								transform.Rotate(0, 0, -Time.deltaTime * fSpeed * RSpeed);
								isRotateduration -= Time.deltaTime * fSpeed * RSpeed;
							}
						}
					}
					else
					{
						if(pos.x > firstPoint)
						{
							if(isRotateduration < AngleRotate)
							{
								transform.Rotate(0, 0, Time.deltaTime * fSpeed * RSpeed);
								isRotateduration += Time.deltaTime * fSpeed * RSpeed;
							}
						}
						else
						{
							if(isRotateduration > -AngleRotate)
							{
								transform.Rotate(0, 0, -Time.deltaTime * fSpeed * RSpeed);
								isRotateduration -= Time.deltaTime * fSpeed * RSpeed;
							}
						}
					}
					
					// The position is set after the roll so that firstPoint holds this frame's x
					// for the next comparison.
					transform.position = pos;
					firstPoint = transform.position.x;
				}
				
				if(t2 >= 1)
					t2 = 0;
			}
		}
		else
			transform.position+=transform.forward*fSpeed*Time.deltaTime;
	}
	
	public void loadMoveAI()
	{
		// Looks first for a child tagged "Path", then for one among the parent's children.
		Transform parentPath = null;
		for( int i = 0; i < transform.childCount; i++)
		{
			if(transform.GetChild(i).tag == "Path")
			{
				parentPath = transform.GetChild(i);
				break;
			}
		}
		
		if(parentPath == null && transform.parent)
		{
			for( int i = 0; i < transform.parent.childCount; i++)
			{
				if(transform.parent.GetChild(i).tag == "Path")
				{
					parentPath = transform.parent.GetChild(i);
					break;
				}
			}
		}
		
		if(parentPath != null)
		{
			int k = 0;
			// Copies the world positions of the path's children in child order, then destroys the
			// path object. From then on the points no longer follow the hierarchy and only
			// UpdatePath moves them. If no path is found, MovePath keeps whatever it held.
			MovePath = new Vector3[parentPath.childCount];
			for(int i = 0; i < parentPath.childCount; i++)
			{
				MovePath[k++] = new Vector3(parentPath.GetChild(i).position.x,
				                            parentPath.GetChild(i).position.y,
				                            parentPath.GetChild(i).position.z);
			}
			
			Destroy(parentPath.gameObject);
		}
	}

	void InviBoss()
	{
		// The timeline follows countTimeInvi. Under 1.5 s, the shield is shown and particleBoss
		// plays once. After that, the mesh, light, collider and guns are off. Past
		// timeInviBossUnShot + 1.5 the collider returns, and past timeInviBossShot + 1.5
		// everything returns and the counters reset. With values 2 and 4, the boss is hidden and
		// unhittable from 1.5 to 3.5 s, then hidden but hittable until 5.5 s.
		if(isInviBoss == true)
		{
			countTimeInvi += Time.deltaTime;
			
			if(countTimeInvi < 1.5)
			{
				ActiveShieldBoss(true);
				if(isShieldBoss == false)
				{
					particleBoss.Play();
					isShieldBoss = true;
				}
			}
			else
			{
				SetRenderBoss(false);
				SetRenderLightBoss(false);
				SetColiderBoss(false);
				ActiveAllGun(false);
				if(countTimeInvi > timeInviBossUnShot + 1.5)
				{
					SetColiderBoss(true);
					if(countTimeInvi > timeInviBossShot + 1.5)
					{
						SetRenderBoss(true);
						SetRenderLightBoss(true);
						ActiveAllGun(true);
						isInviBoss = false;
						countTimeInvi = 0.0f;
						countTimeUnInvi = 0.0f;
						particleBoss1.Play();
						isShieldBoss = false;
					}
				}
				
			}
		}
	}

	/// <summary>
	/// Names the InviBoss phase for the current timer using the same thresholds. Times from 1.5 s
	/// up to timeInviBossUnShot + 1.5 give ERROR.
	/// </summary>
	STEPBOSS GetStepBoss()
	{
		if(countTimeInvi < 1.5)
			return STEPBOSS.START;

		if(countTimeInvi > timeInviBossUnShot + 1.5)
		{
			if(countTimeInvi > timeInviBossShot + 1.5)
				return STEPBOSS.INVI;
			else
				return STEPBOSS.FIRE;
		}

		return STEPBOSS.ERROR;
	}

	void BossDeath()
	{
		if(getBossDeath())
		{
			SetColiderBoss(false);
		}
	}

	void SetRenderLightBoss(bool active)
	{
		// Each of these setters changes state only when it differs from the request, and does
		// nothing if the part is absent.
		Transform TnfRender = transform.FindChild("EF_Boss");
		if(TnfRender && TnfRender.gameObject.activeInHierarchy != active)
		{
			TnfRender.gameObject.SetActive(active);
		}
	}

	void SetRenderBoss(bool active)
	{
		MeshRenderer Renderer = transform.gameObject.transform.GetComponent<MeshRenderer>();
		if(	Renderer && Renderer.enabled != active)
		{
			Renderer.enabled = active;
		}
	}

	void SetColiderBoss(bool active)
	{
		MeshCollider colider = transform.transform.GetComponent<MeshCollider>();
		if(	colider  && colider.enabled != active)
		{
			colider.enabled = active;
		}
	}

	void ActiveShieldBoss(bool isActive)
	{
		// Whenever a shield is toggled, its particle system is stopped and cleared, so a later
		// Play starts from empty.
		if(	ShieldBoss && ShieldBoss.transform.gameObject.activeInHierarchy != isActive)
		{
			ShieldBoss.transform.gameObject.SetActive(isActive);
			
			particleBoss.Stop();
			particleBoss.Clear();
		}
		
		if(	ShieldBoss1 && ShieldBoss1.transform.gameObject.activeInHierarchy != isActive)
		{
			ShieldBoss1.transform.gameObject.SetActive(isActive);
			
			particleBoss1.Stop();
			particleBoss1.Clear();
		}
	}
	
	void InitShieldBoss()
	{
		// The child names "ShielBoss" and "ShielBoss1" must match the prefab exactly as written
		// here.
		ShieldBoss = gameObject.transform.FindChild("ShielBoss").gameObject;
		if(ShieldBoss)
		{
			particleBoss = ShieldBoss.gameObject.GetComponent<ParticleSystem>();
			particleBoss.Stop();
			particleBoss.Clear();
		}
		else Utils.CLog("Error init shield boss 2");
		
		ShieldBoss1 = gameObject.transform.FindChild("ShielBoss1").gameObject;
		if(ShieldBoss1)
		{
			particleBoss1 = ShieldBoss1.gameObject.GetComponent<ParticleSystem>();
			particleBoss1.Stop();
			particleBoss1.Clear();
		}
		else Utils.CLog("Error init shield boss 1");
	}
	
	void ActiveBossNode(bool active)
	{
		for(int i = 0; i < transform.childCount; i++)
		{
			if(transform.GetChild(i).gameObject.tag.Contains( TagNode ))
			{
				transform.GetChild(i).gameObject.SetActive(active);
			}
			
		}
	}
	
	/// <summary>
	/// The bound is inclusive, so IDs 0 through listGun are switched off.
	/// </summary>
	void StopShootGunFirst(int listGun)
	{
		for(int i = 0; i <= listGun; i++)
		{
			ActiveGun(i, false);
		}
	}
	
	void ActiveGun(int gunID, bool active)
	{
		for(int i = 0; i < transform.childCount; i++)
		{
			// Matches every child that has a WeaponBossNode, whose tag contains TagNode and whose
			// ID equals gunID. Its weapon is the BossWeapon on the node's first child. Shooting is
			// stopped before the permission change, and the flag at that child's index is
			// recorded.
			WeaponBossNode node = transform.GetChild(i).gameObject.transform.GetComponent<WeaponBossNode>();
			if(node)
			{
				if(transform.GetChild(i).gameObject.tag.Contains( TagNode ) && node.GetActiveID() == gunID )
				{
					BossWeapon gun = transform.GetChild(i).gameObject.transform.GetChild(0).transform.GetComponent<BossWeapon>();
					if(gun)
					{
						gun.StopShoot();
						gun.setCanShoot(active);
						
						listGunActive[i]  = (active ? 1 : 0);
					}
				}
			}
			else continue;
		}
	}
	
	void ActiveAllGun(bool active)
	{
		// Only guns flagged 1 in listGunActive are touched, so groups that HP has not unlocked
		// stay off when a hide cycle ends.
		if(isDeActiveAllGun != active)
		{
			isDeActiveAllGun = active;	
			for(int i = 0; i < transform.childCount; i++)
			{
				if(transform.GetChild(i).gameObject.tag.Contains( TagNode ) && listGunActive[i] == 1)
				{
					BossWeapon gun = transform.GetChild(i).gameObject.transform.GetChild(0).transform.GetComponent<BossWeapon>();
					if(gun)
					{
						gun.StopShoot();
						gun.setCanShoot(active);
					}
				}
			}
		}
	}
	
	void DeActiveBossNode(string stringNode)
	{
		for(int i = 0; i < transform.childCount; i++)
		{
			if(transform.GetChild(i).gameObject.tag.Contains( TagNode ) &&
			   transform.GetChild(i).gameObject.name.Contains(stringNode) &&
			   transform.GetChild(i).gameObject.activeInHierarchy == true)
			{
				transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}
	
	int maxValueActiveID()
	{
		int maxValue = 0;
		for(int i = 0; i < transform.childCount; ++i){
			// 1 << layer equals 4096 only for layer 12. Here the tag must equal TagNode exactly,
			// unlike the Contains checks elsewhere. Returns 0 when no node matches.
			if(( 1 << transform.GetChild(i).gameObject.layer) == 4096
			   && string.Compare(transform.GetChild(i).tag, TagNode) == 0){
				WeaponBossNode node = transform.GetChild(i).GetComponent<WeaponBossNode>();
				if(node == null){ Utils.LogError("missing set-up script WeaponBossNode for node weapon: " + transform.GetChild(i).name); }
				else if(node.GetActiveID() > maxValue){ maxValue = node.GetActiveID(); }
			}
		}
		
		return maxValue;
	}
	
	void ActiveAllGun(){
		for(int i = 0; i < transform.childCount; ++i){
			if(( 1 << transform.GetChild(i).gameObject.layer) == 4096
			   && string.Compare(transform.GetChild(i).tag, TagNode) == 0){
				WeaponBossNode node = transform.GetChild(i).GetComponent<WeaponBossNode>();
				if(node == null){ Utils.LogError("missing set-up script WeaponBossNode for node weapon: " + transform.GetChild(i).name); continue; }
				Transform gun = transform.GetChild(i).GetChild(0);
				if(gun != null){
					BossWeapon gunScript = gun.gameObject.GetComponent<BossWeapon>();
					// maxValueActiveID is recomputed for each node. SendMessage reaches the gun's
					// SetGunActive handler only if one exists, and raises no error otherwise.
					if(gunScript && gunScript.isGunActive == false && node.GetActiveID() <= maxValueActiveID() ){
						gun.gameObject.SendMessage("SetGunActive", SendMessageOptions.DontRequireReceiver);
					}	
				}
			}
		}
	}
	
	void InitListGunActive(int value)
	{
		listGunActive = new int[value];
		for(int i = 0; i < value; i++)
		{
			listGunActive[i] = 1;
		}
	}
	
	int CountBossNode()
	{
		// Counts direct children on layer 12 whose tag is exactly TagNode.
		int indexNode = 0;
		for(int i = 0; i < transform.childCount; ++i){
			if(( 1 << transform.GetChild(i).gameObject.layer) == 4096
			   && string.Compare(transform.GetChild(i).tag, TagNode) == 0){
				indexNode++;
			}
		}
		return indexNode;
	}
	
	void UnLockGunWithHP(int HP)
	{
		// Bands are tested from the top. Each flag lets a band's switches run once, on the first
		// frame HP falls in it, and rising HP does not replay them.
		if(HP >= FullBossHP * (1.0 - perHP1) ) 
		{
			if(testHp1 == false) {
				Utils.Log("UnLockGunWithHP -- HP=" + HP);
				ActiveGun(0, true); 
				testHp1 = true;
			}
		}
		else if( HP < FullBossHP * (1.0 - perHP1) && 
		        HP >= FullBossHP * (1.0 - perHP1 - perHP2))
		{
			if(testHp2 == false) {
				Utils.Log("UnLockGunWithHP -- HP=" + HP);
				ActiveGun(0, false); ActiveGun(1, true);
				testHp2 = true;
			}
		}
		else 
		{
			if(testHp3 == false) { 
				Utils.Log("UnLockGunWithHP -- HP=" + HP);
				ActiveGun(1, false);
				ActiveGun(2, true); ActiveGun(3, true);
				testHp3 = true;
			}
		}
	}
}
