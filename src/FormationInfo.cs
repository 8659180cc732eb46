using UnityEngine;

/// <summary>
/// On a formation leader: the enemy pool ids its followers are taken from (All for every follower
/// but the last, Last for the last one), and whether the followers are tied to the leader, which
/// then always carries the power-up.
/// </summary>
public class FormationInfo : MonoBehaviour
{
	public int All;
	public int Last;
	public bool RelationShip;
}
