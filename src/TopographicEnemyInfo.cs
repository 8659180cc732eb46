using UnityEngine;

/// <summary>
/// A place found by TopographicMap: placePos is Vector3.zero when none was found; reqFigurant
/// marks a half-water cell, where only the floating enemy fits.
/// </summary>
public class TopographicEnemyInfo
{
	public Vector3 placePos;
	public bool reqFigurant;
}
