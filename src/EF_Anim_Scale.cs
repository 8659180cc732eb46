/*
 * After SDelay seconds of wall-clock time, starts one coroutine that samples the three curves by
 * elapsed seconds. The samples are written to local position, rotation (as Euler angles) and/or
 * scale, as isPosition, isRotation and isScale select. Samples come SFrameRate times per second.
 * Without isLoop sampling stops after tocDo seconds; with it, sampling goes on forever. Clearing
 * SIsDelay makes the start one-shot. Disabling when invisible stops Update but not a coroutine
 * already running.
 */
using UnityEngine;
using System.Collections;
using System;

public class EF_Anim_Scale : MonoBehaviour {
	public AnimationCurve XCurve = new AnimationCurve(new Keyframe(0, 0, 0, 0),	new Keyframe(0, 0, 0, 0));
	public AnimationCurve YCurve = new AnimationCurve(new Keyframe (0, 1, 0, 0), new Keyframe (1, 0, 0, 0));
	public AnimationCurve ZCurve = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe (0,0,0,0));
	public float XBegin = 1f;
	public float XEnd = 1f;
	public float YBegin = 1f;
	public float YEnd = 0f;
	public float ZBegin = 1f;
	public float ZEnd = 1f;
	public bool isFree = false;
	public bool SIsDelay = true;
	public float SFrameRate = 15f;
	public bool isLoop = false;
	public float tocDo = 1f;
	public float SDelay = 0.0f;
	private System.DateTime oldTime;
	public bool isPosition;
	public bool isScale = true;
	public bool isRotation;

	
	void OnBecameVisible(){
		enabled = true;
	}
	void OnBecameInvisible(){
		enabled = false;
	}

	// Use this for initialization
	void Start () {
		oldTime = DateTime.Now;
	}

	// Update is called once per frame
	void Update () {
		// Ticks divided by 1e7 gives seconds. With SDelay 0.5, the coroutine starts once more than
		// 5,000,000 ticks have passed.
		if (((DateTime.Now.Ticks - oldTime.Ticks)/1.0e7)> SDelay&&SIsDelay) {
			// Resetting oldTime here makes curve time start at zero when the animation starts.
			oldTime = DateTime.Now;
			StartCoroutine (updateTiling ());
			SIsDelay = false;
		}
	}

	IEnumerator updateTiling(){
		if (!isLoop) {
			// With tocDo 1 and SFrameRate 15 there are about 15 samples. The final pose is the
			// last sample, which can fall short of the curve's end.
			while ((DateTime.Now.Ticks - oldTime.Ticks) / 1e7 <= tocDo) {
				float SViTriHtai = (float)((DateTime.Now.Ticks - oldTime.Ticks) / 1e7);
				if (isPosition)
					transform.localPosition = new Vector3 (XCurve.Evaluate(SViTriHtai), YCurve.Evaluate(SViTriHtai), ZCurve.Evaluate(SViTriHtai));
				if (isRotation) {
					Quaternion gocXoay = new Quaternion ();
					gocXoay.eulerAngles = new Vector3 (XCurve.Evaluate(SViTriHtai), YCurve.Evaluate(SViTriHtai), ZCurve.Evaluate(SViTriHtai));
					transform.localRotation = gocXoay;
				}
				if (isScale)
					transform.localScale = new Vector3 (XCurve.Evaluate(SViTriHtai), YCurve.Evaluate(SViTriHtai), ZCurve.Evaluate(SViTriHtai));
				yield return new WaitForSeconds (1f / SFrameRate);
			}
		}
		else{
			while(true)
			{
				// Time keeps growing past the last key, so the curves' wrap modes decide what
				// looping looks like.
				float SViTriHtai = (float)((DateTime.Now.Ticks - oldTime.Ticks) / 1e7);
				if (isPosition)
					transform.localPosition = new Vector3 (XCurve.Evaluate(SViTriHtai), YCurve.Evaluate(SViTriHtai), ZCurve.Evaluate(SViTriHtai));
				if (isRotation) {
					Quaternion gocXoay = new Quaternion ();
					gocXoay.eulerAngles = new Vector3 (XCurve.Evaluate(SViTriHtai), YCurve.Evaluate(SViTriHtai), ZCurve.Evaluate(SViTriHtai));
					transform.localRotation = gocXoay;
				}
				if (isScale)
					transform.localScale = new Vector3 (XCurve.Evaluate(SViTriHtai), YCurve.Evaluate(SViTriHtai), ZCurve.Evaluate(SViTriHtai));
				yield return new WaitForSeconds (1f / SFrameRate);
			}
		}
	}
}
