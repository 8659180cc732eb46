/*
 * Keeps the object this component is attached to alive across scene loads.
 */
using UnityEngine;

public class DontDestroyObj : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
