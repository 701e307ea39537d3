/*
 * Keeps the client's copy of idle-job (on-hook) state from server packets, for smithing, pharmacy,
 * questing and gathering cells, daily quests, building levels and owned smithing recipes. Init
 * registers one handler per packet type. Container packets build or refresh the cells for each
 * index, while update packets replace one part of a cell and raise a public event so UI code can
 * redraw. Query methods read the same dictionaries by work kind and cell index to produce pet
 * lists, counts, summed ability levels, donation totals and collection-time estimates.
 */
using System;
using System.Collections.Generic;
using Beltefen;
using dorvaVik.Network;
namespace Game
{
    //挂机队列保存
public class OnhookDataManager : IManager
    {

        #region Providers

        ///////////////////////////////////////////
        //挂机数据格式
        //锻造挂机List
        public Dictionary<int, SmithingCell> m_SmithingContainer = new Dictionary<int, SmithingCell>();
        /// <summary>
        /// Pharmacy and questing cells, keyed by the server's cell index like the smithing
        /// dictionary above. These cells, and smithing ones, are created only by their container
        /// packets. Their update handlers skip any index with no cell.
        /// </summary>
        public Dictionary<int, PharmacyCell> m_PharmacyContainer = new Dictionary<int, PharmacyCell>();
        public Dictionary<int, QuestingCell> m_QuestingContainer = new Dictionary<int, QuestingCell>();
        /// <summary>
        /// Gathering cells are also keyed by cell index. Unlike the others, they can be created by
        /// OnGatheringIDList, and OnGatheringContainer discards and rebuilds all of them.
        /// </summary>
        public Dictionary<int, GatheringCell> m_GatheringContainer = new Dictionary<int, GatheringCell>();
        /// <summary>
        /// Recipe ids only grow: OnSmithingRecipes adds ids not already present, and nothing in
        /// this class removes them.
        /// </summary>
        public List<int> m_SmithingRecipes = new List<int>();//玩家拥有的锻造图纸

        //当前是否有挂机对象
        public delegate void OnhookCurDataUpdateHandler();
        /// <summary>
        /// Raised after OnHookCurData changes the current job of a smithing, pharmacy or questing
        /// cell, and after a full gathering container is applied. Handlers get no arguments and
        /// must re-read the cells.
        /// </summary>
        public event OnhookCurDataUpdateHandler OnhookCurUpdate;

        //保存悬挂列表里面的ID List
        public delegate void OnhookIDListUpdateHandler();
        /// <summary>
        /// Raised by the smithing, pharmacy and questing job-list handlers even when the packet's
        /// index has no cell and nothing changed.
        /// </summary>
        public event OnhookIDListUpdateHandler OnHookIDListUpdate;

        //保存当前挂机武将的ID List list上的最后一项
        public delegate void OnhookIDPetListUpdateHandler();
        /// <summary>
        /// Raised after every OnhookPetList packet, whether or not the named cell exists, and after
        /// a full gathering container.
        /// </summary>
        public event OnhookIDPetListUpdateHandler OnHookPetListUpdate;

        //保存采集物品捐赠进度List
        public delegate void OnhookIDGatherItemUpdateHandler();
        /// <summary>
        /// Raised when gathering donations or items may have changed: by OnGatheringIDList,
        /// OnGatheringItemList and OnGatheringContainer.
        /// </summary>
        public event OnhookIDGatherItemUpdateHandler onhookGatherItemUpdate;

        //建筑等级信息
        public delegate void OnhookIDBuildLevelupUpdateHandler();
        /// <summary>
        /// Raised only after a successful upgrade of the smithing or pharmacy building type.
        /// OnPlayerBuildsLevel stores levels without raising it.
        /// </summary>
        public event OnhookIDBuildLevelupUpdateHandler onhookBuildLevelupdate;

        #endregion

         public void PostInit()
        {

        }


        /// <summary>
        /// Empty, so the dictionaries, lists and stored levels keep their contents across a call to
        /// Reset.
        /// </summary>
        public void Reset()
        {

        }


        public void Init()
        {
            // Handlers are registered on Game.realNetwork, while SetGatheringItemDonatePower sends
            // through Game.network.
            RegisterPacket(Game.realNetwork);
        }


        //注册挂机收发协议
        public void RegisterPacket(INetwork network)
        {
            //initial
            network.Register<SmithingContainer>(OnSmithingContainer);
            // Container packets carry whole cells and create them. For smithing, pharmacy and
            // questing, the update handlers below ignore indexes with no cell, so updates that
            // arrive before their container packet are dropped.
            network.Register<PharmacyContainer>(OnPharmacyContainer);
            network.Register<QuestingContainer>(OnQuestingContainer);
            network.Register<GatheringContainer>(OnGatheringContainer);

            //update
            network.Register<OnhookPetList>(OnHookPetList);
            network.Register<OnHookCurData>(OnHookCurData);
            network.Register<SmithingRecipeList>(OnSmithingHookList);
            network.Register<PharmacyRecipeList>(OnPharmacyHookList);
            network.Register<QuestingIDList>(OnQuestingHookList);
            network.Register<GatheringIDList>(OnGatheringIDList);

            ///////day quest ///////
            network.Register<DayQuestingList>(OnDayQuestingList);
            // Error replies only produce a notification; no cached state is changed.
            network.Register<ReplyOnhookError>(OnReplyOnhookError);
            ///////gathering   ///////
            network.Register<GatheringItemList>(OnGatheringItemList);
            ///////build level up   ///////
            network.Register<PlayerBuildsLevel>(OnPlayerBuildsLevel);
            network.Register<ReplyLavelUpBuild>(OnReplyLavelUpBuild);
            ////////////////////////////////
            network.Register<SmithingRecipes>(OnSmithingRecipes);
        }

        //检测一个mp是否在挂机队列中
        public State GetPetInOnhookList(int petid)
        {
            // Checks the kinds in a fixed order (smithing, pharmacy, questing, gathering) and
            // returns at the first pet list holding the id. A pet listed under two kinds reports
            // the earlier one, and an id found nowhere gives REST.
            foreach (KeyValuePair<int, SmithingCell> sh in this.m_SmithingContainer)
            {
                if (sh.Value.m_SmithingPetlist.Contains(petid))
                {
                    return State.SMITHING;
                }
            }

            foreach (KeyValuePair<int, PharmacyCell> ph in this.m_PharmacyContainer)
            {
                if (ph.Value.m_PharmacyPetlist.Contains(petid))
                {
                    return State.PHARMACY;
                }
            }

            foreach (KeyValuePair<int, QuestingCell> sh in this.m_QuestingContainer)
            {
                if (sh.Value.m_QuestingPetlist.Contains(petid))
                {
                    return State.QUESTING;
                }
            }

            foreach (KeyValuePair<int, GatheringCell> gh in this.m_GatheringContainer)
            {
                if (gh.Value.m_GatheringPetlist.Contains(petid))
                {
                    return State.GATHERING;
                }
            }
            return State.REST;
        }


        //获取武将服务器的状态
        public string state_string(State state_)
        {
            // Maps a state to its display label. Any state other than the five listed gets the
            // fallback label.
            switch (state_)
            {
                case State.REST: return "空闲";
                case State.PHARMACY: return "制药";
                case State.SMITHING: return "锻造";
                case State.QUESTING: return "任务";
                case State.GATHERING: return "采集";
                default: return "未知";
            }
        }


        //根据状态获取挂机武将队列
        public List<int> GetPetListByState(State state_, int index)
        {
            // Returns a new list of copied ids, so callers may change it without touching the
            // cell. The index is accepted when it lies in 0 to Count-1 and is then used as the
            // dictionary key; any other index or state gives an empty list.
            List<int> pet_list = new List<int>();
            switch (state_)
            {
                case State.SMITHING:
                    if (index >= 0 && index < m_SmithingContainer.Count)
                    {
                        foreach (int pet in m_SmithingContainer[index].m_SmithingPetlist)
                        {
                            pet_list.Add(pet);
                        }
                    }
                    break;
                case State.PHARMACY:
                    if (index >= 0 && index < m_PharmacyContainer.Count)
                    {
                        foreach (int pet in m_PharmacyContainer[index].m_PharmacyPetlist)
                        {
                            pet_list.Add(pet);
                        }
                    }
                    break;
                case State.QUESTING:
                    if (index >= 0 && index < m_QuestingContainer.Count)
                    {
                        foreach (int pet in m_QuestingContainer[index].m_QuestingPetlist)
                        {
                            pet_list.Add(pet);
                        }
                    }
                    break;
                case State.GATHERING:
                    if (index >= 0 && index < m_GatheringContainer.Count)
                    {
                        foreach (int pet in m_GatheringContainer[index].m_GatheringPetlist)
                        {
                            pet_list.Add(pet);
                        }
                    }
                    break;
            }

            return pet_list;
        }


        //根据状态获取挂机武将的个数
        public int GetPetCountByState(State state_, int index)
        {
            // Uses the same index rule as GetPetListByState. An out-of-range index or an unlisted
            // state returns 0 instead of throwing.
            switch (state_)
            {
                case State.SMITHING:
                    if (index >= 0 && index < m_SmithingContainer.Count)
                    {
                        return m_SmithingContainer[index].m_SmithingPetlist.Count;
                    }
                    break;
                case State.PHARMACY:
                    if (index >= 0 && index < m_PharmacyContainer.Count)
                    {
                        return m_PharmacyContainer[index].m_PharmacyPetlist.Count;
                    }
                    break;
                case State.QUESTING:
                    if (index >= 0 && index < m_QuestingContainer.Count)
                    {
                        return m_QuestingContainer[index].m_QuestingPetlist.Count;
                    }
                    break;
                case State.GATHERING:
                    if (index >= 0 && index < m_GatheringContainer.Count)
                    {
                        return m_GatheringContainer[index].m_GatheringPetlist.Count;
                    }
                    break;
                default:
                    break;
            }

            return 0;
        }


        //根据状态获取挂机武将的战力总和
        public int GetTotalPowerByState(State state_, int index)
        {
            // Adds each listed pet's ability level for this same state, as found through
            // Game.monsterpets; ids it cannot find add nothing. For example, pets of level 3 and 5
            // plus one unknown id give 8. An unknown state or index gives 0.
            int totla_power = 0;
            switch (state_)
            {
                case State.SMITHING:
                    if (index >= 0 && index < m_SmithingContainer.Count)
                    {
                        foreach (int pet in m_SmithingContainer[index].m_SmithingPetlist)
                        {
                            MonsterPetData data = Game.monsterpets.FindMonsterPet(pet);
                            if (data != null)
                            {
                                totla_power += data.GetAbilityLevel(state_);
                            }
                        }
                    }
                    break;
                case State.PHARMACY:
                    if (index >= 0 && index < m_PharmacyContainer.Count)
                    {
                        foreach (int pet in m_PharmacyContainer[index].m_PharmacyPetlist)
                        {
                            MonsterPetData data = Game.monsterpets.FindMonsterPet(pet);
                            if (data != null)
                            {
                                totla_power += data.GetAbilityLevel(state_);
                            }
                        }
                    }
                    break;
                case State.QUESTING:
                    if (index >= 0 && index < m_QuestingContainer.Count)
                    {
                        foreach (int pet in m_QuestingContainer[index].m_QuestingPetlist)
                        {
                            MonsterPetData data = Game.monsterpets.FindMonsterPet(pet);
                            if (data != null)
                            {
                                totla_power += data.GetAbilityLevel(state_);
                            }
                        }
                    }
                    break;
                case State.GATHERING:
                    if (index >= 0 && index < m_GatheringContainer.Count)
                    {
                        foreach (int pet in m_GatheringContainer[index].m_GatheringPetlist)
                        {
                            MonsterPetData data = Game.monsterpets.FindMonsterPet(pet);
                            if (data != null)
                            {
                                totla_power += data.GetAbilityLevel(state_);
                            }
                        }
                    }
                    break;
            }

            return totla_power;
        }


        //根据状态和下标获取挂机物品信息
        public OnHookCellData GetOnHookCellByState(State state_, int index)
        {
            switch (state_)
            {
                case State.SMITHING:
                    if (index >= 0 && index < m_SmithingContainer.Count)
                    {
                        // Returns the live cell object, so changes made by the caller change the
                        // cached current job.
                        return m_SmithingContainer[index].m_CurSmithing;
                    }
                    break;
                case State.PHARMACY:
                    if (index >= 0 && index < m_PharmacyContainer.Count)
                    {
                        return m_PharmacyContainer[index].m_CurPharmacy;
                    }
                    break;
                case State.QUESTING:
                    if (index >= 0 && index < m_QuestingContainer.Count)
                    {
                        return m_QuestingContainer[index].m_CurQuesting;
                    }
                    break;
                case State.GATHERING:
                    if (index >= 0 && index < m_GatheringContainer.Count)
                    {
                        // Gathering keeps no current job (see OnHookCurData), so its cell is always idle.
                        return new OnHookCellData();
                    }
                    break;
            }

            // null marks an unknown state or an index outside 0 to Count-1, as distinct from the
            // idle object returned for gathering.
            return null;
        }

        //Onhook Smithing
        void OnSmithingHookList(Connection conn, SmithingRecipeList list)
        {
            // Replaces the cell's job ids with the packet's list. A packet for an index with no
            // cell changes nothing and shows no message, but still raises the event below.
            int index = list.index;
            if (m_SmithingContainer.ContainsKey(index))
            {
                int oldCount = m_SmithingContainer[index].m_SmithingRecipelist.Count;
                int newCount = list.onhookid.Count;
                m_SmithingContainer[index].m_SmithingRecipelist.Clear();
                foreach (int id in list.onhookid)
                {
                    m_SmithingContainer[index].m_SmithingRecipelist.Add(id);
                }

                string notifyContent = "加入";
                // The add or remove word depends only on the count change: a shorter list reads as
                // a removal, an equal or longer one as an addition. Example: 3 ids replaced by 2
                // gives the removal text.
                if (oldCount > newCount)
                {
                    notifyContent = "移除";
                }

                // The message shows the new count over the player's list size, e.g. 2/5.
                notifyContent = "成功" + notifyContent + "锻造列表 [" +
                    m_SmithingContainer[index].m_SmithingRecipelist.Count + "/" + Game.player.m_SmithingListSize + "]";

                Global.GetMainUi().SendNotifyMessage(notifyContent);
            }

            if (OnHookIDListUpdate != null)
            {
                OnHookIDListUpdate();
            }
        }

        //Onhook Pharmacy
        void OnPharmacyHookList(Connection conn, PharmacyRecipeList list)
        {
            // Same replace-and-notify flow as OnSmithingHookList. Each job keeps its id and its
            // repeat count, copied from the wire entry into the local record.
            int index = list.index;
            if (m_PharmacyContainer.ContainsKey(index))
            {
                int oldCount = m_PharmacyContainer[index].m_PharmacyRecipelist.Count;
                int newCount = list.onhookid.Count;
                m_PharmacyContainer[index].m_PharmacyRecipelist.Clear();
                // The loop names the packet's Beltefen type in full because the local list holds a
                // different type with id and times fields.
                foreach (Beltefen.PharmacyRecipeListData cell in list.onhookid)
                {
                    PharmacyRecipeListData data = new PharmacyRecipeListData();
                    data.id = cell.onhookid;
                    data.times = cell.onhooktimes;
                    m_PharmacyContainer[index].m_PharmacyRecipelist.Add(data);
                }

                string notifyContent = "加入";
                if (oldCount > newCount)
                {
                    notifyContent = "移除";
                }

                notifyContent = "成功" + notifyContent + "任务列表 [" +
                    m_PharmacyContainer[index].m_PharmacyRecipelist.Count + "/" + Game.player.m_PharmacyListSize + "]";

                Global.GetMainUi().SendNotifyMessage(notifyContent);
            }

            if (OnHookIDListUpdate != null)
            {
                OnHookIDListUpdate();
            }
        }

        //Onhook Questing
        void OnQuestingHookList(Connection conn, QuestingIDList list)
        {
            // Same flow again; only the id of each quest entry is kept.
            int index = list.index;
            if (m_QuestingContainer.ContainsKey(index))
            {
                int oldCount = m_QuestingContainer[index].m_QuestingIDlist.Count;
                int newCount = list.onhookid.Count;
                m_QuestingContainer[index].m_QuestingIDlist.Clear();
                foreach (QuestingIDListData cell in list.onhookid)
                {
                    QuestingListData data = new QuestingListData();
                    data.id = cell.onhookid;

                    m_QuestingContainer[index].m_QuestingIDlist.Add(data);
                }

                string notifyContent = "加入";
                if (oldCount > newCount)
                {
                    notifyContent = "移除";
                }

                notifyContent = "成功" + notifyContent + "任务列表 [" +
                    m_QuestingContainer[index].m_QuestingIDlist.Count + "/" + Game.player.m_QuestingListSize + "]";

                Global.GetMainUi().SendNotifyMessage(notifyContent);
            }

            if (OnHookIDListUpdate != null)
            {
                OnHookIDListUpdate();
            }
        }

        //Onhook Gathering
        void OnGatheringIDList(Connection conn, GatheringIDList list)
        {
            // Unlike the other list handlers, this one merges. Each listed item's donation value
            // is overwritten or added, and items missing from the packet keep their old values.
            int index = list.index;
            if (m_GatheringContainer.ContainsKey(index))
            {
                foreach (GatheringIDData cell in list.item)
                {
                    if (m_GatheringContainer[index].m_ItemsDonated.ContainsKey(cell.itemid))
                    {
                        m_GatheringContainer[index].m_ItemsDonated[cell.itemid] = cell.donated;
                    }
                    else
                    {
                        m_GatheringContainer[index].m_ItemsDonated.Add(cell.itemid, cell.donated);
                    }
                }
            }
            else
            {
                // An unknown index gets a new cell holding only these donations; its pets and
                // items stay empty until other packets fill them. Add throws if the packet repeats
                // an item id here.
                GatheringCell cell = new GatheringCell();
                foreach (GatheringIDData data in list.item)
                {
                    cell.m_ItemsDonated.Add(data.itemid, data.donated);
                }
                m_GatheringContainer.Add(index, cell);
            }

            if (onhookGatherItemUpdate != null)
            {
                onhookGatherItemUpdate();
            }

        }

        //Onhook Pet List Update
        void OnHookPetList(Connection conn, OnhookPetList list)
        {
            // Replaces the whole pet list of the named cell. Unknown indexes and states change
            // nothing but still raise the event.
            State state = list.state;
            int index = list.index;
            switch (state)
            {
                case State.SMITHING:
                    if (m_SmithingContainer.ContainsKey(index))
                    {
                        m_SmithingContainer[index].m_SmithingPetlist.Clear();

                        foreach (int cell in list.petids)
                        {
                            m_SmithingContainer[index].m_SmithingPetlist.Add(cell);
                        }
                    }
                    break;
                case State.PHARMACY:
                    if (m_PharmacyContainer.ContainsKey(index))
                    {
                        m_PharmacyContainer[index].m_PharmacyPetlist.Clear();

                        foreach (int cell in list.petids)
                        {
                            m_PharmacyContainer[index].m_PharmacyPetlist.Add(cell);
                        }
                    }
                    break;
                case State.QUESTING:
                    if (m_QuestingContainer.ContainsKey(index))
                    {
                        m_QuestingContainer[index].m_QuestingPetlist.Clear();

                        foreach (int cell in list.petids)
                        {
                            m_QuestingContainer[index].m_QuestingPetlist.Add(cell);
                        }
                    }
                    break;
                case State.GATHERING:
                    if (m_GatheringContainer.ContainsKey(index))
                    {
                        m_GatheringContainer[index].m_GatheringPetlist.Clear();

                        foreach (int cell in list.petids)
                        {
                            m_GatheringContainer[index].m_GatheringPetlist.Add(cell);
                        }
                    }
                    break;
                default:
                    break;
            }

            if (OnHookPetListUpdate != null)
            {
                OnHookPetListUpdate();
            }
        }


        //Onhook Cur Data
        void OnHookCurData(Connection conn, OnHookCurData data)
        {
            State state = data.state;
            int index = data.index;
            // cell stays null for gathering, unknown states and unknown indexes, so such packets
            // change nothing and raise no event.
            OnHookCellData cell = null;
            switch (state)
            {
                case State.SMITHING:
                    if (m_SmithingContainer.ContainsKey(index))
                    {
                        cell = m_SmithingContainer[index].m_CurSmithing;
                    }
                    break;
                case State.PHARMACY:
                    if (m_PharmacyContainer.ContainsKey(index))
                    {
                        cell = m_PharmacyContainer[index].m_CurPharmacy;
                    }
                    break;
                case State.QUESTING:
                    if (m_QuestingContainer.ContainsKey(index))
                    {
                        cell = m_QuestingContainer[index].m_CurQuesting;
                    }
                    break;
                case State.GATHERING:
                    if (m_GatheringContainer.ContainsKey(index))
                    {
                    }
                    break;
                default:
                    break;
            }

            if (cell != null)
            {
                // An onhookid of -1 means no current job and clears the cell. Any other id copies
                // the start time and remaining points and shows the success notice.
                if (data.curdata.onhookid != -1)
                {
                    cell.m_OnHookID = data.curdata.onhookid;
                    cell.m_Starttime = data.curdata.starttime;
                    cell.m_LeftPoint = data.curdata.leftpoint;

                    string notifyContent = "成功挂机";
                    Global.GetMainUi().SendNotifyMessage(notifyContent);
                }
                else
                {
                    cell.Clear();
                }

                if (OnhookCurUpdate != null)
                {
                    OnhookCurUpdate();
                }
            }
        }


        //锻造
        private void OnSmithingContainer(Connection conn, SmithingContainer Smithings)
        {
            // Each entry reuses the cell at its index or creates it, then replaces job ids, pet
            // ids and the current job wholesale. Cells whose index is absent from the packet are
            // kept unchanged, and no event is raised.
            foreach (SmithingCellData smithingcell in Smithings.smithings)
            {
                int index = smithingcell.index;
                SmithingCell cell = null;
                if (m_SmithingContainer.ContainsKey(index))
                {
                    cell = m_SmithingContainer[index];
                }
                else
                {
                    cell = new SmithingCell();
                    m_SmithingContainer.Add(index, cell);
                }

                cell.m_SmithingRecipelist.Clear();
                foreach (int listcell in smithingcell.onhookid)
                {
                    cell.m_SmithingRecipelist.Add(listcell);
                }

                cell.m_SmithingPetlist.Clear();
                foreach (int listcell in smithingcell.petids)
                {
                    cell.m_SmithingPetlist.Add(listcell);
                }

                // -1 means idle here too, the same rule as in OnHookCurData.
                if (smithingcell.curdata.onhookid == -1)
                {
                    cell.m_CurSmithing.Clear();
                }
                else
                {
                    cell.m_CurSmithing.m_OnHookID = smithingcell.curdata.onhookid;
                    cell.m_CurSmithing.m_Starttime = smithingcell.curdata.starttime;
                    cell.m_CurSmithing.m_LeftPoint = smithingcell.curdata.leftpoint;
                }
            }
        }


        //制药
        private void OnPharmacyContainer(Connection conn, PharmacyContainer Pharmacys)
        {
            // Same rebuild as OnSmithingContainer, converting each wire job into the local record
            // with id and times.
            foreach (PharmacyCellData pharmacycell in Pharmacys.pharmacys)
            {
                int index = pharmacycell.index;
                PharmacyCell cell = null;
                if (m_PharmacyContainer.ContainsKey(index))
                {
                    cell = m_PharmacyContainer[index];
                }
                else
                {
                    cell = new PharmacyCell();
                    m_PharmacyContainer.Add(index, cell);
                }

                cell.m_PharmacyRecipelist.Clear();
                foreach (Beltefen.PharmacyRecipeListData listcell in pharmacycell.onhookid)
                {
                    PharmacyRecipeListData data = new PharmacyRecipeListData();
                    data.id = listcell.onhookid;
                    data.times = listcell.onhooktimes;
                    cell.m_PharmacyRecipelist.Add(data);
                }

                cell.m_PharmacyPetlist.Clear();
                foreach (int listcell in pharmacycell.petids)
                {
                    cell.m_PharmacyPetlist.Add(listcell);
                }

                if (pharmacycell.curdata.onhookid == -1)
                {
                    cell.m_CurPharmacy.Clear();
                }
                else
                {
                    cell.m_CurPharmacy.m_OnHookID = pharmacycell.curdata.onhookid;
                    cell.m_CurPharmacy.m_Starttime = pharmacycell.curdata.starttime;
                    cell.m_CurPharmacy.m_LeftPoint = pharmacycell.curdata.leftpoint;
                }
            }
        }


        //任务
        private void OnQuestingContainer(Connection conn, QuestingContainer Questings)
        {
            // Same rebuild as OnSmithingContainer; quest entries keep only their id.
            foreach (QuestingCellData questingcell in Questings.questings)
            {
                int index = questingcell.index;
                QuestingCell cell = null;
                if (m_QuestingContainer.ContainsKey(index))
                {
                    cell = m_QuestingContainer[index];
                }
                else
                {
                    cell = new QuestingCell();
                    m_QuestingContainer.Add(index, cell);
                }

                cell.m_QuestingIDlist.Clear();
                foreach (QuestingIDListData listcell in questingcell.onhookid)
                {
                    QuestingListData data = new QuestingListData();
                    data.id = listcell.onhookid;
                    cell.m_QuestingIDlist.Add(data);
                }

                cell.m_QuestingPetlist.Clear();
                foreach (int listcell in questingcell.petids)
                {
                    cell.m_QuestingPetlist.Add(listcell);
                }

                if (questingcell.curdata.onhookid == -1)
                {
                    cell.m_CurQuesting.Clear();
                }
                else
                {
                    cell.m_CurQuesting.m_OnHookID = questingcell.curdata.onhookid;
                    cell.m_CurQuesting.m_Starttime = questingcell.curdata.starttime;
                    cell.m_CurQuesting.m_LeftPoint = questingcell.curdata.leftpoint;
                }
            }
        }


        //采集
        private void OnGatheringContainer(Connection conn, GatheringContainer Gatherings)
        {
            // Gathering starts from an empty dictionary, so cells missing from the packet are
            // dropped and each cell below is new. The ContainsKey branches only matter when the
            // packet repeats an index: donations are then merged and pets appended into the first
            // cell.
            m_GatheringContainer.Clear();
            foreach (GatheringCellData gatheringcell in Gatherings.gatherings)
            {
                int index = gatheringcell.index;
                GatheringCell cell = null;
                if (m_GatheringContainer.ContainsKey(index))
                {
                    cell = m_GatheringContainer[index];
                }
                else
                {
                    cell = new GatheringCell();
                    m_GatheringContainer.Add(index, cell);
                }

                foreach (GatheringIDData listcell in gatheringcell.item)
                {
                    if (m_GatheringContainer[index].m_ItemsDonated.ContainsKey(listcell.itemid))
                    {
                        m_GatheringContainer[index].m_ItemsDonated[listcell.itemid] = listcell.donated;
                    }
                    else
                    {
                        m_GatheringContainer[index].m_ItemsDonated.Add(listcell.itemid, listcell.donated);
                    }
                }

                foreach (int listcell in gatheringcell.petids)
                {
                    cell.m_GatheringPetlist.Add(listcell);
                }

                // Items are filled only after the cell is in the dictionary, because
                // GatheringItemList looks the cell up by index and ignores unknown ones.
                GatheringItemList(index, gatheringcell.items);
            }


            // All three listeners are told once the whole packet is applied, so they see every
            // gathering cell at once.
            if (OnhookCurUpdate != null)
            {
                OnhookCurUpdate();
            }
            if (OnHookPetListUpdate != null)
            {
                OnHookPetListUpdate();

            }
            if (onhookGatherItemUpdate != null)
            {
                onhookGatherItemUpdate();

            }
        }


        //每日任务列表更新
        public delegate void OnDayQuestingRefreshHandler();
        public event OnDayQuestingRefreshHandler onDayQuestingRefresh;
        /// <summary>
        /// Copied from the packet's refreshlefttime without conversion; nothing in this class
        /// counts it down.
        /// </summary>
        public ulong m_QuestingRefreshTime = 0;
        public List<int> m_DayQuestings = new List<int>();
        void OnDayQuestingList(Connection conn, DayQuestingList list)
        {
            // The daily quest list is replaced on each packet, not merged.
            m_DayQuestings.Clear();
            foreach (int id in list.questings)
            {
                m_DayQuestings.Add(id);
            }
            m_QuestingRefreshTime = list.refreshlefttime;

           if (onDayQuestingRefresh != null)
           {
               onDayQuestingRefresh();
           }

        }


        /// <summary>
        /// Replaces the item map of an existing cell and ignores an unknown index. Add throws if
        /// the list repeats an item config id.
        /// </summary>
        private void GatheringItemList(int index, List<ItemInfo> ItemList)
        {
            if (m_GatheringContainer.ContainsKey(index))
            {
                m_GatheringContainer[index].m_GatheringItems.Clear();
                foreach (ItemInfo cell in ItemList)
                {
                    m_GatheringContainer[index].m_GatheringItems.Add(cell.item_config_id, cell.item_count);
                }
            }
        }

        private void OnGatheringItemList(Connection conn, GatheringItemList ItemList)
        {
            // Logs the index, applies the items, then raises the gathering event even when the
            // index had no cell.
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "GatheringItemList:" + ItemList.index);
            GatheringItemList(ItemList.index, ItemList.items);
            if (onhookGatherItemUpdate != null)
            {
                onhookGatherItemUpdate();
            }
        }


        //玩家所有建筑的等级
        public Dictionary<int, int> m_playerbuildslevel = new Dictionary<int, int>();
        private void SetPlayerBuildsLevel(int type, int level)
        {
            // Upsert: a type reported again overwrites its older level.
            if (m_playerbuildslevel.ContainsKey(type))
            {
                m_playerbuildslevel[type] = level;
            }
            else
            {
                m_playerbuildslevel.Add(type, level);
            }
        }


        public int GetPlayerBuilsLevel(int type)
        {
            // A building type never reported reads as level 0.
            if (m_playerbuildslevel.ContainsKey(type))
            {
                return m_playerbuildslevel[type];
            }
            return 0;
        }

        void OnPlayerBuildsLevel(Connection conn, PlayerBuildsLevel buildslevel)
        {
            foreach (BuildLevel cell in buildslevel.levels)
            {
                // Applies each reported level in order. No event is raised, so listeners of
                // onhookBuildLevelupdate are not told.
                int type = (int)cell.type;
                int level = cell.build_level;
                SetPlayerBuildsLevel(type, level);
            }
        }

        void OnSmithingRecipes(Connection conn, SmithingRecipes smithingrecipes)
        {
            foreach (int cell in smithingrecipes.recipes)
            {
                // Skips ids already held, so repeated packets never duplicate a recipe.
                if (!m_SmithingRecipes.Contains(cell))
                {
                    m_SmithingRecipes.Add(cell);
                }
            }
        }

        void OnReplyLavelUpBuild(Connection conn, ReplyLavelUpBuild reply)
        {
            // Result codes not listed here are ignored without any notice.
            switch (reply.ret)
            {
                case Result.S_OK:
                    {
                        BuildLevel level = reply.level;
                        int type = (int)level.type;
                        int updatelevel = level.build_level;
                        // The level is stored before the message is built, so GetPlayerBuilsLevel
                        // already returns the new value when listeners run.
                        SetPlayerBuildsLevel(type, updatelevel);

                        string str = string.Empty;
                        switch (level.type)
                        {
                            case BUILD_TYPE.BUILD_SMITHING:
                                str = "铁匠铺升级到" + updatelevel + "级";
                                break;
                            case BUILD_TYPE.BUILD_PHARMACY:
                                str = "制药房升级到" + updatelevel + "级";
                                break;
                            default:
                                break;
                        }

                        // Only smithing and pharmacy upgrades show the auto-closing dialog and
                        // raise the event. Other building types are stored silently.
                        if (str != string.Empty)
                        {
                            UiManager UiManager = Global.GetUiManager();
                            UiManager.Dialog("建筑升级",
                                              str,
                                              DialogBox.Type.AutoCloseTip,
                                             1,
                                             null,
                                              "确认",
                                             null,
                                              "取消");

                            if (onhookBuildLevelupdate != null)
                            {
                                onhookBuildLevelupdate();
                            }


                        }
                        break;
                    }
                case Result.E_ONHOOK_NOMATERIAL:
                    {
                        string str = "材料不足,无法升级";
                        Global.GetMainUi().SendNotifyMessage(str);
                        break;
                    }
                case Result.E_BUILD_MAX_LEVEL:
                    {
                        string str = "建筑已经满级";
                        Global.GetMainUi().SendNotifyMessage(str);
                        break;
                    }
                case Result.E_COIN_NOT_ENOUGH:
                    {
                        string str = "金币不足";
                        Global.GetMainUi().SendNotifyMessage(str);
                        break;
                    }
                case Result.E_LEVEL_IS_NOT_ENOUGH:
                    {
                        string str = "等级不足";
                        Global.GetMainUi().SendNotifyMessage(str);
                        break;
                    }
            }
        }
        void OnReplyOnhookError(Connection conn, ReplyOnhookError error)
        {
            // Maps each onhook error code to a notification; unlisted codes show nothing.
            switch (error.succeed)
            {
                case Result.E_ONHOOK_NOACTOR:
                    {
                        string str = "没有找到挂机角色";
                        Global.GetMainUi().SendNotifyMessage(str);
                        break;
                    }
                case Result.E_ONHOOK_NOSCENE:
                    {
                        string str = "请选择正确场景";
                        Global.GetMainUi().SendNotifyMessage(str);
                        break;
                    }
                case Result.E_ONHOOK_OTHERACTOR_BUSY:
                    {
                        string str = "其他角色正在另外的场景战斗";
                        Global.GetMainUi().SendNotifyMessage(str);
                        break;
                    }
                case Result.E_ONHOOK_ACTOR_BUSY:
                    {
                        string str = "队伍中有角色正在挂机或战斗,请停止其挂机";
                        Global.GetMainUi().SendNotifyMessage(str);
                        break;
                    }
                case Result.E_ONHOOK_NOINVADE:
                    {
                        string str = "你选择的场景不是入侵状态，无法入侵";
                        Global.GetMainUi().SendNotifyMessage(str);
                        break;
                    }
                case Result.E_ONHOOK_NOCAPTURE:
                    {
                        string str = "你选择的场景不是占领状态，无法挂机";
                        Global.GetMainUi().SendNotifyMessage(str);
                        break;
                    }
                case Result.E_ONHOOK_DATAERROR:
                    {
                        string str = "请求数据不存在";
                        Global.GetMainUi().SendNotifyMessage(str);
                        break;
                    }
                case Result.E_ONHOOK_GROUNDFULL:
                    {
                        string str = "所有场景都在战斗,没有空闲战场";
                        Global.GetMainUi().SendNotifyMessage(str);
                        break;
                    }
                case Result.E_ONHOOK_OTHERDIFSMITH:
                    {
                        string str = "有角色正在打造其他物品";
                        Global.GetMainUi().SendNotifyMessage(str);
                        break;
                    }
                case Result.E_ONHOOK_NOMATERIAL:
                    {
                        string str = "材料不足，无法挂机";
                        Global.GetMainUi().SendNotifyMessage(str);
                        break;
                    }
                case Result.E_ONHOOK_CANNOTFIXCURHOOK:
                    {
                        string str = "无法修改当前挂机";
                        Global.GetMainUi().SendNotifyMessage(str);
                        break;
                    }
                case Result.E_ONHOOK_OVERLISTSIZE:
                    {
                        string str = "保存队列超过队列范围";
                        Global.GetMainUi().SendNotifyMessage(str);
                        break;
                    }
                case Result.E_ONHOOK_DOING:
                    {
                        string str = "已经在挂机中了";
                        Global.GetMainUi().SendNotifyMessage(str);
                        break;
                    }
                case Result.E_ONHOOK_PETEMPTY:
                    {
                        string str = "请先加入奴隶";
                        Global.GetMainUi().SendNotifyMessage(str);
                        break;
                    }
            }
        }


        /// <summary>
        /// Returns the donation of one item in one gathering cell. Both the cell and the item must
        /// exist; otherwise the result is 0.
        /// </summary>
        public int GetGatheringItemDonatePower(int index, int config)
        {
            if (m_GatheringContainer.ContainsKey(index) &&
                m_GatheringContainer[index].m_ItemsDonated.ContainsKey(config))
            {
                int value = m_GatheringContainer[index].m_ItemsDonated[config];
                return value;
            }
            return 0;
        }

        public int GetAllGatheringItemDonatePower(int config)
        {
            // Queries indices 0 up to Count-1 with a counter that steps once per cell. With three
            // cells it adds the item's donations in cells 0, 1 and 2, and an index with no cell
            // adds 0.
            int donatedPoint = 0;
            int index = 0;

            foreach (KeyValuePair<int, GatheringCell> cell in m_GatheringContainer)
            {
                donatedPoint += GetGatheringItemDonatePower(index, config);
                ++index;
            }

            return donatedPoint;
        }


        public int GetAllGatheringDonatePower(int index)
        {
            int sum = 0;

            // Sums the donations of every item in the cell; an unknown index gives 0.
            if (m_GatheringContainer.ContainsKey(index))
            {
                foreach (KeyValuePair<int, int> cell in m_GatheringContainer[index].m_ItemsDonated)
                {
                    sum += Convert.ToInt32(cell.Value);
                }
            }

            return sum;
        }



        public int GetGatheringItemTotalPower(int index)
        {
            // Total gathering power is the summed ability level of the cell's pets, as computed by
            // GetTotalPowerByState for GATHERING.
            int TotalPower = GetTotalPowerByState(State.GATHERING, index);
            return TotalPower;
        }


        /// <summary>
        /// Remaining gathering power of a cell is its pet power minus the donations of all its
        /// items.
        /// </summary>
        public int GetGatheringItemRemainPower(int index)
        {
            int TotalPower = GetGatheringItemTotalPower(index);
            int donatedPower = GetAllGatheringDonatePower(index);
            // The result is not clamped: pets worth 50 with 70 already donated give -20.
            int remainPower = TotalPower - donatedPower;

            return remainPower;
        }

        //获得采集物品还需要的采集时间，单位：秒
        //return:还需的采集秒数,-1：采集物不存在
        public int GetMaterialCollectTimeInSecond(int configId, int countNeed)
        {
            // Returns 0 as soon as the bag holds enough, before checking that the material exists.
            int haveCount = Game.bag.GetItemCountByID(configId);
            if (haveCount >= countNeed)
            {
                return 0;
            }

            // The item's donated points, summed over all gathering cells, set how many items
            // arrive per minute below.
            int donated = GetAllGatheringItemDonatePower(configId);
            GatheringMaterial material = Game.GatheringMaterialmgr.GetGatheringMaterial(configId);

            if (material == null)
            {
                return -1;
            }
            // Integer division: 30 donated points with need_point 10 gives 3 per minute, while 9
            // points give 0.
            int perMinCount = donated / material.need_point;

            if (perMinCount == 0) //分母不可为0
            {
                // With no per-minute yield, the time is reported as int.MaxValue instead of
                // dividing by zero.
                return int.MaxValue;
            }

            // Also integer division, so a partial minute is dropped. Needing 10 and holding 0 at 3
            // per minute gives 3 minutes, returned as 180 seconds.
            int costMin = ((countNeed - haveCount) / perMinCount);

            return costMin * 60;

        }


        /// <summary>
        /// Asks the server to set the donation of one item in one gathering cell.
        /// </summary>
        public void SetGatheringItemDonatePower(int index, int config, int power)
        {
            // A negative power is dropped without sending anything.
            if (power < 0)
            {
                return;
            }

            // Sends a one-item GatheringIDList and does not touch m_GatheringContainer. Its
            // donation values change only when a GatheringIDList arrives through
            // OnGatheringIDList.
            GatheringIDList data = new GatheringIDList();
            data.index = index;

            GatheringIDData cell = new GatheringIDData();

            cell.itemid = config;
            cell.donated = power;

            data.item.Add(cell);

            Game.network.Send(data);
        }
    }
}
