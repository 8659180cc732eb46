/*
 * Copies a target's position onto this object every frame once SetTarget receives a non-null
 * transform. A later null argument leaves the old target in place.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour {
	[HideInInspector] public Transform m_target;

	[HideInInspector] public bool isFollowTarget = false;

	public void SetTarget(Transform target) {
		if (target) {
			isFollowTarget = true;
			m_target = target;
		}
	}

	void Update() {
		if (isFollowTarget && m_target) {
			transform.position = m_target.position;
		}
	}

}
