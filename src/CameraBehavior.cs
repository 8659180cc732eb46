/*
 * Each frame, moves this object against its forward direction at moveSpeed per second. It also
 * moves the main player and the object named topTrigger along their own forward directions at the
 * same speed. The trigger is looked up by name every frame.
 */
using UnityEngine;


public class CameraBehavior : MonoBehaviour {
    public float moveSpeed;

    void Update()
    {
        transform.Translate(-transform.forward * moveSpeed * Time.deltaTime);

        if (GameInstance.mainPlayer != null)
        {
            GameInstance.mainPlayer.transform.Translate(GameInstance.mainPlayer.transform.forward * moveSpeed * Time.deltaTime);
        }

        GameObject trigger = GameObject.Find("topTrigger");
        if (trigger != null)
        {
            trigger.transform.Translate(trigger.transform.forward * moveSpeed * Time.deltaTime);
        }
    }

}
