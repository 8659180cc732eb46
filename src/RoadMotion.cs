/*
 * Reveals the child sprites of its object one by one, sizing each to 37 by 29 before activating
 * it. After setIsFirst(true, ...), Update reveals one child every 0.1 seconds. When all children
 * are shown, it activates and plays the boss effect under the given map, and, if a sub-map and
 * road are given, starts the same timed reveal on the RoadMotion of that road. LoadMap instead
 * reveals the next child at once, with no timer.
 */
using UnityEngine;

public class RoadMotion : MonoBehaviour {
    private bool isFirst;
    private int countObj;
    private int numObj;
    private float timeCount, timeWait;
    private Transform mapTranform;
    private Transform subMapTranform;
    private Transform subMapRoadId;
    private bool isDone;
    private UISprite objRoad;

	// Use this for initialization
	void Start () {
        isFirst = false;
        countObj = 0;
        // The child count is read once here, so children added later are not revealed.
        numObj = this.transform.childCount;
        timeCount = 0f;
        timeWait = 0.1f;
        mapTranform = null;
        subMapTranform = null;
        subMapRoadId = null;
        isDone = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (isFirst)
        {
            LoadMapAtFirstTime();
        }
        else
        {

        }
	}

    public void LoadMapAtFirstTime()
    {
        if (countObj >= numObj)
        {
            if (!isDone)
            {
                // isDone makes the completion step run once; later frames return immediately.
                isDone = true;
                if (mapTranform != null)
                {
                   
                    Transform bossObj = mapTranform.FindChild("Boss/FX_EnhanUp");
                    if (bossObj != null)
                    {
                        bossObj.gameObject.SetActive(true);
                        bossObj.GetComponent<ParticleSystem>().Play();
                    }
                    if (subMapTranform != null && subMapRoadId != null)
                    {
                        RoadMotion subMap = subMapRoadId.GetComponent<RoadMotion>();                        
                        if (subMap)
                        {
                            // The next road is given no sub-map of its own, so the chain stops
                            // after it.
                            subMap.setIsFirst(true, subMapTranform, null, null);
                        }
                    }
                }
               

            }
            return;
        }

        timeCount += Time.deltaTime;
        if (timeCount >= timeWait)
        {
            // The timer resets to zero instead of subtracting the wait, so at most one child
            // appears per frame.
            timeCount = 0;
            objRoad = this.transform.GetChild(countObj).GetComponent<UISprite>();
            objRoad.width = 37;
            objRoad.height = 29;
            this.transform.GetChild(countObj++).gameObject.SetActive(true);
        }
    }

    public void LoadMap()
    {
        if (countObj >= numObj)
        {
           
            return;
        }
        objRoad = this.transform.GetChild(countObj).GetComponent<UISprite>();
        objRoad.width = 37;
        objRoad.height = 29;
        this.transform.GetChild(countObj++).gameObject.SetActive(true);
    }

    void ActiveObj(GameObject obj, bool value)
    {
        obj.SetActive(value);
    }

    public void setIsFirst(bool value, Transform map, Transform subMap, Transform subRoadId)
    {
        isFirst = value;
        mapTranform = map;
        subMapTranform = subMap;
        subMapRoadId = subRoadId;
    }
}
