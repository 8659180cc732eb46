using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drops a number of stars as the pickups of Utils.GetStarTypes laid out around the drop point:
/// the first in the centre, the next on rings of 6, 12, 18 ... in the ground plane.
/// </summary>
public class StarPatternHelper
{
	const float RING_SPACING = 1.5f;

	public static void CreateStarByPattern(Vector3 pos, int numStar)
	{
		List<int> types = Utils.GetStarTypes(numStar);
		for (int slot = 0; slot < types.Count; slot++)
		{
			Utils.CreateStarByType(GetSlotPosition(pos, slot), types[slot], true, StarScript.AppearMoveType.None);
		}
	}

	/// <summary>
	/// Slot 0 is the centre; ring r holds slots 3r(r-1)+1 to 3r(r+1), spaced evenly around it.
	/// </summary>
	static Vector3 GetSlotPosition(Vector3 centre, int slot)
	{
		if (slot == 0)
		{
			return centre;
		}
		int ring = 1;
		int first = 1;
		while (slot >= first + 6 * ring)
		{
			first += 6 * ring;
			ring++;
		}
		float angle = 2f * Mathf.PI * (slot - first) / (6 * ring);
		return centre + new Vector3(Mathf.Cos(angle), 0f, Mathf.Sin(angle)) * (ring * RING_SPACING);
	}
}
