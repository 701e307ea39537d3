/*
 * Builds the mail list from Game.playermail and rebuilds it whenever the mail data changes.
 * OnEnable subscribes to the update event and draws the list once, and OnDisable unsubscribes.
 * UpdateList clears the grid and adds one MailItem row per mail. Each row gets its title, sender,
 * content and age, plus up to five reward slots.
 */
using UnityEngine;
using Beltefen;
using System.Collections.Generic;

namespace Game
{
    public class MailListUI : MonoBehaviour
    {
        private bool m_Initialized = false;

        public UIGrid m_ListGridRoot;	// 预先制作一个无限滚动的Grid结构，跟滚动条同级
        public GameObject m_ListItemPrefab; // 预先制作的列表项预设


        void Start()
        {
        }


        void Update()
        {
        }
        void OnEnable()
        {
            Game.playermail.OnPlayerMailUpdate += OnMailUpdate;
            UpdateList();
        }

        void OnDisable()
        {
            Game.playermail.OnPlayerMailUpdate -= OnMailUpdate;
        }


        void OnMailUpdate()
        {
            UpdateList();
        }
        /// <summary>
        /// 更新邮件列表
        /// </summary>
        public void UpdateList()
        {
            // childCount must fall on each pass for this loop to end, so it relies on
            // NGUITools.Destroy taking the child off the grid at once.
            while (m_ListGridRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
            }
            // 分离的子节点，会被析构
            m_ListGridRoot.transform.DetachChildren();
            List<Transform> childs = m_ListGridRoot.GetChildList();
            // 只是清空列表
            childs.Clear();

            int count = Game.playermail.MailCount;
            // With no mail the grid is left empty and Reposition is skipped.
            if (count == 0)
            {
                return;
            }

            foreach (KeyValuePair<ulong, PlayerMailData> kvp in Game.playermail.m_PlayerMails)
            {
                AddMailToList(kvp.Value);
            }

            if (count > 0)
            {
                this.m_ListGridRoot.Reposition();
            }
        }

        private void AddMailToList(PlayerMailData MailData)
        {
            ulong MailId = MailData.m_MailId;
            GameObject itemObj = NGUITools.AddChild(this.m_ListGridRoot.gameObject, this.m_ListItemPrefab);
            MailItem itemScript = itemObj.GetComponent<MailItem>();
            itemScript.m_MailId = MailId;
            itemScript.m_MailTitle.text = MailData.m_title;
            itemScript.m_MailFrom.text = MailData.m_fromname;
            itemScript.m_MailFromId = MailData.m_fromid;
            itemScript.m_MailContent.text = MailData.m_content;

            // 计算时间询问
            int cfgtime = (int)(Game.GetNowSeconds() - MailData.m_StartTime);
            // The age is the seconds since the mail's start time, for example 7200, formatted by
            // TransformSecondToStr with a fixed suffix appended.
            string strday = Game.TransformSecondToStr(cfgtime);
            itemScript.m_MailDayTime.text = "" + strday + "前";

            bool d = false;
            int c = 0;
            // Only entries with a positive id and count fill slots, packed from slot 0. The prefab
            // therefore needs a slot for every such entry and at least five slots in all.
            foreach (ItemHelper h in MailData.m_items)
            {
                if (h.itemid > 0 && h.itemcount > 0)
                {
                    d = true;
                    itemScript.m_RewardItem[c].SetItemCount(h.itemid, h.itemcount);
                    ++c;
                }
            }
            // Slots after the last filled one, up to index 4, are hidden; with two rewards, slots
            // 2 to 4 are hidden.
            for (int i = c; i < 5; ++i)
            {
                itemScript.m_RewardItem[i].gameObject.SetActive(false);
            }
            // 有奖励
            if (d)
            {
                // Mail with rewards shows the reward widget and hides delete. Mail without rewards
                // shows delete and leaves the reward widget as the prefab set it.
                itemScript.m_RewardWidget.gameObject.SetActive(true);
                itemScript.m_DelMail.gameObject.SetActive(false);
            }
            else
            {
                itemScript.m_DelMail.gameObject.SetActive(true);
            }
        }

        public void OnCancelClicked()
        {
            UiManager uiManager = Global.GetUiManager();
            uiManager.ClosePanel(UI_NAME.MAIL_UI);
        }
    }
}
