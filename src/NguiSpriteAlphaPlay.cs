/*
 * Makes the sprite's alpha fade down and up between 0 and 1 at speed units per second. It starts
 * fading out.
 */
using UnityEngine;

public class NguiSpriteAlphaPlay : MonoBehaviour {
	public float speed;
	private UISprite mysprite;
	int AlphaDirection;

	// Use this for initialization
	void Start () {
		AlphaDirection = -1;
		mysprite = gameObject.GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
		UpdateAlpha();
	}

	void UpdateAlpha() {
		Color color = mysprite.color;
		// The alpha may step slightly past 0 or 1 for one frame before the direction flips.
		color.a += Time.deltaTime * speed * AlphaDirection;
		if (color.a >= 1) {
			AlphaDirection = -1;
		}
		if (color.a <= 0) {
			AlphaDirection = 1;
		}
		mysprite.color = color;
	}
}
