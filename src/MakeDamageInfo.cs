/*
 * Describes one hit: amount, world position, type (normal, critical, excellent) and source; a new
 * one is zero normal damage at the origin from an unknown source.
 */
using UnityEngine;

public class MakeDamageInfo
{
	public const int DAMAGE_TYPE_NORMAL = 1;
	public const int DAMAGE_TYPE_CRITICAL = 2;
	public const int DAMAGE_TYPE_EXCELLENT = 3;

	public const int DAMAGE_SOURCE_UNKNOWN = -1;
	public const int DAMAGE_SOURCE_NORMAL_BULLET = 0;
	public const int DAMAGE_SOURCE_ROCKET = 1;
	public const int DAMAGE_SOURCE_LIGHTNING = 2;
	public const int DAMAGE_SOURCE_LASER = 3;

	public int damage;
	public Vector3 position;
	public int damagetype;
	public int source;

	public MakeDamageInfo()
	{
		damage = 0;
		damagetype = DAMAGE_TYPE_NORMAL;
		position = Vector3.zero;
		source = DAMAGE_SOURCE_UNKNOWN;
	}
}
