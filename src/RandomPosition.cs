/*
 * Drifts the object smoothly on sine waves, one per axis, with amplitudes x, y and z. Each wave's
 * phase is a random offset picked at Start.
 */
using UnityEngine;

public class RandomPosition : MonoBehaviour 
{
		
	float rangeX;
	float rangeY;
	float rangeZ;
	
	public int fps = 30;
	public float x = 1.0f;
	public float y = 2.0f;
	public float z = 3.0f;


	void Start () 
	{
		rangeX = GameCore.Instance.RandomRange(0.0f, x);
		rangeY = GameCore.Instance.RandomRange(0.0f, y);
		rangeZ = GameCore.Instance.RandomRange(0.0f, z);
	}
	
	void Update () {
		// random vector float position
		Vector3 pos = new Vector3(Time.deltaTime * Mathf.Sin((Time.time + rangeX))* x, Time.deltaTime * Mathf.Sin((Time.time + rangeY))* y, Time.deltaTime * Mathf.Sin((Time.time + rangeZ))* z);
		// The offset is scaled by deltaTime twice, e.g. at 30 fps with x = 1 the object moves at
		// most about 0.0011 units per frame.
		transform.position = transform.position + pos * Time.deltaTime;
	}

	
}
