/*
 * Builds the whole enemy layout for one map in a single pass at startup, under one root object.
 * SpawnEnemy reads the map's list of enemy-group (CE) entries and walks them in order, moving a
 * running Z cursor forward by each group's length, or by the miniboss's returned span. For each
 * group, CreateListZ and CorrectListZ spread random positions across the group's usable length,
 * and CreateListAppear decides which kind of enemy goes at each position. Aircraft, turrets and
 * rockets are then placed through the topographic map. Each spawned object gets its data from name
 * lookups in the shared game data. The aircraft path difference and drop-item flag are stored per
 * group and read later by CreateAircraft.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemySpawnController : MonoBehaviour {
	
	/// <summary>
	/// Enemy kind codes stored in the arrays built by CreateListAppear and read by
	/// SpawnEnemy(float[], int[], float).
	/// </summary>
	public const int ENEMY_AIRCRAFT = 0;
	public const int ENEMY_TURRET = 1;
	public const int ENEMY_ROCKET = 2;
	
	/// <summary>
	/// Ordering formats returned by RandomTheFormat; they choose how CreateListAppear arranges
	/// enemy kinds.
	/// </summary>
	public const int ENEMY_APPEAR_TYPE_1 = 0;
	public const int ENEMY_APPEAR_TYPE_2 = 1;
	public const int ENEMY_APPEAR_TYPE_3 = 2;
	
	public float StartSpawnZ = 0f;
	public AutoMapEnemy mapEnemy;
	
	private float CurrentZ;
	private int CurrentCeId;
	private float CurrentALimited;
	private bool useAlimitted = false;
	private int AlimmitReset = 0;
	
	private GameObject rootEnemy;
	/// <summary>
	/// Starts at -1 as a "no previous aircraft" marker; CheckSymmetry keeps the Z of the last
	/// aircraft that was not mirrored.
	/// </summary>
	private float backupZ;											// to check symmetry
	
	private int spawnAircraftType = -1;								// spawn aircraft type local  var. -1 is random.
	private int spawnAircraftParam01;								// to create type first path;
	private AircraftPath backupPath;								// to create continue
	/// <summary>
	/// Set by SpawnCE from the current group; while it stays -1, SpawnAircraftByGroupDiff spawns
	/// nothing.
	/// </summary>
	private int currentCEPathDiff = -1;								// diff aircraft path of the current zone
	
	private bool isReqDropItem = false;

    private System.Text.StringBuilder sb;
	
	// Use this for initialization
	void Start () {
		spawnAircraftType = -1;
		CurrentZ = StartSpawnZ;
		backupZ = -1f;

        // first CE
		CurrentCeId = 0;
		
		useAlimitted = false;
		AlimmitReset = 0;
		
		// Every spawned enemy is parented here, so the whole layout sits under one object.
		rootEnemy = new GameObject();
		rootEnemy.name = "totalEnemy";
		rootEnemy.transform.position = Vector3.zero;
		
		// The whole map is laid out here at once rather than as the camera advances.
		SpawnEnemy();
	}
	
	void SpawnEnemy()
	{
		// Layout source for the current map and difficulty; nothing spawns if there is none.
		CEMapFormat mapCeFormat = GameCore.Instance.ceControl.getCEFormat(AdventureController.instance.mapID , AdventureController.instance.mapDifficulty);
		if(mapCeFormat == null)
		{
			Utils.LogError("Can't found CE format to control it spawned!");
			return ;
		}
		// get miniboss index. a CE could have only one miniboss node for this deal
		List<int> listIndexMiniboss = GetAllMiniBossIndex(mapCeFormat);
		// Of all entries marked 100 or above, only this single randomly chosen index spawns the
		// miniboss.
		int arbitraryMinibossIndex = -1; // always miniboss will be spawn on CE node that define to minibossSpawn
		int typeSpawn = 0;
		if(listIndexMiniboss.Count > 0)
		{
			if(listIndexMiniboss.Count == 1){
				arbitraryMinibossIndex = listIndexMiniboss[0];
			}else{
				arbitraryMinibossIndex = listIndexMiniboss[GameCore.Instance.RandomRange(0,listIndexMiniboss.Count)];	
			}
		}
		
		for(int i=0;i<mapCeFormat.ceInfos.Length;i++)
		{
			int ceId = mapCeFormat.ceInfos[i];
			// Entries of 100 or more are miniboss candidates. Those not chosen become ordinary
			// groups at ceId - 101, so 103 maps to group 2, and 100 maps to -1, which then falls
			// through to a random group.
			if(ceId >= 100)
			{
				if(arbitraryMinibossIndex == i){
					typeSpawn = 1;
				}else{
					ceId -= 101;	
					typeSpawn = 0;
				}
			}else{
				typeSpawn = 0;	
			}
			
			if(typeSpawn == 0)
			{
				// Negative entries mean "pick any group at random".
				if(ceId <= -1)
				{
					// random the ce node 
					ceId = GameCore.Instance.RandomRange(0,GameCore.Instance.CEData.listCE.Length);	
				}
				CurrentCeId = GameCore.Instance.CEData.listCE[ceId].Id;
				SpawnCE(GameCore.Instance.CEData.listCE[ceId],CurrentZ);
				// The cursor advances by the full group length Z, even when SpawnCE skips the
				// group because its ZRemain covers it.
				CurrentZ += GameCore.Instance.CEData.listCE[ceId].Z;
			}else{
				// miniboss
				CurrentZ += SpawnMiniBoss(CurrentZ);
			}
		}
	}
	
	/// <summary>
	/// Returns the positions in ceInfos whose value is 100 or more; the list is empty when the map
	/// has no miniboss slot.
	/// </summary>
	List<int> GetAllMiniBossIndex(CEMapFormat CE)
	{
		List<int> listIndex = new List<int>();
		for(int i=0;i<CE.ceInfos.Length;i++){
			if(CE.ceInfos[i] >= 100){
				listIndex.Add(i);
			}
		}
		return listIndex;
	}
	
	/// <summary>
	/// Places the miniboss prefab at x 0, keeping its prefab height, at posZ. It then adds its
	/// weapons and hands boss and weapon data to its components. It returns the Z span to reserve:
	/// 60, or 0 when weapon data for a node is missing.
	/// </summary>
	float SpawnMiniBoss(float posZ)
	{
		GameObject miniBoss = Instantiate(mapEnemy.miniBoss, new Vector3(0, mapEnemy.miniBoss.transform.position.y,  posZ),mapEnemy.miniBoss.transform.rotation) as GameObject;
		miniBoss.name = mapEnemy.miniBoss.name;
		miniBoss.transform.parent = rootEnemy.transform;

        // load data
        BossData bossInfor = new BossData(miniBoss.name, GameCore.Instance.bossLib, GameCore.Instance.bossWeaponLib);
		if(bossInfor == null)
		{
			Utils.LogError("can't get info of boss node " + this.gameObject.name);
			return 0.0f;
		}
		
		// Weapons must be instantiated first, because the node loop below reads each node's first
		// child as its weapon.
		int countWeapons = SetupMiniBossWeapons(miniBoss.transform, bossInfor);
		FUMiniBoss fumb = miniBoss.GetComponent<FUMiniBoss>();
		if(fumb != null)
		{
			fumb.UsedMyDataConst(bossInfor.info, countWeapons);
		}
		
		// setup nodes
		for(int i=0;i<miniBoss.transform.childCount;i++)
		{
			// The shift equals 4096 only for layer 12, so only children on that layer tagged
			// BossNode count as weapon nodes.
			if(1 << miniBoss.transform.GetChild(i).gameObject.layer == 4096 && string.Compare(miniBoss.transform.GetChild(i).gameObject.tag,"BossNode") == 0)
			{
				// A node with no child got no weapon from SetupMiniBossWeapons, so it is skipped.
				if(miniBoss.transform.GetChild(i).childCount == 0)
				{
					continue;
				}
				
				WeaponBossNode node = miniBoss.transform.GetChild(i).GetComponent<WeaponBossNode>();
				if(node != null)
				{
					node.SetActiveID(bossInfor.GetActiveIDFromLocation(miniBoss.transform.GetChild(i).name));	
				}
				
				Transform tWeapon = miniBoss.transform.GetChild(i).GetChild(0);
				if(tWeapon == null || 1 << tWeapon.gameObject.layer != 4096)
				{
					continue;
				}
				
				WeaponBossBasicInfo weaponInfo = bossInfor.GetWeaponNameByLocation(miniBoss.transform.GetChild(i).name);
				if(weaponInfo == null)
				{
					Utils.LogError("can't get info of weapon node " + miniBoss.transform.GetChild(i).name);		
					return 0.0f;
				}
				
				BossWeapon bossweapon = tWeapon.GetComponent<BossWeapon>();
				if(bossweapon != null)
				{
					bossweapon.UsedDataConst(weaponInfo);
				}
			}
		}
		
		return 60f;
	}
	
	/// <summary>
	/// Turns one group into concrete spawns starting at CEPosZ. A null position list means the
	/// group is skipped, and the previous group's path difference and drop flag stay in effect.
	/// </summary>
	void SpawnCE(EnemyGroup CE, float CEPosZ)
	{	
		float[] listZ = CreateListZ(CE);
		listZ = CorrectListZ(listZ,CE.Z,CEPosZ,CE.ZRemain);
		int[] listAppear = CreateListAppear(CE);
		if(listZ != null)
		{
			currentCEPathDiff = CE.GetDiffPathId();	// save for next create path
			isReqDropItem = CE.requestAircraftDropItem;
			SpawnEnemy(listZ,listAppear,CE.ZOffset);
		}
	}
	
	/// <summary>
	/// Walks the positions and kinds in parallel; both arrays have one entry per enemy in the
	/// group.
	/// </summary>
	void SpawnEnemy(float[] listz, int[] listenemy,float dupOffsetZ)
	{
		for(int i=0; i<listenemy.Length; i++)
		{	
			// Positions the topographic map rejects are dropped, so a group can spawn fewer
			// enemies than it lists.
			if(!TopographicMap.canPutOnMap(listz[i]))
			{
				continue;
			}
			
			if(listenemy[i] == ENEMY_TURRET)
			{
				SpawnTurret(listz[i], dupOffsetZ);
			}
			else if(listenemy[i] == ENEMY_AIRCRAFT)
			{
				SpawnAircraftByGroupDiff(listz[i], dupOffsetZ);
			}
			else
			{
				// Any code other than turret or aircraft is treated as a rocket.
				SpawnRocket(listz[i], dupOffsetZ);
			}
		}
	}
	
	void SpawnRocket(float z, float dupOffsetZ)
	{
		GameObject rocket = RandomEnemyType(mapEnemy.rocketEnemy);
		if(rocket == null)
		{
			return ;
		}

		// Rockets start at height 20 with a random x from RandomRange(-10, 10).
		Vector3 pos = new Vector3(GameCore.Instance.RandomRange(-10, 10), 20f, z);
		GameObject ro = Instantiate(rocket, pos, rocket.transform.rotation) as GameObject;
		ro.name = rocket.name;
		SetupEnemyData(ro);
		ro.transform.parent = rootEnemy.transform;
	}
	
	/// <summary>
	/// Picks ground or water with an even draw. It searches one cell either side of z for a slot.
	/// When no slot is found (placePos is zero), an aircraft is spawned instead, so the position
	/// still gets an enemy.
	/// </summary>
	void SpawnTurret(float z, float dupOffsetZ)
	{
		bool ground = GameCore.Instance.RandomRange(0, 100) < 50;
		Vector3 pos = new Vector3(0, 0, z);
		
		if(ground)
		{
			TopographicEnemyInfo teInfo = TopographicMap.FindGroundEnemyPosition(pos.z - TopographicMap.cellHeight, pos.z + TopographicMap.cellHeight);
			if(teInfo.placePos == Vector3.zero)
			{
				SpawnAircraftByGroupDiff(z, dupOffsetZ);
				return ;
			}
			// Slots flagged reqFigurant get the floating enemy prefab instead of a turret.
			if(!teInfo.reqFigurant)
			{
				GameObject turret = RandomEnemyType(mapEnemy.groundEnemy);
				if(turret != null)
				{
					// The prefab with this name is placed at height -6 instead of the slot's
					// height.
					if(turret.name == "Turret_013")
					{
						teInfo.placePos.y = -6;
					}
					GameObject tur = Instantiate(turret, teInfo.placePos, turret.transform.rotation) as GameObject;
					tur.name = turret.name;
					SetupEnemyData(tur);
					tur.transform.parent = rootEnemy.transform;
				}
			}
			else
			{
				GameObject wp = Instantiate(mapEnemy.floatingEnemy, teInfo.placePos, mapEnemy.floatingEnemy.transform.rotation) as GameObject;
				wp.name = mapEnemy.floatingEnemy.name;
				SetupEnemyData(wp);
				wp.transform.parent = rootEnemy.transform;
			}
		}
		else
		{
			// Water search takes an extra argument of 5, passed on to FindWaterEnemyPosition.
			TopographicEnemyInfo teInfo = TopographicMap.FindWaterEnemyPosition(pos.z - TopographicMap.cellHeight, pos.z + TopographicMap.cellHeight, 5);
			if(teInfo.placePos == Vector3.zero)
			{
				SpawnAircraftByGroupDiff(z, dupOffsetZ);
				return ;
			}
			if(!teInfo.reqFigurant)
			{
				GameObject turret = RandomEnemyType(mapEnemy.waterEnemy);
				if(turret != null)
				{
					GameObject tur = Instantiate(turret, teInfo.placePos, turret.transform.rotation) as GameObject;
					tur.name = turret.name;
					SetupEnemyData(tur);
					tur.transform.parent = rootEnemy.transform;
				}
			}
			else
			{
				GameObject wp = Instantiate(mapEnemy.floatingEnemy, teInfo.placePos, mapEnemy.floatingEnemy.transform.rotation) as GameObject;
				wp.name = mapEnemy.floatingEnemy.name;
				SetupEnemyData(wp);
				wp.transform.parent = rootEnemy.transform;
			}
		}
		
	}
	
	/// <summary>
	/// Spawns one sky enemy that starts at the path's first x/y but at the given z, then hands it
	/// the path. When isSymmetry is set, every path point's x is negated first, giving a mirrored
	/// route.
	/// </summary>
	void CreateAircraft(AircraftPath path, float z, bool isSymmetry = false)
	{
		if(isSymmetry)
		{
			for(int i = 0 ; i < path.Path.Length; i++)
			{
				path.Path[i].Set(-1*path.Path[i].x, path.Path[i].y, path.Path[i].z);
			}
		}
		
		Vector3 pos;
		pos = new Vector3();
		pos.x = path.Path[0].x;
		pos.y = path.Path[0].y;
		pos.z = z;
		// The wake-up distance is the first path point's z minus 20. For example, a first point at
		// z 50 gives 30.
		float distWakeup = path.Path[0].z - 20f;		// 20f distance to wake GUI up
		
		GameObject aircraft = RandomEnemyType(mapEnemy.skyEnemy);
        if(aircraft == null){
            return;
        }
		GameObject air = Instantiate(aircraft, pos, aircraft.transform.rotation) as GameObject;
        // Instantiate adds a clone suffix to the name; the prefab name is restored so
        // SetupEnemyData can look it up by name.
        air.name = aircraft.name;
		air.renderer.enabled = false;
		SetupEnemyData(air);
		air.transform.parent = rootEnemy.transform;
		
		TestAircraft ta = air.GetComponent<TestAircraft>();
		if(ta)
		{
			// Paths shorter than 5 points are never used as special paths; the flag is cleared on
			// the path object itself.
			if(path.Path.Length < 5)
			{
				path.isSpecialPath = false;
			}
			
			ta.SetRelativePath(path.Path, path.isSpecialPath);
			
			if(path.numAircraft != -1)
			{
				TestAircraftGroup taGroup = air.GetComponent<TestAircraftGroup>();
				if(taGroup != null)
				{
					taGroup.SetNumAircraftSpawn(path.numAircraft);			
				}
			}
			ta.SetDistanceWakeup(distWakeup);
			
			if(isReqDropItem)
			{
				ta.isHaveGiftBox = true;
			}
		}
	}
	
	/// <summary>
	/// Returns true when z lies within dupoffset of the stored Z. For example, with a stored 100
	/// and offset 5, z 103 returns true and the stored value stays 100. Otherwise z becomes the new
	/// stored value and the result is false.
	/// </summary>
	bool CheckSymmetry(float z, float dupoffset)
	{
		if(backupZ != -1f)
		{
			if (z >= backupZ - dupoffset && z <= backupZ + dupoffset)
			{
				return true;
			}
		}
		backupZ = z;
		return false;
	}
	
	/// <summary>
	/// Aircraft use a random path from the current group's difference bucket, mirrored when they
	/// land close to the previous one.
	/// </summary>
	void SpawnAircraftByGroupDiff(float z, float dupOffsetZ)
	{
		if(currentCEPathDiff == -1)
		{
			return ;
		}
		
		bool isSymmetry = CheckSymmetry(z, dupOffsetZ);
		
		CreateAircraft(RandomPathByDiff(currentCEPathDiff), z, isSymmetry);
	}
	
	/// <summary>
	/// Keeps a small state machine across calls in spawnAircraftType and backupPath. Draws below 40
	/// pick type 0 (stacked), below 50 type 1 (single), below 85 type 2 (pair), and the rest type 3
	/// (high path).
	/// </summary>
	void SpawnAircraft(float z, float dupOffsetZ)
	{
		bool isSymmetry = CheckSymmetry(z, dupOffsetZ);

		if(spawnAircraftType == -1)
		{
			int arbitraryType = GameCore.Instance.RandomRange(0,100);
			if(arbitraryType < 40)
			{
				spawnAircraftType = 0;	// first
				// Decides whether the stack grows upward (1) or downward (0).
				spawnAircraftParam01 = (GameCore.Instance.RandomRange(0,100) < 50)?1:0;
			}
			else if(arbitraryType < 50)
			{
				spawnAircraftType = 1;	// only for single aircraft
			}
			else if(arbitraryType < 85)
			{
				spawnAircraftType = 2;	// only for double aircraft
			}
			else
			{
				spawnAircraftType = 3;	// only for single high aircraft
			}
		}
	
		switch(spawnAircraftType){
		case 0:	// first aircraft will be created
			if(backupPath == null)
			{
				backupPath = RandomPath();
				CreateAircraft(backupPath, z, isSymmetry);
				// A first path already at height 20 going up, or at 0 going down, has nowhere to
				// stack, so the sequence ends at once.
				if((backupPath.Path[0].y == 20 && spawnAircraftParam01 == 1)
					|| (backupPath.Path[0].y == 0 && spawnAircraftParam01 == 0))
				{
					backupPath = null;		// reset backup
					spawnAircraftType = -1;
				}
			}
			else
			{
				// Each further call shifts every point of the same path by 5 in y. For example,
				// starting at 10 and going up gives 15, then 20, where it resets.
				if(spawnAircraftParam01 == 1)
				{
					for(int i = 0; i < backupPath.Path.Length; i++)
					{
						backupPath.Path[i].y += 5f;
					}
					CreateAircraft(backupPath,z, isSymmetry);
					if(backupPath.Path[0].y >= 20)
					{
						spawnAircraftType = -1;		// reset backup
						backupPath = null;
					}
				}
				else
				{
					for(int i = 0 ; i < backupPath.Path.Length; i++)
					{
						backupPath.Path[i].y -= 5f;
					}
					CreateAircraft(backupPath,z, isSymmetry);
					if(backupPath.Path[0].y == 0)
					{
						spawnAircraftType = -1;		// reset backup
						backupPath = null;
					}
				}
			}
			break;
		case 1:					// only one aircraft
			CreateAircraft(RandomPath(),z,isSymmetry);
			spawnAircraftType = -1;					// reset status spawn aircraft
			backupPath = null;
			break;
		case 2:					// pair of aircraft
			if(backupPath == null)
			{
				backupPath = RandomPath();
				CreateAircraft(backupPath,z,isSymmetry);
			}
			else
			{
				// The second aircraft of a pair reuses the path with its Value negated.
				backupPath.Value *= -1f;
				CreateAircraft(backupPath,z,isSymmetry);		// complete the spawned
				spawnAircraftType = -1;							// reset status spawn aircraft
				backupPath = null;
			}
			break;
		case 3:					// high aircraft
			CreateAircraft(RandomHighLevelPath(),z,isSymmetry);
			spawnAircraftType = -1;					// reset status spawn aircraft
			backupPath = null;
			break;
		}
	}
	
	
	AircraftPath RandomPath()
	{
		return GameCore.Instance.aircraftPathData.ListPath[GameCore.Instance.RandomRange(0, GameCore.Instance.aircraftPathData.ListPath.Length)];
	}
	
	AircraftPath RandomHighLevelPath()
	{
		return GameCore.Instance.aircraftPathData.ListPath[GameCore.Instance.aircraftPathData.highLevels[GameCore.Instance.RandomRange(0,GameCore.Instance.aircraftPathData.highLevels.Count)]];	
	}
	
	AircraftPath RandomPathByDiff(int diff)
	{
		int index = GameCore.Instance.RandomRange(0, GameCore.Instance.aircraftPathData.diffPaths[diff].Count);
		return GameCore.Instance.aircraftPathData.ListPath[GameCore.Instance.aircraftPathData.diffPaths[diff][index]];	
	}
	
	/// <summary>
	/// Builds one kind code per enemy, with length equal to the sum of turrets, aircraft and
	/// rockets. Format 1 puts aircraft, then turrets, then rockets; format 2 puts turrets, then
	/// aircraft, then rockets.
	/// </summary>
	int[] CreateListAppear(EnemyGroup CE)
	{
		int sum = CE.NumberOfTurret + CE.NumberOfAircraft + CE.NumberOfRocket;
		int[] listAppear = new int[sum];
		int format = RandomTheFormat(CE);
		switch(format)
		{
		case ENEMY_APPEAR_TYPE_1:
			for(int i =0;i<sum;i++)
			{
				if(i < CE.NumberOfAircraft)
				{
					listAppear[i] = ENEMY_AIRCRAFT;
				}
				else if( i< CE.NumberOfAircraft + CE.NumberOfTurret)
				{
					listAppear[i] = ENEMY_TURRET;
				}
				else
				{
					listAppear[i] = ENEMY_ROCKET;
				}
			}
			break;
		case ENEMY_APPEAR_TYPE_2:
			for(int i =0;i<sum;i++)
			{
				if(i <CE.NumberOfTurret)
				{
					listAppear[i] = ENEMY_TURRET;
				}
				else if(i<  CE.NumberOfAircraft + CE.NumberOfTurret)
				{
					listAppear[i] = ENEMY_AIRCRAFT;
				}
				else
				{
					listAppear[i] = ENEMY_ROCKET;
				}	
			}
			break;
		// Fills slots in threes. The first slot prefers aircraft, the second turret, the third
		// rocket, each falling back while counts remain. For example, 2 aircraft, 1 turret and 1
		// rocket give A,T,R,A.
		case ENEMY_APPEAR_TYPE_3:
			int numAircraft = CE.NumberOfAircraft;
			int numTurret = CE.NumberOfTurret;
			int numRocket = CE.NumberOfRocket;
			for(int i =0;i<sum;i+=3)
			{
				if(numAircraft > 0)
				{
					listAppear[i] = ENEMY_AIRCRAFT;
					numAircraft --;
				}
				else if(numTurret > 0)
				{
					listAppear[i] = ENEMY_TURRET;
					numTurret --;
				}
				else
				{
					listAppear[i] = ENEMY_ROCKET;
					numRocket --;
				}
				
				if(i+1 < sum)
				{
					if(numTurret > 0)
					{
						listAppear[i+1] = ENEMY_TURRET;
						numTurret --;
					}
					else if(numAircraft >0)
					{
						listAppear[i+1] = ENEMY_AIRCRAFT;
						numAircraft --;
					}
					else
					{
						listAppear[i+1] = ENEMY_ROCKET;
						numRocket --;
					}
				}
				if(i+2 < sum)
				{
					if(numRocket >0)
					{
						listAppear[i+2] = ENEMY_ROCKET;
						numRocket --;
					}
					else if(numAircraft > 0)
					{
						listAppear[i+2] = ENEMY_AIRCRAFT;
						numAircraft --;
					}
					else
					{
						listAppear[i+2] = ENEMY_TURRET;
						numTurret --;
					}
				}
			}
			break;
			
		}
		return listAppear;
	}
	
	/// <summary>
	/// Picks a format by cumulative percentages. For example, with PercentType1 30 and PercentType2
	/// 50, draws below 30 give format 1, below 80 format 2, and the rest format 3.
	/// </summary>
	int RandomTheFormat(EnemyGroup CE)
	{
		int arbitraypercent = GameCore.Instance.RandomRange(0,100);
		if(arbitraypercent < CE.PercentType1)
		{
			return ENEMY_APPEAR_TYPE_1;
		}else if(arbitraypercent < CE.PercentType1+CE.PercentType2)
		{
			return ENEMY_APPEAR_TYPE_2;
		}else
		{
			return ENEMY_APPEAR_TYPE_3;
		}
	}
	
	/// <summary>
	/// Scales fractions in 0..1 onto the usable length CElength - ZRemain and shifts them to
	/// CurrentZ. For example, 0.5 with length 100, remain 20 and start 500 gives 540. It returns
	/// null when nothing remains.
	/// </summary>
	float[] CorrectListZ(float[] listZ, float CElength,float CurrentZ,float ZRemain)
	{
		if(CElength <= ZRemain)
		{
			// this CE has overlap with other CE more than an other. than it won't be spawned.
			return null;
		}
		float[] listCorrect = new float[listZ.Length];
		for(int i=0;i<listZ.Length;i++)
		{
			listCorrect[i] = listZ[i]*(CElength-ZRemain) + CurrentZ;
		}
		return listCorrect;
	}
	
	/// <summary>
	/// Produces increasing cumulative fractions from random weights. For example, weights 20,30,50
	/// give 0.2,0.5,1.0, so the last enemy sits at the end of the usable length. The arrays are
	/// empty when the group has no enemies.
	/// </summary>
	float[] CreateListZ(EnemyGroup CE){
		int sum = CE.NumberOfTurret + CE.NumberOfAircraft + CE.NumberOfRocket;
		float[] listZ = new float[sum];
		int[] temList = new int[sum];
		int sumTem = 0;
		for( int i=0;i <sum;i++)
		{
			temList[i] = GameCore.Instance.RandomRange(1,100);
			sumTem += temList[i];
		}
		for(int i=0; i<sum;i++)
		{
			listZ[i] = (float)(temList[i]*1d/sumTem);
			if(i > 0) {listZ[i] += listZ[i-1];}
		}
		return listZ; 
	}
	
	/// <summary>
	/// Looks up enemy data by object name. Aircraft-tagged objects with a group component also get
	/// duplicate count, interval and shooting flag for the current difficulty. Any object with an
	/// Enemy component gets the data itself.
	/// </summary>
	void SetupEnemyData(GameObject enemy)
	{
		
		EnemyInfo enemyInfo = GameCore.Instance.eData.getEnemyInfo(enemy.name);
		if(enemyInfo == null)
		{
			Utils.LogError("can't get info of node " + enemy.name);
			return ;	
		}
		
		if(string.Compare(enemy.tag, "Aircraft") == 0)
		{
			TestAircraftGroup taHandle = enemy.GetComponent<TestAircraftGroup>();
			
			if(taHandle != null)
			{
				taHandle.SetGroupInfo(
					enemyInfo.duplicateNumber[GameCore.Instance.mapDifficulty],
					enemyInfo.duplicateDeltatime[GameCore.Instance.mapDifficulty],
					enemyInfo.duplicateCanShoot[GameCore.Instance.mapDifficulty]);
			}
		}
		Enemy enemyHandle = enemy.GetComponent<Enemy>();						// for turret -> rocket
		
		if(enemyHandle != null)
		{
			enemyHandle.UsedMyDataConst(enemyInfo);
		}
	}
	
	/// <summary>
	/// Instantiates the named weapon under each layer-12 BossNode child at its local origin. Nodes
	/// with no weapon name, or whose weapon fails to load, are skipped. It returns how many weapons
	/// were attached, which is passed to FUMiniBoss.
	/// </summary>
	int SetupMiniBossWeapons(Transform minibossTras, BossData ifo)
	{
		int weaponCount = 0;
		for(int i=0;i < minibossTras.childCount; i++)
		{
			if(1 << minibossTras.GetChild(i).gameObject.layer == 4096 && string.Compare(minibossTras.GetChild(i).tag,"BossNode") == 0)
			{				
				// Both the location lookup result and the name inside it are null-checked.
				WeaponBossBasicInfo weaponInfo = ifo.GetWeaponNameByLocation(minibossTras.GetChild(i).name);
				string weaponName = (weaponInfo == null) ? null : weaponInfo.weaponName;
				if(weaponName == null)
				{
					Utils.Log("Can't find weapon for " + minibossTras.GetChild(i).name);
					continue;
				}
				
				GameObject weapon = ResourceManager.LoadBossWeapon(weaponName);
				if(weapon != null)
				{
					GameObject objPoint = Instantiate(weapon, Vector3.zero, weapon.transform.rotation) as GameObject;
					objPoint.name = Utils.CorrectGameObjName(objPoint.name);
					objPoint.transform.parent = minibossTras.GetChild(i);
					objPoint.transform.localPosition = Vector3.zero;
					weaponCount ++;
				}
				else
				{
					Utils.LogError("Can't setup weapon "+ weaponName + " for location " + minibossTras.GetChild(i).name);
					continue;
				}
			}
		}
		return weaponCount;
	}

	/// <summary>
	/// Weighted pick: adds each entry's availablePercent until it exceeds the draw. A single entry
	/// is returned whatever its percent. The result is null when the list is null or empty, or the
	/// percents total less than the draw; callers then spawn nothing.
	/// </summary>
	GameObject RandomEnemyType(AutoMapEnemyType[] subMapEnemy)
	{
		if(subMapEnemy == null){
			return null;
		}else if(subMapEnemy.Length == 0){
			return null;
		}else if(subMapEnemy.Length == 1){
			return subMapEnemy[0].inst;
		}
		int percentArbitrary = GameCore.Instance.RandomRange(0,100);
		int sumPercent = 0;
		for(int j=0;j < subMapEnemy.Length; j++)
		{
			sumPercent += subMapEnemy[j].availablePercent;
			if(percentArbitrary < sumPercent)
			{
				return subMapEnemy[j].inst;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Replaces each PingPong rotation tween with a new copy of its settings. The originals, and
	/// any tweens of other styles, are destroyed.
	/// </summary>
	void SetupTweenForFloatingEnemy(GameObject obj)
	{
		TweenRotation[] twc = obj.GetComponents<TweenRotation>();
		if(twc != null)
		{
			TweenRotation[] newTwc = new TweenRotation[twc.Length];
			for(int i=0;i < twc.Length;i++)
			{
				if(twc[i].style == UITweener.Style.PingPong)
				{
					newTwc[i] = (TweenRotation)obj.AddComponent("TweenRotation");
					newTwc[i].from = twc[i].from;
					newTwc[i].to = twc[i].to;
					newTwc[i].delay = twc[i].delay;
					newTwc[i].duration = twc[i].duration;
					newTwc[i].animationCurve = twc[i].animationCurve;
					newTwc[i].style = twc[i].style;
					newTwc[i].steeperCurves = twc[i].steeperCurves;
				}
				Destroy(twc[i]);
			}
		}
	}
}
