/*
 * Moves by its own Velocity instead of the stored speed, and each frame takes 9.8 per second off
 * the z component.
 */
using UnityEngine;

public class EnemyPhysicBullet : EnemyBullet {

    private Vector3 Velocity;

    public EnemyPhysicBullet()
    {
        
    }    
    public void SetVelocity(Vector3 v)
    {
        Velocity = v;
    }
    public override void Move()
    {
        UpdateVelocity();

        transform.position += Velocity* Time.deltaTime;
    }
    private void UpdateVelocity()
    {
        Velocity.z -= 9.8f * Time.deltaTime;
        
    }
}
