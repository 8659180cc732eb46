/*
 * Starts the NumberCountingText on the Count object counting for the given number.
 */
using UnityEngine;

public class EndGameRewardElement : MonoBehaviour {

	public GameObject Count;

	public void SetNumber(int count)
	{
		NumberCountingText number = Count.GetComponent<NumberCountingText>();
		number.StartCounting(count, 2f);
	}
}
