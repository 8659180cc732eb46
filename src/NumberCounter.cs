/*
 * Animates a UILabel counting from its current value up to a target in steps. It can add a "/max"
 * suffix, play a one-time sound and run a scale tween on the label. UpdateNumberTotal sets the
 * target and starts the tween. Each Update adds a step once unscaled time passes the next tick,
 * and reaching the target reverses the tween and runs onFinished. SetNumber jumps straight to a
 * value, and since Start caches the label, it needs Start to have run.
 */
using UnityEngine;

public class NumberCounter : MonoBehaviour {
	private int current;
	private int total;
	private UILabel txt_number;
	private TweenScale scale_script;
	private bool isscale;
	public EventDelegate onFinished;

	public float textscale = 1.5f;

	private float deltatime;
	private float lasttimecounter;

	private bool issoundeffect;
	private bool firsttimeplaysound;
	private int max;
	/// <summary>
	/// -1 selects the default easing step; any other value divides the total into fixed steps.
	/// </summary>
	private int offset = -1;

	// Use this for initialization
	void Start () 
	{
		txt_number = gameObject.GetComponent<UILabel>();
		scale_script = gameObject.GetComponent<TweenScale>();
	}
	
	public int Current()
	{
		return current;
	}
	public void SetNumber(int number, int max_ = 0)
	{
		current = number;
		total = number;
		max = max_;
		txt_number.text = current.ToString() + (max > 0 ? "/"+max : "");
	}
	public void UpdateNumberTotal(int number, float deltatimecounter = 0 , bool soundeffect = false, int max_ = 0, int offset_ = -1)
	{
		issoundeffect = soundeffect;
		total = number;
		deltatime = deltatimecounter;
		if(!isscale)
		{
			DoScale(true);
			isscale = true;
		}
		max = max_;
		offset = offset_;
	}

	private int CalculateDeltaCount()
	{
		int res = 1;
		if(offset == -1)	//default
		{
			// The default step is a fifth of the remaining gap, at least 1: counting from 0 to 100
			// adds 20, 16, 12, 10 and so on, easing toward the target.
			res = (total-current)/5;
		}else{
			// With an offset the step is fixed: total 100 with offset 4 gives steps of 25.
			res = total/offset;
		}
		return Mathf.Max(1,res);
	}
	private void UpdateCurrent()
	{
		if(Time.unscaledTime > lasttimecounter)
		{
			int deltacount = CalculateDeltaCount();
			current = Mathf.Min(total, current + deltacount);
			txt_number.text = current.ToString() + (max > 0 ? "/"+max : "");
			if(issoundeffect && !firsttimeplaysound)
			{
				// timeScale is forced to 1 only for the Play call and then restored.
				float currscale = Time.timeScale;
				Time.timeScale = 1;
				SoundManager.instance.Play(13);
				Time.timeScale = currscale;
				// The flag is never cleared in this class, so the sound plays once for the
				// component's lifetime.
				firsttimeplaysound = true;
			}
			if(current == total)
			{
				DoScale(false);
				isscale = false;
				if(onFinished != null)
				{
					onFinished.Execute();
				}
			}
			// deltatime is the gap between steps; with 0 the counter advances once per frame.
			lasttimecounter = Time.unscaledTime + deltatime;
		}
	}

	void Update()
	{
		// Counts upward; a total at or below current is shown at once and finishes the count.
		if(current != total || isscale)
		{
			UpdateCurrent();
		}
	}

	/// <summary>
	/// Clearing isscale lets Update stop calling UpdateCurrent once current equals total.
	/// </summary>
	public void TextScaleCallback()
	{
		isscale = false;
	}

	private void DoScale(bool forward)
	{
		if(scale_script == null)
		{
			return;
		}
		// from and to are reset on every call, so a changed textscale takes effect. Play(true)
		// runs from 1 toward textscale, and Play(false) runs the other way.
		scale_script.from.Set(1,1,1);
		scale_script.to.Set(textscale,textscale,textscale);
		scale_script.ResetToBeginning();
		scale_script.Play(forward);
	}
}
