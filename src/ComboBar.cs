/*
 * Tracks combo progress. AddScore accumulates score toward the next combo level's threshold from
 * ComboSystem and advances the level when the threshold is reached. The fill ratio is written as
 * text to this object's UILabel. Start must run first to load the level-1 threshold.
 */
using UnityEngine;

public class ComboBar : MonoBehaviour {
    int CurrentCombo;
    int CurrentScore;
    int NextLevelScore;

    public Color[] listColor;

    GameObject ComboText;
    GameObject Background;
    GameObject Overlay;

    public void AddScore(int score)
    {
        // Once the top level is reached, further score is ignored.
        if (CurrentCombo >= ComboSystem.GetMaxLevel()) return;

        CurrentScore += score;
        UpdateComboBar();
    }

    void UpdateComboBar()
    {
        if (CurrentScore < NextLevelScore)
        {
            UILabel lb = gameObject.GetComponent<UILabel>();
            float progess = (float)CurrentScore / NextLevelScore;
            lb.text = progess.ToString();
        }else{
            // The surplus carries over: a threshold of 100 and a score of 130 give combo 1, with
            // 30 counted toward level 2's threshold.
            CurrentCombo++;
            CurrentScore -= NextLevelScore;
            if (CurrentCombo < ComboSystem.GetMaxLevel())
            {
                NextLevelScore = ComboSystem.GetScore(CurrentCombo + 1);
            }
            UILabel lb = gameObject.GetComponent<UILabel>();
            float progess = (float)CurrentScore / NextLevelScore;
            lb.text = progess.ToString();
            // At the top level the threshold is no longer updated, so the ratio is overwritten
            // with a full bar.
            if (CurrentCombo >= ComboSystem.GetMaxLevel())
            {
                lb.text = "1";
            }
        }
    }

    void OnNextLevel()
    {
        UISprite bg = Background.GetComponent<UISprite>();
        UISprite ol = Overlay .GetComponent<UISprite>();
        UILabel lb = ComboText.GetComponent<UILabel>();

        lb.text = "Combo" + CurrentCombo;
        ComboText.SetActive(true);

        // get item title
        if (IGMMng.Instance != null)
        {
            IGMMng.Instance.ShowComboText(ComboSystem.GetTitle(CurrentCombo), listColor[CurrentCombo - 1]);
        }
        ComboSystem.CreateComboReward(CurrentCombo );
    }

	// Use this for initialization
	void Start () {
        CurrentCombo = 0;
        CurrentScore = 0;
        NextLevelScore = ComboSystem.GetScore(CurrentCombo + 1);
	}
	
}
