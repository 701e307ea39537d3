/*
 * Panel listing the day's bounty quests. OnEnable subscribes OnShow to the hook's
 * onDayQuestingRefresh and builds the list, OnDisable unsubscribes, so the list is rebuilt on each
 * refresh only while the panel is shown. Update shows the time left until the next refresh, and a
 * row click raises OnSelectItemClieked and closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using Beltefen;


namespace Game
{
    public class QuestSelectList : MonoBehaviour
    {

        void Start()
        {

        }

        
        void Update()
        {
            // Seconds left in a 600 second period counted from the last refresh time; a refresh at
            // 1000 with the clock at 1250 gives 350. Nothing clamps it, so after 600 seconds the
            // value passed on is negative.
            int time = 600 - (int)(Game.GetNowSeconds() - Game.onhook.m_QuestingRefreshTime);
            m_LeftTime.text = Game.TransformSecondToStr(time);
        }

        void OnDisable()
        {
            // Pairs with the subscription in OnEnable, so a hidden panel is not rebuilt by refresh
            // events.
            Game.onhook.onDayQuestingRefresh -= OnShow;
        }
        #region 对外接口
        void OnEnable()
		{
            // Subscribing before the first OnShow means a refresh raised afterwards redraws the
            // list.
            Game.onhook.onDayQuestingRefresh += OnShow;
            OnShow();
        }

        public delegate void ItemClickedHandler(int id);
        public event ItemClickedHandler OnSelectItemClieked;
        
        private void OnShow()
        {
            // The loop ends only if each call takes child 0 out of the grid's transform, so
            // childCount must fall on every pass.
            while (m_ListGridRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
            }
            m_ListGridRoot.transform.DetachChildren();
            List<Transform> childList = m_ListGridRoot.GetChildList();
            childList.Clear();
            // Counts only quest ids that resolve to a quest, so unknown ids neither get a row nor
            // count.
            int count = 0;
            foreach (int id in Game.onhook.m_DayQuestings)
            {
                Quest quest = Game.questmgr.GetQuest(id);
                if (quest == null)
                {
                    Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "no quest for " + id);
                    continue;
                }
                else
                {
                    string reward = string.Empty;
                    // The first five reward slots are read, so m_Rewards needs at least five
                    // entries. Slots with a zero or negative id or count are skipped; the fixed
                    // ids below give currency labels, other ids are looked up as items, and an
                    // unknown item adds only the separator. Slots (666, 100) and (777, 5) give
                    // "金币*100; 钻石*5; ".
                    for (int i = 0; i < 5; i++)
                    {
                        int goodsId = quest.m_Rewards[i].m_Id;
                        int goodsCount = quest.m_Rewards[i].m_Count;
                        if (goodsId > 0 && goodsCount > 0)
                        {
                            if (goodsId == 555)
                            {
                                reward += "荣誉*" + goodsCount.ToString();
                            }
                            else if (goodsId == 666)
                            {
                                reward += "金币*" + goodsCount.ToString();
                            }
                            else if (goodsId == 777)
                            {
                                reward += "钻石*" + goodsCount.ToString();
                            }
                            else if (goodsId == 888)
                            {
                                reward += "勇气*" + goodsCount.ToString();
                            }
                            else if (goodsId == 999)
                            {
                                reward += "威望*" + goodsCount.ToString();
                            }
                            else
                            {
                                ItemData data = Game.itemmgr.GetItemData(goodsId);
                                if (data != null)
                                {
                                    reward += data.name + "*" + goodsCount.ToString();
                                }
                            }

                            reward += "; ";
                        }
                    }

                    GameObject listItemObj = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);

                    SetListItem(listItemObj.gameObject, quest.m_QuestName, quest.m_NeedPoint, reward, id);
                    count++;
                }
            }
            // Shows the rows built out of 5; three found quests give "今天悬赏任务还剩余3/5".
            if (count == 0)
            {
                m_QuestingInfo.text = "今天悬赏任务已全部完成";
            }
            else
            {
                m_QuestingInfo.text = "今天悬赏任务还剩余" + count + "/5";
            }
            m_ListGridRoot.Reposition();
        }

		void OnPlayerInfoUpdate()
		{

		}


		/// <summary>
		/// Fills the row's labels, with needpoint shown in the "Time" label, and links the row's
		/// QuestInSelectList to this panel and quest id.
		/// </summary>
		void SetListItem(GameObject item, string name, int needpoint, string RewardString, int Id)
		{
            item.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = "icon_task";
			item.transform.FindChild("Name").GetComponent<UILabel>().text = name;
			item.transform.FindChild("RewardContent").GetComponent<UILabel>().text = RewardString;
			item.transform.FindChild("Time").GetComponent<UILabel>().text = needpoint.ToString();
			item.transform.GetComponent<QuestInSelectList>().m_QuestId = Id;
			item.transform.GetComponent<QuestInSelectList>().m_SelectList = this;
		}

		void InitList()
		{
			Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "PharmacyQuestSelectList Start!!");

			int cnt = Game.questmgr.GetQuestCount();
			for (int i = 1; i <= cnt; i++)
			{
				Quest quest = Game.questmgr.GetQuest(i);
				if (quest == null)
				{
					Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "no smithing quest for " + i);
					continue;
				}
				string rewardString = "啥也没有，不能确定需要啥";
				GameObject listItemObj = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
				listItemObj.name = "A_" + name;

				SetListItem(listItemObj, quest.m_QuestName, 1000, rewardString, i);
			}

			if (cnt > 0)
			{
				m_ListGridRoot.Reposition();
			}

			m_Initialized = true;
		}

		#endregion

		#region 按钮
		public void OnOkClicked()
		{

		}


		/// <summary>
		/// 取消
		/// </summary>
		public void OnCancelClicked()
		{
			UiManager uiMgr = Global.GetUiManager();
			uiMgr.ClosePanel(UI_NAME.QUEST_SELECTOR);
		}

		public void SetFilter()
		{

		}

		public void OnListItemClicked(int id)
		{
			// Negative ids are ignored; otherwise subscribers are told first and then the panel is
			// closed.
			if (id < 0)
			{
				return;
			}
            if (OnSelectItemClieked != null)
            {
                OnSelectItemClieked(id);
            }

            OnCancelClicked();
        }

        /// <summary>
        /// Only sends the request; the list is redrawn when onDayQuestingRefresh is raised, not
        /// here.
        /// </summary>
        public void OnRefreshButton()
        {
            // 再刷悬赏
            RefreshQuestingList req = new RefreshQuestingList();
            Game.network.Send(req);
        }
        #endregion

        #region 本地属性

        public UIGrid m_ListGridRoot;   // 列表式根节点
		public GameObject m_ListItemPrefab;  // 列表item模式
        public MonoBehaviour m_UiMamager;

        public UILabel m_QuestingInfo;
        public UILabel m_LeftTime;

        private MonsterPetUI m_MonsterPetUI;

        private bool m_Initialized = false;
		#endregion
	}
}
