/*
 * Reborn puts this bullet in a formation state machine. It flies at a fixed 4 units/s toward
 * FormationTarget, snaps onto it, and turns to identity rotation. It then waits a random 5–6.5 s
 * and finally homes on the player at its own speed. Move replaces the base version, so the camera
 * speed sync never applies. The bullet lives 30 s and can be shot down by player bullets.
 */
using UnityEngine;

public class EnemyFlyBullet : EnemyBullet
{
    public enum FlyState
    {
        FORMATION,
        TOFORMAT,
        IDLE,
        ATTACK,
    }

    private FlyState State;
    /// <summary>
    /// Defaults to the zero vector unless SetFormationTarget is called before the first Move.
    /// </summary>
    private Vector3 FormationTarget;
    private float AttackTime;
    public void SetFormationTarget(Vector3 target)
    {
        FormationTarget = target;
    }

    public override void RebornInit()
    {
        SetDestroyBulletPlayer(true);
        State = FlyState.FORMATION;
        // Replaces the 10-second lifetime set by Init, because RebornInit runs after Init.
        SetTimeLife(Time.time + 30);
    }
    public override void Move()
    {
        switch (State)
        {
            case FlyState.FORMATION:
                MoveInFormation();
                break;
            case FlyState.TOFORMAT:
                RotateToIdentify();
                // Rotates at 120°/s and moves to IDLE once the rotation compares equal to
                // identity.
                if (transform.rotation == Quaternion.identity)
                {
                    State = FlyState.IDLE;
                    AttackTime = Time.time + GameCore.Instance.RandomRange(5f, 6.5f);
                }
                break;
            case FlyState.IDLE:
                IdleMove();
                break;
            case FlyState.ATTACK:
                AttackMove();
                break;
        }
    }

    private void AttackMove()
    {
        // Keeps turning toward the player's current position at 135°/s, so the path curves instead
        // of jumping.
        RotateToTarget(GameInstance.mainPlayer.transform.position);
        transform.position += Time.deltaTime * transform.forward * GetSpeed();
    }

    private void IdleMove()
    {
        if (Time.time > AttackTime)
        {
            State = FlyState.ATTACK;
        }
    }
    private void MoveInFormation()
    {
        RotateToTarget(FormationTarget);
      
        transform.position += Time.deltaTime * transform.forward * 4f;
        var distance = Vector3.Distance(transform.position, FormationTarget);
        // A 0.25-unit capture radius. The bullet then snaps exactly onto the target.
        if (distance < 0.25f)
        {
            transform.position = FormationTarget;
            State = FlyState.TOFORMAT;
        }


    }
    private void RotateToTarget(Vector3 target)
    {
        Quaternion dirTarget = Quaternion.LookRotation(target - transform.position);
        transform.rotation = Quaternion.RotateTowards(transform.rotation, dirTarget, Time.deltaTime * 135f);
    }
    private void RotateToIdentify()
    {
        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.identity, Time.deltaTime * 120f);
    }
}
