/*
 * Deactivates bullets, enemy bullets and objects carrying the tag set in otherTagEffect when they
 * enter this object's trigger. Tags are compared ignoring case. Objects whose names mark them as
 * laser, thorn or spider-net bullets are left active.
 */
using UnityEngine;

public class InactiveByCollider : MonoBehaviour
{
    public string otherTagEffect = string.Empty;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("bullet", System.StringComparison.OrdinalIgnoreCase) ||
            other.tag.Equals("enemyBullet", System.StringComparison.OrdinalIgnoreCase) ||
            other.tag.Equals(otherTagEffect, System.StringComparison.OrdinalIgnoreCase) )
        {
            if (other.gameObject.name.Equals("Laser_01(Clone)", System.StringComparison.OrdinalIgnoreCase))
                return;

            // These name checks are case-sensitive, and any name containing Laser, Thorn or
            // SpiderNetBullet is skipped.
            if (other.gameObject.name.Contains("Laser"))
                return;

            if (other.gameObject.name.Contains("Thorn"))
            {
                return;
            }
            if (other.gameObject.name.Contains("SpiderNetBullet"))
            {
                return;
            }

            other.gameObject.SetActive(false);
        }
    }
}
