/*
 * Destroys the object timelife seconds after it starts, which is three seconds by default.
 */
using UnityEngine;

public class CDestroyByTime : MonoBehaviour
{
    public float timelife = 3;

    void Start()
    {
        Destroy(gameObject, timelife);
    }
}
