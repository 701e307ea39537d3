using UnityEngine;
/// <summary>
/// Holds widget references for one forging row; it has no logic of its own.
/// </summary>
public class SmithingItemData : MonoBehaviour {
    public UISprite m_Icon;
    public UISprite[] m_HeadIcon;
    public UILabel m_SmithingName;//物买名
    public UILabel m_TotalTime;//总时间
    public UILabel m_RemainTime;//剩余时间
    public UILabel m_Times;//施工数量
    public UISlider m_Progress;//进度条
    public int m_OnhookId;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
