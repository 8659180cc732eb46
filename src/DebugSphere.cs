/*
 * Draws a green wire sphere for the object's SphereCollider in the editor. The radius is scaled by
 * the largest axis of the local scale, so radius 0.5 with scale (1,3,2) is drawn at 1.5.
 */
using UnityEngine;

public class DebugSphere : MonoBehaviour {
    void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        SphereCollider sphere = gameObject.GetComponent<SphereCollider>();
        if(sphere)
        {
            Gizmos.DrawWireSphere(transform.position, sphere.radius * MaxOfVector(transform.localScale));
        }
    }

    private float MaxOfVector(Vector3 v)
    {
        return Mathf.Max(Mathf.Max(v.x, v.y), v.z);
    }
}
