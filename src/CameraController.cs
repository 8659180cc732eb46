/*
 * Switches between the CamDefense and CamMove cameras by name. ActiveMapCamera turns both off and
 * then turns on the camera named camName, so if camName is one of the two, only that one stays on.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public static GameObject ActiveMapCamera(string camName)
    {
        GameObject.Find("CamDefense").camera.enabled = false;
        GameObject.Find("CamMove").camera.enabled = false;

        GameObject go = GameObject.Find(camName);
        go.camera.enabled = true;
        return go;
    }

    public static void ActiveAttackCamera()
    {
        ActiveMapCamera("CamMove");
    }

    public static void ActiveMoveAttackCamera()
    {
        // Does nothing when no projectile camera has been registered.
        if (GameInstance.cameraMoveProjectile != null)
        {
            CamAttMove cam = GameInstance.cameraMoveProjectile.GetComponent<CamAttMove>();
            cam.MoveActive();
        }
    }
}
