using UnityEngine;
/// <summary>
/// Holds references to the fields of a running recipe row; it has no logic.
/// </summary>
public class PharmacyItemData : MonoBehaviour {
	public UISprite m_Icon;
	public UISprite[] m_HeadIcon;
	public UILabel m_PharmacyName;
	public UILabel m_TotalTime;
	public UILabel m_RemainTime;
	public UILabel m_Times;
	public UISlider m_Progress;
	public int m_OnhookId;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
