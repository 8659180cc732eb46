using UnityEngine;

/// <summary>
/// The mission stars shown on one world map node; the effect plays for stars won since the map was
/// last shown.
/// </summary>
public class MapMissionStatusDisplay : MonoBehaviour
{
	public int MapId;
	public GameObject[] Stars;
	public GameObject Effect;

	public void UpdateStatus(int stars, bool effect)
	{
		for (int i = 0; i < Stars.Length; i++)
		{
			Stars[i].SetActive(i < stars);
		}
		Effect.SetActive(effect);
	}
}
