/*
 * Shows the crystal random markets, equipment and items, with a refresh counter, a refresh price
 * and a countdown. OnShow reads the day's refresh count and timing from Game.randomstore, fills
 * the MarketRandomItemList and draws the remaining time; Update redraws that time about once a
 * second. OnRefresh checks the daily limit before sending a RefreshRandomStore request, and the
 * resulting market update event re-runs OnShow when it is for the open tab.
 */
using UnityEngine;
using System;





using ProtoBuf;

using Beltefen;



namespace Game

{
    public class CrystalStore : MonoBehaviour

    {
        public MarketRandomItemList m_RandomSelector;



        public UILabel m_RefreshCount;
        public UILabel m_RefreshTime;


        public UIToggle m_EquipmentTab;

        public UIToggle m_ItemTab;



        public UILabel m_RefreshCost;



        /// <summary>
        /// Refresh period read in OnShow; while it is 0 or less the per-frame countdown is skipped.
        /// </summary>
        private int m_RefreshSeconds;

        /// <summary>
        /// Seconds summed from frame deltas so the label is rebuilt about once a second instead of
        /// every frame.
        /// </summary>
        private float t;



        private MarketType m_curType;

        private MainSceneManager m_MainSceneManager;

        private UiManager m_UIManager;





        void Awake()

        {

            m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();            

            m_UIManager = Global.GetUiManager();  

        }



        // Use this for initialization

        void Start()

        {

        }



        void OnEnable()
        {
            Game.randomstore.onMarketUpdate += new RandomStoreManager.MarketUpdateHandler(OnMarketUpdate);
        }

        void OnDisable()
        {
            Game.randomstore.onMarketUpdate -= new RandomStoreManager.MarketUpdateHandler(OnMarketUpdate);
        }

        void OnMarketUpdate(MarketType type)
        {
            if (m_curType == type)
                OnShow();
        }


        // Update is called once per frame

        void Update()

        {

            if (m_RefreshSeconds <= 0)

                return;



            t += Time.deltaTime;



            if(t > 1.0f)

            {

                ulong now_seconds = Game.GetNowSeconds();

                // Remaining time is the refresh period minus seconds since the market's start
                // time; a period of 3600 with 600 elapsed shows 3000 seconds.
                ulong diff = now_seconds - Game.randomstore.m_StartTime[(int)m_curType];

                m_RefreshTime.text = Game.TransformSecondToStr(m_RefreshSeconds - (int)diff);

                t = 0;

            }



        }



        void OnDestroy()

        {



        }



        void InitData()

        {

        }



        public void OnShow()
        {
            // CheckTab's handler returns early for the current type, so this only sets the toggle
            // and does not re-enter OnShow.
            CheckTab();
            if (m_curType == MarketType.e_crystal_item_market || m_curType == MarketType.e_crystal_equip_market)
            {
                int vip_count = 0;
                vip_count = Game.vipmgr.GetAbilityValue((int)VipPrivilegeType.REFRESH_STORE_TIMES, Game.player.VipLevel);
                // The daily limit is 10 plus the VIP ability value, and each refresh used doubles
                // the price: a base cost of 20 with 3 refreshes used shows 160.
                int max_count = 10 + vip_count;
                int cnt = Game.randomstore.m_RefreshCount[(int)m_curType];

                m_RefreshCount.text = "[" + cnt + "/" + max_count + "]";
                m_RefreshSeconds = Game.randomstore.m_RefreshTime[(int)m_curType];
                int cost = Game.storemgr.GetRefreshCost(m_curType);
                int real_cost = cost * (int)Math.Pow(2d, (double)cnt);
                m_RefreshCost.text = real_cost.ToString();
            }
            else
            {
                // Other market types hide the counter, and m_RefreshSeconds keeps its previous
                // value.
                m_RefreshCount.gameObject.SetActive(false);
            }

            m_RandomSelector.OnShowDynamic(m_curType);

            ulong now_seconds = Game.GetNowSeconds();

            ulong diff = now_seconds - Game.randomstore.m_StartTime[(int)m_curType];

            m_RefreshTime.text = Game.TransformSecondToStr(m_RefreshSeconds - (int)diff);
        }



        public void OnCloseClick()

        {

            m_UIManager.ClosePanel(UI_NAME.CRYSTAL_STORE);

        }



        public void OnRefresh()

        {

            int vip_count = 0;

            if (m_curType == MarketType.e_crystal_item_market)

                vip_count = Game.vipmgr.GetAbilityValue((int)VipPrivilegeType.REFRESH_STORE_TIMES, Game.player.VipLevel);

            else if (m_curType == MarketType.e_crystal_equip_market)

                vip_count = Game.vipmgr.GetAbilityValue((int)VipPrivilegeType.REFRESH_STORE_TIMES, Game.player.VipLevel);



            int max_count = 10 + vip_count;

            // Uses the same limit as OnShow, so no request is sent once the count reaches it;
            // below VIP 15 the notice suggests raising the VIP level.
            if (Game.randomstore.m_RefreshCount[(int)m_curType] >= max_count)

            {

                if (Game.player.VipLevel < 15)

                    Global.GetMainUi().SendNotifyMessage("今日刷新次数已用完，提升vip等级可以增加！");

                else

                    Global.GetMainUi().SendNotifyMessage("今日刷新次数已用完！");



                return;

            }



            RefreshRandomStore refresh = new RefreshRandomStore();

            refresh.market_type = m_curType;

            Game.network.Send(refresh);

        }



        public void OnAddRefreshTimeClicked()

        {

            Global.GetMainUi().SendNotifyMessage("提升vip等级可以增加每日刷新次数！");

            // OnVipTabClicked marks the opened charge store dirty, so its next Update shows the
            // VIP tab.
            GameObject window = m_UIManager.OpenPanel(UI_NAME.CHARGE_STORE, true);

            var char_store = window.GetComponent<ChargeStore>();

            char_store.OnVipTabClicked();
        }

        public void OnEquipTabClicked()
        {
            if (m_curType == MarketType.e_crystal_equip_market)
                return;

            m_curType = MarketType.e_crystal_equip_market;
            OnShow();
        }

        public void OnItemTabClicked()
        {
            if (m_curType == MarketType.e_crystal_item_market)
                return;

            m_curType = MarketType.e_crystal_item_market;
            OnShow();
        }

        private void CheckTab()
        {
            if (m_curType == MarketType.e_crystal_equip_market) {
                OnEquipTabClicked();
                m_EquipmentTab.value = true;
            } else if (m_curType == MarketType.e_crystal_item_market) {
                OnItemTabClicked();
                m_ItemTab.value = true;
            }
        }

    }

}
