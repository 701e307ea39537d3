/*
 * Shows one ranking row with a player name, a numeric result and a rank badge, and keeps the
 * player's guid in a private field.
 */
using UnityEngine;
using Game;

using Beltefen;

namespace Game
{
public class SceneInvadeKiller : MonoBehaviour {

    public UISprite m_RankIcon;

    public UILabel m_PlayerName;
    public UILabel m_Rank;
    public UILabel m_Result;

    private ulong m_Guid;

    void Start () {
	
	}

	void Update () {
	
	}

    public void SetIt(string name, int rank, int result, ulong guid)
    {
        m_PlayerName.text = name;
        m_Guid = guid;

        // Rank 2 gives sprite "rank2" with empty rank text, while rank 7 gives "circle_golden"
        // with the label "7".
        if (rank <= 3)
        {
            m_RankIcon.spriteName = "rank" + rank;
            m_Rank.text = string.Empty;
        }
        else
        {
            m_RankIcon.spriteName = "circle_golden";
            m_Rank.text = rank.ToString();
        }

        m_Result.text = result.ToString();
    }
}
}
