/// <summary>
/// What the next upgrade adds to an item: the bonus for each property id.
/// </summary>
public class EnhanceInfo
{
	public const int MAX_ENHANCE_PROPERTIES = (int)commonDef.ITEM_PROPERTIES.NUM_PROPERTIES;

	public int[] m_properties;
}
