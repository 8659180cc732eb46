/*
 * Once timeLifeDelta seconds have passed since the last Reborn call, deactivates the object,
 * stopping any particle system on it first.
 */
using UnityEngine;

public class InactiveByTime : MonoBehaviour
{
    public float timeLifeDelta;
    float timeLife;

    /// <summary>
    /// Call this each time the object is reused. Until it is called, timeLife stays 0, so Update
    /// deactivates the object almost at once.
    /// </summary>
    public void Reborn()
    {
        timeLife = Time.time + timeLifeDelta;
    }

    void Update()
    {
        if (timeLife < Time.time)
        {
            if (gameObject.particleSystem)
            {
                gameObject.particleSystem.Stop(true);
            }
            gameObject.SetActive(false);
        }
    }
}
