/*
 * Implements an enemy bullet that turns to face the main player on its first Move after each
 * rebirth. It then flies straight along that heading at GetSpeed, growing by 8 per axis per second
 * until its x scale reaches 5.
 */
using UnityEngine;

public class SpiderNetBullet : EnemyBullet { 

	const float MaxScale = 5.0f;
	
	Vector3 ScaleSpeed = new Vector3(8.0f,8.0f,8.0f);
		
	bool firstmoveinit = false;

	public override void RebornInit ()
	{
		firstmoveinit = false;
	}
	
	public override void Move ()
	{
		if(!firstmoveinit)
		{
			// The main player must exist on the first move; after that the heading is fixed and
			// never re-aimed.
			transform.LookAt(GameInstance.mainPlayer.transform.position);
			firstmoveinit = true;
		}
		transform.position += transform.forward * Time.deltaTime * GetSpeed();
		
		UpdateScale();
	}
	
	void UpdateScale()
	{
		if(transform.localScale.x < MaxScale)
			transform.localScale += Time.deltaTime * ScaleSpeed;
	}
}
