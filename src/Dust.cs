/*
 * Re-enables and replays this object's TweenRotation whenever a five-second countdown runs out.
 * OnFinish turns it off again.
 */
using UnityEngine;

public class Dust:MonoBehaviour
{
    float timedelay = 5.0f;
    public void OnFinish()
    {
        this.GetComponent<TweenRotation>().enabled = false;
    }

    void Update()
    {
        if (timedelay > 0.0f)
            timedelay -= 1.0f * Time.deltaTime;
        else
        {
            timedelay = 5.0f;
            this.GetComponent<TweenRotation>().enabled = true;
            this.GetComponent<TweenRotation>().PlayForward();
        }
    }
}
