using UnityEngine;

/// <summary>
/// One statistics row: a fill bar, a name label and a value label.
/// </summary>
public class BattleStatisticsItem : MonoBehaviour {
    public UISprite m_BattleGround;

	public UILabel m_ActorName;

	public UILabel m_Value;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
