/*
 * Boss weapon whose OneShoot fires one bullet from every barrel at once, at the barrel's position.
 * The rotation is not set here, and the shot sound plays for the first barrel only.
 */
using UnityEngine;

public class SpiderNetSpawner : BossWeapon
{
	public override void OneShoot()
	{
		for (int i = 0; i < weapon.allBarrels.Length; i++) {
			BarrelInfo barrel = weapon.allBarrels[i];
			// A barrel whose pool returns no bullet is skipped, and the others still fire.
			GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool (barrel.iBulletID);
			if (bulletInst != null) {
				bulletInst.SetActive(true);
				ebscript = bulletInst.GetComponent<EnemyBullet>() as EnemyBullet;
				if (((MonoBehaviour) ebscript))
				{
					UpdateBulletInfo ();
					ebscript.Reborn();
					ebscript.SetParent(gameObject);
				}
				bulletInst.transform.position = barrel.pProjective.position;
				bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale;
				GameCore.Instance.poolEnemyBullets.pushToPool (bulletInst, barrel.iBulletID);

				// The sound is tied to barrel 0, so one volley plays at most one shot sound.
				if(barrel == weapon.allBarrels[0])
				{
					int bulletsound = Utils.GetBulletSoundId (barrel.iBulletID, weapon.bulletSpeed, gameObject.name, weapon.allBarrels.Length);
					if(bulletsound != -1)
					{
						SoundManager.instance.Play (bulletsound);
					}
				}
			}
		}
	}
}
