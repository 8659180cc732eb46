// Stand-in for NGUI's controls and containers (library not available): UIButton, UIProgressBar, UISlider, UIGrid,
// UIPanel, UIScrollView and UIPlayTween. They keep their values; UIGrid lays its active children out in a row of
// 200-unit cells; there is no input, clipping or drawing, so scrolling calls do nothing.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public static UIButton current;

	public Color defaultColor = Color.white;
	public Color hover = Color.white;
	public Color pressed = Color.white;

	// As in NGUI, a button with a collider is enabled through its collider.
	public bool isEnabled
	{
		get
		{
			Collider c = GetComponent<Collider>();
			return enabled && (c == null || c.enabled);
		}
		set
		{
			Collider c = GetComponent<Collider>();
			if (c != null)
				c.enabled = value;
			else
				enabled = value;
		}
	}
}

public class UIProgressBar : MonoBehaviour
{
	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}

public class UISlider : UIProgressBar
{
}

public class UIGrid : MonoBehaviour
{
	const float cellWidth = 200f;

	public void Reposition()
	{
		Reposition(null);
	}

	public bool RemoveChild(Transform t)
	{
		if (t == null || t.parent != transform)
			return false;
		Reposition(t);
		return true;
	}

	void Reposition(Transform skip)
	{
		int x = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (t == skip || !t.gameObject.activeSelf)
				continue;
			t.localPosition = new Vector3(cellWidth * x++, 0f, t.localPosition.z);
		}
	}
}

public class UIPanel : UIRect
{
	public Vector2 clipOffset;

	public void Refresh()
	{
	}
}

public class UIScrollView : MonoBehaviour
{
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;

	public void UpdatePosition()
	{
	}

	public void DisableSpring()
	{
	}
}

public class UIPlayTween : MonoBehaviour
{
	public void Play(bool forward)
	{
		foreach (UITweener tw in GetComponents<UITweener>())
			tw.Play(forward);
	}
}
