/// <summary>
/// One reward of a 7-day gift: a reward type (DefineIDs.REWARD_TYPE_*) and its value, which for an
/// item is the id of an ItemRewardInfo row.
/// </summary>
public class ItemRewardID
{
	public int m_type;
	public int m_value;

	public ItemRewardID(int type, int value)
	{
		m_type = type;
		m_value = value;
	}
}
