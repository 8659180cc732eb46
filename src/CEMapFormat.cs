/// <summary>
/// A map's list of CE entries in order: a group index, -1 or lower for a random group, or 100 and
/// above for a miniboss slot (see EnemySpawnController.SpawnEnemy).
/// </summary>
public class CEMapFormat
{
	public int[] ceInfos;
}
