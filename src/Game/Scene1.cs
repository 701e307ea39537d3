/*
 * Plays a timed cut-in sequence. StartShow hides every actor and records the start time. Update
 * then shows actor i and restarts its TweenAlpha once the elapsed time reaches m_ShowTimes[i].
 * After m_EndTime it fades the whole scene, and one second later it deactivates itself and calls
 * the parent Story's SceneShowEnd. OnClick skips ahead one stage.
 */
using UnityEngine;

namespace Game
{
public class Scene1 : MonoBehaviour
{

    public GameObject[] m_Actors;
    /// <summary>
    /// Read by m_CurrentActor in order, so it must be no longer than m_Actors.
    /// </summary>
    public float[] m_ShowTimes;
    public float m_EndTime;
    float m_StartTime = 0.0f;
    int m_CurrentActor;
    int m_State; //0 begin 1 end 2 waiting for dectruct
    Story m_Parent;
    /// <summary>
    /// Absolute Time.time at which state 2 deactivates the scene; it is set one second after the
    /// fade starts.
    /// </summary>
    float m_DisappearGarentiTime;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (m_State == 0)
        {
            // For example, with m_ShowTimes {0, 1.5}, actor 0 appears on the first frame and actor
            // 1 appears 1.5 s later, after which state 1 waits for m_EndTime.
            if (Time.time - m_StartTime >= m_ShowTimes[m_CurrentActor])
            {
                m_Actors[m_CurrentActor].gameObject.SetActive(true);
                TweenAlpha tp = m_Actors[m_CurrentActor].gameObject.GetComponent<TweenAlpha>();
                if (tp != null)
                {
                    tp.ResetToBeginning();
                    tp.PlayForward();
                }

                m_CurrentActor++;
                if (m_CurrentActor >= m_ShowTimes.Length)
                {
                    m_State = 1;
                }
            }
        }
        else if (m_State == 1)
        {
            if (Time.time - m_StartTime >= m_EndTime)
            {
                EndShow();
                m_State = 2;
                m_DisappearGarentiTime = Time.time + 1f;
            }
        }
        else //do the garenti
        {
            // Deactivating the object stops Update, so SceneShowEnd fires once per show.
            if (Time.time > m_DisappearGarentiTime)
            {
                gameObject.SetActive(false);
                m_Parent.SceneShowEnd();
                m_DisappearGarentiTime = 0f;
            }
        }
    }

    void OnEnable()
    {
       
    }

    public void StartShow(Story story)
    {
        for (int i = 0; i < m_Actors.Length; i++)
        {
            m_Actors[i].gameObject.SetActive(false);
        }
        gameObject.SetActive(true);
        m_StartTime = Time.time;
        m_DisappearGarentiTime = 0;
        m_Parent = story;
    }

    void EndShow()
    {
        // Expects a TweenAlpha on the scene object itself; without one, this throws.
        TweenAlpha tp = gameObject.GetComponent<TweenAlpha>();
        tp.ResetToBeginning();
        tp.PlayForward();
       
    }

    /// <summary>
    /// In state 0 a click shows every actor at full alpha at once. In state 1 it starts the fade
    /// immediately rather than waiting for m_EndTime.
    /// </summary>
    public void OnClick()
    {
        if (m_State == 0)
        {
            for (int i = 0; i < m_Actors.Length; i++)
            {
                m_Actors[i].gameObject.SetActive(true);
                UIWidget widget = m_Actors[i].gameObject.GetComponent<UIWidget>();
                if (widget != null)
                {
                    widget.alpha = 1.0f;
                }
            }
            m_State = 1;
        }
        else if (m_State == 1)
        {
            m_State = 2;
            m_DisappearGarentiTime = Time.time + 1f;
            EndShow();
        }
    }
}
}
