using UnityEngine;

/// <summary>
/// Spins its object by vRotate degrees per second around each axis.
/// </summary>
public class AnimRotate : MonoBehaviour
{
	public Vector3 vRotate;

	void Update()
	{
		transform.Rotate(vRotate * Time.deltaTime);
	}
}
