/*
 * Enemy turret with default burst timing that starts one shooting coroutine per idle barrel and
 * can turn its launcher toward a point step by step.
 */
using UnityEngine;

public class RocketTurret : Enemy {
	#region EnemyClass
	/// <summary>
	/// Zero fields become 10 bullets, 0.5 seconds apart, and 1 second between bursts.
	/// </summary>
	public override void UsedMyConst()
	{
		if(weapon.totalBulletPerDt == 0)
		{
			weapon.totalBulletPerDt = 10;
		}
		if(weapon.bulletByBulletDt == 0f)
		{
			weapon.bulletByBulletDt = 0.5f;
		}
		if(weapon.spawnBySpawnDt == 0f)
		{
			weapon.spawnBySpawnDt = 1f;
		}
	}

	public override void FindAndShoot (){
		for (int i=0; i < weapon.allBarrels.Length; i++) {
						if (!weapon.allBarrels [i].isBarrelActive) {
								StartCoroutine ("SpawnBullet", weapon.allBarrels [i]);
								weapon.allBarrels [i].isBarrelActive = true;
						}
				}
		}

	/// <summary>
	/// Turns the launcher about y by at most 0.75 degrees per call. Example: a 10 degree gap takes
	/// 14 calls of 0.75, then one final call turns the remaining 0.5.
	/// </summary>
	public void RotateToTarget(Vector3 target)
	{
		Vector3 targetDir = target - weapon.barrelLauncher.transform.position;
		Vector3 forward = weapon.barrelLauncher.transform.forward;
		float angle = Vector3.Angle(targetDir, forward);
		Vector3 cross = Vector3.Cross(targetDir, forward);
		if (angle > 0.75f) {
			// Vector3.Angle has no sign, so the y of the cross product picks the direction:
			// positive means turn by a negative angle.
			if (cross.y > 0) {
				weapon.barrelLauncher.transform.Rotate(0f,-0.75f,0f);
			} else {
				weapon.barrelLauncher.transform.Rotate(0f,0.75f,0f);
			}
		} else {
			if (cross.y > 0) {
				weapon.barrelLauncher.transform.Rotate(0f,-angle,0f);
			} else {
				weapon.barrelLauncher.transform.Rotate(0f,angle,0f);
			}
		}
	}
	#endregion
}
