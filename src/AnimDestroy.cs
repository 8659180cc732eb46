/*
 * Counts visibleDuration seconds from Start, then spawns effectInst at this position and destroys
 * this object.
 */
using UnityEngine;

public class AnimDestroy : MonoBehaviour
{
	public float visibleDuration;

	public GameObject effectInst;

	private float timelife;

	void Start()
	{
		// Stores an absolute deadline: starting at 3s with duration 2 expires at 5s.
		timelife = Time.time + visibleDuration;
	}

	void FixedUpdate()
	{
		if (timelife <= Time.time) {
			Instantiate(effectInst, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
	}
}
