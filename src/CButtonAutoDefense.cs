/*
 * Receives the button's click message and does nothing with it.
 */
using UnityEngine;

public class CButtonAutoDefense : MonoBehaviour {

    void OnClick()
    {
    }
}
