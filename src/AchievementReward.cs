/*
 * Shows a reward set. It sets the caption, then instantiates one template per reward element,
 * chosen by the element's type. Each instance goes into the slot with the same index and is filled
 * in by AchievementRewardElement.
 */
using UnityEngine;

public class AchievementReward : MonoBehaviour {

    public GameObject[] RewardSlot;
    public GameObject RewardDiamondTemplate;
    public GameObject RewardStarTemplate;
    public GameObject RewardItemTemplate;
    public GameObject RewardLabel;




    public void SetReward(RewardLevelUp rewards)
    {
        UILabel lb = RewardLabel.GetComponent<UILabel>();
        lb.text = TextResource.Instance.GetMenuText(13);
        RewardLevelUpElem[] array = rewards.getRewardElem();
        for (int i = 0; i < array.Length; ++i)
        {
            GameObject reward = null;
            // Type 3 uses the diamond template, 0 the star template and 2 the item template. Other
            // types leave their slot empty but still use up its index.
            switch(array[i].getType())
            {
                case 3:
                     reward = Instantiate(RewardDiamondTemplate, Vector3.zero, Quaternion.identity) as GameObject;
                    break;
                case 0:
                     reward = Instantiate(RewardStarTemplate, Vector3.zero, Quaternion.identity) as GameObject;
                    break;
                case 2:
                     reward = Instantiate(RewardItemTemplate, Vector3.zero, Quaternion.identity) as GameObject;
                    break;
            }
            if (reward != null)
            {
                // The world position is copied before parenting, so the instance lands on the
                // slot; its scale is then reset to 1.
                reward.transform.position = RewardSlot[i].transform.position;
                reward.transform.parent = RewardSlot[i].transform;
                reward.transform.localScale = new Vector3(1, 1, 1);
                AchievementRewardElement re = reward.GetComponent<AchievementRewardElement>();
                re.SetReward(array[i]);
            }
        }
    }
}
