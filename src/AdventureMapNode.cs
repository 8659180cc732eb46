/*
 * Initialises the enemies under a map node from enemy data looked up by name, using one of two
 * layouts chosen by the node's own name.
 */
using UnityEngine;

public class AdventureMapNode : MonoBehaviour {	
	private const int EnemyLayerMask = 4096;

	public void Init()
	{
		// find enemy mapnode's information
		if(string.Compare(this.gameObject.name, "ObjectDestroy") == 0)
		{
			// For a node named ObjectDestroy, each layer-12 child is looked up by its own name; a
			// missing entry logs and returns, leaving later children uninitialised.
			for( int i = 0; i < this.transform.childCount; ++i)
			{
				if( (1 << this.transform.GetChild(i).gameObject.layer) == EnemyLayerMask )
				{
					EnemyInfo ifo = GameCore.Instance.eData.getEnemyInfo( this.transform.GetChild(i).name);
				
					if(ifo == null)
					{
						Utils.LogError("can't get info destroy obj node " + this.transform.GetChild(i).name);
						return;
					}
					Enemy e = this.transform.GetChild(i).gameObject.GetComponent<Enemy>();
		
					if( e != null)
					{
						// Init is called before UsedMyDataConst applies the data, in both
						// branches.
						e.Init();
						e.UsedMyDataConst(ifo);
					}
				}
		
			}
		}
		else
		{
			// Otherwise one entry, keyed by the node's name, is shared by every child.
			EnemyInfo ifo = GameCore.Instance.eData.getEnemyInfo( this.gameObject.name);
					
			if(ifo == null)
			{
				Utils.LogError("can't get info of node " + gameObject.name);
				return;
			}
		
			for( int i = 0; i < this.transform.childCount; ++i)
			{
				if( (1 << this.transform.GetChild(i).gameObject.layer) == EnemyLayerMask )
				{
					
					if( this.transform.GetChild(i).tag == "Aircraft")
					{
						TestAircraftGroup e = this.transform.GetChild(i).gameObject.GetComponent<TestAircraftGroup>();
						if( e != null)
						{
							e.Init();
							// Group settings are per-difficulty arrays indexed by
							// GameCore.Instance.mapDifficulty.
							e.SetGroupInfo(ifo.duplicateNumber[GameCore.Instance.mapDifficulty], ifo.duplicateDeltatime[GameCore.Instance.mapDifficulty], ifo.duplicateCanShoot[GameCore.Instance.mapDifficulty]);
						
							e.UsedMyDataConst(ifo);
						}
					}
				
					Enemy inst_enemy = this.transform.GetChild(i).gameObject.GetComponent<Enemy>();
		
					if( inst_enemy != null)
					{
						inst_enemy.Init();
						inst_enemy.UsedMyDataConst(ifo);
					}
				}
		
			}
		}
	}
}
