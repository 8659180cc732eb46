/*
 * Moves a camera rig that, once activated, slides along its own negative forward axis each frame
 * and carries the main player along the player's forward axis at the same speed. It also eases the
 * camera's x toward a scaled copy of the player's x. Speed changes requested through SetSpeed,
 * UseDefaultSpeed or SetTargetSpeed are reached gradually by UpdateSpeed. ShakeAndStop shakes the
 * first child's CamMoveBehavior and halts movement when the shake ends. Each Update does four
 * things in order: it checks for a pending stop, translates, follows the player's x, and then
 * ramps the speed.
 */
using UnityEngine;

public class CamAttMove : MonoBehaviour 
{
	public float moveSpeed;
	bool isMove;
	bool isShakeAndStop;
	float waitStopMove;

	int moveHorizontalDir;

	float Acceletation = 2.5f;
	float MaxCamMove;

	float CamMoveSpeed;

	float MaxDeltaMove;
	float TargetSpeed;
	float DefaultSpeed;

	void Awake(){

		transform.parent.position = Vector3.zero;
		transform.position = new Vector3(0,50,36);  //ForStage1
	}

	void Start () 
	{
		moveHorizontalDir = -1;

		// The camera's x range is the player boundary minus 7, so the camera follows the player
		// across a narrower band.
		MaxCamMove = Const.playerBoundaryOffset[1] - 7f;

		CamMoveSpeed = 12f;

		// This caps each frame's x step at 12/30 = 0.4 units, which is one step of 12 units per
		// second at 30 fps.
		MaxDeltaMove = CamMoveSpeed/30.0f;

		DefaultSpeed = moveSpeed;
		TargetSpeed = moveSpeed;
	}

	void Update () 
	{
		if(isShakeAndStop)
		{
			// Movement stops only after the shake duration set in ShakeAndStop has elapsed.
			if(waitStopMove < Time.time)
			{
				isMove = false;
				isShakeAndStop = false;
			}
		}
		if(isMove)
		{
			transform.Translate(-transform.forward * Time.deltaTime * moveSpeed);
			//if player is dead camera is just a camera.
			if(GameInstance.mainPlayer != null)
				GameInstance.mainPlayer.transform.Translate(GameInstance.mainPlayer.transform.forward * Time.deltaTime * moveSpeed);
		}
		UpdateCameraPos();
		UpdateSpeed();
	}

	public void SetSpeed(float speed, float acceleration = 0)
	{
		if(acceleration > 0)
			Acceletation = acceleration;
		TargetSpeed = speed;
	}

	public float GetSpeed()
	{
		return TargetSpeed;
	}

	public void UseDefaultSpeed(float acceleration = 0)
	{
		if(acceleration > 0)
			Acceletation = acceleration;
		TargetSpeed = DefaultSpeed;
	}

	void UpdateSpeed()
	{
		if(moveSpeed == TargetSpeed)
			return;
		// This snaps to the target inside a 0.25 band. At acceleration 2.5 and a delta time of
		// 0.02, each step is 0.05, so without the snap the speed would step past the target and
		// keep flipping around it.
		if(Mathf.Abs(TargetSpeed - moveSpeed) < 0.25f)
		{
			moveSpeed = TargetSpeed;
			return;
		}
		if(TargetSpeed > moveSpeed)
		{
			moveSpeed += Acceletation *Time.deltaTime;
		}
		else
		{
			moveSpeed -= Acceletation * Time.deltaTime;
		}

	}
	

	void UpdateCameraPos()
	{
		if(MaxCamMove <= 0 || GameInstance.mainPlayer == null)
			return;
		Vector3 TargetPos = transform.position;
		// The player's x is mapped into the camera range. For example, with a boundary of 10,
		// MaxCamMove is 3, so a player at x 5 gives a target x of 1.5.
		TargetPos.x = GameInstance.mainPlayer.transform.position.x * MaxCamMove/ Const.playerBoundaryOffset[1];
		Vector3 pos = transform.position;
		float DeltaMove = TargetPos.x - pos.x;
		// If the gap exceeds 0.8, the camera moves toward the target by deltaTime × 12, capped at
		// 0.4; otherwise it jumps straight to the target.
		if(Mathf.Abs(DeltaMove) > 2*MaxDeltaMove)
		{
			float MoveDis = Time.deltaTime * CamMoveSpeed;
			if(MoveDis > MaxDeltaMove)
				MoveDis = MaxDeltaMove;
			if(pos.x > TargetPos.x)
				pos.x -= MoveDis;
			else
				pos.x += MoveDis;
			transform.position = pos;
		}
		else
		{
			transform.position = TargetPos;
		}
	}

	


	public void ScrollLeft()
	{
		if(transform.position.x <= -3.5f)
			return;

		moveHorizontalDir = 0;
	}
	
	public void ScrollRight()
	{
		if(transform.position.x >= 3.5f)
			return;

		moveHorizontalDir = 1;
	}

	public void MoveActive()
	{
		isMove = true;
	}

	public bool isCamActive()
	{
		return isMove;
	}

	/// <summary>
	/// This does nothing unless child 0 has a CamMoveBehavior, so neither the shake nor the stop
	/// happens without one.
	/// </summary>
	public void ShakeAndStop(float shakeDuration)
	{
		CamMoveBehavior cambehavior = transform.GetChild(0).GetComponent<CamMoveBehavior>();
		if(cambehavior)
		{
			cambehavior.Shake(shakeDuration);
			isShakeAndStop = true;
			waitStopMove = Time.time + shakeDuration;
		}
	}

	public void SetTargetSpeed(float value)
	{
		TargetSpeed = value;
	}
}
