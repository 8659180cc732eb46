using UnityEngine;

/// <summary>
/// Copies only the main camera's Z each frame; X and Y stay where they are.
/// </summary>
public class FollowCamera : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		Vector3 targetPos = new Vector3(transform.position.x, transform.position.y, Camera.main.transform.position.z);
		transform.position = targetPos;
	}
}
