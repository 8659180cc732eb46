/*
 * Holds the index assigned by DefenseHudGrid; its click handler has an empty body.
 */
using UnityEngine;

public class DefenseHudItem : MonoBehaviour
{
    public int itemIndex;

    void OnClick()
    {

    }
}
