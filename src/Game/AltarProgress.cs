/*
 * A countdown bar for an active altar effect. ShowAltarProgress sets the label, converts the
 * duration from milliseconds to seconds and records the start time. Update drains the fill by
 * frame time and hides the object once the fill reaches zero. OnEnable recomputes the fill from
 * elapsed wall-clock seconds, so reopening the bar reflects time that passed while it was hidden.
 */
using UnityEngine;

namespace Game
{
public class AltarProgress : MonoBehaviour {
    int m_ImpactId;

    public UISprite m_Progress;

    public UILabel m_Label;

    float m_Duration;

    ulong m_ActiviySecond;

    // Use this for initialization
    void Start() {

    }


    void OnEnable()
    {
        ulong n = Game.GetNowSeconds();

        // For example, with a 10-second duration and 4 seconds elapsed, the fill is (10 - 4) / 10
        // = 0.6.
        m_Progress.fillAmount = (m_Duration - (float)(ulong)(n - m_ActiviySecond)) / m_Duration;
    }

    void Update()
    {

        if(m_Duration == 0.0f || m_Progress.fillAmount <= 0.0f) {
            gameObject.SetActive(false);
        }

        m_Progress.fillAmount -= Time.deltaTime / m_Duration;
    }

    public void ShowAltarProgress(int id)

    {
        AltarData a = Game.skillmgr.GetAltar(id);

        if (null == a) {
            Game.GameLogError("can not find altar for id " + id);
            return;
        }

        m_ImpactId = id;
        m_Label.text = a.m_AltarDescription;
        m_Progress.fillAmount = 1.0f;
        m_Duration = a.m_Duration / 1000.0f;

        m_ActiviySecond = Game.GetNowSeconds();
    }

    public int GetImpact()
    {
        return m_ImpactId;
    }
}
}
