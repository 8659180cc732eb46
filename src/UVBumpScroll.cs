/*
 * Scrolls the renderer's main texture offset along one axis at half of speed per second. The
 * offset is computed from Time.time rather than accumulated, e.g. speed 0.5 moves it 0.25 each
 * second.
 */
using UnityEngine;

public class UVBumpScroll : MonoBehaviour {
	public float speed = 0.5f;
	public bool scrollHorizontal = true;
	public bool isForward = true;
	
	void Update () {
		Vector2 offset;
		if(scrollHorizontal)
		{
			if(isForward)
				offset = new Vector2(speed * Time.time/2, 0);
			else
				offset = new Vector2(-speed * Time.time/2, 0);
		}
		else
		{
			if(isForward)
				offset = new Vector2(0, speed * Time.time/2);
			else
				offset = new Vector2(0, -speed * Time.time/2);
		}
		GetComponent<Renderer>().material.mainTextureOffset = offset;
	}
}
