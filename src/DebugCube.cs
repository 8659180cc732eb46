/*
 * Draws a solid green box the size of the object's BoxCollider, using the object's transform so
 * the box follows its rotation and scale.
 */
using UnityEngine;

public class DebugCube : MonoBehaviour {
    void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.matrix = transform.localToWorldMatrix;
        BoxCollider box = gameObject.GetComponent<BoxCollider>();
        if(box)
        {
            Gizmos.DrawCube(Vector3.zero, box.size);
        }
    }
}
