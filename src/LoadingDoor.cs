/*
 * Ties a Spine door animation and two particle emitters to loading progress.
 */
using UnityEngine;

public class LoadingDoor : MonoBehaviour
{
    public ParticleSystem m_Light;
    public ParticleSystem m_Smook;
    public SkeletonAnimation m_Door;
    float m_LastPercent = 0;
    void Start()
    {
        
    }
    void Update()
    {

    }
    void OnDisable()
    {
        
    }
    void OnDestroy()
    {

    }
    /// <summary>
    /// Maps progress to p = percent + 0.3, clamped to 0..0.99, so 0.5 gives 0.8. With track 1
    /// empty, the non-looping animation starts from the previous p; otherwise only its end time
    /// moves. Light emits 50 * p and smoke 35 * p.
    /// </summary>
    public void SetPercent(float percent)
    {
        float p = Mathf.Clamp(percent + 0.3f, 0, 0.99f);
        Spine.TrackEntry trackEntry = m_Door.state.GetCurrent(1);
        if (trackEntry == null)
        {
            trackEntry = m_Door.state.SetAnimation(1, "animation", false);
            trackEntry.Time = m_LastPercent;
            trackEntry.EndTime = p;
        }
        else
        {
            trackEntry.EndTime = p;
        }
       
        
        m_LastPercent = p;
        m_Light.emissionRate = 50 * p;
        m_Smook.emissionRate = 35 * p;
    }
}
