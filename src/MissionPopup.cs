/*
 * Fills a mission detail popup from a MissionObj: a fixed notice, a title with the mission's PId,
 * a description template with quantity and difficulty filled in, and three reward slots. The popup
 * hides itself at Start, and Set only writes content without showing it.
 */
using UnityEngine;

public class MissionPopup : MonoBehaviour {
    public UILabel Notice;
    public UILabel Title;
    public UILabel Des;
    public GameObject Reward1;
    public GameObject Reward2;
    public GameObject Reward3;

	// Use this for initialization
	void Start () {
        gameObject.SetActive(false);
	}

    public void Set(MissionObj mission)
    {
        Notice.text = TextResource.Instance.GetMissionsText(7);
        Title.text = TextResource.Instance.GetMissionsText(0) + " " + mission.getPId();
        // Description text is picked by 9 + id. The difficulty must be a valid index into
        // DIFFICULTY_COLOR, and its name comes from text 153 + difficulty.
        Des.text = TextResource.Instance.GetMissionsText(9 + mission.getId()).Replace("<quantity>", "" + mission.getTotalQuantity()).Replace("<difficultycolor>", MissionObj.DIFFICULTY_COLOR[mission.getDifficulty()]).Replace("<difficulty>", TextResource.Instance.GetText(153 + mission.getDifficulty()));
                    
        UILabel label1 = Reward1.transform.FindChild("BG/Glow/Item/Amount").GetComponent<UILabel>();
        UILabel label2 = Reward2.transform.FindChild("BG/Glow/Item/Amount").GetComponent<UILabel>();
        UILabel label3 = Reward3.transform.FindChild("BG/Glow/Item/Amount").GetComponent<UILabel>();
        // Slots map to reward indices 1, 0, 2. With rewards {5,0,3}, Reward1 shows 0, Reward2
        // shows 5 and Reward3 shows 3.
        label1.text = "" + mission.getRewards()[1];
        label2.text = "" + mission.getRewards()[0];
        label3.text = "" + mission.getRewards()[2];
        // A slot whose reward is zero or below is hidden, so in that example Reward1 is hidden.
        Reward1.SetActive(mission.getRewards()[1] > 0);
        Reward2.SetActive(mission.getRewards()[0] > 0);
        Reward3.SetActive(mission.getRewards()[2] > 0);
    }
}
