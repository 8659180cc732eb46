/*
 * Keeps the boss itself still and moves the camera in steps. Activation stops the camera. Each
 * newly active weapon restarts the camera at default speed until it has covered the next distance
 * in distancecameramove, and then it stops again. Weapon changes after the last distance are
 * ignored.
 */
using UnityEngine;

public class Boss05 : FUBoss {
	public float[] distancecameramove;
	int currentmovestep = 0;
	float cameraspeed;
	bool isupdatecameramovetime = false;
	float timemovecamera;
	
	public override void Init()
	{
		base.Init();
    }
	
	public override void UpdateMove()
	{

	}
	
	public override void UpdateDeathBehavior()
	{

	}

	public override void NotifyNewWeaponActive(int weaponActiveID)
	{
		if(currentmovestep >= distancecameramove.Length)
			return;

		GameInstance.cameraMoveProjectile.GetComponent<CamAttMove>().UseDefaultSpeed(5);
		isupdatecameramovetime = true;
		// The duration is the distance divided by the speed read at the last stop, so 20 at a
		// speed of 4 gives 5 s.
		timemovecamera = Time.time + distancecameramove[currentmovestep] / cameraspeed;
		currentmovestep++;
	}
	
	public override void UpdateCameraMove()
	{
		if(isupdatecameramovetime)
		{	
			if(Time.time > timemovecamera)
			{
				StopCamera();
				isupdatecameramovetime = false;
			}
		}
	}

	void StopCamera()
	{
		cameraspeed = GameInstance.cameraMoveProjectile.GetComponent<CamAttMove>().moveSpeed;
		GameInstance.cameraMoveProjectile.GetComponent<CamAttMove>().SetSpeed(0, 5);
	}

	public override void OnBossActived()
	{
		StopCamera();
		
		currentmovestep = 0;
		isupdatecameramovetime = false;
	}
}
