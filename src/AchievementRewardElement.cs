/*
 * Fills one reward widget from a reward element. Counted types show an "x" quantity label. Item
 * rewards show the item's sprite and a background picked from the element's fx value.
 */
using UnityEngine;

public class AchievementRewardElement : MonoBehaviour {

    public GameObject BG;
    public GameObject Icon;
    public GameObject Number;

    public void SetReward(RewardLevelUpElem reward)
    {
        switch (reward.getType())
        {
            case 0:
            // Types 0 and 3 share the count display; for example, value 50 shows "x50".
            case 3:
                if (Number != null)
                {
                    UILabel lb = Number.GetComponent<UILabel>();
                    if (lb != null)
                        lb.text = "x" + reward.getValue().ToString();
                }
                break;
            case 2:
                if (Icon != null)
                {
                    UISprite sp = Icon.GetComponent<UISprite>();
                    if (sp != null)
                    {
                        // For item rewards, the value is used as the item key in the core item
                        // table.
                        string str = MenuResource.Instance.inventoryitemData.GetCoreItem(reward.getValue()).m_sprite_name;
                        sp.spriteName = str;
                    }
                    UISprite bg = BG.GetComponent<UISprite>();
                    if (bg != null)
                        switch (reward.getFx())
                        {
                            case 1:
                                bg.spriteName = "BG_Rare02";
                                break;
                            case 2:
                                bg.spriteName = "BG_Rare03";
                                break;
                            case 3:
                                bg.spriteName = "BG_Rare04";
                                break;
                            case 4:
                                bg.spriteName = "BG_Rare05";
                                break;
                            default:
                                bg.spriteName = "BG_Rare01";
                                break;
                        }
                }
                break;
        }
    }
}
