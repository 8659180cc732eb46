/*
 * Implements a tank enemy that fills in default movement and fire timings, turns its turret and
 * fires its first barrel in repeating bursts from a coroutine. Each frame it also scrolls the
 * tread texture while the enemy is active. Once the tank has reached the end of its path, it stops
 * the gear scroll component a single time.
 */
using UnityEngine;
using System.Collections;

public class Tank : Enemy 
{
	public Animator GunAnim; //gun animation
    public Transform gears;
    public bool isMiniTank = false;
    private UVBumpScroll gearSroll;
    private bool isGearSroll = false;

	public override void Init()
	{
        base.Init();
        isGearSroll = false;
        if (gears != null)
        {
            gearSroll = gears.GetComponent<UVBumpScroll>();
        }
	}

	/// <summary>
	/// Only zero values are replaced, so values already set keep their settings. With the defaults,
	/// a burst is 5 bullets 0.5 s apart, followed by a 1.5 s pause.
	/// </summary>
	public override void UsedMyConst()
	{
		if (fSpeed == 0)
			fSpeed = 0.5f;

        if (weapon.totalBulletPerDt == 0)
        {
            weapon.totalBulletPerDt = 5;
        }

        if (weapon.bulletByBulletDt == 0)
        {
            weapon.bulletByBulletDt = 0.5f;
        }
        if (weapon.spawnBySpawnDt == 0)
        {
            weapon.spawnBySpawnDt = 1.5f;
        }
	}

    public override void FindAndShoot()
    {
        if (WeaponRotateType == TurretRotateType.ROTATE_TO_TARGET)
        {
            RotateToPlayer();
        }
        if (WeaponRotateType == TurretRotateType.ROTATE_AROUND)
        {
            TurretRotateAround();
        }
        // Nothing fires until waitingtime seconds after TimeActive, though the turret still turns
        // during that wait.
        if (Time.time < TimeActive + weapon.waitingtime) //wait more time to start
            return;
        // Setting isBarrelActive after the coroutine starts means barrel 0 gets one firing loop,
        // started once its timeShoot has passed. Other barrels are handled by
        // SubWeaponFindAndShoot.
        if (!weapon.allBarrels[0].isBarrelActive && weapon.allBarrels[0].timeShoot < Time.time) //start firing first barrel
        {
            StartCoroutine("SpawnBullet", weapon.allBarrels[0]);
            weapon.allBarrels[0].isBarrelActive = true;
        }
        SubWeaponFindAndShoot();
    }

    public override IEnumerator SpawnBullet(BarrelInfo barrel)
    {
        // Loops until the coroutine is stopped. Each cycle waits bulletByBulletDt after each
        // bullet and then spawnBySpawnDt, so the defaults give a 5 × 0.5 + 1.5 = 4 s cycle.
        while (true)
        {
            for (int i = 0; i < weapon.totalBulletPerDt; i++)
            {
                if (GunAnim != null)
                {
                    GunAnim.SetTrigger("Attack");
                }
                GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool(barrel.iBulletID);
                // When the pool returns no bullet, or the barrel has no projectile point, this
                // shot is skipped, but the wait before the next shot still happens.
                if (bulletInst != null && barrel.pProjective != null)
                {
                    bulletInst.SetActive(true);
                    ebscript = bulletInst.GetComponent<EnemyBullet>();
                    if (ebscript)
                    {
                        UpdateBulletInfo();
                        ebscript.Reborn();
                    }
                    //round 1: direct shoot
                    bulletInst.transform.position = Camera.main.gameObject.GetComponent<CamMoveBehavior>().GetRayCastHitPoint(barrel.pProjective.position,20.3f);
                    Explosion.Play(16, barrel.pProjective.position, barrel.pProjective, true, 0f);

                    //fix rotation x & z
                    Quaternion bulletrotation = barrel.pProjective.rotation;
                    // Zeroing the x and z quaternion components keeps only the y and w parts of
                    // the muzzle rotation.
                    bulletrotation.x = 0;
                    bulletrotation.z = 0;
                    bulletInst.transform.rotation = bulletrotation;
                    bulletInst.transform.localScale = GameCore.Instance.enemybulletData.m_enemybullet[barrel.iBulletID].m_rootscale;
                    GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, barrel.iBulletID);
                    

                    // Only the first barrel's shots play a sound. A sound id of -1 means none is
                    // played.
                    if (barrel == weapon.allBarrels[0])
                    {
                        int bulletsound = Utils.GetBulletSoundId(barrel.iBulletID, weapon.bulletSpeed, gameObject.name, weapon.allBarrels.Length);
                        if (bulletsound != -1)
                        {
                            SoundManager.instance.Play(bulletsound, 1.0f);
                        }
                    }
                }
                yield return new WaitForSeconds(weapon.bulletByBulletDt);
            }

            yield return new WaitForSeconds(weapon.spawnBySpawnDt);
        }
    }

    public override void Update()
    {
        base.Update();
        if (isEnemyActive)
        {
            if (gears != null)
            {
                if (!isMiniTank)
                    ScrollGears(gears, false);
                else
                    ScrollGearsMini(gears, false);
            }
        }

        //for handle gear sroll
        UpdateGrear();
    }

    /// <summary>
    /// The offset grows with total game time, not frame time. With fSpeed 0.5 at Time.time 10, the
    /// offset is (0.5 + 3) × 10 / 2 = 17.5 along u.
    /// </summary>
    void ScrollGears(Transform gears, bool isForward)
    {
	    Vector2 uvAnimationOffset;
	    if(isForward)
	    	uvAnimationOffset = new Vector2(-(fSpeed + 3.0f) * Time.time / 2.0f, 0.0f);
	    else
	    	uvAnimationOffset = new Vector2((fSpeed + 3.0f) * Time.time / 2.0f, 0.0f);
			
		gears.renderer.material.mainTextureOffset = uvAnimationOffset;

    }

    /// <summary>
    /// Mini tanks scroll along v at fSpeed per second. With fSpeed 0.5 at Time.time 10, the v
    /// offset is 5.
    /// </summary>
    void ScrollGearsMini(Transform gears, bool isForward)
    {
        if (gears == null)
        {
            return;
        }
        Vector2 uvAnimationOffset;
        if (isForward)
            uvAnimationOffset = new Vector2(0.0f, -1.0f * fSpeed*Time.time);
        else
            uvAnimationOffset = new Vector2(0.0f, 1.0f * fSpeed*Time.time);

        gears.renderer.material.mainTextureOffset = uvAnimationOffset;

    }

    private void UpdateGrear()
    {
        //stop the gear scroll once the tank reaches the end of its path
        if (gearSroll == null)
        {
            return;
        }
        // The isGearSroll flag makes this run only once after the path ends, until Init clears the
        // flag. The component is switched off and on again after its speed is set to zero.
        if (isMoveEndPath && !isGearSroll)
        {
            gearSroll.speed = 0f;
            gearSroll.enabled = false;
            gearSroll.enabled = true;
            isGearSroll = true;
        }
    }
}
