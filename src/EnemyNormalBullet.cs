/*
 * Uses the base EnemyBullet behaviour unchanged: straight flight and layer-based hits.
 */
using UnityEngine;

public class EnemyNormalBullet : EnemyBullet {
    public EnemyNormalBullet()
    {

    }

}
