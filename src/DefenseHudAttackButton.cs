/*
 * Switches from the defence HUD to attack mode when this button is clicked. It hides the "UI Root
 * Defence" object if it is found, hides the button, activates the attack camera, and spawns the
 * start cloud and the player aircraft from prefabs.
 */
using UnityEngine;

public class DefenseHudAttackButton : MonoBehaviour
{
    void OnClick()
    {
        GameObject GO = GameObject.Find("UI Root Defence");

        if (GO)
            GO.SetActive(false);

        this.gameObject.SetActive(false);

        openAttackModeWaiting();

    }

    void openAttackModeWaiting()
    {
        CameraController.ActiveAttackCamera();
        createPlayer();
    }

    /// <summary>
    /// Both objects are created at their prefabs' own position and rotation; the aircraft is stored
    /// as GameInstance.mainPlayer.
    /// </summary>
    void createPlayer()
    {
        Object.Instantiate(GameCore.Instance.resources.myGameObjects[DataConst.ID_GAMEOBJ_UTILS_CLOUD_START.ID],
            GameCore.Instance.resources.myGameObjects[DataConst.ID_GAMEOBJ_UTILS_CLOUD_START.ID].transform.position,
            GameCore.Instance.resources.myGameObjects[DataConst.ID_GAMEOBJ_UTILS_CLOUD_START.ID].transform.rotation);
        GameInstance.mainPlayer = Object.Instantiate(GameCore.Instance.resources.myGameObjects[DataConst.ID_GAMEOBJ_MAINPLAYER_AIRCRAFT.ID],
        GameCore.Instance.resources.myGameObjects[DataConst.ID_GAMEOBJ_MAINPLAYER_AIRCRAFT.ID].transform.position,
        GameCore.Instance.resources.myGameObjects[DataConst.ID_GAMEOBJ_MAINPLAYER_AIRCRAFT.ID].transform.rotation) as GameObject;
    }
}
