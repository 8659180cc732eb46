/*
 * Moves a dropped power-up of a given PowerUpType. ReInit gives it a random heading and speed, and
 * it then glides forward, slowing by 20 units per second squared. Once stopped, it homes on the
 * player at 15 units per second when auto-collect is on and the player is within 6.5 units. The
 * first ReInit after Init also plays a 0.4 second TweenPosition between the SetTarget points.
 */
using UnityEngine;

public class PowerUpItem : MonoBehaviour {
	
	private float speed;
	private float accelerate;		
	
	private PowerUpBox.PowerUpType type;
	
	private Vector3 target;
	private Vector3 initpos;
	private float targettime = 0.4f;
	
	private bool isInitTween = false;
	private float activetime;
		
	public void SetType (PowerUpBox.PowerUpType t) {
		type = t;
	}
	
	/// <summary>
	/// Hides object.GetType, so only calls made through a PowerUpItem reference reach it.
	/// </summary>
	public PowerUpBox.PowerUpType GetType () {
		return type;
	}
	
	public void Init() 
	{
		speed = 0;
		accelerate = -20;
		isInitTween = false;
	}

	public void ReInit () {		
		transform.rotation = Quaternion.identity;
		// A Y rotation of θ from identity points forward at (sin θ, 0, cos θ), so items beyond x 8
		// head toward negative x and those beyond x -8 toward positive x, back toward the middle.
		if (transform.position.x > 8f) {				
			transform.Rotate (0,GameCore.Instance.RandomRange(-180,0),0);
		} else if (transform.position.x < -8f) {
			transform.Rotate (0,GameCore.Instance.RandomRange(0,180),0);
		} else {				
			transform.Rotate (0,GameCore.Instance.RandomRange(-180,180),0);		
		}
		
		// Speed 10 at deceleration 20 stops after 0.5 seconds, about 2.5 units of travel.
		speed = GameCore.Instance.RandomRange(8,13);
		accelerate = -20;	
		
		if (!isInitTween) {
			InitTweenPos ();
			isInitTween = true;
		}			
	}
	
	private void Update() 
	{			
		bool isFollowPlayer = false;
		
		if(GameInstance.mainPlayer != null)
		{
			CPlayer playerscript = GameInstance.mainPlayer.GetComponent<CPlayer>();
			
			if(playerscript.autoCollectStar && GameInstance.mainPlayer.activeInHierarchy)
			{
				float distance = Vector3.Distance(GameInstance.mainPlayer.transform.position, transform.position);
			
				if (distance < 6.5f)
				{
					isFollowPlayer = true;				
				}
			}		
		}
		
		if (speed > 0)
		{						
			transform.position = transform.position + transform.forward * Time.deltaTime * speed;	
			if (speed > 0)
			{
				speed += accelerate * Time.deltaTime;
			}
		}
		else if (isFollowPlayer)
		{						
			transform.LookAt (GameInstance.mainPlayer.transform);
			transform.position = transform.position + transform.forward * Time.deltaTime * 15f;		
		}
		
		if (Time.time > activetime + targettime && isInitTween) {
			gameObject.GetComponent<TweenPosition>().enabled = false;
		}			
	}
	
	private void InitTweenPos () {
		activetime = Time.time;
		TweenPosition a = gameObject.GetComponent<TweenPosition>();
		if (a == null) {
			a = gameObject.AddComponent<TweenPosition> ();
		}
		a.enabled = true;
        a.style = UITweener.Style.Once;	
		a.duration = targettime;
		a.from = initpos;
		a.to = target;  
		a.ResetToBeginning();
		a.Play (true);
	}
	
	public void SetTarget (Vector3 init, Vector3 des)
	{
		initpos = init;
		target = des;
	}
}
