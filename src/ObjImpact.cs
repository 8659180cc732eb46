/*
 * Plays an explosion effect at a hit point. With isUsedTrigger on, this happens when a collider on
 * layer layerMaskID enters the trigger. With it off, it happens each frame a camera ray through
 * this object's screen point hits that layer.
 */
using UnityEngine;

public class ObjImpact : MonoBehaviour {
	public GameObject impactFX;
	public int layerMaskID = -1;
	public bool isUsedTrigger = true;
	
	// Update is called once per frame
	void Update () {
		if(!isUsedTrigger)
			CheckRayCast();
	}
	
	void CheckRayCast()
	{
		if(layerMaskID <= -1 || impactFX == null)
			return;
		
		Vector3 screenPoint = Camera.main.WorldToScreenPoint(transform.position);
		Ray ray = Camera.main.ScreenPointToRay(screenPoint);
		RaycastHit hitInfo;
		
		// The ray reaches 100 units and tests only that single layer. The effect plays on every
		// frame the ray hits.
		if(Physics.Raycast(ray, out hitInfo, 100f, 1 << layerMaskID))
			PlayerFx(hitInfo.point);
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(layerMaskID <= -1 || impactFX == null || !isUsedTrigger)
			return;
		
		if(other.gameObject.layer == layerMaskID)
			PlayerFx(transform.position);
	}
	
	void PlayerFx(Vector3 pos)
	{
		Explosion.Play(23, pos);
	}
}
