/*
 * Sweeps a single long-lived laser back and forth in front of this passive weapon. Init creates
 * the laser hidden with its damage ratio and sets when it should start. Update turns it on once
 * that time passes, and ActiveLaser adds a ping-pong rotation tween.
 */
using UnityEngine;
public class PlayerWeaponScanedLaser : PlayerPassiveWeapon {

	public float DamageRatio;
	public GameObject LaserBullet;
	public float RotateDuration;
	private float ActiveDelay;
	public float TimePerRound;
	private GameObject LaserInstance;
	private bool isShooted = false;
	
	public override void Init(float damageratio = 0,bool isShoot = false,bool isShootNow = false){
		base.Init(damageratio,isShoot,isShootNow);

		// Converts a percentage to a ratio; for example, 30 becomes 0.3.
		DamageRatio = damageratio/100f;

		LaserInstance = Instantiate(LaserBullet,transform.position,LaserBullet.transform.rotation) as GameObject;
		LaserInstance.transform.parent = transform;
		LaserInstance.GetComponent<Laser>().SetDamageRatio(DamageRatio);
		LaserInstance.SetActive(false);
		isShooted = false;
		// When shooting now, the laser activates on the next Update; otherwise it waits 4 seconds.
		if(isShootNow){
			ActiveDelay = Time.time;
		}
		else{
			ActiveDelay = Time.time+4;
		}
	}
	void Update(){
		if(!isActive)
			return;
		if(Time.time>ActiveDelay && !isShooted){
			isShooted = true;
			ActiveLaser();
		}
	}
	private void ActiveLaser(){
		// A duration of 99999 seconds, far longer than a sweep, keeps the laser on.
		LaserInstance.GetComponent<Laser>().SetDuration(99999);

		LaserInstance.SetActive(true);
		TweenRotation TweenRotate = gameObject.AddComponent<TweenRotation>() as TweenRotation;
		// RotateDuration is used as a sweep angle in degrees, centred on zero: 90 swings from -45
		// to 45 around Y, and each leg takes TimePerRound.
		TweenRotate.from = new Vector3(0,-RotateDuration/2,0);
		TweenRotate.to = new Vector3(0,RotateDuration/2,0);
		TweenRotate.style = UITweener.Style.PingPong;
		TweenRotate.duration = TimePerRound;
		TweenRotate.ignoreTimeScale = false;
	}


}
