/*
 * Turns a sub-map into an endless loop. Each time the camera passes endPoint, the end point moves
 * forward by the looping map's length and the enemies are re-initialised for the new loop.
 * InitElem finds the looping map by object name and copies the per-loop health and damage
 * percentages into static fields.
 */
using UnityEngine;

public class SubMap5Controller : SubMapController {

    public float HealthPercentPerLoop = 0.25f;
    public float DamagePercentPerLoop = 0.25f;

    public static float HealthLoopRate = 0;
    public static float DamageLoopRate;

    GameObject Map500Combine;

    int LoopCount;



    public override void InitElem()
    {
        Map500Combine = GameObject.Find("Map500_v01_Combine");

        HealthLoopRate = HealthPercentPerLoop;
        DamageLoopRate = DamagePercentPerLoop;
    }

    #region unity

    public override void Update()
    {
        if (endPoint != null)
        {
            if (endPoint.position.z <= Camera.main.transform.position.z
               && IGMMng.Instance != null)
            {
                if (Map500Combine != null)
                {
                    MapController map500 = Map500Combine.GetComponent<MapController>();
                    EnemyControl enemy = GetComponent<EnemyControl>();

                    if (map500 != null && enemy != null)
                    {
                        // Moving endPoint ahead makes this fire once per loop without isFinishMap.
                        // ++LoopCount runs before the second argument is read, so both arguments
                        // see the new count: with MapLength 470.8, the first pass calls
                        // Init(470.8, 1) and the second Init(941.6, 2).
                        endPoint.position = new Vector3(endPoint.position.x, endPoint.position.y, endPoint.position.z + map500.MapLength());
                        enemy.Init(map500.MapLength() * ++LoopCount, LoopCount);
						if (ConversationController.CheckConversation())
						{
							ConversationController.ActiveConversation(1, 0.0f);
						}

                    }
                    else
                    {
                        Utils.Log("mapcontroller is null!");
                    }
                }
                else
                {
                    Utils.Log("Map500Combine is null!");
                }
            }
        }
    }
	#endregion


    #region Private method

    public int GetLoopCount()
    {
        return LoopCount;
    }

	#endregion
}
