using UnityEngine;

/// <summary>
/// Plays an effect from GameCore's explosion pool; ids are the GameResourceExplosion indices.
/// </summary>
public class Explosion
{
	public enum Type
	{
		Boss_4 = GameResourceExplosion.EF_BOSS04_TOXIC
	}

	/// <summary>
	/// Takes the next effect of pool id, puts it at position, and keeps it on follow when one is
	/// given. restart false leaves an effect that is already showing running (a repeated poison
	/// hit only prolongs it). The effect hides itself through its InactiveByTime, after duration
	/// seconds when duration is above 0. Returns the effect, or null when the pool has none.
	/// </summary>
	public static GameObject Play(int id, Vector3 position, Transform follow = null, bool restart = true, float duration = 0f)
	{
		GameObject effect = GameCore.Instance.poolExplosions.popFromPool(id);
		if (effect == null)
		{
			return null;
		}
		effect.transform.position = position;
		effect.transform.parent = follow;
		if (restart || !effect.activeSelf)
		{
			effect.SetActive(true);
			ParticleSystem particle = effect.GetComponent<ParticleSystem>();
			if (particle != null)
			{
				particle.Play();
			}
		}
		InactiveByTime life = effect.GetComponent<InactiveByTime>();
		if (life != null)
		{
			if (duration > 0f)
			{
				life.timeLifeDelta = duration;
			}
			life.Reborn();
		}
		GameCore.Instance.poolExplosions.pushToPool(effect, id);
		return effect;
	}
}

/// <summary>
/// Explosion ids used by the FU bosses and combo boxes, as GameResourceExplosion indices.
/// </summary>
public enum enumExplosionType
{
	MINIBOSS_DEAD = GameResourceExplosion.EXPLOSION_BIGBANG01,
	BOMB_BLUE = GameResourceExplosion.EXPLOSION_SKY02,
	BOMB_ORANGE = GameResourceExplosion.EXPLOSION_GROUND02,
	COMBO_EFFECT = GameResourceExplosion.EF_GIFTBOX
}
