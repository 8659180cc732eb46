/// <summary>
/// One cost of an item upgrade: a material (DefineIDs.MATERIAL_*) and the amount asked.
/// </summary>
public class EnhanceMaterial
{
	public int m_type;
	public int m_value;

	public EnhanceMaterial(int type, int value)
	{
		m_type = type;
		m_value = value;
	}
}
