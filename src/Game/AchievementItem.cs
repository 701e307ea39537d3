/*
 * Displays one achievement group as a list row and sends the reward claim for it. SetIt picks
 * which level to show from the player's record, fills the labels and progress bar, and chooses
 * between a status label and a take button. It also stores the group id that OnRewardClicked and
 * AchievementClassContent.RefreshContent read back.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
	public class AchievementItem : MonoBehaviour {

		public UILabel 			m_AchievementName;
		public UILabel			m_AchievementDescription;
		public UILabel			m_AchievementReward;
		public UILabel			m_AchievementProcessLable;
		public UISprite			m_AchievementProcessBar;
		public UILabel			m_AchievementPoint;
        public UILabel          m_Action;
        public GameObject       m_TakeButton;

		public int				m_GroupId;

		void Start () {
		
		}
		
		void Update () {
		
		}

        public void OnRewardClicked()
        {
            RequestAchievementReward rReq = new RequestAchievementReward();
            rReq.achieve_group_id = m_GroupId;

            network.Send(rReq);

            UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
            // When the reward text contains "(C)", a crystal fly effect starts from the reward
            // label under the UI root; the request is sent either way.
            if(m_AchievementReward.text.IndexOf("(C)") != -1)
                Game.bag.CreateFlyCrystal(m_AchievementReward.gameObject, root.gameObject);
        }

		public void SetIt(int group, PlayerAchievementData d)
		{
            // A group the player has no record for is shown as level 0 with value 0.
            if (d == null)
            {
                d = new PlayerAchievementData();
                d.achieve_group_id = group;
                d.achieve_rewardlevel = 0;
                d.achieve_value = 0;
            }

            m_GroupId = group;

			int level = 0;

			int maxlevel = AchievementMgr.GetMaxLevelOfAchievementGroup(group);
			// Shows the next level while one remains, otherwise the last reached level; e.g. with
			// max 5, reward level 2 shows level 3 and reward level 5 shows level 5.
			if(d.achieve_rewardlevel < maxlevel)
			{
				level = d.achieve_rewardlevel + 1;
			}
			else
			{
				level = d.achieve_rewardlevel;
			}

			Achievement achievement = AchievementMgr.GetAchievement(group, level);
            // With no table entry for this level, the row keeps whatever it showed before.
            if (achievement == null)
                return;

			m_AchievementName.text = achievement.name;
			m_AchievementDescription.text = achievement.description;
			m_AchievementReward.text = achievement.reward;

			m_AchievementProcessLable.text = d.achieve_value.ToString()+"/"+achievement.value.ToString();
			m_AchievementProcessBar.fillAmount = (float)d.achieve_value / (float)achievement.value;

			m_AchievementPoint.text = achievement.achieve.ToString();

            // Level equals the reward level only once all levels are claimed, which gives the
            // green done label. Otherwise a met target shows the take button and an unmet one
            // shows the yellow in-progress label.
            if (level == d.achieve_rewardlevel)
            {
                m_Action.gameObject.SetActive(true);
                m_TakeButton.gameObject.SetActive(false);
                m_Action.text = "[00ff00]已完成[-]";
            }
            else
            {
                if (d.achieve_value >= achievement.value)
                {
                    m_Action.gameObject.SetActive(false);
                    m_TakeButton.gameObject.SetActive(true);
                }
                else
                {
                    m_Action.gameObject.SetActive(true);
                    m_TakeButton.gameObject.SetActive(false);
                    m_Action.text = "[ffff00]进行中[-]";
                }

            }
		}
	}
}
