/*
 * Runs the login screen: it chooses which login panel to show, downloads a server list and picks a
 * server, and takes credentials from text inputs, the device identifier or a platform SDK
 * callback. It then connects and sends a login request. LoginSceneGo starts everything and needs
 * SetRefrence to have supplied the loader, cover and door objects first, because Init touches all
 * three. Network events from GameRoot drive a small state machine that sends the request once
 * connected, and the LoginReply handler shows an error dialog, opens the story panel or starts
 * loading. Most steps share one dialog object, and failures return through ResetLogin to Init.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using Beltefen;

namespace Game
{
    public class LoginSceneManager : MonoBehaviour
    {
        public UIButton m_EnterGameButton = null;
        public UIInput m_NameInput = null;
        public UIInput m_PasswordInput = null;
        public UILabel m_Version = null;
        private string m_ClientVersion = null;

        
        public UIWidget m_InnerLogin;//内部登陆界面
        public UIWidget m_ThirdLogin;//第三方登陆界面


        GameRoot m_GameRoot = null;
        Story m_Story = null;
        public UIWidget m_MainPanel = null;
        DataLoader m_Loader = null;
        GameObject m_LoginCover = null;
        GameObject m_LoadingDoor = null;

        private string m_InputIp = "127.0.0.1";

        /// <summary>
        /// Credentials and login type sent by AskLogin; the login methods and the SDK callback fill
        /// them in, and OnLogoutReply clears them.
        /// </summary>
        private LoginType m_loginType = LoginType.E_INVALID;
        private string m_account = string.Empty;
        private string m_password = string.Empty;

        public enum LoginState
        {
            Null = 0,
            Connecting,
            Connected,
            Max,
        }

        /// <summary>
        /// Starts at Max, so network events that arrive before Init sets Null fall into the
        /// handler's default branch and are ignored.
        /// </summary>
        private LoginState m_Login_State = LoginState.Max;
        private string m_ServerVesion = string.Empty;

        public GameObject m_serverInfoItemInDebugMode;
        public GameObject m_serverInfoItemInReleaseMode;
        /// <summary>
        /// Chosen server; EnterClicked does nothing past its wait dialog while this is null.
        /// </summary>
        [System.NonSerialized]
        public ServerInfoData m_currentlyServerInfoData = null;//当前选中的
        private List<ServerInfoData> m_allServerInfoData = null;

        private int m_ServerMode = 0;
        /// <summary>
        /// Set only while the quit confirmation opened by JCC_OnQuitGame is up, so holding Escape
        /// does not ask again every frame.
        /// </summary>
        private bool m_DialogShowed = false;
        /// <summary>
        /// The one shared dialog that Dialog reuses instead of opening a second box.
        /// </summary>
        private GameObject m_Dialog = null;


        void Awake()
        {

            // Expects exactly one object tagged GameRoot with a GameRoot component; its network
            // events are subscribed to later in LoginSceneGo.
            m_GameRoot = (GameObject.FindGameObjectWithTag("GameRoot")).GetComponent<GameRoot>();

            // Applies the saved audio settings: music off mutes the playlist, and sound off mutes
            // the whole mixer.
            if (!Game.configFile.m_MusicOpen)
            {
               
                MasterAudio.MutePlaylist();
            }
            if (!Game.configFile.m_SoundOpen)
            {
                MasterAudio.MixerMuted = true;
            }

            // The editor always gets the internal account panel; elsewhere the local flag picks
            // the panel, and because it is false the third-party panel is shown.
            if(Application.isEditor)
            {
                m_InnerLogin.gameObject.SetActive(true);
                m_ThirdLogin.gameObject.SetActive(false);
            }
            else
            {
                bool isThirdFastLogin = false;//第三方是否支持游客登陆
                if (isThirdFastLogin)//平台为第三方
                {
                    m_InnerLogin.gameObject.SetActive(true);
                    m_ThirdLogin.gameObject.SetActive(false);
                }
                else//平台为内部
                {
                    m_InnerLogin.gameObject.SetActive(false);
                    m_ThirdLogin.gameObject.SetActive(true);
                }
            }
            
        }

        void Start()
        {
        }

        /// <summary>
        /// Entry point called from outside once SetRefrence has run: it resets the scene,
        /// subscribes to login replies and network events, keeps the screen awake, starts the login
        /// music, fetches the server list and begins the SDK login.
        /// </summary>
        public void LoginSceneGo()
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "Start");
            Init();
            RegisterPacket(Game.realNetwork);
            m_GameRoot.onNetEventNotifyer += new GameRoot.NetEventNotifyer(NetworkEventHandler);
            Screen.sleepTimeout = -1;

            MasterAudio.TriggerPlaylistClip("DengLu");
            StartCoroutine(GetServerInfoConfigFile());
            
            OnThirdFastLogin();
        }

        void OnDisable()
        {
        }

        /// <summary>
        /// Guest login that uses the device identifier as both account and password.
        /// </summary>
        public void OnFastLogin()
        {
            m_loginType = LoginType.E_INTERNAL_FAST;
            m_account = SystemInfo.deviceUniqueIdentifier;
            m_password = SystemInfo.deviceUniqueIdentifier;

            OnEnterClicked();
        }

        /// <summary>
        /// Needs both fields to be non-empty; otherwise it shows an alert whose button only closes
        /// the dialog.
        /// </summary>
        public void OnNormalLogin()
        {
            if (m_NameInput.value != string.Empty && m_PasswordInput.value != string.Empty)
            {
                m_loginType = LoginType.E_INTERNAL_ACCONT;
                m_account = m_NameInput.value;
                m_password = m_PasswordInput.value;

                OnEnterClicked();
            }
            else
            {
                Dialog("账号登陆", "请输入完整的账号密码", DialogBox.Type.Alert, (int)DialogBox.ButtonCount.One, CloseDialogImmediately, "确定", null, "取消");
            }
        }

        /// <summary>
        /// Two-step flow: the first call starts the platform SDK login, whose reply arrives through
        /// JCC_OnLoginReply. Only a later call, after that reply has set the flag, actually enters
        /// the game.
        /// </summary>
        public void OnThirdFastLogin()
        {
            if (!m_U9SDKLogined)
            {
                CommonDefine.CCJ_StartGame();
            }
            else
            {
                OnEnterClicked();
            }
        }
        public void OnChangeAccount()
        {
            CommonDefine.CCJ_ChangeAccount();
        }

        bool m_U9SDKLogined = false;
        string m_LoginKey = string.Empty;
        string m_DeviceID = string.Empty;
        string m_LoginIP = string.Empty;
        /// <summary>
        /// Parses a key of the form prefix|account|password. Empty keys are ignored. Fast prefixes
        /// use the device identifier for both credentials, account prefixes take fields 1 and 2,
        /// and three of the account prefixes map to E_INTERNAL_FAST. A prefix that matches none
        /// keeps the previous credentials but still marks the SDK as logged in. The whole key is
        /// kept for AskLogin.
        /// </summary>
        public void JCC_OnLoginReply(string key)//第三方sdk回调
        {
            if(key == string.Empty)
            {
                return;
            }
            m_LoginKey = key;
            string[] strs = m_LoginKey.Split('|');
            if (strs[0] == "google_fast")
            {
                m_loginType = LoginType.E_GOOGLE_FAST;
                m_account = SystemInfo.deviceUniqueIdentifier;
                m_password = SystemInfo.deviceUniqueIdentifier;
            }
            if(strs[0] == "u9_fast")
            {
                //go 平台登录
                m_loginType = LoginType.E_U9_FAST;
                m_account = SystemInfo.deviceUniqueIdentifier;
                m_password = SystemInfo.deviceUniqueIdentifier;
            }
            if(strs[0] == "google_account")
            {
                m_loginType = LoginType.E_GOOGLE_ACCOUNT;
                m_account = strs[1];
                m_password = strs[2];
            }
            if(strs[0] == "u9_account")
            {
                //go 平台登录
                m_loginType = LoginType.E_U9_ACCOUNT;
                m_account = strs[1];
                m_password = strs[2];
            }
            if(strs[0] == "facebook_account")
            {
                m_loginType = LoginType.E_INTERNAL_FAST;
                m_account = strs[1];
                m_password = strs[2];
            }
            if(strs[0] == "ngame_account")
            {
                m_loginType = LoginType.E_INTERNAL_FAST;
                m_account = strs[1];
                m_password = strs[2];
            }
            if (strs[0] == "guest_account")
            {
                m_loginType = LoginType.E_INTERNAL_FAST;
                m_account = strs[1];
                m_password = strs[2];
            }

            Debug.LogError("account type : " + strs[0] + " account : " + (strs.Length > 1 ? strs[1] : string.Empty));
            m_U9SDKLogined = true;
        }

        public void JCC_OnLoginFailedReply()
        {
            Debug.LogError("JCC_OnLoginFailedReply Failed !");
        }
        /// <summary>
        /// Clears the SDK login and credentials, so the next OnThirdFastLogin starts the SDK login
        /// again.
        /// </summary>
        public void OnLogoutReply(string msg)//账号注销回调
        {
            m_U9SDKLogined = false;
            m_loginType = LoginType.E_INVALID;
            m_account = string.Empty;
            m_password = string.Empty;
        }

        /// <summary>
        /// The state machine advances only on the expected event. Null goes to Connecting on a
        /// Connecting event, and Connecting goes to Connected on Connected, which sends the login
        /// request. A disconnect or connect error in either later state shows an alert whose button
        /// runs ResetLogin and drops back to Null.
        /// </summary>
        void NetworkEventHandler(GameRoot.NetworkEvent evet)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "NetworkEventHandler: state: " + m_Login_State + " event: " + evet);
            switch (m_Login_State)
            {
            case LoginState.Null:
                {
                    if (evet == GameRoot.NetworkEvent.Connecting)
                    {
                        Dialog("进入游戏", "连接中", DialogBox.Type.Running, (int)DialogBox.ButtonCount.None, ResetLogin, "取消");
                        m_Login_State = LoginState.Connecting;
                    }
                    break;
                }
            case LoginState.Connecting:
                {
                    if (evet == GameRoot.NetworkEvent.Connected)
                    {
                        Dialog("进入游戏", "连接成功", DialogBox.Type.Info, (int)DialogBox.ButtonCount.None);
                        m_Login_State = LoginState.Connected;
                        // The request is sent only after the connection is up; OnEnterClicked
                        // calls AskConnect first whenever the state is not yet Connected.
                        AskLogin();
                    }
                    else if (evet == GameRoot.NetworkEvent.Disconnected)
                    {
                        Dialog("进入游戏", "与服务器断开连接", DialogBox.Type.Alert, (int)DialogBox.ButtonCount.One, ResetLogin, "确定", null, "取消");
                        m_Login_State = LoginState.Null;
                    }
                    else if (evet == GameRoot.NetworkEvent.ConnectError)
                    {
                        Dialog("进入游戏", "连接失败", DialogBox.Type.Alert, (int)DialogBox.ButtonCount.One, ResetLogin, "确定", null, "取消");
                        m_Login_State = LoginState.Null;

                    }
                    break;
                }
            case LoginState.Connected:
                {
                    if (evet == GameRoot.NetworkEvent.Disconnected)
                    {
                        Dialog("进入游戏", "与服务器断开连接", DialogBox.Type.Alert, (int)DialogBox.ButtonCount.One, ResetLogin, "确定", null, "取消");
                        m_Login_State = LoginState.Null;
                    }
                    else if (evet == GameRoot.NetworkEvent.ConnectError)
                    {
                        Dialog("进入游戏", "与服务器断开连接", DialogBox.Type.Alert, (int)DialogBox.ButtonCount.One, ResetLogin, "确定", null, "取消");
                        m_Login_State = LoginState.Null;
                        Game.GameLogError("ConnectError");
                    }

                    break;
                }
            default:
                break;
            }
        }

        void Update()
        {
            // GetKey is true on every frame the key is held, so the m_DialogShowed check stops the
            // quit prompt from being asked for repeatedly.
            if (Input.GetKey(KeyCode.Escape))
            {
                if(!m_DialogShowed)
                {
                    CommonDefine.CCJ_QuitGame("JCC_OnQuitGame");
                }
            }
        }

        void OnQuitClicked(GameObject me)
        {
            Game.GAExit();
            Application.Quit();
        }

        /// <summary>
        /// Clears the quit-dialog flag and destroys the object the dialog button passes in, so
        /// Escape can ask again.
        /// </summary>
        void OnCancelClicked(GameObject me)
        {
            m_DialogShowed = false;
            Destroy(me);
        }

        /// <summary>
        /// Used as the button callback on most failure dialogs; it returns the scene to the state
        /// Init sets up so the player can try again.
        /// </summary>
        void ResetLogin(GameObject me)
        {
            CloseDialog();
            Init();
        }

        /// <summary>
        /// Opens a download link built from the version the server reported. If no E_LOGIN_VERSION
        /// reply has set that version, it only closes the dialog.
        /// </summary>
        void DownLoadNewVersion(GameObject me)
        {
            CloseDialog();
            if (m_ServerVesion != string.Empty)
            {
                Application.OpenURL("https://203.0.113.10/apk/dabolo." + m_ServerVesion + ".apk");
            }
        }

        /// <summary>
        /// Undoes the two registrations made in LoginSceneGo so later network events and replies no
        /// longer reach this destroyed component.
        /// </summary>
        void OnDestroy()
        {
            UnRegisterPacket(Game.realNetwork);
            m_GameRoot.onNetEventNotifyer -= new GameRoot.NetEventNotifyer(NetworkEventHandler);
        }

        public void SetRefrence(DataLoader loader, GameObject cover, GameObject door)
        {
            m_Loader = loader;
            m_LoginCover = cover;
            m_LoadingDoor = door;
        }

        /// <summary>
        /// Returns the scene to its starting point. The state goes back to Null, the loader and
        /// framework are reset, and any existing network is shut down. The login panel and cover
        /// are shown and the loading door hidden, the dialog is closed, the version label is
        /// refreshed and the story panel is closed.
        /// </summary>
        public void Init()
        {
            m_Login_State = LoginState.Null;

            
            m_ServerMode = 0;

            m_Loader.ResetIt();
            Game.framework.Reset();
            if (Game.network != null)
            {
                Game.network.Shutdown();
            }    

            m_MainPanel.gameObject.SetActive(true);
            m_LoginCover.gameObject.SetActive(true);
            m_LoadingDoor.gameObject.SetActive(false);

            CloseDialog();
            //game version
            m_ClientVersion = "Version: 0.1.29";
            m_Version.text = m_ClientVersion;

            //the story
            Global.GetUiManager().ClosePanel(UI_NAME.LOGIN_STORY);
        }


        /// <summary>
        /// Changes the button only when its enabled state should flip: it turns on when both fields
        /// have text and off when either becomes empty.
        /// </summary>
        public void OnInputChanged()
        {
            if (!m_EnterGameButton.isEnabled)
            {
                if (m_NameInput.value.Length > 0 &&
                    m_PasswordInput.value.Length > 0)
                    m_EnterGameButton.isEnabled = true;
            }
            else
            {
                if (m_NameInput.value.Length == 0 ||
                         m_PasswordInput.value.Length == 0)
                    m_EnterGameButton.isEnabled = false;
            }
        }

        public void RegisterPacket(INetwork network)
        {
            network.Register<LoginReply>(this.OnLoginReply);
        }

        public void UnRegisterPacket(INetwork network)
        {
            network.UnRegister<LoginReply>(this.OnLoginReply);
        }

        /// <summary>
        /// The wait dialog is shown before the server check. Without a selected server nothing else
        /// happens and the dialog stays up.
        /// </summary>
        public void OnEnterClicked()
        {
            Dialog("进入游戏", "请等待", DialogBox.Type.Running, (int)DialogBox.ButtonCount.One);
            if(m_currentlyServerInfoData != null)
            {
                // Switches to the real network and points it at the chosen server's address before
                // connecting or sending.
                Game.framework.SwitchNetwork(true);
                Game.network.SetServerIp(m_currentlyServerInfoData.m_serverIP);

                if (m_Login_State == LoginState.Connected)
                {
                    AskLogin();
                }
                else
                {
                    AskConnect();
                }
            }
        }
        
        /// <summary>
        /// Maps each reply result to a dialog or a scene change. Most errors offer ResetLogin. A
        /// version mismatch offers a download or a reset. E_LOGIN_NOPLAYER opens the story panel.
        /// S_OK hides the login screen and starts loading through m_Loader.
        /// </summary>
        void OnLoginReply(dorvaVik.Network.Connection conn, LoginReply reply)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "OnLoginReply state: " + m_Login_State + " ret: " + reply.result);
            switch (reply.result)
            {
                case Beltefen.Result.E_ONLINE_PLAYER_FULL:
                    {
                        Dialog("进入游戏", "游戏火爆了，人满为患!", DialogBox.Type.Alert, (int)DialogBox.ButtonCount.One, ResetLogin, "确定", null, "取消");

                        break;
                    }
                case Beltefen.Result.E_LOGIN_FAILED:
                    {
                        Dialog("进入游戏", "登陆失败", DialogBox.Type.Alert, (int)DialogBox.ButtonCount.One, ResetLogin, "确定", null, "取消");
                        break;
                    }
                case Beltefen.Result.E_LOGIN_VERSION:
                    {
                        // Keeps the server's version for DownLoadNewVersion to build the download
                        // link from.
                        m_ServerVesion = reply.version;
                        string msg = "您当前版本是[" + m_ClientVersion + "]是否下载服务器版本[" + m_ServerVesion + "]";
                        Dialog("进入游戏", msg, DialogBox.Type.Alert, (int)DialogBox.ButtonCount.Two, DownLoadNewVersion, "是", ResetLogin, "否");
                        break;
                    }
                case Beltefen.Result.E_LOGIN_NOACCOUNT:
                    {
                        Dialog("进入游戏", "账号或密码错误", DialogBox.Type.Alert, (int)DialogBox.ButtonCount.One, ResetLogin, "确定", null, "取消");
                        break;
                    }
                case Beltefen.Result.E_LOGIN_PASSWORD:
                    {
                        Dialog("进入游戏", "账号或密码错误", DialogBox.Type.Alert, (int)DialogBox.ButtonCount.One, ResetLogin, "确定", null, "取消");
                        break;
                    }
                case Beltefen.Result.E_LOGIN_NOPLAYER:
                    {
                        MasterAudio.PlaySound("UI_entergame");
                        Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "Beltefen.Result.E_LOGIN_NOPLAYER");
                        CloseDialog();
                        m_MainPanel.gameObject.SetActive(false);
                        m_Story = Global.GetUiManager().OpenPanel(UI_NAME.LOGIN_STORY, false).GetComponent<Story>();
                        // Hands the loader, cover and door to the story panel, which takes over
                        // the loading once the story is shown.
                        m_Story.SetSomeThing(m_Loader, m_LoginCover, m_LoadingDoor);
                        m_Story.StartShow();

                        break;
                    }
                case Beltefen.Result.E_LOGIN_NOACROT:
                    {
                        Game.GameLogError("Beltefen.Result.E_LOGIN_NOACROT");
                        break;
                    }
                case Beltefen.Result.S_OK:
                    {
                        if (m_Loader != null)
                        {
                            MasterAudio.PlaySound("UI_entergame");

                            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "start loading");
                            CloseDialog();
                            m_MainPanel.gameObject.SetActive(false);
                            m_LoginCover.gameObject.SetActive(false);
                            m_LoadingDoor.gameObject.SetActive(true);
                            m_Loader.StartLoad();
                        }
                        else
                        {
                            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "null loader");
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        void AskConnect()
        {
            Game.network.Connect();
        }

        /// <summary>
        /// Builds the request from the stored credentials and the last SDK key, which stays empty
        /// if the SDK has not replied. It also adds a fixed client version string and the channel,
        /// platform and device identifiers held as statics on DownLoadSceneManager.
        /// </summary>
        void AskLogin()
        {
            LoginRequest request = new LoginRequest();
            request.account = m_account;
            request.password = m_password;
            request.loginkey = m_LoginKey;
            request.type = m_loginType;
            request.version = "0.1.29";
            request.channel = DownLoadSceneManager.m_GameSDKChannelID;
            request.sub_channel = DownLoadSceneManager.m_GameChannelID;
            request.plat = DownLoadSceneManager.m_DevicePlatform;
            request.udid = DownLoadSceneManager.m_UUID;
            Game.network.Send(request);
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "AskLogin name: " + request.account +
                " logintype:" + request.type);
        }

        /// <summary>
        /// Opens the shared dialog on first use. While one exists, that box is updated in place
        /// with the new button count, text, icon and callbacks, so states such as connecting and
        /// then connected replace each other in one box.
        /// </summary>
        void Dialog(string caption, string message, DialogBox.Type icon, int ButtonCount = 1, DialogBox.DialoCallBack left = null,
        string LBTN = "确认", DialogBox.DialoCallBack right = null, string RBTN = "取消")
        {
            if (m_Dialog == null)
            {
                UiManager uiManager = Global.GetUiManager();
                m_Dialog = uiManager.Dialog(caption, message, icon, ButtonCount, left, LBTN, right, RBTN);
            }
            else
            {
                DialogBox box = m_Dialog.GetComponent<DialogBox>();
                box.setButtonCount(ButtonCount);
                box.setText(caption, message, LBTN, RBTN, icon, true);
                box.setButtonDelegate(left, right);
            }
        }

        void CloseDialog()
        {
            if (m_Dialog != null)
            {
                Destroy(m_Dialog);
            }
        }

        /// <summary>
        /// Same as CloseDialog, but takes the GameObject argument that dialog button callbacks are
        /// given.
        /// </summary>
        void CloseDialogImmediately(GameObject gameObject)
        {
            if (m_Dialog != null)
            {
                Destroy(m_Dialog);
            }
        }

        void GetDeviceID()
        {
        }

        void GetLoginIP()
        {
        }

        /// <summary>
        /// Shows the server name on the release-mode item, stores the selection, records its id
        /// globally and saves the trimmed name on the player.
        /// </summary>
        public void SetCurrnetlyServerInfo(ServerInfoData serverInfoData)
        {
            m_serverInfoItemInReleaseMode.transform.FindChild("Label").GetComponent<UILabel>().text = serverInfoData.m_serverName;
            m_currentlyServerInfoData = serverInfoData;
            Game.SetCurrentlyServerId(serverInfoData.m_serverId);
            Game.player.m_ServerName = serverInfoData.m_serverName.Trim();
        }
        /// <summary>
        /// Does nothing until the server list has loaded. When the global current id is -1, it
        /// opens the selector on the stored selection's id instead.
        /// </summary>
        public void OnCurrentlyServerInfoItemClicked()
        {
            if(m_allServerInfoData != null)
            {
                GameObject panel = Global.GetUiManager().OpenPanel(UI_NAME.SERVERINFO_SELECTOR);
                int selectedId = (int)Game.GetCurrentlyServerId();
                if (selectedId == -1)
                {
                    selectedId = (int)m_currentlyServerInfoData.m_serverId;
                }
                ServerInfoSelector serverInfoSelector = panel.transform.GetComponent<ServerInfoSelector>();
                serverInfoSelector.m_loginSceneManager = this;
                serverInfoSelector.Show((int)selectedId, m_allServerInfoData);
            }
        }

        /// <summary>
        /// Downloads the server list as CSV while a waiting panel is shown. On an error, it shows a
        /// retry-or-quit dialog.
        /// </summary>
        public System.Collections.IEnumerator GetServerInfoConfigFile()
        {
            WWW www = new WWW("http://203.0.113.10:80/v1.0.0.0/server_info_U9.csv");
            Global.GetUiManager().OpenPanel(UI_NAME.WAITING_PANEL);
            
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                Global.GetUiManager().ClosePanel(UI_NAME.WAITING_PANEL); 
                m_Dialog = Global.GetUiManager().Dialog("网络异常", "抱歉，连接服务器失败，请选择重新连接或者退出登录", DialogBox.Type.Ask, 2, ReConnectNetWork, "重试", QuitLogin, "退出");
            }
            else
            {
                m_allServerInfoData = new List<ServerInfoData>();
            
                // Lines are split on newline with empty ones dropped. The first two lines are
                // headers, so a text of "h1\nh2\n3,S3,addr,1" has nLength 3 and parses one row.
                string[] allServerInfoData = www.text.Split(new string[]{"\n"},System.StringSplitOptions.RemoveEmptyEntries);
                int nLength = allServerInfoData.Length;
                const int nServerInfoDataEntryNum = 4;//ServerInfo 配置表，每行的数据的数量
                ServerInfoData currentlyServerInfoDataTmp = m_currentlyServerInfoData;
                if (nLength > 0)
                {
                    for(int i=2; i<nLength; ++i)
                    {//i=2 用于跳过csv文件的头两行
                        // Each row must have exactly four non-empty comma fields: id, name,
                        // address and condition. Because empty fields are removed, a row such as
                        // "1,,addr,2" yields three fields and is skipped.
                        string[] serverInfoData = allServerInfoData[i].Split(new string[]{","},System.StringSplitOptions.RemoveEmptyEntries);
                        if(nServerInfoDataEntryNum != serverInfoData.Length)
                        {
                            continue;//字段数量不正确
                        }
                        int nId = int.Parse(serverInfoData[0]);
                        string name = serverInfoData[1];
                        string ip = serverInfoData[2];
                        int condition = int.Parse(serverInfoData[3]);
                        ServerInfoData infoData = new ServerInfoData(nId, name, ip, condition);
                        m_allServerInfoData.Add(infoData);
                        // The row whose id matches the globally stored server id becomes the
                        // selection. If none matches, the previous selection is kept, and if there
                        // was none, the last parsed row is used.
                        if (nId == Game.GetCurrentlyServerId())
                        {
                            currentlyServerInfoDataTmp = infoData;
                        }
                        
                    }
                    if (currentlyServerInfoDataTmp == null)
                    {
                        currentlyServerInfoDataTmp = m_allServerInfoData[m_allServerInfoData.Count - 1];
                    }
                    SetCurrnetlyServerInfo(currentlyServerInfoDataTmp);
                }
                Global.GetUiManager().ClosePanel(UI_NAME.WAITING_PANEL);   
            }
        }
    
        /// <summary>
        /// Starts a fresh download and removes the failure dialog, clearing the field so the next
        /// Dialog call opens a new box.
        /// </summary>
        private void ReConnectNetWork(GameObject g_object)
        {
            StartCoroutine(GetServerInfoConfigFile());
            if(m_Dialog != null)
            {
                Destroy(m_Dialog);
                m_Dialog = null;
            }
        }
    
        private void QuitLogin(GameObject g_object)
        {
            if (m_Dialog != null)
            {
                Destroy(m_Dialog);
                m_Dialog = null;
            }
            Application.Quit();
        }

        /// <summary>
        /// Reply to the quit request sent on Escape: "1" quits at once, "0" asks for confirmation.
        /// That confirmation dialog is not stored in m_Dialog and is tracked only by
        /// m_DialogShowed.
        /// </summary>
        public void JCC_OnQuitGame(string msg)
        {
            if(msg == "1")
            {
                Game.GAExit();
                Application.Quit();
            }
            else if (msg == "0")
            {
                if (!m_DialogShowed)
                {
                    Global.GetUiManager().Dialog("退出游戏", "确定退出游戏？", DialogBox.Type.Ask, (int)DialogBox.ButtonCount.Two, OnQuitClicked, "确定", OnCancelClicked, "取消");
                    m_DialogShowed = true;
                }
            }
        }
    }
}
