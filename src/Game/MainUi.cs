/*
 * Holds the main UI's tab state, notification text and a few shortcut buttons. Each tab handler
 * raises onTabSwitch with the old and new tab names before storing the new one, then refreshes the
 * title bar. SetTab drives the same handlers from code and sets the matching toggle. Notifications
 * go to one of two HUDText targets unless m_MuteNotify is set.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
    public class MainUi
        : MonoBehaviour
    {
        public HUDText m_NotifyTextUp;
        public HUDText m_NotifyTextDwon;
        public ChatHandler m_ChatHandler;
        public UIToggle m_TownTab;
        public UIToggle m_ActorTab;
        public UIToggle m_BattleTab;
        public UIToggle m_SocialTab;
        public TitleBarManager m_TitleBar;
		/// <summary>
		/// When true, both SendNotifyMessage overloads and SendNotifyMessageDown drop messages.
		/// </summary>
		public bool m_MuteNotify = false;

        public delegate void TabSwitchNotify(string oldTab, string newTab);
        /// <summary>
        /// Listeners get the previous and new tab names, and it fires even when the tab does not
        /// change.
        /// </summary>
        public event TabSwitchNotify onTabSwitch;

        /// <summary>
        /// Starts as town and uses the same names that are passed to onTabSwitch and OnRefreshBar.
        /// </summary>
        private string m_NowTab="town";

        void Start()
        {
        }
        void Update()
        {
        }

        //town button clicked
        public void OnTownTabClicked()
        {
            if(onTabSwitch!=null)
                onTabSwitch(m_NowTab ,"town") ;
            m_NowTab = "town"; 
            
            m_TitleBar.OnRefreshBar("town", ulong.MaxValue);
        }
        //actor button clicked
        public void OnActorTabClicked()
        {
            if(onTabSwitch!=null)
                onTabSwitch(m_NowTab, "actor");
            m_NowTab = "actor";
            
            m_TitleBar.OnRefreshBar("actor", ulong.MaxValue);
        }
        //battle button clicked
        public void OnBattleTabClicked()
        {
            if(onTabSwitch!=null)
                onTabSwitch(m_NowTab ,"battle");
            m_NowTab = "battle";
            // Only the battle tab closes every open UI before the title bar refresh.
            Global.GetUiManager().CloseAllUi(UI_NAME.UI_NAME_MAX);
            m_TitleBar.OnRefreshBar("battle", ulong.MaxValue);
        }
        //social button clicked
        public void OnSocialTabClicked()
        {
            if(onTabSwitch!=null)
                onTabSwitch(m_NowTab, "social");
            m_NowTab = "social";
            
            m_TitleBar.OnRefreshBar("social" ,ulong.MaxValue);
        }
        public void SetTab(string tab)
        {
            // Any value other than town, actor or battle, including null, selects the social tab.
            if (tab == "town")
            {
                OnTownTabClicked();
                m_TownTab.value = true;
            }
            else if (tab == "actor")
            {
                OnActorTabClicked();
                m_ActorTab.value = true;
            }
            else if (tab == "battle")
            {
                OnBattleTabClicked() ;
                m_BattleTab.value = true;
            }
            else
            {
                OnSocialTabClicked();
                m_SocialTab.value = true;
            }
        }
        public string GetTab()
        {
            return m_NowTab;
        }

        //friends
        public void OnFriendsClicked()
        {
            // Sends the friend info request and shows the waiting panel in the same call.
            AskFriendInfo ask = new AskFriendInfo();
            Game.network.Send(ask);
            Global.GetUiManager().OpenPanel(UI_NAME.WAITING_PANEL);
        }

        //notify msg
        public void SendNotifyMessage(string NotifyMessage)
        {
            SendNotifyMessage(NotifyMessage, Color.cyan);
        }
		/// <summary>
		/// The defaults give a two-second message with no delay; the one-argument overload adds
		/// cyan.
		/// </summary>
		public void SendNotifyMessage(string NotifyMessage, Color c, float dur = 2.0f, float delay = 0f)
		{
			if (m_MuteNotify == true)
				return;
			m_NotifyTextUp.Add(NotifyMessage, c, dur, delay);
		}
        public void SendNotifyMessageDown(string NotifyMessage,Color c,float delay)
        {
			if (m_MuteNotify == true)
				return;
			// Uses a fixed two-second duration, with only the colour and delay chosen by the
			// caller.
			m_NotifyTextDwon.Add(NotifyMessage, c, 2.0f, delay);
        }


        //item shop
        public void OnPlayerGoldBuyClicked()
        {
            GameObject shop =Global.GetUiManager().OpenPanel(UI_NAME.CHARGE_STORE);
            ChargeStore charge_store=shop.GetComponent<ChargeStore>();
            charge_store.OnCoinTabClicked();
        }
        public void OnPlayerCrystalBuyClicked()
        {
            GameObject shop = Global.GetUiManager().OpenPanel(UI_NAME.CHARGE_STORE);
            ChargeStore charge_store = shop.GetComponent<ChargeStore>();
            charge_store.OnChargeTabClicked();
        }
    }
}
