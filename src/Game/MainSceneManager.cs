/*
 * Drives the main scene's startup sequence and routes top-level input and UI callbacks. A small
 * state machine starts in LOADING. OnLoadOver either goes straight to MAIN or asks the HTTP client
 * for system notices, whose reply fills the notice panel. Panel-close events reported by the UI
 * manager are queued and replayed in Update, which steps on to the offline hook info panel and
 * then to MAIN. Network disconnects, escape-key quit confirmation, a debug time-scale control, pay
 * info strings and shop or panel buttons are handled alongside.
 */
using UnityEngine;
using Beltefen;
using Game;
using System.Collections.Generic;


namespace Game {
    public class MainSceneManager
        : MonoBehaviour
    {
        /// <summary>
        /// Events fed to StateMachine; the two close events come from the UI manager's panel
        /// notifications, LOAD_OVER from OnLoadOver.
        /// </summary>
        private enum MEVENT
        {
            SYSTEM_NOTICE_CLOSE,
            ONHOOK_INFO_CLOSE,
            LOAD_OVER,
        }

        /// <summary>
        /// Startup stages in the order StateMachine moves through them: LOADING, SYSTEM_NOTICE,
        /// ONHOOK_INFO, MAIN; NULL is not assigned anywhere in this class.
        /// </summary>
        private enum MSTATE
        {
            NULL,
            LOADING,
            SYSTEM_NOTICE,
            ONHOOK_INFO,
            MAIN,

        }

        //gameroot
        private GameRoot m_GameRoot;

        //生产UI
        private UiManager m_UiManager;

        //对话框状态
        private bool m_DialogShowed = false;

        //状态机
        private MSTATE m_State = MSTATE.LOADING;
        /// <summary>
        /// Panel-close events waiting for Update to feed them to StateMachine, oldest first.
        /// </summary>
        private List<MEVENT> m_listBufferedEvent = new List<MEVENT>();

        //httpClient
        private HttpClient m_HttpClient = new HttpClient();



		private void Awake()
		{
            RegisterPacket(Game.network);


			// Requires an object tagged GameRoot with a GameRoot component in the scene; if the
			// lookup returns null, the rest of Awake throws before the network handler is
			// attached.
			m_GameRoot = GameObject.FindWithTag("GameRoot").GetComponent<GameRoot>();

            //服务器连接状态改变通知
            m_GameRoot.onNetEventNotifyer += new GameRoot.NetEventNotifyer(NetworkEventHandler);
			// Cached here because Start and SystemNoticeReply use it.
			m_UiManager = Global.GetUiManager();
            Game.player.InitBeforeMainSceneRun();
		}
    
        /// <summary>
        /// Subscribes the notice reply on every enable, paired with the unsubscribe in OnDisable so
        /// a disabled manager gets no replies, then signals game entry through CommonDefine.
        /// </summary>
        void OnEnable()
        {
          
            // http request
            m_HttpClient.OnSysNoticeRequestHandler += this.SystemNoticeReply;
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN,"CCJ_EnterGame !!!!!!!!!!!!!!");
		    // 进入游戏
            CommonDefine.CCJ_EnterGame();
        }
        void OnDisable()
        {
            // http request
            m_HttpClient.OnSysNoticeRequestHandler -= this.SystemNoticeReply;
        }


		private void OnDestroy()
		{
            UnRegisterPacket(Game.network);
            // A new delegate for the same instance method compares equal, so this removes the
            // handler added in Awake.
            m_GameRoot.onNetEventNotifyer -= new GameRoot.NetEventNotifyer(NetworkEventHandler);
		}
        public void RegisterPacket(INetwork network)
        {
            if (network == null)
				return;
        }

        public void UnRegisterPacket(INetwork network)
        {
            if (network == null)
				return;
        }

		/// <summary>
		/// A disconnect or connect error shows a one-button alert whose confirm returns to the
		/// Login scene through OnNetDisconnected; other events are ignored.
		/// </summary>
		private void NetworkEventHandler(GameRoot.NetworkEvent evnt)
		{
			if (evnt == GameRoot.NetworkEvent.Disconnected ||
				evnt == GameRoot.NetworkEvent.ConnectError)
			{
				Global.GetUiManager().Dialog("网络异常", "与服务器断开连接", DialogBox.Type.Alert, 1,
											 OnNetDisconnected, "确认", null, "取消");
			}
		    
		}
		private void OnNetDisconnected(GameObject me)
		{
			Application.LoadLevel("Login");
		}
		//退出确认
		private void OnQuitClicked(GameObject me)
		{
            OnQuitGame();
		}
        /**
         * 退出游戏的处理
         */
        public void OnQuitGame()
        {
            Game.GAExit();
            Application.Quit();
        }
        // 返回iphone退出确认
        public void JCC_OnQuitGame(string msg)
        {
            // "1" quits at once, "0" asks first unless the dialog is already up, and any other
            // value does nothing.
            if (msg == "1")
            {
                // quit game
                Game.GAExit();
                Application.Quit();
            }
            else if (msg == "0"
                && !m_DialogShowed)
            {
                // Ask for quit
                Global.GetUiManager().Dialog("退出游戏", "确定退出游戏？",
                                             DialogBox.Type.Ask, 2, OnQuitClicked,
                                             "确定", OnCancelClicked, "取消");
                // Stays true until OnCancelClicked, so holding Escape or repeated "0" messages
                // cannot stack dialogs.
                m_DialogShowed = true;

            }
        }
        // 退出对话框消除
		private void OnCancelClicked(GameObject me)
		{
            // Reset before destroying the dialog so the next Escape can ask again.
            m_DialogShowed = false;
			Destroy(me);
		}
        //system notice response
        private void SystemNoticeReply(WWW www)
        {
            SystemNotice notice = m_UiManager.OpenNotify(UI_NAME.SYSTEM_NOTICE).GetComponent<SystemNotice>();
            if (notice != null)
            {
                string[] separators = new string[1];
                separators[0] = "\n";

                // The reply is line based: the first three lines are skipped, and each later line
                // is one notice of eight comma-separated fields in the order shown below.
                string[] tokens = www.text.Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
                //"id,icon_url,title,sub_title,date,content1,content2,open_flag"
                for (int i = 3; i < tokens.Length; ++i)
                {
                    string[] innerTokens = tokens[i].Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);

                    // Fields holding the literal text null are left unset; for example
                    // 5,null,Hello,Sub,d,c1,c2,1 gives id 5, no icon, title Hello and open_flag 1.
                    SystemNoticeData sysData = new SystemNoticeData();
                    string value = innerTokens[0];
                    if (value != null)
                        sysData.id= System.Convert.ToInt32(value.Trim());
                    value = innerTokens[1];
                    if (value != "null")
                        sysData.icon = value;
                    value = innerTokens[2];
                    if (value != "null")
                        sysData.title=value;
                    value = innerTokens[3];
                    if (value != "null")
                        sysData.sub_title=value;
                    value = innerTokens[4];
                    if (value != "null")
                        sysData.date=value;
                    value = innerTokens[5];
                    if (value != "null")
                        sysData.content1=value;
                    value = innerTokens[6];
                    if (value != "null")
                        sysData.content2=value;
                    value = innerTokens[7];
                    sysData.open_flag=System.Convert.ToInt32(value);
                    notice.OnShowNotice(sysData);
                }

            }
            // Set even when the panel has no SystemNotice component, so closing the panel still
            // advances StateMachine.
            m_State = MSTATE.SYSTEM_NOTICE;
        }
		private void Start()
		{
			// Panel close notifications drive the later startup stages through
			// m_listBufferedEvent.
			m_UiManager.onPanelOpenClose += MainSceneManager_onPanelOpenClose;
			// Keeps the device screen from dimming while the main scene runs.
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
        //ui manager notify function
        void MainSceneManager_onPanelOpenClose(bool isOpen, UI_NAME panelName)
        {
            // Only closes are queued; opens of these panels are ignored.
            if (panelName == UI_NAME.SYSTEM_NOTICE)
            {
                if (!isOpen)
                    m_listBufferedEvent.Add(MEVENT.SYSTEM_NOTICE_CLOSE);
            }
            if (panelName == UI_NAME.OFFLINE_ONHOOK_INFO)
            {
                if (!isOpen)
                    m_listBufferedEvent.Add(MEVENT.ONHOOK_INFO_CLOSE);
            }
        }
        /// <summary>
        /// An event that does not match the current state is consumed with no effect, so a close
        /// that arrives early is lost rather than held.
        /// </summary>
        void StateMachine(MEVENT eve)
        {
            if (m_State == MSTATE.LOADING)
            {
                if (eve == MEVENT.LOAD_OVER)
                {

                    // Players at the main task stage skip both the notice panel and the offline
                    // info panel.
                    if (Game.player.mainThreadStep == PlayerData.MainThreadStep.MainTask)
                    {
                        m_State = MSTATE.MAIN;

						Game.player.MainsceneOk();
                    }
                    else
                    {
						m_State = MSTATE.SYSTEM_NOTICE;
                        // The state is set before the request, and the reply handler keeps it at
                        // SYSTEM_NOTICE.
                        m_HttpClient.OnNoticeRequest();
                    }
                }
            }
            else if (m_State == MSTATE.SYSTEM_NOTICE )
            {
                if (eve == MEVENT.SYSTEM_NOTICE_CLOSE)
                {
                    // Opening the offline hook info panel here means its later close produces
                    // ONHOOK_INFO_CLOSE.
                    GameObject obj=m_UiManager.OpenNotify(UI_NAME.OFFLINE_ONHOOK_INFO);
                    m_State = MSTATE.ONHOOK_INFO;
                }
            }
            else if (m_State == MSTATE.ONHOOK_INFO)
            {
                if (eve == MEVENT.ONHOOK_INFO_CLOSE)
                {
                    m_State = MSTATE.MAIN;
					Game.player.MainsceneOk();
                }
            }
            else if (m_State == MSTATE.MAIN)
            {
            }

        }

        void Update()
        {
            // 退出处理
            if (Input.GetKey(KeyCode.Escape) && !m_DialogShowed)
            {
                // The string matches the name of JCC_OnQuitGame, which handles the "1" or "0"
                // answer.
                CommonDefine.CCJ_QuitGame("JCC_OnQuitGame");
            }
            // GetKey is true on every frame the key is held, so the speed keeps rising by 0.2 per
            // frame.
            if (Input.GetKey(KeyCode.KeypadPlus))
            {
                Time.timeScale += 0.2f;
                Global.GetMainUi().SendNotifyMessage("client speed "+Time.timeScale);
            }
            if(Input.GetKey(KeyCode.KeypadMinus))
            {
                // Stepping down from 1.0 gives 0.8, 0.6, 0.4, then about 0.2; the next step resets
                // to 1 instead of reaching zero.
                if(Time.timeScale<=0.2)
                    Time.timeScale=1f;
                else
                    Time.timeScale -= 0.2f;
                Global.GetMainUi().SendNotifyMessage("client speed " + Time.timeScale);
            }
            //event buffer
            for (int i = m_listBufferedEvent.Count, j = 0; j < i; ++j)
            {
                // The count is taken before the loop, so events queued while these are handled
                // wait for the next frame; reading index 0 keeps first-in, first-out order.
                StateMachine(m_listBufferedEvent[0]);
                m_listBufferedEvent.RemoveAt(0);
            }

            // Lets the HTTP client advance pending requests once per frame, including the notice
            // request.
            m_HttpClient.RequestProcess();
        }

		public void OnLoadOver()
		{
			// Unlike the panel close events, this is not buffered and runs at once on the caller's
			// call.
			StateMachine(MEVENT.LOAD_OVER);
		}

        public void OnActorClicked()
        {
        }
        public void OnTeamClicked()
        {
        }

        //item shop
        public void OnPlayerGoldBuyClicked()
        {

            // Opens the charge store on its coin tab; the crystal and charge buttons below both
            // open the charge tab instead.
            GameObject shop = m_UiManager.OpenPanel(UI_NAME.CHARGE_STORE);
            shop.SetActive(true);

            ChargeStore charge_store = shop.GetComponent<ChargeStore>();
            charge_store.OnCoinTabClicked();

        }
        public void OnPlayerCrystalBuyClicked()
        {
            GameObject shop = Global.GetUiManager().OpenPanel(UI_NAME.CHARGE_STORE);
            shop.SetActive(true);

            ChargeStore charge_store = shop.GetComponent<ChargeStore>();
            charge_store.OnChargeTabClicked();

        }

        public void OnPlayerChargeClicked()
        {

            GameObject shop = Global.GetUiManager().OpenPanel(UI_NAME.CHARGE_STORE);
            shop.SetActive(true);

            ChargeStore charge_store = shop.GetComponent<ChargeStore>();
            charge_store.OnChargeTabClicked();
        }

        //charactor head
        public void OnMonsterPetHeadClicked(int PetId)
        {
            MonsterPetUI petui = m_UiManager.OpenPanel(UI_NAME.MONSTER_PET_INFO).GetComponent<MonsterPetUI>();
            // Set before the panel is activated, so the id is already in place when it becomes
            // active.
            petui.m_CurrentMosterId = PetId;
            petui.gameObject.SetActive(true);
        }

        public void OnHookClicked()
        {
            Game.GameLogError("Help!!!");
        }

        //world map clicked
        public void OnWorldMapClicked()
        {
            GameObject panel = m_UiManager.OpenPanel(UI_NAME.MAP_PANEL);
            panel.SetActive(true);
        }

        //item make
        public void OnMakeItemClicked()
        {

            GameObject maker = m_UiManager.OpenPanel(UI_NAME.ITEM_MAKER);
            maker.SetActive(true);

        }

        //formation
        public void OnFormationClicked()
        {
            GameObject maker = m_UiManager.OpenPanel(UI_NAME.FORMATION_SELECTOR);
            FormationList list = maker.GetComponent<FormationList>();
            list.SetMode(FormationType.COMMON_FORMA);
        }


        //pay
        public void JCC_PayInfo(string strInfo)
        {
            PayInfo info = new PayInfo();
            string[] namePair = strInfo.Split('|');
            // Fewer than eight '|'-separated fields logs an error and sends nothing; fields past
            // the eighth are ignored.
            if (namePair.Length < 8)
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.ACTION, "JCC_PayInfo error! invalid param count!");
                return;
            }

            // Fields are read in order as account, server, product, order, amount, sign, purchase
            // info, then the Google id; the player GUID comes from the local player.
            info.player_guid = Game.player.Guid;
            info.accountid = namePair[0];
            info.serverid = namePair[1];
            info.productid = namePair[2];
            info.orderid = namePair[3];
            info.amount = namePair[4];
            info.sign = namePair[5];
            info.purchaseinfo = namePair[6];
            info.googleid = namePair[7];
            // 发送到服务器端
            Game.network.Send(info);
        }
        // logout 
        public void OnLogoutReply(string msg)
        {
            Application.LoadLevel("login");
            Game.GALogout();
        }
    }
}
