/*
 * Copies a path to height 20, keeping each x and shifting each z by this object's current z
 * position.
 */
using UnityEngine;

public class AircraftSpawnManager : MonoBehaviour
{
	public Vector3[] CorrectPathFollowCamera(Vector3[] path)
	{
		Vector3[] pathResult = new Vector3[path.Length];

		for(int i = 0; i < path.Length; i++)
		{
			Vector3 pV;
			pV = new Vector3();
			pV.y = 20f;
			pV.x = path[i].x;
			pV.z = gameObject.transform.position.z + path[i].z;

			pathResult[i] = pV;
		}
		return pathResult;
	}
}
