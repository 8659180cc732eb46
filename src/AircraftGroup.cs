/*
 * Clones its own GameObject into a column behind the aircraft once that aircraft is active, unless
 * bornByMapNode is set. Update does this once and then clears UseGroup.
 */
using UnityEngine;

public class AircraftGroup : MonoBehaviour
{
	public int NumberOfAircraft;
	public bool UseGroup = false;
	//UseGroup: tell us that we want duplicate this Aircraft or not
	
	public bool bornByMapNode = false;
   	
	Aircraft aircraft_script;
	void Start ()
	{
		aircraft_script = GetComponent<Aircraft> ();
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		if (!bornByMapNode && UseGroup && aircraft_script.IsActive ()) {
			SpawnAircraft ();
			UseGroup = false;
		}
	}
	
	public void SpawnAircraft ()
	{
		// Starting at 1 counts the original aircraft in NumberOfAircraft. For example, 3 yields
		// two copies at 5 and 10 units behind. The copies get UseGroup false so they do not spawn
		// further copies.
		for (int i = 1; i<NumberOfAircraft; i++) {
			Vector3 dupPos = transform.position - transform.forward * 5 * i;
			GameObject newAircraft = Instantiate (gameObject, dupPos, transform.rotation) as GameObject;
			Aircraft des_script = newAircraft.GetComponent<Aircraft> ();
			AircraftGroup newGroupScript = newAircraft.GetComponent<AircraftGroup> ();
			if (des_script != null)
				des_script.SetActivity (true);
			if (newGroupScript)
				newGroupScript.UseGroup = false;
		}
	}
}
