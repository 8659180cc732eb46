/*
 * Represents one achievement as an id, a level, and current and target quantities, plus text ids
 * and an icon sprite name derived from the id. The three Create overloads fill the same fields
 * from a decoded byte buffer, from an AchievementObj, or from explicit values. Each overload
 * derives the text ids and icon name in the same way. The two Compare overloads order entries by
 * completion ratio and rank finished entries below unfinished ones. AchievementDisplay repeats the
 * level-3 finished rule used by IsFinished.
 */
using UnityEngine;

public partial class Achievement {
    public int m_id;
    public int m_level;
    public int m_currentquantity;
    public int m_totalquantity;

    public int m_textid_name;
    public int m_textid_description;

    public string m_icon_name;

    /// <summary>
    /// Checks achi2 first, so when both are finished the result is 1, not 0. Otherwise it compares
    /// current/total ratios: 3/10 against 5/10 gives 0.3 &lt; 0.5 and returns -1.
    /// </summary>
    public static int Compare(Achievement achi1 , Achievement achi2)
    {
        if (achi2.IsFinished())
            return 1;
        if(achi1.IsFinished())
            return -1;
        float proc1 = (float)achi1.m_currentquantity / (float)achi1.m_totalquantity;
        float proc2 = (float)achi2.m_currentquantity / (float)achi2.m_totalquantity;
        if (proc1 > proc2)
            return 1;
        if (proc1 == proc2)
            return 0;
        if (proc1 < proc2)
            return -1;
        return 1;
    }

    /// <summary>
    /// Applies the same ordering logic to AchievementObj fields, with isMax deciding which entries
    /// rank lowest.
    /// </summary>
    public static int Compare(AchievementObj achi1, AchievementObj achi2)
    {
        if (achi2.isMax())
            return 1;
        if (achi1.isMax())
            return -1;
        float proc1 = (float)achi1.crtQuantity / (float)achi1.totalQuantity;
        float proc2 = (float)achi2.crtQuantity / (float)achi2.totalQuantity;
        if (proc1 > proc2)
            return 1;
        if (proc1 == proc2)
            return 0;
        if (proc1 < proc2)
            return -1;
        return 1;
    }

    public bool IsFinished()
    {
        // An achievement is complete only at level 3 or above with the target reached; a lower
        // level with a full bar is not finished.
        if (m_level >= 3 && m_currentquantity >= m_totalquantity)
            return true;
        return false;
    }    

    public static Achievement Create(byte[] bin)
    {
        FBDecode fbd = new FBDecode();

        if (!fbd.decode(bin))
        {
            Utils.LogError("item can't decode data");
            return null;
        }
        Achievement item = new Achievement();

        // Fields are read by position: 0 is the id, 1 the level, 2 the current quantity and 3 the
        // total.
        item.m_id = fbd.getInt(0);
        item.m_level = fbd.getInt(1);
        item.m_currentquantity = fbd.getInt(2);
        item.m_totalquantity = fbd.getInt(3);

        // Each id owns two consecutive text ids: id 5 gives name 10 and description 11.
        item.m_textid_name = 0 + item.m_id * 2;
        item.m_textid_description = 1 + item.m_id * 2;

        item.m_icon_name = "AchievementIcon_" + item.m_id.ToString();

        return item;
    }

    public static Achievement Create (AchievementObj des)
    {
        Achievement item = new Achievement();

        item.m_id = des.id;
        item.m_level = des.level;
        item.m_currentquantity = des.crtQuantity;
        item.m_totalquantity = des.totalQuantity;

        item.m_textid_name = 0 + item.m_id * 2;
        item.m_textid_description = 1 + item.m_id * 2;

        item.m_icon_name = "AchievementIcon_" + item.m_id.ToString();

        return item;
    }

    public static Achievement Create(int id , int level , int total , int current =0)
    {
        Achievement item = new Achievement();

        item.m_id = id;
        item.m_level = level;
        item.m_totalquantity = total;
        item.m_currentquantity = current;

        item.m_textid_name = 0 + item.m_id * 2;
        item.m_textid_description = 1 + item.m_id * 2;

        item.m_icon_name = "AchievementIcon_" + item.m_id.ToString();

        return item;

    }
}
