/*
 * Pulses the material's _TintColor between ThuNghiem and SecondColor. It only runs when
 * DelayChangeColor is positive and Time.time has passed delay. The change goes to the shared
 * material or to a per-object instance, as PublicMaterial selects.
 */
using UnityEngine;

public class GlowColor : MonoBehaviour {
	public float DelayChangeColor;
	public Color ThuNghiem=new Color(0.72f,0.32f,0.0f,1);
	public Color SecondColor=new Color(0.72f,0.32f,0.0f,1);
	public bool PublicMaterial=false;
	public float delay=0.0f;

	float count =1;
	float howToChange=0.01f;
	float timeChange=0;
	bool startChange=false;
	float timeAnim;

	// Use this for initialization
	void Start () {
		if(PublicMaterial)
			renderer.sharedMaterial.SetColor("_TintColor",ThuNghiem);
		else
			renderer.material.SetColor("_TintColor",ThuNghiem);
		timeChange=Time.time;
	}

	// Update is called once per frame
	void Update () {

		if(DelayChangeColor>0)
			if(Time.time>delay)
			{

				// Every DelayChangeColor plus delay seconds the step direction flips, so the blend
				// alternates between fading toward one color and toward the other.
				if(timeChange+DelayChangeColor+delay<Time.time)
				{

					timeChange=Time.time;
					startChange=true;
					howToChange=-howToChange;
					timeAnim=Time.time;

				}

				if(startChange=(count>=0 && count<=1))
				{
					if(timeAnim+0.3f<Time.time)
					{
				
					// The step of 0.01 per frame means a full 1-to-0 blend takes about 100 frames.
					// It starts 0.3 seconds after each flip, and the clamps below keep count
					// within 0 to 1.
					count+=howToChange;

						if(PublicMaterial)
							renderer.sharedMaterial.SetColor("_TintColor",Color.Lerp(ThuNghiem,SecondColor,count));
						else
							renderer.material.SetColor("_TintColor",Color.Lerp(ThuNghiem,SecondColor,count));

					}

					if(count<0)
					{
						count=0;
						startChange=false;
					}
					if(count>1)
					{
						count=1;
						startChange=false;
					}
				}
	
			}

	}
}
