/*
 * Moves this object toward the point given to SetTarget. Once it is within 0.005 units, it swaps
 * the flight particle for the arrival particle and destroys itself half a second later. Update
 * runs both phases, and m_Reach selects which one applies.
 */
using UnityEngine;

public class FlyCrystal : MonoBehaviour
{
    public float m_MaxSpeed = 10.0f;

    public float m_SmoothSpeed = 0.1f;

    Vector3 m_TargetPostion;

    public GameObject m_FlyParticle;

    public GameObject m_ReachParticle;

    bool m_Reach;

    float m_Timer;

    void Start()
    {
    }

    void Update()
    {
        if (!m_Reach)
        {
            if ((m_TargetPostion - transform.position).magnitude < 0.005f)
            {
                // Arrival is latched, so later frames only wait; the time recorded here starts the
                // 0.5 second wait in the else branch.
                m_Reach = true;
                m_FlyParticle.SetActive(false);
                m_ReachParticle.SetActive(true);
                m_Timer = Time.time;
            }
            else
            {
                Vector3 v = Vector3.zero;
                // m_SmoothSpeed is passed as the smoothing time and m_MaxSpeed as the speed cap.
                transform.position = Vector3.SmoothDamp(transform.position, m_TargetPostion, ref v, m_SmoothSpeed, m_MaxSpeed);
            }
        }
        else
        {
            if (Time.time > m_Timer + 0.5f)
            {
                m_ReachParticle.SetActive(false);
                Destroy(gameObject);
            }
        }
    }

    public void SetTarget(Vector3 target)
    {
        m_TargetPostion = target;
    }
}
