/*
 * Finds the scene object named totalEnemy, gathers every descendant on layer 12 (mask 4096) into
 * an array, hides them all, and then each frame turns each one back on once the main camera's
 * slanted view line comes within reach of it along z. At start it also walks the same hierarchy by
 * component and tag to total enemies, star drops, gift carriers and per-type counts, including
 * weapons hung under boss nodes, and hands these totals to IGMMng and to static fields of Enemy.
 * CountChild must size the array before InitChild fills it in the same traversal order. A copy of
 * the array is quicksorted by z, and UpdateListEnemyWithGroup reads it in blocks of five.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class EnemyController : MonoBehaviour {
	private const string bossTag = "Boss";
	/// <summary>
	/// Unlike the literal 2f used in the activation checks below, this constant is not read
	/// anywhere in the shown code.
	/// </summary>
	private const int distanceWakeup = 2;
	/// <summary>
	/// Size of one activation block; UpdateListEnemyWithGroup handles listObj five entries at a
	/// time, and numGroupIndex counts such blocks.
	/// </summary>
	private const int maxGroupIndex = 5;

	private GameObject totalEnemy;
	/// <summary>
	/// Holds the tangent of a fixed radian angle; UpdateListEnemy divides the camera-to-enemy
	/// height gap by it to place the activation line ahead of the camera.
	/// </summary>
	private float angle;
	/// <summary>
	/// Number of layer-12 objects under totalEnemy, found by CountChild; it sizes obj and bounds
	/// every loop over obj and listObj.
	/// </summary>
	private int count;
	/// <summary>
	/// Write cursor for InitChild; it must start at zero so the array is filled from slot 0 and
	/// ends equal to count.
	/// </summary>
	private int countInit = 0;
	private int countIndex = 0;
	private int numGroupIndex;
	/// <summary>
	/// Block cursor for UpdateListEnemyWithGroup; it moves on only when the fifth entry of the
	/// current block activates.
	/// </summary>
	private int countGroupIndex;
	private float timeCount = 0;
	/// <summary>
	/// Copy of obj sorted by ascending z, so nearer enemies come first; obj itself keeps hierarchy
	/// order.
	/// </summary>
	private List<GameObject> listObj;
	private List<Transform> listTrans;

	private int numberCAir = 0;
	private int totalEnemyOnMap = 0;
	private int totalStarDropOnMap = 0;
	private int totalEnemyHaveGiftOnMap = 0;
	private int numAirs = 0, numTurrets = 0, numShips = 0, numTanks = 0, numObjDesTroy = 0;
	private GameObject[] obj;
	/// <summary>
	/// Resets every counter because CountChild, InitChild and CountTotalEnemy only add to these
	/// fields.
	/// </summary>
	void Start () {
		count = 0;
        countInit = 0;
        timeCount = 0;
        countIndex = 0;
        numberCAir = 0;
        totalEnemyOnMap = 0;
        totalStarDropOnMap = 0;
        totalEnemyHaveGiftOnMap = 0;
        numAirs = 0;
        numTurrets = 0;
		numShips = 0;
		numTanks = 0;
        numObjDesTroy = 0;

        // The angle is fixed in code; only its tangent is kept, for the per-frame distance test.
        angle = Mathf.Tan(0.46251225f);
		totalEnemy = GameObject.Find ("totalEnemy");
		if (totalEnemy) {//is not null
			// Must run before the array is created, since count is the array length and InitChild
			// writes one slot per object counted here.
			CountChild (totalEnemy.transform);// count num of enemy obj active to do array
			CountTotalEnemy (totalEnemy.transform);// count total enemy
			obj = new GameObject[count];
			InitChild (totalEnemy.transform);// get list obj in child and save to array
			// Every enemy starts hidden; UpdateListEnemy only ever switches objects on, so nothing
			// is shown until the camera reaches it.
			setActiveAllEnemy (false);
			listObj = ListObj (count);
			
            // The right bound is exclusive: MyPartition steps it back by one before reading, so
            // passing count sorts indices 0 to count-1.
            MyQuickSort(listObj, 0, count);
			// Ceiling division: for example count 12 gives 12/5 = 2 plus 1 for the remainder 2, so
			// 3 blocks; count 10 gives exactly 2.
			numGroupIndex = count / maxGroupIndex + (((count % maxGroupIndex) > 0) ? 1 : 0);
			countGroupIndex = 0;
			if (IGMMng.Instance != null)
			{
                Utils.Log("------------------totalEnemyOnMap: " + totalEnemyOnMap);
                Utils.Log("------------------totalStarDropOnMap: " + totalStarDropOnMap);
                Utils.Log("------------------totalEnemyHaveGiftOnMap" + totalEnemyHaveGiftOnMap);
                Utils.Log("------------------numAirs: " + numAirs);
                Utils.Log("------------------numTurrets: " + numTurrets);
                Utils.Log("------------------numTanks: " + numTanks);
                Utils.Log("------------------numShips: " + numShips);
                Utils.Log("------------------numObjDesTroy: " + numObjDesTroy);

                // For any map id other than 300 the enemy and star totals are pushed to IGMMng;
                // the Enemy statics below are set in either case.
                if (GameLoop.instance.getMapId() != 300)
                {
                    IGMMng.Instance.setAllEnemy(totalEnemyOnMap);
                    IGMMng.Instance.setAllStarDrop(totalStarDropOnMap);
                }
				Enemy.totalEnemyCanHaveGift = totalEnemyHaveGiftOnMap;
                Enemy.totalEnemySpawn = 0;
			}
		}
		else {//is null
			Utils.Log("<color=blue> Does not have a totalEnemy obj, plz check again!!!</color>");
        }

    }

    void Update () {
		if (totalEnemy) {//not null
			UpdateListEnemy ();
		}
	}
		
	void UpdateListEnemy()
	{
		// Guards the case where totalEnemy exists but holds no layer-12 objects, which leaves a
		// zero-length array.
		if (obj == null || obj.Length == 0) return;
		for (int i = 0; i < count; i++) {
			if (obj [i] != null) {
				// Builds the point on the camera's view line at the enemy's height: z = camera z +
				// (camera y - enemy y) / angle. With the camera 10 units above an enemy, that line
				// sits 10/angle units ahead of the camera.
				Vector3 vec= new Vector3(0f
					, obj[i].transform.position.y
					, ((Camera.main.transform.position.y - obj[i].transform.position.y) / angle) + Camera.main.transform.position.z);
				// temp is how far the enemy lies beyond that line; it shrinks as the camera
				// advances, and the enemy turns on once it is within 2 units (or already behind
				// it).
				float temp = obj [i].transform.position.z - vec.z;
				if (temp <= 2f) {
					SetActiveEnemy (obj [i], true);
				}
				// Objects tagged Boss get a wider margin of 18 units, so they appear earlier than
				// ordinary enemies.
				if (obj [i].tag.CompareTo (bossTag) == 0 && temp <= 18) {
					SetActiveEnemy (obj [i], true);
				}
			}
		}
	}

	/// <summary>
	/// Checks only the five listObj entries of the current block, relying on the z sort so the
	/// block holds the next enemies the camera will reach.
	/// </summary>
	void UpdateListEnemyWithGroup()
	{
		for (int i = 0; i < maxGroupIndex; i++) {
			int index = i + countGroupIndex * maxGroupIndex;
			if (listObj [index] != null) {
				Vector3 vec = new Vector3 (0f
					, listObj [index].transform.position.y
					, ((Camera.main.transform.position.y - listObj [index].transform.position.y) / angle) + Camera.main.transform.position.z);
				float temp = listObj [index].transform.position.z - vec.z;
				if (temp <= 2f) {
					SetActiveEnemy (listObj [index], true);
					// The block cursor advances only when the last entry of the block (i == 4) is
					// within range; earlier entries turning on do not move it.
					if (i == 4) {
						countGroupIndex++;
					}
				}
			}
		}
	}

	void setActiveAllEnemy(bool active)
	{
		for (int i = 0; i < count; i++) {
			SetActiveEnemy(obj[i],active);
		}
	}

	/*Thay doi trang thai object den ung voi active*/
	void SetActiveEnemy(GameObject obj, bool active)
	{
		if (obj.activeInHierarchy != active) {
			obj.SetActive (active);
		}
	}

	/// <summary>
	/// The layer argument is a bit mask, not a layer index: 4096 is 1 &lt;&lt; 12, so only objects
	/// on layer 12 match.
	/// </summary>
	bool FindTargetWithLayer(GameObject obj, int layer)
	{
		if (1 << obj.layer == layer) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Recursive walk: a layer-12 child counts as an enemy and is not searched further, while any
	/// other child is treated as a folder and searched inside.
	/// </summary>
	void CountChild(Transform obj)
	{
		for (int i = 0; i < obj.childCount; i++) {
			// The parent of each child is obj itself, so this returns at once if the transform
			// being walked is on layer 12; the root is then not searched.
			if (FindTargetWithLayer (obj.GetChild (i).transform.parent.gameObject, 4096)) {// doi tuong
				return;
			}
			if (FindTargetWithLayer (obj.GetChild (i).gameObject, 4096)) {// doi tuong
				this.count++;
			} else {// folder
				this.CountChild (obj.GetChild (i).transform);
			}
		}
	}

	/// <summary>
	/// Walks the hierarchy by component rather than layer: a child with Enemy or FUBoss is tallied
	/// and not descended into, and any other child is searched recursively.
	/// </summary>
	void CountTotalEnemy(Transform obj)
	{
        int starDrop = 0;
		for (int i = 0; i < obj.childCount; i++) {
            Enemy myEnemy = obj.GetChild(i).gameObject.GetComponent<Enemy>();
            FUBoss myBoss = obj.GetChild(i).gameObject.GetComponent<FUBoss>();
            if(myEnemy!=null || myBoss!=null)
            {
                    if (myEnemy != null)
                    {
                        if (!myEnemy.enemyinfoloaded)
                        {
                            // Star counts and path data are read below, so the enemy's data is
                            // loaded here if it has not been yet.
                            myEnemy.LoadFromEnemyData(); //force load data of enemy but not insert in list
                        }


                        if (obj.GetChild(i).CompareTag("Aircraft"))
                        {
                            // A single Aircraft object can stand for several planes. For example,
                            // a formation of 3 with numStar 2 adds 6 stars and 3 each to the
                            // enemy, gift and aircraft totals.
                            if (GetAircraftCloneTotal(obj.GetChild(i).transform) > 0) // moi cai may bay trong group(group clone)
                            {
                                starDrop = GetStarDrop(obj.GetChild(i));
                                // A star value of zero or less, including the -1 that GetStarDrop
                                // returns when there is no Enemy, is logged and adds no stars.
                                if (starDrop > 0)
                                {
                                    totalStarDropOnMap += starDrop * GetAircraftCloneTotal(obj.GetChild(i));
                                }
                                else
                                {
                                    Utils.Log("<color=red>Error with numstar drop < 0 with Obj: " + obj.GetChild(i).name + "</color>");
                                }
                                totalEnemyOnMap += GetAircraftCloneTotal(obj.GetChild(i));
                                totalEnemyHaveGiftOnMap += GetAircraftCloneTotal(obj.GetChild(i));
                                numAirs += GetAircraftCloneTotal(obj.GetChild(i));
                            }
                            else // moi cai day tung may bay ((eg: Group_1_Aircraft_Basic_01_Revenger??)
                            {
                                starDrop = GetStarDrop(obj.GetChild(i));
                                if (starDrop > 0)
                                {
                                    totalStarDropOnMap += starDrop;
                                }
                                else
                                {
                                    Utils.Log("<color=red>Error with numstar drop < 0 with Obj: " + obj.GetChild(i).name + "</color>");
                                }
                                totalEnemyOnMap += 1;
                                totalEnemyHaveGiftOnMap += 1;
                                numAirs += 1;
                            }

                        }
                        else
                        {
                            starDrop = GetStarDrop(obj.GetChild(i));
                            if (starDrop > 0)
                            {
                                totalStarDropOnMap += starDrop;
                            }
                            else
                            {
                                Utils.Log("<color=red>Error with numstar drop < 0 with Obj: " + obj.GetChild(i).name + "</color>");
                            }
                            totalEnemyOnMap += 1;
                            // Every non-aircraft enemy counts toward the total, but only Ship,
                            // nodeTank and StaticGun tags count as gift carriers.
                            if (obj.GetChild(i).CompareTag("Ship") || obj.GetChild(i).CompareTag("nodeTank")
                                || obj.GetChild(i).CompareTag("StaticGun"))
                            {
                                totalEnemyHaveGiftOnMap += 1;
                            }
                            if (obj.GetChild(i).CompareTag("objDestroy"))
                            {
                                numObjDesTroy += 1;
                            }
                            if (obj.GetChild(i).CompareTag("StaticGun"))
                            {
                                numTurrets += 1;
                            }
                            if (obj.GetChild(i).CompareTag("Ship"))
                            {
                                numShips += 1;
                            }
                            if (obj.GetChild(i).CompareTag("nodeTank"))
                            {
                                numTanks += 1;
                            }

                        }
                    }
                    // An object holding both Enemy and FUBoss is tallied by both branches; the
                    // boss itself adds no enemy count, only its weapons do, inside
                    // GetStarDropBoss.
                    if (myBoss != null) totalStarDropOnMap += GetStarDropBoss(obj.GetChild(i));
                    continue;
            }
            this.CountTotalEnemy (obj.GetChild(i).transform);
		}
	}

	/// <summary>
	/// Must follow the same traversal as CountChild, so that countInit stops at exactly count and
	/// never runs past the array.
	/// </summary>
	void InitChild(Transform obj)
	{
		for (int i = 0; i < obj.childCount; i++) {
			if (FindTargetWithLayer (obj.GetChild (i).transform.parent.gameObject, 4096)) {// doi tuong
				return;
			}
			if (FindTargetWithLayer (obj.GetChild (i).gameObject, 4096)) {// doi tuong
				this.obj [countInit++] = obj.GetChild (i).gameObject;
			} else {// folder
				this.InitChild (obj.GetChild (i).transform);
			}
		}
	}

	void PrintAllEnemyChild()
	{
		for (int i = 0; i < count; i++) {
			Utils.Log ("---------------: " + i);
			Utils.Log("obj name: " + obj[i].name);
		}
	}

	/// <summary>
	/// Called only for children that carry Enemy. If isTrust is set, an active formation gives its
	/// Number; otherwise a TestAircraftGroup gives its aircraft count. Any other case yields 1.
	/// </summary>
	int GetAircraftCloneTotal(Transform child)
	{
		Enemy type = child.gameObject.GetComponent<Enemy> ();
        if(type.vPathData.isTrust)
        {
            if(type.vPathData._Formation != null && type.vPathData._Formation.UseFormation)
            {
                return type.vPathData._Formation.Number;
            }
        }
        else
        {
            TestAircraftGroup testAircraftGroup = child.gameObject.GetComponent<TestAircraftGroup>();
            if(testAircraftGroup != null)
            {
                return testAircraftGroup.GetNumAircraft();
            }
        }
       
		return 1;
	}

	/// <summary>
	/// Returns -1 when there is no Enemy component; callers treat that as an error value.
	/// </summary>
	int GetStarDrop(Transform child)
	{
		Enemy type = child.gameObject.GetComponent<Enemy> ();
        return type != null ? type.numStar : -1; ;
	}

    /// <summary>
    /// Adds the FUBoss star value, then looks one or two levels down for layer-12 BossNode
    /// children. The first child of each such node is taken as a weapon if it is also on layer 12,
    /// and each BossWeapon found adds its starDrop and one to totalEnemyOnMap.
    /// </summary>
    int GetStarDropBoss(Transform myBoss)
    {
        int numstardrop = 0;
        FUBoss type = myBoss.gameObject.GetComponent<FUBoss>();
        if (type != null)
        {
            numstardrop += type.getStarDrop();
        }
        // A boss named Boss_003 contributes only its own FUBoss stars; its weapon nodes are not
        // scanned.
        if (myBoss.name != "Boss_003")
        {
            for (int i = 0; i < myBoss.childCount; i++)
            {
                if (1 << myBoss.GetChild(i).gameObject.layer == 4096 && String.Compare(myBoss.GetChild(i).gameObject.tag, "BossNode") == 0)
                {
                    // Skips empty nodes, because GetChild(0) would throw on a node with no
                    // children.
                    if (myBoss.GetChild(i).childCount == 0) continue;
                    Transform myWeapon = myBoss.GetChild(i).GetChild(0);
                    if (myWeapon != null && (1 << myWeapon.gameObject.layer == 4096))
                    {
                        BossWeapon mystar2 = myWeapon.GetComponent<BossWeapon>();//get bonus star
                        if (mystar2!=null)
                        {
                            this.totalEnemyOnMap += 1;
                            numstardrop += mystar2.starDrop;
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < myBoss.GetChild(i).childCount; j++)
                    {
                        if (1 << myBoss.GetChild(i).GetChild(j).gameObject.layer == 4096 && String.Compare(myBoss.GetChild(i).GetChild(j).gameObject.tag, "BossNode") == 0)
                        {
                            if (myBoss.GetChild(i).GetChild(j).childCount == 0) continue;
                            Transform myWeapon = myBoss.GetChild(i).GetChild(j).GetChild(0);
                            if (myWeapon != null && (1 << myWeapon.gameObject.layer == 4096))
                            {
                                BossWeapon mystar2 = myWeapon.GetComponent<BossWeapon>();//get bonus star
                                if (mystar2!=null)
                                {
                                    this.totalEnemyOnMap += 1;
                                    numstardrop += mystar2.starDrop;
                                }
                            }
                        }
                    }
                }
            }
        }
        return numstardrop;
    }

    /// <summary>
    /// Same weapon scan as GetStarDropBoss, but begins one level higher: it looks for layer-12
    /// children tagged Boss, adds FUBoss and MiniBoss01 stars for each, and searches up to three
    /// levels below them for BossNode weapons.
    /// </summary>
    int GetStarDropBossNode(Transform myBoss)
    {
        Utils.Log("GetStarDropBoss: " + myBoss.name);
        int numstardrop = 0;
        for (int i = 0; i < myBoss.childCount; i++)
        {
            if (1 << myBoss.GetChild(i).gameObject.layer == 4096 && String.Compare(myBoss.GetChild(i).gameObject.tag, bossTag) == 0)
            {
                FUBoss type = myBoss.GetChild(i).gameObject.GetComponent<FUBoss>();
                if (type != null)
                {
                    numstardrop += type.getStarDrop();
                }
                MiniBoss01 type2 = myBoss.GetChild(i).gameObject.GetComponent<MiniBoss01>();
                if (type2 != null)
                {
                    numstardrop += type2.getStarDrop();
                }

                if (myBoss.GetChild(i).name != "Boss_003")
                {
                    for (int j = 0; j < myBoss.GetChild(i).childCount; j++)
                    {
                        if (1 << myBoss.GetChild(i).GetChild(j).gameObject.layer == 4096 && String.Compare(myBoss.GetChild(i).GetChild(j).gameObject.tag, "BossNode") == 0)
                        {
                            if (myBoss.GetChild(i).GetChild(j).childCount == 0) continue;
                            Transform myWeapon = myBoss.GetChild(i).GetChild(j).GetChild(0);
                            if (myWeapon != null && (1 << myWeapon.gameObject.layer == 4096))
                            {
                                BossWeapon mystar2 = myWeapon.GetComponent<BossWeapon>();//get bonus star
                                if (mystar2 != null)
                                {
                                    this.totalEnemyOnMap += 1;
                                    numstardrop += mystar2.starDrop;
                                }
                            }
                        } else
                        {
                            for (int k = 0; k < myBoss.GetChild(i).GetChild(j).childCount; k++)
                            {
                                if (1 << myBoss.GetChild(i).GetChild(j).GetChild(k).gameObject.layer == 4096 && String.Compare(myBoss.GetChild(i).GetChild(j).GetChild(k).gameObject.tag, "BossNode") == 0)
                                {
                                    if (myBoss.GetChild(i).GetChild(j).GetChild(k).childCount == 0) continue;
                                    Transform myWeapon = myBoss.GetChild(i).GetChild(j).GetChild(k).GetChild(0);
                                    if (myWeapon != null && (1 << myWeapon.gameObject.layer == 4096))
                                    {
                                        BossWeapon mystar2 = myWeapon.GetComponent<BossWeapon>();//get bonus star
                                        if (mystar2 != null)
                                        {
                                            this.totalEnemyOnMap += 1;
                                            numstardrop += mystar2.starDrop;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
        }
        return numstardrop;
    }

    /// <summary>
    /// Same as GetStarDropBoss but reads MiniBoss01 for the base stars and has no name exception,
    /// so every BossNode weapon one or two levels down is counted.
    /// </summary>
    int GetStarDropMiniBoss(Transform myBoss)
    {
        int numstardrop = 0;
        MiniBoss01 type = myBoss.gameObject.GetComponent<MiniBoss01>();
        if (type != null)
        {
            numstardrop += type.getStarDrop();
        }
        for (int i = 0; i < myBoss.childCount; i++)
        {
            if (1 << myBoss.GetChild(i).gameObject.layer == 4096 && String.Compare(myBoss.GetChild(i).gameObject.tag, "BossNode") == 0)
            {
                if (myBoss.GetChild(i).childCount == 0) continue;
                Transform myWeapon = myBoss.GetChild(i).GetChild(0);
                if (myWeapon != null && (1 << myWeapon.gameObject.layer == 4096))
                {
                    BossWeapon mystar2 = myWeapon.GetComponent<BossWeapon>();//get bonus star
                    if (mystar2 != null)
                    {
                        this.totalEnemyOnMap += 1;
                        numstardrop += mystar2.starDrop;
                    }
                }
            }
            else
            {
                for (int j = 0; j < myBoss.GetChild(i).childCount; j++)
                {
                    if (1 << myBoss.GetChild(i).GetChild(j).gameObject.layer == 4096 && String.Compare(myBoss.GetChild(i).GetChild(j).gameObject.tag, "BossNode") == 0)
                    {
                        if (myBoss.GetChild(i).GetChild(j).childCount == 0) continue;
                        Transform myWeapon = myBoss.GetChild(i).GetChild(j).GetChild(0);
                        if (myWeapon != null && (1 << myWeapon.gameObject.layer == 4096))
                        {
                            BossWeapon mystar2 = myWeapon.GetComponent<BossWeapon>();//get bonus star
                            if (mystar2 != null)
                            {
                                this.totalEnemyOnMap += 1;
                                numstardrop += mystar2.starDrop;
                            }
                        }
                    }
                }
            }
        }
        return numstardrop;
    }


    #region Quick SOrt
    /// <summary>
    /// Copies obj[0..count) in order; size only sets the list capacity, and count alone decides how
    /// many entries are copied.
    /// </summary>
    public List<GameObject> ListObj(int size)
	{
		List<GameObject> vList = new List<GameObject>(size);
		for (int i = 0; i < count; i++)
		{
			vList.Add(obj[i]);
		}
		return vList;
	}

	public List<Transform> ListTrans(int size)
	{
		List<Transform> vList = new List<Transform>(size);
		for (int i = 0; i < count; i++)
		{
			vList.Add(obj[i].transform);
		}
		return vList;
	}

	/// <summary>
	/// Partitions [left, right) around the first element by z. Elements with z up to the pivot's
	/// are moved left and larger ones right, and the pivot lands between them. The return value is
	/// one past the pivot's final index. Example: z values 5,3,8,1 become 1,3,5,8 and the call
	/// returns 3.
	/// </summary>
	static int MyPartition (List<GameObject> listObj, int left, int right)
	{
		int pivot = left; //index of pivot
		GameObject temp;
		GameObject pivotValue = listObj [pivot]; //value of pivot
		left++;
		right--;
		while (true) {
			while (left <= right && listObj[left].transform.position.z <= pivotValue.transform.position.z) {
				left++;
			}
			while (left <= right && listObj[right].transform.position.z > pivotValue.transform.position.z) {
				right--;
			}
			if (left > right) {
				// When the scans cross, left-1 is the last element not above the pivot; swapping
				// the pivot there puts it in its final sorted place.
				listObj [pivot] = listObj [left - 1];
				listObj [left - 1] = pivotValue;
				return left;
			} else {
				temp = listObj [left];
				listObj [left] = listObj [right];
				listObj [right] = temp;
			}
		}
	}

	//sort from low to high
	static void MyQuickSort(List<GameObject> listObj, int left, int right)
	{
		if (listObj == null || listObj.Count <= 1) {
			return;
		}
		if (left < right) {
			int pivot = MyPartition (listObj, left, right);
			// pivot - 1 is the pivot's own index, so as an exclusive bound it sorts only the part
			// before it. The second call then starts just past the pivot.
			MyQuickSort (listObj, left, pivot - 1);
			MyQuickSort (listObj, pivot, right);
		}
	}

	static void DumpList(List<GameObject> listObj)
	{
        for (int i = 0; i < listObj.Count; i++)
        {
        }
	}
	#endregion
}
