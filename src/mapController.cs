/*
 * Streams a track made of this object's children, keeping only the section under the camera and
 * the one ahead active, and moving sections forward along z. Init, called from Start, fills
 * slotIndex with the child order, optionally shuffled, and derives the section spacing, the start
 * z and the total length. Update turns the camera's z into a slot number. When the slot changes,
 * Update either activates the next linear pair, leapfrogs the last two children, or in random mode
 * places the next child one MAP_LENGTH ahead. It also reports and removes tutorial tracking points
 * once the camera passes them.
 */
using UnityEngine;

public class MapController : MonoBehaviour
{
    private enum MAP_STATE 
    {
        INIT,
        NORMAL,
        LOOP
    }
    private const float MAP_LENGTH = 117.7f;
	private float deltaZ;
	private float offsetZ;
    private int currentslot;
    public bool randomSlot;
    private int[] slotIndex;
    private float mapLength;

    public GameObject[] trackingPoints;

    public void Init()
    {
        // slotIndex maps a play position to a child index. At least two children are needed,
        // because the spacing below is read from the first two.
        slotIndex = new int[gameObject.transform.childCount];
        for(int i=0;i<gameObject.transform.childCount;i++)
        {
            slotIndex[i] = i;
        }
        if (randomSlot)
        {
            Utils.ShuffleArray(slotIndex);
        }
        currentslot = -1;
        Transform t1 = gameObject.transform.GetChild(0);
        Transform t2 = gameObject.transform.GetChild(1);
        deltaZ = t2.position.z - t1.position.z;
		offsetZ = t1.position.z;
        // Moves the child that comes first in the possibly shuffled order onto the first child's
        // position, so play starts there.
        gameObject.transform.GetChild(slotIndex[0]).position = t1.position;
        // This is one MAP_LENGTH per child plus one more; with 3 children it is 117.7 * 4 = 470.8.
        mapLength = MAP_LENGTH * slotIndex.Length + MAP_LENGTH;
    }

	// Use this for initialization
	void Start () 
    {
        Init();
	}
	
	// Update is called once per frame
	void Update () 
    {
		float playerPosZ = Camera.main.transform.position.z;
        int slot;
        if (randomSlot)
        {
            // The modulo wraps the slot back to 0 after the last section, so any change counts,
            // including a drop to 0. Example: 3 children, offsetZ 0 and camera z 300 give
            // (int)(360 / 117.7) = 3, and 3 % 3 = 0.
            slot = ((int)((playerPosZ - offsetZ + 60.0f) / MAP_LENGTH)) % (slotIndex.Length); 
            if (slot != currentslot)
            {
                currentslot = slot;
                Utils.Log("Update map 1 - currentslot:" + currentslot);
                UpdateRamdomSlot();
            }
        }
        else
        {
            slot = ((int)((playerPosZ - offsetZ + 60.0f) / deltaZ));
            // Linear mode reacts only to a higher slot. Before the last child it shows the current
            // pair; from then on it loops the last two children.
            if (slot != currentslot && slot > currentslot)
            {
                currentslot = slot;
                Utils.Log("Update map 0 - currentslot:" + currentslot);
                if (currentslot < gameObject.transform.childCount - 1)
                {
                    UpdateMapSlotActive();
                }
                else
                {
					UpdateLoopSlot();
                } 
            }
        }

        if (trackingPoints != null && trackingPoints.Length != 0
            && GameInstance.mainPlayerInfo.tutorial.NeedToDoTutorial(0)
            && GameInstance.mainPlayerInfo.tutorial.CurrentTutorialStep() == 1004)
        {
            for (int i = 0; i < trackingPoints.Length; ++i)
            {
                if (trackingPoints[i] != null)
                {
                    // A point is reported and destroyed once the camera's z passes it, and nulling
                    // the entry keeps it from being reported twice. The tracking id is 100400 plus
                    // the array index.
                    if (trackingPoints[i].transform.position.z < Camera.main.transform.position.z)
                    {
                        // worker tracking
                        GameInstance.httpInst.SendTrackingTutorial(100400 + i);

                        // remove game object
                        Destroy(trackingPoints[i]);
                        trackingPoints[i] = null;
                    }
                }
            }
        }
	}

    void UpdateRamdomSlot()
    {
        int indexCurrent = -1, indexNext = -1;

        if (currentslot < slotIndex.Length - 1)
        {
            indexCurrent = currentslot;
            indexNext = currentslot + 1;
        } else if (randomSlot)
        {
            // random
            int indexRandom = slotIndex[currentslot];
            // At the last position the order is reshuffled, but the child in play is swapped back
            // into the last position. The new first child can then be placed after it without
            // moving the section under the camera.
            Vector3 posLast = gameObject.transform.GetChild(slotIndex[currentslot]).position;
            Utils.ShuffleArray(slotIndex);
            slotIndex[System.Array.IndexOf(slotIndex, indexRandom)] = slotIndex[currentslot];
            slotIndex[currentslot] = indexRandom;
            gameObject.transform.GetChild(slotIndex[currentslot]).position = posLast;
            indexCurrent = currentslot;
            indexNext = 0;
        } else
        {
            indexCurrent = slotIndex.Length - 1 - (currentslot - (slotIndex.Length - 1)) % 2;
            indexNext = slotIndex.Length - 1 - (currentslot - (slotIndex.Length - 1) + 1) % 2;
        }

        Transform tCurrent = gameObject.transform.GetChild(slotIndex[indexCurrent]);
        Transform tNext = gameObject.transform.GetChild(slotIndex[indexNext]);
        // Only the z changes, so the next section is laid end to end with the current one at
        // MAP_LENGTH spacing.
        tNext.position = new Vector3(tNext.position.x, tNext.position.y, tCurrent.position.z + MAP_LENGTH);

        for (int i = 0; i < slotIndex.Length; i++)
        {
            if (i == slotIndex[indexCurrent] || i == slotIndex[indexNext])
            {
                gameObject.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                gameObject.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

	void UpdateLoopSlot()
	{
        Transform tfmLastSlot = gameObject.transform.GetChild(gameObject.transform.childCount - 1);
        Transform tfmSecondLastSlot = gameObject.transform.GetChild(gameObject.transform.childCount - 2);
		// The nearer of the last two children jumps one deltaZ past the farther one: children at
		// 400 and 500 become 600 and 500.
		if (tfmLastSlot.position.z > tfmSecondLastSlot.position.z)
		{
			Vector3 tmp = tfmLastSlot.position;
			tmp.z = tmp.z + deltaZ;
			tfmSecondLastSlot.position = tmp;
		}
		else
		{
            Vector3 tmp = tfmSecondLastSlot.position;
            tmp.z = tmp.z + deltaZ;
            tfmLastSlot.position = tmp;
		}
	}

    void UpdateMapSlotActive()
    {
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            if (i == currentslot || i == currentslot + 1)
            {
                gameObject.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                gameObject.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    public float MapLength()
    {
        return mapLength;
    }
}
