/*
 * Base for the sub-map controllers. Init clears the finished flag and calls the overridable
 * InitElem, and Update ends the map once the camera's z reaches endPoint.
 */
using UnityEngine;

public class SubMapController : MonoBehaviour 
{
    public Transform endPoint;
    protected bool isFinishMap;


	#region general
    public void Init()
    {
        isFinishMap = false;
        InitElem();
    }

	public virtual void InitElem ()
	{

	}
	#endregion

	#region unity

    public virtual void Update()
    {
        if (endPoint != null)
        {
            if (endPoint.position.z <= Camera.main.transform.position.z
                && IGMMng.Instance != null && isFinishMap == false)
            {
                // Set first, so the end sequence runs only once per Init.
                isFinishMap = true;
                Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().UseDefaultSpeed(0);
                IGMMng.Instance.ShowEndGameWithTimer(true, 5.0f);
                GameInstance.playerscript.ActiveMoveWinGame();
            }
        }
    }
	#endregion
}
