/*
 * Drives the achievement screen: six class buttons, each with a point label, fill bar and red dot,
 * plus a detail panel for one class. Refresh either asks the server for the achievement data or,
 * once it is loaded, sums claimed points per class and marks classes that have a reward ready to
 * take. While enabled, the screen listens for player updates. On an achievement update it reruns
 * Refresh and, if a class is open, refreshes that detail panel with the new totals.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
	public class AchievementUi : MonoBehaviour {

		public UILabel[]			m_ProcessLable;
		public UISprite[]			m_ProcessSprite;
        public GameObject[]         m_RedDot;

		public AchievementClassContent 	m_ClassContent;

		/// <summary>
		/// Both arrays are indexed by (int)AchievementClass, so class values must lie between 0 and
		/// 5.
		/// </summary>
		private int[] maxPointOfClass = new int[6];
		private int[] nowPointOfClass = new int[6];

        private bool m_ContentShowed = false;
        private AchievementClass m_CurrentContentClass;
	
		void Start () {
		
		}
		
		void Update () {

		}

		void Refresh()
		{
			if(player.m_Achievement == null)
			{
				// Without data only a request goes out; the current totals keep their last values,
				// zero on first open, until a later Refresh finds the data.
				PlayerAchievementRequest rReq = new PlayerAchievementRequest();
				network.Send(rReq);
			}
			else
			{
                for (int i = 0; i < 6; ++i)
                {
                    nowPointOfClass[i] = 0;
                    m_RedDot[i].SetActive(false);
                }
				foreach(PlayerAchievementData d in player.m_Achievement.achieves)
				{
					AchievementClass aclass = AchievementMgr.GetClassOfGroup(d.achieve_group_id);
					// Points count the claimed reward level, while the red dot looks one level
					// ahead: a next level whose value is already reached means a reward can be
					// taken.
					int p = AchievementMgr.GetAchievementPoint(d.achieve_group_id, d.achieve_rewardlevel);
					nowPointOfClass[(int)aclass] += p;

                    Achievement achievement = AchievementMgr.GetAchievement(d.achieve_group_id, d.achieve_rewardlevel + 1);
                    if (achievement != null && achievement.value <= d.achieve_value)
                        m_RedDot[(int)aclass].SetActive(true);
				}
			}

			for(int i=0; i<6; ++i)
			{
				maxPointOfClass[i] = AchievementMgr.GetFullClassAchievementPoint(i);
			}

			// Only as many entries as both arrays hold are filled, so shorter inspector arrays are
			// not overrun.
			int count = Mathf.Min(6, m_ProcessLable.Length);
			count = Mathf.Min(count, m_ProcessSprite.Length);

			for(int i=0;i<count; ++i)
			{
				m_ProcessLable[i].text = nowPointOfClass[i].ToString()+"/"+maxPointOfClass[i];
				// A class with zero total points shows an empty bar instead of dividing by zero.
				if(maxPointOfClass[i] == 0)
				{
					m_ProcessSprite[i].fillAmount = 0;
				}
				else
				{
					m_ProcessSprite[i].fillAmount = (float)(nowPointOfClass[i]) / (float)(maxPointOfClass[i]);

				}

			}
		}

		void OnEnable()
		{
			m_ClassContent.gameObject.SetActive(false);
            m_ContentShowed = false;

			player.OnPlayerUpdate += new PlayerManager.PlayerDataUpdateHandler(player_OnPlayerUpdate);
			Refresh();
		}

		void player_OnPlayerUpdate (PlayerManager.UpdateType type, int diff, int param)
		{
			if(type == PlayerManager.UpdateType.ACHIEVEMENT_UPDATE)
			{
				Refresh();

				if(m_ContentShowed)
					m_ClassContent.RefreshContent(maxPointOfClass[(int)m_CurrentContentClass], nowPointOfClass[(int)m_CurrentContentClass]);
			}
		}

		void OnDisable()
		{
			// Removing a new delegate works because delegates to the same method on the same
			// object compare equal.
			player.OnPlayerUpdate -= new PlayerManager.PlayerDataUpdateHandler(player_OnPlayerUpdate);
		}

		void OnAchievementClassClicked(AchievementClass c)
		{
			m_ClassContent.gameObject.SetActive(true);
            m_ContentShowed = true;
            m_CurrentContentClass = c;
			m_ClassContent.SetClassContent(maxPointOfClass[(int)c], nowPointOfClass[(int)c], c);
		}

		public void OnAchievementClass1Clicked()
		{
			OnAchievementClassClicked(AchievementClass.ACHIEVE_PLAYER);
		}

		public void OnAchievementClass2Clicked()
		{
			OnAchievementClassClicked(AchievementClass.ACHIEVE_SOULAEQUIP);
		}
		public void OnAchievementClass3Clicked()
		{
			OnAchievementClassClicked(AchievementClass.ACHIEVE_ATTRIBUTE);
		}

		public void OnAchievementClass4Clicked()
		{
			OnAchievementClassClicked(AchievementClass.ACHIEVE_BATTLE);

		}
		public void OnAchievementClass5Clicked()
		{
			OnAchievementClassClicked(AchievementClass.ACHIEVE_PRODUCT);
		}
		
		public void OnAchievementClass6Clicked()
		{
			OnAchievementClassClicked(AchievementClass.ACHIEVE_OTHER);
		}

        public void OnBackClicked()
        {
            m_ClassContent.gameObject.SetActive(false);
            m_ContentShowed = false;
        }

		public void OnCloseClicked()
		{
			UiManager mgr = Global.GetUiManager();
            mgr.ClosePanel(UI_NAME.ACHIEVEMENT);
		}
	}
}
