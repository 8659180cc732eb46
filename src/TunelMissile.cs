/*
 * Boss missile launcher that opens, fires a burst and closes, in an endless coroutine per barrel,
 * while turning toward the player. Each cycle triggers isOpen, waits 0.8 seconds, spawns
 * totalBulletPerDt missiles bulletByBulletDt apart, triggers isClose, then waits spawnBySpawnDt.
 * So a full cycle with defaults lasts about 0.8 + 10 + 1 seconds.
 */
using UnityEngine;
using System.Collections;

public class TunelMissile : BossWeapon
{
	public Animator GunAnim;

	/// <summary>
	/// Zero fields become 10 missiles per burst, 1 second apart, with 1 second between bursts.
	/// </summary>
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

	#region EnemyClass
	public override IEnumerator SpawnBullet(BarrelInfo barrel){
		while(true) {
			GunAnim.SetTrigger("isOpen");
			// The 0.8 second pause comes between the isOpen trigger and the first missile.
			yield return new WaitForSeconds(0.8f);
			for(int i = 0; i < weapon.totalBulletPerDt; i++) {
				GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool (barrel.iBulletID);
				if (bulletInst != null) {
					bulletInst.SetActive(true);
					ebscript = bulletInst.GetComponent<EnemyBullet>() as EnemyBullet;
					if (((MonoBehaviour) ebscript)) {
						UpdateBulletInfo ();
						ebscript.Reborn();
						// SetParent ties the missile to this launcher.
						ebscript.SetParent(gameObject);
					}
					bulletInst.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior> ().GetRayCastHitPoint (barrel.pProjective.position, 20.3f);
					// The missile keeps the barrel's heading, with the quaternion's x and z parts
					// cleared to leave only the vertical-axis turn.
					Quaternion bulletrotation = barrel.pProjective.rotation;
					bulletrotation.x = 0;
					bulletrotation.z = 0;
					bulletInst.transform.rotation = bulletrotation;
					// With ScaleBullet set, missiles are 1.5 times the root scale from the bullet
					// data.
					if(ScaleBullet)
					{
						bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale*1.5f;
					}
					else
					{
						bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale;
					}
					GameCore.Instance.poolEnemyBullets.pushToPool (bulletInst, barrel.iBulletID);

					// Only barrel 0 plays the launch sound; an id of -1 means none.
					if(barrel == weapon.allBarrels[0])
					{
						int bulletsound = Utils.GetBulletSoundId (barrel.iBulletID, weapon.bulletSpeed, gameObject.name, weapon.allBarrels.Length);
						if(bulletsound != -1)
						{
							SoundManager.instance.Play (bulletsound);
						}
					}
				}
				yield return new WaitForSeconds(weapon.bulletByBulletDt);
			}
			// isClose fires after the last missile, before the spawnBySpawnDt wait.
			GunAnim.SetTrigger("isClose");
			yield return new WaitForSeconds(weapon.spawnBySpawnDt);
		}
	}

	public override void RotateToPlayer ()
	{
		// The player's position is passed through GetRayCastHitPoint with the launcher's y, and
		// the turn is capped at 90 degrees per second.
		Vector3 v3Target = Camera.main.gameObject.GetComponent<CamMoveBehavior> ().GetRayCastHitPoint (GameInstance.mainPlayer.transform.position, weapon.barrelLauncher.transform.position.y);
		Quaternion v3rotate = Quaternion.LookRotation(v3Target - weapon.barrelLauncher.transform.position);
		weapon.barrelLauncher.transform.rotation = Quaternion.RotateTowards(weapon.barrelLauncher.transform.rotation, v3rotate, Time.deltaTime * 90f);
	}

	public Transform GetBarrelLauncher()
	{
		return weapon.barrelLauncher.transform;
	}
	#endregion
}
