/// <summary>
/// Reward carried by a ComboBox: a ComboSystemReward id, its amount and its duration in seconds.
/// </summary>
public class ComboData
{
	public int rewardId;
	public float value;
	public float duration;

	public ComboData(int rewardId, float value, float duration)
	{
		this.rewardId = rewardId;
		this.value = value;
		this.duration = duration;
	}
}
