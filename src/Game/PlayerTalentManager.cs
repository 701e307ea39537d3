/*
 * Loads two tables. The talent table is split into battle and product maps keyed by talent id, and
 * the level table fills a 61-slot experience array. Init starts both loads; they fill separate
 * fields, so their order doesn't matter. Talents link to one another through m_NextTalentId and
 * share groups through m_GroupID, and the lookup methods scan the maps for those links. The talent
 * maps are null until their callback runs.
 */
using System;
using System.Collections.Generic;
using Beltefen;

namespace Game
{
    public class PlayerTalentManager : IManager
    {
        /// <summary>
        /// Slots 0 to 60 hold the experience for each level. A level with no row stays 0.
        /// </summary>
        int[] m_LevelExp = new int[61];
        public Dictionary<int, St_PlayerTalentData> m_BattleTalentDatas;
        public Dictionary<int, St_PlayerTalentData> m_ProductTalentDatas;  
        public PlayerTalentManager()
        {
        }
        //根据组id获取属于本组的所有天赋id
        public List<int> GetTalentIDByGroupID(int groupid, TalentType type)
        {
            // Scans every talent of the chosen type. An unknown type or an unused group gives an
            // empty list, never null.
            List<int> listTalent = new List<int>();
            switch(type)
            {
                case TalentType.BATTLETALENT:
                    foreach (KeyValuePair<int, St_PlayerTalentData> kp in this.m_BattleTalentDatas )
                    {
                        if (kp.Value.m_GroupID == groupid)
                        {
                            listTalent.Add(kp.Key);
                        }
                    }
                    break;
                case TalentType.PRODUCTTALENT:
                    foreach (KeyValuePair<int, St_PlayerTalentData> kp in this.m_ProductTalentDatas )
                    {
                        if (kp.Value.m_GroupID == groupid)
                        {
                            listTalent.Add(kp.Key);
                        }
                    }
                    break;
            }
            
            return listTalent;
        }

        /// <summary>
        /// Despite its name, returns the talent data for an id, or null when the type is unknown or
        /// the id is absent.
        /// </summary>
        public St_PlayerTalentData GetTalentIDByTalentID(int TalentID, TalentType type)
        {
            switch (type)
            {
                case TalentType.BATTLETALENT:
                    if (this.m_BattleTalentDatas.ContainsKey(TalentID))
                    {
                        return this.m_BattleTalentDatas[TalentID];
                    }
                    break;
                case TalentType.PRODUCTTALENT:
                    if (this.m_ProductTalentDatas.ContainsKey(TalentID))
                    {
                        return this.m_ProductTalentDatas[TalentID];
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Finds the talent whose next id is the given id, that is, its predecessor in the chain.
        /// If several talents point to it, the first one met in the scan wins. A result of -1 means
        /// none points to it, as for the first talent of a chain.
        /// </summary>
        public int GetTalentParentId(int TalentID, TalentType type)
        {
            switch (type)
            {
                case TalentType.BATTLETALENT:
                    foreach (KeyValuePair<int, St_PlayerTalentData> kp in this.m_BattleTalentDatas)
                    {
                        if (kp.Value.m_NextTalentId == TalentID )
                        {
                            return kp.Key;
                        }
                    }
                    break;
                case TalentType.PRODUCTTALENT:
                    foreach (KeyValuePair<int, St_PlayerTalentData> kp in this.m_ProductTalentDatas)
                    {
                        if (kp.Value.m_NextTalentId == TalentID)
                        {
                            return kp.Key;
                        }
                    }
                    break;
            }
            return -1;
        }

        public void PostInit()
        {
        }

        public void Reset()
        {
        }

        public void Init()
        {
            this.InitTalnet();
            this.InitGuide();
        }

        private void InitTalnet()
        {
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_talent", this.CallbcakForLoadCsv_t_talent);
        }

        private void InitGuide()
        {
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_guide", this.CallbackForLoadCsv_t_guide);
        }

        /// <summary>
        /// Levels 61 and up give -1. A negative level reaches the array index and throws
        /// IndexOutOfRangeException.
        /// </summary>
        public int GetLevelExp(int level)
        {
            if (level >= this.m_LevelExp.Length)
            {
                return -1;
            }

            return this.m_LevelExp[level];
        }

        private void CallbcakForLoadCsv_t_talent(List<Dictionary<string, string>> PlayerTalentStaticDataDB)
        {
            this.m_BattleTalentDatas = new Dictionary<int, St_PlayerTalentData>();
            this.m_ProductTalentDatas = new Dictionary<int, St_PlayerTalentData>();
            try
            {
                foreach (Dictionary<string, string> data in PlayerTalentStaticDataDB)
                {
                    // Only the two TalentType values are stored. Rows of any other type are
                    // skipped without a log.
                    int typeId = System.Convert.ToInt32(data["type"]);
                    switch (typeId)
                    {
                        case (int)TalentType.BATTLETALENT:
                            {
                                St_PlayerTalentData tempdata = new St_PlayerTalentData(data);

                                // A repeated id keeps the first row of its type and logs the rest.
                                // The two types use separate maps, so one id may exist in both.
                                if (!this.m_BattleTalentDatas.ContainsKey(tempdata.m_ID))
                                {
                                    this.m_BattleTalentDatas.Add(tempdata.m_ID, tempdata);
                                }
                                else
                                {
                                    Game.GameLogError("load t_talent battle" + tempdata.m_ID + " already exist");
                                }
                                break;
                            }
                        case (int)TalentType.PRODUCTTALENT:
                            {
                                St_PlayerTalentData tempdata = new St_PlayerTalentData(data);

                                if (!this.m_ProductTalentDatas.ContainsKey(tempdata.m_ID))
                                {
                                    this.m_ProductTalentDatas.Add(tempdata.m_ID, tempdata);
                                }
                                else
                                {
                                    Game.GameLogError("load t_talent product" + tempdata.m_ID + " already exist");
                                }
                                break;
                            }
                    }
                }
            }
            catch (Exception e)
            {
                Game.GameLogError("t_talent data load failed:" + e.ToString());
            }
        }

        private void CallbackForLoadCsv_t_guide(List<Dictionary<string, string>> GuideDataDB)
        {
            try
            {
                foreach (Dictionary<string, string> data in GuideDataDB)
                {
                    // Empty rows are skipped before the column reads, which would otherwise throw
                    // KeyNotFoundException.
                    if (data.Count == 0)
                    {
                        continue;
                    }

                    int level = System.Convert.ToInt32(data["level"]);
                    int exp = System.Convert.ToInt32(data["exp"]);
                    // The first row with level 61 or more ends the whole loop, so rows after it
                    // are not read even if their levels are lower.
                    if (level >= 61)
                    {
                        break;
                    }

                    if (level >= this.m_LevelExp.Length)
                    {
                        Game.GameLogError(level + " level more than " + this.m_LevelExp.Length);
                        continue;
                    }

                    // A level that appears twice keeps the later row's value.
                    this.m_LevelExp[level] = exp;
                }
            }
            catch(Exception e)
            {
                // The catch stops reading at the failing row. Levels set before it keep their
                // values.
                Game.GameLogError("guider data load failed:" + e.ToString());
            }
        }
    }
}
