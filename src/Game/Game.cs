/*
 * Central static hub of the game. It owns one instance of each static-data manager and each
 * dynamic-data manager, plus the network handle, the saved options and the per-module debug log
 * switches. GameRoot calls Init once on the single framework instance and then forwards Unity
 * lifecycle callbacks, which Game relays to its internal events. Init opens a log file, starts
 * analytics, loads the static managers before the dynamic ones and loads saved options, and only
 * then marks itself initialized. The rest of the class supplies time helpers, module-filtered
 * logging and thin wrappers that pass item, coin and account data to the analytics SDK.
 */
using UnityEngine;
using System.IO;

namespace Game
{
    public class Game
    {
        /// <summary>
        /// Single shared instance that GameRoot drives; the managers are static fields, so code can
        /// reach them without going through this instance.
        /// </summary>
        public static Game framework = new Game();	

		/// <summary>
		/// Each value indexes m_DebugModuleSwitch, and MAX is the array length, so MAX must stay
		/// last and new modules go before it.
		/// </summary>
		public enum DEBUG_LOG_MODULE
		{
			UNKNOWN,
			ALWAYS_SHOW,
		    SKILL,
			DAMAGE_N_DIE,
		    SKILL_STATE_MACHINE,
		    GATHER_SLIDER,			//采集相关
		    HEALTH_BAR,				//血条
            PROBLEM,                //疑难杂症-。-
            SKILL_CLEAR,
            DIRECTION,              //方向相关
            ACTION,                 //动作状态机
            HIT_N_SOUND,            //受击相关声音
            BULLET,                 //子弹写在算法中
            MOVE,
            MOVE_STATE,
            ASSETBUNDLE,			//AssetBundle相关相关
            DOWNLOAD,
            MAX,
		};

        /// <summary>
        /// SwitchNetwork(true) points this at realNetwork; until that happens it may be null, which
        /// OnApplicationQuit checks before calling Shutdown.
        /// </summary>
        public static INetwork network;
        //执行顺序
        //1、初始化静态数据
        //2、初始化动态数据

        public static INetwork realNetwork = new Network();
		public static SkillManager skillmgr = new SkillManager();
		public static ItemManager itemmgr = new ItemManager();
		public static SoulManager soulmgr = new SoulManager();
		public static EquipmentManager equipmentmgr = new EquipmentManager();
		public static DialogueDataManager dialogmgr = new DialogueDataManager();
		public static StoreDataManager storemgr = new StoreDataManager();
		public static VipDataManager vipmgr = new VipDataManager();
		public static EquipPrefixManager equipprefixmng = new EquipPrefixManager();
		public static MonsterPrefixManager monsterprefixmng = new MonsterPrefixManager();
		public static AttributeManager attributemng = new AttributeManager();
		public static SceneManager scenemgr = new SceneManager();
		/// <summary>
		/// Both recipe managers share one type and differ only by the table name passed to the
		/// constructor.
		/// </summary>
		public static RecipeManager smithingRecipemgr = new RecipeManager("t_recipe_smithing");
		public static RecipeManager pharmacyRecipemgr = new RecipeManager("t_recipe_pharmacy");
		public static QuestManager questmgr = new QuestManager();
		public static StaticActorManager staticactormgr = new StaticActorManager();
        public static RandomNameManager RandomNamemgr = new RandomNameManager();
        public static MonsterGroupManager MonsterGroupmgr = new MonsterGroupManager();
        public static MonsterTypeManager MonsterTypemgr = new MonsterTypeManager();
        public static EquipShowManager EquipShowmgr = new EquipShowManager();
        public static SuitAttributeManager SuitAttrmgr = new SuitAttributeManager();
		public static BabelDataManager BabelDatamgr = new BabelDataManager();
        public static ActivityDataManager ActivityDatamgr = new ActivityDataManager();
        public static SoulSetManager SoulSetmgr = new SoulSetManager();
        public static MonsterPetCharacterManager PetCharactermgr = new MonsterPetCharacterManager();
        public static DictionaryManager Dictionarymgr = new DictionaryManager();
        public static MonsterDropManager MonsterDropmgr = new MonsterDropManager();
		public static RewardDataManager RewardMgr = new RewardDataManager();
		public static FightFactorManager FightFactormgr = new FightFactorManager();
        public static MailStaticDataManager MailDatamgr = new MailStaticDataManager();
        public static BuildInfoManager BuildDatamgr = new BuildInfoManager();
        public static GatheringMaterialManager GatheringMaterialmgr = new GatheringMaterialManager();
		public static PlayerRewardsManager Rewardsmgr = new PlayerRewardsManager();
        public static PlayerTalentManager Talentmgr = new PlayerTalentManager();
        public static MilitaryRankMakager MilitaryRankmgr = new MilitaryRankMakager();
        public static SystemNoticeManager NoticeMgr = new SystemNoticeManager();
        public static AchievementManager AchievementMgr = new AchievementManager();
        public static BagManager bag = new BagManager();
        public static BattleMessageHandler battle = new BattleMessageHandler();
        public static RandomStoreManager randomstore = new RandomStoreManager();
        public static ActorManager actors = new ActorManager();
        public static MonsterManager monsters = new MonsterManager();
        public static PlayerManager player = new PlayerManager();
        public static DynamicSceneManager scenes = new DynamicSceneManager();
        public static TeamManager team = new TeamManager();
        public static DynamicSoulManager glyphs = new DynamicSoulManager();
        public static MonsterPetManager monsterpets = new MonsterPetManager();
        public static HyperLinkManager hyper = new HyperLinkManager();
        public static PlayerFightValueManager fightvalue = new PlayerFightValueManager();
        public static PlayerMailManager playermail = new PlayerMailManager();
        public static DynamicAreaManager arena = new DynamicAreaManager();
        public static DynamicFormationManager formation = new DynamicFormationManager();
        public static OnhookDataManager onhook = new OnhookDataManager();
        public static FriendDataManager friend = new FriendDataManager();
        public static DynamicMilitaryRankManager dmranks = new DynamicMilitaryRankManager();

        /// <summary>
        /// Offset in seconds that GetNowSeconds subtracts from the local clock; a negative value is
        /// added instead.
        /// </summary>
        public static long delay = 0;
		public static bool serverOk = false;
        /// <summary>
        /// Loaded once in Init and saved on quit and on every SetCurrentlyServerId call.
        /// </summary>
        public static ConfigFile configFile = new ConfigFile();
        public static bool output_netlog = true;			// 是否打开网络log打印开关
        public static bool output_log = true;				// 是否打开log
        public static bool test_once = false;

        /// <summary>
        /// Each lifecycle method below raises its matching event after checking for null, because
        /// an event with no subscribers is null.
        /// </summary>
        internal delegate void EventNotify();
        internal event EventNotify onAwake;
        internal event EventNotify onEnable;
        internal event EventNotify onStart;
        internal event EventNotify onPreUpdate;
        internal event EventNotify onUpdate;
        internal event EventNotify onPostUpdate;
        internal event EventNotify onGui;
        internal event EventNotify onDisable;
        internal event EventNotify onDestroy;
        internal event EventNotify onPause;
        internal event EventNotify onResume;
        internal event EventNotify onQuit;

        /// <summary>
        /// One flag per module, all false at first; Init turns on only ALWAYS_SHOW, PROBLEM and
        /// DOWNLOAD.
        /// </summary>
        static bool[] m_DebugModuleSwitch = new bool[(int)DEBUG_LOG_MODULE.MAX];				// 调试开关

        private string root = "/sdcard/";

        /// <summary>
        /// Guards Init against running twice and makes OnApplicationPause ignore pauses that arrive
        /// before loading has finished.
        /// </summary>
        bool initialized;
        /// <summary>
        /// Tracks pause state so that onPause and onResume each fire only once per real transition.
        /// </summary>
        bool running;
        /// <summary>
        /// Written by HandleLog; stays null if OpenLog fails, and in that case CloseLog and
        /// FlushLog do nothing.
        /// </summary>
        FileStream logfile_;

        /// <summary>
        /// Only true has an effect; false logs an error and leaves network unchanged.
        /// </summary>
        public void SwitchNetwork( bool real ) {
            if( real ) {
                network = realNetwork;
            } else {
                Game.GameLogError( "try use fake network" );
            }
        }

        /// <summary>
        /// Clears the per-session state of the dynamic managers. The static data managers are not
        /// touched, and neither are onhook, friend and dmranks, although Init initializes those
        /// three.
        /// </summary>
        public void Reset()
        {
            bag.Reset();
            battle.Reset();
            randomstore.Reset();
            player.Reset();
            actors.Reset();
            scenes.Reset();
            monsters.Reset();
            team.Reset();
            glyphs.Reset();
            monsterpets.Reset();
            hyper.Reset();
            fightvalue.Reset();
            playermail.Reset();
            arena.Reset();
            formation.Reset();
        }

        internal void Init()
        {
            // Returns at once on repeat calls, so the managers are loaded only once per successful
            // Init.
            if (initialized)
            {
                return;
            }

            // These overwrite the field initializers on every Init, so network logging is always
            // off after startup.
            output_log = true; 
            output_netlog = false;     // build的时候决不能为true

            // The log file opens first so that later Unity log output, including any analytics
            // error below, is captured in it.
            OpenLog();
            // An analytics failure is logged and ignored, so data loading still runs.
            try {
                GAInit();
            } catch ( System.Exception e ) {
                GameLogError( "GA error" + e.ToString() );
            }

            // The switches must be set before the first GameLog below; otherwise GameLog would
            // filter that message out.
            m_DebugModuleSwitch[(int)DEBUG_LOG_MODULE.ALWAYS_SHOW] = true;
            m_DebugModuleSwitch[(int)DEBUG_LOG_MODULE.PROBLEM] = true;
			m_DebugModuleSwitch[ (int)DEBUG_LOG_MODULE.DOWNLOAD ] = true;

            Game.GameLog(DEBUG_LOG_MODULE.ALWAYS_SHOW, "Start Initial Static Data Managers");

            // The network is initialized together with the static tables and ahead of every
            // dynamic manager.
            realNetwork.Init();
            scenemgr.Init();
            pharmacyRecipemgr.Init();
            smithingRecipemgr.Init();
            questmgr.Init();
            skillmgr.Init();
            itemmgr.Init();
            equipmentmgr.Init();
			dialogmgr.Init();
			storemgr.Init();
			vipmgr.Init();
			equipprefixmng.Init();
			attributemng.Init();
			monsterprefixmng.Init();
			soulmgr.Init();
            MonsterGroupmgr.Init();
            MonsterTypemgr.Init();
            EquipShowmgr.Init();
            SuitAttrmgr.Init();
			BabelDatamgr.Init ();
			ActivityDatamgr.Init ();
			SoulSetmgr.Init ();	
			staticactormgr.Init ();
            PetCharactermgr.Init();
            Dictionarymgr.Init();
            MonsterDropmgr.Init();
            RewardMgr.Init();
            FightFactormgr.Init();
            MailDatamgr.Init();
			Rewardsmgr.Init();
            Talentmgr.Init();
            RandomNamemgr.Init();
            MilitaryRankmgr.Init();
            NoticeMgr.Init();
            AchievementMgr.Init();
            BuildDatamgr.Init();
            GatheringMaterialmgr.Init();

            Game.GameLog(DEBUG_LOG_MODULE.ALWAYS_SHOW, "Start Initial Dynamic Data Managers");

            bag.Init();
            battle.Init();
            randomstore.Init();
            player.Init();
            actors.Init();
            scenes.Init();
            monsters.Init();
            team.Init();
            glyphs.Init();
            monsterpets.Init();
            hyper.Init();
            fightvalue.Init();
            playermail.Init();
            arena.Init();
            formation.Init();
            onhook.Init();
            friend.Init();
            dmranks.Init();

            // Saved options load after all managers, so they override nothing the managers set up.
            configFile.LoadConfig();

            Game.GameLog(DEBUG_LOG_MODULE.ALWAYS_SHOW, "Data Managers Initial Over");

            // Both flags are set only after every manager has loaded. If any Init above throws,
            // they stay false, and a later call repeats the whole sequence.
            initialized = true;
            running = true;

            // PostInit runs after the flags are set, so the framework already counts as running
            // during it.
            player.PostInit();
        }

        // network has checked version first, then call this method
        public void InitAfterCheckVersion() {
        }

        internal void Awake() { if (onAwake != null) onAwake(); }
        internal void OnEnable() { if (onEnable != null) onEnable(); }
        internal void Start() { if (onStart != null) onStart(); }
        /// <summary>
        /// Handlers run in pre, main and post order each frame, and after them the bag is updated
        /// directly rather than through an event.
        /// </summary>
        internal void Update()
        {
            if (onPreUpdate != null) onPreUpdate();
            if (onUpdate != null) onUpdate();
            if (onPostUpdate != null) onPostUpdate();


            if (bag != null)
            {
                bag.Update();
            }
        }
        internal void OnGui() { if (onGui != null) onGui(); }
        internal void OnDisable() { if (onDisable != null) onDisable(); }
        /// <summary>
        /// The log is flushed after the handlers run, so their output reaches the disk before
        /// teardown.
        /// </summary>
        internal void OnDestroy() { if (onDestroy != null) onDestroy();  FlushLog(); }
        internal void OnApplicationPause( bool pause ) {
            // 加载资源时会暂停
            if (!initialized)
            {
                return;
            }

            // A second pause while already paused returns early, so onPause and the flush happen
            // once per pause.
            if ( pause ) {
                if ( running ) {
                    running = false;
                } else {
                    return;
                }

                if ( onPause != null ) onPause();
                FlushLog();
            } else {
                // A resume without a prior pause is ignored, so onResume fires only after a real
                // pause.
                if ( running ) {
                    return;
                }

                running = true;
                if ( onResume != null ) onResume();
            }
        }
        /// <summary>
        /// Order matters here: handlers run, then the network shuts down, then options are saved,
        /// and the log closes last so it records everything up to its close entry.
        /// </summary>
        internal void OnApplicationQuit() {
            if (onQuit != null) onQuit();
            if( network != null ) {
                network.Shutdown();
            }
            configFile.SaveConfig();
            CloseLog();
        }


        /// <summary>
        /// Appends to an existing log, so earlier sessions are kept. It registers HandleLog for
        /// both main-thread and threaded Unity log output, so every Debug.Log call also reaches the
        /// file.
        /// </summary>
        internal void OpenLog()
        {
            try
            {
                string dir = root + "dabolo";
                
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                string path = dir + "/dabolo.log";

                if (!File.Exists(path))
                {
                    logfile_ = File.Create(path);
                }
                else
                {
                    logfile_ = File.Open( path, System.IO.FileMode.Append );
                }

                Application.RegisterLogCallback(new Application.LogCallback(HandleLog));
                Application.RegisterLogCallbackThreaded( new Application.LogCallback( HandleLog ) );
            }
            catch (System.Exception e)
            {
                Game.GameLogException(e);
            }
        }

        internal void CloseLog() {
            if ( logfile_ != null ) {
                // Writes a final close entry before flushing and closing the stream.
                HandleLog( "close", null, LogType.Log );
                logfile_.Flush();
                logfile_.Close();
            }
        }

        internal void FlushLog() {
            if ( logfile_ != null ) {
                logfile_.Flush();
            }
        }

        /// <summary>
        /// Each entry holds the wall-clock time, the seconds since startup, the log type and the
        /// message. Every type except plain Log gets the stack trace on the lines that follow; for
        /// example, a warning at 12.5 s writes [now][12.5][Warning]msg, then the trace, then a
        /// newline. The bytes are encoded with the platform default encoding.
        /// </summary>
        void HandleLog( string logString, string stackTrace, LogType type ) {
            string whole = "[" + System.DateTime.Now + "][" + Time.realtimeSinceStartup + "][" + type + "]" + logString;
            if ( type != LogType.Log ) {
                whole += "\n";
                whole += stackTrace;
            }
            whole += "\n";
            byte[] buffer = System.Text.Encoding.Default.GetBytes( whole );
            logfile_.Write( buffer, 0, buffer.Length );
        }

        /// <summary>
        /// Saves at once, so the choice persists even if the app is killed before OnApplicationQuit
        /// runs.
        /// </summary>
        public static void SetCurrentlyServerId(int currentlyServerId)
        {
            configFile.m_currentlyServerId = currentlyServerId;
            configFile.SaveConfig();
        }

        /// <summary>
        /// Returns the loaded or last set id, which is 0 if neither has happened.
        /// </summary>
        public static int GetCurrentlyServerId()
        {
            int currentlyServerId = -1;
            currentlyServerId = configFile.m_currentlyServerId;
            return currentlyServerId;
        }

        /// <summary>
        /// Asks Android to open the file at path with the package-archive MIME type, through an
        /// ACTION_VIEW intent started from the current Unity activity. Any exception is only
        /// logged.
        /// </summary>
        public void InstallUpdate( string path )
        {
            try
            {
                AndroidJavaObject jo = new AndroidJavaObject("java.io.File", path);
                AndroidJavaClass Uri = new AndroidJavaClass("android.net.Uri");
                AndroidJavaObject temp_Uri = Uri.CallStatic<AndroidJavaObject>("fromFile", jo);
                AndroidJavaClass Intent = new AndroidJavaClass("android.content.Intent");
                string ACTION_VIEW = Intent.GetStatic<string>("ACTION_VIEW");

                AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", ACTION_VIEW);
                intent.Call<AndroidJavaObject>("setDataAndType", temp_Uri, "application/vnd.android.package-archive");

                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo1 = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo1.Call("startActivity", intent);
            }
            catch ( System.Exception e )
            {
                Debug.LogError( e.ToString() );
            }
        }

        public static int GetNowHour()
        {
            return System.DateTime.Now.Hour;
        }

        //  now 时间.
        public static ulong GetNowSeconds()
        {
            // Counts whole seconds since the start of 1970 measured in local time, not UTC, and
            // then applies delay. With delay 5, a raw 1000 becomes 995; with delay -5, it becomes
            // 1005.
            System.TimeSpan t = ( System.DateTime.Now - System.DateTime.Parse( "01/01/1970" ) );
            ulong ret = ( ulong )( t.Days * 24 * 60 * 60 + t.Hours * 60 * 60 + t.Minutes * 60 + t.Seconds );
            if ( delay < 0 ) {
                return ret + ( ulong )Mathf.Abs( ( float )delay );
            } else {
                return ret - ( ulong )delay;
            }
        }

        /// <summary>
        /// Splits the seconds into hours, minutes and seconds and omits the leading zero parts. For
        /// example, 3725 gives 1 hour 2 minutes 5 seconds, 125 gives 2 minutes 5 seconds, and 5
        /// gives only seconds; negative input returns a fixed unknown label.
        /// </summary>
        public static string TransformSecondToStr( int seconds )
        {
            if ( seconds < 0 ) {
                return "未知";
            }

            int hours = seconds / 3600;
            int minutes = ( seconds - hours * 3600 ) / 60;
            int senconds = seconds - hours * 3600 - minutes * 60;
            if ( hours > 0 ) {
                string timeValue = hours + "时" + minutes + "分" + senconds + "秒";
                return timeValue;
            } else if ( minutes > 0 ) {
                string timeValue = minutes + "分" + senconds + "秒";
                return timeValue;
            }else if(senconds>=0){
                string timeValue = senconds + "秒";
                return timeValue;
            }else
                return string.Empty;
        }

        /// <summary>
        /// Always returns a zero-padded hh:mm:ss string, for example 3725 gives 01:02:05. Hours do
        /// not wrap at 24, so 90000 gives 25:00:00.
        /// </summary>
        public static string TransformSecondToStrSimple( int seconds )
        {
            if (seconds < 0)
            {
                return "未知";
            }

            int hours = seconds / 3600;
            int minutes = (seconds - hours * 3600) / 60;
            int senconds = seconds - hours * 3600 - minutes * 60;

            string timeValue = string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, senconds);
            return timeValue;
        }

		/// <summary>
		/// i indexes the switch array directly, so it must lie between 0 and MAX minus 1.
		/// </summary>
		public static void SetDebugEnable( int i, bool v ) {
			m_DebugModuleSwitch[ i ] = v;
		}

		/// <summary>
		/// Prints only when global logging is on and the module's switch is set. The time fields
		/// are not zero-padded, so five past nine prints as 9:5.
		/// </summary>
		public static void GameLog( DEBUG_LOG_MODULE m, object message ) {
			if ( output_log && m_DebugModuleSwitch[ ( int )m ] ) {
				string TimeString =	System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString() + ":" + System.DateTime.Now.Second.ToString() + ":" + System.DateTime.Now.Millisecond.ToString();
				Debug.Log( "[" + TimeString + "] " + message );
			}
		}

		public static void GameLog( DEBUG_LOG_MODULE m, object message, UnityEngine.Object context ) {
			if ( output_log && m_DebugModuleSwitch[ ( int )m ] ) {
				string TimeString =	System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString() + ":" + System.DateTime.Now.Second.ToString() + ":" + System.DateTime.Now.Millisecond.ToString();
				message = "[" + TimeString + "] " + message;
				Debug.Log( message, context );
			}
		}
		
		/// <summary>
		/// Errors, warnings and exceptions ignore both the global flag and the module switches and
		/// always reach the Unity log.
		/// </summary>
		public static void GameLogError( object message ) {
			Debug.LogError( message );
		}
		
		public static void GameLogError( object message, UnityEngine.Object context ) {
			Debug.LogError( message, context );
		}
		
		public static void GameLogWarning( object message ) {
			Debug.LogWarning( message );
		}
		
		public static void GameLogWarning( object message, UnityEngine.Object context ) {
			Debug.LogWarning( message, context );
		}
		
		public static void GameLogException( System.Exception exception ) {
			Debug.LogException( exception );
		}
		
		public static void GameLogException( System.Exception exception, UnityEngine.Object context ) {
			Debug.LogException( exception, context ); 
		}

        /// <summary>
        /// These GA methods forward directly to the analytics SDK's level, account, task, item,
        /// coin and payment calls.
        /// </summary>
        public static void GAStartLevel( string _name )
        {
            DCLevels.begin(_name);
        }
        
        public static void GAFinishLevel( string _name )
        {
            DCLevels.complete(_name);
        }

        public static void GAFailLevel(string _name)
        {
            // Every level failure is reported with the same fixed reason text.
            DCLevels.fail(_name, "Currently Unknown");
        }

        public static void GAEvent( string eventid, string eventname )
        {
        }

        public static void GAInit()
        {
            string appId = "YOUR_APP_ID";
            string channelId = "YOUR_CHANNEL_ID";
            DCAgent.getInstance().initWithAppIdAndChannelId(appId, channelId);
        }

        /// <summary>
        /// The default marker selects the single-argument login, so the account logs in without a
        /// server unless the caller passes one.
        /// </summary>
        public static void GALogin(string accountId , string gameServer="Currently_Unknown")
        {
            if ("Currently_Unknown" == gameServer)
                DCAccount.login(accountId);
            else
                DCAccount.login(accountId, gameServer);
        }

        public static void GALogout()
        {
            DCAccount.logout();
        }

        public static void GAExit()
        {
            DCAccount.logout();  
            DCAgent.onKillProcessOrExit(); 
        }

        public static void GASetAccountType(DCAccountType accountType)
        {
            DCAccount.setAccountType(accountType);
        }

        public static void GASetServerID(string serverId)
        {
            DCAccount.setGameServer(serverId);
        }

        public static void GASetPlayerLevelNum(int nLevelNum)
        {
            DCAccount.setLevel(nLevelNum);
        }

        public static void GAAddTag(string tag, string subTag)
        {
            DCAccount.addTag(tag, subTag);
        }

        public static void GARemoveTag(string tag, string subTag)
        {
            DCAccount.removeTag(tag, subTag);
        }

        public static void GATaskBegin(string taskId, DCTaskType type)
        {
            DCTask.begin(taskId, type);
        }

        public static void GATaskEnd(string taskId)
        {
            DCTask.complete(taskId);
        }

        public static void GATaskFailed(string taskId, string reason)
        {
            DCTask.fail(taskId, reason);
        }

        /// <summary>
        /// Known item types and the coin and crystal currencies are mapped to Chinese display names
        /// before reporting, and any other value passes through unchanged. The amount goes to the
        /// SDK as vituralCurrency, together with the mapped currency name.
        /// </summary>
        public static void GABuyItem(string itemId, string itemType, int itemCnt, int vituralCurrency, string currencyType, string consumePoint)
        {
            string type = itemType;
            if (itemType == "equip")
            {
                type = "装备";
            }
            else if (itemType == "gem")
            {
                type = "宝石";
            }
            else if (itemType == "soul")
            {
                type = "魂魄";
            }
            else if (itemType == "potion")
            {
                type = "药水";
            }
            else if (itemType == "material")
            {
                type = "材料";
            }

            string virtualCurrency = currencyType;
            if (currencyType == "coin")
            {
                virtualCurrency = "金币";
            }
            else if (currencyType == "crystal")
            {
                virtualCurrency = "钻石";
            }

            DCItem.buy(itemId, type, itemCnt, vituralCurrency, virtualCurrency, consumePoint);
        }

        public static void GAGetItem(string itemId, string itemType, int itemCnt, string reason)
        {
            DCItem.get(itemId, itemType, itemCnt, reason);
        }

        public static void GAConsumeItem(string itemId, string itemType, int itemCnt, string reason)
        {
            DCItem.consume(itemId, itemType, itemCnt, reason);
        }

        public static void GASetCoinNum(long coinNum, string coinType)
        {
            DCCoin.setCoinNum(coinNum, coinType);
        }

        public static void GAGainCoin(string reason, string coinType, long gain, long left)
        {
            DCCoin.gain(reason, coinType, gain, left);
        }

        public static void GAConsumeCoin(string reason, string coinType, long lost, long left)
        {
            // Uses the same coin and crystal name mapping as GABuyItem before reporting the loss.
            string ctype = coinType;
            if (coinType == "coin")
            {
                ctype = "金币";
            }
            else if (coinType == "crystal")
            {
                ctype = "钻石";
            }

            DCCoin.lost(reason, ctype, lost, left);
        }

        public static void GAPaymentSuccess(string orderId, string iapId, double currencyAmount, string currencyType, string paymentType)
        {
            DCVirtualCurrency.paymentSuccess(orderId, iapId, currencyAmount, currencyType, paymentType);
        }
	}
}
