/*
 * Zigzag bullet that closes on the player in right-angle turns. Its length is the z scale. In
 * ShortToLong it stays in place and grows from MinLength to MaxLength. In Normal it moves forward
 * until the player is more than 75° off its heading or a random timer expires. In LongToShort it
 * moves while shrinking back to MinLength, then turns 90° toward the player's side and grows
 * again. LongPoint and ShortPoint mark the current state.
 */
using UnityEngine;

public class EnemySnakeBullet : EnemyBullet
{

    public enum SnakeBulletState
    {
        ShortToLong,
        LongToShort,
        Normal,
    }

    public enum TurningDirection
    {
        Left,
        Right,
        None,
    }

    private bool FirstMoveProcess;
    public float MinLength;
    public float MaxLength;
    public Vector3 LocalScale;
    private float CurrentLegnth;
    private float LastTimeChangeDirection;

    public GameObject LongPoint;
    public GameObject ShortPoint;

    private SnakeBulletState State;
    private TurningDirection Turning;

    public override void RebornInit()
    {
        FirstMoveProcess = false;
        Turning = TurningDirection.None;
        State = SnakeBulletState.ShortToLong;
        transform.localScale = LocalScale;
        CurrentLegnth = MinLength;
        // Lifetime is rocketinfo.TargetTime seconds, which replaces Init's 10 s because RebornInit
        // runs afterwards.
        SetTimeLife(Time.time+ rocketinfo.TargetTime);
        // The first timed turn comes 0.75–1.5 s from now. Turns are checked only in Normal, so it
        // cannot fire during the first growth.
        LastTimeChangeDirection = Time.time + GameCore.Instance.RandomRange(0.75f, 1.5f);
        BulletEffect();
    }

    private void FirstMoveInit()
    {
        float rightsidedirection = 0;
        float leftsidedirection = 0;

        // The first heading is axis-aligned and points toward the player on z (yaw 180 is −z, 0 is
        // +z) or on x (−90 is −x, 90 is +x). Example: bullet (5,0,20), player at origin gives 180
        // or −90.
        if (transform.position.z > GameInstance.mainPlayer.transform.position.z)
        {
            rightsidedirection = 180;
        }
        else 
        {
            rightsidedirection = 0;
        }


        if (transform.position.x > GameInstance.mainPlayer.transform.position.x)
        {
            leftsidedirection = -90;
        }
        else
        {
            leftsidedirection = 90;
        }

        // The 180 default is always overwritten by one of the two branches below.
        float choosedirection = 180;
        if (GameCore.Instance.RandomRange(0, 100) < 50)
        {
            choosedirection = rightsidedirection;
        }
        else
        {
            choosedirection = leftsidedirection;
        }
        transform.rotation = Quaternion.Euler(0, choosedirection, 0);
    }
    public override void Move()
    {

        if (!FirstMoveProcess)
        {
            FirstMoveInit();
            FirstMoveProcess = true;
        }

        Vector3 gotoposition = GameInstance.mainPlayer.transform.position - transform.position;
        Vector3 currentDirection = transform.forward;

        // The angle runs from 0 to 180° between the heading and the line to the player.
        float Angle = Vector3.Angle(gotoposition, currentDirection);

        // The sign of cross.y shows which side the player is on. With forward +z and the player at
        // +x, the cross product is (0,−1,0), so the bullet turns Right (+90°) toward +x.
        Vector3 cross = Vector3.Cross(gotoposition, currentDirection);

        // Both turn checks need Normal, and the first one changes the state, so at most one turn
        // starts per frame. The next timer is 0.75–1.25 s after an angle turn and 1.25–2 s after a
        // timed one.
        if (Angle > 75 && State == SnakeBulletState.Normal)
        {
            if (cross.y > 0)
            {
                Turning = TurningDirection.Left;
                State = SnakeBulletState.LongToShort;
            }
            else
            {              
                Turning = TurningDirection.Right;
                State = SnakeBulletState.LongToShort;
            }
            BulletEffect();
            LastTimeChangeDirection = Time.time + GameCore.Instance.RandomRange(0.75f, 1.25f);
        }

        if (Time.time > LastTimeChangeDirection && State == SnakeBulletState.Normal)
        {
            if (cross.y > 0)
            {
                Turning = TurningDirection.Left;
                State = SnakeBulletState.LongToShort;
            }
            else
            {
                Turning = TurningDirection.Right;
                State = SnakeBulletState.LongToShort;
            }
            BulletEffect();
            LastTimeChangeDirection = Time.time + GameCore.Instance.RandomRange(1.25f, 2f);
        }

        // No movement while growing, so the bullet stretches in place.
        if (State == SnakeBulletState.Normal || State == SnakeBulletState.LongToShort)
        {
            transform.position += transform.forward * Time.deltaTime * GetSpeed();
        }


        UpdateSize();
    }

    private void UpdateSize()
    {
        if (State == SnakeBulletState.ShortToLong)
        {
            if (CurrentLegnth < MaxLength)
            {
                // Grows at the bullet's speed. Example: Min 1, Max 4, speed 6 takes 0.5 s. The
                // last step can overshoot MaxLength by one frame's increment.
                CurrentLegnth += Time.deltaTime * GetSpeed();

                Vector3 localscale = LocalScale;
                localscale.z = CurrentLegnth;
                transform.localScale = localscale;
                if (CurrentLegnth >= MaxLength)
                {
                    State = SnakeBulletState.Normal;
                    BulletEffect();
                }
            }
        }

        if (State == SnakeBulletState.LongToShort)
        {
            if (CurrentLegnth > MinLength)
            {
                CurrentLegnth -= Time.deltaTime * GetSpeed();

                Vector3 localscale = LocalScale;
                localscale.z = CurrentLegnth;
                transform.localScale = localscale;

                // Turns only after fully shrinking. Rotate works in local space, so Left is −90°
                // and Right is +90° yaw from the current heading.
                if (CurrentLegnth <= MinLength)
                {
                    if (Turning == TurningDirection.Left)
                    {
                        transform.Rotate(0, -90, 0);
                        Turning = TurningDirection.None;
                    }
                    if (Turning == TurningDirection.Right)
                    {
                        transform.Rotate(0, 90, 0);
                        Turning = TurningDirection.None;
                    }
                    State = SnakeBulletState.ShortToLong;
                    BulletEffect();
                }
            }
        }

    }
    /// <summary>
    /// Must run after every state change: ShortToLong shows LongPoint, LongToShort shows
    /// ShortPoint, and Normal hides both.
    /// </summary>
    private void BulletEffect()
    {
        switch (State)
        {
            case SnakeBulletState.LongToShort:
                LongPoint.SetActive(false);
                ShortPoint.SetActive(true);
                break;
            case SnakeBulletState.Normal:
                LongPoint.SetActive(false);
                ShortPoint.SetActive(false);
                break;
            case SnakeBulletState.ShortToLong:
                LongPoint.SetActive(true);
                ShortPoint.SetActive(false);
                break;
        }
    }

}
