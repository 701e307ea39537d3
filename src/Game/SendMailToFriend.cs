using UnityEngine;

namespace Game
{
    /// <summary>
    /// Mail form for one friend; the recipient is fixed by OnShowSendMail before the form becomes
    /// visible.
    /// </summary>
    public class SendMailToFriend : MonoBehaviour
    {
        //邮件标题
        public UIInput m_InputTitle;
        //邮件内容
        public UIInput m_InputContent;
        //发送按钮
        public UIButton m_Send;
        //关闭按钮
        public UIButton m_Cancel;

        ulong m_FriendGuid;

        public void OnShowSendMail(ulong friendguid)
        {
            m_FriendGuid = friendguid;
            gameObject.SetActive(true);
        }
        public void OnClickCancel()
        {
            gameObject.SetActive(false);
        }
        /// <summary>
        /// Builds the mail from the two inputs with no length or empty check. Mail id and start
        /// time go out as 0. Mail goes out without attachments.
        /// </summary>
        public void OnClickSendMailToFriend()
        {
            string strTitle = m_InputTitle.value;
            string strcontent = m_InputContent.value;

            Beltefen.SendMail sendMail = new Beltefen.SendMail();
            sendMail.mail = new Beltefen.MailData();
            sendMail.mail.starttime = 0;
            sendMail.mail.mailid = 0;
            sendMail.mail.mail_ownerid = m_FriendGuid;
            sendMail.mail.mail_title = strTitle;
            sendMail.mail.mail_content = strcontent;
            sendMail.mail.mail_fromid = Game.player.Guid;
            sendMail.mail.mail_fromname = Game.player.Name;

            Game.network.Send(sendMail);

            // Closing the form reuses the cancel path, but the input text is not cleared.
            OnClickCancel();
        }

    }    
}
