using UnityEngine;

public class LegendSkillName : MonoBehaviour
{
    public TextMesh m_SkillName;
    // Use this for initialization
    void Awake()
    {
        // The text starts blank so no placeholder shows before the first SetName.
        m_SkillName.text = string.Empty;
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetName(string name)
    {
        m_SkillName.text = name;
        // The sound plays on every call, even when the name has not changed.
        DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_LegendChange");
    }
}
