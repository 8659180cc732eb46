/*
 * A boss child that walks to _initpos and then either stands still or, when _followplayer is set,
 * turns to zero yaw and walks forward. Each frame it passes the speed it uses to the animator.
 * FindAndShoot aims or spins the turret and starts one SpawnBulletWithAnim coroutine for each of
 * the first two barrels. Only barrel 0 fires GunAnim[0]'s Attack trigger.
 */
using UnityEngine;
using System.Collections;

public class SpiderEnemy : BossEnemy
{
	public enum SpiderState{INIT,READY};
	
	public Animator EnemyAnim;
	public Animator[] GunAnim;
	
	[HideInInspector]
	public SpiderState _state;
	[HideInInspector]
	public bool _followplayer;
	
	[HideInInspector]
	public Vector3 _initpos;
	
	
	private float currentspeed;
	
	public override void Move ()
	{
			
			
		switch (_state)
		{
			
		case SpiderState.INIT:
			currentspeed = fSpeed;
			// LookAt every frame keeps it steering at the point. Within 0.25 units it switches to
			// READY and may shoot. At fSpeed 2 and 60 frames per second each step is about 0.033
			// units, well inside that window.
			transform.LookAt(_initpos);
			float dis = Vector3.Distance(transform.position, _initpos);
			if (dis < 0.25f){
				_state = SpiderState.READY;
				canShoot = true;
			}
			break;
		
		case SpiderState.READY:
			if(_followplayer)
			{
				// While yaw is not exactly 0, it creeps at 0.2 and turns toward the identity
				// rotation at up to 45 degrees per second, so a 90 degree yaw takes about 2
				// seconds. At exactly 0 yaw it walks forward at 3.5.
				if(transform.rotation.eulerAngles.y != 0)
				{
					currentspeed = 0.2f;
					transform.rotation = Quaternion.RotateTowards(transform.rotation,Quaternion.identity,Time.deltaTime*45);
				}
				else
					currentspeed = 3.5f;
			}
			else
			{
				currentspeed = 0f;
			}
			
			break;
		}
		// The animator's speed parameter gets the same value used to move this frame.
		EnemyAnim.SetFloat("speed",currentspeed);
		transform.position += transform.forward*Time.deltaTime*currentspeed;
	}
	
	public override void FindAndShoot ()
	{
		if( WeaponRotateType == TurretRotateType.FOLLOW_PLAYER)
			RotateToPlayer ();
		
		if(WeaponRotateType == TurretRotateType.ROTATE_AROUND)
		{
			TurretRotateAround();
		}
		
		// As in the ball boss, shootSync delays barrel 1 by half the bullet interval. Only indexes
		// 0 and 1 are used, so at least two barrels are needed.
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
		if (!weapon.allBarrels [0].isBarrelActive && weapon.allBarrels [0].timeShoot < Time.time) {
			// Both barrels pass GunAnim[0]. The coroutine triggers it only for barrel 0.
			StartCoroutine("SpawnBulletWithAnim",new TurretShootInfo(weapon.allBarrels [0], GunAnim[0]));
			weapon.allBarrels [0].isBarrelActive = true;			
		}
		if (!weapon.allBarrels [1].isBarrelActive && weapon.allBarrels [1].timeShoot < Time.time) {
			StartCoroutine("SpawnBulletWithAnim",new TurretShootInfo(weapon.allBarrels [1], GunAnim[0]));
			weapon.allBarrels [1].isBarrelActive = true;			
		}
	}
	
	#region Special Bullet List
	public IEnumerator SpawnBulletWithAnim (TurretShootInfo info)
	{
		while (true) {
			for (int i=0; i<weapon.totalBulletPerDt; ++i) {
				if (info.barrel == weapon.allBarrels [0])
					GunAnim [0].SetTrigger ("Attack");
				
				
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
   
	#endregion




}
