/*
 * One row of the challenge log. Set fills the labels from the challenge manager's info for a
 * challenge id and colours the level against the player's level. The help and reward buttons pass
 * the stored id back to the challenge manager.
 */
namespace Game
{
    using UnityEngine;

    public class ChallengeLogChallenge : MonoBehaviour
    {
        public UILabel  m_Id;
        public UILabel  m_QuestName;
        public UILabel  m_Goal;
        public UILabel  m_Level;
        public UILabel  m_Reward;
        public GameObject m_GuideButton;
        public GameObject m_Finished;
        private Challenges m_challengeId;
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
	    
        }

        public void OnHelpClicked()
        {
            // Help logs a branch-line task start under the shown quest name, asks the manager for
            // help with the stored challenge, then closes the book panel.
            Game.GATaskBegin(m_QuestName.text, DCTaskType.DC_BranchLine);
            Game.player.m_ChallengeManager.HelpChallenge(m_challengeId);
            Global.GetUiManager().ClosePanel(UI_NAME.CAIN_S_BOOK);
        }

        public void OnRewardClicked()
        {
            Game.player.m_ChallengeManager.OnRewardClicked((int)m_challengeId);
        }

        public void Set(Challenges step)
        {
            // Each Set shows the guide button and hides the finished mark, whatever the row showed
            // before.
            m_GuideButton.SetActive(true);
            m_Finished.SetActive(false);

            m_challengeId = step;
            string name;
            string goal;
            int level;
            string item;

            Game.player.m_ChallengeManager.GetChallengeInfo(step, out name, out goal, out level, out item);

            m_Id.text = ((int)step).ToString();
            m_QuestName.text = "[b]" + name + "[/b]";
            m_Goal.text = goal;
            // A level of -1 shows "--" and leaves the label's colour as it was.
            if (level == -1) {
                m_Level.text = "--";
            }
            else
            {
                m_Level.text = level.ToString();
                // With the player at level 10, a level of 10 or lower is green, 11 to 15 is
                // yellow, and 16 or more is red.
                if (level <= Game.player.Level)
                {
                    m_Level.color = Color.green;
                }
                else if(level > Game.player.Level + 5)
                {
                    m_Level.color = Color.red;
                }
                else if (level > Game.player.Level)
                {
                    m_Level.color = Color.yellow;
                }
            }
            m_Reward.text = item;
        }
    }
}
