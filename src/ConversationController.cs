/*
 * Holds shared state and constants for map conversations and chooses which conversation to show on
 * the current map. CheckConversation makes sure the saved per-map counters exist and reports
 * whether the current map and difficulty still have an unplayed conversation. ActiveConversation
 * finds the map's row in ConversationData and passes the text ids of one section of the
 * conversation selected by the saved counter to ConversationDialog.Init. ConversationDialog sets
 * active and isshowing, and resets active after the last section.
 */
using UnityEngine;

public static class ConversationController
{
    /// <summary>
    /// Set true by ConversationDialog.Begin and cleared after section 3 ends; sections other than 0
    /// only start while it is true.
    /// </summary>
    public static bool active;
    public static bool isshowing;

    /// <summary>
    /// Compared against TYPE_CLICK_NEXT and TYPE_AUTO_NEXT throughout ConversationDialog.
    /// </summary>
    public static int type = 1; // 0: click gofoward; 1: auto go forward

    /// <summary>
    /// Field positions in a '|'-separated line as ConversationDialog.Next reads them: avatar
    /// sprite, side ("0" left, "1" right), text, and an optional fourth field.
    /// </summary>
    public const int TEXTFORMAT_INDEX_AVATAR = 0;
    public const int TEXTFORMAT_INDEX_SIDE = 1;
    public const int TEXTFORMAT_INDEX_CONTENT = 2;
    public const int TEXTFORMAT_INDEX_ENDLINE = 3;
    public const int TEXTFORMAT_INDEX_TOTAL = 4;

    /// <summary>
    /// Section indices within one conversation; ending SECTION_3 shows the end-game screen and
    /// counts the conversation as played.
    /// </summary>
    public const int SECTION_1 = 0;
    public const int SECTION_2 = 1;
    public const int SECTION_3 = 2;

    public const int TYPE_CLICK_NEXT = 0;
    public const int TYPE_AUTO_NEXT = 1;

    public const float TEXTDELAY_TIME = 0.01f; // second

    public const int DIALOG_POSITION_TOP = 0;
    public const int DIALOG_POSITION_CENTER = 1;
    public const int DIALOG_POSITION_BOTTOM = 2;

    public static bool CheckConversation()
    {
        int mapId = GameLoop.instance.getMapId();
        int mapDifficulty = GameLoop.instance.getMapDifficulty();

        bool changed = false;

        // The counters are indexed [mapIDList position][difficulty] and hold how many
        // conversations have been played; missing rows are created as 4 zeros and saved once.
        if (GameLoop.instance.gameSettings.countConversationMapV2 == null)
        {
            //[map][level]
            GameLoop.instance.gameSettings.countConversationMapV2 = new int[24][];
            changed = true;
        }

        for (int i = 0; i < GameLoop.instance.gameSettings.countConversationMapV2.Length; i++)
        {
            if (GameLoop.instance.gameSettings.countConversationMapV2[i] == null)
            {
                GameLoop.instance.gameSettings.countConversationMapV2[i] = new int[4];
                changed = true;
            }
        }

        if (changed)
        {
            GameLoop.instance.SaveSettings();
        }

        for (int i = 0; i < ConversationData.mapIDList.Length; i++)
        {
            // True only when the current map is listed and its counter for this difficulty is
            // below that difficulty's conversation count, for example counter 1 with 2
            // conversations.
            if (ConversationData.mapIDList[i] == mapId && GameLoop.instance.gameSettings.countConversationMapV2[i][mapDifficulty] < ConversationData.conversationTexts[i][mapDifficulty].Length)
            {
                return true;
            }
        }

        return false;
    }

    public static void ActiveConversation(int section, float delay = 0f)
    {
        int mapId = GameLoop.instance.getMapId();
        int mapDifficulty = GameLoop.instance.getMapDifficulty();

        ConversationDialog conversationDialog = IGMMng.Instance.getIGMConversation().GetComponent<ConversationDialog>();
        if (conversationDialog != null)
        {
            int mapIndex = -1;
            for(int i = 0; i < ConversationData.mapIDList.Length; ++i)
            {
                if(ConversationData.mapIDList[i] == mapId)
                {
                    mapIndex = i;
                    break;
                }
            }

            if(mapIndex != -1)
            {
                // Section 0 may always start a conversation; later sections need one already
                // running. The counter selects the conversation, so it has to be in range, as
                // CheckConversation tests.
                if (section == 0 || (section != 0 && active))
                    conversationDialog.Init(section, ConversationData.conversationTexts[mapIndex][mapDifficulty][GameLoop.instance.gameSettings.countConversationMapV2[mapIndex][mapDifficulty]][section], delay);
            }
        }
    }
}
