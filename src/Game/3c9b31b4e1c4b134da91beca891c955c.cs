/*
 * Drives a reward window with tabs for weekly login, monthly sign-in and timed activities. Reward
 * lists the open tabs and shows one content panel per tab. When the player's reward data changes,
 * it tells the current panel to redraw its existing items instead of rebuilding them. The monthly
 * panels turn the reward list into one item per day or into rows of four cells, deriving each
 * day's state from the player's sign flags, claimable reward count and the calendar date, and they
 * send MonthSignRequest messages through Game.network. Each item needs its reward data before it
 * is drawn, and a rebuilt list stays hidden until Update scrolls it to the first claimable day.
 */
namespace Game {
    using System;
    using UnityEngine;
    using System.Collections.Generic;
    using Beltefen;
    using Object = UnityEngine.Object;
    
    
    /// <summary>
    /// One cell of the monthly sign-in grid. SetSignRewardData stores the reward, then Show draws
    /// its icon, quality background and frame plus one overlay chosen by sign state. OnClick opens
    /// reward tips for the stored data.
    /// </summary>
    public class MonthSignItem_2 : MonoBehaviour {
        
        public UISprite m_BackPanelSprite;
        
        //月签到奖励物品背景
        public UISprite m_BackSprite;
        
        //月签到奖励物品框
        public UISprite m_FrameSprite;
        
        //月签到奖励物品图片
        public UISprite m_IconSprite;
        
        //月签到奖励Vip奖励按钮
        public UISprite m_VIPSprite;
        
        //月签到奖励物品图片遮罩(已领取物品)
        public UISprite m_MaskSprite;
        
        /// <summary>
        /// Overlay shown only for e_signed; Reset hides it before every Show.
        /// </summary>
        public UISprite m_SignedSprite;
        
        //月签到奖励物品的数量
        public UILabel m_CountLabel;
        
        //月签到奖励物品的名字
        public UILabel m_NameLabel;
        
        // 未签到时显示补签
        public UILabel m_UnsignLabel;
        
        /// <summary>
        /// Set only through SetSignRewardData. Show and OnClick both read it, so it must be
        /// assigned before Show, or Show deactivates the whole cell.
        /// </summary>
        private SignRewardData m_Data;
        
        /// <summary>
        /// Last state passed to Show, kept so OnClick can choose how to open the tips for what was
        /// drawn.
        /// </summary>
        private Reward.signState m_signState;
        
        // Use this for initialization
        private void Start() {
        }
        
        // Update is called once per frame
        private void Update() {
        }
        
        // 更新显示月签reward列表
        public void Show(Reward.signState state) {
            // Show works from m_Data set earlier by SetSignRewardData, not from a parameter. The
            // state is stored first so a later OnClick matches what is drawn. Reset hides every
            // child, so no overlay from a previous state survives.
            SignRewardData data = this.m_Data;
            this.m_signState = state;
            this.Reset();
            if ((data != null)) {
                // Only the first entry of m_type and m_value is used, so a cell shows one reward
                // even if the data holds more. An empty m_type array makes this index throw.
                string type = data.m_type[0];
                this.m_NameLabel.gameObject.SetActive(true);
                this.m_IconSprite.gameObject.SetActive(true);
                this.m_BackSprite.gameObject.SetActive(true);
                this.m_FrameSprite.gameObject.SetActive(true);
                // The label shows the reward's m_id as the login day. For example, m_id 5 gives
                // [b]登录5天[/b], where the [b] tags are NGUI bold markup.
                this.m_NameLabel.text = (("[b]登录" + this.m_Data.m_id) 
                            + "天[/b]");
                // Gold and crystal have no item record, so their icon names and quality are fixed:
                // gold uses the QUALITY_INVALID background and frame, crystal the QUALITY_UNIQUE
                // ones.
                if (("gold" == type)) {
                    this.m_IconSprite.spriteName = "coin";
                    this.m_BackSprite.spriteName = Game.equipmentmgr.GetBackgroundByQuality(Quality.QUALITY_INVALID);
                    this.m_FrameSprite.spriteName = Game.equipmentmgr.GetFrameByQuality(Quality.QUALITY_INVALID);
                }
                else {
                    if (("crystal" == type)) {
                        this.m_IconSprite.spriteName = "crystal";
                        this.m_BackSprite.spriteName = Game.equipmentmgr.GetBackgroundByQuality(Quality.QUALITY_UNIQUE);
                        this.m_FrameSprite.spriteName = Game.equipmentmgr.GetFrameByQuality(Quality.QUALITY_UNIQUE);
                    }
                    else {
                        if (("item" == type)) {
                            // For items and equipment, m_value[0] is the id looked up in the item
                            // or equipment table. If the lookup returns null, the sprites keep
                            // whatever spriteName they had, although they were already activated
                            // above.
                            ItemData item_data = Game.itemmgr.GetItemData(data.m_value[0]);
                            if ((item_data != null)) {
                                this.m_IconSprite.spriteName = item_data.icon;
                                // Items of type soul get the QUALITY_INVALID background and frame
                                // instead of their own quality; other items cast their integer
                                // quality to Quality.
                                if (("soul" == item_data.type)) {
                                    this.m_BackSprite.spriteName = Game.equipmentmgr.GetBackgroundByQuality(Quality.QUALITY_INVALID);
                                    this.m_FrameSprite.spriteName = Game.equipmentmgr.GetFrameByQuality(Quality.QUALITY_INVALID);
                                }
                                else {
                                    this.m_BackSprite.spriteName = Game.equipmentmgr.GetBackgroundByQuality(((Quality)(item_data.quality)));
                                    this.m_FrameSprite.spriteName = Game.equipmentmgr.GetFrameByQuality(((Quality)(item_data.quality)));
                                }
                            }
                        }
                        else {
                            if (("equip" == type)) {
                                EquipmentData equip_data = Game.equipmentmgr.GetEquipmentData(data.m_value[0]);
                                if ((equip_data != null)) {
                                    this.m_IconSprite.spriteName = equip_data.icon;
                                    this.m_BackSprite.spriteName = Game.equipmentmgr.GetBackgroundByQuality(equip_data.quality);
                                    this.m_FrameSprite.spriteName = Game.equipmentmgr.GetFrameByQuality(equip_data.quality);
                                }
                            }
                        }
                    }
                }
                // Exactly one overlay per state: e_reward shows none, e_signed the signed sprite,
                // e_resign the unsign label, and e_none the mask. The count label and VIP sprite
                // stay hidden from Reset in every case.
                if ((state == Reward.signState.e_reward)) {
                }
                else {
                    if ((state == Reward.signState.e_signed)) {
                        this.m_SignedSprite.gameObject.SetActive(true);
                    }
                    else {
                        if ((state == Reward.signState.e_resign)) {
                            this.m_UnsignLabel.gameObject.SetActive(true);
                        }
                        else {
                            if ((state == Reward.signState.e_none)) {
                                this.m_MaskSprite.gameObject.SetActive(true);
                            }
                        }
                    }
                }
            }
            else {
                // With no data the whole cell is hidden; Show has no call that activates this
                // object again.
                this.gameObject.SetActive(false);
            }
        }
        
        /// <summary>
        /// Hides every sprite and label child. Show relies on this so each call starts from a blank
        /// cell and turns on only what the current data and state need.
        /// </summary>
        private void Reset() {
            this.m_BackSprite.gameObject.SetActive(false);
            this.m_FrameSprite.gameObject.SetActive(false);
            this.m_IconSprite.gameObject.SetActive(false);
            this.m_VIPSprite.gameObject.SetActive(false);
            this.m_MaskSprite.gameObject.SetActive(false);
            this.m_SignedSprite.gameObject.SetActive(false);
            this.m_CountLabel.gameObject.SetActive(false);
            this.m_NameLabel.gameObject.SetActive(false);
            this.m_UnsignLabel.gameObject.SetActive(false);
        }
        
        public void OnClick() {
            // Does nothing until data is set. Only e_reward calls the tips without the second
            // argument; e_resign and every other state pass true, so the e_resign branch and the
            // final else do the same thing.
            if ((this.m_Data != null)) {
                if ((this.m_signState == Reward.signState.e_reward)) {
                    Game.bag.OnShowMonthSignRewardTips_Normal(this.m_Data);
                }
                else {
                    if ((this.m_signState == Reward.signState.e_resign)) {
                        Game.bag.OnShowMonthSignRewardTips_Normal(this.m_Data, true);
                    }
                    else {
                        Game.bag.OnShowMonthSignRewardTips_Normal(this.m_Data, true);
                    }
                }
            }
        }
        
        /// <summary>
        /// Stores the reward only; nothing is redrawn until Show is called.
        /// </summary>
        public void SetSignRewardData(SignRewardData data) {
            this.m_Data = data;
        }
    }
    
    /// <summary>
    /// Container for one grid row of the monthly view. MonthSignPanel_2 treats each m_items entry
    /// as a column holding a MonthSignItem_2 and reads nothing else from it.
    /// </summary>
    public class MonthSignItems_4In1 : MonoBehaviour {
        
        /// <summary>
        /// Column order defines day numbering: MonthSignPanel_2 maps row r, column c to day r *
        /// LISTNUM + c.
        /// </summary>
        public GameObject[] m_items;
        
        private void Start() {
        }
        
        private void Update() {
        }
    }
    
    /// <summary>
    /// One-item-per-day monthly sign panel. OnShow rebuilds the grid from the month reward list,
    /// OnRefresh restates existing items, and Update scrolls the first claimable day into view
    /// after a short delay. Items are MonthSignItem components created from m_ListItemPrefab.
    /// </summary>
    public class MonthSignPanel : MonoBehaviour {
        
        public UIGrid m_ListGridRoot;
        
        public GameObject m_ListItemPrefab;
        
        public UIScrollView m_View;
        
        private UiManager m_UiManger;
        
        private MainSceneManager m_MainSceneManager;
        
        /// <summary>
        /// Zero means no scroll is pending; otherwise it holds the Time.time after which Update
        /// aligns the focused item. OnShow sets it 0.3 seconds ahead.
        /// </summary>
        private float m_Timer;
        
        /// <summary>
        /// Index of the first e_reward day found while building or refreshing, or -1 when none was
        /// found. Update treats -1 as index 0 and resets it to -1 after scrolling.
        /// </summary>
        private int m_CurFocusCount = -1;
        
        private void Awake() {
        }
        
        private void Start() {
        }
        
        private void Update() {
            // The delay lets the grid settle after Reposition before positions are read. The
            // offset is first minus focus: if the first child sits at y 0 and the focused one at y
            // -240, the content moves by +240 and the focused item lands where the first was. The
            // timer is cleared only when both children are found, so a missing child makes this
            // check repeat every frame.
            if (((this.m_Timer != 0f) && (this.m_Timer < Time.time))) {
                Transform firstChild = null;
                Transform focusChild = null;
                if ((this.m_CurFocusCount == -1)) {
                    this.m_CurFocusCount = 0;
                }
                firstChild = this.m_ListGridRoot.GetChild(0);
                focusChild = this.m_ListGridRoot.GetChild(this.m_CurFocusCount);
                if (((firstChild != null) && (focusChild != null))) {
                    this.m_ListGridRoot.gameObject.SetActive(true);
                    Vector3 offset = (firstChild.position - focusChild.position);
                    this.m_View.ResetPosition();
                    this.m_View.MoveOffset(offset);
                    this.m_Timer = 0f;
                    this.m_CurFocusCount = -1;
                }
            }
        }
        
        private void OnDestroy() {
        }
        
        private void InitData() {
        }
        
        private void OnEnable() {
        }
        
        private void OnDisable() {
        }
        
        /// <summary>
        /// Sends a sign request for the given reward, using m_id as the day number and resign
        /// false. The panel changes nothing here; its view changes only when OnShow or OnRefresh
        /// runs again.
        /// </summary>
        public void OnSignClicked(SignRewardData data) {
            MonthSignRequest request = new MonthSignRequest();
            request.player_guid = Game.player.Guid;
            request.day = data.m_id;
            request.resign = false;
            Game.network.Send(request);
        }
        
        /// <summary>
        /// Sends day -1 with resign set, so the request names no specific day.
        /// </summary>
        public void OnResignClicked() {
            MonthSignRequest request = new MonthSignRequest();
            request.player_guid = Game.player.Guid;
            request.day = -1;
            request.resign = true;
            Game.network.Send(request);
        }
        
        public void OnRefresh() {
            // Restates existing children without recreating them. A child's list position is taken
            // as its zero-based day, so the list must still be in the order OnShow added it.
            // Children without a MonthSignItem component are skipped but still use up a day index.
            if ((this.m_ListGridRoot != null)) {
                List<Transform> children = this.m_ListGridRoot.GetChildList(false);
                for (int day = 0; (day < children.Count); day++) {
                    MonthSignItem listItem = children[day].GetComponent<MonthSignItem>();
                    if ((listItem == null)) {
                        continue;
                    }
                    // State rules, checked in order: the day's bit in m_monthSignFlag gives
                    // e_signed; otherwise a day below m_monthSignRewardCount gives e_reward;
                    // otherwise a day before today's date gives e_resign; else e_none. With a
                    // reward count of 3 on the 10th, unsigned index 4 gives e_resign and index 10
                    // gives e_none, because indexes start at 0 and DateTime.Now.Day starts at 1.
                    if (CommonDefine.bit_32_check(Game.player.m_monthSignFlag, day)) {
                        this.RefreshSignItemInList(listItem, Reward.signState.e_signed);
                    }
                    else {
                        if ((day < Game.player.m_monthSignRewardCount)) {
                            // Only the first claimable day is remembered, so focus goes to the
                            // earliest one.
                            if ((this.m_CurFocusCount == -1)) {
                                this.m_CurFocusCount = day;
                            }
                            this.RefreshSignItemInList(listItem, Reward.signState.e_reward);
                        }
                        else {
                            if ((day < DateTime.Now.Day)) {
                                this.RefreshSignItemInList(listItem, Reward.signState.e_resign);
                            }
                            else {
                                this.RefreshSignItemInList(listItem, Reward.signState.e_none);
                            }
                        }
                    }
                }
            }
        }
        
        public void OnShow() {
            // Focus is reset before rebuilding so the loop below picks the first claimable day
            // afresh.
            this.m_CurFocusCount = -1;
            // The loop ends only if each destroyed child stops counting toward childCount.
            // DetachChildren afterwards removes anything still attached to the grid's transform.
            while ((this.m_ListGridRoot.transform.childCount > 0)) {
                NGUITools.Destroy(this.m_ListGridRoot.transform.GetChild(0).gameObject);
            }
            this.m_ListGridRoot.transform.DetachChildren();
            List<Transform> children = this.m_ListGridRoot.GetChildList(false);
            children.Clear();
            // The item count is the smaller of CalcDays and the reward list length, so
            // rewards[day] never runs past the list. For example, 31 days with 30 rewards builds
            // 30 items.
            int dayCount = CommonDefine.CalcDays();
            List<SignRewardData> rewards = Game.RewardMgr.GetMonthRewardData();
            if ((rewards.Count < dayCount)) {
                dayCount = rewards.Count;
            }
            for (int day = 0; (day < dayCount); day++) {
                if (CommonDefine.bit_32_check(Game.player.m_monthSignFlag, day)) {
                    this.AddSignItemToList(rewards[day], Reward.signState.e_signed);
                }
                else {
                    if ((day < Game.player.m_monthSignRewardCount)) {
                        if ((this.m_CurFocusCount == -1)) {
                            this.m_CurFocusCount = day;
                        }
                        this.AddSignItemToList(rewards[day], Reward.signState.e_reward);
                    }
                    else {
                        if ((day < DateTime.Now.Day)) {
                            this.AddSignItemToList(rewards[day], Reward.signState.e_resign);
                        }
                        else {
                            this.AddSignItemToList(rewards[day], Reward.signState.e_none);
                        }
                    }
                }
            }
            // Reposition lays the items out, then the grid stays hidden until Update scrolls to
            // the focus item 0.3 seconds later, so the jump is not visible.
            this.m_ListGridRoot.Reposition();
            this.m_ListGridRoot.gameObject.SetActive(false);
            this.m_Timer = (Time.time + 0.3f);
        }
        
        /// <summary>
        /// Instantiates one prefab under the grid, named I_ plus the reward id, hands it the data
        /// and this panel as parent, then lets it draw the state. An instance lacking MonthSignItem
        /// stays in the grid undrawn.
        /// </summary>
        private void AddSignItemToList(SignRewardData instance, Reward.signState SignedState) {
            GameObject itemObject = NGUITools.AddChild(this.m_ListGridRoot.gameObject, this.m_ListItemPrefab);
            itemObject.name = ("I_" + instance.m_id);
            MonthSignItem listItem = itemObject.transform.GetComponent<MonthSignItem>();
            if ((listItem != null)) {
                listItem.m_data = instance;
                listItem.m_parrent = this;
                listItem.OnShow(SignedState);
            }
        }
        
        /// <summary>
        /// Null-guarded pass-through so OnRefresh can redraw an existing item with a new state.
        /// </summary>
        private void RefreshSignItemInList(MonthSignItem listItem, Reward.signState SignedState) {
            if ((listItem != null)) {
                listItem.OnShow(SignedState);
            }
        }
    }
    
    /// <summary>
    /// Monthly sign panel laid out as rows of LISTNUM cells. Each prefab instance is a
    /// MonthSignItems_4In1 row whose columns are MonthSignItem_2 cells. OnShow clears the grid and
    /// lets OnRefresh build rows while the grid is empty; later OnRefresh calls only redraw the
    /// existing cells.
    /// </summary>
    public class MonthSignPanel_2 : MonoBehaviour {
        
        public GameObject m_ItemPrefab;
        
        public UIScrollView m_ScrollView;
        
        public UIGrid m_ItemRootGrid;
        
        private float m_Timer;
        
        /// <summary>
        /// Update falls back to index 0 while this is -1 and resets it to -1 after scrolling.
        /// </summary>
        private int m_CurFocusCount = -1;
        
        /// <summary>
        /// Prefix for row object names; each row is named after the m_id of its first reward.
        /// </summary>
        private string m_name = "MonthSignItem_";
        
        /// <summary>
        /// Cells per row. It is used both to chunk rewards when building and to turn row and column
        /// back into a day index, so it must match the number of m_items in the row prefab, or
        /// refreshed cells get day numbers that differ from the ones they were built with.
        /// </summary>
        private int LISTNUM = 4;
        
        private void Start() {
        }
        
        private void Update() {
            // Same deferred scroll as the one-per-day panel, applied to rows. It runs once, 0.1
            // seconds after OnShow, aligns the focus row with the first row, then shows the grid
            // again.
            if (((this.m_Timer != 0d) && (this.m_Timer < Time.time))) {
                Transform firstChild = null;
                Transform focusChild = null;
                if ((this.m_CurFocusCount == -1)) {
                    this.m_CurFocusCount = 0;
                }
                firstChild = this.m_ItemRootGrid.GetChild(0);
                focusChild = this.m_ItemRootGrid.GetChild(this.m_CurFocusCount);
                if (((firstChild != null) && (focusChild != null))) {
                    this.m_ItemRootGrid.gameObject.SetActive(true);
                    Vector3 offset = (firstChild.position - focusChild.position);
                    this.m_ScrollView.ResetPosition();
                    this.m_ScrollView.MoveOffset(offset);
                    this.m_Timer = 0f;
                    this.m_CurFocusCount = -1;
                }
            }
        }
        
        public void OnRefresh() {
            if ((this.m_ItemRootGrid != null)) {
                // Two modes: with existing rows it redraws each cell in place; with none it builds
                // the rows. Rewards are fetched on each call, so the day count follows the reward
                // list rather than a calendar.
                List<Transform> rows = this.m_ItemRootGrid.GetChildList(false);
                List<SignRewardData> rewards = Game.RewardMgr.GetMonthRewardData();
                List<SignRewardData> rowData = new List<SignRewardData>();
                rowData.Clear();
                List<Reward.signState> rowStates = new List<Reward.signState>();
                rowStates.Clear();
                if ((rows.Count > 0)) {
                    for (int row = 0; (row < rows.Count); row++) {
                        MonthSignItems_4In1 group = rows[row].transform.GetComponent<MonthSignItems_4In1>();
                        if ((group != null)) {
                            for (int column = 0; (column < group.m_items.Length); column++) {
                                MonthSignItem_2 item = group.m_items[column].GetComponent<MonthSignItem_2>();
                                // Day index from grid position: row 2, column 1 with LISTNUM 4
                                // gives day 9. Cells whose day is past the end of the reward list
                                // are left as they are.
                                int day = ((row * this.LISTNUM) + column);
                                if (((item != null) && (day < rewards.Count))) {
                                    // This panel uses only three states: signed, claimable (below
                                    // m_monthSignRewardCount) and e_none. Unlike the one-per-day
                                    // panel, it never assigns e_resign.
                                    if (CommonDefine.bit_32_check(Game.player.m_monthSignFlag, day)) {
                                        item.Show(Reward.signState.e_signed);
                                    }
                                    else {
                                        if ((day < Game.player.m_monthSignRewardCount)) {
                                            item.Show(Reward.signState.e_reward);
                                        }
                                        else {
                                            item.Show(Reward.signState.e_none);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    // Build path: rewards are buffered with their states and handed over one row
                    // at a time.
                    Reward.signState state = Reward.signState.e_none;
                    for (int day = 0; (day < rewards.Count); day++) {
                        if (CommonDefine.bit_32_check(Game.player.m_monthSignFlag, day)) {
                            state = Reward.signState.e_signed;
                        }
                        else {
                            if ((day < Game.player.m_monthSignRewardCount)) {
                                state = Reward.signState.e_reward;
                            }
                            else {
                                state = Reward.signState.e_none;
                            }
                        }
                        rowData.Add(rewards[day]);
                        rowStates.Add(state);
                        // A row is flushed every LISTNUM rewards. With 30 rewards, days 3, 7 and
                        // so on up to 27 close seven full rows, and the two left over are flushed
                        // after the loop as a short row. The buffers are cleared only after the
                        // row has copied each entry into its cells.
                        if ((((day + 1) % this.LISTNUM) == 0)) {
                            this.AddActivitySignItemToScrollView(rowData, rowStates);
                            rowData.Clear();
                            rowStates.Clear();
                        }
                    }
                    if ((rowData.Count > 0)) {
                        this.AddActivitySignItemToScrollView(rowData, rowStates);
                    }
                }
            }
        }
        
        public void OnShow() {
            // Clears every row so OnRefresh takes its build path. After layout the grid stays
            // hidden until Update scrolls it 0.1 seconds later.
            this.m_CurFocusCount = -1;
            // Relies on each destroyed row dropping out of GetChildList by the next check, or the
            // loop would not end.
            while ((this.m_ItemRootGrid.GetChildList(false).Count > 0)) {
                NGUITools.Destroy(this.m_ItemRootGrid.transform.GetChild(0).gameObject);
            }
            this.m_ItemRootGrid.transform.DetachChildren();
            this.m_ItemRootGrid.GetChildList(false).Clear();
            this.OnRefresh();
            this.m_ItemRootGrid.Reposition();
            this.m_ItemRootGrid.gameObject.SetActive(false);
            this.m_Timer = (Time.time + 0.1f);
        }
        
        /// <summary>
        /// Builds one cell directly under the grid from m_ItemPrefab; the grid's rows come from the
        /// list overload below.
        /// </summary>
        private void AddActivitySignItemToScrollView(SignRewardData data, Reward.signState SignState) {
            GameObject itemObject = NGUITools.AddChild(this.m_ItemRootGrid.gameObject, this.m_ItemPrefab);
            itemObject.name = (this.m_name + data.m_id);
            MonthSignItem_2 item = itemObject.transform.GetComponent<MonthSignItem_2>();
            if ((item != null)) {
                item.SetSignRewardData(data);
                item.Show(SignState);
            }
        }
        
        /// <summary>
        /// Adds a row only when data and states pair up one to one; lists of unequal length add
        /// nothing. Cells past the data keep the prefab's look, so a final row of two rewards fills
        /// only columns 0 and 1. The row prefab must carry MonthSignItems_4In1, because group is
        /// used without a null check.
        /// </summary>
        private void AddActivitySignItemToScrollView(List<SignRewardData> data, List<Reward.signState> SignState) {
            int count = 0;
            if ((data.Count == SignState.Count)) {
                count = data.Count;
                GameObject rowObject = NGUITools.AddChild(this.m_ItemRootGrid.gameObject, this.m_ItemPrefab);
                rowObject.name = (this.m_name + data[0].m_id);
                MonthSignItems_4In1 group = rowObject.transform.GetComponent<MonthSignItems_4In1>();
                for (int index = 0; (index < Math.Min(count, group.m_items.Length)); index++) {
                    MonthSignItem_2 item = group.m_items[index].transform.GetComponent<MonthSignItem_2>();
                    if ((item != null)) {
                        item.SetSignRewardData(data[index]);
                        item.Show(SignState[index]);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same resign request as the one-per-day panel: day -1 with resign set.
        /// </summary>
        public void OnResignClicked() {
            MonthSignRequest request = new MonthSignRequest();
            request.player_guid = Game.player.Guid;
            request.day = -1;
            request.resign = true;
            Game.network.Send(request);
        }
    }
    
    /// <summary>
    /// Root of the reward window. It builds the tab list in Awake, shows one of three content
    /// panels per tab, and redraws the current one when the player's reward data changes.
    /// </summary>
    public class Reward : MonoBehaviour {
        
        public UIWidget[] m_ContentPanel;
        
        public FunctionList m_FunList;
        
        public UILabel m_TitleText;
        
        private UiManager m_UiManger;
        
        private MainSceneManager m_MainSceneManager;
        
        /// <summary>
        /// Tab entries keyed by function type. Dictionary.Add throws on a repeated key, and each
        /// type is added at most once below.
        /// </summary>
        private Dictionary<CommonDefine.eFunctionType, FunctionList.FuncInfo> m_List = new Dictionary<CommonDefine.eFunctionType, FunctionList.FuncInfo>();
        
        private Dictionary<CommonDefine.eFunctionType, bool> m_First = new Dictionary<CommonDefine.eFunctionType, bool>();
        
        /// <summary>
        /// Tab on display. OnRewardDataUpdate redraws it and OnFunctionClick ignores clicks on it.
        /// </summary>
        private CommonDefine.eFunctionType m_Curtype = CommonDefine.eFunctionType.eInvalidType;
        
        private Reward.ePanelType m_PanelType = Reward.ePanelType.e_none;
        
        private bool m_bDirty = true;
        
        private void Awake() {
            // The two sign tabs are always present. Each activity tab is added only if
            // CheckActivityOpen reports it open when Awake runs; since Awake runs once per
            // component, an activity that opens later stays unlisted while this component lives.
            FunctionList.FuncInfo info;
            info = new FunctionList.FuncInfo();
            info.m_switch = 1;
            info.m_name = "连续登录";
            this.m_List.Add(CommonDefine.eFunctionType.eWeekSign, info);
            info = new FunctionList.FuncInfo();
            info.m_switch = 1;
            info.m_name = "每月签到";
            this.m_List.Add(CommonDefine.eFunctionType.eMonthSign, info);
            if (Game.RewardMgr.CheckActivityOpen(CommonDefine.eFunctionType.eOpenServer)) {
                info = new FunctionList.FuncInfo();
                info.m_switch = 1;
                info.m_name = "开服大连欢";
                this.m_List.Add(CommonDefine.eFunctionType.eOpenServer, info);
            }
            if (Game.RewardMgr.CheckActivityOpen(CommonDefine.eFunctionType.eRushScene)) {
                info = new FunctionList.FuncInfo();
                info.m_switch = 1;
                info.m_name = "过关斩将";
                this.m_List.Add(CommonDefine.eFunctionType.eRushScene, info);
            }
            if (Game.RewardMgr.CheckActivityOpen(CommonDefine.eFunctionType.ePvpWinner)) {
                info = new FunctionList.FuncInfo();
                info.m_switch = 1;
                info.m_name = "竞技强者";
                this.m_List.Add(CommonDefine.eFunctionType.ePvpWinner, info);
            }
            if (Game.RewardMgr.CheckActivityOpen(CommonDefine.eFunctionType.ePowerRace)) {
                info = new FunctionList.FuncInfo();
                info.m_switch = 1;
                info.m_name = "战力冲刺";
                this.m_List.Add(CommonDefine.eFunctionType.ePowerRace, info);
            }
            if (Game.RewardMgr.CheckActivityOpen(CommonDefine.eFunctionType.eGiftFriend)) {
                info = new FunctionList.FuncInfo();
                info.m_switch = 1;
                info.m_name = "广赠好友";
                this.m_List.Add(CommonDefine.eFunctionType.eGiftFriend, info);
            }
            if (Game.RewardMgr.CheckActivityOpen(CommonDefine.eFunctionType.ePvpRank)) {
                info = new FunctionList.FuncInfo();
                info.m_switch = 1;
                info.m_name = "荣誉之战";
                this.m_List.Add(CommonDefine.eFunctionType.ePvpRank, info);
            }
            // Camera.main finds the camera tagged MainCamera, which must carry a MainSceneManager
            // for this lookup to return one.
            this.m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();
            this.m_UiManger = Global.GetUiManager();
        }
        
        private void Start() {
        }
        
        private void Update() {
            if (this.m_bDirty) {
                this.m_bDirty = false;
            }
        }
        
        private void OnDestroy() {
        }
        
        private void OnEnable() {
            // Handlers are added here and removed in OnDisable, so reopening the window does not
            // register them twice. Opening always starts on the weekly tab with a full OnShow, not
            // a refresh.
            this.m_FunList.onClickEvent += this.OnFunctionClick;
            Game.player.onRewardDataUpdate += this.OnRewardDataUpdate;
            this.OnShow(CommonDefine.eFunctionType.eWeekSign, true, false);
        }
        
        private void OnDisable() {
            this.m_FunList.onClickEvent -= this.OnFunctionClick;
            Game.player.onRewardDataUpdate -= this.OnRewardDataUpdate;
        }
        
        public void OnCloseClicked() {
            Global.GetUiManager().ClosePanel(UI_NAME.REWARD);
        }
        
        /// <summary>
        /// Redraws the current tab with isupdateShow true, so panels refresh their existing items
        /// instead of rebuilding.
        /// </summary>
        public void OnRewardDataUpdate() {
            this.OnShow(this.m_Curtype, true, true);
        }
        
        public void OnShow(CommonDefine.eFunctionType type, bool updateFunclist = true, bool isupdateShow = false) {
            // m_Curtype is set even for types the switch ignores. Every content panel is hidden
            // first, then index 0, 1 or 2 is shown, so m_ContentPanel needs at least three
            // entries.
            this.m_Curtype = type;
            for (int index = 0; (index < this.m_ContentPanel.Length); index++) {
                this.m_ContentPanel[index].gameObject.SetActive(false);
            }
            switch (type) {
                case CommonDefine.eFunctionType.eWeekSign:
                    this.m_TitleText.text = "每天连续登陆,好礼送不停!";
                    this.m_ContentPanel[0].gameObject.SetActive(true);
                    WeekSignPanel weekPanel = this.m_ContentPanel[0].gameObject.GetComponent<WeekSignPanel>();
                    if ((weekPanel != null)) {
                        // isupdateShow chooses OnRefresh, which redraws existing items, over
                        // OnShow, which rebuilds the list.
                        if (isupdateShow) {
                            weekPanel.OnRefresh();
                        }
                        else {
                            weekPanel.OnShow();
                        }
                    }
                    break;
                case CommonDefine.eFunctionType.eMonthSign:
                    this.m_TitleText.text = "每月累计签到,大礼等你领!";
                    this.m_ContentPanel[1].gameObject.SetActive(true);
                    MonthSignPanel_2 monthPanel = this.m_ContentPanel[1].gameObject.GetComponent<MonthSignPanel_2>();
                    if ((monthPanel != null)) {
                        if (isupdateShow) {
                            monthPanel.OnRefresh();
                        }
                        else {
                            monthPanel.OnShow();
                        }
                    }
                    break;
                // All activity types share content panel 2. The type is passed to its OnShow,
                // while the refresh path gets no type.
                case CommonDefine.eFunctionType.eOpenServer:
                case CommonDefine.eFunctionType.eRushScene:
                case CommonDefine.eFunctionType.ePowerRace:
                case CommonDefine.eFunctionType.ePvpWinner:
                case CommonDefine.eFunctionType.eGiftFriend:
                case CommonDefine.eFunctionType.ePvpRank:
                    this.m_TitleText.text = "精彩活动，豪礼不停!";
                    this.m_ContentPanel[2].gameObject.SetActive(true);
                    ActivitySignPanel activityPanel = this.m_ContentPanel[2].gameObject.GetComponent<ActivitySignPanel>();
                    if ((activityPanel != null)) {
                        if (isupdateShow) {
                            activityPanel.OnRefresh();
                        }
                        else {
                            activityPanel.OnShow(type);
                        }
                    }
                    break;
                // Any other type leaves every content panel hidden and the title unchanged.
                default:
                    break;
            }
            // Redraws the tab list with the current type marked.
            if (updateFunclist) {
                this.m_FunList.OnShow(this.m_List, this.m_Curtype);
            }
        }
        
        /// <summary>
        /// Clicking the tab already shown does not rebuild it.
        /// </summary>
        public void OnFunctionClick(CommonDefine.eFunctionType type) {
            if ((type != this.m_Curtype)) {
                this.OnShow(type, true, false);
            }
        }
        
        /// <summary>
        /// Values line up with the m_ContentPanel indexes OnShow uses, with -1 for no panel.
        /// </summary>
        public enum ePanelType {
            e_none = -1,
            e_weekSign = 0,
            e_monthSign = 1,
            e_activitySign = 2,
        }
        
        /// <summary>
        /// State of one sign-in day as the panels derive it: e_signed is already signed, e_reward
        /// is claimable now, e_resign is past and unsigned, and e_none is anything else.
        /// </summary>
        public enum signState {
            e_none = 0,
            e_resign = 1,
            e_signed = 2,
            e_reward = 3,
        }
    }
    
    /// <summary>
    /// One day of the weekly login list. OnShow draws up to m_Item.Length rewards with count labels
    /// and icon, background and frame sprites, each taken from the right atlas. Clicks on a reward
    /// slot open tips, and OnClicked forwards a sign request to the parent panel.
    /// </summary>
    public class WeekSignItem : MonoBehaviour {
        
        public UILabel m_Title;
        
        public UIWidget[] m_Item;
        
        /// <summary>
        /// Read by OnShow and the click handlers. It must be assigned before any item click, which
        /// reads it without a null check.
        /// </summary>
        public SignRewardData m_data;
        
        public WeekSignPanel m_parrent;
        
        public UISprite m_Sign;
        
        public UISprite m_Mask;
        
        /// <summary>
        /// Icons and backgrounds come from Atlas_Items; frames come from Atlas_UIFinal.
        /// </summary>
        public UIAtlas Atlas_Items;
        
        public UIAtlas Atlas_UIFinal;
        
        private void Start() {
        }
        
        private void Update() {
        }
        
        public void OnShow(Reward.signState SignedState) {
            // All slots and both overlays are hidden first, so a slot used by earlier data does
            // not stay visible.
            for (int index = 0; (index < this.m_Item.Length); index++) {
                this.m_Item[index].gameObject.SetActive(false);
            }
            this.m_Mask.gameObject.SetActive(false);
            this.m_Sign.gameObject.SetActive(false);
            // e_signed shows the mask and e_reward the sign marker; e_resign and e_none show
            // neither.
            if ((SignedState == Reward.signState.e_signed)) {
                this.m_Mask.gameObject.SetActive(true);
            }
            else {
                if ((SignedState == Reward.signState.e_reward)) {
                    this.m_Sign.gameObject.SetActive(true);
                }
            }
            if ((this.m_data != null)) {
                this.m_Title.text = (this.m_data.m_id.ToString() + "天");
                // Iterates the rewards by m_value and stops once the slots run out. m_count and
                // m_type are indexed alongside, so they need at least as many entries. A reward
                // whose count is 0 or less leaves its slot hidden.
                for (int index = 0; (index < this.m_data.m_value.Length); index++) {
                    if ((index >= this.m_Item.Length)) {
                        break;
                    }
                    if ((this.m_data.m_count[index] <= 0)) {
                        continue;
                    }
                    Transform itemTransform = this.m_Item[index].transform;
                    itemTransform.gameObject.SetActive(true);
                    // The Count child shows x plus the count, so 50 gives x50.
                    itemTransform.FindChild("Count").GetComponent<UILabel>().text = ("x" + this.m_data.m_count[index].ToString());
                    UIAtlas iconAtlas = null;
                    UIAtlas backAtlas = null;
                    UIAtlas frameAtlas = null;
                    string iconName = string.Empty;
                    string backName = string.Empty;
                    string frameName = string.Empty;
                    string type = this.m_data.m_type[index];
                    // Same mapping as the monthly cell: gold and crystal have fixed icons with
                    // QUALITY_INVALID and QUALITY_UNIQUE quality, and items and equipment use
                    // their record's icon and quality. Unlike MonthSignItem_2, a soul item keeps
                    // its own quality here.
                    if ((type == "gold")) {
                        iconAtlas = this.Atlas_Items;
                        backAtlas = this.Atlas_Items;
                        frameAtlas = this.Atlas_UIFinal;
                        iconName = "coin";
                        backName = Game.equipmentmgr.GetBackgroundByQuality(Quality.QUALITY_INVALID);
                        frameName = Game.equipmentmgr.GetFrameByQuality(Quality.QUALITY_INVALID);
                    }
                    else {
                        if ((type == "crystal")) {
                            iconAtlas = this.Atlas_Items;
                            backAtlas = this.Atlas_Items;
                            frameAtlas = this.Atlas_UIFinal;
                            iconName = "crystal";
                            backName = Game.equipmentmgr.GetBackgroundByQuality(Quality.QUALITY_UNIQUE);
                            frameName = Game.equipmentmgr.GetFrameByQuality(Quality.QUALITY_UNIQUE);
                        }
                        else {
                            if ((type == "item")) {
                                ItemData item_data = Game.itemmgr.GetItemData(this.m_data.m_value[index]);
                                // A missing record skips the sprite setup, but the slot stays
                                // active with its count shown.
                                if ((item_data == null)) {
                                    continue;
                                }
                                iconAtlas = this.Atlas_Items;
                                backAtlas = this.Atlas_Items;
                                frameAtlas = this.Atlas_UIFinal;
                                iconName = item_data.icon;
                                backName = Game.equipmentmgr.GetBackgroundByQuality(((Quality)(item_data.quality)));
                                frameName = Game.equipmentmgr.GetFrameByQuality(((Quality)(item_data.quality)));
                            }
                            else {
                                if ((type == "equip")) {
                                    EquipmentData equip_data = Game.equipmentmgr.GetEquipmentData(this.m_data.m_value[index]);
                                    if ((equip_data == null)) {
                                        continue;
                                    }
                                    iconAtlas = this.Atlas_Items;
                                    backAtlas = this.Atlas_Items;
                                    frameAtlas = this.Atlas_UIFinal;
                                    iconName = equip_data.icon;
                                    backName = Game.equipmentmgr.GetBackgroundByQuality(equip_data.quality);
                                    frameName = Game.equipmentmgr.GetFrameByQuality(equip_data.quality);
                                }
                            }
                        }
                    }
                    // The slot must have children named Icon, Back and Frame. An unrecognised type
                    // reaches this point with null atlases and empty names, which blanks the
                    // sprites.
                    UISprite iconSprite = itemTransform.FindChild("Icon").GetComponent<UISprite>();
                    UISprite backSprite = itemTransform.FindChild("Back").GetComponent<UISprite>();
                    UISprite frameSprite = itemTransform.FindChild("Frame").GetComponent<UISprite>();
                    iconSprite.atlas = iconAtlas;
                    backSprite.atlas = backAtlas;
                    frameSprite.atlas = frameAtlas;
                    iconSprite.spriteName = iconName;
                    backSprite.spriteName = backName;
                    frameSprite.spriteName = frameName;
                }
            }
        }
        
        /// <summary>
        /// Fixed-index handlers for the four slots, passing 0 to 3 to OnItemClick.
        /// </summary>
        public void OnItem0Clicked() {
            this.OnItemClick(0);
        }
        
        public void OnItem1Clicked() {
            this.OnItemClick(1);
        }
        
        public void OnItem2Clicked() {
            this.OnItemClick(2);
        }
        
        public void OnItem3Clicked() {
            this.OnItemClick(3);
        }
        
        /// <summary>
        /// Only negative indexes are rejected. The index is not compared with the array lengths, so
        /// the data needs at least as many entries as the slot clicked.
        /// </summary>
        private void OnItemClick(int i) {
            if ((i < 0)) {
                return;
            }
            string type = this.m_data.m_type[i];
            // Gold and crystal open token tips with the count, but only when the count is
            // positive. Item, soul and equip open item tips for the id in m_value. Any other type
            // does nothing.
            if (((type == "crystal") || (type == "gold"))) {
                if ((this.m_data.m_count[i] > 0)) {
                    Game.bag.OnShowTokenTips(type, this.m_data.m_count[i], false);
                }
            }
            else {
                if ((((type == "item") || (type == "soul")) || (type == "equip"))) {
                    Game.bag.OnShowItemTips(this.m_data.m_value[i], false, -1);
                }
            }
        }
        
        /// <summary>
        /// Forwards this day's data to the parent panel, so m_parrent must be assigned by whatever
        /// creates the item.
        /// </summary>
        public void OnClicked() {
            this.m_parrent.OnSignClicked(this.m_data);
        }
    }
}
