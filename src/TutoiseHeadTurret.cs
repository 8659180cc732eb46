/*
 * Boss head that drops bullets from random x columns ahead of its first barrel and adds bullets
 * per volley as its HP falls. While the gun is active, Update checks the HP fraction. FindAndShoot
 * fires a volley once its cooldown has passed and sets the next volley spawnBySpawnDt later.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutoiseHeadTurret : BossWeapon
{
	public override void UsedMyConst()
	{
		if(weapon.totalBulletPerDt == 0)
		{
			weapon.totalBulletPerDt = 10;
		}
		if(weapon.bulletByBulletDt == 0f)
		{
			weapon.bulletByBulletDt = 0.2f;
		}
		if(weapon.spawnBySpawnDt == 0f)
		{
			weapon.spawnBySpawnDt = 1f;
		}
	}

	/// <summary>
	/// Holds the x columns -14 to 14, rebuilt before every volley.
	/// </summary>
	List<int> listX;

	float lasttimecallrocket;

	/// <summary>
	/// Counts HP thresholds already passed, from 0 to 3, so each bonus is applied once.
	/// </summary>
	int createchildstep;
	public override void Update () {
		base.Update ();
		if (isGunActive) {
			UpdateDifficulty ();
		}
	}

	void UpdateDifficulty()
	{
		// Example: HP falls from 90% to 20% of baseHp in one frame. All three steps then run in
		// that call, adding 1+2+3, so 10 bullets become 16.
		float percenthp = (crtHp*1.0f)/baseHp;
		if (percenthp < 0.8 && createchildstep < 1) {
			weapon.totalBulletPerDt++;
			createchildstep++;
		}
		if (percenthp < 0.5 && createchildstep < 2) {
			weapon.totalBulletPerDt+=2;
			createchildstep++;
		}
		if (percenthp < 0.25 && createchildstep < 3) {
			weapon.totalBulletPerDt+=3;
			createchildstep++;
		}
	}
	#region EnemyClass
	public override void FindAndShoot ()
	{
		if (Time.time > lasttimecallrocket) {
						CreateXList ();
						for (int i = 0; i < weapon.totalBulletPerDt; i++) {
								// Columns are drawn independently, so two bullets can share the
								// same x.
								int indexX = GameCore.Instance.RandomRange (0, listX.Count);
								GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool (weapon.allBarrels [0].iBulletID);
								if (bulletInst != null) {
										bulletInst.SetActive (true);
										ebscript = bulletInst.GetComponent<EnemyBullet> () as EnemyBullet;
										if (((MonoBehaviour)ebscript)) {
												ebscript.Reborn ();
												UpdateBulletInfo ();
										}
										// Bullets start at height 21, 10 units beyond the first
										// barrel in z.
										Vector3 posStart = new Vector3 (listX [indexX], 21f, weapon.allBarrels [0].pProjective.position.z + 10);
										bulletInst.transform.position = posStart;
										Quaternion bulletrotation = weapon.allBarrels [0].pProjective.rotation;
										bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet [weapon.allBarrels [0].iBulletID].m_rootscale;
										GameCore.Instance.poolEnemyBullets.pushToPool (bulletInst, weapon.allBarrels [0].iBulletID);
								}
						}
						// The next volley waits spawnBySpawnDt seconds from now.
						lasttimecallrocket = Time.time + weapon.spawnBySpawnDt;
				}
		}

	void CreateXList ()
	{
		// The list is 0 followed by ±1 to ±14, 29 entries in all.
		listX = new List<int> ();
		listX.Add(0);
		for (int i=1; i<15; i++) {
			listX.Add(i);
			listX.Add(-i);
				}

		}

	#endregion
}
