/*
 * Steers an enemy aircraft. Init sets aiMoveType to 1 before the base initialisation, and Move
 * dispatches on that mode each time it runs. Modes 1 to 3 follow one pattern: once the aircraft's
 * viewport depth drops to a threshold, they set a ready flag and schedule the object's
 * destruction. From then on they turn it about the Y axis toward a target by a capped step and
 * raise fSpeed until it reaches 10. Mode 0 flies straight ahead at a fixed speed of 5.
 */
using UnityEngine;

public class Aircraft : Enemy
{
	int aiMoveType;
	
	Vector3 TargetForP1;
	bool isReadyForTarget;
	bool isReadyForPath;
	
	
	/// <summary>
	/// Replaces a zero fSpeed with 5, because modes 1 to 3 scale their forward step by fSpeed and
	/// would otherwise not move until the ready flag starts adding to it.
	/// </summary>
	public override void UsedMyConst ()
	{
		if (fSpeed == 0)
			fSpeed = 5;
	}
	
	
	void CheckForAircraftAI ()
	{	
		// ------ Note ------ //
		// We only use aiMoveType 1 for now //
		// ------------------- //
		
		aiMoveType = 1;
	}
	
	// Use this for initialization
	public override void Init ()
	{
		// Must run before Move reads aiMoveType, which otherwise keeps its default of 0.
		CheckForAircraftAI ();
		
		if (isEnemyActive) {
			switch (aiMoveType) {
			case 1:
				break;
			case 0:
				break;
			}
		}
		
		base.Init ();
	}
	
	// Update is called once per frame
	public override void Move ()
	{
		switch (aiMoveType) {
		case 3:
			UpdateFindPath2 ();
			break;
		case 2:
			UpdateFindPath1 ();
			break;
		case 1:
			UpdateFollowTarget ();
			break;
		case 0:
			transform.position += transform.forward * Time.deltaTime * 5;
			break;
		}
	}
	
	void UpdateFindPath2 ()
	{
		// Viewport z is the depth in front of the main camera. At 31 or less the target is x=0,
		// 2.5 ahead. At 30.5 or less it becomes x=6 or x=-6 on the aircraft's own side, 2.5
		// behind. Both are recomputed every frame the condition holds, so the target keeps
		// tracking the aircraft's current z.
		if (Camera.main.WorldToViewportPoint (transform.position).z <= 31f) {
			isReadyForPath = true;
			float x_pos = 0f;
			TargetForP1 = new Vector3 (x_pos, 20f, transform.position.z + 2.5f);
			
			if (Camera.main.WorldToViewportPoint (transform.position).z <= 30.5f) {
				if (transform.position.x > 0)
					x_pos = 6f;
				else
					x_pos = -6f;
				TargetForP1 = new Vector3 (x_pos, 20f, transform.position.z - 2.5f);
			}
			Destroy (gameObject, 10f);
		}
		
		
		if (isReadyForPath) {
			Vector3 targetDir = TargetForP1 - transform.position;
			Vector3 forward = transform.forward;
			// Vector3.Angle is unsigned, so the sign of the cross product's y picks the turn
			// direction. A positive y turns by a negative angle. Each turn is capped at 0.75
			// degrees, and a smaller gap such as 0.3 degrees is closed in one step.
			float rotateangle = Vector3.Angle (targetDir, forward);
			Vector3 cross = Vector3.Cross (targetDir, forward);
			if (rotateangle > 0.75f) {
				if (cross.y > 0) {
					transform.Rotate (0f, -0.75f, 0f);
				} else {
					transform.Rotate (0f, 0.75f, 0f);
				}
			} else {
				if (cross.y > 0) {
					transform.Rotate (0f, -rotateangle, 0f);
				} else {
					transform.Rotate (0f, rotateangle, 0f);
				}
			}
		}
		transform.position += transform.forward * Time.deltaTime * fSpeed;
		
		// Acceleration starts only after the ready flag is set and stops once speed is 10 or more.
		// It adds a fixed amount each frame, so the last step can overshoot 10.
		if (isReadyForPath && fSpeed < 10) {
			fSpeed += DELTA_TIME_CORRECT_COLLIDER;
		}
	}
	
	
	void UpdateFindPath1 ()
	{
		// Aims across the screen. An aircraft at positive x heads for x=-12, otherwise for x=12, 2
		// units behind its current z, and is destroyed after 5 seconds. Turns are capped at 0.5
		// degrees per frame.
		if (Camera.main.WorldToViewportPoint (transform.position).z <= 31f) {
			isReadyForPath = true;
			float x_pos;
			if (transform.position.x > 0)
				x_pos = -12f;
			else
				x_pos = 12f;
			TargetForP1 = new Vector3 (x_pos, 20f, transform.position.z - 2f);
			Destroy (gameObject, 5f);
		}
		
		if (isReadyForPath) {
			Vector3 targetDir = TargetForP1 - transform.position;
			Vector3 forward = transform.forward;
			float rotateangle = Vector3.Angle (targetDir, forward);
			Vector3 cross = Vector3.Cross (targetDir, forward);
			if (rotateangle > 0.5f) {
				if (cross.y > 0) {
					transform.Rotate (0f, -0.5f, 0f);
				} else {
					transform.Rotate (0f, 0.5f, 0f);
				}
			} else {
				if (cross.y > 0) {
					transform.Rotate (0f, -rotateangle, 0f);
				} else {
					transform.Rotate (0f, rotateangle, 0f);
				}
			}
		}
		transform.position = transform.position + transform.forward * Time.deltaTime * fSpeed;
		
		if (isReadyForPath && fSpeed < 10) {
			fSpeed += DELTA_TIME_CORRECT_COLLIDER;
		}
	}
	
	void UpdateFollowTarget ()
	{
		// Sets the ready flag at viewport depth 31.5. From then on it homes on the main player's
		// current position with the same 0.75 degree capped turn.
		if (Camera.main.WorldToViewportPoint (transform.position).z <= 31.5f) {
			isReadyForTarget = true;
			Destroy (gameObject, 5f);
		}
		
		if (isReadyForTarget) {
			Vector3 targetDir = GameInstance.mainPlayer.transform.position - transform.position;
			Vector3 forward = transform.forward;
			float rotateangle = Vector3.Angle (targetDir, forward);
			Vector3 cross = Vector3.Cross (targetDir, forward);
			if (rotateangle > 0.75f) {
				if (cross.y > 0) {
					transform.Rotate (0f, -0.75f, 0f);
				} else {
					transform.Rotate (0f, 0.75f, 0f);
				}
			} else {
				if (cross.y > 0) {
					transform.Rotate (0f, -rotateangle, 0f);
				} else {
					transform.Rotate (0f, rotateangle, 0f);
				}
			}
		}
		
		transform.position += transform.forward * Time.deltaTime * fSpeed;
		
		if (isReadyForTarget && fSpeed < 10) {
			fSpeed += DELTA_TIME_CORRECT_COLLIDER;
		}
	}
}
