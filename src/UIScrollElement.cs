/*
 * One item of a UIScrollManager carousel. ElementIndex is its current slot, with 0 at the front,
 * and ArrayIndex is its fixed place in the manager's array.
 */
using UnityEngine;

public class UIScrollElement : MonoBehaviour {

    public int ElementIndex;
    public int ArrayIndex;
    UIScrollManager scrollparent;
    bool isdown = false;
    Vector3 downpos;

   public void SetScrollManager(UIScrollManager scroll)
    {
        scrollparent = scroll;
    }

   public void UpdateDepth(int depth)
   {
       DepthManager.setDepth(gameObject, depth);
   }

	void OnClick() {
        if (ElementIndex == 0)
        {
            // click to set focus.
            scrollparent.ScrollNext();
        }
        else
        {
            scrollparent.SetSelect(this);
        }
	}

    void OnPress()
    {
        // Calls alternate between recording the start position and comparing the end position. A
        // move of more than 15 pixels left scrolls next; more than 15 right scrolls previous.
        if (isdown == false)
        {
            downpos = Input.mousePosition;
            isdown = true;
        }
        else
        {
            Vector3 v = Input.mousePosition;
            if (v.x - downpos.x < -15)
            {
                scrollparent.ScrollNext();
            }
            if (v.x - downpos.x > 15)
            {
                scrollparent.ScrollPre();
            }
            isdown = false;
        }
    }

}
