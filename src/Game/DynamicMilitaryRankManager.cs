/*
 * Holds the leaders list and applies military-rank changes from the server to Game.player. A
 * MilitaryRankDataChanged field of -1 means unchanged. Each other field is written into the player
 * and reported through onMRankDataUpdate as its UpdateType plus the difference from the old value.
 * Subscribers can therefore receive up to four callbacks per packet, in the order donate, rank,
 * prestige, reward.
 */
using System.Collections.Generic;
using Beltefen;
using dorvaVik.Network;
namespace Game
{
    public class DynamicMilitaryRankManager : IManager
    {
        public delegate void DynamicMilitaryRankUpdateHandler();
        public delegate void DynamicMilitaryDataUpdateHandler(UpdateType type, int diff);

        public event DynamicMilitaryRankUpdateHandler onLeadersUpdate;
        public event DynamicMilitaryDataUpdateHandler onMRankDataUpdate;

        /// <summary>
        /// Null until the first Leaders packet; Reset does not clear it.
        /// </summary>
        private Leaders m_LeadersData;

        public DynamicMilitaryRankManager()
        {

        }


        public void PostInit()
        {

        }

        public void Reset()
        {
            onLeadersUpdate = null;
            onMRankDataUpdate = null;
        }

        public void Init()
        {
            RegisterPacket(Game.realNetwork);
        }

        public void RegisterPacket(INetwork network)
        {
            network.Register<Leaders>(OnLeaders);
            network.Register<MilitaryRankDataChanged>(OnMRankDataChanges);
        }

        private void OnLeaders(Connection conn, Leaders leaders)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==========================OnLeaders");
            // Stores the whole packet so GetLeaders can read its leaders list later.
            m_LeadersData = leaders;
            if (onLeadersUpdate != null)
            {
                onLeadersUpdate();
            }
        }

        private void OnMRankDataChanges(Connection conn, MilitaryRankDataChanged changes)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==========================OnMRankDataChanges");
            // A value of -1 marks the field as not sent.
            if (changes.donate_today != -1)
            {
                var oldvalue = Game.player.m_HasDonateToday;
                Game.player.m_HasDonateToday = changes.donate_today;
                // diff is the new value minus the old one, so it can be zero or negative. For
                // example, prestige going from 120 to 150 reports +30.
                var diff = Game.player.m_HasDonateToday - oldvalue;
                if (onMRankDataUpdate != null)
                {
                    onMRankDataUpdate(UpdateType.DONATE_TODAY, diff);
                }
            }
            if (changes.military_rank != -1)
            {
                var oldvalue = Game.player.m_MilitaryRank;
                Game.player.m_MilitaryRank = changes.military_rank;
                var diff = Game.player.m_MilitaryRank - oldvalue;
                if (onMRankDataUpdate != null)
                {
                    onMRankDataUpdate(UpdateType.RANK, diff);
                }
            }
            if (changes.player_prestige != -1)
            {
                var oldvalue = Game.player.m_Prestige;
                Game.player.m_Prestige = changes.player_prestige;
                var diff = Game.player.m_Prestige - oldvalue;
                if (onMRankDataUpdate != null)
                {
                    onMRankDataUpdate(UpdateType.PRESTIGE, diff);
                }
            }
            if (changes.take_mrank_reward_today!=-1)
            {
                var oldvalue = Game.player.m_HasTakeMilitaryRewardToday;
                Game.player.m_HasTakeMilitaryRewardToday = changes.take_mrank_reward_today;
                var diff = Game.player.m_HasTakeMilitaryRewardToday - oldvalue;
                if (onMRankDataUpdate != null)
                {
                    onMRankDataUpdate(UpdateType.TAKE_REWORD, diff);
                }
            }
        }

        /// <summary>
        /// Returns null before any Leaders packet; otherwise returns the packet's own list.
        /// </summary>
        public List<Beltefen.Leader> GetLeaders()
        {
            if (m_LeadersData == null)
                return null;
            else
                return m_LeadersData.leaders;
        }

        /// <summary>
        /// DONATE is an alias of DONATE_TODAY, so both equal 0 and compare equal. RANK through
        /// OTHER take the values 1 to 4.
        /// </summary>
        public enum UpdateType
        {
            DONATE_TODAY = 0,
            RANK,
            PRESTIGE,
            TAKE_REWORD,
            OTHER,
            DONATE = DONATE_TODAY,
        }
    }
}
