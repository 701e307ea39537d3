/*
 * Holds inspector-bound icon, label and slider widgets and a pet id for one row; this component
 * assigns none of them itself.
 */
using UnityEngine;

public class QuestingItemData : MonoBehaviour
{
    public UISprite m_Icon;
    public UISprite m_HeadIcon;
    public UILabel m_QuestingName;
    public UILabel m_TotalTime;
    public UILabel m_RemainTime;
    public UILabel m_QuestingRewards;
    public UISlider m_Progress;
    public UILabel m_Times;

    public int m_PetId = 0;
    void Start()
    {
    }

    void Update()
    {

    }


}
