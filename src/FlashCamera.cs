/*
 * Shows every child renderer for 0.1 seconds when ActiveFlash is called, and Update hides them
 * once that time passes. A call made while a flash is running is ignored and does not extend it.
 */
using UnityEngine;

public class FlashCamera : MonoBehaviour {
	private float timeEndFlash;
	private bool flashActive;

	private void Awake() {
		flashActive = false;
	}
	// Update is called once per frame
	void Update () {
		if (flashActive && timeEndFlash < Time.time) { FlashOff(); flashActive = false;}
	}

	public void ActiveFlash() {
		if (!flashActive) { 
			flashActive = true;
			timeEndFlash = Time.time + 0.1f;
			FlashOn();
		}
	}

	private void FlashOn() {
		for(int i = 0; i < transform.childCount; i++) {
			transform.GetChild(i).renderer.enabled = true;
		}
	}
	
	private void FlashOff() {
		for(int i = 0; i < transform.childCount; i++) {
			transform.GetChild(i).renderer.enabled = false;
		}
	}
}
