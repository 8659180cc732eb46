/*
 * Spins the object about its local up axis, or its forward axis when isZAxis is set, at
 * rotateSpeed turns per second. isClockWise picks the positive angle direction, e.g. 0.5 gives 180
 * degrees per second.
 */
using UnityEngine;

public class RotateObj : MonoBehaviour {
	public float rotateSpeed;
	public bool isClockWise = false;
	public bool isZAxis = false;
	
	void Update () {

		if(isClockWise)
		{
			if(isZAxis)
				transform.Rotate(Vector3.forward*360f*rotateSpeed*Time.deltaTime);
			else
				transform.Rotate(Vector3.up*360f*rotateSpeed*Time.deltaTime);
		}
		else
		{
			if(isZAxis)
				transform.Rotate(Vector3.forward*360f*-rotateSpeed*Time.deltaTime);
			else
				transform.Rotate(Vector3.up*360f*-rotateSpeed*Time.deltaTime);
		}
	}
}
