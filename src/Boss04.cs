/*
 * Runs a tank boss that backs along its own forward axis, scrolls its tread texture, leaves track
 * marks at two wheel points and turns its turret toward the ground under the player. Init builds
 * two pools of hidden marks under one new root object. On the first frame ReadyForSign holds,
 * Update places the opening marks, starts the dust and cuts the weapon count by 3. After that, a
 * pair of marks is placed each time z has risen by more than WheelSize. While death is pending,
 * the tread scroll and dust stop.
 */
using Random = UnityEngine.Random;
using UnityEngine;

public class Boss04 : FUBoss {
	/// <summary>
	/// Pool sizes: 30 track marks and 2 opening marks, all created up front in InitPoolSign.
	/// </summary>
	const int lengPoolWheelSign = 30;
	const int lengPoolFirstSign = 2;
	public GameObject TankWheel;
	public GameObject TankRotate;
	public float RotateSpeed;
	/// <summary>
	/// Distance in z between successive pairs of track marks.
	/// </summary>
	float WheelSize = 5.9f;

	bool isUpdateWheel;
	float lastposcreatewheel;

	public GameObject WheelSign;
	public GameObject FirstSign;
	PoolManager poolWheelSign;
	PoolManager poolFirstSign;
	
	Transform wheelpoint1;
	Transform wheelpoint2;
	
	bool setchild = false;

	public override void UpdateMove()
	{
		if(isActiveMove == true)
        	transform.position+=-transform.forward*Time.deltaTime*moveSpeed;
	}

	public override void Init()
	{
		base.Init();

		isUpdateWheel = false;

		// The first two children of TankWheel are the two points where marks are placed.
		wheelpoint1 = TankWheel.transform.GetChild(0);
		wheelpoint2 = TankWheel.transform.GetChild(1);
		
		InitPoolSign();
    }

	void InitPoolSign()
	{		
		poolFirstSign = new PoolManager(1);
		poolWheelSign = new PoolManager(1);

		// One root named "RootFirstSign" holds the marks of both pools, so placed marks do not
		// move with the tank.
		GameObject root = new GameObject();
		root.name = "RootFirstSign";
		for(int i = 0; i < lengPoolWheelSign; i++)
		{
			GameObject sign = Instantiate(WheelSign,wheelpoint1.position, WheelSign.transform.rotation) as GameObject;
			sign.transform.parent = root.transform;
			sign.SetActive(false);
			poolWheelSign.pushToPools(sign, 0, lengPoolWheelSign);	
		}
		
		for(int i = 0; i < lengPoolFirstSign; i++)
		{
			GameObject sign = Instantiate(FirstSign,wheelpoint1.position, FirstSign.transform.rotation) as GameObject;
			sign.transform.parent = root.transform;
			sign.SetActive(false);
			poolFirstSign.pushToPools(sign, 0, lengPoolFirstSign);	
		}
	}

	void PlayDust(bool istrue)
	{
		// play the dust
		for(int i = 0; i < TankWheel.transform.childCount; i++)
		{
			Transform dust = TankWheel.transform.GetChild(i);
			if(dust.gameObject.particleSystem)
			{
				if(istrue == true)
					dust.gameObject.particleSystem.Play();
				else
					dust.gameObject.particleSystem.Stop();
			}
		}
	}

	public override void UpdateDeathBehavior() {
	}

	public override void Update()
	{
		base.Update();

		if(isActiveMove == true)
		{
			UVBumpScroll scroll = TankWheel.GetComponent<UVBumpScroll>();
			if(scroll)
				scroll.speed = -2.2f;
		}

		if(isUpdateWheel == false && ReadyForSign)
		{
			isUpdateWheel = true;
			lastposcreatewheel = transform.position.z;

			// play the first sign
			GameObject signfirst1 = poolFirstSign.popFromPool( 0 );
			signfirst1.transform.position = wheelpoint1.position;
			signfirst1.transform.rotation = FirstSign.transform.rotation;
			// Each mark is pushed straight back after it is placed and before it is shown, so the
			// pool still holds it while it is visible.
			poolFirstSign.pushToPools(signfirst1, 0, lengPoolFirstSign);
			signfirst1.SetActive (true);
			
			GameObject signfirst2 = poolFirstSign.popFromPool( 0 );
			signfirst2.transform.position = wheelpoint2.position;
			signfirst2.transform.rotation = FirstSign.transform.rotation;
			poolFirstSign.pushToPools(signfirst2, 0, lengPoolFirstSign);
			signfirst2.SetActive (true);

			PlayDust(true);

			// Done only once, together with the opening marks: the weapon count drops by 3.
			int NumWeapon = getNumWeapons();	
			setNumWeapons( NumWeapon - 3);
		}

		if(isActiveMove && ReadyForSign)
		{
			UpdateCreateWheelSign();
			if(LookAtPlayer == true)
				LookAtTarget();
		}
		
		if(isWaitForDeath)
		{
			UVBumpScroll bumpscript = TankWheel.GetComponent<UVBumpScroll>();
			if( bumpscript)
				bumpscript.speed = 0;
			
			// play the dust
			PlayDust(false);
		}
	}

	public void LookAtTarget()
	{
		// find the vector pointing from our position to the target
		Vector3 PositionCamera = GameInstance.mainPlayer.transform.position;
		// The target is the hit point found from the player's position at the turret's height.
		// Slerp with deltaTime * RotateSpeed turns the turret a fraction of the remaining angle
		// each frame rather than at a fixed rate.
		Vector3 targetpos = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(PositionCamera, TankRotate.transform.position.y); 
		Quaternion q = Quaternion.LookRotation(targetpos - TankRotate.transform.position);
		TankRotate.transform.rotation = Quaternion.Slerp(TankRotate.transform.rotation, q, Time.deltaTime * RotateSpeed);
	}

	public void RotateToTarget(Vector3 target)
	{
		Vector3 targetDir = target - TankRotate.transform.position;
		Vector3 forward = TankRotate.transform.forward;

		float angle = Vector3.Angle( targetDir, forward);
		Vector3 cross = Vector3.Cross(targetDir, forward);

		// Turns by RotateSpeed * deltaTime degrees around y, with the sign of cross.y choosing the
		// side. When less than one step remains, it turns by the exact angle. With RotateSpeed 90
		// and a 0.02 s frame, each step is 1.8 degrees.
		if(angle > RotateSpeed * Time.deltaTime)
		{
			if(cross.y > 0)
				TankRotate.transform.Rotate(0, -RotateSpeed * Time.deltaTime , 0);
			else
				TankRotate.transform.Rotate(0, RotateSpeed * Time.deltaTime , 0);
		}
		else
		{
			if(cross.y > 0)
				TankRotate.transform.Rotate(0, -angle, 0); 
			else
				TankRotate.transform.Rotate(0, angle, 0); 
		}
	}
	
	void UpdateCreateWheelSign()
	{
		// Only a rise in z larger than WheelSize places marks. For example, a last z of 10 and a
		// current z of 16 gives 6, which is more than 5.9, so a pair is placed and 16 becomes the
		// new reference.
		if(transform.position.z - lastposcreatewheel > WheelSize)
		{
			lastposcreatewheel = transform.position.z;

			GameObject wheelsign1 = poolWheelSign.popFromPool( 0 );
			wheelsign1.transform.position = wheelpoint1.position;
			wheelsign1.transform.rotation = WheelSign.transform.rotation;
			poolWheelSign.pushToPools(wheelsign1, 0, lengPoolWheelSign);
			wheelsign1.SetActive (true);

			GameObject wheelsign2 = poolWheelSign.popFromPool( 0 );
			wheelsign2.transform.position = wheelpoint2.position;
			wheelsign2.transform.rotation = WheelSign.transform.rotation;
			poolWheelSign.pushToPools(wheelsign2, 0, lengPoolWheelSign);
			wheelsign2.SetActive (true);
		}
	}
}
