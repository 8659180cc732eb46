/*
 * Draws a boss health bar as stacked coloured layers of equal HP, each layer's colour taken from
 * ListColor. SetupHPInfo picks the layer count and HP per layer, then HPBarIntro fills the bar
 * layer by layer; UpdateHP maps live HP onto a layer and fill fraction, and UpdateDisplay paints
 * them. Shake jitters the bar in Update until a deadline on unscaled time.
 */
using UnityEngine;
using System.Collections;

public class BossHPBar : MonoBehaviour 
{
	public UISprite Background;
	public UISprite Foreground;
	public UnityEngine.Color[] ListColor;
	public int MaxHPPerLayer = 25000;
	private int Total;
	private int TotalLayer;
	private int Current;
	private int CurrentLayer;

    private bool requestShake = false;
    private float shakeEndTime;
    private Vector3 originalPos;
    private Vector3 newPos;
    private float shakeAmp;
    private float shakeDefaultAmp;

	
		public void SetupHPInfo(int TotalHP)
		{
				// Example with 25000 per layer: 70000 HP gives 2 with remainder 20000 over 12500,
				// so 3 layers of 23333; 60000 gives 2 layers and 10000 gives 1. The count is
				// capped at ListColor.Length - 1 because UpdateDisplay reads
				// ListColor[CurrentLayer].
				int tmp = TotalHP / MaxHPPerLayer;
                if (tmp >= ListColor.Length - 1)
                {
                    tmp = ListColor.Length - 1;
                }
                else if (tmp == 0)
                {
                    tmp = 1;
                }
				else
				{
                    int tmp2 = TotalHP % MaxHPPerLayer;
                    if (tmp2 > MaxHPPerLayer / 2)
                    {
                        tmp++;
                    }
				}

				TotalLayer = tmp;

				CurrentLayer = 1;
				Total = TotalHP / (TotalLayer);
				Current = 0;
				UpdateDisplay();
				StartCoroutine(HPBarIntro());
		}
    public void SetupHPInfo(int TotalHP, int numberlayer) 
    {
        // numberlayer must be at least 1, as it divides TotalHP, and at most ListColor.Length - 1
        // for UpdateDisplay.
        this.TotalLayer = numberlayer;

        CurrentLayer = 1;
        Total = TotalHP / (TotalLayer);
        Current = 0;
        UpdateDisplay();

        StartCoroutine(HPBarIntro());

        SetUpShake();
    }

    public void SetUpShake()
    {
        requestShake = false;

        shakeAmp = 0.3f;
        shakeDefaultAmp = shakeAmp;

        originalPos = transform.localPosition;
        newPos = new Vector3(0, 0, 0);
    }

    public IEnumerator HPBarIntro()
	{
		// Adds a fortieth of a layer per frame and rolls to the next layer at full; past the top
		// layer it clamps to full, which ends the loop.
		while(Current != Total || CurrentLayer != TotalLayer)
		{
			Current += Total / 40;
			if(Current >= Total)
			{
				Current = 0;
				CurrentLayer++;
					if(CurrentLayer > TotalLayer)
					{
						CurrentLayer = TotalLayer;
						Current = Total;
					}
			}
			UpdateDisplay();
			yield return null;
		}
	}


    void Update()
    {
        if (requestShake)
        {
            if (shakeEndTime > Time.unscaledTime)
            {
                newPos.x = originalPos.x + GameCore.Instance.RandomRange(0, 5) * shakeAmp;
                newPos.y = originalPos.y + GameCore.Instance.RandomRange(0, 5) * shakeAmp;
                newPos.z = originalPos.z;
                // Only the random offset is scaled, so the bar shakes around its resting place.
                transform.localPosition = newPos;
            }
            else
            {
                transform.localPosition = originalPos;
                requestShake = false;
                //reset SetUpShake
                shakeAmp = shakeDefaultAmp;
            }
        }
    }

    public void Shake(float shakeDuration)
    {
        if (!requestShake)
        {
            // The resting position is captured only when no shake is running, so a call during a
            // shake just extends the end time instead of storing a displaced position.
            originalPos = transform.localPosition;
        }
        requestShake = true;
        shakeEndTime = Time.unscaledTime + shakeDuration;
    }

	public void UpdateHP(int CurrentHP)
	{
		// Example with 30000 per layer: 45000 HP gives layer 44999 / 30000 + 1 = 2 and Current
		// 15000, half of layer 2; 30000 HP gives a full layer 1.
		CurrentLayer = (CurrentHP - 1) / Total + 1;
		Current = CurrentHP - (CurrentLayer - 1) * Total;
		if (CurrentLayer > TotalLayer) { CurrentLayer = TotalLayer; Current = Total; }
		UpdateDisplay();
	}
	
	private void UpdateDisplay()
	{
		if(CurrentLayer == 0)
			return;
		Foreground.color = ListColor[CurrentLayer];
		Background.color = ListColor[CurrentLayer - 1];
		gameObject.GetComponent<UIProgressBar>().value = Current * 1f/ Total;
	}

    public void SetShakeAmp(float value, float _time)
    {
        shakeAmp = value;
        Shake(_time);
    }
}
