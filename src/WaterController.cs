/*
 * Scrolls an endless water surface by leapfrogging two planes along z as the main camera moves
 * forward. Init picks which pair of the four waterObj entries to use and shows only that pair. It
 * also records the pair's spacing and starting z, which Update divides and offsets by, so Update
 * depends on Init having run. Each time the camera enters a new, higher slot, the rear plane is
 * moved one spacing ahead of the front one.
 */
using UnityEngine;

public class WaterController : MonoBehaviour 
{
    public Transform[] waterObj;
    private float deltaZ;
    private float offsetZ;
    private int currentslot;

    private int waterIndex = 0;
    public bool isOptimize;

    public void Init(bool isOptimize)
    {
        // Entries 0 and 1 form the normal pair and entries 2 and 3 the optimized pair. waterIndex
        // offsets every later lookup, so waterObj needs four entries.
        waterIndex = isOptimize ? 2 : 0;
        ActiveObj(isOptimize);

        currentslot = 0;
        deltaZ = waterObj[1 + waterIndex].position.z - waterObj[0 + waterIndex].position.z;
		offsetZ = waterObj[0 + waterIndex].position.z;
    }

	// Update is called once per frame
	void Update () 
    {
		float playerPosZ = Camera.main.transform.position.z;
		int slot = 0;
		slot = ((int)((playerPosZ - offsetZ + 60.0f) / deltaZ));

		if (slot != currentslot && slot > currentslot)
		{
			currentslot = slot;
			UpdateLoopSlot();
		}
	}

    void UpdateLoopSlot()
    {
        // Whichever plane is behind jumps past the other. Example: planes at 0 and 100 with deltaZ
        // 100 move the one at 0 to 200.
        if (waterObj[0 + waterIndex].position.z > waterObj[1 + waterIndex].position.z)
        {
        
            Vector3 tmp = waterObj[0 + waterIndex].position;
            tmp.z = tmp.z + deltaZ;
            waterObj[1 + waterIndex].position = tmp;
        }
        else
        {
            Vector3 tmp = waterObj[1 + waterIndex].position;
            tmp.z = tmp.z + deltaZ;
            waterObj[0 + waterIndex].position = tmp;
        }
    }

    void ActiveObj(bool isOptimize)
    {
        if (isOptimize)
        {
            waterObj[0].gameObject.SetActive(false);
            waterObj[1].gameObject.SetActive(false);
            waterObj[2].gameObject.SetActive(true);
            waterObj[3].gameObject.SetActive(true);

            // The scrolling-UV component is optional; when present it is enabled only together
            // with the optimized pair.
            ScrollingUVs_Layers layers = this.GetComponent<ScrollingUVs_Layers>();
            if (layers)
            {
                this.GetComponent<ScrollingUVs_Layers>().enabled = true;
            }
        }
        else
        {
            waterObj[0].gameObject.SetActive(true);
            waterObj[1].gameObject.SetActive(true);
            waterObj[2].gameObject.SetActive(false);
            waterObj[3].gameObject.SetActive(false);

            ScrollingUVs_Layers layers = this.GetComponent<ScrollingUVs_Layers>();
            if (layers)
            {
                this.GetComponent<ScrollingUVs_Layers>().enabled = false;
            }
        }
    }
}
