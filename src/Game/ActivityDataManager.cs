/*
 * Loads the farm activity table and serves per-activity data plus the monster and particle names a
 * scene for that activity needs. Init registers the CSV load; the callback builds one ActivityData
 * per row, whose constructor parses the pipe-separated list columns, and indexes them by id. The
 * lookups read that dictionary, which exists only after the callback has run. The two scene
 * helpers resolve monster ids through the monster type manager and, for particles, the scene
 * manager.
 */
using Beltefen;
using System;
using System.Collections.Generic;
using dorvaVik.Network;
namespace Game
{
    using System.Collections.Generic;
    public class ActivityData
    {
        /// <summary>
        /// Scalar columns are converted directly; a missing key or non-numeric value throws, and
        /// the manager's callback catches it.
        /// </summary>
        public ActivityData(Dictionary<string, string> data)
        {
            this.m_id = Convert.ToInt32(data["id"]);
            this.m_type = data["type"];
            this.m_difficult = Convert.ToInt32(data["difficult"]);
            this.m_level = Convert.ToInt32(data["level"]);
            this.m_ExpReward = Convert.ToInt32(data["reward_exp"]);
            this.m_TokenReward = Convert.ToInt32(data["reward_token"]);
            this.m_CoinReward = Convert.ToInt32(data["reward_coin"]);
            this.m_LevelName = data["level_name"];
            this.m_LimitTime = Convert.ToInt32(data["limit_time"]);
            this.m_BossWave = Convert.ToInt32(data["boss_wave"]);
            this.m_BossTime = Convert.ToInt32(data["boss_time"]);
            // Pipe-separated list with negative values dropped, so "3|5|-1" gives [3, 5]. Every
            // piece must parse as an integer, and an empty piece makes Convert.ToInt32 throw.
            string[] gradeRates = data["grade_rate"].Split(new char[]
            {
                '|'
            });

            for (int i = 0; i < gradeRates.Length; i++)
            {
                int rate = Convert.ToInt32(gradeRates[i]);
                if (rate >= 0)
                {
                    this.m_GradeRate.Add(rate);

                }
            }

            // Boss ids follow the same rule, keeping duplicates and the column's order.
            string[] bossIds = data["boss_id"].Split(new char[]
            {
                '|'
            });
            for (int j = 0; j < bossIds.Length; j++)
            {
                int bossId = Convert.ToInt32(bossIds[j]);
                if (bossId >= 0)
                {
                    this.m_BossId.Add(bossId);
                }
            }
            string[] rewardTypes = data["reward_item_type"].Split(new char[]
            {
                '|'
            });

            foreach (string rewardType in rewardTypes)
            {
                // Unlike the numeric lists, empty type names are skipped rather than parsed, so an
                // empty column or trailing pipe yields no entry.
                if (rewardType == string.Empty) continue;
                this.m_RewardItemType.Add(rewardType);
            }

            // Parsed like the grade rates, with negative indexes dropped.
            string[] rewardIndexes = data["reward_item_index"].Split(new char[]
            {
                '|'
            });
            for (int k = 0; k < rewardIndexes.Length; k++)
            {
                int rewardId = Convert.ToInt32(rewardIndexes[k]);
                if (rewardId >= 0)
                {
                    this.m_RewardItemId.Add(rewardId);
                }
            }
            //monster_front 前排，monster_back 后排
            string[] monsterIds = data["monster_front"].Split(new char[]
            {
                '|'
            });
            // Front and back monsters are merged into one list, front entries first, each id kept
            // once; front "7|8" and back "8|9" give [7, 8, 9].
            for (int l = 0; l < monsterIds.Length; l++)
            {
                int monsterId = Convert.ToInt32(monsterIds[l]);
                if (monsterId >= 0 && !this.m_MonsterIdList.Contains(monsterId))
                {
                    this.m_MonsterIdList.Add(monsterId);
                }
            }
            monsterIds = data["monster_back"].Split(new char[]
            {
                '|'
            });

            for (int l = 0; l < monsterIds.Length; l++)
            {
                int monsterId = Convert.ToInt32(monsterIds[l]);
                if (monsterId >= 0 && !this.m_MonsterIdList.Contains(monsterId))
                {
                    this.m_MonsterIdList.Add(monsterId);
                }
            }
        }
        public int m_id;
        public string m_type;
        public int m_level;
        public int m_difficult;
        public List<string> m_RewardItemType = new List<string>();
        public List<int> m_RewardItemId = new List<int>();
        public int m_ExpReward;
        public int m_TokenReward;
        public int m_CoinReward;
        public string m_LevelName;
        public int m_LimitTime;
        public List<int> m_GradeRate = new List<int>();
        public int m_BossWave;
        public List<int> m_BossId = new List<int>();
        public int m_BossTime;
        /// <summary>
        /// Distinct monster ids from both rows; which row an id came from is not kept.
        /// </summary>
        public List<int> m_MonsterIdList = new List<int>();
    }

    public class ActivityDataManager : IManager
    {
        public ActivityDataManager()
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
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_activity_farm", new LoadAssetsSync.LoadCsvCallback(this.CallbackForLoadCsv_t_activity_farm));
        }
        public ActivityData GetActivityData(int id)
        {
            // m_ActivityDatas is created only in the load callback, so this must not be called
            // before that callback runs.
            if (!this.m_ActivityDatas.ContainsKey(id))
            {
                return null;
            }
            return this.m_ActivityDatas[id];
        }

        public ActivityData GetActivityData(int difficult, string type)
        {
            // Returns the first entry the dictionary enumeration yields whose difficulty and type
            // both match; if several rows share the pair, which one comes back is not tied to id
            // order.
            foreach (KeyValuePair<int, ActivityData> pair in this.m_ActivityDatas)
            {
                if (pair.Value.m_difficult == difficult && pair.Value.m_type == type)
                {
                    return pair.Value;
                }
            }
            return null;
        }



        public List<string> GetSceneRelatedMonster(BattleType battleType, int id)
        {
            // Collects show ids for bosses first, then regular monsters; ids without a monster
            // type are skipped, an unknown activity gives an empty list, and a boss also listed as
            // a monster appears twice.
            ActivityData activityData = this.GetActivityData(id);
            List<string> list = new List<string>();

            if (activityData != null)
            {
                foreach (int num in activityData.m_BossId)
                {
                    MonsterType monsterType = Game.MonsterTypemgr.GetMonsterType(num);

                    if (monsterType != null)
                    {
                        list.Add(monsterType.m_ShowId);
                    }
                }
                foreach (int num in activityData.m_MonsterIdList)
                {
                    MonsterType monsterType = Game.MonsterTypemgr.GetMonsterType(num);

                    if (monsterType != null)
                    {
                        list.Add(monsterType.m_ShowId);
                    }
                }
            }
            return list;
        }



        public List<string> GetSceneRelatedParticle(BattleType battleType, int id)
        {
            // Same walk as GetSceneRelatedMonster in the reverse order, regular monsters before
            // bosses, appending every particle name the scene manager reports for each monster id
            // that has a type; names are not deduplicated.
            ActivityData activityData = this.GetActivityData(id);
            List<string> list = new List<string>();

            if (activityData != null)
            {
                foreach (int num in activityData.m_MonsterIdList)
                {
                    MonsterType monsterType = Game.MonsterTypemgr.GetMonsterType(num);

                    if (monsterType != null)
                    {
                        List<string> monsterTypeRelatedParticle = Game.scenemgr.GetMonsterTypeRelatedParticle(num);
                        foreach (string val in monsterTypeRelatedParticle)
                        {
                            list.Add(val);
                        }
                    }
                }
                foreach (int num in activityData.m_BossId)
                {
                    MonsterType monsterType = Game.MonsterTypemgr.GetMonsterType(num);

                    if (monsterType != null)
                    {
                        List<string> bossRelatedParticle = Game.scenemgr.GetMonsterTypeRelatedParticle(num);

                        foreach (string val in bossRelatedParticle)
                        {
                            list.Add(val);
                        }
                    }
                }
            }
            return list;
        }
        private void CallbackForLoadCsv_t_activity_farm(List<Dictionary<string, string>> ActivityDataDB)
        {
         
            // A new dictionary on every call, so a reload replaces earlier data instead of merging
            // with it.
            this.m_ActivityDatas = new Dictionary<int, ActivityData>();
            try
            {
                foreach (Dictionary<string, string> data in ActivityDataDB)
                {
                    ActivityData activityData = new ActivityData(data);

                    // On a duplicate id the first row wins and the later one is only logged.
                    if (!this.m_ActivityDatas.ContainsKey(activityData.m_id))
                    {
                        this.m_ActivityDatas.Add(activityData.m_id, activityData);
                    }
                    else
                    {
                        Game.GameLogError("load ActivityData " + activityData.m_id + " already exist");
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception aborts the remaining rows; those already added stay available.
                Game.GameLogError("ActivityData load failed:" + ex);

            }

        }
        private Dictionary<int, ActivityData> m_ActivityDatas;
    }

}
