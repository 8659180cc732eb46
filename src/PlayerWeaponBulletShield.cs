/*
 * Builds a ring of bullets around this passive weapon that do not move and are not destroyed when
 * they hit, then, after a start delay, shows them and animates the ring. Init creates the bullets
 * hidden and sets the activation time. Update waits for that time and acts once, calling
 * ActiveBulletShield. ActiveBulletShield turns the bullets on and adds tweens that spin the ring
 * and scale it between the inner and outer radius.
 */
using UnityEngine;
public class PlayerWeaponBulletShield : PlayerPassiveWeapon {
	public float DamageRatio;

	public int NumberOfBullet;
	public GameObject BulletObj;
	public float TimePerRound;

	public float TimeMinToMax;
	public float MaxRadius;
	public float MinRadius;
	private float ActiveDelay;

	private GameObject[] BulletsInstance;
	private bool isShooted = false;
	private TweenScale tweenscaleinit;
	private TweenScale tweenscaleattack;
	public override void Init(float damageratio = 0,bool isShoot = false,bool isShootNow = false){
		base.Init(damageratio,isShoot,isShootNow);
		isShooted = false;
		BulletsInstance = new GameObject[NumberOfBullet];
		// Bullets are spaced evenly around the Y axis; for example, 4 bullets sit 90 degrees
		// apart.
		float anglepreDegree = 360/NumberOfBullet;
		// damageratio arrives as a percentage: 50 becomes 0.5, so a total fire damage of 200 gives
		// each bullet 100.
		DamageRatio = damageratio/100f;
		int totaldamage = GameInstance.mainPlayerInfo.GetTotalFireDamage()+GameInstance.mainPlayerInfo.GetFixDamage();
		for (int i = 0; i < NumberOfBullet; i++) {
			BulletsInstance[i] = Instantiate(BulletObj,transform.position,Quaternion.identity) as GameObject;
			BulletsInstance[i].transform.parent = transform;
			BulletsInstance[i].transform.Rotate(0,i*anglepreDegree,0);
			// Each bullet is pushed out along its own rotated forward to MaxRadius. Scaling the
			// parent later pulls this distance in toward MinRadius.
			BulletsInstance[i].transform.position += BulletsInstance[i].transform.forward * MaxRadius;

			BulletsInstance[i].SetActive(false);

			PlayerBulletMove move = BulletsInstance[i].GetComponent<PlayerBulletMove>();
			if(move){
				move.Init();
				move.SetDamage(Mathf.FloorToInt(totaldamage*DamageRatio));
				// Zero speed and surviving hits keep the bullets on the ring as a shield instead
				// of letting them fly off.
				move.fSpeed = 0;
				move.DestroyWhenHitEnemy = false;
			}
		}
		// When shooting now, the shield activates on the next Update; otherwise it waits 4
		// seconds.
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
			// The flag makes activation happen only once per Init.
			isShooted = true;
			ActiveBulletShield();
		}
	}
	private void ActiveBulletShield(){
		for (int i = 0; i < BulletsInstance.Length; i++) {
			BulletsInstance[i].SetActive(true);
		}
		TweenRotation TweenRotate = gameObject.AddComponent<TweenRotation>() as TweenRotation;
		TweenRotate.from = Vector3.zero;
		TweenRotate.to = new Vector3(0,360,0);
		TweenRotate.style = UITweener.Style.Loop;
		TweenRotate.duration = TimePerRound;
		TweenRotate.ignoreTimeScale = false;

		// This scale factor brings the outer ring in to MinRadius; for example, MinRadius 2 and
		// MaxRadius 4 give 0.5.
		float scaleradius = MinRadius/MaxRadius;
		tweenscaleinit = gameObject.AddComponent<TweenScale>() as TweenScale;
		tweenscaleinit.from = new Vector3(0,0,0);
		tweenscaleinit.to = new Vector3(scaleradius,scaleradius,scaleradius);
		tweenscaleinit.style = UITweener.Style.Once;
		// The ring grows from nothing to the inner ring over a share of TimeMinToMax; with a
		// factor of 0.5 and TimeMinToMax 2, this takes 1 second.
		tweenscaleinit.duration = scaleradius*TimeMinToMax;
		tweenscaleinit.ignoreTimeScale = false;
		// The callback is hooked up by method name, so renaming DisableTweenInit breaks it.
		tweenscaleinit.AddOnFinished(new EventDelegate(this, "DisableTweenInit"));

		tweenscaleattack = gameObject.AddComponent<TweenScale>() as TweenScale;
		tweenscaleattack.from = new Vector3(scaleradius,scaleradius,scaleradius);
		tweenscaleattack.to = new Vector3(1,1,1);
		tweenscaleattack.style = UITweener.Style.PingPong;
		tweenscaleattack.duration = (1-scaleradius)*TimeMinToMax;
		// This tween starts once the opening tween's time has passed, then swings the ring between
		// inner scale (0.5) and outer scale (1), taking 1 second each way in the example.
		tweenscaleattack.delay = scaleradius*TimeMinToMax;
		tweenscaleattack.ignoreTimeScale = false;
	}
	public void DisableTweenInit(){
		tweenscaleinit.enabled = false;
	}
}
