/*
 * An Enemy whose Move follows a spline path when one is set, or else slides linearly from startPos
 * to endPos, and drives the Animator's speed parameter from the progress t.
 */
using UnityEngine;

public class SpiderBase : Enemy 
{	
	public Animator SpiderAnim;
	public Vector3 startPos;
	public Vector3 endPos;
	
    // overridden to drive the spider animation
    public override void Move()
    {
        // A path takes priority; MoveOnPath advances t and rotation_temp through ref, and with no
        // path and equal endpoints neither position nor t changes.
        if (vMovePaths != null)
        {
            Vector3 newPosition = Spline.MoveOnPath(vMovePaths,
                                                    transform.position,
                                                    ref t,
                                                    ref rotation_temp,
                                                    fSpeed,
                                                    500,
                                                    EasingType.EaseInOutCubic,
                                                    true);
            transform.position = newPosition;
        }
        else if (startPos != endPos)
        {
            // t grows by fSpeed per second, capped at 1. Both interpolations receive the full change, divided
            // by a duration of 1.
            t = Mathf.Min(t + Time.deltaTime * fSpeed, 1.0f);
            Vector3 position = Vector3.zero;

            position.x = Easing.Linear(t, startPos.x, (endPos.x - startPos.x) / 1);
            position.y = Easing.Linear(t, startPos.y, (endPos.y - startPos.y) / 1);
            position.z = Easing.Linear(t, startPos.z, (endPos.z - startPos.z) / 1);
            transform.position = position;
        }
		
		// The speed parameter stays at fSpeed until t is exactly 1. The Mathf.Min cap makes that
		// value reachable on the linear path, so with fSpeed 0.5 the animation stops after 2
		// seconds.
		if ( t != 1.0f)
		{
			SpiderAnim.SetFloat("speed", fSpeed);
		}
		else
		{
			SpiderAnim.SetFloat("speed", 0.0f);
		}
    }
}
