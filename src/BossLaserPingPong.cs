/*
 * Drives a boss laser that crawls toward the player like a snake. It grows in length on the spot,
 * travels at full length, then shrinks while still moving and turns 45 degrees toward the player
 * before growing again. RebornInit resets scale, length, state and lifetime. Move decides when to
 * turn and moves the transform, while UpdateSize scales the z axis and advances the state machine.
 * SnakeBulletState orders the cycle ShortToLong, Normal, LongToShort, and TurningDirection carries
 * the chosen turn from Move until the shrink completes.
 */
using UnityEngine;

public class BossLaserPingPong : EnemyBullet
{
    public enum SnakeBulletState
    {
        ShortToLong,
        LongToShort,
        Normal
    }

    public enum TurningDirection
    {
        Left,
        Right,
        None
    }

    private bool FirstMoveProcess = false;
    public float timeChange = 2f;
    public float MinLength;
    public float MaxLength;

    public Vector3 LocalScale;

    private float CurrentLegnth;
    private float timeCountChange;
    private bool isChanged;

    private BossLaserPingPong.SnakeBulletState State = BossLaserPingPong.SnakeBulletState.ShortToLong;
    private BossLaserPingPong.TurningDirection Turning = BossLaserPingPong.TurningDirection.Left;

    public override void RebornInit()
    {
        FirstMoveProcess = false;
        Turning = BossLaserPingPong.TurningDirection.None;
        State = BossLaserPingPong.SnakeBulletState.ShortToLong;
        base.transform.localScale = LocalScale;
        CurrentLegnth = MinLength;
        // Lifetime is read from rocketinfo.TargetTime, so rocketinfo must already be assigned when
        // reborn runs.
        SetTimeLife(Time.time + rocketinfo.TargetTime);
        isChanged = false;
        // The turn timer starts at reborn, but Move checks it only once the laser has reached the
        // Normal state.
        timeCountChange = Time.time + timeChange;
    }

    /// <summary>
    /// Faces the laser along one world axis toward the player, picking z or x with even odds: yaw 0
    /// or 180 for z, 90 or -90 for x, depending on which side the player is.
    /// </summary>
    private void FirstMoveInit()
    {
        float stateZ = 0f;
        if (base.transform.position.z > GameInstance.mainPlayer.transform.position.z)
        {
            stateZ = 180f;
        }
        else
        {
            stateZ = 0f;
        }
        float stateX = 90f;
        if (base.transform.position.x > GameInstance.mainPlayer.transform.position.x)
        {
            stateX = -90f;
        }
        else
        {
            stateX = 90f;
        }
        float move;
        if (GameCore.Instance.RandomRange(0, 100) < 50)
        {
            move = stateZ;
        }
        else
        {
            move = stateX;
        }
        base.transform.rotation = Quaternion.Euler(0f, move, 0f);
    }

    public override void Move()
    {
        Vector3 target = GameInstance.mainPlayer.transform.position - base.transform.position;
        Vector3 forward = base.transform.forward;
        // With Unity's y-up axes, a positive cross.y means the player lies to the left of forward;
        // for forward (0,0,1) and the player at (-1,0,0) relative to the laser, cross.y is 1.
        Vector3 cross = Vector3.Cross(target, forward);
        if (Time.time > this.timeCountChange && State == BossLaserPingPong.SnakeBulletState.Normal)
        {
            if (cross.y > 0f)
            {
                Turning = BossLaserPingPong.TurningDirection.Left;
                State = BossLaserPingPong.SnakeBulletState.LongToShort;
            }
            else
            {
                Turning = BossLaserPingPong.TurningDirection.Right;
                State = BossLaserPingPong.SnakeBulletState.LongToShort;
            }
            // The timer restarts at the turn decision, so the next turn comes at least timeChange
            // seconds later.
            timeCountChange = Time.time + timeChange;
        }
        if (State == BossLaserPingPong.SnakeBulletState.Normal
            || State == BossLaserPingPong.SnakeBulletState.LongToShort)
        {
            // There is no translation during ShortToLong: the laser grows in place, then moves
            // while at full length and while shrinking.
            base.transform.position += base.transform.forward * Time.deltaTime * GetSpeed();
        }
        UpdateSize();
    }

    private void UpdateSize()
    {
        if (State == BossLaserPingPong.SnakeBulletState.ShortToLong
            && CurrentLegnth < MaxLength)
        {
            // Length changes by the bullet's speed per second, and only z of LocalScale is
            // replaced; with MinLength 1, MaxLength 5 and speed 4, growth takes one second.
            CurrentLegnth += Time.deltaTime * GetSpeed();
            Vector3 localScale = LocalScale;
            localScale.z = CurrentLegnth;
            base.transform.localScale = localScale;
            if (CurrentLegnth >= MaxLength)
            {
                State = BossLaserPingPong.SnakeBulletState.Normal;
            }
        }
        if (State == BossLaserPingPong.SnakeBulletState.LongToShort
            && CurrentLegnth > MinLength)
        {
            CurrentLegnth -= Time.deltaTime * GetSpeed();
            Vector3 localScale = LocalScale;
            localScale.z = CurrentLegnth;
            base.transform.localScale = localScale;
            if (CurrentLegnth <= MinLength)
            {
                if (Turning == BossLaserPingPong.TurningDirection.Left)
                {
                    // Rotating by -45 degrees about y turns left, toward the player as measured in
                    // Move. The heading changes only after the shrink has finished.
                    base.transform.Rotate(0f, -45f, 0f);
                    Turning = BossLaserPingPong.TurningDirection.None;
                }
                if (Turning == BossLaserPingPong.TurningDirection.Right)
                {
                    base.transform.Rotate(0f, 45f, 0f);
                    Turning = BossLaserPingPong.TurningDirection.None;
                }
                State = BossLaserPingPong.SnakeBulletState.ShortToLong;
            }
        }
    }
}
