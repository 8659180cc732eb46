/*
 * Implements an enemy bullet that, on each rebirth, is set to destroy player bullets and to live
 * 30 s. It moves forward only while below y 20, and grows by 6 per axis per second until its x
 * scale reaches 3.
 */
using UnityEngine;

public class SpiderEggBullet : EnemyBullet {
	
	const float MaxScale = 3.0f;
	
	Vector3 ScaleSpeed = new Vector3(6.0f,6.0f,6.0f);
	
	bool ReRotation = false;
	
	public override void RebornInit ()
	{
		SetDestroyBulletPlayer(true);
		SetTimeLife (Time.time + 30);
		ReRotation=false;
	}
	
	public override void Move()
	{
		if( transform.position.y < 20.0f)
			transform.position += transform.forward * Time.deltaTime * GetSpeed();
		UpdateScale();
	}
	
	void UpdateScale()
	{
		// Growth is checked before it is added, so the last frame can push the scale slightly past
		// 3.
		if(transform.localScale.x < MaxScale)
			transform.localScale += Time.deltaTime * ScaleSpeed;
	}
}
