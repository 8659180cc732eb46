using UnityEngine;

/// <summary>
/// Target finder of the escort planes: a point that trails the object set by SetTarget, closing
/// followRate of the gap per second, so what follows it lags smoothly behind.
/// </summary>
public class SmartTarget : MonoBehaviour
{
	public float followRate = 8f;
	private GameObject m_target;

	public void Init()
	{
		m_target = null;
	}

	public void SetTarget(GameObject target)
	{
		m_target = target;
	}

	void Update()
	{
		if (m_target != null)
		{
			float k = Mathf.Min(1f, followRate * Time.deltaTime);
			transform.position += (m_target.transform.position - transform.position) * k;
		}
	}
}
