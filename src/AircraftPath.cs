using UnityEngine;

/// <summary>
/// One generated aircraft path: its points, whether it is flown as a special (spline) path, the
/// aircraft count for a group (-1 keeps the group's own) and a side value that a mirrored pair
/// negates.
/// </summary>
public class AircraftPath
{
	public Vector3[] Path;
	public bool isSpecialPath;
	public int numAircraft = -1;
	public float Value;
}
