/*
 * Extends the base sub-map with star nodes and a speed-up point. InitElem initialises each
 * StarNode child of starNode and adds its star total to the in-game manager. Update keeps the base
 * end-of-map check. The first time the camera passes maxSpeed, Update sets the camera rig's speed
 * and target speed to 40.
 */
using UnityEngine;

public class SubMap3Controller: SubMapController {

    public Transform maxSpeed;
    private bool isMaxSpeed;

    public Transform starNode;

    public override void InitElem()
    {
        base.InitElem();
        isMaxSpeed = false;

        InitStarNode();
    }

    void InitStarNode()
    {
        for (int i = 0; i < starNode.childCount; ++i)
        {
            StarNode star = starNode.GetChild (i).GetComponent <StarNode>();
            if (star) {
                star.Init ();
                IGMMng.Instance.AllStarDropIncrease(star.GetTotalStarDrop());
            }
        }
    }

    public override void Update()
    {
        base.Update ();

        if (maxSpeed != null)
        {
            if (maxSpeed.position.z <= Camera.main.transform.position.z
                     && IGMMng.Instance != null && isMaxSpeed == false)
            {
                isMaxSpeed = true;
                Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().moveSpeed = 40.0f;
				Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().SetTargetSpeed(40.0f);
            }
        }
    }
}
