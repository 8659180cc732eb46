/*
 * Moves a pickup. While speed is positive it glides forward and slows by 20 units per second
 * squared. Otherwise, with auto-collect on and the player within 6.5 units, it turns toward the
 * player and flies at 20 units per second. ReInit starts a one-shot 0.4 second TweenPosition
 * between the points given to SetTarget, so SetTarget must come first, and Update switches the
 * tween off once that time has passed.
 */
using UnityEngine;

public class GiftBox : MonoBehaviour {	
	
	private float speed;
	private float accelerate;		
	
	private Vector3 target;
	private Vector3 initpos;
	private float targettime = 0.4f;
	
	private bool isInitTween = false;
	private float activetime;
	
	public void Init() 
	{
		speed = 0;
		accelerate = -20;
		// Clearing the flag lets the next ReInit replay the tween.
		isInitTween = false;
	}

	public void ReInit () {
		speed = 0;
		accelerate = -20;	
		
		if (!isInitTween) {
			InitTweenPos ();
			isInitTween = true;
		}
	}
	
	private void Update() 
	{	
		bool isFollowPlayer = false;		
		
		if (GameInstance.playerscript.autoCollectStar && GameInstance.mainPlayer.activeInHierarchy)
		{
			float distance = Vector3.Distance(GameInstance.mainPlayer.transform.position, transform.position);
		
			if (distance < 6.5f)
			{
				isFollowPlayer = true;				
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
			transform.position = transform.position + transform.forward * Time.deltaTime * 20f;		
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
