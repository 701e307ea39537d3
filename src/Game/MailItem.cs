/*
 * Holds the widgets of one mail row and sends requests for that mail. OnGetRewardMail sends a
 * RewardMail message and OnDelRewardMail sends a DeleteMail message. Both are keyed by m_MailId,
 * which MailListUI sets when it builds the row.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
	public class MailItem : MonoBehaviour {

		public ulong m_MailId = 0;
        public ulong m_MailFromId;

		public UILabel m_MailTitle;
		public UILabel m_MailFrom;
		public UILabel m_MailDayTime;
		public UILabel m_MailContent;
		public UIButton m_GetReward;
		public UIButton m_DelMail;
		public UIWidget m_RewardWidget;
		public MailRewardItem[] m_RewardItem;
		
		public void OnGetRewardMail()
		{
			RewardMail msg = new RewardMail();
			msg.mailid = m_MailId;
			Game.network.Send(msg);
		}
		
		public void OnDelRewardMail()
		{
			DeleteMail msg = new DeleteMail();
			msg.mailid = m_MailId;
			Game.network.Send(msg);
		}
	}
}
