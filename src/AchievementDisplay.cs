/*
 * Fills one achievement row's widgets from an Achievement. SetAchievement must be called before
 * Refresh. Refresh runs each setter in turn: title and description from the text resource, icon
 * sprite, star count, a current/total label, reward slots from the reward table, and the finished
 * marker.
 */
using UnityEngine;

public class AchievementDisplay : MonoBehaviour {

    public GameObject txt_title;
    public GameObject txt_des;
    public GameObject achievement_icon;
    public GameObject stars;
    public GameObject progress;
    public GameObject rewards;
    public GameObject finished;

    private Achievement achievementitem;

    public void SetAchievement(Achievement item)
    {
        achievementitem = item;
    }

    public void Refresh()
    {
        SetTitle();
        SetDes();
        SetIcon();
        SetStar();

        SetTextProcess();
        SetRewards();
        SetFinished();
    }

    private void SetFinished()
    {
        // Uses the same rule as Achievement.IsFinished: level 3 or higher with the target met.
        if (achievementitem.m_level >= 3 && achievementitem.m_currentquantity >= achievementitem.m_totalquantity)
        {
            finished.SetActive(true);
        }
        else
            finished.SetActive(false);
    }

    private void SetRewards()
    {

        // Levels above 3 are clamped to 3 before the reward lookup, so a level 5 entry shows level
        // 3 rewards.
        RewardLevelUp reward = GameInstance.AchievementRewardDatas.GetRewards(achievementitem.m_id ,   achievementitem.m_level > 3 ? 3 : achievementitem.m_level);
        AchievementReward awr = rewards.GetComponent<AchievementReward>();
        awr.SetReward(reward);
    }

    private void SetProgress()
    {
        UIProgress uip = progress.GetComponent<UIProgress>();
        uip.SetProgress(achievementitem.m_currentquantity, achievementitem.m_totalquantity);
    }

    private void SetTextProcess()
    {
        // Writes a label such as "4/8" into the UILabel on the progress object.
        UILabel lb = progress.GetComponent<UILabel>();
        lb.text = achievementitem.m_currentquantity.ToString() + "/" + achievementitem.m_totalquantity.ToString();
    }

    private void SetStar()
    {
        int Lv = 0; 
        // Stars count completed levels. Level 2 at 8/8 shows 2 stars; level 2 at 4/8 shows 1,
        // since the current level isn't done yet.
        if (achievementitem.m_currentquantity >= achievementitem.m_totalquantity)
            Lv = achievementitem.m_level;
        else Lv = achievementitem.m_level - 1;
        StarLevel st = stars.GetComponent<StarLevel>();

        st.SetStart(Lv);
    }

    private void SetIcon()
    {
        UISprite sp = achievement_icon.GetComponent<UISprite>();
        sp.spriteName = achievementitem.m_icon_name;
    }

    private void SetTitle()
    {
        UILabel TitleLable = txt_title.GetComponent<UILabel>();

        TitleLable.text = TextResource.Instance.GetAchievementText(achievementitem.m_textid_name);
    }

    private void SetDes()
    {
        UILabel DesLabel = txt_des.GetComponent<UILabel>();
        // Picks the value passed to Utils.ParseString along with the description: fixed numbers
        // for id 1, text resources for id 10, and otherwise the target quantity.
        string des = TextResource.Instance.GetAchievementText(achievementitem.m_textid_description);
        string parse ="";
        switch (achievementitem.m_id)
        {
            // For ids 1 and 10, a level outside 1–3 matches no branch and leaves the label empty.
            case 1:
                if (achievementitem.m_level == 1)
                    parse = Utils.ParseString(des, "4");
                if (achievementitem.m_level == 2)
                    parse = Utils.ParseString(des, "8");
                if (achievementitem.m_level == 3)
                    parse = Utils.ParseString(des, "12");
                break;
            case 10:

                if (achievementitem.m_level == 1)
                    parse = Utils.ParseString(des, TextResource.Instance.GetText(181));
                if (achievementitem.m_level == 2)
                    parse = Utils.ParseString(des, TextResource.Instance.GetText (183));
                if (achievementitem.m_level == 3)
                    parse = Utils.ParseString(des, TextResource.Instance.GetText(184));

                break;
            default :
                parse = Utils.ParseString(des, achievementitem.m_totalquantity.ToString());
                break;
        }
        DesLabel.text = parse;
    }
}
