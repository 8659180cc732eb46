/*
 * Holds inspector references to hint visuals and has no behaviour of its own.
 */
using UnityEngine;

class HintWithCursor : MonoBehaviour 
{
    public GameObject Touch;
    public GameObject DragToLeft;
    public GameObject DragToRight;
    public GameObject PressAnyKey;
    public GameObject Focus;
    public GameObject LeftRightArrow;
    public GameObject UpArrow;
}
