/*
 * Runs a small state machine per challenge quest that turns game events into completion and reward
 * requests sent to the server. Battle and UI callbacks registered in PostInit append
 * ChallengeEvent values to per-challenge queues. After PostInit, Update calls each challenge's
 * handler, which advances its m_DetailStep and drains its queue through CheckEvent. A finished
 * challenge goes through SetDone and then TakeReward, moving done from 0 to 1 to 2 and sending a
 * ChallengeQuest at each move, while SetChallengeData restores done from the player's bitmaps.
 * Init must run before PostInit, Update or any query, because it creates the data objects, event
 * lists and handler tables.
 */
using Beltefen;
using UnityEngine;
using Game;
using System.Collections.Generic;

namespace Game
{
    /// <summary>
    /// Tracks the ten challenge quests. Each per-challenge array is indexed by the integer value of
    /// a Challenges member and sized by Challenges.MAX_CHALLENGE.
    /// </summary>
    public class ChallengesList
    {
        /// <summary>
        /// The explicit 6, 7 and 8 equal what implicit numbering already gives after SOUL_LEVELUP
        /// at 5, so BOSS_FIGHT_START and BOSS_DIE follow as 9 and 10. The queues are private, and
        /// within this class only NOTIFY_END, BATTLE_COW_KING, BOSS_FIGHT_START and BOSS_DIE are
        /// ever added to them.
        /// </summary>
        public enum ChallengeEvent
        {
            DIALOGUE_END,
            NOTIFY_END,
            NEWBIE_GUIDE_END,

            BUY_EQUIPMENT,
            GAMBEL_EQUIPMENT,
            SOUL_LEVELUP,

            BATTLE_END = 6,
            BATTLE_START = 7,
            BATTLE_COW_KING = 8,

            BOSS_FIGHT_START,
            BOSS_DIE,
        }

        /// <summary>
        /// Text, target and state for one challenge. done is 0 while open, 1 once completed with
        /// the reward unclaimed, and 2 once the reward is taken. goalInt is the argument formatted
        /// into goalString, and for the timed kill it is also the time limit in seconds.
        /// </summary>
        public class ChallengeQuestData
        {
            //任务编号
            public int id;
            //任务名称

            public string name;
            //任务说明
            public string goalString;
            //任务目标
            public int goalInt;
            //任务进度
            public int nowInt;
            //完成状态
            public int done;
            //推荐等级
            public int suggestLevel;
        }

        /// <summary>
        /// Signature shared by the per-frame handlers and the help actions; both take no arguments
        /// and return nothing.
        /// </summary>
        private delegate void ChallengeHandler();
        public delegate void ChallengeUpdateHandler();
        public event ChallengeUpdateHandler onChallengeUpdate;

        private QuestNotify m_Notify;
        private UiManager m_UiManager;
        private BattleGround m_BattleGround;
        private MainSceneManager m_MainsceneManager;
        private bool m_Initialed;
        /// <summary>
        /// Time.time stamped when the tracked boss fight starts; the timed-kill handler subtracts
        /// it from the time of the boss death.
        /// </summary>
        private float m_TimerOfKillAndariel;

        private ChallengeQuestData[] m_ChallengeData = new ChallengeQuestData[(int)Challenges.MAX_CHALLENGE];
        private ChallengeHandler[] m_HandlerArray = new ChallengeHandler[(int)Challenges.MAX_CHALLENGE];
        private ChallengeHandler[] m_HelpArray = new ChallengeHandler[(int)Challenges.MAX_CHALLENGE];
        /// <summary>
        /// Current step of each challenge's state machine. Handlers advance it, and ClearChallenge
        /// sets it back to 0. Init and SetChallengeData leave it unchanged.
        /// </summary>
        private int[] m_DetailStep = new int[(int)Challenges.MAX_CHALLENGE];
        /// <summary>
        /// Per-challenge event inbox, filled by the callbacks and emptied by CheckEvent. The lists
        /// are created in Init, so Init has to run before any callback can add to them.
        /// </summary>
        private List<ChallengeEvent>[] m_EventQueues = new List<ChallengeEvent>[(int)Challenges.MAX_CHALLENGE];
        /// <summary>
        /// Option chosen for a choose-one reward. It starts at -1, and TakeReward sends it only
        /// when the challenge's reward is of that kind.
        /// </summary>
        public int m_RewardIndex = -1;
        /// <summary>
        /// Challenge most recently passed to HelpChallenge, or -1 until the first call.
        /// </summary>
        public int m_nCurrentChallenge = -1;

        /// <summary>
        /// Caches the BattleGround taken from the object tagged BattleGround. A null result is
        /// returned without sticking, so a later call searches the scene again.
        /// </summary>
        private BattleGround GetBattleground()
        {
            if (m_BattleGround != null) return m_BattleGround;

            GameObject bg = GameObject.FindGameObjectWithTag("BattleGround");
            m_BattleGround = bg != null ? bg.GetComponent<BattleGround>() : null;
            return m_BattleGround;
        }

        /// <summary>
        /// Uses the cached UiManager or, only when a main camera exists, fetches it from Global.
        /// Without a main camera it returns null and caches nothing.
        /// </summary>
        private UiManager GetUiManager()
        {
            if (m_UiManager != null) return m_UiManager;

            if (Camera.main != null)
            {
                m_UiManager = Global.GetUiManager();
                return m_UiManager;
            }
            return null;
        }

        /// <summary>
        /// Opens the quest notify through the UiManager on every call, not only the first, and
        /// returns its QuestNotify component. It returns null when there is no main camera or no
        /// UiManager.
        /// </summary>
        private QuestNotify GetQuestNotify()
        {
            if (Camera.main != null)
            {
                UiManager uiManager = Global.GetUiManager();
                if (uiManager != null)
                {
                    GameObject go = uiManager.OpenNotify(UI_NAME.QUEST_NOTIFY);
                    m_Notify = go.GetComponent<QuestNotify>();
                    return m_Notify;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the cached manager if one is set; otherwise it reads the manager from the main
        /// camera on each call without storing it.
        /// </summary>
        private MainSceneManager GetMainSceneManager()
        {
            if (m_MainsceneManager != null) return m_MainsceneManager;

            if (Camera.main != null)
            {
                return Camera.main.GetComponent<MainSceneManager>();
            }
            return null;
        }

        /// <summary>
        /// Reports whether ee is in c's queue and then empties the whole queue either way, so each
        /// call consumes every pending event for c. Example: checking [NOTIFY_END, BOSS_DIE] for
        /// BOSS_DIE returns true, and checking the same queue for BOSS_FIGHT_START returns false;
        /// both calls leave it empty.
        /// </summary>
        private bool CheckEvent(ChallengeEvent ee, Challenges c)
        {
            bool rst = false;
            foreach (ChallengeEvent e in m_EventQueues[(int)c])
            {
                if (e == ee)
                {
                    rst = true;
                    break;
                }
            }
            m_EventQueues[(int)c].Clear();
            return rst;
        }

        private void MainThread_onBattleResult(Beltefen.BattleType type, Beltefen.BattleVictor victor)
        {

        }

        /// <summary>
        /// Queues BOSS_FIGHT_START for the timed-kill challenge only when the fight's boss config
        /// id is 1006; every other fight adds nothing.
        /// </summary>
        private void MainThread_onBattleStart(Beltefen.BattleType type, int altarId, int bossId, int bossConfigId)
        {
            if (bossConfigId == 1006)
            {
                m_EventQueues[(int)Challenges.KILL_ANDARIEL_IN_TIME].Add(ChallengeEvent.BOSS_FIGHT_START);
            }
        }

        /// <summary>
        /// Boss deaths are routed by config id: 3001 goes to the cow king challenge, and 1006, the
        /// id also checked at fight start, goes to the timed kill. Deaths with isBoss false are
        /// ignored.
        /// </summary>
        private void MainThread_onActorDie(ulong guid, bool isMonster, bool isBoss, int configId)
        {
            if (isBoss == true && configId == 3001)
            {
                m_EventQueues[(int)Challenges.KILL_COW_KING].Add(ChallengeEvent.BATTLE_COW_KING);
            }
            if (isBoss == true && configId == 1006)
            {
                m_EventQueues[(int)Challenges.KILL_ANDARIEL_IN_TIME].Add(ChallengeEvent.BOSS_DIE);
            }
        }

        private void bag_onBagEquipmentUpdate(Equipment equipment, BagManager.BAG_CHANGE_TYPE type, ItemOpType optType, int param)
        {
            if (type == BagManager.BAG_CHANGE_TYPE.BCT_ADD)
            {
            }
        }

        /// <summary>
        /// When the quest notify panel closes, NOTIFY_END is added to every challenge's queue, not
        /// only the one whose notify was shown. A handler waiting at its notify step therefore
        /// takes any such close as its own.
        /// </summary>
        void m_UiManager_onPanelOpenClose(bool isOpen, UI_NAME panelName)
        {
            if (isOpen == false && panelName == UI_NAME.QUEST_NOTIFY)
            {
                for(int i = 0; i < (int)Challenges.MAX_CHALLENGE; ++ i)
                {
                    m_EventQueues[i].Add(ChallengeEvent.NOTIFY_END);
                }
            }
        }

        /// <summary>
        /// Battle events are hooked only if a BattleGround-tagged object exists when this runs. The
        /// callbacks write into the queues, so Init must already have run. m_Initialed is set last,
        /// and that is what lets Update start running handlers.
        /// </summary>
        public void PostInit()
        {
            m_UiManager = Global.GetUiManager();
            m_UiManager.onPanelOpenClose += new UiManager.PanelOpenCloseNotify(m_UiManager_onPanelOpenClose);
            if (GetBattleground() != null)
            {
                GetBattleground().onBattleStart += new BattleGround.BattleStartNotify(MainThread_onBattleStart);
                GetBattleground().onBattleResult += new BattleGround.BattleResultNotify(MainThread_onBattleResult);
                GetBattleground().onActorDie += new BattleGround.BattleActorDieNotify(MainThread_onActorDie);
            }
            m_Initialed = true;
        }

        /// <summary>
        /// Replaces every data object, so done goes back to 0 until SetChallengeData runs again;
        /// m_DetailStep is left as it was. The text, targets and suggested levels are filled in,
        /// and the handler tables are installed last.
        /// </summary>
        public void Init()
        {
            for (int i = 0; i < (int)Challenges.MAX_CHALLENGE; ++i)
            {
                m_ChallengeData[i] = new ChallengeQuestData();
                m_EventQueues[i] = new List<ChallengeEvent>();
            }
            m_Notify = null;
            m_ChallengeData[(int)Challenges.KILL_COW_KING].name = "杀死奶牛王";
            m_ChallengeData[(int)Challenges.KILL_COW_KING].goalString = "在奶牛关的战斗中，战胜奶牛王";
            m_ChallengeData[(int)Challenges.KILL_COW_KING].goalInt = 1;
            m_ChallengeData[(int)Challenges.KILL_COW_KING].nowInt = 0;
            m_ChallengeData[(int)Challenges.KILL_COW_KING].suggestLevel = 18;

            m_ChallengeData[(int)Challenges.KILL_ANDARIEL_IN_TIME].name = "闪电击杀";
            // GetChallengeInfo fills {0:d} with goalInt, so this text shows 10, the same value the
            // timed-kill handler uses as its limit in seconds.
            m_ChallengeData[(int)Challenges.KILL_ANDARIEL_IN_TIME].goalString = "在{0:d}秒钟之内杀死安达利尔";
            m_ChallengeData[(int)Challenges.KILL_ANDARIEL_IN_TIME].goalInt = 10;
            m_ChallengeData[(int)Challenges.KILL_ANDARIEL_IN_TIME].nowInt = 0;
            m_ChallengeData[(int)Challenges.KILL_ANDARIEL_IN_TIME].suggestLevel = 20;

            m_ChallengeData[(int)Challenges.HELL_GATE_LEVEL3].name = "谁入地狱？";
            m_ChallengeData[(int)Challenges.HELL_GATE_LEVEL3].goalString = "通关地狱之门第{0:d}层";
            m_ChallengeData[(int)Challenges.HELL_GATE_LEVEL3].goalInt = 3;
            m_ChallengeData[(int)Challenges.HELL_GATE_LEVEL3].nowInt = 0;
            m_ChallengeData[(int)Challenges.HELL_GATE_LEVEL3].suggestLevel = 22;

            m_ChallengeData[(int)Challenges.BLACK_SHOPPING].name = "有本事你别进来";
            m_ChallengeData[(int)Challenges.BLACK_SHOPPING].goalString = "在神秘商店购买一件商品";
            m_ChallengeData[(int)Challenges.BLACK_SHOPPING].goalInt = 1;
            m_ChallengeData[(int)Challenges.BLACK_SHOPPING].nowInt = 0;
            // A suggestLevel of -1, used here and for several challenges below, is passed out
            // unchanged as the level by GetChallengeInfo.
            m_ChallengeData[(int)Challenges.BLACK_SHOPPING].suggestLevel = -1;

            m_ChallengeData[(int)Challenges.ARENA_WIN].name = "与人斗其乐无穷";
            m_ChallengeData[(int)Challenges.ARENA_WIN].goalString = "在竞技场中获得一次胜利";
            m_ChallengeData[(int)Challenges.ARENA_WIN].goalInt = 1;
            m_ChallengeData[(int)Challenges.ARENA_WIN].nowInt = 0;
            m_ChallengeData[(int)Challenges.ARENA_WIN].suggestLevel = 16;

            m_ChallengeData[(int)Challenges.LEVEL_5_GEM].name = "100克拉";
            m_ChallengeData[(int)Challenges.LEVEL_5_GEM].goalString = "合成一颗{0:d}级的宝石";
            m_ChallengeData[(int)Challenges.LEVEL_5_GEM].goalInt = 5;
            m_ChallengeData[(int)Challenges.LEVEL_5_GEM].nowInt = 0;
            m_ChallengeData[(int)Challenges.LEVEL_5_GEM].suggestLevel = -1;

            m_ChallengeData[(int)Challenges.FORGE_UNIQE].name = "这是暗金色，不是铁锈";
            m_ChallengeData[(int)Challenges.FORGE_UNIQE].goalString = "在铁匠铺中锻造一件暗金装备";
            m_ChallengeData[(int)Challenges.FORGE_UNIQE].goalInt = 1;
            m_ChallengeData[(int)Challenges.FORGE_UNIQE].nowInt = 0;
            m_ChallengeData[(int)Challenges.FORGE_UNIQE].suggestLevel = -1;

            m_ChallengeData[(int)Challenges.ENHANCE_EQUIPMENT_12].name = "宝剑锋从磨砺出";
            m_ChallengeData[(int)Challenges.ENHANCE_EQUIPMENT_12].goalString = "把一件装备强化到{0:d}级";
            m_ChallengeData[(int)Challenges.ENHANCE_EQUIPMENT_12].goalInt = 12;
            m_ChallengeData[(int)Challenges.ENHANCE_EQUIPMENT_12].nowInt = 0;
            m_ChallengeData[(int)Challenges.ENHANCE_EQUIPMENT_12].suggestLevel = -1;

            m_ChallengeData[(int)Challenges.MONSTER_PET_QUEST].name = "一定要当老板";
            m_ChallengeData[(int)Challenges.MONSTER_PET_QUEST].goalString = "指挥苦力去完成一个跑腿任务";
            m_ChallengeData[(int)Challenges.MONSTER_PET_QUEST].goalInt = 1;
            m_ChallengeData[(int)Challenges.MONSTER_PET_QUEST].nowInt = 0;
            m_ChallengeData[(int)Challenges.MONSTER_PET_QUEST].suggestLevel = 22;

            m_ChallengeData[(int)Challenges.KILL_TED_BARE].name = "可爱也是罪";
            m_ChallengeData[(int)Challenges.KILL_TED_BARE].goalString = "完成一次彩虹关副本，并在其中击败泰迪熊Boss";
            m_ChallengeData[(int)Challenges.KILL_TED_BARE].goalInt = 1;
            m_ChallengeData[(int)Challenges.KILL_TED_BARE].nowInt = 0;
            m_ChallengeData[(int)Challenges.KILL_TED_BARE].suggestLevel = 30;

            InitHandler();
        }

        /// <summary>
        /// Does nothing until PostInit has run. This class is not a MonoBehaviour, so its owner
        /// must call this method, and each call moves every handler forward by at most one step.
        /// </summary>
        public void Update()
        {
            if (!m_Initialed)
            {
                return;
            }
            UpdateHandler();
        }

        /// <summary>
        /// Marks an open challenge (done 0) as completed and reports it with reward_index -1. At
        /// done 1 or 2 it returns at once, so repeated calls send only one request. Unlike IsDone,
        /// it does not check the range of challenge.
        /// </summary>
        private void SetDone(Challenges challenge)
        {
            if (m_ChallengeData[(int)challenge].done != 0) return;

            m_ChallengeData[(int)challenge].done = 1;
            ChallengeQuest quest = new ChallengeQuest();
            quest.id = (int)challenge;
            quest.reward_index = -1;
            Game.network.Send(quest);
        }

        /// <summary>
        /// Moves a completed, unclaimed challenge (done 1) to claimed (2) and sends the claim;
        /// calls at done 0 or 2 are ignored. For a choose-one reward, reward_index is
        /// m_RewardIndex, which is still -1 if nothing set it; any other reward sends 0.
        /// </summary>
        public void TakeReward(Challenges challenge)
        {
            if (m_ChallengeData[(int)challenge].done != 1) return;

            m_ChallengeData[(int)challenge].done = 2;
            ChallengeQuest quest = new ChallengeQuest();
            quest.id = (int)challenge;
            if (Game.Rewardsmgr.IsReward4Choose1(PlayerRewardsType.CHALLENGE_QUEST, (int)challenge))
            {
                quest.reward_index = m_RewardIndex;
            }
            else
            {
                quest.reward_index = 0;
            }
            Game.network.Send(quest);
        }

        /// <summary>
        /// Returns the challenge to open and its handler to step 0. It does not clear the event
        /// queue and sends nothing to the server.
        /// </summary>
        public void ClearChallenge(Challenges step)
        {
            m_ChallengeData[(int)step].done = 0;
            m_DetailStep[(int)step] = 0;
        }

        /// <summary>
        /// True only once the reward is taken (done 2); a completed but unclaimed challenge still
        /// counts as not done. Values outside KILL_COW_KING up to MAX_CHALLENGE minus one return
        /// false.
        /// </summary>
        public bool IsDone(Challenges step)
        {
            if (step >= Challenges.KILL_COW_KING && step < Challenges.MAX_CHALLENGE)
            {
                return m_ChallengeData[(int)step].done == 2;
            }
            return false;
        }

        /// <summary>
        /// The outputs default to empty strings and level -1, and they keep those values when it
        /// returns false for an out-of-range step. On the missing-name path questName can be left
        /// null. The goal is goalString formatted with goalInt: the timed kill's {0:d} becomes 10,
        /// while strings with no placeholder pass through string.Format unchanged.
        /// </summary>
        public bool GetChallengeInfo(Challenges step, out string questName, out string questGoal, out int level, out string reward)
        {
            questName = string.Empty;
            questGoal = string.Empty;
            level = -1;
            reward = string.Empty;
            if (step >= Challenges.KILL_COW_KING && step < Challenges.MAX_CHALLENGE)
            {
                questName = m_ChallengeData[(int)step].name;
                if (questName == null)
                {
                    Game.GameLog(DEBUG_LOG_MODULE.UNKNOWN, "no name for challenge " + step);
                    return false;
                }
                questGoal = string.Format(m_ChallengeData[(int)step].goalString, m_ChallengeData[(int)step].goalInt);
                level = m_ChallengeData[(int)step].suggestLevel;
                reward = Game.Rewardsmgr.GetRewardString(PlayerRewardsType.CHALLENGE_QUEST, (int)step);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Derives each done value from bit i of two player bitmaps. Completion bit clear and
        /// reward bit clear gives 0, completion bit set with reward bit clear gives 1, and any
        /// state with the reward bit set gives 2. Example: i = 3 uses mask 8, so a completion map
        /// of 0b1000 with a reward map of 0 yields done 1.
        /// </summary>
        public void SetChallengeData()
        {
            for (int i = 0; i < (int)Challenges.MAX_CHALLENGE; ++i)
            {
                // 1L keeps the shift in 64 bits, so indexes up to 63 each map to their own bit.
                long mask = 1L << i;
                long bit = Game.player.m_ChallengeBitMap & mask;
                long bit2 = Game.player.m_ChallengeTakeRewardBitMap & mask;
                if (bit == 0 && bit2 == 0)
                {
                    m_ChallengeData[i].done = 0;
                }
                else if (bit != 0 && bit2 == 0)
                {
                    m_ChallengeData[i].done = 1;
                }
                else
                {
                    m_ChallengeData[i].done = 2;
                }
            }
        }

        /// <summary>
        /// Runs each installed handler once per call and skips challenges whose reward is taken.
        /// Exceptions are logged handler by handler, so one failing challenge does not stop the
        /// others in the same pass.
        /// </summary>
        private void UpdateHandler()
        {
            for (int i = 0; i < (int)Challenges.MAX_CHALLENGE; ++i)
            {
                if (m_HandlerArray[i] != null && m_ChallengeData[i].done != 2)
                {
                    try
                    {
                        m_HandlerArray[i]();
                    }
                    catch (System.Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }

        /// <summary>
        /// Pairs each challenge slot with its per-frame handler and its help action. A slot left
        /// unset stays null, and UpdateHandler and HelpChallenge both skip it.
        /// </summary>
        private void InitHandler()
        {
            m_HandlerArray[(int)Challenges.KILL_COW_KING] = ProcessKillCowKing;
            m_HandlerArray[(int)Challenges.KILL_ANDARIEL_IN_TIME] = ProcessAndariel;
            m_HandlerArray[(int)Challenges.HELL_GATE_LEVEL3] = ProcessHellGate;
            m_HandlerArray[(int)Challenges.BLACK_SHOPPING] = ProcessBuyEquipment;
            m_HandlerArray[(int)Challenges.ARENA_WIN] = ProcessArenaWin;
            m_HandlerArray[(int)Challenges.LEVEL_5_GEM] = ProcessLevel5Gem;
            m_HandlerArray[(int)Challenges.FORGE_UNIQE] = ProcessForgeUnique;
            m_HandlerArray[(int)Challenges.ENHANCE_EQUIPMENT_12] = ProcessEnhanceEquipment;
            m_HandlerArray[(int)Challenges.MONSTER_PET_QUEST] = ProcessMonsterPetQuest;
            m_HandlerArray[(int)Challenges.KILL_TED_BARE] = ProcessTedBare;
            m_HelpArray[(int)Challenges.KILL_COW_KING] = HelpKillCowKing;
            m_HelpArray[(int)Challenges.KILL_ANDARIEL_IN_TIME] = HelpKillAndariel;
            m_HelpArray[(int)Challenges.HELL_GATE_LEVEL3] = HelpHellGate;
            m_HelpArray[(int)Challenges.BLACK_SHOPPING] = HelpBuyEquipment;
            m_HelpArray[(int)Challenges.ARENA_WIN] = HelpArenaWin;
            m_HelpArray[(int)Challenges.LEVEL_5_GEM] = HelpLevel5Gem;
            m_HelpArray[(int)Challenges.FORGE_UNIQE] = HelpForgeUnique;
            m_HelpArray[(int)Challenges.ENHANCE_EQUIPMENT_12] = HelpEnhanceEquipment;
            m_HelpArray[(int)Challenges.MONSTER_PET_QUEST] = HelpMonsterPetQuest;
            m_HelpArray[(int)Challenges.KILL_TED_BARE] = HelpTedBare;
        }

        /// <summary>
        /// Opens the quest notify and fills it with the challenge's name, formatted goal and reward
        /// text. highDepth raises the panel depth to 160 so it draws above lower-depth panels;
        /// every call in this class uses the default false.
        /// </summary>
        private void ShowNotify(Challenges step, bool highDepth = false)
        {
            QuestNotify notify = GetQuestNotify();
            if (highDepth == true)
            {
                UIPanel panel = notify.GetComponent<UIPanel>();
                panel.depth = 160;
            }
            if (notify != null)
            {
                string questName;
                string questGoal;
                int level;
                string reward;
                GetChallengeInfo(step, out questName, out questGoal, out level, out reward);
                notify.ShowFinished(questName, questGoal,
                    reward, (int)step, PlayerRewardsType.CHALLENGE_QUEST);
            }
        }

        /// <summary>
        /// Step 0 advances at once. Step 1 waits for the cow king boss death and calls SetDone.
        /// Step 2 shows the notify, and step 3 waits for a notify close and claims the reward. At
        /// step 4 no case matches, so the handler idles, and every step costs one Update call.
        /// </summary>
        private void ProcessKillCowKing()
        {
            switch (m_DetailStep[(int)Challenges.KILL_COW_KING])
            {
                // Step 0 does not drain the queue, so a death queued before the first Update still
                // counts at step 1.
                case 0: ++m_DetailStep[(int)Challenges.KILL_COW_KING]; break;
                case 1:
                    if (CheckEvent(ChallengeEvent.BATTLE_COW_KING, Challenges.KILL_COW_KING))
                    {
                        SetDone(Challenges.KILL_COW_KING);
                        ++m_DetailStep[(int)Challenges.KILL_COW_KING];
                    }
                    break;
                case 2:
                    {
                        ShowNotify(Challenges.KILL_COW_KING);
                        ++m_DetailStep[(int)Challenges.KILL_COW_KING];
                    }
                    break;
                case 3:
                    // This CheckEvent also discards any battle events still queued; none of them
                    // matter at this step.
                    if (CheckEvent(ChallengeEvent.NOTIFY_END, Challenges.KILL_COW_KING))
                    {
                        TakeReward(Challenges.KILL_COW_KING);
                        ++m_DetailStep[(int)Challenges.KILL_COW_KING];
                    }
                    break;
            }
        }

        private void HelpKillCowKing()
        {
            Global.GetUiManager().OpenPanel(UI_NAME.COW_FARM_INFO, true);
        }

        //——————————————————————————————————————
        //闪电击杀
        private void ProcessAndariel()
        {
            // Step 0 waits for the tracked fight to start and stamps the time. Step 1 waits for
            // the boss death and completes only if it came in under goalInt seconds; otherwise it
            // falls back to 0 to wait for another fight. Steps 2 and 3 show the notify and claim
            // the reward, as for the cow king.
            switch (m_DetailStep[(int)Challenges.KILL_ANDARIEL_IN_TIME])
            {
                case 0:
                    if (CheckEvent(ChallengeEvent.BOSS_FIGHT_START, Challenges.KILL_ANDARIEL_IN_TIME))
                    {
                        // Time.time is scaled time, so the speed and tscale debug commands change
                        // how much real time the limit allows.
                        m_TimerOfKillAndariel = Time.time;
                        ++m_DetailStep[(int)Challenges.KILL_ANDARIEL_IN_TIME];
                    }
                    break;
                case 1:
                    // A new fight, after one lost or left, times from its own start.
                    if (m_EventQueues[(int)Challenges.KILL_ANDARIEL_IN_TIME].Contains(ChallengeEvent.BOSS_FIGHT_START))
                    {
                        m_TimerOfKillAndariel = Time.time;
                    }
                    // This has to come after the Contains check above, because CheckEvent empties
                    // the queue, any BOSS_FIGHT_START included.
                    if (CheckEvent(ChallengeEvent.BOSS_DIE, Challenges.KILL_ANDARIEL_IN_TIME))
                    {
                        // Example: a start at 100.0 and a death at 108.5 give 8.5, which is under
                        // 10, so the challenge is done. A death at 110.0 gives exactly 10, which
                        // fails the strict less-than and resets to step 0.
                        if (Time.time - m_TimerOfKillAndariel < m_ChallengeData[(int)Challenges.KILL_ANDARIEL_IN_TIME].goalInt)
                        {
                            SetDone(Challenges.KILL_ANDARIEL_IN_TIME);
                            ++m_DetailStep[(int)Challenges.KILL_ANDARIEL_IN_TIME];
                        }
                        else
                        {
                            // Back at step 0, only a new BOSS_FIGHT_START restarts the timer; one
                            // already consumed by the CheckEvent above does not count again.
                            m_DetailStep[(int)Challenges.KILL_ANDARIEL_IN_TIME] = 0;
                        }
                    }
                    break;
                case 2:
                    {
                        ShowNotify(Challenges.KILL_ANDARIEL_IN_TIME);
                        ++m_DetailStep[(int)Challenges.KILL_ANDARIEL_IN_TIME];
                    }
                    break;
                case 3:
                    if (CheckEvent(ChallengeEvent.NOTIFY_END, Challenges.KILL_ANDARIEL_IN_TIME))
                    {
                        TakeReward(Challenges.KILL_ANDARIEL_IN_TIME);
                        ++m_DetailStep[(int)Challenges.KILL_ANDARIEL_IN_TIME];
                    }
                    break;
            }
        }

        /// <summary>
        /// Starts a boss challenge battle through the player and switches the main UI to its battle
        /// tab.
        /// </summary>
        private void HelpKillAndariel()
        {
            Game.player.GoBattle(BattleType.BOSS_CHALLENGE, 7);
            Global.GetMainUi().SetTab("battle");
        }

        //——————————————————————————————————————
        //谁入地狱
        private void ProcessHellGate()
        {

        }

        /// <summary>
        /// Opens the info panel and goes straight to its fight tab. The object OpenPanel returns
        /// must carry a BabelInfo component.
        /// </summary>
        private void HelpHellGate()
        {
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.BABEL_INFO, true);
            BabelInfo babelInfo = go.GetComponent<BabelInfo>();
            babelInfo.OnFightTabClicked();
        }

        //——————————————————————————————————————
        //有本事你别进来
        private void ProcessBuyEquipment()
        {

        }

        private void HelpBuyEquipment()
        {
            Global.GetUiManager().OpenPanel(UI_NAME.CRYSTAL_STORE, true);
        }

        //——————————————————————————————————————
        //与人斗其乐无穷
        private void ProcessArenaWin()
        {

        }

        /// <summary>
        /// Opens the arena panel and switches it to its PvP tab. The returned object must carry an
        /// Arena component.
        /// </summary>
        private void HelpArenaWin()
        {
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.ARENA, true);
            Arena arena = go.GetComponent<Arena>();
            arena.OnPvpTabClicked();
        }

        //——————————————————————————————————————
        //100 克拉
        private void ProcessLevel5Gem()
        {

        }

        /// <summary>
        /// Opens the same panel that HelpEnhanceEquipment opens.
        /// </summary>
        private void HelpLevel5Gem()
        {
            Global.GetUiManager().OpenPanel(UI_NAME.HORADRIC_PANEL, true);
        }

        //——————————————————————————————————————
        //这是暗金色，不是铁锈
        private void ProcessForgeUnique()
        {

        }

        private void HelpForgeUnique()
        {
            Game.GameLogError("Help!!!");
        }

        //——————————————————————————————————————
        //宝剑锋从磨砺出
        private void ProcessEnhanceEquipment()
        {

        }

        private void HelpEnhanceEquipment()
        {
            Global.GetUiManager().OpenPanel(UI_NAME.HORADRIC_PANEL, true);
        }

        //——————————————————————————————————————
        //苦力
        private void ProcessMonsterPetQuest()
        {

        }

        private void HelpMonsterPetQuest()
        {
            Game.GameLogError("Help!!!");
        }

        //——————————————————————————————————————
        //泰迪熊
        private void ProcessTedBare()
        {

        }

        private void HelpTedBare()
        {
            Global.GetUiManager().OpenPanel(UI_NAME.RAINBOW_FARM_INFO, true);
        }
        /// <summary>
        /// Records the challenge as current first, even when it has no help action. It then runs
        /// the help action and logs exceptions instead of throwing them.
        /// </summary>
        public void HelpChallenge(Challenges challenge)
        {
            m_nCurrentChallenge = (int)challenge;
            if (m_HelpArray[(int)challenge] != null)
            {
                try
                {
                    m_HelpArray[(int)challenge]();
                }
                catch(System.Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
        /// <summary>
        /// Forwards a reward click to the rewards manager under the challenge reward type; step is
        /// the challenge index as an int.
        /// </summary>
        public void OnRewardClicked(int step)
        {
            Game.Rewardsmgr.OnRewardClicked(PlayerRewardsType.CHALLENGE_QUEST, step);
        }
    }
}
