/*
 * Boss weapon that only supplies defaults for zero fields: 10 bullets per burst, and 1 second
 * between bullets and between bursts.
 */
using UnityEngine;

public class GunBossSingle : BossWeapon {
	public override void UsedMyConst()
	{
		if(weapon.totalBulletPerDt == 0)
		{
			weapon.totalBulletPerDt = 10;
		}
		if(weapon.bulletByBulletDt == 0f)
		{
			weapon.bulletByBulletDt = 1f;
		}
		if(weapon.spawnBySpawnDt == 0f)
		{
			weapon.spawnBySpawnDt = 1f;
		}
	}
}
