using UnityEngine;

/// <summary>
/// Sphere or capsule collider size saved at setup, so later corrections can scale from it.
/// </summary>
public class ColliderInfo
{
	public float Radius;
	public float Height;
	public Vector3 Center;
}
