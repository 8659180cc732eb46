using UnityEngine;

/// <summary>
/// Curve shape used by Spline.MoveOnPath; None and LERP keep a constant speed.
/// </summary>
public enum EasingType
{
	None,
	LERP,
	EaseInSinus,
	EaseInOutCubic,
	QuartInOut
}

/// <summary>
/// Easing functions. Ease maps progress t in [0, 1] to eased progress in [0, 1]; the shape comes
/// from EasingType and the two flags choose whether it slows the start, the end, or both.
/// </summary>
public class Easing
{
	/// <summary>
	/// b + c * t: start value b, change c, t in units of the duration.
	/// </summary>
	public static float Linear(float t, float b, float c)
	{
		return b + c * t;
	}

	public static float Ease(EasingType type, float t, bool easeIn, bool easeOut)
	{
		if (easeIn && easeOut)
		{
			return (t < 0.5f) ? EaseIn(type, 2f * t) / 2f : 1f - EaseIn(type, 2f - 2f * t) / 2f;
		}
		if (easeIn)
		{
			return EaseIn(type, t);
		}
		if (easeOut)
		{
			return 1f - EaseIn(type, 1f - t);
		}
		return t;
	}

	private static float EaseIn(EasingType type, float t)
	{
		switch (type)
		{
		case EasingType.EaseInSinus:
			return 1f - Mathf.Cos(t * Mathf.PI / 2f);
		case EasingType.EaseInOutCubic:
			return t * t * t;
		case EasingType.QuartInOut:
			return t * t * t * t;
		default:
			return t;
		}
	}
}
