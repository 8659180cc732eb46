/*
 * Draws a gray wire sphere of radius 4 at the object's position in the editor.
 */
using UnityEngine;

public class DebugCollider : MonoBehaviour {
    void OnDrawGizmos()
    {
        Gizmos.color = Color.gray;
        Gizmos.DrawWireSphere(transform.position, 4);
    }
}
