/*
 * Fills a UIGrid with one item per entry in listHudName when the object wakes, setting each item's
 * sprite from the name and its DefenseHudItem index from listHudIndex at the same position;
 * listHudIndex needs at least as many entries.
 */
using UnityEngine;

public class DefenseHudGrid : MonoBehaviour
{
    public GameObject huditem;
    public string[] listHudName;
    public int[] listHudIndex;
    // Use this for initialization
    void Awake()
    {
        UIGrid uiscrollbar = GetComponent<UIGrid>();
        for (int i = 0; i < listHudName.Length; i++)
        {
            GameObject go = NGUITools.AddChild(uiscrollbar.gameObject, huditem);
            // The sprite is taken from the item's first child, so the huditem prefab must have a
            // UISprite there.
            UISprite sprite = go.transform.GetChild(0).GetComponent<UISprite>();
            sprite.spriteName = listHudName[i];
            DefenseHudItem item = go.GetComponent<DefenseHudItem>();
            item.itemIndex = listHudIndex[i];
            uiscrollbar.Reposition();
        }
    }
}
