using UnityEngine;

/// <summary>
/// Shows a map mission: one star per challenge, lit when it is done, and its reward.
/// </summary>
public class MapMissionDisplay : MonoBehaviour
{
	public GameObject[] Stars;
	public MapMissionRewardDisplay Reward;

	public void UpdateMission(MapMission mission)
	{
		for (int i = 0; i < Stars.Length; i++)
		{
			Stars[i].SetActive(i < mission.missionelement.Length && mission.missionelement[i].Status > 0);
		}
		Reward.UpdateReward(mission);
	}
}
