/*
 * Drives the questing panel for one onhook slot, chosen by m_index. It shows the quest in progress
 * with its remaining points, time and progress bar, the queue of waiting quests, and the row of
 * assigned pets. OnEnable draws everything through Show and then subscribes to three onhook
 * manager events, each of which redraws one part; OnDisable removes the same handlers. Update
 * counts the current quest down locally once a second by subtracting the slot's total power.
 * Choices made in the quest and pet selector panels are not applied locally but sent over the
 * network as AddQuestingID, OnhookPetList, OverOnhook or QuestingIDList messages.
 */
using System.Collections.Generic;
using UnityEngine;
using Beltefen;
using System;
using UnityEngine.UI;

namespace Game
{
    public class QuestingView : MonoBehaviour
    {
        /// <summary>
        /// Slot index used for the cell, power and container lookups in this view.
        /// </summary>
        private int m_index;  //onhost index
        private int m_onhookid;
        /// <summary>
        /// Seconds gathered since the last local countdown tick. Update only adds to it while the
        /// slot holds a quest, and resets it after each tick.
        /// </summary>
        private float t = 0.0f;

        public UILabel m_TotalPower;
        public UILabel m_RemainTime;
        public UISlider m_Progress;
        public UILabel m_QuestingListCount;

        /// <summary>
        /// Slot widgets for the waiting queue. RefreshtWaitingListData indexes them up to
        /// m_QuestingListSize, so the array must be at least that long.
        /// </summary>
        public ItemInOnhook[] m_ItemInQuesting;
        public HeadInOnhook[] m_MonsterPets;

        private MainSceneManager m_MainSceneManager;
        private QuestSelectList m_QuestSelectList;
        private MonsterSelectList m_MonsterPetSelectList;

        public UIGrid m_ListGridRoot;
        public GameObject m_ListItemPrefab;

        public UIGrid m_MonsterListGridRoot;
        public GameObject m_MonsterListItemPrefab;

        public BuildLevelUp m_BuildLevelUp;

        /// <summary>
        /// Local copy of the waiting queue, read by RefreshtWaitingListData, DeleteWaitingItem,
        /// OnSaveItemList and the size check in OnEventSelectItem. ShowOnhookIDList does not use it
        /// and draws from the onhook container instead.
        /// </summary>
        List<QuestingListData> m_OnHookList = new List<QuestingListData>();


        void Start()
        {
            m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();
        }

        // Update is called once per frame
        void Update()
        {
            //根据客户端剩余时间，更新界面处理
            OnHookCellData cell_data = Game.onhook.GetOnHookCellByState(State.QUESTING, m_index);
            // A missing cell stops the countdown for this frame without touching t.
            if (cell_data == null) return;
            if (cell_data.m_OnHookID != -1)
            {
                t += Time.deltaTime;
                // Ticks at most once per frame once more than a second has gathered. Any time
                // beyond the second is dropped when t is reset.
                if (t > 1.0f)
                {
                    Quest quest = Game.questmgr.GetQuest(cell_data.m_OnHookID);
                    // If the quest is unknown, t is not reset, so the lookup is retried every
                    // frame.
                    if (quest == null)
                    {
                        return;
                    }
                    int total_power = Game.onhook.GetTotalPowerByState(State.QUESTING, m_index);
                    // Example with total power 30 and 100 points left: successive ticks give 70,
                    // 40 and 10, then -20, which is clamped to 0 below.
                    cell_data.m_LeftPoint -= total_power;
                    if (cell_data.m_LeftPoint <= 0)
                    {
                        // The clamp keeps ShowRemain from getting a negative remainder, so neither
                        // the time nor the bar goes below zero or past full.
                        cell_data.m_LeftPoint = 0;
                    }
                    ShowRemain(cell_data, quest);
                    t = 0.0f;
                }
            }
        }

        void OnEnable()
        {
            // Drawing before subscribing fills the panel from the manager's current data even if
            // no update event fires.
            Show();
            //添加监听
            Game.onhook.OnhookCurUpdate += UpdateOnhookCurData;
            Game.onhook.OnHookIDListUpdate += UpdateOnhookIDList;
            Game.onhook.OnHookPetListUpdate += UpdateOnhookPetList;
        }

        void OnDisable()
        {
            //移除监听
            Game.onhook.OnhookCurUpdate -= UpdateOnhookCurData;
            // Removing the same handlers stops the manager from calling into a disabled view.
            Game.onhook.OnHookIDListUpdate -= UpdateOnhookIDList;
            Game.onhook.OnHookPetListUpdate -= UpdateOnhookPetList;
        }

        void OnDestroy()
        {

        }

        /// <summary>
        /// Each of these three handlers forwards one manager event to the redraw for that part of
        /// the panel.
        /// </summary>
        public void UpdateOnhookCurData()
        {
            ShowCurOnhookInfo();
        }

        public void UpdateOnhookIDList()
        {
            ShowOnhookIDList();
        }

        public void UpdateOnhookPetList()
        {
            ShowMonsterPetList();
        }

        public void Show()
        {
            ShowOnhookIDList();
            ShowCurOnhookInfo();
            ShowMonsterPetList();
        }

        /// <summary>
        /// Needs a non-null cell for this slot, since cell_data is read here without the null check
        /// that Update makes. An id of -1 marks the slot as idle.
        /// </summary>
        public void ShowCurOnhookInfo()
        {
            OnHookCellData cell_data = Game.onhook.GetOnHookCellByState(State.QUESTING, m_index);
            int total_power = Game.onhook.GetTotalPowerByState(State.QUESTING, m_index);
            m_TotalPower.text = total_power.ToString();
            if (cell_data.m_OnHookID == -1)
            {
                //空闲
                m_RemainTime.text = string.Empty;
                m_Progress.value = 0;
            }
            else
            {
                // The quest id is read from the container's m_CurQuesting for this slot, while the
                // remaining points shown come from cell_data.
                OnHookCellData question = Game.onhook.m_QuestingContainer[m_index].m_CurQuesting;
                int smith_id = question.m_OnHookID;
                Quest quest = Game.questmgr.GetQuest(smith_id);
                if (quest == null)
                {
                    Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "QuestSummary::SetActorData no Quest for " + smith_id);
                    // On an unknown quest the labels keep their previous text and m_onhookid is
                    // not updated.
                    return;
                }
                m_onhookid = smith_id;
                ShowRemain(cell_data, quest);


            }
        }

        /// <summary>
        /// Remaining seconds are points left divided by total power, using integer division. For
        /// example, 300 points at power 20 give 15 seconds, followed by "(300/NeedPoint)". With no
        /// power the label shows a prompt instead of a time, but the progress bar is still set.
        /// </summary>
        public void ShowRemain(OnHookCellData cur_celldata, Quest Data_)
        {
            int total_power = Game.onhook.GetTotalPowerByState(State.QUESTING, m_index);
            if (total_power == 0)
            {
                //暂无苦力
                m_RemainTime.text = "请添加奴隶";
            }
            else
            {
                int leftsecond = cur_celldata.m_LeftPoint / total_power;
                string timer = Game.TransformSecondToStr(leftsecond) + "(" + cur_celldata.m_LeftPoint.ToString() + "/" + Data_.m_NeedPoint + ")";
                m_RemainTime.text = timer;
            }

            // Progress is the used fraction of the quest's points: 300 left of 1200 gives 1 - 0.25
            // = 0.75.
            m_Progress.value = 1 - (float)cur_celldata.m_LeftPoint / Data_.m_NeedPoint;
        }

        /// <summary>
        /// Rebuilds the queue grid from the container's m_QuestingIDlist, not from m_OnHookList.
        /// </summary>
        public void ShowOnhookIDList()
        {
            //order need deleted 
            while (m_ListGridRoot.transform.childCount > 0)
            {
                // The loop always takes child 0, so it depends on each destroyed child leaving the
                // transform's children straight away.
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
            }
            m_ListGridRoot.transform.DetachChildren();
            List<Transform> needdellist = m_ListGridRoot.GetChildList(false);
            needdellist.Clear();

            //add new object
            int questsize = Game.player.m_QuestingListSize;
            int num = Game.onhook.m_QuestingContainer[m_index].m_QuestingIDlist.Count;
            // The count covers every queued entry, including ids of 0 or below that get no row.
            m_QuestingListCount.text = num + "/" + questsize;

            foreach (QuestingListData onhook_ in Game.onhook.m_QuestingContainer[m_index].m_QuestingIDlist)
            {
                int id = onhook_.id;
                // Ids of 0 or below are skipped and produce no row.
                if (id > 0)
                {
                    Quest quest = Game.questmgr.GetQuest(id);
                    if (quest == null)
                    {
                        Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "QuestSummary::SetOnhookData no Recipe for " + id);
                        // An unknown quest stops the rebuild here, so later entries get no row and
                        // the grid is not repositioned.
                        return;
                    }
                    GameObject go = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
                    QuestItem item = go.transform.GetComponent<QuestItem>();
                    if (item != null)
                    {
                        item.SetItem(quest);
                    }
                }
            }
            m_ListGridRoot.Reposition();
        }

        /// <summary>
        /// Resets every queue widget, then fills the first m_QuestingListSize slots from
        /// m_OnHookList and counts the filled ones. For example, queue [5, 0, 8] with size 4
        /// activates four slots, fills slots 0 and 2, and shows "2/4".
        /// </summary>
        public void RefreshtWaitingListData()
        {
            foreach (var item in m_ItemInQuesting)
            {
                item.ResetItemInOnHook();
            }

            int j = 0;
            int questsize = Game.player.m_QuestingListSize;
            int num = 0;
            for (j = 0; j < questsize; ++j)
            {
                m_ItemInQuesting[j].gameObject.SetActive(true);
                // Slots past the end of the list, or holding an id of 0 or below, stay reset and
                // are left out of the count.
                if (j < m_OnHookList.Count && m_OnHookList[j].id > 0)
                {
                    //show quest
                    Quest quest = Game.questmgr.GetQuest(m_OnHookList[j].id);
                    if (quest == null)
                    {
                        Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "QuestSummary::SetActorData no Quest for " + m_OnHookList[j].id);
                        // Returning here leaves the count label unchanged and the later slots
                        // unfilled.
                        return;
                    }
                    m_ItemInQuesting[j].SetQuestingInonHook(quest);
                    num++;
                }
            }
            m_QuestingListCount.text = num.ToString() + "/" + questsize.ToString();
        }

        //QuestSelectList events
        public void OnEventSelectItem(int onhookid)
        {
            // Unsubscribing first means one OpenItemSelect handles at most one selection, even
            // when the checks below reject it.
            m_QuestSelectList.OnSelectItemClieked -= OnEventSelectItem;

            // The full-queue check compares the local m_OnHookList count with the player's list
            // size.
            if (m_OnHookList.Count >= Game.player.m_QuestingListSize)
            {
                return;
            }

            Quest quest = Game.questmgr.GetQuest(onhookid);
            if (quest == null)
            {
                return;
            }

            AddQuestingID readyforadd = new AddQuestingID();
            readyforadd.onhookid = onhookid;
            readyforadd.index = m_index;
            // Nothing is added locally; the displayed queue changes only when an
            // OnHookIDListUpdate redraw follows.
            Game.network.Send(readyforadd);
        }


        /// <summary>
        /// Removes one entry from the local queue and redraws the slot widgets. Index 0 while the
        /// slot has an active quest is the current quest, so it asks for confirmation instead. On
        /// confirm, OnOverCurOnhook ends the quest and the entry is not removed here.
        /// </summary>
        public void DeleteWaitingItem(int index)//remove from m_OnHookIDData according to index
        {
            if (index >= m_OnHookList.Count)
            {
                return;
            }
            if (index == 0)
            {
                //check cur is work
                OnHookCellData cell_data = Game.onhook.GetOnHookCellByState(State.QUESTING, m_index);
                if (cell_data.m_OnHookID != -1)
                {
                    Global.GetUiManager().Dialog(string.Empty, "确定移除当前悬赏？", DialogBox.Type.Ask, 2, OnOverCurOnhook, "确认", null, "取消");
                    return;
                }
            }
            m_OnHookList.RemoveAt(index);
            RefreshtWaitingListData();
        }

        void OnOverCurOnhook(GameObject me)
        {
            // Destroys the dialog object handed over by the confirm callback, then sends an empty
            // pet list for this slot before the message that ends the current quest.
            DestroyObject(me);

            OnhookPetList nm_ = new OnhookPetList();
            nm_.state = State.QUESTING;
            nm_.index = m_index;
            Game.network.Send(nm_);

            OverOnhook over_onhook = new OverOnhook();
            over_onhook.index = m_index;
            over_onhook.state = Beltefen.State.QUESTING;
            Game.network.Send(over_onhook);
        }

        /// <summary>
        /// While a quest runs, the local queue must be non-empty and start with that quest's id, so
        /// saving can neither clear the queue nor replace the running quest. Otherwise a notice is
        /// shown and nothing is sent.
        /// </summary>
        public void OnSaveItemList()
        {
            OnHookCellData cell_data = Game.onhook.GetOnHookCellByState(State.QUESTING, m_index);
            if (cell_data.m_OnHookID != -1)
            {
                //是否正在打造
                if (m_OnHookList.Count <= 0)
                {
                    string str = "请先结束当前悬赏,才能清空队列";
                    Global.GetMainUi().SendNotifyMessage(str);
                    return;
                }
                if (cell_data.m_OnHookID != m_OnHookList[0].id)
                {
                    //当前UI显示不一致
                    string str = "修改当前悬赏,需要停止当前悬赏";
                    Global.GetMainUi().SendNotifyMessage(str);
                    return;
                }
            }

            // Sends the whole local queue, in order, as one QuestingIDList.
            QuestingIDList nm_ = new QuestingIDList();
            foreach (QuestingListData onhook in m_OnHookList)
            {
                QuestingIDListData listdata = new QuestingIDListData();
                listdata.onhookid = onhook.id;
                nm_.onhookid.Add(listdata);
            }
            nm_.index = 0;
            Game.network.Send(nm_);
        }

        /// <summary>
        /// Subscribes OnEventSelectItem to the selector; the handler removes itself on its first
        /// call.
        /// </summary>
        public void OpenItemSelect()
        {
            GameObject panel = Global.GetUiManager().OpenPanel(UI_NAME.QUEST_SELECTOR, false);
            m_QuestSelectList = panel.GetComponent<QuestSelectList>();
            m_QuestSelectList.OnSelectItemClieked += OnEventSelectItem;
        }

        /// <summary>
        /// Builds up to three pet slots in three passes that share the counter i. The first pass
        /// adds one head per pet found in this slot's list. The second adds add buttons until i
        /// reaches 1 + m_AddQuestingPetUp, and the third adds locked slots until i reaches 3. For
        /// example, one pet with m_AddQuestingPetUp 1 gives head, add, lock. Pets that
        /// FindMonsterPet cannot find are skipped and not counted.
        /// </summary>
        public void ShowMonsterPetList()
        {
            while (m_MonsterListGridRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_MonsterListGridRoot.transform.GetChild(0).gameObject);
            }
            m_MonsterListGridRoot.transform.DetachChildren();
            List<Transform> needdellist = m_MonsterListGridRoot.GetChildList(false);
            needdellist.Clear();

            //add new object
            int i = 0;
            foreach (int monster_petid in Game.onhook.m_QuestingContainer[m_index].m_QuestingPetlist)
            {
                MonsterPetData monster = Game.monsterpets.FindMonsterPet(monster_petid);
                if (monster == null)
                {
                    continue;
                }

                GameObject go = NGUITools.AddChild(m_MonsterListGridRoot.gameObject, m_MonsterListItemPrefab);
                HeadInOnhook item = go.transform.GetComponent<HeadInOnhook>();
                if (item != null)
                {
                    item.SetPet(HeadInOnhook.OnHookHeadType.ONHOOKHEAD_HEAD, monster.m_HeadIcon, monster_petid);
                    item.OnAddHookPet += OnAddPet;
                }

                i++;
            }
            // If the pets already reach this bound, the loop adds nothing.
            for (; i < 1 + Game.player.m_AddQuestingPetUp; ++i)
            {
                GameObject go = NGUITools.AddChild(m_MonsterListGridRoot.gameObject, m_MonsterListItemPrefab);
                HeadInOnhook item = go.transform.GetComponent<HeadInOnhook>();
                if (item != null)
                {
                    item.SetPet(HeadInOnhook.OnHookHeadType.ONHOOKHEAD_ADD, string.Empty, 0);
                    item.OnAddHookPet += OnAddPet;
                }
            }
            for (; i < 3; ++i)
            {
                //show lock
                GameObject go = NGUITools.AddChild(m_MonsterListGridRoot.gameObject, m_MonsterListItemPrefab);
                HeadInOnhook item = go.transform.GetComponent<HeadInOnhook>();
                if (item != null)
                {
                    item.SetPet(HeadInOnhook.OnHookHeadType.ONHOOKHEAD_LOCK, string.Empty, 0);
                    // Locked slots are wired to OnAddPet as well.
                    item.OnAddHookPet += OnAddPet;
                }
            }
            m_MonsterListGridRoot.Reposition();
        }

        //MonsterSelectList events
        public void OnEventMonsterPetList(List<int> petids)
        {
            // Removed first so that each OnAddPet subscription handles one result.
            m_MonsterPetSelectList.OnSelectMonsterPet -= OnEventMonsterPetList;

            // Lists of more than four pets are rejected without sending anything.
            if (petids.Count > 4)
            {
                return;
            }

            // An empty list while a quest runs asks for confirmation; confirming calls
            // OnOverCurOnhook, which ends the quest.
            if (petids.Count == 0)
            {
                OnHookCellData cell_data = Game.onhook.GetOnHookCellByState(State.QUESTING, m_index);
                if (cell_data.m_OnHookID != -1)
                {
                    Global.GetUiManager().Dialog(string.Empty, "移除苦力会导致当前悬赏任务终止，确定继续么？", DialogBox.Type.Ask, 2, OnOverCurOnhook, "确认", null, "取消");
                    return;
                }
            }


            // Sends the chosen pet ids, in the order received, as the new pet list for the
            // questing state.
            OnhookPetList nm_ = new OnhookPetList();
            nm_.state = State.QUESTING;
            nm_.index = 0;
            foreach (int onhook in petids)
            {
                nm_.petids.Add(onhook);
            }
            Game.network.Send(nm_);
        }

        public void OnAddPet()
        {
            GameObject panel = Global.GetUiManager().OpenPanel(UI_NAME.MONSTERPET_SELECTOR, false);
            m_MonsterPetSelectList = panel.GetComponent<MonsterSelectList>();
            if (m_MonsterPetSelectList != null)
            {
                //show pets
                m_MonsterPetSelectList.OnSelectMonsterPet += OnEventMonsterPetList;
                // The slot's current pet list is passed to the selector along with the questing
                // state and the "multi" mode string.
                m_MonsterPetSelectList.ShowMonsterList(State.QUESTING, "multi", Game.onhook.m_QuestingContainer[m_index].m_QuestingPetlist);
            }
        }

        public void OnCloseClicked()
        {
            Global.GetUiManager().ClosePanel(UI_NAME.QUESTING_VIEW);
        }
    }
}
