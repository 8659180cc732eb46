/// <summary>
/// One CE (enemy group) of the generated level: how many of each enemy kind it spawns, the odds of
/// its three orderings, its length along Z and how much of that overlaps the next group.
/// </summary>
public class EnemyGroup
{
	public int Id;
	public float Z;
	public float ZRemain;
	public float ZOffset;
	public int NumberOfAircraft;
	public int NumberOfTurret;
	public int NumberOfRocket;
	public int PercentType1;
	public int PercentType2;
	public bool requestAircraftDropItem;
	public int[] diffPathIds;

	/// <summary>
	/// One of the group's aircraft path difficulties at random, or -1 (no aircraft) when it has none.
	/// </summary>
	public int GetDiffPathId()
	{
		if (diffPathIds.Length == 0)
		{
			return -1;
		}
		return diffPathIds[GameCore.Instance.RandomRange(0, diffPathIds.Length)];
	}
}
