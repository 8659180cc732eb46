/// <summary>
/// The mini challenges of one map and difficulty: each challenge done is a star, and collecting
/// all of them earns the reward (null when the mission has none).
/// </summary>
public class MapMission
{
	public MapMissionElem[] missionelement;
	public RewardLevelUp reward;

	public MapMission(MapMissionElem[] _missionelement, RewardLevelUp _reward)
	{
		missionelement = _missionelement;
		reward = _reward;
	}

	public int GetTotalStars()
	{
		int stars = 0;
		for (int i = 0; i < missionelement.Length; i++)
		{
			if (missionelement[i].Status > 0)
			{
				stars++;
			}
		}
		return stars;
	}

	/// <summary>
	/// One status per challenge, in order, as the end battle request sends them.
	/// </summary>
	public int[] GetStatusForSubmit()
	{
		int[] status = new int[missionelement.Length];
		for (int i = 0; i < missionelement.Length; i++)
		{
			status[i] = missionelement[i].Status;
		}
		return status;
	}
}
