using UnityEngine;

/// <summary>
/// Shows its object for a while: DeactiveCountDown activates it and hides it again after the time.
/// </summary>
public class ObjectActiveUtils : MonoBehaviour
{
	public void DeactiveCountDown(float seconds)
	{
		gameObject.SetActive(true);
		CancelInvoke("Deactive");
		Invoke("Deactive", seconds);
	}

	private void Deactive()
	{
		gameObject.SetActive(false);
	}
}
