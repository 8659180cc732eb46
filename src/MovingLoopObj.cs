/*
 * Each frame moves and spins the object, and can pulse its scale, all from inspector settings.
 * Translate and Rotate work in local space. Both speeds are raised to at least 1 and written back
 * to their fields. Scaling changes every axis by the same step and reverses whenever any axis
 * leaves the range from minScale to maxScale.
 */
using UnityEngine;

public class MovingLoopObj : MonoBehaviour {
	public float speedMoving;
	public float maxDistance = -1;
	public bool isXMovingAxis = false;	
	public bool isYMovingAxis = false;
	public bool isZMovingAxis = false;
	public float speedRotating;
	public bool isXRotatingAxis = false;
	public bool isYRotatingAxis = false;	
	public bool isZRotatingAxis = false;	
	
	public float perScale;
	public float minScale = 0.2f;
	public float maxScale = 1.2f;
	public int speedScale = 10;	
	public bool isScaling = false;	
	
	private float isChangeScale = 1;
	private bool isLimitScale = false;	
	
	private Vector3 originalPos;
	private bool isLoop = false;
	private int moveDir = 1;
	
	
	void Start () {
		originalPos = transform.position;
		moveDir = 1;
	}
	
	// Update is called once per frame
	void Update () {
		UpdateMove();
		UpdateRotate();
		UpdateScale();
	}
	
	void UpdateMove()
	{
		// isLoop just mirrors whether maxDistance differs from -1, so the setting can change at
		// runtime.
		if(!isLoop && maxDistance != -1)
			isLoop = true;
		if(isLoop && maxDistance == -1)
			isLoop = false;
		
		if(isLoop)
        {
            // Distance is measured from the world position stored at Start. The direction flips on
            // every frame the object is at or beyond the limit.
            if (Vector3.Distance(transform.position, originalPos) >= maxDistance)
            {
                if (moveDir == 1)
                    moveDir = -1;
                else
                    moveDir = 1;
            }
        }

		float x = 0f;
		float y = 0f;
		float z = 0f;
		// A speed of 0.5, say, becomes 1.
		speedMoving = (speedMoving <= 1f) ? 1f : speedMoving;
		if(isXMovingAxis)
			x = moveDir*speedMoving*Time.deltaTime;
		if(isYMovingAxis)
			y = moveDir*speedMoving*Time.deltaTime;
		if(isZMovingAxis)
			z = moveDir*speedMoving*Time.deltaTime;		
		transform.Translate(x, y, z);
	}

	void UpdateRotate()
	{
		Vector3 rotateAxis = new Vector3(0, 0, 0);
		
		if(isXRotatingAxis) rotateAxis.x = 1f;
		else rotateAxis.x = 0f;		
		if(isYRotatingAxis) rotateAxis.y = 1f;
		else rotateAxis.y = 0f;		
		if(isZRotatingAxis) rotateAxis.z = 1f;
		else rotateAxis.z = 0f;
		
		speedRotating = (speedRotating <= 1f) ? 1f : speedRotating;
		// Enabling two axes turns about their sum, at speedRotating degrees per second on each.
		transform.Rotate(rotateAxis*speedRotating*Time.deltaTime);
	}
	
	void UpdateScale()
	{
		// Each axis changes by 0.1 × speedScale per second, e.g. speedScale 10 changes it by 1 per
		// second.
		Vector3 scale = new Vector3(0.1f, 0.1f, 0.1f);
		
		if(isScaling)
		{
			if (transform.localScale.x < minScale || transform.localScale.y < minScale || transform.localScale.z < minScale || transform.localScale.x > maxScale || transform.localScale.y > maxScale ||  transform.localScale.z > maxScale)
				isLimitScale = true;
			else
				isLimitScale = false;
			if(isLimitScale)	
			{
				isLimitScale = false;
				// isChangeScale starts at 1, so the object shrinks first.
				isChangeScale *= -1;
			}
			speedScale = (speedScale <= 1) ? 1 : speedScale;
			transform.localScale -= scale*isChangeScale*Time.deltaTime*speedScale;
		}
	}
}
