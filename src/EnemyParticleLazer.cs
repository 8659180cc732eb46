/*
 * Timed beam with no movement. RebornInit turns the collider off. It turns on after timeInit
 * seconds, off again timeCollider seconds later, and the object is deactivated timeAvailable
 * seconds after reborn. Update replaces the base version, so the base lifetime and Move never run.
 */
using UnityEngine;

public class EnemyParticleLazer : EnemyBullet
{
    public float timeInit;
    public float timeCollider;
    public float timeAvailable;
    private float m_timeinit;
    private float m_timecollider;
    private float m_timeavailable;
    private bool activecollider;
    // init implemnet say when actice pull out the object will to call the fuction
   
    public override void RebornInit()
    {
        m_timeinit = Time.time + timeInit;
        m_timeavailable = Time.time + timeAvailable;
        gameObject.collider.enabled=false;
        activecollider = false;
    }
    public override void Init()
    {
        base.Init();
    }

    public override void Update()
    {
        if (!activecollider)
        {
            // Example: timeInit 0.5, timeCollider 0.2, timeAvailable 1 means hits land only from
            // 0.5 s to 0.7 s, and the beam vanishes at 1 s.
            if (Time.time > m_timeinit)
            {
                activecollider = true;
                gameObject.collider.enabled = true;
                m_timecollider = Time.time + timeCollider;
            }
        }
        else
        {
            if (Time.time> m_timecollider && gameObject.collider.enabled)
            {
                gameObject.collider.enabled = false;
            }
        }
        // Measured from reborn, separately from the collider phases.
        if (Time.time > m_timeavailable)
        {
            this.gameObject.SetActive(false);
        }
    }

    public override void SetParent(GameObject parent)
    {
        transform.parent = parent.transform;
    }
}
