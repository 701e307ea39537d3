/*
 * Moves a cage toward a destination after a short wait, dragging an optional caught object along
 * with it. Update first counts m_Time down. It then flies toward the point set by SetDestination
 * at 8 units per second and destroys itself on arrival.
 */
using System;
using UnityEngine;

public class Cage : MonoBehaviour
{
    private Vector3 m_Destination;

    /// <summary>
    /// 0 counts m_Time down; 1 flies toward m_Destination.
    /// </summary>
    private int m_Phase = 0;

	/// <summary>
	/// Public, so the wait before flying can be set per instance; the default is 1.5 seconds.
	/// </summary>
	public float m_Time=1.5f;
    private UnityEngine.GameObject m_Catched;

    /// <summary>
    /// The previous frame's unit direction, used to detect overshooting. It starts at zero, so the
    /// first flying frame's dot product is 0 and cannot trigger the overshoot test.
    /// </summary>
    private Vector3 m_vec2LastDistance = Vector3.zero;
    private float m_ScaleFactor = 1.0f;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    public void Update()
    {
        if (m_Phase == 0)
        {
            m_Time -= Time.deltaTime;

            if (m_Time <= 0)
            {
                m_Phase = 1;
            }
        }
        else if (m_Phase == 1)
        {
            Vector3 localPosition = base.transform.localPosition;
            Vector3 vec2NowDistance = localPosition;
            vec2NowDistance = m_Destination;
            Vector3 vec2Distance = vec2NowDistance - localPosition;

            // The object is destroyed within 0.3 units of the target, or once the new direction
            // points against the last one. Vector2.Dot takes only x and y through the implicit
            // Vector3 conversion.
            if (vec2Distance.magnitude <= 0.3 || Vector2.Dot(vec2Distance, m_vec2LastDistance) < 0)
            {
                Destroy(gameObject);
            }
            else
            {
                vec2Distance.Normalize();

                m_vec2LastDistance = vec2Distance;

                // The unit direction scaled to a speed of 8 units per second. For example, at a
                // deltaTime of 0.02 each step moves 0.16 units.
                vec2Distance *= 8;
                localPosition.x += vec2Distance.x * Time.deltaTime;
                localPosition.y += vec2Distance.y * Time.deltaTime;
                localPosition.z += vec2Distance.z * Time.deltaTime;
                
                base.transform.localPosition = localPosition;
            }

            // The caught object is placed at the cage's position every flying frame, including the
            // frame on which the cage is destroyed.
            if (m_Catched != null)
            {
                m_Catched.transform.localPosition = localPosition;
            }
        }
        else
        {
        }
    }

    /// <summary>
    /// Sets the destination.
    /// </summary>
    /// <param name="pos">The pos.</param>
    public void SetDestination(Vector3 pos)
    {
        m_Destination = pos;
    }

    public void SetCatched(GameObject catched)
    {
        m_Catched = catched;
    }
}
