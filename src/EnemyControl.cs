/*
 * Prepares a map's enemies and then wakes them as the camera approaches. Init runs Load's numbered
 * steps in order within one call: reset counters, optionally swap in a random backup layout, init
 * the sub-map and AircraftCE objects, then collect every active layer-12 transform into listEnemy.
 * Each collected enemy is then initialised by tag and counted for enemies and stars, the totals
 * are reported to IGMMng, and all enemies are deactivated. After that, Update checks listEnemy
 * against the parallel flags in listEnemyCheck and activates each enemy once its distance to the
 * camera's view line falls to the threshold.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyControl : MonoBehaviour {
	private enum SPECIES {NONE = -1, AIR, TURRET, SHIP, TANK, OBJDESTROY, BOSS};

	//const
	private const int distanceWakeup = 2;

	//var
	private int totalStarDrop;
	/// <summary>
	/// Sum of CountEnemy over listEnemy; it includes deco enemies, which step 7 subtracts.
	/// </summary>
	private int totalEnemy;
	/// <summary>
	/// Enemies whose ProtectedTime is above 100; they are left out of the count given to IGMMng.
	/// </summary>
	private int totalDecoEnemy;
	private int numAirs;
	private int numTurrets;
	private int numShips;
	private int numTanks;
	private int numObjDesTroy;
	public List<Transform> listEnemy;
	/// <summary>
	/// Runs parallel to listEnemy: 1 means waiting to wake, and 0 means already activated or no
	/// longer checked.
	/// </summary>
	private List<int> listEnemyCheck;
	private int enemyIndex;

	/// <summary>
	/// Slope of the camera view line, about 0.4986, used to project the camera's position down to
	/// each enemy's height.
	/// </summary>
	float angle = Mathf.Tan(26.5f*Mathf.Deg2Rad);//old config tan(26.5) =0.5
	public Transform[] totalObjEnemy;
	[System.Serializable]
	public class TotalEnemyArrayBackup{
		public Transform[] totalObjEnemy;
	}
	/// <summary>
	/// Alternative layouts for endless mode. Entry i of a backup is copied into totalObjEnemy[i],
	/// so a backup must not hold more groups than totalObjEnemy.
	/// </summary>
	public TotalEnemyArrayBackup[] totalObjEnemy_backup;

	public bool isInit = false;
	public bool endlessMode = false;

	private float mapOffset = 0;

	//stepInit
	private int step = 0;
	private int loopCount = 0;
	/// <summary>
	/// step starts at -1 so the first ++step in Load runs case 0. Calling Load alone with the
	/// field's initial 0 would begin at case 1 and skip the counter reset.
	/// </summary>
	public void Init(float mapoffset = 0, int loopcount = 0) {
		isInit = false;
		mapOffset = mapoffset;
		step = -1;
		loopCount = loopcount;
		while(!isInit) {
			Load ();
		}
	}

	public void Load() {
		if(isInit) return;
		switch(++step) {
		case 0:
			//--var
			totalStarDrop = 0;
			totalEnemy = 0;
			totalDecoEnemy = 0;
			//
			numAirs = 0;
			numTurrets = 0;
			numShips = 0;
			numTanks = 0;
			numObjDesTroy = 0;
			//
			enemyIndex = 0;
			break;
		case 1://clone enemy-backup
			CloneEnemy();
			break;
		case 2:
			InitSubMapControl();
			break;
		case 3://init all aircraftce
			InitAirCE();
			break;
		case 4://count total
			int totalElement = CountObjEnemy();
			InitObjEnemy(totalElement);
			// Sorting waits until the list is full; CountObjEnemy first sizes it with the same
			// traversal that fills it.
			Utils.MyQuickSort(listEnemy, 0, totalElement);
			break;
		case 5:
			InitEnemy();
			break;
		case 6: 
			totalEnemy = CountEnemy();
			totalStarDrop = GetStarDrop();
			break;
		case 7:
			// Deco enemies are excluded from the enemy total here, but the gift count below uses
			// the full totalEnemy.
			IGMMng.Instance.setAllEnemy(totalEnemy - totalDecoEnemy);
			IGMMng.Instance.setAllStarDrop(totalStarDrop);
			
			Enemy.totalEnemyCanHaveGift = totalEnemy - 1;
			Enemy.totalEnemySpawn = 0;
			//
			SetActiveAllEnemy(false);

			Utils.CLog("------------------totalEnemyOnMap: " + (totalEnemy - totalDecoEnemy));
			Utils.CLog("------------------totalStarDropOnMap: " + IGMMng.Instance.getAllStarDrop());
			Utils.CLog("------------------totalEnemyHaveGiftOnMap" + (totalEnemy - 1));
			Utils.CLog("------------------numAirs: " + numAirs);
			Utils.CLog("------------------numTurrets: " + numTurrets);
			Utils.CLog("------------------numTanks: " + numTanks);
			Utils.CLog("------------------numShips: " + numShips);
			Utils.CLog("------------------numObjDesTroy: " + numObjDesTroy);
			break;
		case 8:
			isInit = true;
			break;
		}
	}

	void Update () {
		if(listEnemyCheck != null && listEnemyCheck.Count > 0 && isInit) {
			UpdateActiveEnemy();
		}
	}

	//main
	public bool CloneEnemy() {
		//endless mode
		if(endlessMode && totalObjEnemy_backup != null && totalObjEnemy_backup.Length > 0 && totalObjEnemy != null && totalObjEnemy.Length > 0) {
			for(int i = 0; i < totalObjEnemy.Length; i++) {
				for(int j = 0; j < totalObjEnemy[i].childCount; j++) {
					// Destroy takes effect at the end of the frame. Deactivating first makes the
					// activeSelf checks in later steps skip these objects if those steps run in
					// the same frame.
					totalObjEnemy[i].GetChild(j).gameObject.SetActive(false);
					Destroy(totalObjEnemy[i].GetChild(j).gameObject);
				}
			}
			// Random.value is in [0,1], so with 3 backups RoundToInt picks 0 or 2 with probability
			// 1/4 each and 1 with probability 1/2.
			int randomIndex = Mathf.RoundToInt(Random.value * (totalObjEnemy_backup.Length - 1));
			for(int i = 0; i < totalObjEnemy_backup[randomIndex].totalObjEnemy.Length; i++) {
				for(int j = 0; j < totalObjEnemy_backup[randomIndex].totalObjEnemy[i].childCount; j++) {
					Transform enemy = totalObjEnemy_backup[randomIndex].totalObjEnemy[i].GetChild(j);
					Transform clone = Instantiate(enemy) as Transform;
					// Stripping "(Clone)" keeps the name equal to the source, which InitEnemy
					// later uses for getEnemyInfo.
					clone.name = clone.name.Replace("(Clone)", string.Empty);
					clone.parent = totalObjEnemy[i];
					clone.rotation = enemy.rotation;
					clone.localScale = enemy.localScale;
					clone.localPosition = enemy.localPosition;
				}
				totalObjEnemy[i].localPosition = new Vector3(totalObjEnemy_backup[randomIndex].totalObjEnemy[i].localPosition.x,
				                                             totalObjEnemy_backup[randomIndex].totalObjEnemy[i].localPosition.y,
				                                             totalObjEnemy_backup[randomIndex].totalObjEnemy[i].localPosition.z + mapOffset);
			}
			return true;
		}
		return false;
	}
	private void InitAirCE() {
		for(int i = 0; i < totalObjEnemy.Length; i++) {
			if(!CheckActive(totalObjEnemy[i].gameObject)) continue;
			InitAirCE(totalObjEnemy[i]);
		}
	}
	/// <summary>
	/// Descent stops at an object tagged AirCE; its own children are not searched further.
	/// </summary>
	private void InitAirCE(Transform obj) {
		for(int i = 0; i < obj.childCount; i++) {
			if(!CheckActive(obj.GetChild(i).gameObject)) continue;
			if(obj.GetChild(i).gameObject.CompareTag("AirCE")) {
				obj.GetChild(i).GetComponent<AircraftCE>().Init();
			}
			else {
				InitAirCE(obj.GetChild(i));
			}
		}
	}
	private int CountObjEnemy() {
		int count = 0;
		for(int i = 0; i < totalObjEnemy.Length; i++) {
			if(!CheckActive(totalObjEnemy[i].gameObject)) continue;
			count += CountObjElem(totalObjEnemy[i]);
		}
		return count;
	}
	private void InitObjEnemy(int totalElem) {
		listEnemy = new List<Transform>(totalElem);
		listEnemyCheck = new List<int>(totalElem);
		for(int i = 0; i < totalObjEnemy.Length; i++) {
			if(!CheckActive(totalObjEnemy[i].gameObject)) continue;
			InitObjEnemyElem(totalObjEnemy[i]);
		}
	}
	private int CountObjElem(Transform obj) {
		int count = 0;
		for(int i = 0 ; i < obj.childCount ; i++) {
			if(!CheckActive(obj.GetChild(i).gameObject)) continue;
			// A layer-12 object counts as one enemy and is not descended into. InitObjEnemyElem
			// uses the same rule, so the count equals the list size.
			if(FindTargetWithLayer(obj.GetChild(i).gameObject, (1 << 12)) && CheckActive(obj.GetChild(i).gameObject)) {
				++count;
			}
			else {
				count +=  CountObjElem(obj.GetChild(i));
			}
		}
		return count;
	}
	private void InitObjEnemyElem(Transform obj) {
		for(int i = 0 ; i < obj.childCount ; i++) {
			if(!CheckActive(obj.GetChild(i).gameObject)) continue;
			if(FindTargetWithLayer(obj.GetChild(i).gameObject, (1 << 12)) && CheckActive(obj.GetChild(i).gameObject)) {
				listEnemy.Add(obj.GetChild(i));
				listEnemyCheck.Add(1);
			}
			else {
				InitObjEnemyElem(obj.GetChild(i));
			}
		}
	}
	private bool FindTargetWithLayer(GameObject obj, int layer) {
		// Compares a single-bit mask for equality, so a mask with several layers would never
		// match.
		return (1 << obj.layer) == layer;
	}

	private void SetActiveAllEnemy(bool value) {
		for(int i = 0; i < listEnemy.Count; i++) {
			SetActive(listEnemy[i].gameObject, value);
		}
	}
	private void SetActive(GameObject obj, bool value) {
		// Changes state only when needed, so repeated calls do nothing.
		if(obj.activeSelf != value) obj.SetActive(value);
	}
	private bool CheckActive(GameObject obj) {
		return obj.activeSelf;
	}
	private void UpdateActiveEnemy() {
		int length = listEnemy.Count;
		for(int i = 0 ; i < length ; i++) {
			if(listEnemyCheck[i] == 0) continue;
			if(listEnemy[i] != null) {
				Vector3 toCamMap = new Vector3(0, listEnemy[i].position.y, 0);
				// Projects the camera onto the enemy's height along the view slope. Example:
				// camera at y=20, z=0 and enemy at y=0, z=45 give k≈40.1, so distance≈4.9.
				float k = (Camera.main.transform.position.y - listEnemy[i].position.y) / angle;
				toCamMap.z = Camera.main.transform.position.z + k;
				float distance = listEnemy[i].position.z - toCamMap.z;
				// In that example 4.9 > 2, so a normal enemy stays asleep, while a boss wakes
				// because its threshold is 24. Once a flag is cleared the enemy is never checked
				// again.
				if(distance <= distanceWakeup) {
					SetActive(listEnemy[i].gameObject, true);
					listEnemyCheck[i] = 0;
				}
				//boss boss boss
				if(listEnemy[i].CompareTag("Boss") && distance <= distanceWakeup * 12) {
					SetActive(listEnemy[i].gameObject, true);
					listEnemyCheck[i] = 0;
				}
			}
		}
	}
	private int CountEnemy() {
		int res = 0;
		for(int i = 0 ; i < listEnemy.Count; i++) {
			// Bosses and untagged entries add 0; aircraft add their formation or group size.
			res += CountEnemy(listEnemy[i], GetEnemySpecies(listEnemy[i]));
		}
		Utils.CLog("----------Total enemy: " + res);
		return res;
	}
	private int CountEnemy(Transform obj, SPECIES species) {
		int res = 0;
		switch(species) {
		case SPECIES.AIR:
			res = CountEnemyGroupAir(obj);
			numAirs += res;
			break;
		case SPECIES.TURRET:
			res = 1;
			numTurrets++;
			break;
		case SPECIES.SHIP:
			res = 1;
			numShips++;
			break;
		case SPECIES.TANK:
			res = 1;
			numTanks++;
			break;
		case SPECIES.OBJDESTROY:
			res = 1;
			numObjDesTroy++;
			break;
		case SPECIES.BOSS:
			break;
		default:
			Utils.CLog("ERROR WRONG SPECIES: " + obj.name);
			break;
		}
		return res;
	}
	/// <summary>
	/// Needs an Enemy component on obj. A trusted path with no formation gives 0. A group that
	/// reports 0 or fewer aircraft falls back to 1, and no TestAircraftGroup gives 0.
	/// </summary>
	private int CountEnemyGroupAir(Transform obj) {
		int res = 0;
		Enemy enemy = obj.GetComponent<Enemy>();
		if(enemy.vPathData.isTrust) {
			if(enemy.vPathData._Formation != null) {
				if(enemy.vPathData._Formation.UseFormation) {
					res = enemy.vPathData._Formation.Number;
				}
				else {
					Utils.CLog("ERROR WRONG UseFormation: " + obj.name);
					TestAircraftGroup tAircraft = obj.GetComponent<TestAircraftGroup>();
					if(tAircraft != null) {
						if(tAircraft.UseGroup) {
							res = tAircraft.GetNumAircraft() > 0 ? tAircraft.GetNumAircraft() : 1;
						}
						else {
							res = 1;
						}
					}
				}
			}
			else {
				Utils.CLog("ERROR WRONG isTrust: " + obj.name);
			}
		}
		else {
			TestAircraftGroup tAircraft = obj.GetComponent<TestAircraftGroup>();
			if(tAircraft != null) {
				if(tAircraft.UseGroup) {
					res = tAircraft.GetNumAircraft() > 0 ? tAircraft.GetNumAircraft() : 1;
				}
				else {
					res = 1;
				}
			}
		}
		
		return res;
	}
	private int CountEnemyBossNode(Transform obj) {
		int res = 0;
		Boss boss = obj.GetComponent<Boss>();
		if(boss != null) {
			res = boss.nodeBoss.Length;
		}
		return res;
	}
	private SPECIES GetEnemySpecies(Transform obj) {
		SPECIES spe = SPECIES.NONE;
		if(obj.gameObject.CompareTag("Aircraft")) {
			spe = SPECIES.AIR;
		}
		else if(obj.gameObject.CompareTag("StaticGun")) {
			spe = SPECIES.TURRET;
		}
		else if(obj.gameObject.CompareTag("Ship")) {
			spe = SPECIES.SHIP;
		}
		else if(obj.gameObject.CompareTag("nodeTank")) {
			spe = SPECIES.TANK;
		}
		else if(obj.gameObject.CompareTag("objDestroy")) {
			spe = SPECIES.OBJDESTROY;
		}
		else if(obj.gameObject.CompareTag("Boss")) {
			spe = SPECIES.BOSS;
		}
		else {
			spe = SPECIES.NONE;
		}
		return spe;
	}

	private int GetStarDrop() {
		int res = 0;
		for(int i = 0 ; i < listEnemy.Count; i++) {
			res += GetStarDrop(listEnemy[i], GetEnemySpecies(listEnemy[i]));
		}
		return res;
	}
	private int GetStarDrop(Transform obj, SPECIES species) {
		int res = 0;
		switch(species) {
		case SPECIES.AIR:
			// Aircraft stars scale with group size, so 5 planes with numStar 2 give 10.
			res = CountEnemyGroupAir(obj) * GetStarDrop(obj);
			break;
		case SPECIES.TURRET:
			res = GetStarDrop(obj);
			break;
		case SPECIES.SHIP:
			res = GetStarDrop(obj);
			break;
		case SPECIES.TANK:
			res = GetStarDrop(obj);
			break;
		case SPECIES.OBJDESTROY:
			res = GetStarDrop(obj);
			break;
		case SPECIES.BOSS:
			res = GetStarDropBoss(obj);
			break;
		default:
			break;
		}
		return res;
	}
	private int GetStarDrop(Transform obj) {
		int res = 0;
		Enemy enemy = obj.GetComponent<Enemy>();
		if(enemy) {
			res = enemy.numStar;
		}
		else {
			Utils.CLog("ERROR:::::: MISSING SCRIPT: " + obj.name);
		}
		return res;
	}
	private int GetStarDropBoss(Transform obj) {
		int res = 0;
		Boss boss = obj.GetComponent<Boss>();
		if(boss != null) {
			res += boss.GetStarDrop();
			for(int i = 0; i < boss.nodeBoss.Length; i++) {
				// Each boss node adds the starDrop of the BossWeapon on its first child, on top of
				// the boss's own drop.
				res += boss.nodeBoss[i].GetChild(0).GetComponent<BossWeapon>().starDrop;
			}
		}
		return res;
	}

	private void InitEnemy() {
		for(int i = 0 ; i < listEnemy.Count; i++) {
			InitEnemy(listEnemy[i], GetEnemySpecies(listEnemy[i]));
		}
	}
	private void InitEnemy(Transform obj, SPECIES species) {
		switch(species) {
		case SPECIES.AIR:
			InitAirEnemy(obj);
			break;
		case SPECIES.TURRET:
			InitEnemy(obj);
			break;
		case SPECIES.SHIP:
			InitEnemy(obj);
			break;
		case SPECIES.TANK:
			InitEnemy(obj);
			break;
		case SPECIES.OBJDESTROY:
			InitObjDestroyEnemy(obj);
			break;
		case SPECIES.BOSS:
			InitBossEnemy(obj);
			break;
		default:
			break;
		}

		Enemy enemy = obj.gameObject.GetComponent<Enemy>();
		// Counted after the species init so ProtectedTime reflects any data applied there.
		if(enemy != null && enemy.ProtectedTime > 100) {
			totalDecoEnemy++;
		}

	}

	private void InitEnemy(Transform obj) {
		// When the parent has an AdventureMapNode, that node's Init replaces the EnemyInfo lookup,
		// and the loop scaling in InitEnemy(obj, ifo) is not applied.
		AdventureMapNode adMapNode = obj.parent.GetComponent<AdventureMapNode>();
		if(adMapNode) {
			adMapNode.Init();
		}
		else {
			EnemyInfo ifo = GameCore.Instance.eData.getEnemyInfo(obj.name);
			InitEnemy(obj, ifo);
		}
	}

	private void InitAirEnemy(Transform obj) {
		AdventureMapNode adMapNode = obj.parent.GetComponent<AdventureMapNode>();
		if(adMapNode) {
			adMapNode.Init();
		}
		else {
			EnemyInfo ifo = GameCore.Instance.eData.getEnemyInfo(obj.name);
			InitEnemy(obj, ifo);
		}
	}
	private void InitObjDestroyEnemy(Transform obj) {
		AdventureMapNode adMapNode = obj.parent.GetComponent<AdventureMapNode>();
		if(adMapNode) {
			adMapNode.Init();
		}
		else {
			EnemyInfo ifo = GameCore.Instance.eData.getEnemyInfo(obj.name);
			InitEnemy(obj, ifo);
		}
	}

	private void InitEnemy(Transform obj, EnemyInfo ifo) {
		Enemy enemy = obj.GetComponent<Enemy>();
		if(enemy) {
			enemy.UsedMyDataConst(ifo);
			enemy.Init();
			if(obj.GetComponent<TestAircraft>()) {
				enemy.InitSortingView(50);
			}
			else {
				enemy.InitSortingView(100);
			}
			// Scales from the value set after Init. For example, baseHp 100 with loopCount 2 and a
			// rate of 0.1 becomes 120, and loopCount 0 leaves it unchanged.
			enemy.baseHp += Mathf.RoundToInt(enemy.baseHp * loopCount * SubMap5Controller.HealthLoopRate);
			enemy.weapon.bulletDamage += Mathf.RoundToInt(enemy.weapon.bulletDamage * loopCount * SubMap5Controller.DamageLoopRate);
		}
	}
	private void InitBossEnemy(Transform obj) {
		Boss boss = obj.GetComponent<Boss>();
		if(boss) {
			boss.Init();
		}
	}
	private void InitSubMapControl() {
		SubMapController subMapCtrl = GetComponent<SubMapController>();
		if(subMapCtrl != null) {
			subMapCtrl.Init();
		}
	}
}
