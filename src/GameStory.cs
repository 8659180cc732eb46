/*
 * Plays a paged story sequence. StartGameStory shows text 87 together with the first child clip of
 * page 0. Each call to Next moves to the next text and reveals the next child clip, and it
 * switches to the following page when the current page has no more children. When the text id
 * passes 99, control returns to the menu.
 */
using UnityEngine;

public class GameStory : MonoBehaviour 
{
    public const int TOTAL_TEXT = 13;
    public GameObject m_dialog;
    public GameObject[] Pages;

    int currentpage;
    int currenttextid;
    int totalclipinpages;
    int currentclip;

    public void StartGameStory()
    {
        currenttextid = 87;
        TypingText typer = m_dialog.GetComponent<TypingText>();
        typer.StartText(TextResource.Instance.GetText(currenttextid));
        currentpage = 0;
        GoToPage(currentpage);
        totalclipinpages = Pages[currentpage].transform.childCount;
        currentclip = 0;
        ShowClip(currentpage, currentclip);
    }

    void GoToPage(int page)
    {
        for (int i = 0; i < Pages.Length; i++)
        {
            if (page == i)
            {
                Pages[i].SetActive(true);
            }
            else
            {
                Pages[i].SetActive(false);
            }
        }
    }

    void ShowClip(int page, int clip)
    {
        // Earlier clips on the same page remain active, because nothing here deactivates them.
        Pages[page].transform.GetChild(clip).gameObject.SetActive(true);
    }

    public void Next()
    {
        currenttextid++;

        // Text ids 87 through 99 are shown, which is 13 texts in all.
        if (currenttextid > 99)
        {
            MenuMng.Instance.GameStoryFinish();
            return;
        }

        TypingText typer = m_dialog.GetComponent<TypingText>();
        typer.StartText(TextResource.Instance.GetText(currenttextid));

        currentclip++;
        // For example, on a page with 3 children, clips 0, 1 and 2 are shown, and the next call
        // moves to clip 0 of the following page.
        if (currentclip >= totalclipinpages)
        {
            currentpage++;
            currentclip = 0;
            totalclipinpages = Pages[currentpage].transform.childCount;
            GoToPage(currentpage);
        }
        ShowClip(currentpage, currentclip);
    }
}
