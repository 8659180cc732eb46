// Small in-game id tables.

// Player skill ids (PlayerSkillManager's icon order: 5 buff damage, 8 crazy bullet).
public enum SkillIndex
{
	PlayerBullet = 5,
	CrazyBullet = 8
}

// Explosion kinds; a one-pool PoolManager keeps its objects under NORMAL.
public enum EXP_TYPE
{
	NORMAL
}
