/*
 * One ranking row showing a player's rank, name, value and head icon; clicking the icon requests
 * that player's data using the stored player guid.
 */
namespace Game
{
    using UnityEngine;

    public class FightValueItem : MonoBehaviour
    {
        public UILabel m_Rank;
        public UILabel m_PlayerName;
        public UILabel m_Value;
        public UISprite m_HeadIcon;
        [HideInInspector]
        public ulong m_PlayerGuid;

        public void OnIconClicked()
        {
            Game.hyper.RequestPlayerHyper(m_PlayerGuid);
        }
    }
}
