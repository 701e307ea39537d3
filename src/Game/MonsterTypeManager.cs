/*
 * Loads the monster type table and indexes it three ways: by id, as a list of bosses, and as soul
 * part id lists per monster. Init asks the asset loader for the table, and the private callback
 * builds all three collections from scratch. The lookups therefore work only once that callback
 * has run; before then the dictionaries are null. GetChallengeBossTips combines a boss's tips
 * template with the current party's actors and skills into a colour-tagged hint.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    public class MonsterTypeManager : IManager
    {
        Dictionary<int, MonsterType> m_MonsterTypes;
        List<MonsterType> m_BossList;
        Dictionary<int, List<int>> m_MonsterSoulPartList;

        public MonsterTypeManager()
        {
            // Setting the list here lets GetBossList return an empty list before loading. The
            // callback replaces it with a new list, so a list fetched earlier never sees the
            // loaded bosses.
            this.m_BossList = new List<MonsterType>();
        }

        public void PostInit()
        {
        }

        public void Reset()
        {
        }

        public void Init()
        {
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_monster_type", this.CallbackForLoadCsv_t_monster_type);
        }

        public MonsterType GetMonsterType(int id)
        {
            if (!this.m_MonsterTypes.ContainsKey(id))
            {
                return null;
            }
            return this.m_MonsterTypes[id];
        }

        public List<int> GetMonsterSoul(int id)
        {
            if (!this.m_MonsterSoulPartList.ContainsKey(id))
            {
                return null;
            }
            return this.m_MonsterSoulPartList[id];
        }

        /// <summary>
        /// Returns the stored list itself, so a caller that changes it changes the manager's boss
        /// list.
        /// </summary>
        public List<MonsterType> GetBossList()
        {
            return this.m_BossList;
        }

        /// <summary>
        /// Unknown ids and non-boss monsters give an empty string. For 1000 and 1001, the template
        /// is formatted once for each party actor that resolves and has a skill, then wrapped in
        /// fixed opening and closing phrases. Two such actors give the prefix, two formatted tips,
        /// then the closing phrase. Other bosses get the template unchanged. The whole text sits
        /// between a colour tag and "[-]".
        /// </summary>
        public string GetChallengeBossTips(int monsterid)
        {
            MonsterType MonsterData = this.GetMonsterType(monsterid);
            if (MonsterData == null)
            {
                return string.Empty;
            }

            if (!MonsterData.is_boss)
            {
                return string.Empty;
            }

            string tips = "[ff0000]莉亚提示：";

            if(monsterid == 1000)
            {
                tips += "激活";
                int i = 0;
                int count = Game.player.ActorCount;
                for (; i < count; ++i)
                {
                    ulong id = Game.player[i];
                    ActorData Actor = Game.actors.FindActor(id);
                    if (Actor != null)
                    {
                        // The slot-0 skill of this build for the actor's profession supplies the
                        // skill name. An actor that isn't found, or a skill id with no data, adds
                        // nothing.
                        int skillid = Game.SoulSetmgr.GetSkillIdByBuildAndSlot(SkillListSetGroup.BUILD_ONE,Actor.profession, 0);
                        Skill skill = Game.skillmgr.GetSkill(skillid);
                        if (skill != null)
                        {
                            string tip = MonsterData.m_ChallengeBossTips;
                            tip = string.Format(tip, Actor.name, skill.m_Name);
                            tips += tip;
                        }
                    }
                }
                tips += "打起来杠杠的。";
            }
            else if(monsterid == 1001)
            {
                tips += "激活";
                int i = 0;
                int count = Game.player.ActorCount;
                for (; i < count; ++i)
                {
                    ulong id = Game.player[i];
                    ActorData Actor = Game.actors.FindActor(id);
                    if (Actor != null)
                    {
                        // Only the build constant differs from the branch above.
                        int skillid = Game.SoulSetmgr.GetSkillIdByBuildAndSlot(SkillListSetGroup.BUILD_ONETWO,Actor.profession, 0);
                        Skill skill = Game.skillmgr.GetSkill(skillid);
                        if (skill != null)
                        {
                            string tip = MonsterData.m_ChallengeBossTips;
                            tip = string.Format(tip, Actor.name, skill.m_Name);
                            tips += tip;
                        }
                    }
                }
                tips += "打起来杠杠的。";
            }
            else
            {
                tips += MonsterData.m_ChallengeBossTips;
            }
            tips += "[-]";
            return tips;
        }
        
        private void CallbackForLoadCsv_t_monster_type(List<Dictionary<string, string>> MonsterTypeDataDB)
        {
            // Creating all three collections anew means a second load drops earlier data rather
            // than merging with it.
            this.m_MonsterTypes = new Dictionary<int, MonsterType>();
            this.m_BossList = new List<MonsterType>();
            this.m_MonsterSoulPartList = new Dictionary<int, List<int>>();
            try
            {
                foreach (Dictionary<string, string> data in MonsterTypeDataDB)
                {
                    MonsterType tempdata = new MonsterType(data);

                    // A repeated id keeps the first row and logs the later one.
                    if (!this.m_MonsterTypes.ContainsKey(tempdata.m_Id))
                    {
                        this.m_MonsterTypes.Add(tempdata.m_Id, tempdata);
                    }
                    else
                    {
                        Game.GameLogError("load MonsterType " + tempdata.m_Id + " already exist");
                    }

                    if (tempdata.is_boss)
                    {
                        this.m_BossList.Add(tempdata);
                    }

                    string ids = data["soul_id"];
                    // An empty or "-1" soul cell gives the monster no entry, so GetMonsterSoul
                    // returns null for it. Otherwise the cell is split on '|', so "3|9" maps to
                    // [3, 9].
                    if (ids == string.Empty || ids == "-1")
                    {
                        continue;
                    }

                    List<int> soulPartIdList = new List<int>();
                    string[] idList = ids.Split('|');
                    for (int j = 0; j < idList.Length; j++)
                    {
                        soulPartIdList.Add(System.Convert.ToInt32(idList[j]));
                    }
                    // Add throws on an id that is already present, and the catch below then ends
                    // loading of the rows that remain.
                    this.m_MonsterSoulPartList.Add(tempdata.m_Id, soulPartIdList);
                }
            }
            catch (Exception e)
            {
                // An exception stops the loop at the failing row. Rows read before it stay loaded,
                // and the success line below is still logged.
                Game.GameLogError("MonsterType data load failed:" + e.ToString());
            }
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load MonsterType ok");
        }
    }
}
