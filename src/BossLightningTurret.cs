/*
 * Attacks with lightning bolts that are instantiated and aimed at the main player, and adds
 * following children as its health drops. Update runs the base update and then, while the gun is
 * active, calls UpdateSpawnChild. The first active frame creates one child, and falling below 80%
 * health creates one more.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossLightningTurret : BossWeapon
{
    public GameObject child;

    public GameObject m_bulletinst;

    private List<GameObject> childs;

    /// <summary>
    /// Counts the health thresholds passed: 1 after 80%, 2 after 50% and 3 after 25%. Only the
    /// first step creates a child.
    /// </summary>
    private int createchildstep;

    public BossLightningTurret()
    {
    }

    public override void FindAndShoot()
    {
    }

    private void LightingToTarget(GameObject target)
    {
        GameObject bolt = UnityEngine.Object.Instantiate(this.m_bulletinst, base.transform.position, Quaternion.identity) as GameObject;
        bolt.transform.parent = base.transform;
        LightingBullet bullet = bolt.GetComponent<LightingBullet>();
        bullet.SetTarget(target);
        // The damage is truncated to an int.
        bullet.m_damage = (int)this.weapon.bulletDamage;
        bullet.isenemyside = true;
    }

    public override void AttackPlayer()
    {
        this.LightingToTarget(GameInstance.mainPlayer);
    }

    public override void Update()
    {
        base.Update();
        if (this.isGunActive)
        {
            this.UpdateSpawnChild();
        }
    }

    private void UpdateSpawnChild()
    {
        if (this.childs == null)
        {
            this.CreateChild(1);
            return;
        }
        // Example: crtHp 70 out of baseHp 100 gives 0.7, which is below 0.8, so one child is added
        // and the step becomes 1. A drop straight to 40 also raises the step to 2 in the same
        // frame.
        float phpn = (float)this.crtHp * 1f / (float)this.baseHp;
        if ((double)phpn < 0.8 && this.createchildstep < 1)
        {
            this.CreateChild(1);
            this.createchildstep++;
        }
        if ((double)phpn < 0.5 && this.createchildstep < 2)
        {
            this.createchildstep++;
        }
        if ((double)phpn < 0.25 && this.createchildstep < 3)
        {
            this.createchildstep++;
        }
    }

    private void CreateChild(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Vector3 newpos = base.transform.position;
            newpos.y = 20f;
            // Each child starts at y 20 and a random x between -10 and 10. It is parented to the
            // turret and follows the player at the weapon's bullet speed.
            newpos.x = (float)GameCore.Instance.RandomRange(-10, 10);
            GameObject childinst = UnityEngine.Object.Instantiate(this.child, newpos, Quaternion.identity) as GameObject;
            BossWeaponChild childscript = childinst.GetComponent<BossWeaponChild>();
            childinst.transform.parent = base.transform;
            childscript.father = base.gameObject;
            childscript.StartFollowPlayer(this.weapon.bulletSpeed, 3f, 3f);
            if (this.childs == null)
            {
                this.childs = new List<GameObject>();
            }
            this.childs.Add(childinst);
        }
    }
}
