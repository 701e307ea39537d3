/*
 * After StartTick, waits m_TimeToLive seconds and then plays this object's TweenAlpha in reverse,
 * once per StartTick.
 */
using UnityEngine;

public class TweenDisapperaAfterTime : MonoBehaviour
{
    //-------------------
    // Readable Data
    //-------------------
    public float m_TimeToLive;
    /// <summary>
    /// Absolute time at which to fire, measured against Time.time; 0 means no timer is pending.
    /// </summary>
    private float m_Time;
    //-------------------
    // Initialization
    //-------------------
    void Start()
    {
    }

    //-------------------
    // Update
    //-------------------
    void OnEnable()
    {
    }
    void Update()
    {
        // Clearing m_Time after firing means each StartTick gives at most one reverse play, even
        // with no TweenAlpha attached.
        if (m_Time != 0f && Time.time > m_Time)
        {
            TweenAlpha o_TweenAlpha = gameObject.GetComponent<TweenAlpha>();
            if (o_TweenAlpha != null)
            {
                o_TweenAlpha.PlayReverse();
            }
            m_Time = 0;
        }
    }

    public void StartTick()
    {
        m_Time = Time.time + m_TimeToLive;
    }
}
