/*
 * Drives the tower panel, which has three mutually exclusive sub-panels: a floor list, a floor
 * detail view and a store. Tab clicks only record the tab and set a dirty flag, and Update then
 * calls OnShow on the next frame to rebuild the floor list or open the store. Door items call
 * OnDoorClicked, which checks the boss-level unlock and the one-floor-ahead rule before ShowInfo
 * fills the detail view. The selected floor and difficulty fields are shared by the paging
 * buttons, the difficulty buttons, the reward calculation and OnGoBabelClicked. After a rebuild
 * the grid stays hidden until a timed scroll in Update brings the next floor into view.
 */
using UnityEngine;
using Beltefen;
using System.Collections.Generic;


namespace Game
{
    public class BabelInfo : MonoBehaviour
    {
        public UIGrid   m_ListGridRoot=null;
        public UIScrollView m_ScrollView=null;
        public GameObject   m_ListItemPrefab=null;
        public UIToggle m_FloorTab = null;
        public UIToggle m_StoreTab = null;

        public UILabel m_FloorName = null;
        public UILabel m_MonsterDifficult = null;
        public UILabel m_MedalValor = null;
        public UILabel m_BraveToken = null;

        public UIWidget m_StorePanel = null;
        public UIWidget m_InfoPanel=null;
        public UIWidget m_ListPanel=null;
        public MonsterList m_MonsterList = null;
        public UILabel m_WeekLeftTimes = null;
        public UIGrid m_StoreListGridRoot=null;
        public UILabel m_StoreBraveToken=null;
        public MarketStaticItemList m_StaticItemSelector = null;

        private MainSceneManager m_MainSceneManager = null;
        private UiManager m_UIManager = null;
        /// <summary>
        /// Floor shown in the detail view; it starts at 1, and ShowInfo replaces a 0 with the
        /// player's last cleared floor, or 1 if none is cleared.
        /// </summary>
        private int m_SelectFloor = 1;
        /// <summary>
        /// Difficulty picked in the detail view, kept between 0 and 50 by the add and subtract
        /// buttons.
        /// </summary>
        private int m_SelectDifficult = 0;
        /// <summary>
        /// Holds empty, "floor" or "store"; the tab handlers compare against it so that clicking
        /// the already open tab does nothing.
        /// </summary>
        private string m_curTab = string.Empty;
        /// <summary>
        /// Set by the tab handlers and consumed once by Update, so OnShow runs on the frame after a
        /// tab change.
        /// </summary>
        private bool m_IsDirty = false;
        /// <summary>
        /// Time at which the delayed scroll in OnGoToItem fires; 0 means no scroll is pending.
        /// </summary>
        private float m_Timer = 0.0f;
        /// <summary>
        /// Child index to scroll to the top of the grid; -1 means none was chosen and is treated as
        /// the first child.
        /// </summary>
        private int m_CurFocusCount = -1; 
        void Awake()
        {
            m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();
            m_UIManager = Global.GetUiManager();
        }

        void Start()
        {

        }

        void OnEnable()
        {
            // Every enable starts with no tab chosen and all three panels hidden, so nothing shows
            // until a tab handler marks the panel dirty.
            m_curTab = string.Empty;
            m_StorePanel.gameObject.SetActive(false);
            m_InfoPanel.gameObject.SetActive(false);
            m_ListPanel.gameObject.SetActive(false);


            Game.player.onDayRefreshUpdate += new PlayerManager.DayRefreshHandler(this.OnDayUpdate);

            Game.player.OnPlayerBabelTokenUpdate += new PlayerManager.PlayerBabelTokenUpdateHandler(OnBabelTokenUpdate);
        }
        void OnDisable()
        {
            // Removal works with fresh delegates because delegates with the same target and method
            // compare equal, so these undo the subscriptions made in OnEnable.
            Game.player.onDayRefreshUpdate -= new PlayerManager.DayRefreshHandler(this.OnDayUpdate);
            Game.player.OnPlayerBabelTokenUpdate -= new PlayerManager.PlayerBabelTokenUpdateHandler(OnBabelTokenUpdate);
        }

        void OnDayUpdate()
        {
            m_WeekLeftTimes.text = Game.player.BabelChallengeTimes.ToString();
        }

        /// <summary>
        /// Unknown floors are ignored. A floor whose unlock level is above the highest defeated
        /// boss level shows its unlock condition and stops. A floor more than one past the last
        /// cleared floor is refused, so with BabelFloor 3 only floors up to 4 open.
        /// </summary>
        public void OnDoorClicked(int floor)
        {
            BabelData instance = Game.BabelDatamgr.GetBabelData(floor);
            if(instance==null)
            {
                return;
            }
            if (instance.m_unlock_level > Game.player.HasDefeatedBossLevel)
            {
                string str="未解锁";
                Scene scene = Game.scenemgr.GetScene(instance.m_unlock_level);
                if (scene != null)//没有对应关卡就不显示关卡名，显示未解锁
                {
                    str = "通关" + scene.m_SceneName + "后解锁";
                }
                Global.GetMainUi().SendNotifyMessage(str);               
                return;
            }
           else if((instance.m_Floor > Game.player.BabelFloor+1)) //后端跳层
            {
                string sInfo_ = "只有通过上一层,才能挑战该层！";
                Global.GetMainUi().SendNotifyMessage(sInfo_);
                return;
            }

            m_SelectFloor = floor;
            ShowInfo();
        }
        public void OnContentBack()
        {
            m_InfoPanel.gameObject.SetActive(false);
            m_ListPanel.gameObject.SetActive(true);
        }
        public void OnShowFloors()
        {
            // Old floor entries are removed until the grid has no children, so the rebuilt list
            // holds no leftovers.
            while (m_ListGridRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
            }
            m_ListGridRoot.transform.DetachChildren();
            List<Transform> data = m_ListGridRoot.GetChildList(false);
            data.Clear();

            m_ListPanel.gameObject.SetActive(true);
            m_InfoPanel.gameObject.SetActive(false);
            m_StorePanel.gameObject.SetActive(false);
            m_BraveToken.text = Game.player.BabelToken.ToString();

            List<int> list = Game.BabelDatamgr.GetFloorList();

            // The loop index i is 1-based and list[i-1] is the floor id. The difficulty passed on
            // is 0 when the player has no difficulty data or i is past its count.
            for (int i = 1; i <= list.Count; ++i)
            {
                BabelData instance = Game.BabelDatamgr.GetBabelData(list[i-1]);
                if (Game.player.m_BattleDifficultData == null || i > Game.player.m_BattleDifficultData.Count)
                {
                    AddFloorToList(instance, 0);
                }
                else
                {
                    AddFloorToList(instance, Game.player.m_BattleDifficultData[i]);
                }

                // For the next floor to challenge, focus goes to the entry one position before it
                // (child index i - 2). On the first entry this gives -1, which OnGoToItem turns
                // into 0.
                if (instance.m_Floor == Game.player.BabelFloor + 1)
                {
                    m_CurFocusCount = i - 2 ;
                }
            }

            m_WeekLeftTimes.text = Game.player.BabelChallengeTimes.ToString();

            m_ListGridRoot.Reposition();
            // The grid stays hidden until OnGoToItem has scrolled it, so the list is not seen
            // before it moves.
            m_ListGridRoot.gameObject.SetActive(false);
            //点召唤王后或者返回时会下一场关卡信息大概在 0.06 秒来到,加点延迟道满足需求。
            m_Timer = Time.time + 0.15f;
        }
        /// <summary>
        /// A floor at or below BabelFloor is marked cleared (red), exactly one above is
        /// challengeable (green), and higher floors are marked unlocked (yellow). A floor whose
        /// unlock level exceeds the defeated boss level overrides this with the locked state: a
        /// grey sprite, the lock icon and the unlock condition in place of the best difficulty.
        /// </summary>
        void AddFloorToList(BabelData instance, int hard)
        {
            GameObject item = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
            // Items are named by floor number, so floor 7 becomes I_7.
            item.name = "I_" + instance.m_Floor;
            HellDoorItem hi = item.transform.GetComponent<HellDoorItem>();

            hi.m_FloorId = instance.m_Floor;
            // The back-reference lets the item route its click to OnDoorClicked.
            hi.m_Parent = this;
            if (instance.m_Floor > Game.player.BabelFloor)//没有打过
            {
                if (instance.m_Floor == Game.player.BabelFloor + 1)
                {
                    hi.m_StateLabel.text = "可挑战";
                    hi.m_StateLabel.color = Color.green;
                }
                else
                {
                    hi.m_StateLabel.text = "已解锁";
                    hi.m_StateLabel.color = Color.yellow;
                }
            }
            else
            {
                hi.m_StateLabel.text = "已通关";
                hi.m_StateLabel.color = Color.red;
            }

            hi.m_Floor.text = "第" + instance.m_Floor + "层";
            if (instance.m_unlock_level > Game.player.HasDefeatedBossLevel)//没有对应关卡就不显示关卡名，显示未解锁
            {
                hi.m_Sprite.color = new Color32(114,114,114,255);
                Scene scene = Game.scenemgr.GetScene(instance.m_unlock_level);
                if (scene != null)//没有对应关卡就不显示关卡名，显示未解锁
                {
                    hi.m_Hard.text = "通关" + scene.m_SceneName + "后解锁";
                }
                hi.m_StateLabel.text = "未解锁";
                hi.m_StateLabel.color = Color.white;
                hi.m_Lock.gameObject.SetActive(true);
            }
            else
            {
                hi.m_Hard.text = "已经挑战过的最大难度:"+hard.ToString();
                hi.m_Sprite.color = new Color32(255,255,255,255);
                hi.m_Lock.gameObject.SetActive(false);

            }
        }
        public void ShowInfo()
        {
            // Opening the detail view hides the list and the store, keeping exactly one sub-panel
            // active.
            m_ListPanel.gameObject.SetActive(false);
            m_InfoPanel.gameObject.SetActive(true);
            m_StorePanel.gameObject.SetActive(false);

            //如果没有打开过这个层，就默认设置为1
            if (m_SelectFloor == 0)
            {
                if (Game.player.BabelFloor == 0)
                {
                    m_SelectFloor = 1;
                }
                else
                {
                    m_SelectFloor = Game.player.BabelFloor;
                }
            }

            m_FloorName.text = "地狱之门第" + m_SelectFloor + "层";

            // The starting difficulty is the best recorded difficulty for the floor, plus one if
            // the floor is already cleared. With a record of 4 on a cleared floor the view opens
            // at 5, and an uncleared floor with no record opens at 0.
            int hard = 0;
            if (Game.player.m_BattleDifficultData.ContainsKey(m_SelectFloor))//判断上一难度是否击败
            {
                hard = Game.player.m_BattleDifficultData[m_SelectFloor];
            }
            if (m_SelectFloor <= Game.player.BabelFloor)//判断是否是该层第一难度
            {
                hard++;
            }
            m_SelectDifficult = hard;
            m_MonsterDifficult.text = m_SelectDifficult.ToString();

            BabelData data = Game.BabelDatamgr.GetBabelData(m_SelectFloor);
            // The monster list and reward label are refreshed only when floor data exists;
            // otherwise they keep the previous floor's content.
            if (data != null)
            {
                m_MonsterList.OnShow(data.m_MonsterIdList, MonsterList.SourcType.eBabel);
                RefreshMedalValor();
            }
        }
        /// <summary>
        /// OnShow is deferred to this frame loop through the dirty flag, and the delayed scroll
        /// check runs every frame.
        /// </summary>
        void Update()
        {
            if (m_IsDirty)
            {
                OnShow();
                m_IsDirty = false;
            }

            OnGoToItem();
        }
        /// <summary>
        /// Once the timer set by OnShowFloors has passed, this moves the scroll view by the
        /// distance between the first child and the focused child, so the focused entry lands where
        /// the first one was. If either child is missing, the timer stays set and the check repeats
        /// on later frames.
        /// </summary>
        void OnGoToItem()
        {
            //延迟后设置当前挑战关卡的层数到顶部
            if (m_Timer != 0.0 && m_Timer < Time.time)
            {
                Transform first = null;//第一个Item
                Transform second = null;//更新位置的Item
                if (m_CurFocusCount == -1)
                {
                    m_CurFocusCount = 0;
                }
                first = m_ListGridRoot.GetChild(0);
                second = m_ListGridRoot.GetChild(m_CurFocusCount);

                if (first != null && second != null)
                {
                    m_ListGridRoot.gameObject.SetActive(true);

                    Vector3 pos = first.position - second.position;
                    m_ScrollView.ResetPosition();
                    m_ScrollView.MoveOffset(pos);
                    // Clearing the timer and focus index makes the scroll happen only once per
                    // rebuild.
                    m_Timer = 0.0f;
                    m_CurFocusCount = -1;
                }
            }
        }

        /// <summary>
        /// The tab handler call does nothing when m_curTab already matches, so the dirty flag is
        /// not set again. If the tab is still empty, the store handler records the store tab and
        /// marks the panel dirty once more. The floor branch rebuilds the list; any other tab opens
        /// the store panel and loads the tower's static market.
        /// </summary>
        public void  OnShow()
        {
            if (m_curTab == "floor")
            {
                OnFightTabClicked();
                m_FloorTab.value = true;
                OnShowFloors();
            }
            else
            {
                OnStoreTabClicked();
                m_StoreTab.value = true;
                m_ListPanel.gameObject.SetActive(false);
                m_InfoPanel.gameObject.SetActive(false);
                m_StorePanel.gameObject.SetActive(true);
                m_StaticItemSelector.OnShowStatic(MarketType.e_babel_static_market, "babel_static_store",Beltefen.Class.InvalidProfession, -1);
                m_StoreBraveToken.text = Game.player.BabelToken.ToString();
            }
        }
        public void OnFightTabClicked()
        {
            if (m_curTab == "floor")
            {
                return;
            }
            m_curTab = "floor";
            m_IsDirty = true;
        }
        public void OnStoreTabClicked()
        {
            if (m_curTab == "store")
            {
                return;
            }
            m_curTab = "store";
            m_IsDirty = true;
        }
        /// <summary>
        /// The reward depends on whether the floor is uncleared and on the difficulty. Uncleared:
        /// difficulty 0 gives the floor token, multiples of 5 give the level token times the
        /// difficulty, and others give the level token times (1 + difficulty / 5) with integer
        /// division, so difficulty 7 gives twice the level token. Cleared: difficulty 0 gives a
        /// truncated tenth of the floor token, and a difficulty above the recorded best pays as if
        /// uncleared. Otherwise multiples of 5 pay a tenth and others half, so level token 3 at
        /// difficulty 7 gives (int)(3 * 2 * 0.5) = 3.
        /// </summary>
        public void RefreshMedalValor()
        {
            BabelData data = Game.BabelDatamgr.GetBabelData(m_SelectFloor);
            if (data == null)
            {
                return;
            }
            int addValor = 0;//新增勇者勋章

            if (m_SelectFloor > Game.player.BabelFloor)
            {
                if (m_SelectDifficult == 0)
                {
                    addValor = data.m_frist_floor_token;
                }
                else if (m_SelectDifficult % 5 == 0)
                {
                    addValor = data.m_frist_level_token * m_SelectDifficult;
                }
                else
                {
                    addValor = data.m_frist_level_token * (1 + m_SelectDifficult / 5);
                }
            }
            else
            {
                if (m_SelectDifficult == 0)
                {
                    addValor = (int)(data.m_frist_floor_token * 0.1);
                }
                else
                {
                    int tempdifficult = 0;
                    bool isFrist = false;

                    if (Game.player.m_BattleDifficultData.ContainsKey(m_SelectFloor))
                    {
                        tempdifficult = Game.player.m_BattleDifficultData[m_SelectFloor];
                    }

                    if (m_SelectDifficult > tempdifficult)
                    {
                        isFrist = true;
                    }

                    if (m_SelectDifficult % 5 == 0)
                    {
                        if (isFrist)
                        {
                            addValor = data.m_frist_level_token * m_SelectDifficult;
                        }
                        else
                        {
                            addValor = (int)(data.m_frist_level_token * m_SelectDifficult * 0.1f);
                        }
                    }
                    else
                    {
                        if (isFrist)
                        {
                            addValor = data.m_frist_level_token * (1 + m_SelectDifficult / 5);
                        }
                        else
                        {
                            addValor = (int)(data.m_frist_level_token * (1 + m_SelectDifficult / 5) * 0.5f);
                        }
                    }
                }
            }
            m_MedalValor.text = addValor.ToString();
        }

        /// <summary>
        /// The floor check repeats the one in OnDoorClicked because the paging buttons can move
        /// m_SelectFloor beyond the next floor. With challenges left, the panel closes first, then
        /// the chosen floor and difficulty are stored on the player before GoBabel receives them.
        /// With none left, only a notice is shown.
        /// </summary>
        public void OnGoBabelClicked()
        {
            //后端跳层
            if(m_SelectFloor > Game.player.BabelFloor+1)
            {
                string sInfo_ = "只有通过上一层,才能挑战该层！";
                Global.GetMainUi().SendNotifyMessage(sInfo_);
                return;
            }
            if (Game.player.BabelChallengeTimes > 0)
            {
                OnCloseClicked();
                Game.player.m_ClientBabelFloor = m_SelectFloor;
                Game.player.m_ClientBabelDifficult = m_SelectDifficult;
                Game.player.GoBabel(Game.player.m_ClientBabelFloor, Game.player.m_ClientBabelDifficult);
            }
            else
            {
                string str = "亲，挑战次数不足，休息下明日再战吧！";
                Global.GetMainUi().SendNotifyMessage(str);
            }
        }
        public void OnCloseClicked()
        {
            UiManager uiManager = Global.GetUiManager();
            uiManager.ClosePanel(UI_NAME.BABEL_INFO);
        }

        //往前翻翻
        public void OnPreviousClicked()
        {
            // Paging down stops at floor 1 and reloads the detail view.
            if (m_SelectFloor > 1)
            {
                m_SelectFloor -= 1;
                ShowInfo();

            }
        }

        //往后翻翻
        public void OnNextClicked()
        {
            // Paging up stops at floor 50 and makes no unlock check of its own; the floor rule is
            // applied later by OnGoBabelClicked.
            if (m_SelectFloor < 50)
            {
                m_SelectFloor += 1;
                ShowInfo();

            }
        }

        /// <summary>
        /// Raising is allowed only while the current difficulty is at or below the recorded best
        /// for this floor, so with a best of 3 the selection can reach 4 but not 5. The hard cap is
        /// 50, and each change recomputes the reward label.
        /// </summary>
        public void OnAddDifficult()
        {
            if (m_SelectDifficult < 50)
            {
                int hard = 0;
                if (Game.player.m_BattleDifficultData.ContainsKey(m_SelectFloor))//判断上一难度是否击败
                {
                    hard = Game.player.m_BattleDifficultData[m_SelectFloor];
                }

                if (m_SelectDifficult > hard)//判断是否是该层第一难度
                {
                    string sInfo_ = "只有通过上一难度,才能挑战该难度！";
                    Global.GetMainUi().SendNotifyMessage(sInfo_);
                    return;
                }

                m_SelectDifficult += 1;
                m_MonsterDifficult.text = m_SelectDifficult.ToString();
                RefreshMedalValor();
            }
        }

        /// <summary>
        /// Lowering stops at 0 and recomputes the reward label.
        /// </summary>
        public void OnSubtractDifficult()
        {
            if (m_SelectDifficult > 0)
            {
                m_SelectDifficult -= 1;
                m_MonsterDifficult.text = m_SelectDifficult.ToString();
                RefreshMedalValor();
            }
        }

        public void OnReturn()
        {
            OnShowFloors();       
        }
        /// <summary>
        /// Both token labels are updated because either the floor list or the store may be showing.
        /// </summary>
        public void OnBabelTokenUpdate()
        {
            m_BraveToken.text = Game.player.BabelToken.ToString();
            m_StoreBraveToken.text = Game.player.BabelToken.ToString();
        }

        public void OnStoreClicked()
        {
            // The store panel is opened through the UI manager, and its OnShow is called on the
            // returned object right away.
            GameObject obj=m_UIManager.OpenPanel(UI_NAME.BABEL_STORE,false);
            obj.GetComponent<BabelStore>().OnShow();
        }
    }
}
