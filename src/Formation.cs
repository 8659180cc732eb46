/// <summary>
/// Formation of a path's aircraft group: its shape, size and spacing (see FormationUtils).
/// </summary>
[System.Serializable]
public class Formation
{
	public enum Format
	{
		Vertical,
		Horizontal,
		Triangle,
		Arrow,
		CrossLeft,
		CrossRight
	}

	public Format _Format;
	public int Number;
	public bool UseFormation;
	public float Scale;
}
