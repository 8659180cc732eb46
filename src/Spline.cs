using UnityEngine;

/// <summary>
/// Catmull-Rom curve through every point of a path (the ends are repeated, so it starts on the
/// first point and ends on the last). MoveOnPath moves along it at a constant speed, measured on
/// the curve, shaped by an easing.
/// </summary>
public class Spline
{
	/// <summary>
	/// Advances pathPosition (0 to 1 along the path's length) by maxSpeed units per second and
	/// returns the point there, eased by ease, easeIn and easeOut. rotation is set to face the
	/// move from currentPosition. The length is measured over smoothness straight pieces. At the end
	/// pathPosition is exactly 1 and the last point is returned.
	/// </summary>
	public static Vector3 MoveOnPath(Vector3[] path, Vector3 currentPosition, ref float pathPosition, ref Quaternion rotation,
		float maxSpeed, float smoothness, EasingType ease, bool easeIn, bool easeOut = true)
	{
		int samples = Mathf.Max(1, (int)smoothness);
		float[] lengths = new float[samples + 1];
		Vector3 previous = Interp(path, 0f);
		for (int i = 1; i <= samples; i++)
		{
			Vector3 point = Interp(path, (float)i / samples);
			lengths[i] = lengths[i - 1] + Vector3.Distance(previous, point);
			previous = point;
		}
		float total = lengths[samples];
		if (total <= 0f)
		{
			pathPosition = 1f;
			return path[path.Length - 1];
		}

		pathPosition = Mathf.Min(1f, pathPosition + maxSpeed * Time.deltaTime / total);
		float distance = Easing.Ease(ease, pathPosition, easeIn, easeOut) * total;
		int k = 1;
		while (k < samples && lengths[k] < distance)
		{
			k++;
		}
		float piece = lengths[k] - lengths[k - 1];
		float u = (k - 1 + ((piece > 0f) ? (distance - lengths[k - 1]) / piece : 0f)) / samples;
		Vector3 position = (pathPosition >= 1f) ? path[path.Length - 1] : Interp(path, u);

		Vector3 direction = position - currentPosition;
		if (direction != Vector3.zero)
		{
			rotation = Quaternion.LookRotation(direction);
		}
		return position;
	}

	/// <summary>
	/// Draws the curve with gizmo lines and a sphere at t.
	/// </summary>
	public static void GizmoDraw(Vector3[] path, float t, Color color)
	{
		if (path.Length < 2)
		{
			return;
		}
		Gizmos.color = color;
		int steps = path.Length * 10;
		Vector3 previous = Interp(path, 0f);
		for (int i = 1; i <= steps; i++)
		{
			Vector3 point = Interp(path, (float)i / steps);
			Gizmos.DrawLine(previous, point);
			previous = point;
		}
		Gizmos.DrawWireSphere(Interp(path, t), 0.25f);
	}

	/// <summary>
	/// Point of the curve at u in [0, 1]; each segment between two path points takes an equal share
	/// of u.
	/// </summary>
	private static Vector3 Interp(Vector3[] path, float u)
	{
		int last = path.Length - 1;
		if (last == 0)
		{
			return path[0];
		}
		float scaled = u * last;
		int segment = Mathf.Min((int)scaled, last - 1);
		float s = scaled - segment;
		Vector3 p0 = path[Mathf.Max(segment - 1, 0)];
		Vector3 p1 = path[segment];
		Vector3 p2 = path[segment + 1];
		Vector3 p3 = path[Mathf.Min(segment + 2, last)];
		return 0.5f * ((2f * p1) + (p2 - p0) * s + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (s * s)
			+ (3f * p1 - p0 - 3f * p2 + p3) * (s * s * s));
	}
}
