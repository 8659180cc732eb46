using UnityEngine;

/// <summary>
/// Hides its object once the time given to SetDuration has passed (power-up effects).
/// </summary>
public class TimeLife : MonoBehaviour
{
	private float endTime;

	public void SetDuration(float duration)
	{
		endTime = Time.time + duration;
	}

	void Update()
	{
		if (Time.time > endTime)
		{
			gameObject.SetActive(false);
		}
	}
}
