/*
 * Boss gun that fires bursts where its barrel launcher points and turns the launcher toward the
 * player. Each barrel's endless coroutine triggers the isAttack animation, spawns totalBulletPerDt
 * bullets bulletByBulletDt apart, triggers isStop and waits spawnBySpawnDt. GetBarrelLauncher
 * exposes the launcher transform to other code.
 */
using UnityEngine;
using System.Collections;

public class GunBossFast : BossWeapon {
	public Animator GunAnim;

	/// <summary>
	/// Zero fields become 10 bullets per burst, with 1 second between bullets and between bursts.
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
			GunAnim.SetTrigger("isAttack");
			for(int i = 0; i < weapon.totalBulletPerDt; i++) {
				GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool (barrel.iBulletID);
				if (bulletInst != null) {
					bulletInst.SetActive(true);
					ebscript = bulletInst.GetComponent<EnemyBullet>() as EnemyBullet;
					if (((MonoBehaviour) ebscript)) {
						UpdateBulletInfo ();
						ebscript.Reborn();
						// SetParent ties the bullet to this gun.
						ebscript.SetParent(gameObject);
					}
					bulletInst.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior> ().GetRayCastHitPoint (barrel.pProjective.position, 20.3f);
					// The bullet takes the barrel's heading, with the quaternion's x and z parts
					// cleared so only the vertical-axis turn remains.
					Quaternion bulletrotation = barrel.pProjective.rotation;
					bulletrotation.x = 0;
					bulletrotation.z = 0;
					bulletInst.transform.rotation = bulletrotation;
					// ScaleBullet enlarges bullets by half: a root scale of (2,2,2) becomes
					// (3,3,3).
					if(ScaleBullet)
					{
						bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale*1.5f;
					}
					else
					{
						bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale;
					}
					GameCore.Instance.poolEnemyBullets.pushToPool (bulletInst, barrel.iBulletID);

					// Only the first barrel plays a sound, once per bullet. A sound id of -1 means
					// no sound.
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
			GunAnim.SetTrigger("isStop");
			yield return new WaitForSeconds(weapon.spawnBySpawnDt);
		}
	}

	public override void RotateToPlayer ()
	{
		// The aim point comes from the camera's GetRayCastHitPoint, with the launcher's own y as
		// the second argument.
		Vector3 v3Target = Camera.main.gameObject.GetComponent<CamMoveBehavior> ().GetRayCastHitPoint (GameInstance.mainPlayer.transform.position, weapon.barrelLauncher.transform.position.y);
		Quaternion v3rotate = Quaternion.LookRotation(v3Target - weapon.barrelLauncher.transform.position);
		// RotateTowards limits the turn to 90 degrees per second, so the launcher swings toward
		// the player instead of snapping.
		weapon.barrelLauncher.transform.rotation = Quaternion.RotateTowards(weapon.barrelLauncher.transform.rotation, v3rotate, Time.deltaTime * 90f);
	}

	public Transform GetBarrelLauncher()
	{
		return weapon.barrelLauncher.transform;
	}
	#endregion
}
