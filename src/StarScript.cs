/*
 * Drives a pooled pickup star through two phases each frame: an appear motion chosen by its appear
 * type, then a drop phase in which it either homes in on the main player or falls along negative
 * z. The appear type and tween endpoints are set from outside, so SetAppearType and SetTarget must
 * come before ReInit or the first Update, because ReInit and InitTweenPos read those values. Init
 * is meant for first setup, while ReInit restores per-spawn state each time the star is taken from
 * the pool.
 */
using UnityEngine;

public class StarScript : MonoBehaviour 
{
	#region star table
	public const int STARS_1 = 0;
	public const int STARS_5 = 1;
	public const int STARS_10 = 2;
	#endregion
	float speed;
	float accelerate;
	public enum AppearMoveType
	{
		Rand,
		Target,
		None
	}
	AppearMoveType appeartype;
	float timeLife;
	float dropspeed;
	float dropaccelerate;
	float activetime;
	public int timeLifeForStar;
	public int numberofstars;
	[HideInInspector] 
	public bool isCorrect;
	bool isLapse;
	float targettime = 0.4f;
	Vector3 target;
	Vector3 initpos;
	bool isInitTween;
	
	public enum StarState
	{
		Appear,
		Drop
	}
	StarState state;
    public void SetAppearType(StarScript.AppearMoveType type)
    {
        appeartype = type;
    }

    
    public void Init()//only use once
    {
        timeLifeForStar = 5;
        isCorrect = true;
        isLapse = true;
        state = StarState.Appear;
    }
    /// <summary>
    /// The starting yaw depends on the appear type, so SetAppearType must already have been called.
    /// Stars right of x = 8 (-6 + 14) get a yaw in the -180..0 range and stars left of x = -8 get
    /// one in 0..180, which keeps edge stars from flying further out.
    /// </summary>
    public void ReInit()//use for reborn when get from pool
	{
		transform.rotation = Quaternion.identity;
		if (appeartype == AppearMoveType.Rand) 
		{
			if (transform.position.x > -6 + 14) 
			{
				transform.Rotate (0f, GameCore.Instance.RandomRange (-180, 0), 0f);
			} 
			else if (transform.position.x < -8) 
			{
				transform.Rotate (0f, GameCore.Instance.RandomRange (0, 180), 0f);
			} 
			else 
			{
                transform.Rotate(0f, GameCore.Instance.RandomRange(-180, 180), 0f);
			}
		}
		timeLife = Time.time + timeLifeForStar;

		// Rand stars start at 8 to 13 and lose 20 units per second, so a speed of 10 reaches zero
		// after 0.5 s, about 2.5 units from the start. The star then drops.
		speed = GameCore.Instance.RandomRange (8, 13);
		accelerate = -20f;
		dropaccelerate = 7.5f;
		// The drop speed restarts at zero and grows by 7.5 per second, so after one second of
		// dropping the star moves about 7.5 units per second.
		dropspeed = 0f;
		isCorrect = true;
		state = StarState.Appear;
		// Clearing this makes a reused Target star set up its tween again on its next appear
		// frame.
		isInitTween = false;
	}

	void Update () 
	{
		switch (state)
		{
		case StarState.Appear:
			UpdateAppearMove();
			break;
		case StarState.Drop:
			UpdateDrop();
			break;
		}
	}
    void UpdateAppearMove()
    {
		switch(appeartype)
		{
		case AppearMoveType.None:
			state = StarState.Drop;
			break;
		case AppearMoveType.Rand:
			transform.position += transform.forward * Time.deltaTime * speed;
			speed += accelerate * Time.deltaTime;
			if (speed < 0)
			{
				state = StarState.Drop;
			}
			break;
		case AppearMoveType.Target:
			// The tween is created on the first appear frame rather than in ReInit, so it uses the
			// endpoints given to SetTarget.
			if (!isInitTween) //first time activate
			{
				InitTweenPos();
				isInitTween = true;
			}
			// After targettime (0.4 s) the tween has finished, so the star switches to Drop and
			// the tween is turned off so it no longer sets the position.
			if (Time.time > activetime + targettime) 
			{
				state = StarState.Drop;
				(gameObject.GetComponent<TweenPosition>()).enabled = false;//disable tween effect
			}
			break;
		}
		
    }
	// init TweenPosition to rise up from its position
    void InitTweenPos()
    {
        activetime = Time.time;
        TweenPosition tm = gameObject.GetComponent<TweenPosition>();
        if (tm == null)
        {
            tm = (TweenPosition)gameObject.AddComponent<TweenPosition>();
        }
        tm.enabled = true;
        tm.style = UITweener.Style.Once;
        tm.duration = targettime;
        tm.from = initpos;
        tm.to = initpos+target;
        tm.ResetToBeginning();
        tm.Play(true);
    }
    void UpdateDrop()
    {
        // Homing needs autoCollectStar on an active player and then either the global magnet or a
        // distance under 6.5 units. A player at 7 units is ignored unless the magnet is on.
        bool isMagnetic = false;
        if (GameInstance.mainPlayer != null)
        {
            CPlayer player = ((CPlayer)GameInstance.mainPlayer.GetComponent<CPlayer>());
            if (player.autoCollectStar && GameInstance.mainPlayer.activeInHierarchy)//using magnet;
            {
                //star will be attracted by player if the condition is true
                if (IGMMng.Instance != null && IGMMng.Instance.getIsMagnet()) 
                {
                    isMagnetic = true;
                }
                else 
                {
                    float distance = Vector3.Distance(GameInstance.mainPlayer.transform.position, transform.position);
                    float distanceCollectStar = 6.5f;
                    if (distance < distanceCollectStar) 
                    {
                        isMagnetic = true;
                    }
                }
            }
        }
        if (isMagnetic)
		{
	        // A homing star faces the player each frame and moves at a fixed 40 units per second.
	        // This overrides the drop, even when lapse is off.
	        transform.LookAt(GameInstance.mainPlayer.transform);
            transform.position += transform.forward * Time.deltaTime * 40;

		}
		else if (isLapse)
		{
			
			dropspeed += Time.deltaTime * dropaccelerate;
			Vector3 r = transform.position;
			r.z -= Time.deltaTime * dropspeed;
			transform.position = r;
		}
    }
    public void SetTarget(Vector3 init,Vector3 des)
    {
        initpos = init;
        target = des;
    }
	public void SetLapse(bool value)
	{
		isLapse = value;
	}
	public bool GetLapse()
	{
		return isLapse;
	}
}
