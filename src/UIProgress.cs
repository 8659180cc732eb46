/*
 * Shows current/total as text and sets the slider to their ratio: 3 and 4 give "3/4" and 0.75.
 */
using UnityEngine;

public class UIProgress : MonoBehaviour {
	
	public UILabel txt_progress;
	public UISlider progress_bar;
	
	public void SetProgress(int current, int total)
	{
		txt_progress.text = current.ToString()+"/"+total.ToString();
		progress_bar.value = current*1.0f/total;
	}
}
