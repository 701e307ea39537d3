/*
 * Drives the smithing panel for one onhook slot, chosen by m_index. It shows the recipe being
 * forged with remaining points, time and progress, the recipe queue, the assigned pets with a
 * speed-up percentage, and the building level. OnEnable draws everything through Show and
 * subscribes to four onhook manager events, each redrawing one part; OnDisable removes them.
 * Update counts the current recipe down once a second by the slot's total power and passes the
 * remaining seconds to every queue item. Pet changes and ending the current job are sent over the
 * network rather than applied locally.
 */
using UnityEngine;using UnityEngine.UI;
using System.Collections.Generic;
using Beltefen;

namespace Game
{
    public class SmithingView : MonoBehaviour
    {
        private int m_index;  //onhost index
        private int m_onhookid;
        /// <summary>
        /// Seconds gathered toward the next once-a-second tick. It grows every frame, whether or
        /// not the slot is busy.
        /// </summary>
        private float t = 0.0f;
        private float m_UpdateInterval;

        public UILabel m_TotalPower;
        public UILabel m_RemainTime;
        public UISlider m_Progress;

        public UILabel m_SmithingListCount;

        private MonsterSelectList m_MonsterSelectList;
        private SmithingRecipeSelectList m_SmithingRecipieSelectList;
        private MainSceneManager m_MainSceneManager;

        public UIGrid m_ListGridRoot;
        public GameObject m_ListItemPrefab;

        public UIGrid m_MonsterListGridRoot;
        public GameObject m_MonsterListItemPrefab;

        public BuildLevelUp m_BuildLevelUp;
        public UILabel m_SpeedUpLabel;
        // Use this for initialization
        void Start()
        {
            m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();
        }

        // Update is called once per frame
        void Update()
        {
            // Stays 0 when the slot is idle, and that 0 is what the queue items receive.
            int leftsecond = 0;
            //根据客户端剩余时间，更新界面处理
            t += Time.deltaTime;
            if (t > 1.0f)
            {
                OnHookCellData cell_data = Game.onhook.GetOnHookCellByState(State.SMITHING, m_index);
                // A missing cell or recipe returns before t is reset, so the check runs again
                // every frame until it succeeds.
                if (cell_data == null) return;
                if (cell_data.m_OnHookID != -1)
                {
                    Recipe smith = Game.smithingRecipemgr.GetRecipe(cell_data.m_OnHookID);
                    if (smith == null)
                    {
                        return;
                    }
                    int total_power = Game.onhook.GetTotalPowerByState(State.SMITHING, m_index);
                    // Points are not clamped at zero here, so ShowRemain may receive a negative
                    // remainder.
                    cell_data.m_LeftPoint -= total_power;
                    leftsecond = ShowRemain(cell_data, smith);
                }
                List<Transform> glist = m_ListGridRoot.GetChildList(false);
                for (int i = 0; i < glist.Count; ++i)
                {
                    SmithingItemInSmithing sis = glist[i].GetComponent<SmithingItemInSmithing>();
                    if (sis != null)
                    {
                        // Only the first queue item is marked active, and only while the slot has
                        // a current job. Every item gets the same remaining seconds.
                        if (i == 0 && cell_data.m_OnHookID != -1)
                        {
                            sis.UpdateState(true, leftsecond);
                        }
                        else
                        {
                            sis.UpdateState(false, leftsecond);
                        }
                    }
                }
                t = 0.0f;
            }

            m_UpdateInterval += Time.deltaTime;
            if (m_UpdateInterval > 5)
            {
                m_UpdateInterval = 0;
            }
        }

        void OnEnable()
        {
            // Drawing before subscribing fills the panel from the manager's current data even if
            // no event fires.
            Show();
            //添加监听
            Game.onhook.OnhookCurUpdate += UpdateOnhookCurData;
            Game.onhook.OnHookIDListUpdate += UpdateOnhookIDList;
            Game.onhook.OnHookPetListUpdate += UpdateOnhookPetList;
            // The build-level event redraws m_BuildLevelUp through ShowBuildLevel.
            Game.onhook.onhookBuildLevelupdate += ShowBuildLevel;
        }

        void OnDisable()
        {
            //移除监听
            Game.onhook.OnhookCurUpdate -= UpdateOnhookCurData;
            Game.onhook.OnHookIDListUpdate -= UpdateOnhookIDList;
            Game.onhook.OnHookPetListUpdate -= UpdateOnhookPetList;
            // Removing the same four handlers stops the manager from calling into a disabled view.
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

        public void Show()
        {
            ShowOnhookIDList();
            ShowCurOnhookInfo();
            ShowMonsterPetList();
            ShowBuildLevel();
        }

        public void ShowBuildLevel()
        {
            m_BuildLevelUp.SetBuildInfo(BUILD_TYPE.BUILD_SMITHING);
        }

        /// <summary>
        /// Needs a non-null cell. An idle slot (id -1) shows placeholder text and an empty bar.
        /// Otherwise both the recipe and the equipment it produces must exist; if either is
        /// missing, the error is logged and the labels keep their old text.
        /// </summary>
        public void ShowCurOnhookInfo()
        {
            int total_power = Game.onhook.GetTotalPowerByState(State.SMITHING, m_index);
            m_TotalPower.text = total_power.ToString();
            OnHookCellData cell_data = Game.onhook.GetOnHookCellByState(State.SMITHING, m_index);
            if (cell_data.m_OnHookID == -1)
            {
                //空闲
                m_RemainTime.text = "未知";
                m_Progress.value = 0;
            }
            else
            {
                OnHookCellData smith = Game.onhook.m_SmithingContainer[m_index].m_CurSmithing;
                int smith_id = smith.m_OnHookID;
                Recipe recipeinfo = Game.smithingRecipemgr.GetRecipe(smith_id);
                if (recipeinfo == null)
                {
                    Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "ForgeSummary::SetOnhookData no Recipe for " + smith_id);
                    return;
                }
                EquipmentData equip = Game.equipmentmgr.GetEquipmentData(recipeinfo.m_Product);
                if (equip == null)
                {
                    Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "ForgeSummary::SetActorData no EquipData for " + recipeinfo.m_Product);
                    return;
                }
                m_onhookid = smith_id;
                ShowRemain(cell_data, recipeinfo);
            }
        }

        /// <summary>
        /// Returns the remaining seconds for Update to hand to queue items, or -1 when total power
        /// is 0; the -1 is also formatted into the label. Example: 600 points left at power 40 give
        /// 15 seconds, and with NeedPoint 1200 the bar shows 0.5.
        /// </summary>
        public int ShowRemain(OnHookCellData cur_celldata, Recipe RecipeData)
        {
            int total_power = Game.onhook.GetTotalPowerByState(State.SMITHING, m_index);
            int leftsecond = -1;
            if (total_power != 0)
            {
                leftsecond = cur_celldata.m_LeftPoint / total_power;
            }

            string timer = Game.TransformSecondToStr(leftsecond) + "(" + cur_celldata.m_LeftPoint + "/" + RecipeData.m_NeedPoint + ")";
            m_RemainTime.text = timer;
            m_Progress.value = 1 - (float)cur_celldata.m_LeftPoint / RecipeData.m_NeedPoint;
            return leftsecond;
        }

        /// <summary>
        /// Rebuilds the queue grid from the container's m_SmithingRecipelist. A missing recipe or
        /// product is logged and skipped, so the remaining entries still draw.
        /// </summary>
        public void ShowOnhookIDList()
        {
            //order need deleted 
            while (m_ListGridRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
            }
            m_ListGridRoot.transform.DetachChildren();
            List<Transform> needdellist = m_ListGridRoot.GetChildList(false);
            needdellist.Clear();

            //add new object
            int smithingsize = Game.player.m_SmithingListSize;
            int num = Game.onhook.m_SmithingContainer[m_index].m_SmithingRecipelist.Count;
            // The count includes ids of 0 or below, which get no item.
            m_SmithingListCount.text = num + "/" + smithingsize;
            // Counts only items actually created with a SmithingItemInSmithing component and
            // passes each one its position; position 0 is the item Update treats as the active
            // job.
            int i = 0;
            foreach (int onhook_ in Game.onhook.m_SmithingContainer[m_index].m_SmithingRecipelist)
            {
                if (onhook_ > 0)
                {
                    //recipe
                    Recipe recipe = Game.smithingRecipemgr.GetRecipe(onhook_);
                    if (recipe == null)
                    {
                        Game.GameLogError("ForgeSummary::SetOnhookData no Recipe for " + onhook_);
                        continue;
                    }
                    EquipmentData equip = Game.equipmentmgr.GetEquipmentData(recipe.m_Product);
                    if (equip == null)
                    {
                        Game.GameLogError("ForgeSummary::SetActorData no EquipData for " + recipe.m_Product);
                        continue;
                    }

                    GameObject go = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
                    SmithingItemInSmithing item = go.transform.GetComponent<SmithingItemInSmithing>();
                    if (item != null)
                    {
                        item.SetItem(equip, recipe, m_index, i);
                        i++;
                    }
                }
            }
            m_ListGridRoot.Reposition();
        }

        /// <summary>
        /// Called by the confirmation dialog. Sends an empty pet list for this slot, then the
        /// message that ends the current smithing job.
        /// </summary>
        void OnOverCurOnhook(GameObject me)
        {
            //移除所有宠物

            OnhookPetList nm_ = new OnhookPetList();
            nm_.state = State.SMITHING;
            nm_.index = m_index;
            Game.network.Send(nm_);

            OverOnhook over_onhook = new OverOnhook();
            over_onhook.index = m_index;
            over_onhook.state = Beltefen.State.SMITHING;
            Game.network.Send(over_onhook);
        }        

        /// <summary>
        /// Passes the slot index to the selector's OnShow. No event is subscribed here, so the
        /// choice is handled by that panel.
        /// </summary>
        public void OpenItemSelect()
        {
            GameObject panel = Global.GetUiManager().OpenPanel(UI_NAME.SMITHINGRECIPE_SELECTOR, false);
            m_SmithingRecipieSelectList = panel.GetComponent<SmithingRecipeSelectList>();
            m_SmithingRecipieSelectList.OnShow(m_index);
        }

        public void ChangeGathering()
        {
            Global.GetUiManager().OpenPanel(UI_NAME.GATHERING_VIEW, true);
        }

        /// <summary>
        /// Builds up to three pet slots in three passes that share i: heads for pets found in this
        /// slot's list, then add buttons until i reaches 1 + m_AddSmithingPetUp, then locked slots
        /// until i reaches 3. Pets that FindMonsterPet cannot find are skipped and not counted.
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
            foreach (int monster_petid in Game.onhook.m_SmithingContainer[m_index].m_SmithingPetlist)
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
            for (; i < 1 + Game.player.m_AddSmithingPetUp; ++i)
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
            // Speed-up is 10% per pet beyond the first, using the manager's pet count rather than
            // the heads drawn. For example, 3 pets give 20%, while 0 or 1 pets give 0% after the
            // clamp.
            int skill_num = Game.onhook.GetPetCountByState(State.SMITHING, m_index) - 1;
            if (skill_num < 0)
            {
                skill_num = 0;
            }
            m_SpeedUpLabel.text = skill_num*10 + "%";
        }

        //MonsterSelectList events
        public void OnEventMonsterPetList(List<int> petids)
        {
            // Removed first so that each OnAddPet subscription handles one result.
            m_MonsterSelectList.OnSelectMonsterPet -= OnEventMonsterPetList;

            // Lists of more than four pets are rejected without sending anything.
            if (petids.Count > 4)
            {
                return;
            }

            // Removing every pet while a job runs asks for confirmation; confirming calls
            // OnOverCurOnhook, which ends the job.
            if (petids.Count == 0)
            {
                OnHookCellData cell_data = Game.onhook.GetOnHookCellByState(State.SMITHING, m_index);
                if (cell_data.m_OnHookID != -1)
                {
                    Global.GetUiManager().Dialog(string.Empty, "移除所有苦力，会停止当前锻造，确定继续么？", DialogBox.Type.Ask, 2, OnOverCurOnhook, "确认", null, "取消");
                    return;
                }
            }

            // Sends the chosen pet ids, in order, as the new pet list for the smithing state.
            OnhookPetList nm_ = new OnhookPetList();
            nm_.state = State.SMITHING;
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
            m_MonsterSelectList = panel.GetComponent<MonsterSelectList>();
            if (m_MonsterSelectList != null)
            {
                //show pets
                m_MonsterSelectList.OnSelectMonsterPet += OnEventMonsterPetList;
                // The slot's current pet list is passed to the selector along with the smithing
                // state and the "multi" mode string.
                m_MonsterSelectList.ShowMonsterList(State.SMITHING, "multi", Game.onhook.m_SmithingContainer[m_index].m_SmithingPetlist);
            }
        }

        
        public void OnCloseClicked()
        {
            UiManager uiManager = Global.GetUiManager();
            uiManager.ClosePanel(UI_NAME.SMITHING_VIEW);
        }
    }
}
