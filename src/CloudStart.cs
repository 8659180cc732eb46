using UnityEngine;

/// <summary>
/// The cloud cover in front of the player at the start of a level. requestCloudGoOut sends each
/// cloud sideways away from the centre; after goOutTime the player's fly-in starts and the cover
/// is removed.
/// </summary>
public class CloudStart : MonoBehaviour
{
	public float goOutTime = 1f;
	public float goOutSpeed = 40f;
	private bool isGoingOut;
	private float endTime;

	public void requestCloudGoOut()
	{
		isGoingOut = true;
		endTime = Time.time + goOutTime;
	}

	void Update()
	{
		if (!isGoingOut)
		{
			return;
		}
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform cloud = transform.GetChild(i);
			float side = (cloud.position.x < transform.position.x) ? -1f : 1f;
			cloud.position += new Vector3(side * goOutSpeed * Time.deltaTime, 0f, 0f);
		}
		if (Time.time >= endTime)
		{
			isGoingOut = false;
			GameInstance.playerscript.RequestPlayerAutoMove();
			Destroy(gameObject);
		}
	}
}
