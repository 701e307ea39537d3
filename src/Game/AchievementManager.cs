/*
 * Loads the achievement table from a CSV in an asset bundle and answers lookups on it. Init only
 * asks the loader for the table; the callback turns each non-empty row into an Achievement, files
 * it under its group and files the group under its class. It also adds the row's points into
 * per-class and per-group totals and tracks each group's highest level. Every getter reads only
 * these structures, so they return null or zero until the callback has run.
 */
using Beltefen;
using System;
using System.Collections.Generic;
using dorvaVik.Network;

namespace Game
{
    using UnityEngine;
    using System.Collections.Generic;
    using Beltefen;
    public class Achievement
    {
        /// <summary>
        /// Every listed column must be present and, where converted, numeric; a missing key or bad
        /// number throws, which the loading callback catches and which ends that load.
        /// </summary>
        public Achievement(Dictionary<string, string> data)
        {
            this.id = Convert.ToInt32(data["id"]);
            this.name = data["name"];
            this.description = data["description"];
            this.achievement_class = (AchievementClass)Convert.ToInt32(data["class"]);
            this.group = Convert.ToInt32(data["group"]);
            this.level = Convert.ToInt32(data["level"]);
            this.value = Convert.ToInt32(data["value"]);
            this.achieve = Convert.ToInt32(data["achieve"]);
            this.coin = Convert.ToInt32(data["coin"]);
            this.diamond = Convert.ToInt32(data["diamond"]);
            this.exp = Convert.ToInt32(data["expvalue"]);
            // Builds the reward text from the three currency fields, skipping any that are 0 or
            // -1; for coin 100, diamond 0 and exp 50 the result is "(G)*100 (EXP)*50 " with a
            // trailing space, and with all three absent it stays empty.
            this.reward = string.Empty;
            if (this.coin != -1 && this.coin != 0)
            {
                this.reward = this.reward + "(G)*" + this.coin.ToString() + " ";
            }
            if (this.diamond != -1 && this.diamond != 0)
            {
                this.reward = this.reward + "(C)*" + this.diamond.ToString() + " ";
            }
            if (this.exp != -1 && this.exp != 0)
            {
                this.reward = this.reward + "(EXP)*" + this.exp.ToString() + " ";
            }
            // Fills the five reward slots from columns rewardid_1..rewardid_5 and
            // rewardcount_1..rewardcount_5, so array index i holds column i+1.
            for (int i = 0; i <= 4; i++)
            {
                this.rewardid[i] = Convert.ToInt32(data["rewardid_" + (i + 1).ToString()]);
                this.rewardcount[i] = Convert.ToInt32(data["rewardcount_" + (i + 1).ToString()]);
            }
        }
        public int id;
        public string name;
        public string description;
        public AchievementClass achievement_class;
        public int group;
        public int level;
        public int value;
        public int achieve;
        public int coin;
        public int diamond;
        public int exp;
        public string reward;
        /// <summary>
        /// Fixed at five entries to match the constructor loop; the two arrays are parallel, so
        /// rewardid[i] pairs with rewardcount[i].
        /// </summary>
        public int[] rewardid = new int[5];
        public int[] rewardcount = new int[5];
    }

    public class AchievementManager : IManager
    {
        /// <summary>
        /// Group id to its rows, kept in the order they appear in the table.
        /// </summary>
        private Dictionary<int, List<Achievement>> m_AchievementGroup = new Dictionary<int, List<Achievement>>();
        /// <summary>
        /// Class to the distinct group ids seen in it, in first-seen order.
        /// </summary>
        private Dictionary<AchievementClass, List<int>> m_GroupInClass = new Dictionary<AchievementClass, List<int>>();
        /// <summary>
        /// Sum of achieve points per class, indexed by the class's integer value.
        /// </summary>
        private int[] m_AchievementClassPoint = new int[6];
        /// <summary>
        /// Per-group total of achieve points, and on the next field the highest level, both indexed
        /// directly by group id; the getters return 0 for ids of 201 or more.
        /// </summary>
        private int[] m_AchievementGroupPoint = new int[201];
        private int[] m_AchievementGroupMaxLevel = new int[201];

        public void PostInit()
        {
        }

        public void Reset()
        {
        }

        public void Init()
        {
            // Only registers the table load; the lookups are filled by
            // CallbackForLoadCsv_t_achievement.
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_achievement", new LoadAssetsSync.LoadCsvCallback(this.CallbackForLoadCsv_t_achievement));
        }

        public List<Achievement> GetAchievementGroup(int group)
        {
            // Returns the stored list itself, so callers share the manager's data; null means no
            // row had this group.
            if (!this.m_AchievementGroup.ContainsKey(group))
            {
                return null;
            }
            return this.m_AchievementGroup[group];
        }

        public Achievement GetAchievement(int group, int level)
        {
            // Linear scan of the group's rows; returns the first whose level matches, or null when
            // either the group or the level is absent.
            List<Achievement> achievementGroup = this.GetAchievementGroup(group);
            if (achievementGroup != null)
            {
                foreach (Achievement achievement in achievementGroup)
                {
                    if (achievement.level == level)
                    {
                        return achievement;
                    }
                }
            }
            return null;
        }

        public List<int> GetAchievementGroupInClass(AchievementClass aclass)
        {
            if (!this.m_GroupInClass.ContainsKey(aclass))
            {
                return null;
            }
            return this.m_GroupInClass[aclass];
        }

        /// <summary>
        /// Cumulative points up to and including a level: for a group whose levels 1, 2, 3 give 10,
        /// 20, 30 points, level 2 yields 30 and level 0 yields 0. Row order does not matter since
        /// every row is tested.
        /// </summary>
        public int GetAchievementPoint(int group, int level)
        {
            int point = 0;
            if (!this.m_AchievementGroup.ContainsKey(group))
            {
                return 0;
            }
            foreach (Achievement achievement in this.m_AchievementGroup[group])
            {
                if (achievement.level <= level)
                {
                    point += achievement.achieve;
                }
            }
            return point;
        }

        public int GetFullGroupAchievementPoint(int group)
        {
            // Reads the total built at load time, which equals GetAchievementPoint at the group's
            // maximum level; an unloaded group reads as 0.
            if (group >= 201)
            {
                return 0;
            }
            return this.m_AchievementGroupPoint[group];
        }

        public int GetFullClassAchievementPoint(int aclass)
        {
            if (aclass >= 6)
            {
                return 0;
            }
            return this.m_AchievementClassPoint[aclass];
        }

        public int GetMaxLevelOfAchievementGroup(int group)
        {
            // Yields 0 when no row of the group was loaded, because the array starts zeroed and
            // only a larger level replaces an entry.
            if (group >= 201)
            {
                return 0;
            }
            return this.m_AchievementGroupMaxLevel[group];
        }

        public AchievementClass GetClassOfGroup(int group)
        {
            // Takes the class from the first row loaded for the group, so the group must have been
            // loaded.
            return this.GetAchievementGroup(group)[0].achievement_class;
        }

        public string GetNameOfAchievementClass(AchievementClass c)
        {
            // Maps each of the six classes to a fixed Chinese display name, with a fallback name
            // for any other value.
            switch (c)
            {
                case AchievementClass.ACHIEVE_PLAYER:
                    return "主线成就";
                case AchievementClass.ACHIEVE_SOULAEQUIP:
                    return "装备成就";
                case AchievementClass.ACHIEVE_ATTRIBUTE:
                    return "属性成就";
                case AchievementClass.ACHIEVE_BATTLE:
                    return "活动成就";
                case AchievementClass.ACHIEVE_PRODUCT:
                    return "生产成就";
                case AchievementClass.ACHIEVE_OTHER:
                    return "其他成就";
                default:
                    return "未知成就";
            }
        }

        public string GetIconOfAchievementClass(AchievementClass c)
        {
            // Returns an icon name per class; any other value gets an empty string.
            switch (c)
            {
                case AchievementClass.ACHIEVE_PLAYER:
                    return "skill";
                case AchievementClass.ACHIEVE_SOULAEQUIP:
                    return "equipment";
                case AchievementClass.ACHIEVE_ATTRIBUTE:
                    return "Main_Actor_Active";
                case AchievementClass.ACHIEVE_BATTLE:
                    return "gift";
                case AchievementClass.ACHIEVE_PRODUCT:
                    return "otion";
                case AchievementClass.ACHIEVE_OTHER:
                    return "night";
                default:
                    return string.Empty;
            }
        }

        private void CallbackForLoadCsv_t_achievement(List<Dictionary<string, string>> DataDB)
        {
            try
            {
                foreach (Dictionary<string, string> data in DataDB)
                {
                    // Rows with no entries are skipped.
                    if (data.Count != 0)
                    {
                        Achievement achievement = new Achievement(data);
                        List<int> groups;
                        // The group is registered under its class only once, however many levels
                        // of it follow.
                        if (!this.m_GroupInClass.ContainsKey(achievement.achievement_class))
                        {
                            groups = new List<int>();
                            this.m_GroupInClass.Add(achievement.achievement_class, groups);
                        }
                        else
                        {
                            groups = this.m_GroupInClass[achievement.achievement_class];
                        }
                        if (!groups.Contains(achievement.group))
                        {
                            groups.Add(achievement.group);
                        }
                        List<Achievement> achievements;
                        if (!this.m_AchievementGroup.ContainsKey(achievement.group))
                        {
                            achievements = new List<Achievement>();
                            this.m_AchievementGroup.Add(achievement.group, achievements);
                        }
                        else
                        {
                            achievements = this.m_AchievementGroup[achievement.group];
                        }
                        achievements.Add(achievement);
                        // Nothing here clears the totals, so each call of this callback adds on
                        // top of what earlier calls summed.
                        this.m_AchievementClassPoint[(int)achievement.achievement_class] += achievement.achieve;
                        this.m_AchievementGroupPoint[achievement.group] += achievement.achieve;
                        // Keeps the largest level seen for the group, so rows may come in any
                        // order.
                        if (achievement.level > this.m_AchievementGroupMaxLevel[achievement.group])
                        {
                            this.m_AchievementGroupMaxLevel[achievement.group] = achievement.level;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failing row stops the whole loop; rows already processed stay in the lookups
                // and later rows are not loaded.
                Game.GameLogError("achievement data load failed:" + ex);
            }
            // Placed after the try block, so this line is logged whether or not an exception
            // occurred.
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN,"load achievement ok");
        }
    }

}
