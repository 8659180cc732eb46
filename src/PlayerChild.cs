/*
 * Component that snaps its position to a target every frame and deactivates its GameObject once
 * the time set by SetDuration has passed.
 */
using UnityEngine;

public class PlayerChild : MonoBehaviour {
	private GameObject m_target;
	float speed;
	float activetime;

	void Start () {
        speed = 5;
	}

    public void SetTarget(GameObject target)
    {
        m_target = target;
    }

    public void SetDuration(float duration)
    {
        // The deadline is an absolute time, so SetDuration must be called again each time the
        // object is re-enabled; without it, the deadline of 0 ends the object on its first Update.
        activetime = Time.time + duration;
    }

	// Update is called once per frame
	void Update () {
        FollowTarget();
        UpdateAvailable();
	}

    private void UpdateAvailable()
    {
        if (Time.time > activetime)
        {
            gameObject.SetActive(false);
        }
    }

    private void FollowTarget()
    {
        if (m_target != null)
        {
            transform.position = m_target.transform.position;
        }
    }

    private void UpdateFollowTarget()
    {
        Vector3 thisPos = transform.position;
        Vector3 targetPos = m_target.transform.position;
        if (thisPos.x < targetPos.x - 2) thisPos.x += speed * Time.deltaTime;
        else if (thisPos.x > targetPos.x + 2) thisPos.x -= speed * Time.deltaTime;
        if (thisPos.z < targetPos.z - 2) thisPos.z += speed * Time.deltaTime;
        else if (thisPos.z > targetPos.z + 2) thisPos.z -= speed * Time.deltaTime;
        transform.position = thisPos;
    }
}
