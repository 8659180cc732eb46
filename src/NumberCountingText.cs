using UnityEngine;

/// <summary>
/// Label that counts from 0 up to a number over a given time, in unscaled time so it also runs on
/// the paused end screen.
/// </summary>
public class NumberCountingText : MonoBehaviour
{
	private int target;
	private float startTime;
	private float duration;
	private bool isCounting;

	public void StartCounting(int number, float time)
	{
		target = number;
		duration = time;
		startTime = Time.unscaledTime;
		isCounting = true;
	}

	void Update()
	{
		if (!isCounting)
		{
			return;
		}
		float t = (duration > 0f) ? (Time.unscaledTime - startTime) / duration : 1f;
		if (t >= 1f)
		{
			t = 1f;
			isCounting = false;
		}
		GetComponent<UILabel>().text = Mathf.RoundToInt(target * t).ToString();
	}
}
