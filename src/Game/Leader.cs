/*
 * Fills one leader row of the ranking list from a name, rank, prestige value and player id.
 * Callers pass an empty name to blank the row. The rank chooses both the badge and a title, and
 * prestige is shown divided by 100.
 */
using UnityEngine;

namespace Game
{    /// <summary>
    /// 动态军阶的每个领袖的信息
    /// </summary>
    public class Leader : MonoBehaviour
    {
        public UISprite m_RankIcon;
        public UILabel m_RankText;
        public UILabel m_PlayerName;
        public UILabel m_Prestige;
        public UILabel m_Title;

        /// <summary>
        /// Id of the player in this row. It is stored even when the row is blanked.
        /// </summary>
        private ulong m_Guid;
        void Start()
        {

        }

        void Update()
        {

        }

        public void SetIt(string name, int rank, int prestige, ulong guid)
        {
            // An empty name clears every label and the icon, but the id is still recorded.
            if (name == string.Empty)
            {
                m_PlayerName.text = string.Empty;
                m_Guid = guid;
                m_RankIcon.spriteName = string.Empty;
                m_RankText.text = string.Empty;
                m_Prestige.text = string.Empty;
                m_Title.text = string.Empty;
                return;
            }

            m_PlayerName.text = name;
            m_Guid = guid;

            // Ranks up to 3 get their own sprite, so rank 2 gives "rank2". Higher ranks show a
            // generic circle with the number as text.
            if (rank <= 3)
            {
                m_RankIcon.spriteName ="rank"+ rank.ToString();
                m_RankText.text = string.Empty;
            }
            else
            {
                m_RankIcon.spriteName = "circle_golden";
                m_RankText.text =rank.ToString();
            }

            // Integer division drops the remainder, so 12345 is shown as 123.
            m_Prestige.text =( prestige / 100).ToString();

            // Rank 1, ranks 2–3 and ranks 4–6 each get a fixed title; any other rank gets none.
            if (rank == 1)
            {
                m_Title.text = "大元帅";
            }
            else if (rank >= 2 && rank <= 3 )
            {
                m_Title.text = "元帅";
            }
            else if (rank >= 4 && rank <= 6 )
            {
                m_Title.text = "统帅";
            }
            else
            {
                m_Title.text = string.Empty;
            }
        }
    }
}
