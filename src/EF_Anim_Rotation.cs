/*
 * Rotates the object tocDo degrees around (X, Y, Z) at most once per 10 ms of wall-clock time
 * (100,000 ticks), and only while it is visible.
 */
using UnityEngine;
using System;

public class EF_Anim_Rotation : MonoBehaviour {
	public float X = 0;
	public float Y = 1.0f;
	public float Z = 0;
	private DateTime oldTime;
	public float tocDo = 1.0f;

	void OnBecameVisible(){
		enabled = true;
	}
	void OnBecameInvisible(){
		enabled = false;
	}

	// Update is called once per frame
	void Update () {
		if ((DateTime.Now.Ticks - oldTime.Ticks) > 1e+005) {
			oldTime = DateTime.Now;
			transform.Rotate (new Vector3 (X, Y, Z), tocDo);
		}
	}
}
