/*
 * Loads per-profession soul sets, each a build id with four skill slots, from the t_soul_set
 * table. Callers can find a set by build and profession, list the sets for a profession, or map
 * between a slot index and a skill id. Sets are stored by their own id, but every lookup here
 * scans for build_id and profession instead. Skill icons are copied at parse time, so the skill
 * table has to be loaded first for them to be filled.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

using Beltefen;

namespace Game
{
	public class SoulSet
    {
        public SoulSet(Dictionary<string, string> data)
        {
            id = Convert.ToInt32(data["id"]);
			build_id = Convert.ToInt32(data["build_id"]);
            name = data["name"];
            description = data["description"];
            profession = Convert.ToInt32(data["profession"]);
            for(int i=0;i<4;i++)
            {
                skill_group[i] = Convert.ToInt32(data["skill_" + i]);
                // A skill that isn't found leaves that slot's icon null; the slot's skill id is
                // still kept.
                Skill skillData = Game.skillmgr.GetSkill(skill_group[i]);
                if (skillData != null)
                {
                    icon[i] = skillData.m_Icon;
                }
            }
        }

        public int id;
		public int build_id;
        public string name;
        public string[] icon = new string [4];
        public string description;
        public int profession;
        public int[] skill_group=new int[4];
        public int level;
    }
    public class SoulSetManager : IManager
    {
        private Dictionary<int,SoulSet> m_SoulSets;
		public SoulSetManager()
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
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_soul_set", new LoadAssetsSync.LoadCsvCallback(CallbackForLoadCsv_t_soul_set));
            
        }
		
        /// <summary>
        /// Linear scan that returns the first set in iteration order with this build and
        /// profession, or null.
        /// </summary>
        public SoulSet GetSoulSet(int soul_setid,Class profession)
        {
            foreach(KeyValuePair<int,SoulSet> kvp in m_SoulSets)
            {
                if(kvp.Value.build_id == soul_setid && kvp.Value.profession == (int)profession)
                {
                    return kvp.Value;
                }
            }
            return null;
        }
		
		/// <summary>
		/// Returns the skill id in the given slot, or -1 when the slot index is 4 or more.
		/// </summary>
		public int GetSkillIdByBuildAndSlot(int soul_setid,Class profession,int soul_slotid)
		{
            SoulSet soulSet = GetSoulSet(soul_setid,profession);
            if(soul_slotid < soulSet.skill_group.Length)
            {
                return soulSet.skill_group[soul_slotid];
            }
			return -1;
		}

        public Dictionary<int, SoulSet> GetSoulSets()
        {
            return m_SoulSets;
        }
		
		
        public List<SoulSet> GetSoulList(Class profession)
        {
            List<SoulSet> result = new List<SoulSet>();
            foreach(KeyValuePair<int,SoulSet> kvp in m_SoulSets)
            {
                if(kvp.Value.profession == (int)profession)
                {
                    result.Add(kvp.Value);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the slot index, 0 to 3, that holds skillId in this build, or -1 if no slot has
        /// it.
        /// </summary>
        public int GetSkillSlotInBuild(int buildId,int skillId,Class profession)
        {

            SoulSet soulSet = GetSoulSet(buildId, profession);
            for (int i = 0; i < soulSet.skill_group.Length; ++i )
            {
                if (soulSet.skill_group[i] == skillId)
                {
                    return i;
                }
            }
            return -1;
        }
    
    
    
	/// <summary>
	/// Rows with build_id 6 or higher are dropped, so only lower builds are stored. Empty rows are
	/// skipped, a repeated id keeps the first row and is logged, and an exception ends the load at
	/// that row.
	/// </summary>
	private void CallbackForLoadCsv_t_soul_set(List<Dictionary<string, string>> SoulSetDataDB)
    {
        m_SoulSets = new Dictionary<int, SoulSet>();

        try
        {
            foreach (Dictionary<string, string> data in SoulSetDataDB)
            {
                if (data.Count == 0)
                {
                    continue;
                }

                SoulSet soulset = new SoulSet(data);
                if (soulset.build_id >= 6)
                {
                    continue;
                }

                if (!m_SoulSets.ContainsKey(soulset.id))
                {
                    m_SoulSets.Add(soulset.id, soulset);
                }
                else
                {
                    Game.GameLogError("load soul set" + soulset.id + " already exist");
                }
            }
        }
        catch (System.Exception e)
        {
            Game.GameLogError("soul set data load failed:" + e.ToString());
        }
        Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load soul ok");
    }
      
    }
}
