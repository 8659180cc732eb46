/*
 * Fires a single laser from the first barrel each period, with a two-second warning during which
 * the boss is told to look at the player. FindAndShoot polls the timer while IsDoNotPauseScreen is
 * false, and otherwise hides any warning sign. OneShoot and ClearSign let other code fire at once
 * or hide the sign outside the timer.
 */
using UnityEngine;

public class BossParticleLazer : BossWeapon
{
    private float nextimefire;

    private GameObject sign;

    private bool signed;

    public BossParticleLazer()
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

    /// <summary>
    /// Starts the first period from the current time and clears the warning flag, so the first shot
    /// comes spawnBySpawnDt seconds after activation.
    /// </summary>
    public override void OnBossWeaponActive()
    {
        this.nextimefire = Time.time + this.weapon.spawnBySpawnDt;
        this.signed = false;
    }

    public override void FindAndShoot()
    {
        if (!GameInstance.playerscript.IsDoNotPauseScreen())
        {
            this.UpdateLazerShoot();
        }
        else if (this.sign != null)
        {
            this.sign.SetActive(false);
        }
    }

    private void UpdateLazerShoot()
    {
        // The boss script is fetched the first time the timer runs.
        if (this.BossScript == null)
        {
            this.GetBossScript();
        }
        if (Time.time > this.nextimefire - 2f && !this.signed)
        {
            this.signed = true;
            this.CreateSign();
            // Look-at stays on from the warning until the shot below turns it off. Example: with a
            // 6 s period and a shot at t = 20, look-at turns on at t = 24 and off at t = 26.
            this.BossScript.SetLookAtPlayer(true);
        }
        if (Time.time > this.nextimefire)
        {
            this.nextimefire = Time.time + this.weapon.spawnBySpawnDt;
            this.BossScript.SetLookAtPlayer(false);
            this.signed = false;
            this.sign.SetActive(false);
            GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool(this.weapon.allBarrels[0].iBulletID);
            if (bulletInst != null)
            {
                bulletInst.SetActive(true);
                this.ebscript = bulletInst.GetComponent<EnemyBullet>();
                if (this.ebscript)
                {
                    this.ebscript.Reborn();
                    this.UpdateBulletInfo();
                    this.ebscript.SetParent(base.gameObject);
                }
                bulletInst.transform.position = this.weapon.allBarrels[0].pProjective.position;
                bulletInst.transform.rotation = this.weapon.allBarrels[0].pProjective.rotation;
                GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, this.weapon.allBarrels[0].iBulletID);
            }
        }
    }

    /// <summary>
    /// Fires immediately without touching nextimefire or signed, so the timed cycle keeps its
    /// schedule. The sign is used without a null check, so CreateSign must have run first.
    /// </summary>
    public override void OneShoot()
    {
        GameObject bulletInst = GameCore.Instance.poolEnemyBullets.popFromPool(this.weapon.allBarrels[0].iBulletID);
        this.sign.SetActive(false);
        if (bulletInst != null)
        {
            bulletInst.SetActive(true);
            this.ebscript = bulletInst.GetComponent<EnemyBullet>();
            if (this.ebscript)
            {
                this.ebscript.Reborn();
                this.UpdateBulletInfo();
                this.ebscript.SetParent(base.gameObject);
            }
            bulletInst.transform.position = this.weapon.allBarrels[0].pProjective.position;
            bulletInst.transform.rotation = this.weapon.allBarrels[0].pProjective.rotation;
            GameCore.Instance.poolEnemyBullets.pushToPool(bulletInst, this.weapon.allBarrels[0].iBulletID);
        }
    }

    public void CreateSign()
    {
        this.sign = Explosion.Play(29, this.weapon.allBarrels[0].pProjective.position, null, true, 0f);
        this.sign.transform.parent = this.weapon.allBarrels[0].pProjective;
    }

    public void ClearSign()
    {
        if (this.sign != null)
        {
            this.sign.SetActive(false);
        }
    }
}
