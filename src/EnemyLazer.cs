/*
 * Beam that grows while attached to its emitter. Its length rises from m_initsize to
 * m_currentmaxsize, and the z scale and capsule height stretch by the same ratio. At full length
 * it detaches and then travels forward. CheckImpact does nothing here, so hits come only from the
 * base trigger handling.
 */
using UnityEngine;

public class EnemyLazer : EnemyBullet
{
    public float m_originalsize;
    public float m_originalcolidersize;
    public Vector3 m_originalscale;
    public float temp_minsize;
    public float temp_maxsize;
    private float m_currentmaxsize;
    public float m_initsize;
    private float m_currentsize;
    public bool updatecollider = true;

    public override void Init()
    {
        base.Init();
        // Init sets the growth limit to temp_minsize.
        m_currentmaxsize = temp_minsize;
    }
    public override void SetParent(GameObject parent)
    {
        transform.parent = parent.transform;
    }
    public override void RebornInit()
    {
        transform.localScale = m_originalscale;
        if (updatecollider)
        {
            CapsuleCollider cl = gameObject.GetComponent<CapsuleCollider>();
            cl.height = m_originalcolidersize;
        }
        // RebornInit restores the scale and collider, and growth restarts from m_initsize.
        m_currentsize = m_initsize;
    }
    public override void Move()
    {
        // The beam does not move until it is fully grown. Until then it moves only with its
        // parent.
        if (m_currentsize >= m_currentmaxsize)
        {
            transform.position += transform.forward * Time.deltaTime * GetSpeed();
        }
    }
    public override void Update()
    {
        base.Update();
        UpdateSize();
    }
    public void DeactiveByTime(float duration)
    {
    }
    public override void CheckImpact()
    {
    }
    private void UpdateSize()
    {
        if (m_currentsize < m_currentmaxsize)
        {
            // Grows at twice the speed. Example: original size 2 and current size 3 give ratio
            // 1.5, so z scale and collider height are each ×1.5.
            m_currentsize += Time.deltaTime * GetSpeed() * 2;
            float temp = m_currentsize / m_originalsize;

            Vector3 scale = m_originalscale;
            scale.z *= temp;
            transform.localScale = scale;
            if (updatecollider)
            {
                CapsuleCollider cl = gameObject.GetComponent<CapsuleCollider>();
                cl.height = m_originalcolidersize * temp;
            }
            if (m_currentsize >= m_currentmaxsize)
            {
                // Detaching lets Move carry the beam forward without the emitter dragging it.
                transform.parent = null;
            }
        }
    }

}
