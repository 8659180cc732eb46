/*
 * Classifies a grid cell with downward raycasts at Start and with trigger contacts, tinting its
 * renderer to show the result. A hit on the layer whose bit value is 16 (layer 4) counts as sea.
 * The cell's children act as sample points that decide whether the whole cell or only part of it
 * lies over that layer. OnTriggerStay later turns free or sea cells into land-collider cells.
 */
using UnityEngine;


public class CellTracking : MonoBehaviour 
{
	public const int CELL_FREE = 0;
	public const int CELL_LAND_COLLIDER = 1;
	public const int CELL_SEA = 2;
	public const int CELL_ERROR = 3;
	public const int CELL_ENEMY_STAY = 4;
	public const int CELL_A_HAFT_WATER = 5;
	
	//cellType = 0 -> not leans on anything/ = 1 -> leans on something/ = 2 -> leans on sea
	private int cellType;
	void Awake()
	{		
		cellType = CELL_FREE;
	}

	// Use this for initialization
	void Start () {
		RaycastHit hit;
		
		if (Physics.Raycast(transform.position, -Vector3.up, out hit, 20f))
		{
			// The expression 1 << layer equals 16 only for layer 4.
			if (1 << hit.collider.gameObject.layer == 16)
			{
				if (isAllBodyInsideWater())
				{
					cellType = CELL_SEA;
					GetComponent<Renderer>().material.color = Color.green;
				}
				else
				{
					cellType = CELL_A_HAFT_WATER;
					GetComponent<Renderer>().material.color = Color.yellow;
				}
			}
			else if (!isAllBodyInsideGround())
			{
				// The cell's own ray hit another layer, but at least one child sits over layer 4,
				// so the cell is partly water.
				cellType = CELL_A_HAFT_WATER;
				GetComponent<Renderer>().material.color = Color.yellow;
			}
		}
	}

	/// <summary>
	/// Children whose ray misses, or hits another layer, count as off water. Up to two of them
	/// still pass, e.g. 5 children with 2 off water returns true.
	/// </summary>
	bool isAllBodyInsideWater() {
		RaycastHit hit;
		int cnt = 0;
		for (int i = 0; i < transform.childCount; i++) {
			if (Physics.Raycast (transform.GetChild(i).position, -Vector3.up, out hit, 20.0f)) {
				if(1 << hit.collider.gameObject.layer != 16)
				{										
					Utils.Log("11 = " + hit.collider.name);
					cnt++;
				}
			}
			else
			{
				Utils.Log("????");
				cnt++;
			}
		}
		Utils.Log("Count = " + cnt);
		if (cnt <= 2)
			return true;
		else
			return false;
	}

	/// <summary>
	/// Returns false at the first child over layer 4. Children whose ray hits nothing do not count
	/// against the result.
	/// </summary>
	bool isAllBodyInsideGround() {
		RaycastHit hit;
		for (int i = 0; i < transform.childCount; i++) {
			if (Physics.Raycast (transform.GetChild(i).position, -Vector3.up, out hit, 20.0f)) {
				if(1 << hit.collider.gameObject.layer == 16)
				{										
					return false;
				}				
				Utils.Log("22 = " + hit.collider.name);
			}
		}
		

		return true;
	}

	void OnTriggerStay(Collider other)
	{
		if (string.Compare (other.tag, "cellTracking") == 0 || string.Compare (other.tag, "trackingCollider") == 0)
			return;

		// Half-water, error and enemy cells keep their type here. Only free and sea cells change.
		if (cellType == CELL_FREE || cellType == CELL_SEA) {
			GetComponent<Renderer>().material.color = Color.red;
			cellType = CELL_LAND_COLLIDER;
		}
		
	}
	
	public int GetCellType()
	{
		return cellType;
	}
}
