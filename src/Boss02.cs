/*
 * Runs a tank boss that, while active, drives along its negative forward axis, scrolls its wheel
 * texture and turns its turret toward the player. Init must run before Update, because it reads
 * the two wheel points and fills the sign pools. Once ReadyForSign is true, the first two signs
 * are placed and dust starts. After that a pair of track signs is dropped each time z grows by
 * more than WheelSize. While waiting for death, the tread scrolling and dust stop.
 */
using UnityEngine;

public class Boss02 : FUBoss {
	
	/// <summary>
	/// Pool sizes: 30 wheel-track signs and 2 first signs.
	/// </summary>
	private const int lengPoolWheelSign = 30;
	private const int lengPoolFirstSign = 2;
	
	[HideInInspector]
	public GameObject TankWheel;
	private bool isUpdateWheel=false;
	private float lastposcreatewheel;
	public GameObject WheelSign;
	public GameObject FirstSign;
	
	PoolManager poolWheelSign;
	PoolManager poolFirstSign;
	
	/// <summary>
	/// The z distance between successive pairs of track signs.
	/// </summary>
	private float WheelSize = 5.9f;
	private Transform wheelpoint1;
	private Transform wheelpoint2;
	
	public GameObject TankRotate;
	public float RotateSpeed;
	
	public override void UpdateMove () {
		if(isActiveMove) {			
			base.transform.position += -base.transform.forward * Time.deltaTime * moveSpeed;
		}
	}
	
	public override void Init ()
	{
		base.Init ();
		isUpdateWheel = false;
		
		// TankWheel needs at least two children. Their positions are where signs are placed.
		wheelpoint1 = TankWheel.transform.GetChild(0);
		wheelpoint2 = TankWheel.transform.GetChild(1);
		InitPoolSign();
	}
	
	/// <summary>
	/// Creates all signs inactive at wheelpoint1 and parents them under a new root object, so the
	/// pools never instantiate during play.
	/// </summary>
	void InitPoolSign()
	{
		poolFirstSign = new PoolManager(1);
		poolWheelSign = new PoolManager(1);
		
		GameObject root = new GameObject();
		root.name = "RootFirstSign";
		
		for(int i = 0;i<lengPoolWheelSign;i++)
		{
			GameObject sign = Instantiate(WheelSign,wheelpoint1.position,WheelSign.transform.rotation) as GameObject;
			sign.transform.parent = root.transform;
			sign.SetActive(false);
			poolWheelSign.pushToPools(sign,0,lengPoolWheelSign);
		}
		for(int i = 0;i<lengPoolFirstSign;i++)
		{
			GameObject sign = Instantiate(FirstSign,wheelpoint1.position,FirstSign.transform.rotation) as GameObject;
			sign.transform.parent = root.transform;
			sign.SetActive(false);
			poolFirstSign.pushToPools(sign,0,lengPoolFirstSign);
		}
	}
	
	/// <summary>
	/// Plays or stops the particle system on each TankWheel child that has one.
	/// </summary>
	void PlayDust(bool istrue)
	{
		for(int i = 0;i<TankWheel.transform.childCount;i++)
		{
			Transform tran = TankWheel.transform.GetChild(i);
			if(tran.gameObject.particleSystem)
			{
				if(istrue)
					tran.gameObject.particleSystem.Play();
				else
					tran.gameObject.particleSystem.Stop();
			}
		}
	}
	
	/// <summary>
	/// Left empty, so no death behavior runs here.
	/// </summary>
	public override void UpdateDeathBehavior()
	{
	}
	
	public override void Update ()
	{
		base.Update ();
		if(isActiveMove)
		{
			UVBumpScroll uv = TankWheel.GetComponent<UVBumpScroll>();
			if(uv)
			{
				uv.speed = -2.2f;
			}
		}
		
		// One-time start when signs become allowed. It records the starting z, places the first
		// signs, starts the dust and lowers the weapon count by 2.
		if(!isUpdateWheel && ReadyForSign)
		{
			isUpdateWheel = true;
			
			lastposcreatewheel = this.transform.position.z;
				
			// The object is pushed straight back into slot 0 while left active, so signs are
			// recycled from the pool instead of being created.
			GameObject obj = poolFirstSign.popFromPool(0);
			obj.transform.position = wheelpoint1.position;
			obj.transform.rotation = FirstSign.transform.rotation;
			poolFirstSign.pushToPools(obj,0,lengPoolFirstSign);
			obj.SetActive(true);
			
			GameObject obj1 = poolFirstSign.popFromPool(0);
			obj1.transform.position = wheelpoint2.position;
			obj1.transform.rotation = FirstSign.transform.rotation;
			poolFirstSign.pushToPools(obj1,0,lengPoolFirstSign);
			obj1.SetActive(true);

			PlayDust(true);
			
			int numWeapons = getNumWeapons();
			setNumWeapons(numWeapons-2);
		}
		if(isActiveMove && ReadyForSign)
		{
			UpdateCreateWheelSign();
			LookAtTarget();
		}
		
		// Runs every frame while waiting for death, keeping the treads still and the dust off.
		if(isWaitForDeath) {
			UVBumpScroll uv = TankWheel.GetComponent<UVBumpScroll>();
			if(uv)
			{
				uv.speed = 0;
			}
			PlayDust(false);
		}
	}
	
	/// <summary>
	/// Flattening the target to the turret's height keeps the turn to yaw only. The Slerp fraction
	/// is deltaTime × RotateSpeed; for example, RotateSpeed 2 at 60 fps covers about 3% of the
	/// remaining angle each frame.
	/// </summary>
	public void LookAtTarget()
	{
		Vector3 target = GameInstance.mainPlayer.transform.position;
		target.y = TankRotate.transform.position.y;
		Quaternion rotateTar = Quaternion.LookRotation(target-TankRotate.transform.position);
		TankRotate.transform.rotation = Quaternion.Slerp(TankRotate.transform.rotation,rotateTar,Time.deltaTime*RotateSpeed);
	}
	
	/// <summary>
	/// Turns by at most RotateSpeed × deltaTime degrees, with the direction taken from the sign of
	/// the cross product's y. For example, RotateSpeed 90 at a deltaTime of 0.02 gives steps of 1.8
	/// degrees, and a remaining 1 degree is covered in a single step.
	/// </summary>
	public void RotateToTarget(Vector3 target)
	{
		Vector3 directionTo = target - TankRotate.transform.position;
		Vector3 directionForward = TankRotate.transform.forward;
		
		float angle = Vector3.Angle(directionTo,directionForward);
		Vector3 normalCompare = Vector3.Cross(directionTo,directionForward);
		
		if(angle > RotateSpeed * Time.deltaTime)
		{
			if(normalCompare.y > 0)
				TankRotate.transform.Rotate(0,-RotateSpeed * Time.deltaTime,0);
			else
				TankRotate.transform.Rotate(0,RotateSpeed * Time.deltaTime,0);
		}
		else 
		{
			if(normalCompare.y > 0)
				TankRotate.transform.Rotate(0,-angle,0);
			else
				TankRotate.transform.Rotate(0,angle,0);
		}
	}
	
	void UpdateCreateWheelSign()
	{
		// Example: if lastposcreatewheel is 10 and z is now 16, the difference of 6 exceeds 5.9. A
		// pair of signs drops and the mark moves to 16.
		if(this.transform.position.z - lastposcreatewheel > WheelSize)
		{
			lastposcreatewheel = this.transform.position.z;
			GameObject obj = poolWheelSign.popFromPool(0);
			obj.transform.position = wheelpoint1.position;
			obj.transform.rotation = WheelSign.transform.rotation;
			poolWheelSign.pushToPools(obj,0,lengPoolWheelSign);
			obj.SetActive(true);
			
			GameObject obj1 = poolWheelSign.popFromPool(0);
			obj1.transform.position = wheelpoint2.position;
			obj1.transform.rotation = WheelSign.transform.rotation;
			poolWheelSign.pushToPools(obj1,0,lengPoolWheelSign);
			obj1.SetActive(true);
		}
	}
}
