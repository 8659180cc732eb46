/// <summary>
/// Plain value holders pairing poison damage with its duration, and a drop item id with its pool
/// size.
/// </summary>
public class EnemyPoison
{
	public float damage;
	public float damageduration;

	public EnemyPoison(float dam, float duration)
	{
		damage = dam;
		damageduration = duration;
	}
}

public class ItemDropPoolInfo
{
	public IDConst itemInst;
	public int poolSize;

	public ItemDropPoolInfo(IDConst id, int size)
	{
		itemInst = id;
		poolSize = size;
	}
}
