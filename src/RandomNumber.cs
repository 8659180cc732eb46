using UnityEngine;

/// <summary>
/// Counts this object's UILabel up or down to a new number in even steps, one step a frame.
/// </summary>
public class RandomNumber : MonoBehaviour
{
	private UILabel label;
	private int current;
	private int target;
	private int step;

	/// <summary>
	/// Reaches value in about the given number of frames.
	/// </summary>
	public void SetNumber(int value, int frames)
	{
		if (label == null)
		{
			label = GetComponent<UILabel>();
		}
		target = value;
		step = Mathf.Max(1, Mathf.Abs(target - current) / frames);
		label.text = current.ToString();
	}

	void Update()
	{
		if (current == target)
		{
			return;
		}
		current = current < target ? Mathf.Min(current + step, target) : Mathf.Max(current - step, target);
		label.text = current.ToString();
	}
}
