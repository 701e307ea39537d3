/*
 * Keeps the client-side copy of one player's account state and keeps it in step with the server.
 * That state covers currencies, level, VIP, actors, items, talents, achievements, reward flags,
 * daily counters and Babel floor difficulties. Init registers one handler per server message type
 * with the real network and hooks a per-frame update; each handler overwrites the matching fields
 * and then raises one of the public events so UI code can redraw. Outgoing requests such as battle
 * entry, newbie guide bits, battle settings, GM commands and button clicks are built here and sent
 * through Game.network. Init must run before messages arrive or Reset is called, because several
 * handlers and Reset use the SceneTrigger, ChallengesList and ModuleOpener objects it creates.
 * Per-frame work and several handlers stay idle until MainsceneOk sets m_MainSceneOk.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using dorvaVik;
using dorvaVik.Network;
using dorvaVik.Network.Manager;
using dorvaVik.Unity;


namespace Game
{
    /// <summary>
    /// CheckCondition and GetHeadIcon read player state through Game.player rather than through
    /// this, so they see whichever PlayerManager that property returns, not necessarily the
    /// instance they are called on.
    /// </summary>
    public class PlayerManager : IManager
    {
        /// <summary>
        /// The four private currency fields change only in server handlers: OnPlayer sets all of
        /// them from the full snapshot, then OnCoinUp, OnTokenUp, OnHonorUp and OnBabelTokenUp each
        /// overwrite one. Outside code reads them through the read-only Coin, Diamonds, Honor and
        /// BabelToken properties.
        /// </summary>
        private long m_Coin = 0;
        private long m_Diamonds = 0;
        private long m_Honor = 0;
        private long m_BabelToken = 0;
        public int m_Prestige = 0;
        public long m_Achieve = 0;
        public int m_MilitaryRank = 0;
        /// <summary>
        /// Both daily flags are ints filled by OnPlayer and refreshed by OnDayRefreshData;
        /// CheckCondition treats any m_HasDonateToday value other than 1 as "not yet donated
        /// today".
        /// </summary>
        public int m_HasTakeMilitaryRewardToday = 0;
        public int m_HasDonateToday = 0;
        /// <summary>
        /// Stays null until OnAchievementReply stores the server reply; the update and reward
        /// handlers and GetAchievementGroup bail out while it is null, and they edit its achieve
        /// entries in place rather than replacing the object.
        /// </summary>
        public Beltefen.PlayerAchievementReply m_Achievement;


        private string m_Name;
        private int m_Gender = 0;
        private int m_HeadIndex = 0;
        private int m_Level = 0;
        private int m_Exp = 0;
        private int m_VipLevel = 0;
        private int m_VipExp = 0;
        private int m_BuyCoinTimes = 0;
        /// <summary>
        /// A 64-bit set of finished newbie guide contents, where content n is bit n. OnPlayer
        /// overwrites it whole, the "gbm" player info and SetNewbieContent OR bits in, and
        /// ClearNewbieContent removes bits locally.
        /// </summary>
        private long m_GuideBitMap = 0;
        /// <summary>
        /// Copied from the OnPlayer snapshot, after which OnPlayer calls
        /// m_ChallengeManager.SetChallengeData so the challenge list is rebuilt from these two
        /// bitmaps.
        /// </summary>
        public long m_ChallengeBitMap = 0;
        public long m_ChallengeTakeRewardBitMap = 0;
        private int m_MaxExp = 0;
        /// <summary>
        /// Backing field for HasDefeatedBossLevel. OnPlayer writes this field directly, so the
        /// snapshot does not trigger the per-actor skill refresh, while the "bkid" player info goes
        /// through the property setter and does.
        /// </summary>
        private int m_kill_boss_scene_id = 0;
        public int m_Scene_Explored = 0;
        private int m_BabelFloor = 0;
        private int m_BabelChallengeTimes = 0;
        /// <summary>
        /// Unspent talent points per tree, overwritten by OnLevelUp, OnPlayerTalent and
        /// OnTalentChanger from whatever the server sends.
        /// </summary>
        public int m_BattleTalentLeftPoints = 0;
        public int m_ProductTalentLeftPoints = 0;
        public int m_SmithingListSize = 0;
        public int m_PharmacyListSize = 0;
        public int m_QuestingListSize = 0;
        /// <summary>
        /// Starts at ulong.MaxValue, the same value the indexer returns for an out-of-range actor
        /// slot, and holds the player's guid once OnPlayer has run; the top 11 bits (guid &gt;&gt;
        /// 53) become m_ServerId.
        /// </summary>
        private ulong m_Guid = ulong.MaxValue;
        /// <summary>
        /// Guids of the player's actors, resolved to ActorData through Game.actors.FindActor.
        /// OnPlayer clears and refills it in server order, AddActor appends without duplicates, and
        /// GetActors hands out this same list, so callers that modify the returned list modify this
        /// state.
        /// </summary>
        private List<ulong> m_Actors;
        // 记录新解锁的成就组，红点提示用
        public List<int> m_NewAchievement = new List<int>();

        /// <summary>
        /// Filled only from the OnPlayer snapshot and emptied by Reset.
        /// </summary>
        private List<ulong> m_Items;
        private List<ulong> m_Equipments;
        /// <summary>
        /// Pet ids added through AddMonsterPet, which skips duplicates; OnPlayer does not clear
        /// this list, only Reset does.
        /// </summary>
        private List<int> m_MonsterPets;
        // 记录已学的天赋表
        public List<int> m_BattleTalentData = new List<int>();
        /// <summary>
        /// Learned production talent ids, replaced wholesale by OnPlayerTalent and edited by
        /// OnTalentChanger, which keeps ids unique.
        /// </summary>
        public List<int> m_ProductTalentData = new List<int>();
        // 记录通天塔难度
        public Dictionary<int, int> m_BattleDifficultData = new Dictionary<int, int>();
        public List<ulong> m_ItemList = new List<ulong>();

        /// <summary>
        /// Both lists hold quality values as ints. OnPlayer decodes them from bit masks as 0 to 4,
        /// GetSellAuto and GetSmeltAuto test membership by casting a Beltefen.Quality to int, and
        /// SaveAuto sends them back to the server.
        /// </summary>
        private List<int> m_AutoSell;
        private List<int> m_AutoSmelt;
        /// <summary>
        /// Set from the snapshot or by SetHpRevertInBattle, and sent to the server only when
        /// SaveAuto runs.
        /// </summary>
        private int m_HpRevertLimitInBattle;
        private int m_ArenaChallengeTimes;
        /// <summary>
        /// Both indexes come from OnPlayer and are later overwritten by OnPlayerRewardLevel and
        /// OnPlayerRewardScene respectively.
        /// </summary>
        private int m_LevelRewardIndex;
        private int m_SceneRewardIndex;

        /// <summary>
        /// This field and every Count/Flag pair below it, down to the PvP rank pair, are
        /// overwritten together by OnRewardData, which then raises onRewardDataUpdate once for the
        /// whole block.
        /// </summary>
        public int m_weekSignFlag;
        public int m_monthSignFlag;
        public int m_weekSignRewardCount;
        public int m_monthSignRewardCount;

        public int m_OpenServerRewardCount;
        public int m_OpenServerRewardFlag;

        public int m_RushSceneRewardCount;
        public int m_RushSceneRewardFlag;

        public int m_PvpWinnerRewardCount;
        public int m_PvpWinnerRewardFlag;

        public int m_PowerRaceRewardCount;
        public int m_PowerRaceRewardFlag;

        public int m_GiftFriendRewardCount;
        public int m_GiftFriendRewardFlag;

        public int m_PvpRankRewardCount;
        public int m_PvpRankRewardFlag;
        // 怪物攻城刷新次数
        public int m_RefreshMonsterTime = 0;
        // 宠物增益属性
        public int m_AddPharmacyPetUp;
        /// <summary>
        /// The four pet bonus values come from OnPlayer and OnUpdatePlayerTalentData;
        /// Get_MonsterPetUp picks one of them by work state.
        /// </summary>
        public int m_AddSmithingPetUp;
        public int m_AddQuestingPetUp;
        public int m_AddGatheringPetUp;

        /// <summary>
        /// OnBattleData stores the received message object here, choosing the slot by its
        /// is_offline field; each new message of a kind replaces the previous one.
        /// </summary>
        public Beltefen.BattleData m_BattleData;
        public Beltefen.BattleData m_BattleDataOffline;

        /// <summary>
        /// Filled from the snapshot's max_friend_cout field and exposed read-only through
        /// MaxFriendCount.
        /// </summary>
        private int m_MaxFriendCount = 0;
        /// <summary>
        /// The three helper managers are created in Init and ticked every frame by onUpdate once
        /// the main scene is ready; Reset and the mainThreadStep property reach into
        /// m_SceneTriggerManager, so they need Init to have run.
        /// </summary>
        public SceneTrigger m_SceneTriggerManager;
        public ChallengesList m_ChallengeManager;
        public ModuleOpener m_ModuleOpener;
        /// <summary>
        /// False until MainsceneOk and set back to false by Reset. It gates onUpdate, OnOpResult,
        /// SendPlayerUIClick and OnPayResult, so operation replies and pay results that arrive
        /// before the main scene is ready are dropped.
        /// </summary>
        public bool m_MainSceneOk = false;
        public int m_getExp;
        public int m_getCoin;
        public int m_killCount;
        /// <summary>
        /// Remaining daily cow farm runs, set by OnPlayer and OnDayRefreshData; CheckCondition
        /// reports the farm as available when this is above zero and the module is unlocked.
        /// </summary>
        public int m_cow_count;
        public int m_rainbow_count;

        /// <summary>
        /// Read by CheckCondition for the potion and smithing store hints; nothing in this class
        /// sets them.
        /// </summary>
        public bool m_MadePotionFlag = false;
        public bool m_MadeEquipFlag = false;

        public int m_gethonorvalue = 0;
        public int m_getbabeltokens = 0;

        public ulong m_SoloPlayerGuid = 0;
        public int m_ServerId = 0;

        public CommonDefine.eCashType m_CashType;
        /// <summary>
        /// Taken from the OnPlayer snapshot and exposed through the FightType property.
        /// </summary>
        private Beltefen.BattleType m_FightType;


        /// <summary>
        /// Filled from the snapshot field random_stroe_rp.
        /// </summary>
        public int m_gamble_lukey_value = 0;
        public int m_gold_draw_times = 0;
        /// <summary>
        /// Set by OnPlayer and OnFriendValueUp.
        /// </summary>
        public int m_friend_value = 0;

        // 迷宫阵法数据
        public Beltefen.BattleType m_cur_battletype;
        /// <summary>
        /// Together with m_cur_battletype, this is set both from the OnPlayer snapshot and from the
        /// "curbattle" player info; the latter reads it from the 64-bit value list.
        /// </summary>
        public ulong m_cur_battleid = 0UL;
        // 客户端临时保存前往迷宫战斗的数据，用作前往战斗时候先加载资源
        private Beltefen.BattleType m_ClientGoBattleType;
        /// <summary>
        /// Holds the battle id of the pending battle entry between GoBattle, which writes it, and
        /// the resource-loaded callback ResourcesFinishedGoBattle, which reads it.
        /// </summary>
        private int m_ClientGoBattleId;
        public int m_ClientBabelFloor = -1;
        public int m_ClientBabelDifficult = -1;
        // 客户端统计临时保存前往迷宫战斗的数据，用作前往战斗时候先加载资源
        private int m_ClientBabelFoor;
        /// <summary>
        /// With m_ClientBabelFoor, this holds the pending Babel floor and level between GoBabel and
        /// its resource-loaded callback ResourcesFinishedGoBabel.
        /// </summary>
        private int m_ClientBabelLevel;
        public int m_ClientActivityID = -1;
        public string m_ServerName = string.Empty;

        // 存储每个职业的退出顺序  1-4职业的顺序
        private List<List<Beltefen.Class>> m_ProfessionOrder = new List<List<Beltefen.Class>>();

        /// <summary>
        /// Only the private lists are created here; the helper managers and the profession orders
        /// are created in Init, which must follow before the instance is used.
        /// </summary>
        public PlayerManager()
        {
            m_Actors = new List<ulong>();
            m_Items = new List<ulong>();
            m_Equipments = new List<ulong>();
            m_MonsterPets = new List<int>();
            m_AutoSell = new List<int>();
            m_AutoSmelt = new List<int>();
        }

        /// <summary>
        /// Each event is invoked only after a null check, so handlers run silently when nobody
        /// subscribes. Reset sets most of these events to null, dropping every subscriber on them
        /// at once.
        /// </summary>
        public event PlayerManager.PlayerDataUpdateHandler OnPlayerUpdate;
        public event PlayerManager.PlayerCoinDataUpdateHandler OnPlayerCoinUpdate;
        public event PlayerManager.PlayerTokenDataUpdateHandler OnPlayerTokenUpdate;
        public event PlayerManager.ActorCountChangeHandler OnActorCountChange;
        public event PlayerManager.DataLoadedHandler OnDataLoaded;
        public event PlayerManager.TalentChangerHandler OnTalentChange;
        public event PlayerManager.RewardHandler onRewardDataUpdate;
        public event PlayerManager.OperationResultHandler OnOperationResult;
        public event PlayerManager.DayRefreshHandler onDayRefreshUpdate;
        public event PlayerManager.PlayerHonorUpdateHandler OnPlayerHonorUpdate;
        public event PlayerManager.PlayerBabelTokenUpdateHandler OnPlayerBabelTokenUpdate;
        public event PlayerManager.PlayerGambleLuckyValue OnPlayerGambleLuckyValueUpdate;
        public event PlayerManager.PlayerFriendValue OnPlayerFriendValueUpdate;

        /// <summary>
        /// Filled in OnPlayer from the top 11 bits of the player guid; it is 0 before the first
        /// snapshot.
        /// </summary>
        public int ServerId
        {
            get
            {
                return m_ServerId;
            }
        }


        /// <summary>
        /// Sums fight_value over every actor slot, skipping slots whose guid Game.actors cannot
        /// resolve; for example, actors worth 100 and 250 plus one unresolved guid give 350.
        /// </summary>
        public int FightPowerAll()
        {
            int fight_value = 0;
            for (int i = 0; i < ActorCount; ++i)
            {
                ActorData a = GetActor(i);
                if (a != null)
                {
                    fight_value += a.fight_value;
                }
            }

            return fight_value;
        }

        public void PostInit()
        {
        }

        /// <summary>
        /// Clears subscribers and the id lists, resets the main-scene flag and scene trigger
        /// progress, but leaves currencies, level, talents, achievements and reward data untouched
        /// until the next OnPlayer overwrites them. It dereferences m_SceneTriggerManager, so Init
        /// must have run first.
        /// </summary>
        public void Reset()
        {
            OnPlayerUpdate = null;
            OnPlayerCoinUpdate = null;
            OnPlayerTokenUpdate = null;
            OnActorCountChange = null;

            OnDataLoaded = null;
            OnTalentChange = null;
            onRewardDataUpdate = null;
            OnOperationResult = null;
            onDayRefreshUpdate = null;
            OnPlayerHonorUpdate = null;
            OnPlayerBabelTokenUpdate = null;
            OnPlayerGambleLuckyValueUpdate = null;
            m_Actors.Clear();
            m_Items.Clear();
            m_Equipments.Clear();
            m_MonsterPets.Clear();
            m_AutoSell.Clear();
            m_AutoSmelt.Clear();
            m_MainSceneOk = false;
            // Puts the scene trigger back to detail step 0 with an empty notify queue, so
            // notifications pushed during the previous session are not shown after the reset.
            m_SceneTriggerManager.m_CurrentDetailStep = 0;
            m_SceneTriggerManager.m_NotifyMessage.Clear();
        }

        /// <summary>
        /// Runs the ModuleOpener's PostInit; that object is created in Init, so Init must come
        /// first.
        /// </summary>
        public void InitBeforeMainSceneRun()
        {
            m_ModuleOpener.PostInit();
        }
        /// <summary>
        /// Enables the network and raises m_MainSceneOk before running PostInit on the scene
        /// trigger and challenge managers; from then on, onUpdate ticks all three managers each
        /// frame.
        /// </summary>
        public void MainsceneOk()
        {
            Game.network.SetEnable(true);
            m_MainSceneOk = true;
            m_SceneTriggerManager.PostInit();
            m_ChallengeManager.PostInit();
        }

        /// <summary>
        /// Registers all message handlers with Game.realNetwork, subscribes to the framework's
        /// per-frame update, then creates and initialises the three helper managers.
        /// </summary>
        public void Init()
        {
            RegisterPacket(Game.realNetwork);
            Game.framework.onUpdate += onUpdate;

            // The managers are built after handler registration; OnPlayer and Reset both
            // dereference them, so they must exist before the first snapshot or reset.
            m_SceneTriggerManager = new SceneTrigger();
            m_SceneTriggerManager.Init();
            m_ChallengeManager = new ChallengesList();
            m_ChallengeManager.Init();
            m_ModuleOpener = new ModuleOpener();
            m_ModuleOpener.Init();

            // 职业的先后顺序。index越小 描述越先
            List<Beltefen.Class> op1 = new List<Beltefen.Class>();
            // m_ProfessionOrder gets four lists, one per profession, each a different ordering of
            // all four classes. GetProfessionByOrder chooses the list by the first actor's
            // profession value and the entry by the order argument, so both must lie in 0 to 3.
            op1.Add(Beltefen.Class.Barbarian);
            op1.Add(Beltefen.Class.Sorceress);
            op1.Add(Beltefen.Class.Monk);
            op1.Add(Beltefen.Class.Hunter);

            m_ProfessionOrder.Add(op1);

            List<Beltefen.Class> op2 = new List<Beltefen.Class>();
            op2.Add(Beltefen.Class.Sorceress);
            op2.Add(Beltefen.Class.Barbarian);
            op2.Add(Beltefen.Class.Hunter);
            op2.Add(Beltefen.Class.Monk);

            m_ProfessionOrder.Add(op2);

            List<Beltefen.Class> op3 = new List<Beltefen.Class>();
            op3.Add(Beltefen.Class.Monk);
            op3.Add(Beltefen.Class.Hunter);
            op3.Add(Beltefen.Class.Barbarian);
            op3.Add(Beltefen.Class.Sorceress);

            m_ProfessionOrder.Add(op3);

            List<Beltefen.Class> op4 = new List<Beltefen.Class>();
            op4.Add(Beltefen.Class.Hunter);
            op4.Add(Beltefen.Class.Monk);
            op4.Add(Beltefen.Class.Sorceress);
            op4.Add(Beltefen.Class.Barbarian);

            m_ProfessionOrder.Add(op4);

        }
        /// <summary>
        /// Binds each server message type to its handler on the given network. Handlers receive the
        /// Connection as well as the message, and OnLevelUp and OnOpResult branch on whether it is
        /// null.
        /// </summary>
        public void RegisterPacket(INetwork network)
        {
            network.Register<Beltefen.Player>(this.OnPlayer);
            network.Register<Beltefen.LevelUp>(this.OnLevelUp);
            network.Register<Beltefen.ExpUp>(this.OnExpUp);
            network.Register<Beltefen.CoinUp>(this.OnCoinUp);
            network.Register<Beltefen.VipLevelUp>(this.OnVipLevelUp);
            network.Register<Beltefen.VipExpUp>(this.OnVipExpUp);
            network.Register<Beltefen.TokenUp>(this.OnTokenUp);
            network.Register<Beltefen.HonorUp>(this.OnHonorUp);
            network.Register<Beltefen.BabelTokenUp>(this.OnBabelTokenUp);
            network.Register<Beltefen.ServerTime>(this.OnServerTime);
            network.Register<Beltefen.PlayerRewardLevel>(this.OnPlayerRewardLevel);
            network.Register<Beltefen.PlayerRewardScene>(this.OnPlayerRewardScene);
            network.Register<Beltefen.PlayerTalent>(this.OnPlayerTalent);
            network.Register<Beltefen.TalentReply>(this.OnTalentReply);
            network.Register<Beltefen.BattleData>(this.OnBattleData);
            network.Register<Beltefen.BabelDifficultData>(this.OnBattleDifficultData);
            network.Register<Beltefen.UpdateBabelFloorDifficult>(this.OnUpdateFloorDifficult);
            network.Register<Beltefen.TalentChanger>(this.OnTalentChanger);
            network.Register<Beltefen.RewardData>(this.OnRewardData);
            network.Register<Beltefen.DayRefreshData>(this.OnDayRefreshData);
            network.Register<Beltefen.PlayerAchievementReply>(this.OnAchievementReply);
            network.Register<Beltefen.UpdatePlayerAchievement>(this.OnAchievementUpdate);
            network.Register<Beltefen.ReplyAchievementReward>(this.OnAchievementReward);
            network.Register<Beltefen.ExchangeCodeReply>(this.OnExchangeCodeResult);
            network.Register<Beltefen.PlayerInfo>(this.OnPlayerInfo);
            network.Register<Beltefen.ChargeStoreData>(this.OnChargeStoreData);
            network.Register<Beltefen.OpResult>(this.OnOpResult);
            network.Register<Beltefen.DataLoadReply>(this.OnDataLoadReply);
            network.Register<Beltefen.UpdatePlayerTalentData>(this.OnUpdatePlayerTalentData);
            network.Register<Beltefen.PayResult>(this.OnPayResult);
            network.Register<Beltefen.FriendValueUp>(this.OnFriendValueUp);

            network.Register<Beltefen.RetGoingBattle>(this.OnRetGoingBattle);
        }

        /// <summary>
        /// Stores the coin purchase count and signals CHARGEDATA with zero diff and param.
        /// </summary>
        void OnChargeStoreData(Connection conn, Beltefen.ChargeStoreData reply)
        {
            m_BuyCoinTimes = reply.buy_coin_times;
            if (OnPlayerUpdate != null)
            {
                OnPlayerUpdate(UpdateType.CHARGEDATA, 0, 0);
            }
            return;
        }

        /// <summary>
        /// Shows one notify message for each of the four results handled here; any other result
        /// shows nothing.
        /// </summary>
        void OnExchangeCodeResult(Connection conn, Beltefen.ExchangeCodeReply reply)
        {
            Beltefen.Result r = reply.ret;
            if (r == Beltefen.Result.E_HAVE_REWARDTHISCODE)
            {
                string notify = "您已经兑换过了！";
                Global.GetMainUi().SendNotifyMessage(notify);
            }
            else if (r == Beltefen.Result.E_CDKCODE_BEUSED)
            {
                string notify = "兑换码已经被使用！";
                Global.GetMainUi().SendNotifyMessage(notify);
            }
            else if (r == Beltefen.Result.E_INVALID_CDKCODE)
            {
                string notify = "无效兑换码！";
                Global.GetMainUi().SendNotifyMessage(notify);
            }
            else if (r == Beltefen.Result.S_OK)
            {
                string notify = "兑换成功！";
                Global.GetMainUi().SendNotifyMessage(notify);
            }
            return;
        }

        /// <summary>
        /// Returns the same count as the ActorCount property.
        /// </summary>
        public int GetActorCount()
        {
            return m_Actors.Count;
        }

        /// <summary>
        /// Always sends guid 0 and encodes the flag as 1 for offline data and 0 otherwise.
        /// </summary>
        public void SendOnhookInfoRequest(bool offline = false)
        {
            Beltefen.RequestOnhookInfo request = new Beltefen.RequestOnhookInfo();
            request.guid = 0;
            request.offline = offline == true ? 1 : 0;
            Game.network.Send(request);
        }

        /// <summary>
        /// Does nothing until MainsceneOk has set m_MainSceneOk, so the managers are never ticked
        /// before their PostInit calls.
        /// </summary>
        void onUpdate()
        {
            if (m_MainSceneOk == false)
            {
                return;
            }
            m_SceneTriggerManager.Update();
            m_ModuleOpener.Update();
            m_ChallengeManager.Update();
        }

        /// <summary>
        /// Measures the local clock against the server clock in whole seconds and publishes the
        /// difference as Game.delay, marking the server as ready.
        /// </summary>
        void OnServerTime(Connection conn, Beltefen.ServerTime ServerTime)
        {
            TimeSpan ts = DateTime.Now - DateTime.Parse("01/01/1970");
            // Rebuilds the elapsed time as whole seconds from the TimeSpan components, which drops
            // any fraction of a second.
            ulong secondsFromEpoch = (ulong)(ts.Days * 24 * 60 * 60 + ts.Hours * 60 * 60 + ts.Minutes * 60 + ts.Seconds);
            // The ulong subtraction wraps when the server is ahead, and the cast to long turns the
            // wrap back into a negative number: local 990 and server 1000 give -10, while local
            // 1000 and server 990 give 10.
            long delay = (long)(secondsFromEpoch - ServerTime.time);
            // Differences of up to 5 seconds either way count as no offset, so for example local
            // 1000 and server 997 yield a delay of 0.
            if (Mathf.Abs((float)delay) <= 5.0f)
            {
                delay = 0;
            }

            Game.delay = delay;
            Game.serverOk = true;
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "=================OnServerTime " + ServerTime.time + " " + Game.delay + " " + secondsFromEpoch);
        }

        /// <summary>
        /// Applies one named attribute update from the server. Unknown names are ignored, and only
        /// "scxp" raises OnPlayerUpdate; UpdateType.MAX serves as the "no event" marker.
        /// </summary>
        void OnPlayerInfo(Connection conn, Beltefen.PlayerInfo pi)
        {
            PlayerManager.UpdateType type = PlayerManager.UpdateType.MAX;
            switch (pi.attribute_name)
            {
                // Each case reads the first entry of attribute_value, so the message is expected
                // to carry at least one value for these names.
                case "msrf":
                    {
                        m_RefreshMonsterTime = pi.attribute_value[0];
                        break;
                    }
                case "scxp":
                    {
                        m_Scene_Explored = pi.attribute_value[0];
                        type = PlayerManager.UpdateType.SCENE_EXPLORED;
                        break;
                    }
                // Assigning through the property, not the field, runs OnChallengeBossOver, which
                // refreshes learned skills on every resolved actor.
                case "bkid":
                    {
                        HasDefeatedBossLevel = pi.attribute_value[0];
                        break;
                    }
                // The two 32-bit halves are ORed into the existing bitmap rather than replacing
                // it. For example, values 5 and 1 set bits 0, 2 and 32 and keep every bit already
                // set.
                case "gbm":
                    {
                        // 取低4个字节
                        long type1 = ((long)pi.attribute_value[0]) & 0xFFFFFFFF;
                        // 取高4个字节
                        long type2 = ((long)pi.attribute_value[1]) & 0xFFFFFFFF;
                        m_GuideBitMap |= type1;
                        m_GuideBitMap |= type2 << 32;
                        break;
                    }
                // The battle type comes from the int list while the battle id comes from
                // attribute_value_64, so both lists must have a first entry.
                case "curbattle":
                    {
                        int btype = pi.attribute_value[0];
                        m_cur_battletype = (Beltefen.BattleType)btype;
                        m_cur_battleid = (UInt64)pi.attribute_value_64[0];
                        break;
                    }
            }
            if (OnPlayerUpdate != null && type != PlayerManager.UpdateType.MAX)
            {
                OnPlayerUpdate(type, 0, 0);
            }
        }
        /// <summary>
        /// Applies the full player snapshot: scalar fields are overwritten, id lists are cleared
        /// and refilled, a skill request is sent per actor, analytics are told about the login, and
        /// UI events fire at the end.
        /// </summary>
        void OnPlayer(Connection conn, Beltefen.Player player)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.PROBLEM, "=============================OnPlayer" + player.name);
            m_Guid = player.guid;
            m_Name = player.name;
            m_Coin = player.coin;
            m_Diamonds = player.diamonds;
            m_Honor = player.honor;
            m_Prestige = player.prestige;
            m_Achieve = player.achieve;
            m_MilitaryRank = player.military_rank;
            m_HasTakeMilitaryRewardToday = player.take_mrank_reward_today;
            m_HasDonateToday = player.donate_today;
            m_Gender = (int)player.gender;
            m_HeadIndex = player.head;
            m_Level = player.level;
            m_Exp = player.exp;
            m_VipLevel = player.vip_level;
            m_VipExp = player.vip_exp;
            m_BabelFloor = player.babel_floor;
            m_kill_boss_scene_id = player.kill_boss_scene_id;
            m_Scene_Explored = player.scene_explored;
            m_ArenaChallengeTimes = player.arena_challenge_times;
            // The mainThreadStep setter writes into m_SceneTriggerManager, so a snapshot arriving
            // before Init would fail here.
            this.mainThreadStep = player.main_thread_step;
            m_cow_count = player.cow_farm_count;
            m_rainbow_count = player.rain_bow_count;
            m_GuideBitMap = (long)player.guide_bitmap;
            m_ChallengeBitMap = (long)player.challenge_bitmap;
            m_ChallengeTakeRewardBitMap = (long)player.challenge_reward_bitmap;
            // Called only after both challenge bitmaps above are stored, since the challenge list
            // is rebuilt from them.
            m_ChallengeManager.SetChallengeData();
            // Keeps the top 11 bits of the guid as the server id; a guid whose top 11 bits hold 3
            // gives ServerId 3.
            m_ServerId = (int)(m_Guid >> 53);
            // Fresh lists replace the old ones, so any list handed in earlier through SetSellAuto
            // or SetSmeltAuto is no longer referenced.
            m_AutoSell = new List<int>();
            m_AutoSmelt = new List<int>();
            // Bits 0 to 4 of each mask become quality values: auto_sell of 5 (binary 101) yields
            // m_AutoSell {0, 2}, and bits above 4 are ignored.
            for (int i = 0; i < 5; ++i)
            {
                if ((player.auto_sell & (1 << i)) != 0)
                {
                    m_AutoSell.Add(i);
                }

                if ((player.auto_smelt & (1 << i)) != 0)
                {
                    m_AutoSmelt.Add(i);
                }
            }
            m_HpRevertLimitInBattle = player.hprevert_limit;
            m_LevelRewardIndex = player.level_reward_index;
            m_SceneRewardIndex = player.scene_reward_index;
            m_SmithingListSize = player.smithinglist_size;
            m_PharmacyListSize = player.pharmacylist_size;
            m_QuestingListSize = player.questing_size;
            m_AddPharmacyPetUp = player.addpharmacypetup;
            m_AddSmithingPetUp = player.addsmithingpetup;
            m_AddQuestingPetUp = player.addquestingpetup;
            m_AddGatheringPetUp = player.addgatheringpetup;
            m_MaxFriendCount = player.max_friend_cout;
            m_BabelToken = (long)player.babel_token;
            m_BabelChallengeTimes = player.babel_challenge_times;
            m_RefreshMonsterTime = player.refreshmonstertime;
            // Items, actors and equipment are cleared before refilling, so a repeated snapshot
            // cannot leave duplicates or stale ids; monster pets are not part of this refresh.
            m_Actors.Clear();
            m_Items.Clear();
            m_Equipments.Clear();

            foreach (UInt64 item in player.items)
            {
                m_Items.Add(item);
            }
            // Each actor guid triggers a RequestActorSkill immediately, the same request
            // SendSkillRequest sends for the whole list.
            foreach (UInt64 actor in player.actors)
            {
                m_Actors.Add(actor);
                Beltefen.RequestActorSkill rs = new Beltefen.RequestActorSkill();
                rs.actor_guid = actor;
                Game.network.Send(rs);
            }
            foreach (UInt64 equipment in player.equips)
            {
                m_Equipments.Add(equipment);
            }

            m_FightType = player.fight_type;

            m_gamble_lukey_value = player.random_stroe_rp;

            m_gold_draw_times = player.gold_draw_times;

            m_friend_value = player.friend_value;

            // These analytics calls use ServerId and the level, so they come after m_ServerId and
            // m_Level have been set from the snapshot.
            Game.GASetServerID(ServerId.ToString());
            Game.GALogin(m_Guid.ToString(), ServerId.ToString());
            Game.GASetPlayerLevelNum(this.m_Level);

            m_cur_battletype = player.Cur_BattleType;
            m_cur_battleid = player.Cur_BattleId;
            // OnPlayerUpdate with INIT fires first, then OnActorCountChange, then the Babel token
            // event. That way, listeners see the complete snapshot state.
            if (OnPlayerUpdate != null)
            {
                OnPlayerUpdate(UpdateType.INIT, 0, 0);
            }

            if (OnActorCountChange != null)
            {
                // Passes guid 0 with IsAdd true rather than naming a particular actor.
                UInt64 guid = 0;
                OnActorCountChange(guid, true);
            }

            if (OnPlayerBabelTokenUpdate != null)
            {
                OnPlayerBabelTokenUpdate();
            }
            // Runs last so that the equipment check walks the freshly filled actor list.
            CheckBetterEquipment(false);
        }

        /// <summary>
        /// Overwrites only the four pet bonus values and raises no event.
        /// </summary>
        void OnUpdatePlayerTalentData(Connection conn, Beltefen.UpdatePlayerTalentData player)
        {
            m_AddPharmacyPetUp = player.addpharmacypetup;
            m_AddSmithingPetUp = player.addsmithingpetup;
            m_AddQuestingPetUp = player.addquestingpetup;
            m_AddGatheringPetUp = player.addgatheringpetup;
        }

        /// <summary>
        /// A non-OK reply is ignored; an OK reply enters the same preload-then-send path as a local
        /// GoBattle call, using the server's battle type and id.
        /// </summary>
        void OnRetGoingBattle(Connection conn, Beltefen.RetGoingBattle reply)
        {
            if(reply.ret != Beltefen.Result.S_OK)
            {
                return;
            }
            this.GoBattle(reply.battle_type, reply.battle_id);
        }

        /// <summary>
        /// 请求进入战斗
        /// </summary>
        /// <param name="type"></param>
        /// <param name="id"></param>
        public bool GoBattle(Beltefen.BattleType type, int id)
        {
            // Stores the target in shared fields and asks the scene manager to preload resources
            // with ResourcesFinishedGoBattle as the callback. The callback reads the fields when
            // it runs, so a second call before loading ends makes it send the latest target. The
            // method returns true in every case.
            m_ClientGoBattleType = type;
            m_ClientGoBattleId = id;
            Game.scenemgr.PreLoadSceneRelatedResources(m_ClientGoBattleType, (ulong)m_ClientGoBattleId, ResourcesFinishedGoBattle);
            return true;
        }

        /// <summary>
        /// 加载战斗相关地图资源与副本战斗资源完毕后 真正前往战斗
        /// </summary>
        public void ResourcesFinishedGoBattle()
        {
            // Sends the actual GoBattle request using the type and id that GoBattle stored before
            // preloading.
            Beltefen.GoBattle goBattle = new Beltefen.GoBattle();
            goBattle.type = m_ClientGoBattleType;
            goBattle.id = m_ClientGoBattleId;
            Game.network.Send(goBattle);
        }

        /// <summary>
        /// Preloads with the Babel fight type and the floor number as the id, then
        /// ResourcesFinishedGoBabel sends the request from the stored floor and level.
        /// </summary>
        public void GoBabel(int floor, int level)
        {
            m_ClientBabelFoor = floor;
            m_ClientBabelLevel = level;
            Game.scenemgr.PreLoadSceneRelatedResources(Beltefen.BattleType.BABEL_FIGHT, (ulong)m_ClientBabelFoor, ResourcesFinishedGoBabel);
        }

        /// <summary>
        /// 加载战斗相关地图资源与副本战斗资源完毕后 真正前往战斗
        /// </summary>
        public void ResourcesFinishedGoBabel()
        {
            // Sends the GoBabel request from the stored floor and level, then reports a level
            // start to analytics.
            Beltefen.GoBabel goBattle = new Beltefen.GoBabel();
            goBattle.floor = m_ClientBabelFoor;
            goBattle.level = m_ClientBabelLevel;

            Game.network.Send(goBattle);

            // 统计 进入战斗
            string levelstartname = "babel_" + m_ClientBabelFoor.ToString() + "_" + m_ClientBabelLevel.ToString();
            Game.GAStartLevel(levelstartname);
        }

        /// <summary>
        /// Changes name, head icon and gender locally only, without sending anything, and then
        /// signals INIT so the UI redraws.
        /// </summary>
        public void SetName(string name, int gender, int headIcon)
        {
            Name = name;
            HeadIndex = headIcon;
            Gender = gender;

            if (OnPlayerUpdate != null)
            {
                OnPlayerUpdate(UpdateType.INIT, 0, 0);
            }
        }

        /// <summary>
        /// Forwards the open value unchanged as the message's Control field.
        /// </summary>
        public void ControlBattle(int open)
        {
            Beltefen.ControlBattle controlBattle = new Beltefen.ControlBattle();
            controlBattle.Control = open;
            Game.network.Send(controlBattle);
        }
        /// <summary>
        /// Sends one RequestActorSkill per actor guid currently in m_Actors.
        /// </summary>
        public void SendSkillRequest()
        {
            foreach (ulong guid in m_Actors)
            {
                Beltefen.RequestActorSkill request = new Beltefen.RequestActorSkill();
                request.actor_guid = guid;
                Game.network.Send(request);
            }
        }
        /// <summary>
        /// Sets the bit locally before telling the server, so CheckNewbieContent reports the step
        /// done at once; content 5 sets bit value 32. Because the operand is 64 bits, only contents
        /// 0 to 63 map to distinct bits.
        /// </summary>
        public void SetNewbieContent(int newbieContent)
        {
            ulong type = 1UL << newbieContent;
            m_GuideBitMap |= (long)type;

            Beltefen.NewbieGuide request = new Beltefen.NewbieGuide();
            request.guide_content = newbieContent;
            Game.network.Send(request);
        }

        /// <summary>
        /// Clears the bit locally only; no message is sent, so the next snapshot or "gbm" update
        /// can set it again.
        /// </summary>
        public void ClearNewbieContent(int newbieContent)
        {
            ulong type = 1UL << newbieContent;
            m_GuideBitMap &= ~(long)type;
        }

        /// <summary>
        /// True when bit newbieContent is set in the guide bitmap; content 3 tests bit value 8.
        /// </summary>
        public bool CheckNewbieContent(int newbieContent)
        {
            long type = 1L << newbieContent;
            long ret = m_GuideBitMap & type;

            return ret == 0 ? false : true;
        }

        /// <summary>
        /// True when the guide step is recorded as done, or otherwise when the newbie guide reports
        /// that step as currently running.
        /// </summary>
        public bool CheckNewbieContentAtLeastRunning(int newbieContent)
        {
            // 已经走过这个引导了
            if (CheckNewbieContent(newbieContent))
            {
                return true;
            }
            // 正在走这个引导
            return Global.GetNewbieGuide().IsGuideRunning((Beltefen.NewbieGuideContent)newbieContent);
        }

        /// <summary>
        /// True when at least one mail is present.
        /// </summary>
        public bool MailCheck()
        {
            // 邮件
            if (Game.playermail.MailCount > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// check Skill Enhance RuneCompose Embed Babel Arena
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool CheckCondition(CommonDefine.ChoiceType type)
        {
            // Each branch first checks a local precondition such as item counts, remaining tries
            // or flags, and then usually returns whether the module is unlocked. A type whose
            // precondition fails, or a type not listed here, falls through to false; failStr is
            // filled by the unlock check but not returned.
            string failStr = string.Empty;
            if (type == CommonDefine.ChoiceType.eSkill)
            {
                // The skill hint needs at least one skill book in the bag before the unlock state
                // of the skill module is consulted.
                if (Game.bag.GetAllSkillBook().Count > 0)
                {
                    return Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.SKILL, out failStr);
                }
            }
            else if (type == CommonDefine.ChoiceType.eReward)
            {
                if (Game.player.RewardCheck())
                {

                    return true;
                }
            }
            else if (type == CommonDefine.ChoiceType.eHoradricEnahce)
            {
                // Either of the two item ids being present is enough for the enhance hint, which
                // then depends on the enhance module being unlocked.
                if (Game.bag.GetItemCount(100007001) > 0 || Game.bag.GetItemCount(100007000) > 0)
                {
                    return Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.ENHANCE, out failStr);
                }
            }
            else if (type == CommonDefine.ChoiceType.eHoradricLGEnahce)
            {
                if (Game.bag.GetItemCount(100007000) > 0)//100007001  钢铁钉  100007000  王魂钉
                {
                    return true;
                }
            }
            else if (type == CommonDefine.ChoiceType.eHoradricEmbed)
            {
                // The embed hint returns true whenever any gem is present, without a module unlock
                // check.
                if (Game.bag.GetAllGem().Count > 0)
                {
                    return true;
                }
            }
            else if (type == CommonDefine.ChoiceType.eHoradricCompose)
            {
                // The compose hint needs some gem id held at least twice, e.g. two of the same
                // gem; the first such gem decides the result by the gem module's unlock state.
                List<Item> gems = Game.bag.GetAllGem();
                for (int i = 0; i < gems.Count; i++)
                {
                    int item_id = gems[i].config_index;
                    if (Game.bag.GetItemCount(item_id) >= 2)
                    {
                        return Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.GEM, out failStr);
                    }
                }

            }
            else if (type == CommonDefine.ChoiceType.eBabel)
            {
                if (Game.player.BabelChallengeTimes > 0)
                {
                    return Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.HELL_GATE, out failStr);
                }
            }
            else if (type == CommonDefine.ChoiceType.eArena)
            {
                if (Game.player.ArenaChallengeTimes > 0)
                {
                    return Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.COLOSSEUM, out failStr);
                }
            }
            else if (type == CommonDefine.ChoiceType.eCowFarm)
            {
                if (Game.player.m_cow_count > 0)
                {
                    return Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.COW_FARM, out failStr);
                }
            }
            else if (type == CommonDefine.ChoiceType.eRainbowFarm)
            {
                if (Game.player.m_rainbow_count > 0)
                {
                    return Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.RAINBOW, out failStr);
                }
            }
            else if (type == CommonDefine.ChoiceType.eCastle)
            {
                // Unlike the count checks, the castle hint is driven by the donate flag: any value
                // other than 1 counts as not donated.
                if (Game.player.m_HasDonateToday != 1)
                {
                    return Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.CASTEL, out failStr);
                }
            }
            else if (type == CommonDefine.ChoiceType.ePotionMakeStore)
            {
                if (Game.player.m_MadePotionFlag)
                {
                    return Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.PHARMCY, out failStr);
                }
            }
            else if (type == CommonDefine.ChoiceType.eIronsmithStore)
            {
                if (Game.player.m_MadeEquipFlag)
                {
                    return Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.SMITHING, out failStr);
                }
            }
            // Reached when the chosen type's precondition did not hold.
            return false;
        }
        /// <summary>
        /// Checks the hint types in a fixed order and stops at the first that reports true; the
        /// order only affects which check runs first, not the result.
        /// </summary>
        public bool PowerUpCheck()
        {
            #region 提示

            if (CheckCondition(CommonDefine.ChoiceType.eSkill))
            {
                return true;
            }
            if (CheckCondition(CommonDefine.ChoiceType.eReward))
            {
                return true;
            }
            if (CheckCondition(CommonDefine.ChoiceType.eHoradricEnahce))
            {
                return true;
            }
            if (CheckCondition(CommonDefine.ChoiceType.eHoradricLGEnahce))
            {
                return true;
            }
            if (CheckCondition(CommonDefine.ChoiceType.eHoradricEmbed))
            {
                return true;
            }

            if (CheckCondition(CommonDefine.ChoiceType.eBabel))
            {
                return true;
            }
            if (CheckCondition(CommonDefine.ChoiceType.eArena))
            {
                return true;
            }

            if (CheckCondition(CommonDefine.ChoiceType.eCowFarm))
            {
                return true;
            }

            if (CheckCondition(CommonDefine.ChoiceType.eRainbowFarm))
            {
                return true;
            }

            if (CheckCondition(CommonDefine.ChoiceType.eCastle))
            {
                return true;
            }

            if (CheckCondition(CommonDefine.ChoiceType.ePotionMakeStore))
            {
                return true;
            }

            if (CheckCondition(CommonDefine.ChoiceType.eIronsmithStore))
            {
                return true;
            }

            #endregion 
            return false;
        }
        /// <summary>
        /// True as soon as any of the eight reward kinds reports a claimable sign through
        /// RewardMgr; the checks stop at the first hit.
        /// </summary>
        public bool RewardCheck()
        {
            if (Game.RewardMgr.CheckRewardSign(CommonDefine.eFunctionType.eWeekSign))
            {
                return true;
            }
            if (Game.RewardMgr.CheckRewardSign(CommonDefine.eFunctionType.eMonthSign))
            {
                return true;
            }

            if (Game.RewardMgr.CheckRewardSign(CommonDefine.eFunctionType.eOpenServer))
            {
                return true;
            }
            if (Game.RewardMgr.CheckRewardSign(CommonDefine.eFunctionType.eRushScene))
            {
                return true;
            }
            if (Game.RewardMgr.CheckRewardSign(CommonDefine.eFunctionType.ePowerRace))
            {
                return true;
            }
            if (Game.RewardMgr.CheckRewardSign(CommonDefine.eFunctionType.ePvpRank))
            {
                return true;
            }

            if (Game.RewardMgr.CheckRewardSign(CommonDefine.eFunctionType.ePvpWinner))
            {
                return true;
            }

            if (Game.RewardMgr.CheckRewardSign(CommonDefine.eFunctionType.eGiftFriend))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Lets other code announce an actor change; it always reports IsAdd as true.
        /// </summary>
        public void UpdateActorCount(ulong guid)
        {
            if (OnActorCountChange != null)
            {
                OnActorCountChange(guid, true);
            }
        }

        /// <summary>
        /// Only a message delivered with a null connection is applied. One that arrives with a
        /// connection is handed to PushDelayMessage with a 0.5 second delay instead of being
        /// applied now.
        /// </summary>
        void OnLevelUp(Connection conn, Beltefen.LevelUp LevelUp)
        {
            if (conn == null)
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "player levelup " + LevelUp.level + "exp:" + LevelUp.exp);
                m_Level = LevelUp.level;
                Game.GASetPlayerLevelNum(this.m_Level);
                m_Exp = LevelUp.exp;
                m_BattleTalentLeftPoints = LevelUp.battle_talent_left_points;
                m_ProductTalentLeftPoints = LevelUp.product_talent_left_points;

                CommonDefine.CCJ_LevelUp();

                if (OnPlayerUpdate != null)
                {
                    // LEVEL is signalled with diff 1 and param 0.
                    OnPlayerUpdate(UpdateType.LEVEL, 1, 0);
                }
            }
            else
            {
                Game.network.PushDelayMessage(LevelUp, 0.5f);
            }
        }
        /// <summary>
        /// The event's diff is the new experience minus the stored one, computed before the
        /// overwrite: 120 going to 150 reports 30, and a lower new value reports a negative diff.
        /// </summary>
        void OnExpUp(Connection conn, Beltefen.ExpUp ExpUp)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "player exp:" + ExpUp.exp);
            int diff = (int)ExpUp.exp - m_Exp;
            m_Exp = (int)ExpUp.exp;

            if (OnPlayerUpdate != null)
            {
                OnPlayerUpdate(UpdateType.EXP, diff, ExpUp.param);
            }
        }
        /// <summary>
        /// The diff is computed as long but narrowed to int for the event, while the stored coin
        /// keeps the full long value.
        /// </summary>
        void OnCoinUp(Connection conn, Beltefen.CoinUp CoinUp)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "player Coin:" + CoinUp.coin);
            long diff = CoinUp.coin - m_Coin;
            m_Coin = CoinUp.coin;

            if (OnPlayerCoinUpdate != null)
            {
                OnPlayerCoinUpdate(CoinUp.type, (int)diff, CoinUp.param);
            }
        }

        /// <summary>
        /// Same pattern as coins: the diff against the previous diamond count is taken before the
        /// overwrite and passed on as int with the server's type and param.
        /// </summary>
        void OnTokenUp(Connection conn, Beltefen.TokenUp result)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "player Token:" + result.token);
            long diff = (long)result.token - m_Diamonds;
            m_Diamonds = (long)result.token;

            if (OnPlayerTokenUpdate != null)
            {
                OnPlayerTokenUpdate(result.type, (int)diff, result.param);
            }
        }

        /// <summary>
        /// Stores the new friend value as int and raises the parameterless friend value event.
        /// </summary>
        void OnFriendValueUp(Connection conn, Beltefen.FriendValueUp result)
        {
            long diff = (long)result.friend_value - m_friend_value;
            m_friend_value = (int)result.friend_value;

            if (OnPlayerFriendValueUpdate != null)
            {
                OnPlayerFriendValueUpdate();
            }
        }

        /// <summary>
        /// Overwrites honor and signals without any diff.
        /// </summary>
        void OnHonorUp(Connection conn, Beltefen.HonorUp result)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "player Honor:" + result.honor);
            m_Honor = result.honor;

            if (OnPlayerHonorUpdate != null)
            {
                OnPlayerHonorUpdate();
            }
        }

        /// <summary>
        /// Overwrites the Babel token count and signals listeners.
        /// </summary>
        void OnBabelTokenUp(Connection conn, Beltefen.BabelTokenUp result)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "player BabelTokenUp:" + result.babeltoken);
            m_BabelToken = result.babeltoken;

            if (OnPlayerBabelTokenUpdate != null)
            {
                OnPlayerBabelTokenUpdate();
            }
        }

        /// <summary>
        /// Both VIP level and VIP experience are replaced before signalling VIP.
        /// </summary>
        void OnVipLevelUp(Connection conn, Beltefen.VipLevelUp result)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "player Vip Level:" + result.vip_level);
            this.m_VipLevel = result.vip_level;
            this.m_VipExp = result.vip_exp;

            if (OnPlayerUpdate != null)
            {
                OnPlayerUpdate(UpdateType.VIP, 0, 0);
            }
        }

        /// <summary>
        /// Changes only VIP experience but signals the same VIP update type as a level change.
        /// </summary>
        void OnVipExpUp(Connection conn, Beltefen.VipExpUp result)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "player vip exp:" + result.vip_exp);
            this.m_VipExp = result.vip_exp;

            if (OnPlayerUpdate != null)
            {
                OnPlayerUpdate(UpdateType.VIP, 0, 0);
            }
        }
        /// <summary>
        /// Both reward index handlers signal REWARD, so listeners cannot tell level and scene
        /// rewards apart from the event alone.
        /// </summary>
        void OnPlayerRewardLevel(Connection conn, Beltefen.PlayerRewardLevel result)
        {
            m_LevelRewardIndex = result.level_reward_index;
            if (OnPlayerUpdate != null)
            {
                OnPlayerUpdate(UpdateType.REWARD, 0, 0);
            }
        }
        void OnPlayerRewardScene(Connection conn, Beltefen.PlayerRewardScene result)
        {
            this.m_SceneRewardIndex = result.scene_reward_index;

            if (OnPlayerUpdate != null)
            {
                OnPlayerUpdate(UpdateType.REWARD, 0, 0);
            }
        }
        /// <summary>
        /// 天赋
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="talent"></param>
        void OnPlayerTalent(Connection conn, Beltefen.PlayerTalent talent)
        {
            // Replaces the learned id list and remaining points for the tree named by talent.type;
            // other types are ignored, and no event is raised.
            switch (talent.type)
            {
                case Beltefen.TalentType.BATTLETALENT:
                    {
                        m_BattleTalentLeftPoints = talent.points;
                        m_BattleTalentData.Clear();
                        foreach (int tempid in talent.talentids)
                        {
                            m_BattleTalentData.Add(tempid);
                        }
                        break;
                    }
                case Beltefen.TalentType.PRODUCTTALENT:
                    {
                        m_ProductTalentLeftPoints = talent.points;
                        m_ProductTalentData.Clear();
                        foreach (int tempid in talent.talentids)
                        {
                            m_ProductTalentData.Add(tempid);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// 天赋返回
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="talent"></param>
        void OnTalentReply(Connection conn, Beltefen.TalentReply talent)
        {
            // Only the not-enough-points result shows a notify message; other results are ignored.
            string str;
            Beltefen.Result result = talent.result;
            switch(result)
            {
                case Beltefen.Result.E_PLAYER_TALENT_POINTSNOTENOUGH:
                    {
                        str = "天赋点不足";
                        Global.GetMainUi().SendNotifyMessage(str);
                        break;
                    }
            }

        }
        void OnBattleData(Connection conn, Beltefen.BattleData BattleData)
        {
            // Logged with ALWAYS_SHOW, unlike the other handlers' UNKNOWN logs.
            Game.GameLog(Game.DEBUG_LOG_MODULE.ALWAYS_SHOW, "OnBattleData:" + BattleData.guid + " offline: " + BattleData.is_offline);

            // 离线战斗数据
            if (BattleData.is_offline == 1)
            {
                m_BattleDataOffline = BattleData;
            }
            // 在线战斗数据
            else
            {
                m_BattleData = BattleData;
            }

            if (OnPlayerUpdate != null)
            {
                OnPlayerUpdate(UpdateType.BATTLE_DATA, 0, 0);
            }
        }
        /// <summary>
        /// Each 64-bit value packs eight floors, one byte per floor with the lowest byte first, and
        /// floors are numbered from 1 across all values in order.
        /// </summary>
        void OnBattleDifficultData(Connection conn, Beltefen.BabelDifficultData BattleData)
        {
            int floor = 0;
            foreach (UInt64 temp in BattleData.difficult)
            {
                // A first value of 0x0302 gives floor 1 difficulty 2, floor 2 difficulty 3 and
                // floors 3 to 8 difficulty 0, and the second value starts at floor 9.
                for (int i = 0; i < 8; ++i)
                {
                    UInt64 difficult = (temp >> (i * 8));
                    int difficult_end = (int)(difficult & 255UL);
                    floor++;
                    // Existing floors are overwritten and new ones added, so floors beyond the end
                    // of a shorter message keep their old difficulty.
                    if (m_BattleDifficultData.ContainsKey(floor))
                    {
                        m_BattleDifficultData[floor] = difficult_end;
                    }
                    else
                    {
                        m_BattleDifficultData.Add(floor, difficult_end);
                    }
                }
            }
        }
        /// <summary>
        /// Sets or adds the difficulty of one floor without touching the others.
        /// </summary>
        void OnUpdateFloorDifficult(Connection conn, Beltefen.UpdateBabelFloorDifficult BattleData)
        {
            if (m_BattleDifficultData.ContainsKey(BattleData.floor))
            {
                m_BattleDifficultData[BattleData.floor] = BattleData.difficult;
            }
            else
            {
                m_BattleDifficultData.Add(BattleData.floor, BattleData.difficult);
            }
        }
        /// <summary>
        /// 刷新天赋表
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="TalentChanger"></param>
        void OnTalentChanger(Connection conn, Beltefen.TalentChanger TalentChanger)
        {
            // Applies an incremental change to one tree: all removals first, then additions that
            // skip ids already present, then the remaining points are overwritten.
            Beltefen.TalentType type = TalentChanger.type;
            switch (type)
            {
                case Beltefen.TalentType.BATTLETALENT:
                    {
                        foreach (int talentIDde in TalentChanger.del_talentids)
                        {
                            if (m_BattleTalentData.Contains(talentIDde))
                            {
                                m_BattleTalentData.Remove(talentIDde);
                            }
                        }
                        foreach (int talentIDad in TalentChanger.add_talentids)
                        {
                            if (!m_BattleTalentData.Contains(talentIDad))
                            {
                                m_BattleTalentData.Add(talentIDad);
                            }
                        }
                        m_BattleTalentLeftPoints = TalentChanger.leftpoints;
                        break;
                    }
                case Beltefen.TalentType.PRODUCTTALENT:
                    {
                        foreach (int talentIDde in TalentChanger.del_talentids)
                        {
                            if (m_ProductTalentData.Contains(talentIDde))
                            {
                                m_ProductTalentData.Remove(talentIDde);
                            }
                        }
                        foreach (int talentIDad in TalentChanger.add_talentids)
                        {
                            if (!m_ProductTalentData.Contains(talentIDad))
                            {
                                m_ProductTalentData.Add(talentIDad);
                            }
                        }
                        m_ProductTalentLeftPoints = TalentChanger.leftpoints;
                        break;
                    }
            }



            // OnTalentChange fires with the tree type before the general TALNET_UPDATE signal, and
            // both fire even for a type not handled above.
            if (OnTalentChange != null)
            {
                OnTalentChange(type);
            }

            if (OnPlayerUpdate != null)
            {
                OnPlayerUpdate(UpdateType.TALNET_UPDATE, 0, 0);
            }
        }

        /// <summary>
        /// Copies the whole reward block and raises onRewardDataUpdate once.
        /// </summary>
        void OnRewardData(Connection conn, Beltefen.RewardData data)
        {
            m_weekSignFlag = data.week_sign_flag;
            m_weekSignRewardCount = data.week_sign_reward_count;
            m_monthSignFlag = data.month_sign_flag;
            m_monthSignRewardCount = data.month_sign_reward_count;
            m_OpenServerRewardCount = data.open_server_reward_count;
            m_OpenServerRewardFlag = data.open_server_reward_flag;
            m_RushSceneRewardCount = data.rush_scene_reward_count;
            m_RushSceneRewardFlag = data.rush_scene_reward_flag;
            m_PvpWinnerRewardCount = data.pvp_winner_reward_count;
            m_PvpWinnerRewardFlag = data.pvp_winner_reward_flag;
            m_PowerRaceRewardCount = data.power_race_reward_count;
            m_PowerRaceRewardFlag = data.power_race_reward_flag;
            m_GiftFriendRewardCount = data.gift_friend_reward_count;
            m_GiftFriendRewardFlag = data.gift_friend_reward_flag;
            m_PvpRankRewardCount = data.pvp_rank_reward_count;
            m_PvpRankRewardFlag = data.pvp_rank_reward_flag;

            if (onRewardDataUpdate != null)
            {
                onRewardDataUpdate();
            }
        }

        /// <summary>
        /// Replaces the daily counters that reset each day and raises onDayRefreshUpdate once.
        /// </summary>
        void OnDayRefreshData(Connection conn, Beltefen.DayRefreshData data)
        {
            m_cow_count = data.cow_farm_count;
            m_rainbow_count = data.rain_bow_farm_count;
            m_HasDonateToday = data.donate_today;
            m_HasTakeMilitaryRewardToday = data.take_rank_reward_today;
            m_ArenaChallengeTimes = data.pvp_challenge_times;
            m_BabelChallengeTimes = data.babel_challenge_times;
            m_gold_draw_times = data.gold_draw_times;
            if (onDayRefreshUpdate != null)
            {
                onDayRefreshUpdate();
            }
        }
        /// <summary>
        /// Keeps the reply object itself, then marks every group whose next reward tier is already
        /// reached.
        /// </summary>
        void OnAchievementReply(Connection conn, Beltefen.PlayerAchievementReply reply)
        {
            m_Achievement = reply;

            foreach (Beltefen.PlayerAchievementData d in m_Achievement.achieves)
            {
                CheckNewAchievement(d);
            }
        }
        /// <summary>
        /// Looks up the tier after the last claimed one; if the current value has reached its
        /// target, the group is added to m_NewAchievement once. For example, reward level 2 checks
        /// tier 3, and value 50 against a target of 40 marks the group.
        /// </summary>
        void CheckNewAchievement(Beltefen.PlayerAchievementData d)
        {
            Achievement a = Game.AchievementMgr.GetAchievement(d.achieve_group_id, d.achieve_rewardlevel + 1);
            if (a != null)
            {
                if (a.value <= d.achieve_value && !this.m_NewAchievement.Contains(a.group))
                {
                    this.m_NewAchievement.Add(a.group);
                }
            }
        }

        /// <summary>
        /// Updates the value of the first group matching the message and raises ACHIEVEMENT_UPDATE.
        /// A group whose value falls below the next target is not removed from m_NewAchievement
        /// here.
        /// </summary>
        void OnAchievementUpdate(Connection conn, Beltefen.UpdatePlayerAchievement update)
        {
            if (m_Achievement == null)
            {
                // 可能主城时候之内的加载数据乱序问题
                return;
            }
            foreach (Beltefen.PlayerAchievementData d in m_Achievement.achieves)
            {
                if (d.achieve_group_id == update.achieve_group_id)
                {
                    d.achieve_value = update.achieve_value;
                    Achievement a = Game.AchievementMgr.GetAchievement(update.achieve_group_id, d.achieve_rewardlevel + 1);
                    if (a != null)
                    {
                        if (a.value <= update.achieve_value)
                        {
                            if (!this.m_NewAchievement.Contains(a.group))
                            {
                                this.m_NewAchievement.Add(a.group);
                            }
                        }
                    }
                    if (OnPlayerUpdate != null)
                    {
                        OnPlayerUpdate(UpdateType.ACHIEVEMENT_UPDATE, 0, 0);
                    }

                    break;
                }
            }
        }
        /// <summary>
        /// Records the claimed reward level, removes the group from m_NewAchievement and then
        /// checks again. A group whose value already reaches the following tier gets its marker
        /// back at once.
        /// </summary>
        void OnAchievementReward(Connection conn, Beltefen.ReplyAchievementReward rewardResult)
        {
            if (m_Achievement == null)
            {
                Game.GameLogError("no m_Achievement when reward " + rewardResult.achieve_group_id);
                return;
            }
            foreach (Beltefen.PlayerAchievementData d in m_Achievement.achieves)
            {

                if (d.achieve_group_id == rewardResult.achieve_group_id)
                {
                    d.achieve_rewardlevel = rewardResult.achieve_rewardlevel;
                    if (this.m_NewAchievement.Contains(d.achieve_group_id))
                    {
                        this.m_NewAchievement.Remove(d.achieve_group_id);
                    }
                    CheckNewAchievement(d);
                    if (OnPlayerUpdate != null)
                    {
                        OnPlayerUpdate(UpdateType.ACHIEVEMENT_UPDATE, 0, 0);
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Returns the live entry for the group, so changes made by the handlers show through it,
        /// or null when data has not arrived or the group is missing.
        /// </summary>
        public Beltefen.PlayerAchievementData GetAchievementGroup(int group)
        {
            if (m_Achievement == null)
            {
                return null;
            }
            foreach (Beltefen.PlayerAchievementData d in m_Achievement.achieves)
            {
                if (d.achieve_group_id == group)
                {
                    return d;
                }
            }
            return null;
        }
        /// <summary>
        /// Sends the command text to the server as is.
        /// </summary>
        public void GameMasterCommand(string command)
        {
            Beltefen.GameMasterCommand request = new Beltefen.GameMasterCommand();
            request.name = command;
            Game.network.Send(request);
        }

        /// <summary>
        /// Returns -1 for an index outside the pet list instead of throwing.
        /// </summary>
        public int GetMonsterPetId(int index)
        {
            if (index < 0 || index >= MonsterPetCount)
            {
                return -1;
            }
            return m_MonsterPets[index];
        }

        /// <summary>
        /// Runs the better-equipment check on every actor that Game.actors can resolve, using each
        /// actor's own active equipment build number.
        /// </summary>
        public void CheckBetterEquipment(bool needNew)
        {
            foreach (ulong guid in m_Actors)
            {
                ActorData actor = Game.actors.FindActor(guid);
                if (actor != null)
                {
                    actor.CheckBetterEquipment(needNew, actor.m_ActiveEquipBuildNum);
                }
            }
        }

        /// <summary>
        /// 根据职业排序的id  1-4
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public Beltefen.Class GetProfessionByOrder(int order)
        {
            // Requires at least one actor and that the first one resolves; its profession value
            // picks one of the four orderings, and order picks the position within it.
            int i = (int)Game.actors.FindActor(m_Actors[0]).profession;
            return m_ProfessionOrder[i][order];
        }

        /// <summary>
        /// Passes the module name and callback on to the ModuleOpener.
        /// </summary>
        public void RegisterStepByStep(ModuleOpener.ModuleNameOfGame name, ModuleOpener.EnableIt e, string GoName)
        {
            m_ModuleOpener.RegisterCallBackOfModule(name, e);
        }

        /// <summary>
        /// Unregisters by module name and the given name through the ModuleOpener.
        /// </summary>
        public void UnRegisterStepByStep(ModuleOpener.ModuleNameOfGame name, string GoName)
        {
            m_ModuleOpener.UnRegisterCallBackOfModule(name, GoName);
        }

        /// <summary>
        /// Maps the four classes to their head sprite names; any other value falls back to the
        /// Barbarian head.
        /// </summary>
        public string GetActorIcon(Beltefen.Class profession)
        {
            switch (profession)
            {
                case Beltefen.Class.Barbarian:
                    {
                        return "bar_head";
                    }
                case Beltefen.Class.Sorceress:
                    {
                        return "sor_head";
                    }
                case Beltefen.Class.Monk:
                    {
                        return "mon_head";
                    }
                case Beltefen.Class.Hunter:
                    {
                        return "hun_head";
                    }
                default:
                    {
                        return "bar_head";
                    }
            }
        }

        /// <summary>
        /// Treats the head index as a class value, so heads 0 to 3 follow the class enum and
        /// anything else yields the Barbarian head.
        /// </summary>
        public static string GetHeadIcon(int headIndex, bool sq = false)
        {
            return Game.player.GetActorIcon((Beltefen.Class)headIndex);
        }

        public int ActorCount
        {
            get
            {
                return m_Actors.Count;
            }
        }

        public ulong Guid
        {
            get
            {
                return m_Guid;
            }
        }
        public int MonsterPetCount
        {
            get
            {
                return m_MonsterPets.Count;
            }
        }
        public int ArenaChallengeTimes
        {
            get
            {
                return this.m_ArenaChallengeTimes;
            }
            set
            {
                m_ArenaChallengeTimes = value;
            }
        }
        public int BabelChallengeTimes
        {
            get
            {
                return this.m_BabelChallengeTimes;
            }
            set
            {
                m_BabelChallengeTimes = value;
            }
        }
        /// <summary>
        /// Returns null for an out-of-range index, and also whenever Game.actors cannot resolve the
        /// guid.
        /// </summary>
        public ActorData GetActor(int i)
        {
            if (i < m_Actors.Count && i >= 0)
            {
                return Game.actors.FindActor(m_Actors[i]);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Returns the internal list itself, not a copy.
        /// </summary>
        public List<ulong> GetActors()
        {
            return m_Actors;
        }

        /// <summary>
        /// Returns the pet bonus for gathering, pharmacy, questing or smithing, and 0 for any other
        /// state.
        /// </summary>
        public int Get_MonsterPetUp(Beltefen.State state_)
        {
            switch (state_)
            {
                case Beltefen.State.GATHERING:
                    {
                        return m_AddGatheringPetUp;
                    }
                case Beltefen.State.PHARMACY:
                    {
                        return m_AddPharmacyPetUp;
                    }
                case Beltefen.State.QUESTING:
                    {
                        return m_AddQuestingPetUp;
                    }
                case Beltefen.State.SMITHING:
                    {
                        return m_AddSmithingPetUp;
                    }
                default:
                    {
                        return 0;
                    }
            }
        }

        /// <summary>
        /// Returns the actor guid at the slot, or ulong.MaxValue for an index out of range.
        /// </summary>
        public ulong this[int i]
        {
            get
            {
                if (i < m_Actors.Count && i >= 0)
                {
                    return m_Actors[i];
                }
                else
                {
                    return ulong.MaxValue;
                }
            }
        }

        public long Coin
        {
            get
            {
                return m_Coin;
            }
        }
        public long Diamonds
        {
            get
            {
                return m_Diamonds;
            }
        }
        public long Honor
        {
            get
            {
                return m_Honor;
            }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }
        public int Gender
        {
            get
            {
                return m_Gender;
            }
            set
            {
                m_Gender = value;
            }
        }
        public int HeadIndex
        {
            get
            {
                return m_HeadIndex;
            }
            set
            {
                m_HeadIndex = value;
            }
        }
        public int Level
        {
            get
            {
                return m_Level;
            }
		}
        public int LevelRewardIndex
        {
            get
            {
                return m_LevelRewardIndex;
            }
        }
		public int SceneRewardIndex
		{
			get
			{
				return m_SceneRewardIndex;
			}
		}

        public int Exp
        {
            get
            {
                return m_Exp;
            }
		}
        public int VipLevel
        {
            get
            {
                return m_VipLevel;
            }
        }
        public int VipExp
        {
            get
            {

                return m_VipExp;
            }
        }
        public int BuyCoinTimes
        {
            get
            {
                return m_BuyCoinTimes;
            }
        }
        public int MaxFriendCount
        {
            get
            {
                return m_MaxFriendCount;
            }
        }

        public void OnChallengeBossOver()
        {
            foreach (ulong guid in m_Actors)
            {
                ActorData actor = Game.actors.FindActor(guid);
                if (actor != null)
                {
                    actor.UpdateLearnSkill(0);
                }
            }
        }
        /// <summary>
        /// Setting this property runs OnChallengeBossOver, which calls UpdateLearnSkill(0) on every
        /// resolved actor.
        /// </summary>
        public int HasDefeatedBossLevel
        {
            get
            {
                return m_kill_boss_scene_id;
            }
            set
            {
                m_kill_boss_scene_id = value;
                OnChallengeBossOver();
            }
        }
        //通天塔层
        public int BabelFloor
        {
            // BabelFloor starts from the OnPlayer snapshot and can be overwritten freely through
            // the setter.
            get
            {
                return m_BabelFloor;
            }
            set
            {
                m_BabelFloor = value;
            }
        }
        public Beltefen.BattleType FightType
        {
            get
            {
                return m_FightType;
            }
            set
            {
                m_FightType = value;
            }
        }
        public long BabelToken
        {
            get
            {
                return m_BabelToken;
            }
        }

        /// <summary>
        /// Stored in m_SceneTriggerManager, not in this class; long values pass through an int cast
        /// both ways, so only values that fit in an int survive unchanged.
        /// </summary>
        public long mainThreadStep
        {
            get
            {
                return (int)m_SceneTriggerManager.m_CurrentStep;
            }
            set
            {
                m_SceneTriggerManager.m_CurrentStep = (SceneTriggerStep)(int)value;
            }
        }
        /// <summary>
        /// True when the quality's int value is in the auto-smelt list.
        /// </summary>
        public bool GetSmeltAuto(Beltefen.Quality quality)
        {
            return m_AutoSmelt.Contains((int)quality);
        }
        public bool GetSellAuto(Beltefen.Quality quality)
        {
            return m_AutoSell.Contains((int)quality);
        }
        /// <summary>
        /// Keeps the caller's list object, so later changes the caller makes to it show up here;
        /// the server learns of the change only through SaveAuto.
        /// </summary>
        public void SetSmeltAuto(List<int> smelt)
        {
            m_AutoSmelt = smelt;
        }
        public void SetSellAuto(List<int> sell)
        {
            m_AutoSell = sell;
        }

        public void SetHpRevertInBattle(int HpLimit)
        {
            m_HpRevertLimitInBattle = HpLimit;
        }
        public int GetHpRevertInBattle()
        {
            return m_HpRevertLimitInBattle;
        }

        /// <summary>
        /// Sends both auto lists and the HP limit in one BattleSetting message, reflecting whatever
        /// is held locally right now.
        /// </summary>
        public void SaveAuto()
        {
            Beltefen.BattleSetting request = new Beltefen.BattleSetting();
            foreach (int quality in m_AutoSell)
            {
                request.auto_sell_quality.Add(quality);
            }
            foreach (int quality in m_AutoSmelt)
            {
                request.auto_smelt_quality.Add(quality);
            }
            request.hprevert_limit = m_HpRevertLimitInBattle;
            Game.network.Send(request);
        }

        /// <summary>
        /// Appends the guid only if it is not already present and raises no event; UpdateActorCount
        /// is the separate call that notifies listeners.
        /// </summary>
        public void AddActor(ulong guid)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "Player AddActor " + guid);
            if (!m_Actors.Exists(delegate(ulong element)
            {
                return element == guid;
            }))
            {
                m_Actors.Add(guid);
            }
        }
        /// <summary>
        /// Appends the pet id only if it is not already present.
        /// </summary>
        public void AddMonsterPet(int id)
        {
            if (!m_MonsterPets.Contains(id))
            {
                m_MonsterPets.Add(id);
            }
        }

        /// <summary>
        /// A guid whose bits 47 to 52 hold 5 matches a type whose enum value is 5; bits above and
        /// below that range do not affect the result.
        /// </summary>
        public bool CheckGUIDType(Beltefen.GUIDType type, ulong guid)
        {
            // The GUID type sits in bits 47 to 52, below the server id. The shifted value is
            // masked to those bits before it is compared with the enum.
            if ((int)((guid >> 47) & 0x3FUL) == (int)type)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检查天赋id是否已经学习
        /// </summary>
        /// <param name="type"></param>
        /// <param name="talentid"></param>
        /// <returns></returns>
        public bool IsHaveTalent(Beltefen.TalentType type, int talentid)
        {
            // Looks the id up in the learned list of the chosen tree; any other tree type returns
            // false.
            switch (type)
            {
                case Beltefen.TalentType.BATTLETALENT:
                    {
                        if (m_BattleTalentData.Contains(talentid))
                            return true;
                        break;
                    }
                case Beltefen.TalentType.PRODUCTTALENT:
                    {
                        if (m_ProductTalentData.Contains(talentid))
                            return true;
                        break;
                    }
            }
            return false;
        }
        /// <summary>
        /// 检查天赋互斥项
        /// </summary>
        /// <param name="type"></param>
        /// <param name="mutexnum"></param>
        /// <returns></returns>
        public bool IsHaveMutexTalent(Beltefen.TalentType type, int mutexnum)
        {
            // Resolves each learned talent of the tree through Talentmgr and returns true on the
            // first one with the same mutex number; talents without config data are skipped.
            switch (type)
            {
                case Beltefen.TalentType.BATTLETALENT:
                    {
                        foreach (int talentid in m_BattleTalentData)
                        {
                            St_PlayerTalentData talent = Game.Talentmgr.GetTalentIDByTalentID(talentid, type);
                            if (null != talent && talent.m_MutexNum == mutexnum)
                                return true;
                        }

                        break;
                    }
                case Beltefen.TalentType.PRODUCTTALENT:
                    {

                        foreach (int talentid in m_ProductTalentData)
                        {
                            St_PlayerTalentData talent = Game.Talentmgr.GetTalentIDByTalentID(talentid, type);
                            if (null != talent && talent.m_MutexNum == mutexnum)
                                return true;
                        }
                        break;
                    }
            }
            return false;
        }

        /// <summary>
        /// For EXP the diff is the change in experience, for LEVEL it is 1, and most other updates
        /// pass 0 for both numbers.
        /// </summary>
        public delegate void PlayerDataUpdateHandler(UpdateType type, int diff, int param);
        public delegate void PlayerCoinDataUpdateHandler(Beltefen.CoinAddType type, int diff, int param);
        public delegate void PlayerTokenDataUpdateHandler(Beltefen.TokenAddType type, int diff, int param);
        public delegate void ActorCountChangeHandler(ulong guid, bool IsAdd);
        public delegate void DataLoadedHandler(Beltefen.DataLoadEnum dataenum);
        public delegate void TalentChangerHandler(Beltefen.TalentType type);
        public delegate void RewardHandler();
        public delegate void OperationResultHandler(Beltefen.Result r, Beltefen.LogicOpType lt, Beltefen.ItemOpType iot);
        public delegate void DayRefreshHandler();
        public delegate void PlayerHonorUpdateHandler();
        public delegate void PlayerBabelTokenUpdateHandler();
        public delegate void PlayerGambleLuckyValue();
        public delegate void PlayerFriendValue();

        /// <summary>
        /// MAX is used by OnPlayerInfo to mean "no update to report".
        /// </summary>
        public enum UpdateType
        {
            INIT,
            EXP,
            LEVEL,
            VIP,
            CHARGEDATA,
            REWARD,
            BATTLE_DATA,
            MRANK,
            MRANK_TIME,
            MRANK_PRESTIGE,
            OTHER,
            ACHIEVEMENT_UPDATE,
            TALNET_UPDATE,
            SCENE_EXPLORED,
            MAX
        }

        /// <summary>
        /// 操作之后的回复
        /// </summary>
        /// <param name="reply"></param>
        private void OnWorkOpResult(Beltefen.OpResult reply)
        {
            // Plays a sound and picks notify text from the result and operation type. It then
            // shows the text, raises OnOperationResult and finally runs OnOperationReply.
            Beltefen.Result r = (Beltefen.Result)reply.result;
            MainSceneManager mainsm = Camera.main.GetComponent<MainSceneManager>();
            string str = string.Empty;
            if (r == Beltefen.Result.S_OK)
            {
                // Any successful StoreOp starts with the generic success text; GradeUp and
                // ExtendBank set their own text regardless of logic type.
                if (reply.logictype == Beltefen.LogicOpType.StoreOp)
                {
                    str = "操作成功！";
                }

                switch (reply.type)
                {
                    case Beltefen.ItemOpType.Sell:
                        {
                            DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_CoinAdd");
                            break;
                        }
                    case Beltefen.ItemOpType.Hole:
                        {
                            DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_zhuangbeidakong");
                            break;
                        }
                    case Beltefen.ItemOpType.Embed:
                        {
                            DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_baoshixiangqian");
                            break;
                        }
                    case Beltefen.ItemOpType.Enhance:
                        {
                            DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_zhaungbeiqianghua");
                            break;
                        }
                    case Beltefen.ItemOpType.Identify:
                        {
                            DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_zhaungbeironglian");
                            break;
                        }
                    case Beltefen.ItemOpType.Detach:
                        {
                            DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_notify");
                            break;
                        }
                    case Beltefen.ItemOpType.Smelt:
                        {
                            DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_zhaungbeironglian");
                            break;
                        }
                    case Beltefen.ItemOpType.Equip:
                        {
                            break;
                        }
                    case Beltefen.ItemOpType.UnEquip:
                        {
                            break;
                        }
                    case Beltefen.ItemOpType.Compose:
                        {
                            if (reply.logictype == Beltefen.LogicOpType.ItemOp)
                            {
                                DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_baoshihecheng");
                            }
                            break;
                        }
                    case Beltefen.ItemOpType.GradeUp:
                        {
                            DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_OK");
                            str = "操作成功！";
                            break;
                        }
                    case Beltefen.ItemOpType.ExtendBank:
                        {
                            DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_OK");
                            str = "扩容成功！";
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            else
            {
                // Every result other than S_OK lands here and plays the error sound, including the
                // E_PAY_OK result handled in this switch.
                DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_cuowu");
                switch (r)
                {
                    case Beltefen.Result.E_ITEM_NOT_EXIST:
                        {
                            str = "物品不存在！";
                            break;
                        }
                    case Beltefen.Result.E_INVALID_ITEM_TYPE:
                        {
                            str = "无效的物品类型！";
                            break;
                        }
                    case Beltefen.Result.E_CFGDATA_NOT_EXIST:
                        {
                            str = "数据异常！";
                            break;
                        }
                    case Beltefen.Result.E_EQUIP_CLASS_ERROR:
                        {
                            str = "装备类型不匹配！";
                            break;
                        }
                    case Beltefen.Result.E_PROFESSION_DO_NOT_MATCH:
                        {
                            str = "职业类型不匹配！";
                            break;
                        }
                    case Beltefen.Result.E_LEVEL_IS_NOT_ENOUGH:
                        {
                            str = "等级不足！";
                            break;
                        }
                    case Beltefen.Result.E_UNKOWN_RUNNING_ERROR:
                        {
                            str = "数据异常！";
                            break;
                        }
                    case Beltefen.Result.E_EMBED_ERROR:
                        {
                            str = "操作失败！";
                            break;
                        }
                    case Beltefen.Result.E_MORE_SLOT:
                        {
                            str = "该部件不能再开更多的孔了！";
                            break;
                        }
                    case Beltefen.Result.E_RUNDATA_NOT_EXIST:
                        {
                            str = "数据异常！";
                            break;
                        }
                    case Beltefen.Result.E_COIN_NOT_ENOUGH:
                        {
                            str = "金币不足！";
                            break;
                        }
                    case Beltefen.Result.E_CRYSTAl_NOT_ENOUGH:
                        {
                            str = "钻石不足！";
                            break;
                        }
                    case Beltefen.Result.E_BRAVE_NOT_ENOUGH:
                        {
                            str = "勇气勋章不足！";
                            break;
                        }
                    case Beltefen.Result.E_HONOR_NOT_ENOUGH:
                        {
                            str = "荣誉不足！";
                            break;
                        }
                    case Beltefen.Result.E_EQUIP_ENHANCE_MAX_LEVEL:
                        {
                            str = "装备强化到等级上限！";
                            break;
                        }
                    case Beltefen.Result.E_EQUIP_ENHANCE_FAILED:
                        {
                            str = "装备强化失败！";
                            break;
                        }
                    case Beltefen.Result.E_LEGEND_ATTR_REPEAT:
                        {
                            str = "一个英雄不能装备相同传奇属性的装备！";
                            break;
                        }
                    case Beltefen.Result.E_EQUIP_IS_ON_BODY:
                        {
                            str = "装备在身上，操作失败！";
                            break;
                        }
                    case Beltefen.Result.E_BAG_FULL:
                        {
                            str = "仓库空间不足！";
                            break;
                        }
                    case Beltefen.Result.E_POOL_FULL:
                        {
                            str = "传奇宝石仓库空间不足！";
                            break;
                        }
                    // The text depends on the logic type; for other logic types the text stays
                    // empty.
                    case Beltefen.Result.E_LIMIT_COUNT:
                        {
                            if (reply.logictype == Beltefen.LogicOpType.ItemOp)
                            {
                                str = "扩容已经达到上限！";
                            }
                            else if (reply.logictype == Beltefen.LogicOpType.StoreOp)
                            {
                                str = "今日次数已经达到上限！";
                            }

                            break;
                        }
                    case Beltefen.Result.E_ITEM_NOT_ENOUGH:
                        {
                            str = "道具不足！";
                            break;
                        }
                    case Beltefen.Result.E_FRIEND_NOT_ENOUGH:
                        {
                            str = "友好度不足！";
                            break;
                        }
                    case Beltefen.Result.E_PART_COUNT_NOT_ENOUGH:
                        {
                            // Same pattern: only ItemOp and GlyphOp get text, other logic types
                            // leave it empty.
                            if (reply.logictype == Beltefen.LogicOpType.ItemOp)
                            {
                                str = "合成道具不足！";
                            }
                            else if (reply.logictype == Beltefen.LogicOpType.GlyphOp)
                            {
                                str = "魂魄碎片不足！";
                            }
                            break;
                        }
                    case Beltefen.Result.E_SOUL_SET_IS_ACTIVING:
                        {
                            // 魂器 套装激活状态
                            str = "魂组已经激活，不允许该操作，取消激活后再操作！";
                            break;
                        }
                    case Beltefen.Result.E_SOUL_COUNT_NOT_ENOUGH:
                        {
                            str = "魂魄数量不足！";
                            break;
                        }
                    case Beltefen.Result.E_SOUL_DO_NOT_MATCH:
                        {
                            str = "对应技能还没解锁！";
                            break;
                        }
                    case Beltefen.Result.E_SOUL_IS_NOT_ON_BODY:
                        {
                            str = "魂魄不在身上！";
                            break;
                        }
                    case Beltefen.Result.E_SOUL_IS_ON_BODY:
                        {
                            str = "魂魄已经在身上！";
                            break;
                        }
                    case Beltefen.Result.E_SOUL_LEVEL_MORE:
                        {
                            str = "魂魄等级已满！";
                            break;
                        }
                    case Beltefen.Result.E_SOUL_STEP_MORE:
                        {
                            str = "魂魄星阶已满！";
                            break;
                        }
                    case Beltefen.Result.E_SOUL_BAG_FULL:
                        {
                            str = "魂魄空间不足！";
                            break;
                        }
                    case Beltefen.Result.E_VIP_LEVEL_NOT_ENOUGH:
                        {
                            str = "vip等级不足！";
                            break;
                        }
                    case Beltefen.Result.E_VIP_DAY_REWARD_DONE:
                        {
                            str = "每日奖励已经领取过了！";
                            break;
                        }
                    case Beltefen.Result.E_RESIGN_MORE:
                        {
                            str = "明日再来！";
                            break;
                        }
                    case Beltefen.Result.E_PVP_PLAYER_NO_OPPONENT:
                        {
                            str = "对方不在挑战队列中！";
                            break;
                        }
                    case Beltefen.Result.E_PVP_NO_ACTOR:
                        {
                            str = "请设置竞技场阵容！";
                            break;
                        }
                    case Beltefen.Result.E_PVP_PLAYER_INBATTLE:
                        {
                            str = "对方正在挑战！";
                            break;
                        }
                    case Beltefen.Result.E_PVP_PLAYER_NO_CHALLENGETIMES:
                        {
                            str = "竞技场挑战次数不足！";
                            break;
                        }
                    case Beltefen.Result.R_PVP_FIGHT_SELF:
                        {
                            str = "无法挑战自己！";
                            break;
                        }
                    case Beltefen.Result.E_HAVE_THIS_RECIPE:
                        {
                            str = "已经有该配方了！";
                            break;
                        }
                    case Beltefen.Result.E_SKILL_NO_EXIST:
                        {
                            str = "技能不存在！";
                            break;
                        }
                    case Beltefen.Result.E_SKILL_NO_LEARN:
                        {
                            str = "未学习该技能！";
                            break;
                        }
                    case Beltefen.Result.E_SKILL_HAS_LEARN:
                        {
                            str = "技能已经学习！";
                            break;
                        }
                    case Beltefen.Result.E_SKILL_FULL:
                        {
                            str = "技能槽已满！";
                            break;
                        }
                    case Beltefen.Result.E_SKILL_NO_SETSAMESKILL:
                        {
                            str = "无法设置相同技能！";
                            break;
                        }
                    case Beltefen.Result.E_SKILL_MUST_ACTIVE:
                        {
                            str = "这个槽只能放置主动技能！";
                            break;
                        }
                    case Beltefen.Result.E_SKILL_MUST_PASSIVE:
                        {
                            str = "这个槽只能放置被动技能！";
                            break;
                        }
                    case Beltefen.Result.E_PAY_VERIFY_FAILED:
                        {
                            str = "支付验证失败！";
                            CommonDefine.CCJ_PayVarifyResult(Beltefen.Result.E_PAY_VERIFY_FAILED.ToString());
                            break;
                        }
                    case Beltefen.Result.E_PAY_ITEM_NOT_EXIST:
                        {
                            str = "购买物品不存在！";
                            CommonDefine.CCJ_PayVarifyResult(Beltefen.Result.E_PAY_ITEM_NOT_EXIST.ToString());
                            break;
                        }
                    case Beltefen.Result.E_PAY_ITEM_TYPE_FAILED:
                        {
                            str = "购买物品类型不匹配！";
                            CommonDefine.CCJ_PayVarifyResult(Beltefen.Result.E_PAY_ITEM_TYPE_FAILED.ToString());
                            break;
                        }
                    case Beltefen.Result.E_PAY_OK:
                        {
                            str = "充值成功！";
                            CommonDefine.CCJ_PayVarifyResult(Beltefen.Result.E_PAY_OK.ToString());
                            break;
                        }
                    case Beltefen.Result.E_FIGHT_VALUE_NOT_ENOUGH:
                        {
                            str = "战斗力不足！";
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            // Sent even when no branch set any text, in which case str is still the empty string.
            Global.GetMainUi().SendNotifyMessage(str);

            if (OnOperationResult != null)
            {
                OnOperationResult(r, reply.logictype, reply.type);
            }

            // Runs after the OnOperationResult subscribers, so the item pool is shown and cleared
            // only after they have seen the result.
            OnOperationReply(r, reply.logictype, reply.type);
        }
        /// <summary>
        /// 离线战斗结算收到操作回复
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="reply"></param>
        void OnOpResult(Connection conn, Beltefen.OpResult reply)
        {
            // Dropped entirely before the main scene is ready. A null connection is processed at
            // once, while a DelayNotify reply that arrives with a connection goes through
            // PushDelayMessage with 2.5 seconds; every other reply is processed at once.
            if (!m_MainSceneOk)
            {
                return;
            }
            if (conn == null)
            {
                OnWorkOpResult(reply);
            }
            // 延迟显示
            else if (reply.type == Beltefen.ItemOpType.DelayNotify)
            {
                Game.network.PushDelayMessage(reply, 2.5f);
            }
            else
            {
                OnWorkOpResult(reply);
            }
        }

        /// <summary>
        /// 当操作结束后的处理工作， 在其它模块完成后的处理。
        /// </summary>
        public void OnOperationReply(Beltefen.Result r, Beltefen.LogicOpType lt, Beltefen.ItemOpType iot)
        {
            // Acts only when the bag's multi-item pool holds entries, the result is success or bag
            // full, the logic type is ItemOp and the operation is Draw, DelayNotify, Exchange,
            // Smelt or Sell; in any other case the pool is left untouched.
            if(Game.bag.m_MultyPool.Count > 0)
            {
                if (r == Beltefen.Result.S_OK || r == Beltefen.Result.E_BAG_FULL)
                {
                    if (lt == Beltefen.LogicOpType.ItemOp)
                    {
                        if (iot == Beltefen.ItemOpType.Draw || iot == Beltefen.ItemOpType.DelayNotify || iot == Beltefen.ItemOpType.Exchange || iot == Beltefen.ItemOpType.Smelt || iot == Beltefen.ItemOpType.Sell)
                        {
                            Game.GameLog(Game.DEBUG_LOG_MODULE.PROBLEM, "Beltefen.Result: " + r + " " + lt + " " + iot);
                            UiManager ui = Global.GetUiManager();
                            // A single item becomes one item notify panel pushed onto the scene
                            // trigger's queue.
                            if(Game.bag.m_MultyPool.Count == 1)
                            {
                                List<ItemCountHelper> itemTemp = new List<ItemCountHelper>();
                                itemTemp.Add(Game.bag.m_MultyPool[0]);
                                Game.player.m_SceneTriggerManager.PushNotifyMessage(UI_NAME.NOTIFY_PANEL_ITEM, -1, ulong.MaxValue, itemTemp);
                            }
                            else if(Game.bag.m_MultyPool.Count > 1)
                            {
                                // 每次显示10个道具
                                int loopCount10 = Game.bag.m_MultyPool.Count / 10 + 1;
                                // Items are queued in panels of ten. With 25 items the loop runs
                                // three times and queues 10, 10 and 5; with 20 items the remainder
                                // is 0, so the third pass stops and the panels hold 10 and 10.
                                int remainder = Game.bag.m_MultyPool.Count % 10;
                                for (int i = 0; i < loopCount10; i++)
                                {
                                    List<ItemCountHelper> itemTemp = new List<ItemCountHelper>();
                                    if (i+1 == loopCount10)
                                    {
                                        if (remainder == 0)
                                        {
                                            break;
                                        }
                                        for (int j = 0; j < remainder; j++)
                                        {
                                            itemTemp.Add(Game.bag.m_MultyPool[j + 10 * i]);
                                        }
                                    }
                                    else
                                    {
                                        for (int j = 0; j < 10; j++)
                                        {
                                            itemTemp.Add(Game.bag.m_MultyPool[j + 10 * i]);
                                        }
                                    }
                                    Game.player.m_SceneTriggerManager.PushNotifyMessage(UI_NAME.NOTIFY_PANEL_ITEM, -1, ulong.MaxValue, itemTemp);
                                }
                            }
                            // Emptied once the panels are queued, so the same items are not shown
                            // again for a later reply.
                            Game.bag.m_MultyPool.Clear();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 请求数据加载，优先加载。回复
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="reply"></param>
        void OnDataLoadReply(Connection conn, Beltefen.DataLoadReply reply)
        {
			// Forwards the data kind to the OnDataLoaded subscriber, or logs an error when nobody
			// is subscribed.
			if (OnDataLoaded != null)
			{
				OnDataLoaded(reply.data_to_load);
			}
			else
			{
				Game.GameLogError("no OnDataLoaded");
			}
        } 

        /// <summary>
        /// 发送客户端点击按钮消息给服务器
        /// </summary>
        public void SendPlayerUIClick(string name_)
        {
            // Sends the button name to the server only when the main scene is ready and
            // Game.network exists.
            if (!m_MainSceneOk)
            {
                return;
            }
            Beltefen.ButtonMsg clickmsg = new Beltefen.ButtonMsg();
            clickmsg.msg = name_;
            if (Game.network != null)
            {
                Game.network.Send(clickmsg);
            }
        }

        /// <summary>
        /// 充值返回
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="reply"></param>
        public void OnPayResult(Connection conn, Beltefen.PayResult reply)
        {
            // Ignored before the main scene is ready. Each known result gets notify text and a
            // verify-result report, and results not handled here send empty text.
            if (!m_MainSceneOk)
            {
                return;
            }
            MainSceneManager mainsm = Camera.main.GetComponent<MainSceneManager>();
            string str = string.Empty;

            Beltefen.Result r = (Beltefen.Result)reply.result;
            if (r == Beltefen.Result.E_PAY_OK)
            {
                str = "充值成功！";
                CommonDefine.CCJ_PayVarifyResult(Beltefen.Result.E_PAY_OK.ToString());
                // Only a successful payment is reported to analytics, using the order id, amount,
                // currency and payment type from the reply.
                Game.GAPaymentSuccess(reply.orderId, string.Empty, reply.currencyAmount, reply.currencyType, reply.paymentType);
            }
            else if (r == Beltefen.Result.E_PAY_VERIFY_FAILED)
            {
                str = "支付验证失败！";
                CommonDefine.CCJ_PayVarifyResult(Beltefen.Result.E_PAY_VERIFY_FAILED.ToString());
            }
            else if (r == Beltefen.Result.E_PAY_ITEM_NOT_EXIST)
            {
                str = "购买物品不存在！";
                CommonDefine.CCJ_PayVarifyResult(Beltefen.Result.E_PAY_ITEM_NOT_EXIST.ToString());
            }
            else if (r == Beltefen.Result.E_PAY_ITEM_TYPE_FAILED)
            {
                str = "购买物品类型不匹配！";
                CommonDefine.CCJ_PayVarifyResult(Beltefen.Result.E_PAY_ITEM_TYPE_FAILED.ToString());
            }
            Global.GetMainUi().SendNotifyMessage(str);
        }

    }
}
