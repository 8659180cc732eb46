/*
 * Starts one SpawnBullet coroutine for each inactive barrel, using default timings. It can also
 * turn itself toward a point around the vertical axis, a small step at a time.
 */
using UnityEngine;

public class BossRocket : BossWeapon
{
    public BossRocket()
    {
    }

    public override void UsedMyConst()
    {
        if (this.weapon.totalBulletPerDt == 0)
        {
            this.weapon.totalBulletPerDt = 10;
        }
        if (this.weapon.bulletByBulletDt == 0f)
        {
            this.weapon.bulletByBulletDt = 0.2f;
        }
        if (this.weapon.spawnBySpawnDt == 0f)
        {
            this.weapon.spawnBySpawnDt = 1f;
        }
    }
    public override void FindAndShoot()
    {
        for (int i = 0; i < this.weapon.allBarrels.Length; i++)
        {
            if (!this.weapon.allBarrels[i].isBarrelActive)
            {
                StartCoroutine("SpawnBullet", this.weapon.allBarrels[i]);
                this.weapon.allBarrels[i].isBarrelActive = true;
            }
        }
    }

    /// <summary>
    /// Turns at most 0.75 degrees per call, and the sign of the cross product's y decides which
    /// way. Example: facing +z with the target along +x gives a cross y of -1, so it turns +0.75.
    /// Vector3.Angle measures in 3D, so a height difference also adds to the angle.
    /// </summary>
    public void RotateToTarget(Vector3 target)
    {    
        Vector3 targetDir = target - base.transform.position;
        Vector3 forward = base.transform.forward;
        float phpn = Vector3.Angle(targetDir, forward);
        Vector3 vr = Vector3.Cross(targetDir, forward);
        if (phpn > 0.75f)
        {
            if (vr.y > 0f)
            {
                base.transform.Rotate(0f, -0.75f, 0f);
            }
            else
            {
                base.transform.Rotate(0f, 0.75f, 0f);
            }
        }
        else if (vr.y > 0f)
        {
            base.transform.Rotate(0f, -phpn, 0f);
        }
        else
        {
            base.transform.Rotate(0f, phpn, 0f);
        }
    }
}
