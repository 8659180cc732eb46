/*
 * Moves a boss forward along z while weaving side to side, tilting it on z and steering x by the
 * accumulated tilt; weaving starts once the boss is low enough on screen. A separate chain flies
 * it up to a sibling node, turns it around, then arms it: StartFlyAway's iTween completion calls
 * StartRotate180, whose completion calls StartFire.
 */
using UnityEngine;
using System.Collections;

public class Boss06b : FUBoss
{
	/// <summary>
	/// Updates the position.
	/// </summary>
	public override void UpdateMove()
	{
		if(isActiveMove)
		{
			Vector3 tmp = transform.position;
			
			tmp.z += Time.deltaTime * moveSpeed;
			
			// At exactly zero tilt, such as the first active frame, a coin flip picks the weave
			// direction and nudges the tilt off zero so the flip is not repeated next frame.
			if( rotateduration == 0f )
			{
				if (GameCore.Instance.RandomRange (0, 100) < 50)
				{
					transform.Rotate(0f, 0f, Time.deltaTime * 5f);
					rotateduration += Time.deltaTime * 5f;
					moveDir = 2;
				}
				else
				{
					transform.Rotate(0f, 0f, -Time.deltaTime * 5f);
					rotateduration -= Time.deltaTime * 5f;
					moveDir = 1;
				}
			}
			
			// Direction reverses past x of -6 or 6; tilt ramps at 5 per second and stops growing
			// near -10 or 10.
			if( moveDir == 1 )
			{
				if( tmp.x <= -6f )
				{
					moveDir = 2;
				}
				
				if(rotateduration > -10f)
				{
					transform.Rotate(0f, 0f, -Time.deltaTime * 5f);
					rotateduration -= Time.deltaTime * 5f;
				}
			}
			
			if( moveDir == 2 )
			{
				if( tmp.x >= 6f )
				{
					moveDir = 1;
				}
				
				if(rotateduration < 10f)
				{
					transform.Rotate(0f, 0f, Time.deltaTime * 5f);
					rotateduration += Time.deltaTime * 5f;
				}
			}
			
			// Sideways speed scales with tilt: with rotateduration 10 and moveSpeed 3, x changes
			// by 3*10/16, about 1.9 units per second.
			tmp.x += Time.deltaTime * moveSpeed  * (rotateduration/16);
			
			transform.position = tmp;
		}
		
		// Restores speed 3 once the time in waitMoveSlow has passed.
		if( isMoveSlow && waitMoveSlow < Time.time )
		{
			moveSpeed = 3f;
			isMoveSlow = false;
		}
	}
	
	/// <summary>
	/// Activates movement once the boss comes into view.
	/// </summary>
	public override void CheckActive()
	{
		if( Camera.main.WorldToScreenPoint(transform.position).y <= distanceActive
			&& !isActiveMove )
		{
			isActiveMove = true;
		}
		CheckActiveBossNode();
	}
	
	public void StartFlyAway()
	{
		Transform upNode = transform.parent.parent.FindChild("NodeBoss006/Boss_006");
		Hashtable targetMove = new Hashtable();
		targetMove.Add("position", new Vector3(upNode.transform.position.x, 15f, upNode.transform.position.z + 5f));
		targetMove.Add("time", 3);
		targetMove.Add ("easetype", iTween.EaseType.easeInOutQuad);
		targetMove.Add("oncomplete", "StartRotate180");
		iTween.MoveTo(gameObject, targetMove);
	}
	
	public void StartRotate180()
	{
		Hashtable targetMove = new Hashtable();

		targetMove.Add("rotation", new Vector3(0, 180, 0));
		targetMove.Add("time", 3);
		targetMove.Add ("easetype", iTween.EaseType.easeInOutQuad);
		targetMove.Add("oncomplete", "StartFire");
		
		iTween.RotateTo(gameObject,targetMove);
	}
	
	public void StartFire()
	{
		isBossActived = true;
		CheckWeaponPriorityActive();
		// Guns activate after the boss travels DistanceMoveBeforeActive further along z from here.
		PointActiveGun = transform.position.z + DistanceMoveBeforeActive;
		OnBossActived();
	}
}
