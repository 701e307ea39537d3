/*
 * Caches arena state pushed by the server and lets UI code read it and subscribe to change events.
 * Init registers one handler per packet type on Game.realNetwork. Each handler replaces or merges
 * its cache and then raises the matching event if anyone has subscribed. Competition packets also
 * feed their embedded actor lists into the shared m_ArenaActors dictionary, so FindArenaData can
 * resolve actors from either the competition packet or the standalone actors packet. Hours-arena
 * opponents are wrapped in HoursOpponentPlayer and sorted ascending by fight value, and later
 * battle results patch the win flag and counters in place. The getters hand out the live lists,
 * not copies.
 */
using System;
using System.Collections.Generic;
using Beltefen;
using dorvaVik.Network;

namespace Game
{
    /// <summary>
    /// Client-side record of one hours-arena opponent. CompareTo orders by fight_value alone, so
    /// List.Sort puts the weakest opponent first.
    /// </summary>
    public class HoursOpponentPlayer : IComparable<HoursOpponentPlayer>
    {
        public ulong player_guid;
        public List<int> actor_profession;
        public string name;
        public int fight_value;
        public int win;

        /// <summary>
        /// Copies the fields by assignment, so actor_profession refers to the same list object as
        /// the packet's.
        /// </summary>
        public HoursOpponentPlayer(HoursArenaOpponentPlayer data)
        {
            player_guid = data.player_guid;
            actor_profession = data.actor_profession;
            name = data.name;
            fight_value = data.fight_value;
            win = data.win;
        }

        /// <summary>
        /// A null argument ranks below any instance, because the method returns 1. Equal fight
        /// values compare as 0 whatever the other fields hold, so the unstable List.Sort may
        /// reorder ties. Example: 900 against 1200 gives -1.
        /// </summary>
        public int CompareTo(HoursOpponentPlayer compareTo)
        {
            if (compareTo == null)
            {
                return 1;
            }
            else
            {
                if (fight_value == compareTo.fight_value)
                {
                    return 0;
                }
                else if (fight_value > compareTo.fight_value)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
        }
    }

    public class DynamicAreaManager : IManager
    {              
        public delegate void DynamicArenaUpdateHandler();
        public delegate void PlayerArenaChangeHandler();
        public delegate void PlayerHoursCompetitionChangeHandler();

        public event DynamicArenaUpdateHandler onTopListUpdate;
        public event DynamicArenaUpdateHandler onCompetitionListUpdate;
        public event PlayerArenaChangeHandler OnPlayerArenaChange;
        public event PlayerHoursCompetitionChangeHandler OnHoursCompetitionChange;

        /// <summary>
        /// Replaced wholesale by each ArenaTopList packet.
        /// </summary>
        private List<ArenaPlayer> m_Toplist;
        /// <summary>
        /// Starts as an empty ArenaPlayer, so the Get_Now* getters and OnSelfArenaCompetition can
        /// read it before the first SelfArenaCompetition packet.
        /// </summary>
        private ArenaPlayer m_MyselfArenaData;
        private List<ArenaPlayer> m_CompetitionList;
        private List<HoursOpponentPlayer> m_HoursCompetitionList;
        /// <summary>
        /// Stays null until the first ArenaLogList packet, so GetArenaLogList can return null.
        /// </summary>
        private List<Beltefen.ArenaLog> m_ArenaLogList;
        /// <summary>
        /// Keyed by actor_guid. Entries are added or overwritten, and Reset leaves this dictionary
        /// untouched.
        /// </summary>
        private Dictionary<ulong, ArenaActor> m_ArenaActors;

        public int m_HoursWinTimes;
        /// <summary>
        /// Holds the packet's pvp_refreshtime divided by ten; see OnHoursArenaCompetition.
        /// </summary>
        public float m_HoursPvpRefreshTime;
        public int m_HoursPvpChallengetimes;

        public DynamicAreaManager()
        {
            m_Toplist = new List<ArenaPlayer>();
            m_MyselfArenaData = new ArenaPlayer();
            m_CompetitionList = new List<ArenaPlayer>();
            m_HoursCompetitionList = new List<HoursOpponentPlayer>();
            m_ArenaActors = new Dictionary<ulong, ArenaActor>();
        }

        public void PostInit()
        {
        }

        /// <summary>
        /// Empties the three player lists and clears three of the event subscriptions.
        /// m_MyselfArenaData, m_ArenaActors, m_ArenaLogList and the last_* values keep their
        /// contents.
        /// </summary>
        public void Reset()
        {
            onTopListUpdate = null;
            onCompetitionListUpdate = null;
            OnHoursCompetitionChange = null;
            m_Toplist.Clear();
            m_CompetitionList.Clear();
            m_HoursCompetitionList.Clear();
        }

        public void Init()
        {
            RegisterPacket(Game.realNetwork);
        }

        /// <summary>
        /// Taking the network as a parameter lets the same handlers bind to any INetwork. Init
        /// supplies Game.realNetwork.
        /// </summary>
        public void RegisterPacket(INetwork network)
        {
            network.Register<ArenaTopList>(OnArenaTopList);
            network.Register<ArenaCompetition>(OnArenaCompetitionList);
            network.Register<ArenaActors>(OnArenaActors);
            network.Register<SelfArenaCompetition>(OnSelfArenaCompetition);
            network.Register<ArenaLogList>(OnArenaLogList);

            network.Register<HoursArenaCompetition>(OnHoursArenaCompetition);
        }

        private void OnArenaTopList(Connection conn, ArenaTopList topList)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==========================ArenaTopList");
            // Replaces the cached list with the packet's own list rather than copying its entries.
            m_Toplist = topList.top_list;
            if (onTopListUpdate != null)
            {
                onTopListUpdate();
            }
        }
         
        private void OnArenaCompetitionList(Connection conn, ArenaCompetition competitionList)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==========================ArenaCompetition");
            m_CompetitionList = competitionList.competitions;
            // Each competitor carries its actors. Merging them into m_ArenaActors before raising
            // the event lets subscribers look them up with FindArenaData.
            foreach (var value in m_CompetitionList)
            {
                OnArenaActors(conn, value.actors);
            }
            if (onCompetitionListUpdate != null)
            {
                onCompetitionListUpdate();
            }
        }

        /// <summary>
        /// Upserts each actor by actor_guid: an existing key is overwritten and a new key is added.
        /// With duplicates inside one packet, the last one wins.
        /// </summary>
        private void OnArenaActors(Connection conn, ArenaActors actors)
        {
            foreach (var key in actors.actor)
            {
                if (m_ArenaActors.ContainsKey(key.actor_guid))
                {
                    m_ArenaActors[key.actor_guid] = key;
                }
                else
                {
                    m_ArenaActors.Add(key.actor_guid, key);
                }
            }
        }

        private void OnHoursArenaCompetition(Connection conn, HoursArenaCompetition competitionList)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==========================HoursArenaCompetition");
            // Clearing first makes each packet a full replacement rather than an append.
            m_HoursCompetitionList.Clear();
            foreach (var val in competitionList.competitions)
            {
                HoursOpponentPlayer player = new HoursOpponentPlayer(val);
                m_HoursCompetitionList.Add(player);
            }
            // Sorts ascending by fight_value through HoursOpponentPlayer.CompareTo.
            m_HoursCompetitionList.Sort();
            m_HoursWinTimes = competitionList.win_times;
            // Divides in float, so a packet value of 35 becomes 3.5.
            m_HoursPvpRefreshTime = competitionList.pvp_refreshtime / 10.0f;
            m_HoursPvpChallengetimes = competitionList.pvp_challengetimes;
            if (OnHoursCompetitionChange != null)
            {
                OnHoursCompetitionChange();
            }
        }

        private void OnSelfArenaCompetition(Connection conn, SelfArenaCompetition self)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==========================OnSelfArenaCompetition");
            // Snapshots the current values before overwriting, so OnPlayerArenaChange subscribers
            // can compare Get_Last* with Get_Now*. On the first packet the snapshot reads from the
            // default ArenaPlayer made in the constructor.
            last_starlevel = m_MyselfArenaData.starlevel;
            last_segemt = m_MyselfArenaData.segment;
            last_rank = m_MyselfArenaData.rank;
            m_MyselfArenaData = self.myself;
            if (OnPlayerArenaChange != null)
            {
                OnPlayerArenaChange();
            }
        }

        private void OnArenaLogList(Connection conn, ArenaLogList log)
        {
            m_ArenaLogList = log.loglist;
        }

        public List<ArenaPlayer> GetTopList()
        {
            return m_Toplist;
        }

        public List<Beltefen.ArenaLog> GetArenaLogList()
        {
            return m_ArenaLogList;
        }

        public List<ArenaPlayer> GetCompetitionList()
        {
            return m_CompetitionList;
        }

        public ArenaPlayer GetMyselfArenaData()
        {
            return m_MyselfArenaData;
        }

        public List<HoursOpponentPlayer> GetHoursCompetitionList()
        {
            return m_HoursCompetitionList;
        }

        /// <summary>
        /// Scans the dictionary linearly and returns null when the guid is absent.
        /// </summary>
        public ArenaActor FindArenaData(ulong guid)
        {
            foreach (var key in m_ArenaActors)
            {
                if (key.Key == guid)
                {
                    return key.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Segment 0 means a numbered position and returns rank+1 as text, so a zero-based rank of
        /// 0 shows as 1. Segments 1 to 5 return fixed labels, and any other segment returns the
        /// unranked label.
        /// </summary>
        public string GetRank(int rank, int segment)
        {
            switch (segment)
            {
                case 0: //名次
                    return Convert.ToString(rank+1);
                case 1: //钻石
                    return "钻石";
                case 2: //黄金
                    return "黄金";
                case 3: //白银
                    return "白银";               
                case 4: //青铜
                    return "青铜";
                case 5: //黑铁
                    return "黑铁";
                default: return "未上榜";
            }
        }

        /// <summary>
        /// The result depends on m_MyselfArenaData.lastwin: a value of 1 gives "2", while any other
        /// value or a null record gives "1".
        /// </summary>
        public string GetWinReward(int segment)
        {
            string rewardString = string.Empty;
            if (m_MyselfArenaData != null)
            {
                if (m_MyselfArenaData.lastwin == 1)
                {
                    rewardString += "2";
                }
                else
                {
                    rewardString += "1";
                }
            }
            else
            {
                rewardString += "1";
            }
            return rewardString;
        }

        public int Get_NowSegment()
        {
            return m_MyselfArenaData.segment;
        }

        public int Get_LastSegment()
        {
            return last_segemt;
        }

        public int Get_NowStarLevel()
        {
            return m_MyselfArenaData.starlevel;
        }

        public int Get_LastStarLevel()
        {
            return last_starlevel;
        }

        public int Get_NowRank()
        {
            return m_MyselfArenaData.rank;
        }

        public int Get_LastRank()
        {
            return last_rank;
        }

        /// <summary>
        /// last_segemt starts at -1 while the other two start at 0, so Get_LastSegment returns -1
        /// until the first SelfArenaCompetition packet.
        /// </summary>
        private int last_starlevel = 0;
        private int last_rank = 0;
        private int last_segemt = -1;

        /// <summary>
        /// Applies a finished hours PVP battle. The challenge and win counters are overwritten from
        /// the result. On a home victory, every listed opponent whose guid matches gets win = 1.
        /// The list is not re-sorted and no event is raised.
        /// </summary>
        public void HoursPvpBattleresult(BattleVictor victor, HoursPvpBattleResult result)
        {
            m_HoursPvpChallengetimes = result.pvpchallengetimes;
            m_HoursWinTimes = result.wintimes;
            if (victor == BattleVictor.BATTLE_HOME)
            {
                foreach (var val in m_HoursCompetitionList)
                {
                    if (val.player_guid == result.opponentguid)
                    {
                        val.win = 1;
                    }
                }
            }
        }
    }
}
