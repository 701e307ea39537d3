/*
 * Loads the "t_buildlevelup" table through the shared asset loader and indexes each row by
 * building type and then by level. GetBuildInfo can then answer with two dictionary lookups. Until
 * the load callback has filled the table, every lookup returns null.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    public class BuildInfoManager : IManager
    {
        // type-level-BuildInfo
        private Dictionary<int, Dictionary<int, BuildInfo>> m_Builds;
        /// <summary>
        /// The outer key is the row's "type" column and the inner key is the parsed level.
        /// </summary>
        public BuildInfoManager()
        {
            m_Builds = new Dictionary<int, Dictionary<int, BuildInfo>>();
        }

        public void PostInit() { }

        public void Reset() { }

        public void Init()
        {
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_buildlevelup", CallbackForLoadCsv_t_buildlevelup);
        }

        /// <summary>
        /// Returns null when either the type or the level is absent. For example, type 2 loaded
        /// with levels 1 to 5 and a request for level 6 gives null.
        /// </summary>
        public BuildInfo GetBuildInfo(int type, int level)
        {
            if(m_Builds.ContainsKey(type) && m_Builds[type].ContainsKey(level))
            {
                return m_Builds[type][level];
            }

            return null;
        }

        private void CallbackForLoadCsv_t_buildlevelup(System.Collections.Generic.List<Dictionary<string, string>> BuildDataDB)
        {
            try
            {
                foreach (var v in BuildDataDB)
                {
                    int type = Convert.ToInt32(v["type"]);
                    // The inner map is created on the first row of a new type, so later rows of
                    // that type are added to the same map.
                    if (!m_Builds.ContainsKey(type))
                    {
                        var newtype = new Dictionary<int, BuildInfo>();
                        m_Builds.Add(type, newtype);
                    }
                    
                    BuildInfo data = new BuildInfo(v);
                    // A repeated type/level pair keeps the first row and logs the duplicate.
                    if (!m_Builds[type].ContainsKey(data.m_Level))
                    {
                        m_Builds[type].Add(data.m_Level ,data);
                    }
                    else
                    {
                        Game.GameLogError("BuildInfo type " + type + " level " + data.m_Level + " already exist");
                        continue;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // An exception from any row ends the whole load at that row, and rows already
                // added stay in the table.
                Game.GameLogError("BuildInfo data load failed:" + ex.ToString());
            }
        }
    }
}
