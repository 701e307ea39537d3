/*
 * Shows a dropped-coin reward in two timed steps, measured from when SetCount or SetExpCount
 * stamps the current time. First come the spine animation and a gold or non-gold sound, then the
 * number object. SetDelay shifts both steps so several drops can be staggered.
 */
using UnityEngine;

public class DropCoin : MonoBehaviour
{
    public GameObject m_SpineAnimation;
    public GameObject m_Number;
    public TextMesh m_Count;
    public TextMesh m_ExpCount;

    /// <summary>
    /// Time.time of the last SetCount or SetExpCount call. Both reveal steps are measured from it,
    /// so a later call restarts the schedule.
    /// </summary>
    private float m_Time;

    bool m_AnimationShowed;
    bool m_NumberShowed;
    float m_Delay=0;

    bool m_IsGold = true;

    // Use this for initialization
    void Awake()
    {
        // Cleared so Update can tell whether SetCount ran. With an empty count, the animation and
        // sound are skipped.
        m_Count.text = string.Empty;
        m_ExpCount.text = string.Empty;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Example: SetCount at Time.time 10 with a delay of 0.2 starts the animation once time
        // passes 11.0. The number shows once it passes 11.3.
        if (Time.time > m_Time + 0.8f + m_Delay && !m_AnimationShowed)
        {
            if (m_Count.text != string.Empty)
            {
                m_SpineAnimation.gameObject.SetActive(true);
                if (m_IsGold)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound("Battle_CoinDrop", 1, null, 0, null);
                }
                else
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound("Battle_1up", 1, null, 0, null);
                }
            }

            // Set even when nothing was shown, so this check runs only once.
            m_AnimationShowed = true;
        }

        
        if (Time.time > m_Time + 1.1f + m_Delay && !m_NumberShowed)
        {
            m_Number.gameObject.SetActive(true);
            m_NumberShowed = true;
        }
    }

    public void SetCount(int count,bool isGold)
    {
        m_Time = Time.time;
        m_IsGold = isGold;
        if (isGold)
        {
            // For example, count 25 gives "+25 G"; the non-gold branch gives "+25 D".
            m_Count.text = "+" + count.ToString() + " G";
        }
        else
        {
            m_Count.text = "+" + count.ToString() + " D";
        }
    }
    public void SetExpCount(int expCount)
    {
        m_Time = Time.time;
        m_ExpCount.text = "+" + expCount.ToString() + " E";
    }

    public void SetDelay(float delay)
    {
        m_Delay = delay;
    }
}
