using UnityEngine;

/// <summary>
/// Something to rescue on the cat map (sub-map 200). Once woken by SubMap2Controller, the player
/// rescues it by staying over it for RESCUE_TIME seconds while rescueCircle, a HUD ring, follows it
/// on screen. A rescue counts a cat for the player if it holds one, otherwise a can, and the object
/// is removed.
/// </summary>
public class RescueObject : MonoBehaviour
{
	public float RESCUE_TIME;
	public GameObject rescueCircle;
	private bool hasCat;
	private bool isActive;
	private bool isPlayerOver;
	private float rescueTime;

	public void Init()
	{
		isActive = false;
		isPlayerOver = false;
		rescueTime = 0f;
	}

	public void SetHasCat(bool value)
	{
		hasCat = value;
	}

	public void SetActive(bool value)
	{
		isActive = value;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject == GameInstance.mainPlayer)
		{
			isPlayerOver = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject == GameInstance.mainPlayer)
		{
			isPlayerOver = false;
		}
	}

	void Update()
	{
		if (!isActive)
		{
			return;
		}
		if (isPlayerOver)
		{
			rescueTime += Time.deltaTime;
		}
		if (rescueCircle != null)
		{
			rescueCircle.SetActive(isPlayerOver);
			IGMMng.Instance.UpdateRescueCircle(gameObject, rescueCircle);
		}
		if (rescueTime >= RESCUE_TIME)
		{
			isActive = false;
			if (hasCat)
			{
				GameInstance.playerscript.IncreaseCat(1);
			}
			else
			{
				GameInstance.playerscript.IncreaseCan(1);
			}
			if (rescueCircle != null)
			{
				rescueCircle.SetActive(false);
			}
			gameObject.SetActive(false);
		}
	}
}
