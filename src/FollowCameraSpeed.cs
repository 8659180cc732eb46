using UnityEngine;

public class FollowCameraSpeed : MonoBehaviour {
	//move speed with camera
	private float cameraspeed;
	private void Start() {
		//Di chuyen voi toc do cua camera
		CamAttMove cameraMove = Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>();
		cameraspeed = cameraMove.moveSpeed;
	}

	private void Update() {
		//Di chuyen voi toc do cua camera
		MoveWithCameraSpeed();
	}

	private void MoveWithCameraSpeed() {
		gameObject.transform.Translate(Vector3.forward * cameraspeed * Time.deltaTime);
	}

	//This function will be called when player collect the power up
	public void InitPowerUpRocket () {
		// Expects a child named "Missle"; if it is missing, GetComponent is called on a null
		// reference.
		Transform missle = transform.FindChild("Missle");
		PlayerMissle missleScript = missle.GetComponent<PlayerMissle>();
		if(missleScript != null) {
			missleScript.Init(false);
			missleScript.setIsFighting(true);
		}
	}
}
