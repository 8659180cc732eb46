/*
 * Holds a spawn template for a map node and spawns enemies from it when the move camera comes
 * within range. Start caches the camera but leaves listening off until ListentMoveCam(true) is
 * called again, after which Update fires once for nodeAircraft nodes and retags them nodeExpired.
 */
using UnityEngine;

public class MapNodeBehaviour : MonoBehaviour {
	
	GameObject objOnNode;
	bool isListenMoveCamera;
	Camera moveCamInst;

	// Use this for initialization
	void Start () 
	{
		ListentMoveCam(true);
		isListenMoveCamera = false;	//for waiting adventrue count down	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( isListenMoveCamera && this.transform.tag == "nodeAircraft" )
		{
			Vector3 vPos = moveCamInst.WorldToViewportPoint(this.transform.position);
			// For WorldToViewportPoint, z is the node's distance from the camera in world units,
			// so this fires once the camera is within 49 units.
			if( vPos.z <= 49.0f )
			{
				int aiType = 1;
				// Case 1 spawns a single object and ignores amount; the retag below stops Update
				// from firing again after the template is destroyed.
				SpawnAircraft( aiType, 3 );
				Destroy(objOnNode);
				this.transform.tag = "nodeExpired";
			}
		}
		
	}
	
	public void SpawnAircraft(int aiType, int amount)
	{
		if(objOnNode == null )
		{
			return;
		}
		
		switch(aiType)
		{
		case 1:
		{				
			Vector3 spawnVec = this.transform.position;
			// x is clamped to [-10, 10] and pushed out of (-1, 1): 0.4 becomes 1, -0.3 becomes -1
			// and 12 becomes 10, while y is fixed at 20.
			if(spawnVec.x < -10.0F) spawnVec.x = -10.0F; // clamp
			if(spawnVec.x > 10.0F) spawnVec.x = 10.0F;
			if(spawnVec.x >= 0.0F && spawnVec.x < 1.0F) spawnVec.x = 1.0F;
			if(spawnVec.x > -1.0F && spawnVec.x < 0.0F) spawnVec.x = -1.0F;
			spawnVec.y = 20;
			
			GameObject enemy1= Instantiate( objOnNode, spawnVec, Quaternion.identity) as GameObject;
			enemy1.transform.Rotate(0, 180, 0);
			Aircraft air1 = enemy1.GetComponent(typeof(Aircraft)) as Aircraft;
			AircraftGroup airgrp = enemy1.GetComponent(typeof(AircraftGroup)) as AircraftGroup;
			if(air1 != null)
			{
				air1.SetActivity(true);
			}
			if(airgrp)
			{
				airgrp.SpawnAircraft();			
			}
		}
			break;
		case 0:			// three circle
		{
			Quaternion circleAngle = Quaternion.Euler(new Vector3(180, 0, 0));
			Vector3 spawnVec = this.transform.position;
			int index_left = 0, index_right = 0;
			// Spawns alternate outward 3 units apart: i = 0 at the node's x, 1 at +3, 2 at -3, 3
			// at +6, 4 at -6.
			for( int i = 0; i < amount; ++i)
			{
				if(i == 0)
				{
					spawnVec.x = this.transform.position.x;
				}
				else if( i % 2 == 0)
				{
					spawnVec.x = this.transform.position.x - ( 3.0f * ++index_left);
				}
				else
				{
					spawnVec.x = this.transform.position.x + ( 3.0f * ++index_right);
				}
				spawnVec.y = 20;
       		
				GameObject enemy= Instantiate( objOnNode, spawnVec, circleAngle) as GameObject;
				Aircraft air = enemy.GetComponent(typeof(Aircraft)) as Aircraft;
				if(air != null)
				{
					air.SetActivity(true);
				}
			}
			break;
		}
		}
	}
	
	//called when mapnode initialization happened in the MapGenerator
	public void SetNodeObj(GameObject obj)
	{
		objOnNode = obj;
		if(this.transform.tag == "nodeAircraft")
		{
			// A nodeAircraft template is expected to carry an AircraftGroup, which is marked as
			// born by a map node.
			AircraftGroup airgrp = objOnNode.GetComponent(typeof(AircraftGroup)) as AircraftGroup;
			airgrp.bornByMapNode = true;
		}
	}
	public void ListentMoveCam(bool OnOff)
	{
		isListenMoveCamera = OnOff;
		// The camera is looked up by the name CamMove only on the first enable; turning listening
		// off keeps the cached camera.
		if(moveCamInst == null && OnOff)
		{
			moveCamInst = GameObject.Find("CamMove").camera;
		}
	}
}
