/*
 * Cycles the sprite through spritename, one name every deltatime seconds, and deactivates the
 * object duration seconds after each Start or enable.
 */
using UnityEngine;

public class NguiSpriteTween : MonoBehaviour {
	public string[] spritename;
	public float deltatime;
	public float duration;
	float timeexist;
	private int index;
	private float lasttimeupdatesprite;

	// Use this for initialization
	void Start () {
		Init();
	}

	void OnEnable () {
		Init();
	}

	void Init () {
		timeexist = Time.time + duration;
		index = 0;
		// Zero makes the first Update show spritename[0] right away.
		lasttimeupdatesprite = 0;
		Utils.Log("show warning");
	}

	// Update is called once per frame
	void Update () {
		if (Time.time > timeexist) {
			// The sprite change below still runs in this same frame.
			gameObject.SetActive(false);
		}
		if (Time.time > lasttimeupdatesprite) {
			lasttimeupdatesprite = Time.time + deltatime;
			UISprite mysprite = gameObject.GetComponent<UISprite>();
			mysprite.spriteName = spritename[index];
			index++;
			if (index >= spritename.Length) {
				index = 0;
			}
		}
	}
}
