/*
 * Each frame, destroys the object once it is more than 70 units from the main camera.
 */
using UnityEngine;

public class CDestroyByRender : MonoBehaviour
{

    void Update()
    {
        if (Vector3.Distance(transform.position, Camera.main.transform.position) > 70)
        {
            Destroy(gameObject);
        }
    }
}
