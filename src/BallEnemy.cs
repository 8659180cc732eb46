/*
 * A boss child that runs a timed three-state flight and fires from two barrels. INIT faces
 * _initpos and flies at fSpeed for one second. FLY faces _flyPos at triple speed for one second.
 * READY turns toward a point 300 units further down z and cruises. The move into READY enables
 * shooting and sets readyToFight, and FindAndShoot waits for that flag before starting one endless
 * SpawnBullet_1 coroutine per barrel. It notifies myBoss when killed, or when it is pooled and
 * falls behind the camera.
 */
using UnityEngine;
using System.Collections;

/* Note: BallEmeny is a child of Boss Enemy Type */


public class BallEnemy:BossEnemy {

    public enum STATE { INIT, FLY, READY};
	public Animator EnemyAnim;
	public Animator[] GunAnim;
	
	//_state help us control Ball Boss's Action
	public STATE _state;
	
	//_initpos: its initiate position for Ball Boss
	public Vector3 _initpos;
	
	//_flyPos: its pos ween it goes to this position, Ball Boss is ready for attacking
	public Vector3 _flyPos;
	
	//_followplayer: should the mini wings special action is activated
	public bool _followplayer;
	
	public Boss myBoss;
	
	
	//private variable
	float currentspeed;
	/// <summary>
	/// Seconds spent in the current state. It is reset to 0 on each transition.
	/// </summary>
	float timeCount;
	bool readyToFight = false;
	/// <summary>
	/// Lets each state turn toward its point only on its first frame, so the object then flies
	/// straight along that heading.
	/// </summary>
	bool isLookAt = false;
	bool isRun = false;
	
	
	public override void Move ()
	{
			
			
		switch (_state)
		{
			
		case STATE.INIT:
			readyToFight = false;
			currentspeed = fSpeed;
			if(!isLookAt){
				isLookAt = true;
				transform.LookAt(_initpos);
			}
			float dis = Vector3.Distance(transform.position, _initpos);
			// INIT ends on time rather than distance: after one second it switches to FLY whether
			// or not _initpos was reached.
			if(timeCount >= 1.0f){
				timeCount = 0f;
				isLookAt = false;
				_state = STATE.FLY;
			}
			
			// Counting after the check means the switch happens on the first frame after timeCount
			// reaches 1.
			timeCount += Time.deltaTime;
			
			break;
			
		case STATE.FLY:
			currentspeed = fSpeed*3;
			if(!isLookAt){
				isLookAt = true;
				transform.LookAt(_flyPos);
			}
			if(timeCount >= 1.0f){
				timeCount = 0f;
				_state = STATE.READY;
				canShoot = true;
				isLookAt = false;
				isRun = false;
				readyToFight = true;
				EnemyAnim.SetTrigger("isIdle");
			}
			timeCount += Time.deltaTime;
			break;
		
		case STATE.READY:
			if(!isRun){
				isRun = true;
				// _flyPos itself is changed, so each move from FLY into READY pushes it another
				// 300 units down z.
				_flyPos.Set(_flyPos.x, _flyPos.y, _flyPos.z - 300f);
				transform.LookAt(_flyPos);
			}
			if(_followplayer)
			{
				// Exact float comparison: any nonzero yaw, even 0.01, gives speed 2. Only a yaw of
				// exactly 0 gives 3.5.
				if(transform.rotation.eulerAngles.y != 0)
					currentspeed = 2f;
				else
					currentspeed = 3.5f;
			}
			else
			{
				currentspeed = 4f;
			}
			break;
		}
		// Every state moves along the current forward each frame by currentspeed scaled by
		// deltaTime.
		transform.position += transform.forward*Time.deltaTime*currentspeed;
		
		
	}
	
	
	public override void FindAndShoot ()
	{
		if (!readyToFight)
			return;
		
		if( WeaponRotateType == TurretRotateType.FOLLOW_PLAYER)
			RotateToPlayer ();
		
		if( WeaponRotateType == TurretRotateType.ROTATE_AROUND)
		{
			TurretRotateAround();
		}
		
		// Barrel start times are set once. With shootSync, barrel 1 starts half a bullet interval
		// after barrel 0 (a 0.2 s interval gives a 0.1 s offset), so the two alternate. Otherwise
		// both start together. Indexes 0 and 1 are used directly, so the weapon needs at least two
		// barrels.
		if (requestInitBarrels) {
			if(shootSync){
				weapon.allBarrels[0].timeShoot = Time.time;
				weapon.allBarrels[1].timeShoot = Time.time + weapon.bulletByBulletDt/2;
			}else{
				weapon.allBarrels[0].timeShoot = Time.time;
				weapon.allBarrels[1].timeShoot = Time.time;
			}
			requestInitBarrels = false;
			
		}
		// isBarrelActive limits each barrel to one coroutine. Because of the strict less-than, a
		// barrel fires on a later frame than the one that set its time.
		if (!weapon.allBarrels [0].isBarrelActive && weapon.allBarrels [0].timeShoot < Time.time) {
			StartCoroutine ("SpawnBullet_1", weapon.allBarrels [0]);		
			weapon.allBarrels [0].isBarrelActive = true;			
		}
		if (!weapon.allBarrels [1].isBarrelActive && weapon.allBarrels [1].timeShoot < Time.time) {
			StartCoroutine ("SpawnBullet_1", weapon.allBarrels [1]);
			weapon.allBarrels [1].isBarrelActive = true;			
		}
	}
	
	
	/// <summary>
	/// Same burst loop as SpawnBullet_1, but it fires the Attack trigger on the animator carried in
	/// the TurretShootInfo.
	/// </summary>
	public IEnumerator SpawnBulletWithAnim (TurretShootInfo info)
	{
		while (true) {
			for (int i=0; i<weapon.totalBulletPerDt; ++i) {
				info.anim.SetTrigger("Attack");
				
				GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool (info.barrel.iBulletID);
				
				if (bulletInst != null && info.barrel.pProjective != null) {
					bulletInst.SetActive (true);
					
					//new flexible bullet
					ebscript = bulletInst.GetComponent<EnemyBullet> ();
					if (ebscript) {
						UpdateBulletInfo ();
						ebscript.Reborn ();	
					}
					
					// bullet init pos
					bulletInst.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior> ().GetRayCastHitPoint (info.barrel.pProjective.position, 20.3f);
					
					//effects
					Explosion.Play (16, info.barrel.pProjective.position, info.barrel.pProjective, true, 0);
					
					// bullet init rotation
					Quaternion bulletrotation = info.barrel.pProjective.rotation;
					bulletrotation.x = 0;
					bulletrotation.z = 0;
					bulletInst.transform.rotation = bulletrotation;
					bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet [info.barrel.iBulletID].m_rootscale;
					
					GameCore.Instance.poolEnemyBullets.pushToPool (bulletInst, info.barrel.iBulletID);
					if( info.barrel == weapon.allBarrels[0])
					{
					//trigger bullet sound effect
						int soundId = Utils.GetBulletSoundId(info.barrel.iBulletID, weapon.bulletSpeed, gameObject.name, weapon.allBarrels.Length);
						if(soundId !=-1 )SoundManager.instance.Play(soundId,1.0f);
					}
				
				}
				
				yield return new WaitForSeconds (weapon.bulletByBulletDt);
			}
			yield return new WaitForSeconds (weapon.spawnBySpawnDt);
		}
	}
	
	#region ZigZag Bullet List
	/// <summary>
	/// Endless loop: fires totalBulletPerDt bullets spaced by bulletByBulletDt, then waits
	/// spawnBySpawnDt. For example, 3 bullets at 0.1 s with a 1 s gap gives a 1.3 s cycle. It runs
	/// until the coroutine is stopped or the object is disabled or destroyed.
	/// </summary>
	public virtual IEnumerator SpawnBullet_1 (BarrelInfo barrel)
	{
		while (true) {
			for (int i=0; i<weapon.totalBulletPerDt; ++i) {
				EnemyAnim.SetTrigger("isAttack");
				GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool (barrel.iBulletID);
				if (bulletInst != null && barrel.pProjective != null) {
					bulletInst.SetActive (true);
					
					
					ebscript = bulletInst.GetComponent<EnemyBullet> ();
					if (ebscript) {
						UpdateBulletInfo ();
						ebscript.Reborn ();	
					}
					
					// bullet init pos
					bulletInst.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior> ().GetRayCastHitPoint (barrel.pProjective.position, 20.3f);
					
					//effects
					Explosion.Play (16, barrel.pProjective.position, barrel.pProjective, true, 0);
					
					// bullet init rotation
					Quaternion bulletrotation = barrel.pProjective.rotation;
					// Zeroing the quaternion's x and z leaves only y and w, so the bullet keeps
					// the barrel's yaw and drops its pitch and roll.
					bulletrotation.x = 0;
					bulletrotation.z = 0;
					bulletInst.transform.rotation = bulletrotation;
					bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet [barrel.iBulletID].m_rootscale;
					
					GameCore.Instance.poolEnemyBullets.pushToPool (bulletInst, barrel.iBulletID);
					// Only barrel 0 plays the sound, so a two-barrel volley is heard once. A
					// soundId of -1 means no sound.
					if( barrel == weapon.allBarrels[0])
					{
						int soundId = Utils.GetBulletSoundId(barrel.iBulletID, weapon.bulletSpeed, gameObject.name, weapon.allBarrels.Length);
						if(soundId != -1)
							SoundManager.instance.Play(soundId,1.0f);
					}
						
				}
				
				yield return new WaitForSeconds (weapon.bulletByBulletDt);
			}
			yield return new WaitForSeconds (weapon.spawnBySpawnDt);
		}
	}
	#endregion
	
	#region some overrided functions
	/// <summary>
	/// Repeats BossEnemy's explosion, then tells myBoss one child has died and plays the death
	/// animation.
	/// </summary>
	public override void OnEnemyKilled ()
	{		
		ExplosionEffect (gameObject.name);
		
		//notify boss that one child-boss is death
		myBoss.ChildBossDeath();
		EnemyAnim.SetTrigger("isDeath");
	}
	
	public override void CheckActive ()
	{
		
		if (!isEnemyActive) {				// if not active yet
			if (GameCore.Instance.isReadyStart)
			{	
				
				float distance;
				Vector3 camerapos;
				camerapos.x = 0;
				camerapos.y = gameObject.transform.position.y;
				// Projects a 26.5 degree line down from the camera: the height difference divided
				// by tan 26.5 degrees. A camera 20 units above the enemy gives about 40 units
				// ahead. The enemy wakes when its z is within distanceWakeup of that point.
				distance = (Camera.main.transform.position.y - gameObject.transform.position.y)/Mathf.Tan(26.5F*Mathf.PI/180); 
				camerapos.z = Camera.main.transform.position.z + distance;
				if (transform.position.z - camerapos.z <= distanceWakeup) {
					// This setup runs once, because isEnemyActive sends later calls to the else
					// branch.
					isEnemyActive = true;
					ActivedEnemy.AddToList (gameObject);
					InitColliderInfo ();
					EnemyActiveCB ();
					TimeActive = Time.time;
					InitRotation ();
				}
			}
		} else {				// if already active
			Transform childcam = Camera.main.transform.GetChild (0);
			// More than 20 units behind the camera's first child counts as off screen. Pooled
			// objects are disabled and reported to myBoss; other objects are destroyed without
			// notifying it.
			if (transform.position.z < childcam.position.z - 20) {		// if it goes out of screen
				//deactivate the enemy
				if (isInPool) {
					gameObject.SetActive (false);
					myBoss.ChildBossDeath();
					EnemyAnim.SetTrigger("isDeath");
				}
				else
					Destroy (gameObject);
			}
		}
	}
   #endregion

}
