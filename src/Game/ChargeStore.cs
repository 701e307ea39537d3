/*
 * Runs the charge panel with crystal top-up, gold exchange and VIP tabs. A tab click only records
 * the type and sets m_IsDirty; the next Update calls OnShow, which syncs the toggles, refreshes
 * the VIP progress block and shows either the VIP panel or the ChargeList for that type. While
 * enabled, player update events redraw the VIP block or reload the current list.
 */
using ProtoBuf;

using Beltefen;



using UnityEngine;



namespace Game

{
    public class ChargeStore : MonoBehaviour

    {
        public enum OpType
        {
            e_charge,

            e_vip
        }



        public ChargeList m_ChargeSelector;
        
        public VipPanel m_VipPanel;



        public UILabel m_VipExpCount;

        public UILabel m_CurVipLevel;
        public UILabel m_NextVipLevel;
        public UILabel m_VipUpContent;

        public UISlider m_VipExpBar;

        public UILabel m_ChargeTips;

       

        public UIToggle m_ChargeTab;

        public UIToggle m_VipTab;

        public UIToggle m_GoldTab;



        /// <summary>
        /// Active tab key. It starts null, which CheckTab treats as the VIP tab.
        /// </summary>
        private string m_curChargeType;
        /// <summary>
        /// Set by the tab handlers and cleared by Update after one OnShow, so several clicks in one
        /// frame cause one rebuild.
        /// </summary>
        private bool m_IsDirty;


        private OpType m_curOpType;



        private MainSceneManager m_MainSceneManager;
        private UiManager m_UIManager;



        
        void Awake()

        {

            m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();            

            m_UIManager = Global.GetUiManager();            

        }



        

        

        void Update()

        {

            if (m_IsDirty)

            {

                OnShow();

                m_IsDirty = false;

            }

        }



        void OnEnable()

        {

            Game.player.OnPlayerUpdate += new PlayerManager.PlayerDataUpdateHandler(player_OnPlayerUpdate);

        }



        void OnDisable()

        {

            Game.player.OnPlayerUpdate -= new PlayerManager.PlayerDataUpdateHandler(player_OnPlayerUpdate);

        }



        /// <summary>
        /// VIP changes redraw only the progress block; CHARGEDATA changes reload the list for the
        /// current tab.
        /// </summary>
        void player_OnPlayerUpdate(PlayerManager.UpdateType type, int diff, int param)
        {
            if (type == PlayerManager.UpdateType.VIP)
                OnUpdata();
            else if (type == PlayerManager.UpdateType.CHARGEDATA)
                OnChargeTypeChoose(m_curChargeType);
        }



        /// <summary>
        /// "vip" shows the VIP panel and hides the list; "sheld" only posts a notice and leaves the
        /// tab unchanged; "crystal" and "coin" set their tip, become current, hide the VIP panel
        /// and load the ChargeList. An empty string does nothing.
        /// </summary>
        private void OnChargeTypeChoose(string type)
        {
            if (type == string.Empty)
                return;

            if(type == "vip")
            {
                m_VipPanel.OnShow(1);
                m_ChargeSelector.OnHide();
                m_ChargeTips.gameObject.SetActive(false);
                return;
            }
            else if(type == "crystal")
            {
                m_ChargeTips.text = "首充奖励双倍！";
            
                m_ChargeTips.gameObject.SetActive(true);
            }
            else if (type == "coin")
            {
                // Daily gold purchases allowed are the VIP ability value plus a base of 3; with an
                // ability value of 2 and one purchase made, the tip reads 1/5.
                int totalTimes = Game.vipmgr.GetAbilityValue((int)VipPrivilegeType.BUY_COIN_TIMES, Game.player.VipLevel) + 3;



                m_ChargeTips.text = "当前vip等级每日限购" + Game.player.BuyCoinTimes + "/" + totalTimes + "次！";


                m_ChargeTips.gameObject.SetActive(true);

            }
            else if(type == "sheld")
            {
                string tips = "暂不开放！";
                Global.GetMainUi().SendNotifyMessage(tips);
                return;
            }
            m_curChargeType = type;
            m_VipPanel.OnHide();
            m_ChargeSelector.OnShow(type);

        }

        
        void OnDestroy()

        {



        }

        void InitData()
        {

        }



        /// <summary>
        /// Any type other than crystal or coin, including the initial null, selects the VIP tab.
        /// For the current tab the handler returns early and only the toggle changes; otherwise it
        /// marks the panel dirty and Update rebuilds it next frame.
        /// </summary>
        private void CheckTab()
        {
            if (m_curChargeType == "crystal") {
                OnChargeTabClicked();
                m_ChargeTab.value = true;
            } else if (m_curChargeType == "coin") {
                OnCoinTabClicked();
                m_GoldTab.value = true;
            } else {
                OnVipTabClicked();
                m_VipTab.value = true;
            }
        }
        

        public void OnAddRefreshTimeClicked()

        {
            

        }



        public void OnChargeTabClicked()
        {
            if (m_curChargeType == "crystal")
                return;

            m_curChargeType = "crystal";
            m_IsDirty = true;
        }

        public void OnCoinTabClicked()
        {
            if (m_curChargeType == "coin")
                return;

            m_curChargeType = "coin";
            m_IsDirty = true;
        }
        public void OnVipTabClicked()
        {
            if (m_curChargeType == "vip")
                return;

            m_curChargeType = "vip";
            m_IsDirty = true;
        }

        /// <summary>
        /// Order matters: CheckTab may switch m_curChargeType, so OnChargeTypeChoose must run after
        /// it.
        /// </summary>
        public void OnShow()

        {

            CheckTab();

            OnUpdata();

            OnChargeTypeChoose(m_curChargeType);

        }



        public void OnUpdata()

        {

            // Below level 15 the bar shows progress toward the next level's m_Exp; for example,
            // 300 of 500 gives 0.6 with 200 still needed. The bar is left unchanged when m_Exp is
            // 0, avoiding a division by zero.
            int cnt = Game.player.VipLevel;
            m_CurVipLevel.GetComponent<UILabel>().text = "VIP:" + cnt.ToString();



            if(cnt < 15)

            {

                m_VipExpCount.gameObject.SetActive(true);

                VipData vdata = Game.vipmgr.GetVipData(cnt + 1);

                int need_diff = 0;

                



                if (vdata != null)

                {

                    need_diff = vdata.m_Exp - Game.player.VipExp;



                    if(vdata.m_Exp != 0)

                        m_VipExpBar.value = (float)Game.player.VipExp / (float)vdata.m_Exp;

                    m_VipExpCount.GetComponent<UILabel>().text = Game.player.VipExp + "/" + vdata.m_Exp;

                    m_VipUpContent.GetComponent<UILabel>().text = "再冲值" + need_diff + "成为VIP" + (cnt + 1);

                    m_NextVipLevel.text = "VIP:" + (cnt + 1);

                }

            }

            else

            {

                // At level 15 or above the bar is filled and the experience count hidden.
                m_VipExpBar.value = 1.0f;

                m_VipExpCount.gameObject.SetActive(false);



                m_VipUpContent.GetComponent<UILabel>().text = "恭喜!您已经是vip最高级!";

            }

        }



        public void OnCloseClick()

        {

            UiManager ui_manager = Global.GetUiManager();

            ui_manager.ClosePanel(UI_NAME.CHARGE_STORE);

        }

    }

}
