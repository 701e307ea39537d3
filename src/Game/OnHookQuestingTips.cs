/*
 * Popup describing one questing entry: name, icon, description, required time and a coin reward
 * taken from the quest's money factor.
 */
using UnityEngine;
using Beltefen;

namespace Game{
	public class OnHookQuestingTips : MonoBehaviour {
		public UILabel m_itemname;
		public UISprite m_icon;
		public UILabel m_Rewards;
		public UILabel m_description;
		public UILabel m_timeslabel;
		public UILabel m_timelabel;

		// Use this for initialization
		void Start () {
				}
		
		// Update is called once per frame
		void Update () {
				
		}

		public void ShowQuestingTips(QuestingListData onhookdata)
		{
			// A missing quest logs and returns before activation, so the popup is not opened.
			Quest questdata = Game.questmgr.GetQuest(onhookdata.id);
			if (questdata == null)
			{
				Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, " no Quest for " + onhookdata.id);
				return;
			}

			// The factor is truncated toward zero, so 12.7 gives 12 coins.
			int count = (int)(questdata.m_MoneyFactor*1.0f);
			string award = "金币*" + count.ToString();
			m_itemname.text = questdata.m_QuestName;
			m_icon.spriteName = questdata.m_Icon;
			m_description.text = questdata.m_Description;
			m_timelabel.text = Game.TransformSecondToStr(questdata.m_NeedPoint);
			m_Rewards.text = award;
			gameObject.SetActive(true);
		}
		//Responded
		public void OnCloseClicked()
		{
			gameObject.SetActive(false);
		}
	}
}
