/*
 * Fills one battle-log row with a sentence naming both players, ending with the win phrase when
 * log.win is positive and the loss phrase otherwise.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
    public class ArenaLog : MonoBehaviour
    {
        public UILabel m_Label;

        public void SetContent(Beltefen.ArenaLog log)
        {
            string content = "[" + log.source_playername + "]在与[" + log.target_playername + "]的战斗中";
            if (log.win > 0)
            {
                content += "胜利了!";
            }
            else
            {
                content += "失败了!";

            }
            m_Label.text = content;
        }
    }
}
