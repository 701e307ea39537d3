/*
 * Loads three reward tables, for weekly sign-in, monthly sign-in and activity rewards, and answers
 * questions about them using counters and bit flags held on Game.player. Activity rows are kept
 * only when their switch equals 1. They are stored under their full activity key, such as
 * "pvp_rank|2", and counted per group. CheckActivity compares the player's counter for a function
 * type against a row's need values. CheckRewardSign walks a group's entries by numbered key and
 * reports whether any reached entry still has its claim bit clear. Each table's field stays null
 * until its load callback runs.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    public class RewardDataManager : IManager
    {
        /// <summary>
        /// Rows of the weekly sign-in table in file order, with empty rows skipped.
        /// </summary>
        private List<SignRewardData> m_weekData;
        private List<SignRewardData> m_monthData;
        /// <summary>
        /// Keyed by the full activity key, e.g. "open_server|1", and holds only rows whose switch
        /// is 1.
        /// </summary>
        private Dictionary<string, ActivityRewardData> m_ActivityRewardData;
        /// <summary>
        /// The number of kept rows per group: "open_server" with three enabled rows maps to 3.
        /// </summary>
        private Dictionary<string, int> m_ActivityRewardCount;

        public RewardDataManager()
        {
        }

        public void PostInit()
        {
        }

        public void Reset()
        {
        }

        public void Init()
        {
            // Each table fills its own field in its own callback. A getter or check called before
            // the matching callback has run sees null.
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_reward_week_sign", CallbackForLoadCsv_t_reward_week_sign);
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_reward_month_sign", CallbackForLoadCsv_t_reward_month_sign);

            // 全服活动
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_reward_activity", CallbackForLoadCsv_t_reward_activity);
        }

        /// <summary>
        /// Returns the live list, not a copy; it is null before the week table has loaded.
        /// </summary>
        public List<SignRewardData> GetWeekRewardData()
        {
            return m_weekData;
        }

        public List<SignRewardData> GetMonthRewardData()
        {
            return m_monthData;
        }

        public Dictionary<string, ActivityRewardData> GetActivityRewardData()
        {
            return m_ActivityRewardData;
        }

        /// <summary>
        /// Maps the function type to a group name, then scans every kept activity row of that
        /// group. It returns false as soon as a row of the group has a switch of zero or below, or
        /// fails CommonDefine.check_date for its begin and end dates. It returns true if at least
        /// one row of the group was found and none failed, and false if no row matched.
        /// </summary>
        public bool CheckActivityOpen(CommonDefine.eFunctionType type)
        {
            // 检測活動開啟狀態
            string rewardname = string.Empty;
            // Types without a case leave the name empty. A kept row's group is always a non-empty
            // part of its split key, so these types match no row and return false.
            switch (type)
            {
                case CommonDefine.eFunctionType.eOpenServer:
                    rewardname = "open_server";
                    break;

                case CommonDefine.eFunctionType.ePowerRace:
                    rewardname = "power_race";
                    break;

                case CommonDefine.eFunctionType.ePvpWinner:
                    rewardname = "pvp_winner";
                    break;

                case CommonDefine.eFunctionType.ePvpRank:
                    rewardname = "pvp_rank";
                    break;

                case CommonDefine.eFunctionType.eRushScene:
                    rewardname = "rush_scene";
                    break;

                case CommonDefine.eFunctionType.eGiftFriend:
                    rewardname = "gift_friend";
                    break;

                default:
                    break;
            }

            // 活動未開啟
            bool isMiss = false;

            // 檢測活動開啟時間
            foreach(var v in m_ActivityRewardData)
            {
                // With two "power_race" rows where the second fails its date check, the method
                // returns false when it reaches that row, whatever the first row says.
                if(v.Value.m_group == rewardname)
                {
                    isMiss = true;
                    if (v.Value.m_switch <= 0 || !(CommonDefine.check_date(v.Value.m_begin_date, v.Value.m_end_date)))
                    {
                        // 活動未開啟
                        return false;
                    }
                }
            }

            return isMiss;
        }

        /// <summary>
        /// True only when the row's group is the one the function type stands for. The sign-in
        /// types and every other type outside the six activity cases always give false.
        /// </summary>
        public bool CheckType(CommonDefine.eFunctionType type, ActivityRewardData data)
        {
            switch (type)
            {
                case CommonDefine.eFunctionType.eOpenServer:
                    if (data.m_group != "open_server")
                    {
                        return false;
                    }
                    break;

                case CommonDefine.eFunctionType.ePowerRace:
                    if (data.m_group != "power_race")
                    {
                        return false;
                    }
                    break;

                case CommonDefine.eFunctionType.ePvpWinner:
                    if (data.m_group != "pvp_winner")
                    {
                        return false;
                    }
                    break;

                case CommonDefine.eFunctionType.ePvpRank:
                    if (data.m_group != "pvp_rank")
                    {
                        return false;
                    }
                    break;

                case CommonDefine.eFunctionType.eRushScene:
                    if (data.m_group != "rush_scene")
                    {
                        return false;
                    }
                    break;

                case CommonDefine.eFunctionType.eGiftFriend:
                    if (data.m_group != "gift_friend")
                    {
                        return false;
                    }
                    break;

                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the player's claim bit field for the activity. In CheckRewardSign, bit i stands
        /// for the entry keyed "group|i+1". Unlisted types give 0.
        /// </summary>
        public int GetActivityFlag(CommonDefine.eFunctionType type)
        {
            switch (type)
            {
                case CommonDefine.eFunctionType.eOpenServer:
                    return Game.player.m_OpenServerRewardFlag;

                case CommonDefine.eFunctionType.ePowerRace:
                    return Game.player.m_PowerRaceRewardFlag;

                case CommonDefine.eFunctionType.ePvpWinner:
                    return Game.player.m_PvpWinnerRewardFlag;

                case CommonDefine.eFunctionType.ePvpRank:
                    return Game.player.m_PvpRankRewardFlag;

                case CommonDefine.eFunctionType.eRushScene:
                    return Game.player.m_RushSceneRewardFlag;

                case CommonDefine.eFunctionType.eGiftFriend:
                    return Game.player.m_GiftFriendRewardFlag;

                default:
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Returns the player's progress counter for the activity, which is the same value
        /// CheckActivity compares against the need values. Unlisted types give 0.
        /// </summary>
        public int GetActivityCount(CommonDefine.eFunctionType type)
        {
            switch (type)
            {
                case CommonDefine.eFunctionType.eOpenServer:
                    return Game.player.m_OpenServerRewardCount;

                case CommonDefine.eFunctionType.ePowerRace:
                    return Game.player.m_PowerRaceRewardCount;

                case CommonDefine.eFunctionType.ePvpWinner:
                    return Game.player.m_PvpWinnerRewardCount;

                case CommonDefine.eFunctionType.ePvpRank:
                    return Game.player.m_PvpRankRewardCount;

                case CommonDefine.eFunctionType.eRushScene:
                    return Game.player.m_RushSceneRewardCount;

                case CommonDefine.eFunctionType.eGiftFriend:
                    return Game.player.m_GiftFriendRewardCount;


                default:
                    break;
            }

            return 0;
        }

        /// <summary>
        /// True when at least one reward could be claimed now. For sign-ins, day i (counted from 0)
        /// counts when its bit in the sign flag is clear and i+1 does not exceed the sign reward
        /// count. For example, with m_weekSignRewardCount 3 and bits 0 and 1 set, day 2 is
        /// claimable.
        /// </summary>
        public bool CheckRewardSign(CommonDefine.eFunctionType type)
        {
            switch (type)
            {
                case CommonDefine.eFunctionType.eWeekSign:
                    // Only the first 7 bits are tested for week sign-in, and only the first 28 for
                    // month sign-in.
                    for (int i = 0; i < 7; i++)
                    {
                        if (!CommonDefine.bit_32_check(Game.player.m_weekSignFlag, i) && (i + 1) <= Game.player.m_weekSignRewardCount)
                        {
                            return true;
                        }
                    }
                    break;

                case CommonDefine.eFunctionType.eMonthSign:
                    for (int i = 0; i < 28; i++)
                    {
                        if (!CommonDefine.bit_32_check(Game.player.m_monthSignFlag, i) && (i + 1) <= Game.player.m_monthSignRewardCount)
                        {
                            return true;
                        }
                    }
                    break;

                case CommonDefine.eFunctionType.eOpenServer:
                    // Requires at least one enabled row of this group to have been loaded;
                    // otherwise the indexer throws KeyNotFoundException.
                    for (int i = 0; i < m_ActivityRewardCount["open_server"]; i++)
                    {
                        // Entries are looked up by position. With a count of 3, keys
                        // "open_server|1" to "open_server|3" are tried, and a key absent from the
                        // table is skipped.
                        string idStr = "open_server" + "|" + (i + 1);
                        if (!m_ActivityRewardData.ContainsKey(idStr))
                        {
                            continue;
                        }

                        // A reached entry is claimable only while bit i of the matching flag is 0.
                        // For example, a row needing 5 with a counter of 7 is reached, and it is
                        // claimable if bit i is clear.
                        if (CheckActivity(type, m_ActivityRewardData[idStr]))
                        {
                            if (!CommonDefine.bit_32_check(Game.player.m_OpenServerRewardFlag, i))
                            {
                                return true;
                            }
                        }
                    }
                    break;

                case CommonDefine.eFunctionType.ePowerRace:
                    // Same walk as the open-server case, using the power-race count, counter and
                    // flag.
                    for (int i = 0; i < m_ActivityRewardCount["power_race"]; i++)
                    {
                        string idStr = "power_race" + "|" + (i + 1);
                        if (!m_ActivityRewardData.ContainsKey(idStr))
                        {
                            continue;
                        }

                        if (CheckActivity(type, m_ActivityRewardData[idStr]))
                        {
                            if (!CommonDefine.bit_32_check(Game.player.m_PowerRaceRewardFlag, i))
                            {
                                return true;
                            }
                        }
                    }
                    break;

                case CommonDefine.eFunctionType.ePvpWinner:
                    // Same walk, using the pvp-winner count, counter and flag.
                    for (int i = 0; i < m_ActivityRewardCount["pvp_winner"]; i++)
                    {
                        string idStr = "pvp_winner" + "|" + (i + 1);
                        if (!m_ActivityRewardData.ContainsKey(idStr))
                        {
                            continue;
                        }

                        if (CheckActivity(type, m_ActivityRewardData[idStr]))
                        {
                            if (!CommonDefine.bit_32_check(Game.player.m_PvpWinnerRewardFlag, i))
                            {
                                return true;
                            }
                        }
                    }
                    break;

                case CommonDefine.eFunctionType.ePvpRank:
                    // Same walk, using the pvp-rank count, counter and flag.
                    for (int i = 0; i < m_ActivityRewardCount["pvp_rank"]; i++)
                    {
                        string idStr = "pvp_rank" + "|" + (i + 1);
                        if (!m_ActivityRewardData.ContainsKey(idStr))
                        {
                            continue;
                        }

                        if (CheckActivity(type, m_ActivityRewardData[idStr]))
                        {
                            if (!CommonDefine.bit_32_check(Game.player.m_PvpRankRewardFlag, i))
                            {
                                return true;
                            }
                        }
                    }
                    break;

                case CommonDefine.eFunctionType.eRushScene:
                    // Same walk, except that reaching an entry uses CheckActivity's product rule
                    // for rush-scene rows.
                    for (int i = 0; i < m_ActivityRewardCount["rush_scene"]; i++)
                    {
                        string idStr = "rush_scene" + "|" + (i + 1);
                        if (!m_ActivityRewardData.ContainsKey(idStr))
                        {
                            continue;
                        }

                        if (CheckActivity(type, m_ActivityRewardData[idStr]))
                        {
                            if (!CommonDefine.bit_32_check(Game.player.m_RushSceneRewardFlag, i))
                            {
                                return true;
                            }
                        }
                    }
                    break;

                case CommonDefine.eFunctionType.eGiftFriend:
                    // Same walk, using the gift-friend count, counter and flag.
                    for (int i = 0; i < m_ActivityRewardCount["gift_friend"]; i++)
                    {
                        string idStr = "gift_friend" + "|" + (i + 1);
                        if (!m_ActivityRewardData.ContainsKey(idStr))
                        {
                            continue;
                        }

                        if (CheckActivity(type, m_ActivityRewardData[idStr]))
                        {
                            if (!CommonDefine.bit_32_check(Game.player.m_GiftFriendRewardFlag, i))
                            {
                                return true;
                            }
                        }
                    }
                    break;


                default:
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Compares the player's counter for the type with the row's first need value, so a counter
        /// of 10 reaches a row that needs 10. Types outside the six activity cases return false.
        /// </summary>
        public bool CheckActivity(CommonDefine.eFunctionType type, ActivityRewardData data)
        {
            switch (type)
            {
                case CommonDefine.eFunctionType.eOpenServer:
                    if (Game.player.m_OpenServerRewardCount >= data.m_need_value0)
                    {
                        return true;
                    }
                    break;

                case CommonDefine.eFunctionType.ePowerRace:
                    if (Game.player.m_PowerRaceRewardCount >= data.m_need_value0)
                    {
                        return true;
                    }
                    break;

                case CommonDefine.eFunctionType.ePvpWinner:
                    if (Game.player.m_PvpWinnerRewardCount >= data.m_need_value0)
                    {
                        return true;
                    }
                    break;

                case CommonDefine.eFunctionType.ePvpRank:
                    if (Game.player.m_PvpRankRewardCount >= data.m_need_value0)
                    {
                        return true;
                    }
                    break;

                case CommonDefine.eFunctionType.eRushScene:
                    // Rush-scene rows need the product of both need values: need values 3 and 4
                    // require a counter of 12.
                    if (Game.player.m_RushSceneRewardCount >= data.m_need_value0 * data.m_need_value1)
                    {
                        return true;
                    }
                    break;

                case CommonDefine.eFunctionType.eGiftFriend:
                    if (Game.player.m_GiftFriendRewardCount >= data.m_need_value0)
                    {
                        return true;
                    }
                    break;

                default:
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Replaces m_weekData with a fresh list on every run, then adds rows in file order,
        /// skipping empty rows. A parse failure stops at that row and keeps the rows already added.
        /// </summary>
        private void CallbackForLoadCsv_t_reward_week_sign(List<Dictionary<string, string>> RewardDataDB)
        {
            m_weekData = new List<SignRewardData>();
            try
            {
                foreach (var v in RewardDataDB)
                {
                    if (v.Count == 0)
                    {
                        continue;
                    }
                    SignRewardData data = new SignRewardData(v);
                    m_weekData.Add(data);
                }
            }
            catch (Exception ex)
            {
                Game.GameLogError("reward data load failed:" + ex.ToString());
            }

            // Logged after the catch as well, so it marks the end of the callback rather than a
            // successful load.
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load reward ok");
        }

        /// <summary>
        /// Works like the week loader, but reads the month sign-in rows into m_monthData.
        /// </summary>
        private void CallbackForLoadCsv_t_reward_month_sign(List<Dictionary<string, string>> RewardDataDB)
        {
            m_monthData = new List<SignRewardData>();
            try
            {
                foreach (var v in RewardDataDB)
                {
                    if (v.Count == 0)
                    {
                        continue;
                    }
                    SignRewardData data = new SignRewardData(v);
                    m_monthData.Add(data);
                }
            }
            catch (Exception ex)
            {
                Game.GameLogError("reward data load failed:" + ex.ToString());
            }

            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load reward ok");
        }

        /// <summary>
        /// Rebuilds both activity maps from scratch. Rows whose switch is not 1 are dropped here,
        /// so they never appear in lookups or counts.
        /// </summary>
        private void CallbackForLoadCsv_t_reward_activity(List<Dictionary<string, string>> RewardDataDB)
        {
            m_ActivityRewardData = new Dictionary<string, ActivityRewardData>();
            m_ActivityRewardCount = new Dictionary<string, int>();
            try
            {
                foreach (var v in RewardDataDB)
                {
                    if (v.Count == 0)
                    {
                        continue;
                    }
                    ActivityRewardData data = new ActivityRewardData(v);
                    if (data.m_switch == 1)
                    {
                        // Dictionary.Add throws on a repeated activity key. The exception lands in
                        // the catch and ends the load at that row, and earlier rows stay.
                        m_ActivityRewardData.Add(data.m_activityKey, data);


                        // The group's count grows by one for each kept row; this count bounds the
                        // loops in CheckRewardSign.
                        if (m_ActivityRewardCount.ContainsKey(data.m_group))
                        {
                            m_ActivityRewardCount[data.m_group]++;
                        }
                        else
                        {
                            m_ActivityRewardCount.Add(data.m_group, 1);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Game.GameLogError("activity reward data load failed:" + ex.ToString());
            }

            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load activity reward ok");
        }
    }
}
