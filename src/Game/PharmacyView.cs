/*
 * Runs a pharmacy work panel for one slot of Game.onhook.m_PharmacyContainer. It rebuilds NGUI
 * grids from the slot's recipe queue and pet list, and shows the current recipe's progress. It
 * sends network messages to change the queue or pets, craft at once, or start and stop work.
 * OnEnable fills the panel through Show and subscribes refresh handlers to onhook events, and
 * OnDisable removes them. Edits are made to the local copies m_OnHookList and m_PetIds and reach
 * the server only through OnSaveItemList, OnSavePetList or OnBeginOnHook.
 */
using UnityEngine;
using System.Collections.Generic;
using Beltefen;

namespace Game
{
    public class PharmacyView : MonoBehaviour
    {
        /// <summary>
        /// Slot index passed to every onhook lookup and to the stop messages in OnOverCurOnhook;
        /// nothing in this class changes it from 0.
        /// </summary>
        private int m_index = 0;

        public UILabel m_TotalTime;
        public UILabel m_RemainTime;
        public UISlider m_Progress;
        public PharmacyTimesUI m_PharmacyTimes;

        public UILabel m_PharmacyListCount;

        private MonsterSelectList m_MonsterSelectList;
        private PharmacyRecipeSelectList m_PharmctSelectList;
        private MainSceneManager m_MainSceneManager;


        public UIGrid m_ListGridRoot;
        public GameObject m_ListItemPrefab;
        public UIGrid m_MonsterListGridRoot;
        public GameObject m_MonsterListItemPrefab;
        public BuildLevelUp m_BuildLevelUp;

        /// <summary>
        /// Recipe id of the work in progress, recorded by ShowCurOnhookInfo only after both the
        /// recipe and its product item are found.
        /// </summary>
        private int m_onhookid;
        /// <summary>
        /// Local recipe queue edited through addItem, SetItemTimes and DeleteWaitingItem. Entry 0
        /// is treated as the recipe currently being worked, and addItem caps the count at
        /// Game.player.m_PharmacyListSize.
        /// </summary>
        private List<PharmacyRecipeListData> m_OnHookList = new List<PharmacyRecipeListData>();
        /// <summary>
        /// Copy of the slot's pet list taken in ShowMonsterPetList, so OnDeletePet can remove ids
        /// without altering the container's list.
        /// </summary>
        private List<int> m_PetIds = new List<int>();

        void Start()
        {
            m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();
        }

        /// <summary>
        /// Seconds accumulated by Update; the per-tick work runs once this passes 1.0 and then
        /// resets it, so at 60 fps that is about every 61 frames.
        /// </summary>
        float t = 0.0f;

        void Update()
		{
            int Remain = 0;
            t += Time.deltaTime;
            if (t > 1.0f)
            {
                OnHookCellData curStrengCellData = Game.onhook.GetOnHookCellByState(State.PHARMACY, m_index);
                // Returning here skips the reset of t, so the lookup is retried on every following
                // frame until a cell exists.
                if (curStrengCellData == null) return;
                if (curStrengCellData.m_OnHookID != -1)
                {
                    Recipe data = Game.pharmacyRecipemgr.GetRecipe(curStrengCellData.m_OnHookID);
                    if (data == null) return;
                    int total_power = Game.onhook.GetTotalPowerByState(State.PHARMACY, m_index);
                    // The cell's left points drop by the total pet power once per tick; with 100
                    // left and power 4 this gives 96, and ShowRemain then reports 24 seconds.
                    curStrengCellData.m_LeftPoint -= total_power;
                    Remain = ShowRemain(curStrengCellData, data);
                }

                List<Transform> list = m_ListGridRoot.GetChildList();
                for (int i = 0; i < list.Count; ++i)
                {
                    PharmacyRecipeInSelectList item = list[i].GetComponent<PharmacyRecipeInSelectList>();
                    if (item != null)
                    {
                        // Only the first row is marked active, and only while a recipe is being
                        // worked; Remain stays 0 when nothing is in progress.
                        if (i == 0 && curStrengCellData.m_OnHookID != -1)
                        {
                            item.UpdateState(true, Remain);
                        }
                        else
                            item.UpdateState(false, Remain);
                    }
                }
                t = 0.0f;
            }
        }

        void OnEnable()
        {
            // Filling the panel before subscribing means the first display does not depend on an
            // event arriving.
            Show();
            Game.onhook.OnhookCurUpdate += UpdateOnhookCurData;
            Game.onhook.OnHookIDListUpdate += UpdateOnhookIDList;
            Game.onhook.OnHookPetListUpdate += UpdateOnhookPetList;
            Game.onhook.onhookBuildLevelupdate += ShowBuildLevel;
        }

        void OnDisable()
        {
            // Each handler added in OnEnable is removed here so onhook events no longer reach a
            // disabled view.
            Game.onhook.OnhookCurUpdate -= UpdateOnhookCurData;
            Game.onhook.OnHookIDListUpdate -= UpdateOnhookIDList;
            Game.onhook.OnHookPetListUpdate -= UpdateOnhookPetList;
            Game.onhook.onhookBuildLevelupdate -= ShowBuildLevel;
        }

        void OnDestroy()
        {
        }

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


        /// <summary>
        /// Full refresh of queue, current progress, pet slots and building level, used when the
        /// panel is enabled.
        /// </summary>
        public void Show()
        {
            ShowOnhookIDList();
            ShowCurOnhookInfo();
            ShowMonsterPetList();
            ShowBuildLevel();
        }

        public void ShowBuildLevel()
        {
            m_BuildLevelUp.SetBuildInfo(Beltefen.BUILD_TYPE.BUILD_PHARMACY);
        }
        public void ShowCurOnhookInfo()
        {
            OnHookCellData curStrengCellData = Game.onhook.GetOnHookCellByState(State.PHARMACY, m_index);
            // An onhook id of -1 means no recipe is in work: total shows 0, remaining time shows a
            // fixed text and the bar is full.
            if (curStrengCellData.m_OnHookID == -1)
            {
                m_TotalTime.text = "0";
                m_RemainTime.text = "未知";
                m_Progress.value = 1.0f;
                return;
            }


            OnHookCellData cur_celldata = Game.onhook.m_PharmacyContainer[m_index].m_CurPharmacy;
            int EquipID = cur_celldata.m_OnHookID;

            Recipe RecipeData = Game.pharmacyRecipemgr.GetRecipe(EquipID);
            if (RecipeData == null)
            {
                Game.GameLog(DEBUG_LOG_MODULE.UNKNOWN, "PhymacySummary::SetOnhookData no Recipe for " + EquipID);
                return;
            }
            // The product item is looked up only as a check; a missing recipe or product logs and
            // leaves the labels as they were.
            ItemData EquipData = Game.itemmgr.GetItemData(RecipeData.m_Product);
            if (EquipData == null)
            {
                Game.GameLog(DEBUG_LOG_MODULE.UNKNOWN, "PhymacySummary::SetActorData no EquipData for " + RecipeData.m_Product);
                return;
            }

            m_onhookid = EquipID;

            m_TotalTime.text = RecipeData.m_NeedPoint.ToString();
            ShowRemain(curStrengCellData, RecipeData);
        }

        /// <summary>
        /// Computes remaining seconds as left points divided by total power using integer division,
        /// or -1 when power is 0; for example 250 points at power 3 gives 83. The bar value is left
        /// over needed points, so 250 of 1000 shows 0.25 and the bar empties as work proceeds. The
        /// seconds are returned for Update to pass to the list rows.
        /// </summary>
        public int ShowRemain(OnHookCellData cur_celldata,Recipe RecipeData)
        {
            int total_power = Game.onhook.GetTotalPowerByState(State.PHARMACY, m_index);
            int remain_second = -1;
            if (total_power != 0)
            {
                remain_second = ((int)cur_celldata.m_LeftPoint) / total_power;
            }
            string str_remain_time = cur_celldata.m_LeftPoint.ToString() + "(预计" + Game.TransformSecondToStr(remain_second) + ")";
            m_RemainTime.text = str_remain_time;
            m_Progress.value = cur_celldata.m_LeftPoint / (float)RecipeData.m_NeedPoint;

            return remain_second;
        }

        public void ShowOnhookIDList()
        {

            // The loop ends only if each destroy lowers childCount; DetachChildren then unparents
            // anything still attached before the grid is refilled.
            while (m_ListGridRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
            }

            m_ListGridRoot.transform.DetachChildren();
            List<Transform> lists = m_ListGridRoot.GetChildList();
            lists.Clear();
            int PharmacyCount = Game.player.m_PharmacyListSize;
            int PharmacyRecipeCount = Game.onhook.m_PharmacyContainer[m_index].m_PharmacyRecipelist.Count;

            // Label reads queued over capacity, for example "2/5" for two queued recipes and a
            // list size of five.
            m_PharmacyListCount.text = PharmacyRecipeCount + "/" + PharmacyCount;
            foreach (PharmacyRecipeListData one in Game.onhook.m_PharmacyContainer[m_index].m_PharmacyRecipelist)
            {
                int id = one.id;
                int times = one.times;

                // Entries with a non-positive id or count are not shown as rows.
                if (id <= 0 || times <= 0)
                    continue;
                Recipe RecipeData = Game.pharmacyRecipemgr.GetRecipe(id);
                if (RecipeData == null)
                {
                    Game.GameLog(DEBUG_LOG_MODULE.UNKNOWN, "PhymacySummary::SetOnhookData no Recipe for " + id);
                    return;
                }
                ItemData EquipData = Game.itemmgr.GetItemData(RecipeData.m_Product);
                if (EquipData == null)
                {
                    Game.GameLog(DEBUG_LOG_MODULE.UNKNOWN, "PhymacySummary::SetActorData no EquipData for " + RecipeData.m_Product);
                    return;
                }

                GameObject obj = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
                PharmacyRecipeInSelectList item = obj.transform.GetComponent<PharmacyRecipeInSelectList>(); ;
                if (item != null)
                {
                    item.SetRecipe(RecipeData, times, false);
                    // Clicking a row sends an immediate craft request through OnEventSelectItem.
                    item.OnPharmacyRecipeClick += OnEventSelectItem;
                }
            }
            (m_ListGridRoot).Reposition();

        }

        /// <summary>
        /// Sends an ImmediatelyPharmacy request for the given recipe and count; a count of zero or
        /// less sends nothing.
        /// </summary>
        public void OnEventSelectItem(int onhookid, int num)
        {
            if(num <= 0)
            {
                return;
            }

            ImmediatelyPharmacy msg = new ImmediatelyPharmacy();
            msg.recipe = onhookid;
            msg.times = num;
            Game.network.Send(msg);
        }

        public void addItem(int onhookid, int times)
        {
            // When the queue is already at the player's list size, the new recipe is dropped
            // without notice.
            if (m_OnHookList.Count >= Game.player.m_PharmacyListSize)
            {
               return;
            }

            PharmacyRecipeListData temp = new PharmacyRecipeListData();
            temp.id = onhookid;
            temp.times = times;
            m_OnHookList.Add(temp);
		}

        public void SetItemTimes(int index, int times)
        {
			// An index past the end is ignored; otherwise the count is changed and the whole queue
			// is sent at once.
			if (index >= m_OnHookList.Count)
            {
                return;
            }
            PharmacyRecipeListData data = m_OnHookList[index];
            data.times = times;

            OnSaveItemList();

		}

        public void DeleteWaitingItem(int index)
        {
            if (index >= m_OnHookList.Count)
            {
                return;
            }
            // Removing entry 0 while work is in progress does not touch the queue; it asks for
            // confirmation, and confirming runs OnOverCurOnhook instead.
            if (index == 0)
            {
                OnHookCellData curStrengCellData = Game.onhook.GetOnHookCellByState(State.PHARMACY, m_index);
                if (curStrengCellData.m_OnHookID != -1)
                {

                    Global.GetUiManager().Dialog("移除配方", "移除当前制药配方，会停止当前锻造，确定继续么？", DialogBox.Type.Ask, 2, OnOverCurOnhook, "确认", null, "取消");
					return;
                }
            }
            m_OnHookList.RemoveAt(index);
        }

        public void OnSaveItemList()
        {
            OnHookCellData curOnhookCellData = Game.onhook.GetOnHookCellByState(State.PHARMACY, m_index);
            // While a recipe is in work, the queue may not be empty and its first entry must be
            // that recipe; for example, with recipe 12 running, [12, 7] is sent but [7, 12] only
            // shows a notice.
            if (curOnhookCellData.m_OnHookID != -1)
            {
                if (m_OnHookList.Count <= 0)
                {
                    string msg = "请先结束当前制药,才能清空队列";
                    Global.GetMainUi().SendNotifyMessage(msg);
                   return;
                }


                if (curOnhookCellData.m_OnHookID != m_OnHookList[0].id)
                {
                    string msg = "修改当前制药配方,需要停止当前制药";
                    Global.GetMainUi().SendNotifyMessage(msg);
                   return;
                }
            }

            PharmacyRecipeList msg2 = new PharmacyRecipeList();
            // Each local entry is copied in order into a network list item carrying its id and
            // count.
            foreach (PharmacyRecipeListData temp in m_OnHookList)
            {
                Beltefen.PharmacyRecipeListData listID = new Beltefen.PharmacyRecipeListData();
                listID.onhookid = temp.id;
                listID.onhooktimes = temp.times;
                msg2.onhookid.Add(listID);
            }
            msg2.index = 0;
            Game.network.Send(msg2);
        }

        public void OpenItemSelect()
        {

            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.PHARMACYRECIPE_SELECTOR, false);
            m_PharmctSelectList = go.GetComponent<PharmacyRecipeSelectList>();

            // A choice in the selector is routed to the same immediate craft request as a row
            // click.
            m_PharmctSelectList.OnSelectItemClieked += OnEventSelectItem;

        }


        /// <summary>
        /// Builds at most three-plus slots in order: one head per pet found, then add slots up to 1
        /// + m_AddSmithingPetUp, then locked slots up to 3. For example, one pet and
        /// m_AddSmithingPetUp of 1 give a pet, an add slot and a locked slot. Pets not found are
        /// skipped and do not take a slot.
        /// </summary>
        public void ShowMonsterPetList()
        {

            while (m_MonsterListGridRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_MonsterListGridRoot.transform.GetChild(0).gameObject);
            }


            m_MonsterListGridRoot.transform.DetachChildren();
            List<Transform> lists = m_MonsterListGridRoot.GetChildList();
            lists.Clear();

            int index = 0;

            List<int> list = Game.onhook.m_PharmacyContainer[m_index].m_PharmacyPetlist;
            m_PetIds = new List<int>(list);
            foreach (int petid in list)
            {
                MonsterPetData petData = Game.monsterpets.FindMonsterPet(petid);
                if (petData == null)
                {
                    continue;
                }

                GameObject obj = NGUITools.AddChild(m_MonsterListGridRoot.gameObject, m_MonsterListItemPrefab);
                HeadInOnhook item = obj.transform.GetComponent<HeadInOnhook>();
                if (item != null)
                {
                    item.SetPet(HeadInOnhook.OnHookHeadType.ONHOOKHEAD_HEAD, petData.m_HeadIcon, petid);
                    item.OnAddHookPet += OnAddPet;
                }
                ++index;

            }
            for (; index < 1 + Game.player.m_AddSmithingPetUp; ++index)
            {
                GameObject obj = NGUITools.AddChild(m_MonsterListGridRoot.gameObject, m_MonsterListItemPrefab);
                HeadInOnhook item = obj.transform.GetComponent<HeadInOnhook>();
                if (item != null)
                {
                    item.SetPet(HeadInOnhook.OnHookHeadType.ONHOOKHEAD_ADD, string.Empty, 0);
                    item.OnAddHookPet += OnAddPet;
                }
            }

            for (; index < 3; ++index)
            {
                GameObject obj = NGUITools.AddChild(m_MonsterListGridRoot.gameObject, m_MonsterListItemPrefab);
                HeadInOnhook item = obj.transform.GetComponent<HeadInOnhook>();
                if (item != null)
                {
                    item.SetPet(HeadInOnhook.OnHookHeadType.ONHOOKHEAD_LOCK, string.Empty, 0);
                    item.OnAddHookPet += OnAddPet;
                }
            }
            m_MonsterListGridRoot.Reposition();
        }

        void RefreshMonsterPetList()
        {
        }

        public void OnEventMonsterPetList(List<int> petids)
        {
            // The handler unsubscribes itself first, so each OnAddPet subscription delivers one
            // selection.
            m_MonsterSelectList.OnSelectMonsterPet -= OnEventMonsterPetList;
            // Selections of more than four pets are ignored; an empty selection while work is in
            // progress asks for confirmation before anything is sent.
            if (petids.Count > 4)
            {
                return;
            }
            if (petids.Count == 0)
            {
                OnHookCellData curStrengCellData = Game.onhook.GetOnHookCellByState(State.PHARMACY, m_index);
                if (curStrengCellData.m_OnHookID != -1)
                {
                    Global.GetUiManager().Dialog("移除苦力", "移除所有萌宠，会停止当前锻造，确定继续么？", DialogBox.Type.Ask, 2, OnOverCurOnhook, "确认", null, "取消");
                    return;
                }
            }
            OnhookPetList msg = new OnhookPetList();
            msg.state = State.PHARMACY;
            msg.index = 0;
            foreach (int petid in petids)
            {
                msg.petids.Add(petid);
            }
            Game.network.Send(msg);
        }

        /// <summary>
        /// Confirmation handler: it sends an empty pet list for the slot, then an OverOnhook
        /// request to stop the work, in that order.
        /// </summary>
        private void OnOverCurOnhook(GameObject me)
        {
            OnhookPetList msg = new OnhookPetList();
            msg.state = State.PHARMACY;
            msg.index = m_index;
            Game.network.Send(msg);

            OverOnhook msg2 = new OverOnhook();
            msg2.index = m_index;
            msg2.state = State.PHARMACY;
            Game.network.Send(msg2);
        }

        public void OnDeletePet(int index)
        {
            if (index >= m_PetIds.Count)
            {
                return;
            }
            // Deleting the last pet while work is in progress asks for confirmation and keeps the
            // list unchanged; other deletions stay local until OnSavePetList.
            if (m_PetIds.Count == 1)
            {
                OnHookCellData curStrengCellData = Game.onhook.GetOnHookCellByState(State.PHARMACY, m_index);
                if (curStrengCellData.m_OnHookID != -1)
                {
                    Global.GetUiManager().Dialog("移除苦力", "移除所有苦力，会停止当前锻造，确定继续么？", DialogBox.Type.Ask, 2, OnOverCurOnhook, "确认", null, "取消");
                    return;
                }
            }
            m_PetIds.RemoveAt(index);
            RefreshMonsterPetList();
        }

        public void OnShowPet(int index)
        {
            
            if (index >= m_PetIds.Count)
            {
                return;
            }

            // Opens the pet info panel for the pet id at that position in the local copy.
            MonsterPetUI Panel = Global.GetUiManager().OpenPanel(UI_NAME.MONSTER_PET_INFO,true).GetComponent<MonsterPetUI>();
            Panel.m_CurrentMosterId = m_PetIds[index];
            Panel.gameObject.SetActive(true);

        }

        public void OnAddPet()
        {
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.MONSTERPET_SELECTOR, false);
            m_MonsterSelectList = go.GetComponent<MonsterSelectList>();
            if (m_MonsterSelectList != null)
            {
                m_MonsterSelectList.OnSelectMonsterPet += OnEventMonsterPetList;
				// The selector is given the server's current pet list for this slot, in
				// multi-select mode.
				m_MonsterSelectList.ShowMonsterList(State.PHARMACY,"multi", Game.onhook.m_PharmacyContainer[m_index].m_PharmacyPetlist);
            }
        }

        public void OnSavePetList()
        {
            OnHookCellData curStrengCellData = Game.onhook.GetOnHookCellByState(State.PHARMACY, m_index);
            // While work is in progress, an empty pet list is refused with a notice and not sent.
            if (curStrengCellData.m_OnHookID != -1)
            {
                if (m_PetIds.Count <= 0)
                {
                    string msg = "请先结束当前制药,才能清空队列";
                    Global.GetMainUi().SendNotifyMessage(msg);
                    return;
                }
            }

            OnhookPetList msg2 = new OnhookPetList();
            msg2.state = State.PHARMACY;
            msg2.index = 0;
            foreach (int petid in m_PetIds)
            {
                msg2.petids.Add(petid);
            }
            Game.network.Send(msg2);
        }



        public void OnBeginOnHook()
        {
            // Starting needs at least one local pet and one queued recipe. The queue and pet list
            // are sent before BeginOnhook, so the start request follows them.
            if (m_PetIds.Count == 0)
            {
                Global.GetMainUi().SendNotifyMessage("请选择萌宠");
                return;
            }
            if (m_OnHookList.Count == 0)
            {
                Global.GetMainUi().SendNotifyMessage("请制药配方");
                return;
            }
            OnSaveItemList();
            OnSavePetList();

            BeginOnhook msg = new BeginOnhook();
            msg.index = 0;
            msg.state = State.PHARMACY;
            Game.network.Send(msg);
        }

        public void OnCancelClicked()
        {
            // Closes this panel by its UI name; OnDisable then removes the event handlers.
            UiManager Umgr = Global.GetUiManager();
            Umgr.ClosePanel(UI_NAME.PHARMACY_VIEW);
        }
    }
}
