/*
 * Builds a boss and its weapons from data keyed by this object's name, then configures and starts
 * each boss beneath it. Start first calls SetupWeapons, which walks the children's tagged nodes,
 * spawns a weapon prefab at each named location, adds one more level of weapons on the spawned
 * prefab's own tagged nodes, and counts the first-level spawns. Start then walks the Boss-tagged
 * children. It passes the BossData and that count to each FUBoss, gives each node its active ID
 * and gives each spawned BossWeapon its data. Only after that pass does it call Init on each boss.
 */
using UnityEngine;

public class AdventureBossNode : MonoBehaviour {

	/// <summary>
	/// Start and SetupWeapons compare 1 &lt;&lt; layer with this value, so an object matches only
	/// when it sits on layer 12 (1 &lt;&lt; 12 = 4096).
	/// </summary>
	private const int BossLayerMask = 4096;

	// Use this for initialization
	void Start () 
	{
		Utils.CLog("AdventureBossNode-------------start");
		// BossData is built from this GameObject's name, so every weapon and active-ID lookup
		// below goes through this one object, keyed by a node's name.
		BossData ifo = new BossData(gameObject.name, GameCore.Instance.bossLib, GameCore.Instance.bossWeaponLib);
		
		if(ifo == null)
		{
			Utils.LogError("can't get info of boss node " + gameObject.name);
			return;
		}
		// Must run before the configuration loop, because that loop expects each filled location
		// node to hold its spawned prefab as its first child, and the returned count is handed to
		// every boss.
		int weaponNum = SetupWeapons(ifo);
		
		for(int i =0; i < this.transform.childCount; ++i)
		{
			if( (1 << this.transform.GetChild(i).gameObject.layer) == BossLayerMask)
			{
				if(string.Compare(this.transform.GetChild(i).gameObject.tag, "Boss") == 0)
				{
					FUBoss boss = this.transform.GetChild(i).gameObject.GetComponent<FUBoss>();
					if(boss != null)
					{
						// weaponNum counts only weapons spawned directly on location nodes, across
						// all children of this node; weapons attached to a spawned weapon's own
						// nodes are not counted. Two spawned guns, one carrying an extra
						// attachment, give 2.
						boss.UsedMyDataConst(ifo.info, weaponNum);
					}
					
					for(int boss_child_i = 0; boss_child_i < this.transform.GetChild(i).childCount; ++boss_child_i)
					{
						// A direct boss child is either a weapon location (layer 12, tag BossNode)
						// or, in the else branch, a group whose own children are weapon locations;
						// SetupWeapons uses the same two-level rule, so spawning and configuration
						// visit the same nodes.
						if( 1 << this.transform.GetChild(i).GetChild(boss_child_i).gameObject.layer == BossLayerMask
							&& string.Compare(this.transform.GetChild(i).GetChild(boss_child_i).gameObject.tag, "BossNode") == 0)
						{
							//setup weapon id
							if(this.transform.GetChild(i).GetChild(boss_child_i).childCount == 0 )
							{
								// A location with no children got no weapon in SetupWeapons, so it
								// receives neither an active ID nor weapon data.
								continue;
							}
							WeaponBossNode bossNode = this.transform.GetChild(i).GetChild(boss_child_i).GetComponent<WeaponBossNode>();
							if(bossNode != null)
							{
								// The active ID is looked up by the location node's name, the same
								// key that picked its weapon.
								bossNode.SetActiveID(ifo.GetActiveIDFromLocation(this.transform.GetChild(i).GetChild(boss_child_i).name));
							}
							
							//generate weapon
							Transform weaponTra = this.transform.GetChild(i).GetChild(boss_child_i).GetChild( 0 );
							// Child 0 is taken as the spawned weapon; if it is not on the boss
							// layer, the node is left without weapon data.
							if( weaponTra == null || 1 << weaponTra.gameObject.layer != BossLayerMask)
							{
								continue;
							}
							WeaponBossBasicInfo weaponInfo = ifo.GetWeaponNameByLocation(this.transform.GetChild(i).GetChild(boss_child_i).name);
							if(weaponInfo == null)
							{
								Utils.LogError("can't get info of weapon node " + this.transform.GetChild(i).GetChild(boss_child_i).name);
								// Returning here leaves Start entirely: remaining nodes stay
								// unconfigured and the Init loop below never runs for any boss.
								return;
							}
							BossWeapon bossWeapon = weaponTra.GetComponent<BossWeapon>();
							if(bossWeapon != null)
							{
								// The weapon takes its data from the location node's name, while
								// its attachments take data from their own node names.
								bossWeapon.UsedDataConst(weaponInfo);
							}
							
							//setup attach
							for(int grand_i= 0; grand_i < weaponTra.childCount; ++grand_i)
							{
								if( 1 << weaponTra.GetChild( grand_i).gameObject.layer == BossLayerMask 
									&& string.Compare(weaponTra.GetChild(grand_i).gameObject.tag, "BossNode") == 0)
								{
									
									// These attach nodes are the ones SetupWeapons filled with a
									// second-level weapon; each one's data is looked up by the
									// attach node's own name.
									WeaponBossBasicInfo weaponInfo_node = ifo.GetWeaponNameByLocation(weaponTra.GetChild(grand_i).name);
									
									// This step expects each tagged attach node to hold a
									// BossWeapon as its first child. Nodes without one are skipped.
									if(weaponTra.GetChild(grand_i).childCount == 0)
									{
										continue;
									}
									BossWeapon bossWeapon_node = weaponTra.GetChild(grand_i).GetChild(0).gameObject.GetComponent<BossWeapon>();
									if(bossWeapon_node == null)
									{
										continue;
									}
	
									bossWeapon_node.UsedDataConst(weaponInfo_node);
									
								
								}
							}
							
							
						}
						else
						{
							// This child is not itself a weapon location, so its children are
							// treated as locations with the same steps as above, one level deeper.
							for(int node_child_i = 0; node_child_i < this.transform.GetChild(i).GetChild(boss_child_i).childCount; ++node_child_i)
							{
								if( 1 << this.transform.GetChild(i).GetChild(boss_child_i).GetChild(node_child_i).gameObject.layer == BossLayerMask
									&& string.Compare(this.transform.GetChild(i).GetChild(boss_child_i).GetChild(node_child_i).gameObject.tag, "BossNode") == 0)
								{
									if( this.transform.GetChild(i).GetChild(boss_child_i).GetChild(node_child_i).childCount == 0 )
									{
										continue;
									}
								
									WeaponBossNode bossNode = this.transform.GetChild(i).GetChild(boss_child_i).GetChild(node_child_i).GetComponent<WeaponBossNode>();
									if(bossNode != null)
									{
										bossNode.SetActiveID(ifo.GetActiveIDFromLocation(this.transform.GetChild(i).GetChild(boss_child_i).GetChild(node_child_i).name));
									}
									
									//generate weapon
									Transform weaponTra = this.transform.GetChild(i).GetChild(boss_child_i).GetChild(node_child_i).GetChild( 0 );
									if( weaponTra == null || 1 << weaponTra.gameObject.layer != BossLayerMask)
									{
										continue;
									}

									WeaponBossBasicInfo weaponInfo = ifo.GetWeaponNameByLocation(this.transform.GetChild(i).GetChild(boss_child_i).GetChild(node_child_i).name);
									if(weaponInfo == null)
									{
										Utils.LogError("can't get info of weapon node " + this.transform.GetChild(i).GetChild(boss_child_i).GetChild(node_child_i).name);
										return;
									}
									
									BossWeapon bossWeapon = weaponTra.GetComponent<BossWeapon>();
									if(bossWeapon != null)
									{
										bossWeapon.UsedDataConst(weaponInfo);
									}
									
									
									
									for(int grand_i= 0; grand_i < weaponTra.childCount; ++grand_i)
									{
										if( 1 << weaponTra.GetChild( grand_i).gameObject.layer == BossLayerMask 
											&& string.Compare(weaponTra.GetChild(grand_i).gameObject.tag, "BossNode") == 0)
										{
											
											WeaponBossBasicInfo weaponInfo_node = ifo.GetWeaponNameByLocation(weaponTra.GetChild(grand_i).name);
											
											BossWeapon bossWeapon_node = weaponTra.GetChild(grand_i).GetChild(0).gameObject.GetComponent<BossWeapon>();
			
											bossWeapon_node.UsedDataConst(weaponInfo_node);
											
										}
									}
									
								}
							}
						}
					}
				}
			}
		}
		
		// init boss after, because need data of weapon
		for(int i =0; i < this.transform.childCount; ++i)
		{
			// This is a second pass over the same Boss children; by now each FUBoss has received
			// UsedMyDataConst and its weapons their data.
			if( (1 << this.transform.GetChild(i).gameObject.layer) == BossLayerMask)
			{
				if(string.Compare(this.transform.GetChild(i).gameObject.tag, "Boss") == 0)
				{
					FUBoss boss = this.transform.GetChild(i).gameObject.GetComponent<FUBoss>();
					boss.Init();
				}
			}
			
		}
		Utils.CLog("AdventureBossNode-------------end");
	}
	
	
	// if weapon use show shoot, just need one
	// so return show shoot node num
	private int SetupWeapons(BossData ifo)
	{
		int weaponNum = 0;
		// Unlike Start, this walks every child of the node without checking tag or layer, so
		// weapons are also spawned under children not tagged Boss.
		for(int child_i =0; child_i < this.transform.childCount; ++child_i)
		{
			for(int grand_i = 0; grand_i < this.transform.GetChild(child_i).childCount; ++grand_i)
			{
				if( 1 << this.transform.GetChild(child_i).GetChild(grand_i).gameObject.layer == BossLayerMask
					&& string.Compare(this.transform.GetChild(child_i).GetChild(grand_i).tag, "BossNode") == 0)
				{
					WeaponBossBasicInfo locInfo = ifo.GetWeaponNameByLocation(this.transform.GetChild(child_i).GetChild(grand_i).name);
					string weaponName = locInfo != null ? locInfo.weaponName : null;
					// A location with no entry, or an entry with a null weaponName, is logged and
					// skipped, so it gets no weapon and is not counted.
					if(weaponName == null)
					{
						Utils.Log("Can't find weapon for " + this.transform.GetChild(child_i).GetChild(grand_i).name);
						continue;
					}
					
					GameObject weapon = ResourceManager.LoadBossWeapon( weaponName);
					if(weapon != null )
					{
						// The clone is created at the origin with the prefab's rotation; after
						// parenting, its localPosition is reset so it sits on the location node
						// while keeping that world rotation.
						GameObject clone = Instantiate((Object)weapon, Vector3.zero, weapon.transform.rotation) as GameObject;
						clone.name = Utils.CorrectGameObjName(clone.name);
						clone.transform.parent = this.transform.GetChild(child_i).GetChild(grand_i);
						clone.transform.localPosition = Vector3.zero;
					
						// Counted only after a successful load; failed loads go to the error
						// branch below and add nothing.
						weaponNum++;
						// The spawned weapon's own layer-12 BossNode children are attach points.
						// Each gets a second prefab chosen by its name, parented the same way, but
						// these are not counted and not searched further.
						for(int add_i= 0; add_i < clone.transform.childCount; ++add_i)
						{
							if( 1 << clone.transform.GetChild( add_i).gameObject.layer == BossLayerMask
								&& string.Compare(clone.transform.GetChild(add_i).tag, "BossNode") == 0)
							{
								WeaponBossBasicInfo locInfo2 = ifo.GetWeaponNameByLocation(clone.transform.GetChild(add_i).name);
								string weaponName2 = locInfo2 != null ? locInfo2.weaponName : null;
								if(weaponName2 == null)
								{
									Utils.Log("Can't find weapon for " + clone.transform.GetChild(add_i).name);
									continue;
								}
							
								GameObject weapon2 = ResourceManager.LoadBossWeapon( weaponName2);
								if(weapon2 != null )
								{
									GameObject clone2 = Instantiate((Object)weapon2, Vector3.zero, weapon2.transform.rotation) as GameObject;
									clone2.name = Utils.CorrectGameObjName(clone2.name);
									clone2.transform.parent = clone.transform.GetChild(add_i);
									clone2.transform.localPosition = Vector3.zero;
								}
							}
						}
					}
					else
					{
						// Reached when the name resolved but ResourceManager.LoadBossWeapon
						// returned null.
						Utils.LogError("Can't setup weapon " + 
							weaponName + " for location " + 
							this.transform.GetChild(child_i).GetChild(grand_i).name);
					}
				}
				else		// node have boss weapon node
				{
					// Mirrors the branch above for locations one level deeper, inside a group
					// node.
					for(int node_grand_i = 0; node_grand_i < this.transform.GetChild(child_i).GetChild(grand_i).childCount; ++node_grand_i)
					{
						if( 1 << this.transform.GetChild(child_i).GetChild(grand_i).GetChild(node_grand_i).gameObject.layer == BossLayerMask
							&& string.Compare(this.transform.GetChild(child_i).GetChild(grand_i).GetChild(node_grand_i).tag, "BossNode") == 0)
						{
							WeaponBossBasicInfo locInfo = ifo.GetWeaponNameByLocation(this.transform.GetChild(child_i).GetChild(grand_i).GetChild(node_grand_i).name);
							string weaponName = locInfo != null ? locInfo.weaponName : null;
							if(weaponName == null)
							{
								Utils.Log("Can't find weapon for " + this.transform.GetChild(child_i).GetChild(grand_i).GetChild(node_grand_i).name);
								continue;
							}
							
							GameObject weapon = ResourceManager.LoadBossWeapon( weaponName);
							if(weapon != null )
							{
								GameObject clone = Instantiate((Object)weapon, Vector3.zero, weapon.transform.rotation) as GameObject;
								clone.name = Utils.CorrectGameObjName(clone.name);
								clone.transform.parent = this.transform.GetChild(child_i).GetChild(grand_i).GetChild(node_grand_i);
								clone.transform.localPosition = Vector3.zero;
								
								// Weapons in group nodes count toward the same total as direct
								// ones.
								weaponNum++;
								for(int add_i= 0; add_i < clone.transform.childCount; ++add_i)
								{
									if( 1 << clone.transform.GetChild( add_i).gameObject.layer == BossLayerMask
										&& string.Compare(clone.transform.GetChild(add_i).tag, "BossNode") == 0)
									{
										WeaponBossBasicInfo locInfo2 = ifo.GetWeaponNameByLocation(clone.transform.GetChild(add_i).name);
										string weaponName2 = locInfo2 != null ? locInfo2.weaponName : null;
										if(weaponName2 == null)
										{
											Utils.Log("Can't find weapon for " + clone.transform.GetChild(add_i).name);
											continue;
										}
										
										GameObject weapon2 = ResourceManager.LoadBossWeapon( weaponName2);
										if(weapon2 != null )
										{
											GameObject clone2 = Instantiate((Object)weapon2, Vector3.zero, weapon2.transform.rotation) as GameObject;
											clone2.name = Utils.CorrectGameObjName(clone2.name);
											clone2.transform.parent = clone.transform.GetChild(add_i);
											clone2.transform.localPosition = Vector3.zero;
										}
									}
								}
							}
							else
							{
								Utils.LogError("Can't setup weapon " + 
									weaponName + " for location " + 
									this.transform.GetChild(child_i).GetChild(grand_i).GetChild(node_grand_i).name);
							}
						}
						
					}
				}
			}
			
			
		}
		
		// For example, one child holding location A directly and location B inside a group, where
		// both weapons load, returns 2 even if A's weapon gained an attachment.
		return weaponNum;
	}
	
	
	
}
