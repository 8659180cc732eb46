/*
 * Builds, from the conversation map text table, a static index of which text entries make up each
 * section of each conversation on each map and difficulty. The constructor walks the table with
 * one running index, reading counts and map ids. For every line it stores that line's entry index
 * rather than its text, and ConversationDialog.Init later reads the text at that index. The nested
 * holder classes only allocate arrays of the requested length, with null elements.
 */
using UnityEngine;

public class ConversationData
{
    public class Paragraph
    {
        public string[] textID;

        public Paragraph(int numOfTextID)
        {
            textID = new string[numOfTextID];
        }
    }

    public class Section
    {
        public Paragraph[] paragraph;

        public Section(int numOfParagraph)
        {
            paragraph = new Paragraph[numOfParagraph];
        }
    }

    public class Difficulty
    {
        public Section[] section;

        public Difficulty(int numOfSection)
        {
            section = new Section[numOfSection];
        }
    }

    public class MapConversation
    {
        public Difficulty[] difficulty;

        public MapConversation(int numOfConversation)
        {
            difficulty = new Difficulty[numOfConversation];
        }
    }

    public static int[] mapIDList;
    /// <summary>
    /// Indexed [map][difficulty][conversation][section][line]; each value is an entry index into
    /// the conversation map text table.
    /// </summary>
    public static int[][][][][] conversationTexts;

    /// <summary>
    /// Reading order: map count, then for each map its id and, for each of 4 difficulties, a
    /// conversation count; each conversation has 3 sections, each a line count followed by its
    /// lines. For example, entries "1","500","1","2",a,b,… give map 500, difficulty 0 with one
    /// conversation whose section 0 lines are entries 4 and 5.
    /// </summary>
    public ConversationData()
    {
        int index = 0;

        int numOfMap = int.Parse(TextResource.Instance.GetConversationMapsText(0 + index++));
        mapIDList = new int[numOfMap];
        conversationTexts = new int[numOfMap][][][][];

        for (int i = 0; i < numOfMap; ++i)
        {
            mapIDList[i] = int.Parse(TextResource.Instance.GetConversationMapsText(0 + index++));
            //[MapId][MapDifficult][NumofConversation][Section][StringOfEachConversationCorrecsSection]
            conversationTexts[i] = new int[4][][][];

            for (int j = 0; j < conversationTexts[i].Length; ++j)
            {
                int total = int.Parse(TextResource.Instance.GetConversationMapsText(0 + index++));
                conversationTexts[i][j] = new int[total][][];

                for (int k = 0; k < conversationTexts[i][j].Length; k++)
                {
                    // Every conversation has exactly 3 sections, matching SECTION_1 to SECTION_3.
                    int total1 = 3;
                    conversationTexts[i][j][k] = new int[total1][];
                    for (int m = 0; m < conversationTexts[i][j][k].Length; m++)
                    {
                        int total2 = int.Parse(TextResource.Instance.GetConversationMapsText(0 + index++));
                        conversationTexts[i][j][k][m] = new int[total2];

                        for (int n = 0; n < conversationTexts[i][j][k][m].Length; n++)
                        {
                            // The line entry itself is not read here; only its position is kept,
                            // and the index moves past it.
                            conversationTexts[i][j][k][m][n] = (0 + index++);
                        }
                    }
                }

            }
        }
    }
}
