/*
 * Stores the inspector from and to of a TweenPosition in Awake and uses them to play the tween in
 * either direction.
 */
using UnityEngine;

public class MenuTweenControler : MonoBehaviour {
    private Vector3 From;
    private Vector3 To;

    // Use this for initialization
	void Start () {
	}

    void Awake()
    {
        TweenPosition tween = this.GetComponent<TweenPosition>();
        From = tween.from;
        To = tween.to;
    }
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Each enable puts back the original direction with a 0.25 s delay; Awake runs before the
    /// first OnEnable, so the stored ends are already set.
    /// </summary>
    void OnEnable()
    {
        TweenPosition tween = this.GetComponent<TweenPosition>();
        tween.from = From;
        tween.to = To;
        tween.delay = 0.25f;
    }

    /// <summary>
    /// Swaps the ends and drops the delay, then resets and plays so the panel slides back to its
    /// start position.
    /// </summary>
    public void GoOut()
    {
        TweenPosition tween = this.GetComponent<TweenPosition>();
        tween.from = To;
        tween.to = From;
        tween.delay = 0f;
        tween.ResetToBeginning();
        tween.PlayForward();
    }
}
