using UnityEngine;

public class DisableTween : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Both tweens must be on this object, otherwise this throws.
	/// </summary>
	public void DisableAfterPlay()
	{
		TweenScale ts = GetComponent<TweenScale>();
		ts.enabled = false;

		TweenColor tc = GetComponent<TweenColor>();
		tc.enabled = false;
	}
}
