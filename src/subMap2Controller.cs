/*
 * Runs a rescue level that hides cats in rescue objects and wakes each object as the camera comes
 * near it. InitElem reads the map difficulty, which selects one of four fixed and one of four
 * random object lists. It initialises and hides every object in those lists. It gives a cat to a
 * chosen number of fixed objects and to each random object with even odds. It then sorts both
 * lists by z and marks every entry as waiting. Update ends the map once the camera passes
 * endPoint, judging the win by the rescued cat count, and wakes nearby objects every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CatInfo
{
	public GameObject Pos;
	public float Time;
}

public class SubMap2Controller: SubMapController {

    /// <summary>
    /// An object wakes when it lies at most this many z units beyond the point where the camera's
    /// sight line reaches its height.
    /// </summary>
    private const int distanceWakeup = 2;

    private float angle = Mathf.Tan(0.46251225f); // Rad of 26.5 degree
    private bool isInit;
    private int mapDiff = 0;

    // init array with maximum length for every lvl
    public int[] CatPerLevel = new int[4];
    public int[] TimePerLevel = new int[4];
    
    public GameObject[] CatList_Lv1_Fix;
    public GameObject[] CatList_Lv2_Fix;
    public GameObject[] CatList_Lv3_Fix;
    public GameObject[] CatList_Lv4_Fix;
    private GameObject[][] CatList_Fix;
    private int numCatListFix;
    /// <summary>
    /// There is one flag per sorted object: 1 while it still waits to wake, 0 once it has been
    /// activated.
    /// </summary>
    private List<int> catListFixCheck;
  
    public GameObject[] CatList_Lv1_Ran;
    public GameObject[] CatList_Lv2_Ran;
    public GameObject[] CatList_Lv3_Ran;
    public GameObject[] CatList_Lv4_Ran;
    private GameObject[][] CatList_Ran;
    private int numCatListRan;
    private List<int> catListRanCheck;



    public override void InitElem()
    {
       
        // The difficulty indexes the four-entry list arrays and CatPerLevel and TimePerLevel, so
        // it must be 0 to 3.
        mapDiff = GameLoop.instance.getMapDifficulty() ;
       
        // fixed object
        CatList_Fix       = new GameObject[4][];
        CatList_Fix[0]    = CatList_Lv1_Fix;
        CatList_Fix[1]    = CatList_Lv2_Fix;
        CatList_Fix[2]    = CatList_Lv3_Fix;
        CatList_Fix[3]    = CatList_Lv4_Fix;

        if (CatList_Fix[mapDiff] != null)
        {                     
            // get list of object index for selectively create cat

            System.Collections.ArrayList index_catlist = new System.Collections.ArrayList();

            for (int i=0; i< CatList_Fix[mapDiff].Length; i++)
            {
                index_catlist.Add(i);              
            }

            // There can be no more cats than objects; with CatPerLevel 5 and 3 objects, all three
            // get a cat.
            int items = Mathf.Min(CatPerLevel[mapDiff],  CatList_Fix[mapDiff].Length); 

            System.Collections.ArrayList cat_index = new System.Collections.ArrayList();
            while (cat_index.Count  < items)
            {
                // Picks a random remaining index and removes it, so each chosen object is
                // distinct.
                int t = Mathf.RoundToInt(Random.value * (index_catlist.Count-1));
                cat_index.Add(index_catlist[t]);
                index_catlist.RemoveAt(t);
            }

 
            numCatListFix   = CatList_Fix[mapDiff].Length;
            for (int i = 0; i < numCatListFix; i++)
            {
                if (CatList_Fix[mapDiff][i] != null)
                {
                    CatList_Fix[mapDiff][i].GetComponent<RescueObject>().Init();
                    CatList_Fix[mapDiff][i].SetActive(false);
                    // assign cat to all objects

                    CatList_Fix[mapDiff][i].GetComponent<RescueObject>().SetHasCat(!(cat_index.IndexOf(i)==-1));
                    CatList_Fix[mapDiff][i].GetComponent<RescueObject>().RESCUE_TIME = TimePerLevel[mapDiff];
                }
            }
        }

        // random object
        CatList_Ran                = new GameObject[4][];
        CatList_Ran[0]             = CatList_Lv1_Ran;
        CatList_Ran[1]             = CatList_Lv2_Ran;
        CatList_Ran[2]             = CatList_Lv3_Ran;
        CatList_Ran[3]             = CatList_Lv4_Ran;

        if (CatList_Ran[mapDiff] != null)
        {
            numCatListRan = CatList_Ran[mapDiff].Length;
            for (int i = 0; i < numCatListRan; i++)
            {
                if (CatList_Ran[mapDiff][i] != null)
                {
                    CatList_Ran[mapDiff][i].GetComponent<RescueObject>().Init();
                    CatList_Ran[mapDiff][i].SetActive(false);
                    // random cat
                    CatList_Ran[mapDiff][i].GetComponent<RescueObject>().SetHasCat(Random.value < 0.5f);
                    CatList_Ran[mapDiff][i].GetComponent<RescueObject>().RESCUE_TIME = TimePerLevel[mapDiff];
                }
            }
        }

        // Sorting by z keeps the check lists index-aligned with the arrays; the right bound passed
        // here is exclusive.
        MyQuickSort(CatList_Fix[mapDiff], 0, numCatListFix);
        MyQuickSort(CatList_Ran[mapDiff], 0, numCatListRan);

        catListFixCheck = new List<int>(numCatListFix);
        for (int i = 0; i < numCatListFix; i++)
            catListFixCheck.Add(1);

        catListRanCheck = new List<int>(numCatListRan);
        for (int i = 0; i < numCatListRan; i++)
            catListRanCheck.Add(1);

        isInit = true;
    }

    #region unity
    public override void Update()
    {
        if (endPoint.position.z <= Camera.main.transform.position.z
                && IGMMng.Instance != null && isFinishMap == false)
        {
            isFinishMap = true;
            // Unlike the base Update, the result passed on is whether the player's cat count
            // reached CatPerLevel for this difficulty, and the camera speed is left unchanged.
            IGMMng.Instance.ShowEndGameWithTimer(GameInstance.playerscript.GetCatCount() >= CatPerLevel[mapDiff], 5.0f);
            GameInstance.playerscript.ActiveMoveWinGame();
        }

        UpdateActiveCat();
    }

    void UpdateActiveCat()
    {
        if (isInit)
        {
            UpdateActiveFix();
            UpdateActiveRan();
        }
    }

    void UpdateActiveFix()
    {
        for (int i = 0; i < numCatListFix; i++)
        {
            if (catListFixCheck[i] == 0)
                continue;

            if (CatList_Fix[mapDiff] != null && CatList_Fix[mapDiff][i] != null)
            {
                Vector3 p;
                p.x = 0.0f;
                p.y = CatList_Fix[mapDiff][i].transform.position.y;

                // t is how far ahead the camera's downward sight line meets the object's height.
                // Example: angle 0.5, camera y 10, object y 0 and camera z 0 give p.z 20, so an
                // object at z 21 has dist 1 and wakes.
                float t = (Camera.main.transform.position.y - CatList_Fix[mapDiff][i].transform.position.y) / angle;
                p.z = Camera.main.transform.position.z + t;

                float dist = CatList_Fix[mapDiff][i].transform.position.z - p.z;

                if (dist <= distanceWakeup)
                {
                    CatList_Fix[mapDiff][i].SetActive(true);
                    CatList_Fix[mapDiff][i].GetComponent<RescueObject>().SetActive(true);

                    // Clearing the flag skips this object from now on, so each object is woken
                    // once.
                    catListFixCheck[i] = 0;
                }
            }
        }
    }

    void UpdateActiveRan()
    {
        for (int i = 0; i < numCatListRan; i++)
        {
            if (catListRanCheck[i] == 0)
                continue;

            if (CatList_Ran[mapDiff] != null && CatList_Ran[mapDiff][i] != null)
            {
                Vector3 p;
                p.x = 0.0f;
                p.y = CatList_Ran[mapDiff][i].transform.position.y;

                float t = (Camera.main.transform.position.y - CatList_Ran[mapDiff][i].transform.position.y) / angle;
                p.z = Camera.main.transform.position.z + t;

                float dist = CatList_Ran[mapDiff][i].transform.position.z - p.z;

                if (dist <= distanceWakeup)
                {
                    CatList_Ran[mapDiff][i].SetActive(true);
                    CatList_Ran[mapDiff][i].GetComponent<RescueObject>().SetActive(true);

                    catListRanCheck[i] = 0;
                }
            }
        }
    }

    /// <summary>
    /// A missing object counts as float.MaxValue, so nulls sort to the end.
    /// </summary>
    private float ZOf(GameObject obj)
    {
        return obj != null ? obj.transform.position.z : float.MaxValue;
    }

    /// <summary>
    /// Partitions the range from left up to but not including right around its first element, by z.
    /// It returns one past the pivot's final position.
    /// </summary>
    int MyPartition(GameObject[] listObj, int left, int right)
    {
        int begin = left;
        GameObject pivot_value = listObj[begin];
        left += 1;
        right -= 1;


        while (true)
        {
            while (left <= right && ZOf(listObj[left]) <= ZOf(pivot_value))
                left += 1;

            while (left <= right && ZOf(listObj[right]) > ZOf(pivot_value))
                right -= 1;

            if(left > right)
            {
                // Puts the pivot at left - 1, just after the last element whose z is not greater
                // than the pivot's.
                listObj[begin] = listObj[left - 1];
                listObj[left - 1] = pivot_value;
                return left;
            }

            GameObject tmp = listObj[left];
            listObj[left] = listObj[right];
            listObj[right] = tmp;
        }
    }

    void MyQuickSort(GameObject[] listObj, int left, int right)
    {
        if (listObj == null || listObj.Length <= 1)
            return;

        if (left < right)
        {
            // Recurses on the part before the pivot, which ends at piv - 1 exclusive, and on the
            // part after it, so the pivot is never revisited.
            int piv = MyPartition(listObj, left, right);
            MyQuickSort(listObj, left, piv - 1);
            MyQuickSort(listObj, piv, right);
        }

    }

    void DumpList(List<Transform> listObj)
    {
        for(int i = 0; i < listObj.Count; i++)
    {
            Utils.CLog("Obj name: " + listObj[i].name + " --- Pos: " + listObj[i].position);
        }
    }
    #endregion
       
    #region private method
    public GameObject[][] GetCatListRan()
    {
        return CatList_Ran;
    }

    public GameObject[][] CatListFix()
    {
        return CatList_Fix;
    }

	#endregion
    #region public fields

    #endregion

}
