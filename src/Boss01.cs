/*
 * Drives a boss that waits off-screen, then flies a waypoint route before turning to fight.
 * CheckActive compares the boss's screen height with distanceActive: first it shows a warning,
 * then an idle animation, then it starts the flight. StartFlyAway names itself as the iTween
 * oncomplete callback, so each tween triggers the next one through the waypoints loaded from
 * AIPath. After the last waypoint the chain moves on to StartRotate180 and then DoneRotate180.
 * While moving, UpdateMove shifts the waypoints along z at camera speed and sways the boss between
 * x = -6 and 6. The gun helpers toggle BossWeapon children of nodeBoss entries, and the
 * listGunActive flags use the same index as nodeBoss.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Boss01 : FUBoss {
	/// <summary>
	/// InitColliderBoss adds this to Time.time to set lasttimecorrectcollider 0.1 seconds ahead.
	/// </summary>
	private const float DELTA_TIME_CORRECT_COLLIDER = 0.1f;
	public const string TagNode		= "BossNode";
	private ColliderInfo colliderBoss;
	private float lasttimecorrectcollider;
    public Transform AIPath;
	/// <summary>
	/// World-space waypoints copied from AIPath's children. UpdatePath advances their z so they
	/// keep pace with the scrolling camera.
	/// </summary>
	public Vector3[] MovePath;
	private float cameraspeed;
	
	/// <summary>
	/// countPoint is the index of the next waypoint StartFlyAway targets. When totalPoint is 0, no
	/// path was loaded.
	/// </summary>
	private int countPoint;
	private int totalPoint;
	
    public  float timeFly = 3.0f;
	
	public Animator bossAnim;
	/// <summary>
	/// One flag per nodeBoss index: 1 means the gun is enabled. InitListGunActive sets every flag
	/// and ActiveGun updates them.
	/// </summary>
	private int[] listGunActive;
	private bool isDeActiveAllGun;
	private bool isHitLeft = false;
	private bool isHitRight = false;
	public override void Init() {
		isHitLeft = false;
		isHitRight = false;
		countPoint = 0;
		totalPoint = 0;
		
		// This needs the main camera to have a parent carrying CamAttMove. Its moveSpeed is cached
		// once here.
		CamAttMove cam = Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>();
		cameraspeed = cam.moveSpeed;
		
		base.Init();
		loadMoveAI();
	}
    /// <summary>
    /// Copies every child position of AIPath into MovePath, then destroys the AIPath object, so the
    /// marker objects do not stay in the scene.
    /// </summary>
    public void loadMoveAI() {
		if(AIPath != null) {
			int cnt = 0;
			totalPoint = AIPath.childCount;
            MovePath = new Vector3[totalPoint];                      
			for (int i = 0; i < AIPath.childCount; i++) {
				MovePath[cnt++] = new Vector3(
				AIPath.GetChild(i).position.x,
				AIPath.GetChild(i).position.y,
				AIPath.GetChild(i).position.z);
			}
			Destroy(AIPath.gameObject);
		} 
    }
	public override void UpdateMove () {
		if(isActiveMove) {
			UpdateStep(bossState);
			if (isWaitForDeath) {
				bossAnim.SetBool("isDeath", true);
			}
			// pos is read before UpdatePath runs, so writing it back at the end replaces the z
			// that UpdatePath gave the transform. The waypoint shift still remains.
			Vector3 pos = transform.position;
			pos.z += Time.deltaTime * moveSpeed;
			UpdatePath();
			// A rotateduration of 0 means no sway has started yet. A 50/50 roll chooses the first
			// tilt direction.
			if(rotateduration == 0)
			{
				if(GameCore.Instance.RandomRange(0,100) < 50)
				{
					transform.Rotate( 0,0,Time.deltaTime * 5.0f );
					rotateduration += Time.deltaTime * 5.0f;
					moveDir = 2;
				}
				else
				{
					transform.Rotate( 0,0,-Time.deltaTime * 5.0f );
					rotateduration -= Time.deltaTime * 5.0f;
					moveDir = 1;
				}
			}
			
			// moveDir 1 sways toward -x and flips at x <= -6. Tilt builds toward -10 degrees of
			// accumulated z rotation.
			if(moveDir == 1)
			{
				if(pos.x <= -6)
				{
					moveDir = 2;
				}
				if(rotateduration >-10)
				{
					transform.Rotate( 0,0, -Time.deltaTime * 5.0f );
					rotateduration -= Time.deltaTime * 5.0f;
				}
			}
			if(moveDir == 2)
			{
				if(pos.x >= 6)
				{
					moveDir = 1;
				}
				if(rotateduration <10)
				{
					transform.Rotate( 0,0,Time.deltaTime * 5.0f );
					rotateduration += Time.deltaTime * 5.0f;
				}	
			}
			// Sideways speed scales with tilt. For example, moveSpeed 3 with rotateduration 10
			// gives 3 * 10 / 16 = 1.875 units per second toward +x.
			pos.x += Time.deltaTime * moveSpeed *(rotateduration /16.0f);
			transform.position = pos;
		}
		// Runs even when the boss is inactive. Once waitMoveSlow has passed, the speed returns to
		// 3.
		if(isMoveSlow && waitMoveSlow < Time.time) {
			moveSpeed = 3.0f;
			isMoveSlow = false;
		}
	}
	/// <summary>
	/// Screen-y thresholds are checked from widest to narrowest. With distanceActive 400, the
	/// warning shows once below 600, the idle animation starts below 480, and the flight starts at
	/// 400 or lower.
	/// </summary>
	public override void CheckActive ()
	{
		Vector3 posScreen = Camera.main.WorldToScreenPoint(transform.position);
		if (posScreen.y < distanceActive * 1.5f && IGMMng.Instance != null && !showwarning) {
			IGMMng.Instance.ShowBossWarning(true);
			showwarning = true;
		}
		
		if (posScreen.y < distanceActive * 1.2f) {
			bossAnim.SetBool("isIdle_1", true);
		}
		
		// The isActiveMove guard ensures the StartFlyAway chain starts only once.
		if (posScreen.y <= distanceActive && !isActiveMove && !isWaitForDeath) {
			isActiveMove = true;
            StartFlyAway();
		}
		
		CheckActiveBossNode();
	}
	
	/// <summary>
	/// Each call tweens to MovePath[countPoint] over timeFly seconds and then calls itself. After
	/// the last waypoint it moves to (8, 17, z + 20) and hands off to StartRotate180. It needs a
	/// TweenPosition component, which is disabled so it does not compete with iTween. Without that
	/// component the chain stops.
	/// </summary>
	public void StartFlyAway()
	{ 
		if(totalPoint <= 0) {
			Utils.CLog("ERROR: Does not have aipath!");
			return;
		}
        TweenPosition tp = this.gameObject.GetComponent<TweenPosition>();
        if (tp != null)
        {			
			if(countPoint < totalPoint) {
				Utils.CLog("-------------StartFlyAway : " + MovePath[countPoint]);
				tp.enabled = false;
				Hashtable hash = new Hashtable();
				hash.Add("position", MovePath[countPoint++]);
				hash.Add("time", timeFly);
				hash.Add("easetype", iTween.EaseType.easeInOutQuad);
				hash.Add("oncomplete", "StartFlyAway");
				iTween.MoveTo(this.gameObject, hash);
				
			}else {
				Utils.CLog("-------------StartFlyAway end:");
				tp.enabled = false;
				Hashtable hash = new Hashtable();
				hash.Add("position", new Vector3(8, 17f, transform.position.z + 20));
				hash.Add("time", timeFly);
				hash.Add("easetype", iTween.EaseType.easeInOutQuad);
				hash.Add("oncomplete", "StartRotate180");
				
				iTween.MoveTo(this.gameObject, hash);
			}
		} 
	}
	/// <summary>
	/// Rotates to the absolute rotation (0, 180, 0) over 3 seconds, then calls DoneRotate180.
	/// </summary>
	public void StartRotate180() {
		Utils.CLog("-------------StartRotate180 end: ");
		Hashtable hash = new Hashtable();
		hash.Add("rotation", new Vector3(0, 180, 0));
		hash.Add("time", 3);
		hash.Add("easetype", iTween.EaseType.easeInOutQuad);
		hash.Add("oncomplete", "DoneRotate180");
		iTween.RotateTo(this.gameObject, hash);
	} 
	/// <summary>
	/// Ends the entry sequence: it marks the boss active, checks weapon priority, sets the gun
	/// point DistanceMoveBeforeActive ahead in z, and then notifies the base class.
	/// </summary>
	public void DoneRotate180() {
		Utils.CLog("-------------DoneRotate180 end: ");
		
		isBossActived = true;
		CheckWeaponPriorityActive();
		PointActiveGun = transform.position.z + DistanceMoveBeforeActive;
		
		OnBossActived();
	} 
	/// <summary>
	/// Moves the boss and every waypoint forward in z by camera speed times the frame time.
	/// </summary>
	private void UpdatePath() {
		Vector3 pos = transform.position;
		pos.z += Time.deltaTime * cameraspeed;
		transform.position = pos;
		for(int i = 0; i<MovePath.Length; i++)
		{
			MovePath[i].z += Time.deltaTime * cameraspeed;
		}
	}
	/// <summary>
	/// Sends SetGunActive to the first child of each node that has both WeaponBossNode and
	/// BossWeapon. Nodes without WeaponBossNode are logged and skipped.
	/// </summary>
	private void ActiveAllGun() {
		Utils.CLog("nodeBoss count: " + nodeBoss.Length);
		for(int i = 0; i < nodeBoss.Length; i ++) {
			WeaponBossNode ss = nodeBoss[i].GetComponent<WeaponBossNode>();
			if(ss == null) {
				Utils.LogError("missing set-up script WeaponBossNode for node weapon: " + nodeBoss[i].name);
				continue;			
			}
			
			Utils.CLog("---nodeBoss[i]: " + nodeBoss[i].name + "-" + nodeBoss[i].childCount);		
			Transform tranWp = nodeBoss[i].GetChild(0);
			Utils.CLog("---tranWp: " + tranWp.name );	
			if(tranWp != null) {
			
				BossWeapon bwScript = tranWp.gameObject.GetComponent<BossWeapon>() as BossWeapon;	
				
				Utils.CLog("---???tranWp: " + bwScript.name );
				if(bwScript) {
					Utils.CLog("---------bwScript.name: " + bwScript.name);
					tranWp.gameObject.SendMessage("SetGunActive", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
	/// <summary>
	/// Acts only when the requested state differs from the stored one. It affects only nodes whose
	/// tag contains TagNode and whose listGunActive flag is 1.
	/// </summary>
	private void ActiveAllGun(bool active) {
		if(isDeActiveAllGun != active) {
			isDeActiveAllGun = active;
			
			for(int i = 0; i < nodeBoss.Length; i ++) {
				if(nodeBoss[i].tag.Contains(TagNode) && listGunActive[i] == 1) {
					BossWeapon ss = nodeBoss[i].GetChild(0).transform.GetComponent<BossWeapon>();
					if(ss)	 
					{
						ss.StopShoot();
						ss.setCanShoot(active);
					}
				}
			}
			
		}
	}
	/// <summary>
	/// Finds guns by their WeaponBossNode active ID. It stops them, sets whether they can shoot,
	/// and records the state in listGunActive.
	/// </summary>
	private void ActiveGun(int gunID, bool active) {
		for(int i = 0; i < nodeBoss.Length; i ++) {
			WeaponBossNode ss = nodeBoss[i].GetComponent<WeaponBossNode>();
			if(ss)	 {
				if(nodeBoss[i].tag.Contains(TagNode)) {
					if(ss.GetActiveID() == gunID) {
						BossWeapon ss1 = nodeBoss[i].GetChild(0).transform.GetComponent<BossWeapon>();
						if(ss1)	 
						{
							ss1.StopShoot();
							ss1.setCanShoot(active);
							listGunActive[i] = active ? 1 : 0;
						}
					}
				}
			} else {
				continue;
			}
				
		}
	}
	/// <summary>
	/// Returns the highest active ID among nodes on layer 12 whose tag is exactly TagNode. It
	/// returns 0 if there are none.
	/// </summary>
	private int maxValueActiveID() {
		int ret = 0;
		for(int i = 0; i < nodeBoss.Length; i ++) {
			if((1 << nodeBoss[i].gameObject.layer) == 1 << 12 
			&& string.Compare(nodeBoss[i].tag, TagNode) == 0) {
				
				WeaponBossNode ss = nodeBoss[i].GetComponent<WeaponBossNode>();
				if(ss == null) {
					Utils.LogError("missing set-up script WeaponBossNode for node weapon: " + transform.GetChild(i).name);
				}
				else {
					if(ss.GetActiveID() > ret) {
						ret = ss.GetActiveID();
					}
				}
			}
		}
		
		return ret;
	}
	
	/// <summary>
	/// Disables every ID from 0 up to and including listGun. For example, 2 disables IDs 0, 1 and
	/// 2.
	/// </summary>
	void StopShootGunFirst(int listGun) {
		for(int i = 0; i <= listGun; i ++) {
			ActiveGun(i, false);
		}
	}
	void InitListGunActive(int value) {
		listGunActive = new int[value];
		for(int i = 0; i < value; i ++) {
			listGunActive[i] = 1;
		}	
	}
	/// <summary>
	/// Changes the mesh collider only when its enabled state differs from the requested one.
	/// </summary>
	void SetColiderBoss(bool active) {
		MeshCollider c = transform.GetComponent<MeshCollider>();
		if(c != null) {
			if(c.enabled != active) {
				c.enabled = active;
			}
		}
	}
	/// <summary>
	/// Stores the radius of the first SphereCollider found, or the radius and height of a
	/// CapsuleCollider if there is no sphere.
	/// </summary>
	void InitColliderBoss() {
		SphereCollider collidertmp = gameObject.AddComponent<SphereCollider>();
		
		colliderBoss = new ColliderInfo();

		SphereCollider c1 = gameObject.GetComponent<SphereCollider>();
		if(c1 != null) {
			colliderBoss.Radius = c1.radius;
		} else {
			CapsuleCollider c2 = gameObject.GetComponent<CapsuleCollider>();
			if(c2 != null) {
				colliderBoss.Radius = c2.radius;
				colliderBoss.Height = c2.height;
			}
		}
		
		lasttimecorrectcollider = Time.time + DELTA_TIME_CORRECT_COLLIDER;
	}	
	/// <summary>
	/// Clears the named animator bool after the given delay in seconds.
	/// </summary>
	IEnumerator CallWithDelay(string str, float _timer)
 	{
     	yield return new WaitForSeconds(_timer);
		bossAnim.SetBool(str, false);
 	}
	
	/// <summary>
	/// Each hit trigger fires once per Init, because isHitLeft and isHitRight are reset only in
	/// Init. Idle2 sets its bool on every call.
	/// </summary>
	void UpdateStep(int state)
	{
		switch(state)
		{
			case (int)BossState.Behit_Left:
				if(!isHitLeft){	
					isHitLeft = true;
					bossAnim.SetTrigger("isBehit2");
				}							
			break;
			case (int)BossState.Behit_Right:
				if(!isHitRight){
					isHitRight = true;
					bossAnim.SetTrigger("isBehit1");
				}	
			break;	
			case (int)BossState.Idle2:
				bossAnim.SetBool("isIdle_2", true);
			break;
		}
	}
}
