/*
 * Boss turret that finds its rotating part and normalizes its rotation settings in Init, then
 * starts one shooting coroutine per idle barrel.
 */
using UnityEngine;

public class PropellerBossTurret : BossWeapon {
	public bool isRotateAround;
	public bool isRotateBack;
	public float minRotate;
	public float maxRotate;
	public Vector3 Rotate;
	private float MaxR;
	public int nodeMin;
	public int nodeZero;
	public int nodeMax;
	private float timeWait;
	private bool isWait;
	private int rotateDir;
	public GameObject TurretRotate;

	public override void Init()
	{
		base.Init();
		// Without an assigned TurretRotate, the first child is used, so the object then needs at
		// least one child.
		if (!TurretRotate) {
			TurretRotate = gameObject.transform.GetChild(0).gameObject;
		}

		UsedMyConst();
		if (!isRotateBack) {
			rotateDir = 1;
		} else {
			rotateDir = -1;
		}

		// minRotate is made non-positive: 30 becomes -30, while -30 or 0 is left alone.
		if (minRotate > 0) {
			minRotate = minRotate * -1f;
		}

		timeWait = 0;
		isWait = false;
		MaxR = 0;
	}

	#region EnemyClass
	/// <summary>
	/// Empty and without a base call, so Init's call leaves the weapon's timing fields as
	/// configured.
	/// </summary>
	public override void UsedMyConst()
	{
	}

	public override void FindAndShoot () {
		for (int i=0; i < weapon.allBarrels.Length; i++) {
			if (!weapon.allBarrels [i].isBarrelActive) {
				StartCoroutine ("SpawnBullet", weapon.allBarrels [i]);
				weapon.allBarrels [i].isBarrelActive = true;
			}
		}
	}
	#endregion
}
