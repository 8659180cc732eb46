using UnityEngine;

/// <summary>
/// HUD label showing the player's total power.
/// </summary>
public class HUDPlayerPower : MonoBehaviour
{
	public void SetPowerValue(int power)
	{
		GetComponent<UILabel>().text = power.ToString();
	}
}
