/*
 * Loads t_vip and t_vip_ability into dictionaries and answers VIP queries by level. Ability
 * lookups turn a 1-based VIP level into an index into VipAbility.m_Value: GetAbilityContent
 * formats that value into the ability's text, while GetAbilityValue returns the raw number. Both
 * dictionaries stay null until their load callbacks run.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
    public class VipDataManager: IManager
    {
        private Dictionary<int, VipData> m_VipDatas;
        private Dictionary<int, VipAbility> m_VipAbilitys;

	    public VipDataManager() {}

        public void PostInit() {}
        public void Reset() {}

        public void Init()
        {
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle( "t_vip", CallbackForLoadCsv_vip );
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle( "t_vip_ability", CallbackForLoadCsv_vip_ability );
        }

        public string GetAbilityContent(int id, int level)
        {
            // The level must be 1 to 15. Zero or below returns empty here, while a level above 15
            // indexes past m_Value and throws.
            if (level <= 0)
            {
                return string.Empty;
            }

            if( !m_VipAbilitys.ContainsKey(id) )
            {
                return string.Empty;
            }

            // A switched-off ability, or a zero or negative value below, gives an empty string
            // instead of text.
            if (m_VipAbilitys[id].m_Switch == 0)
            {
                return string.Empty;
            }

            int val = m_VipAbilitys[id].m_Value[level-1];
            if (val <= 0)
            {
                return string.Empty;
            }

            // The value fills the {0} placeholder. For example, level 3 reads column v3, and a
            // value of 5 puts 5 into the text.
            return string.Format(m_VipAbilitys[id].m_String, val);
        }

        /// <summary>
        /// Unlike GetAbilityContent, this ignores m_Switch and returns the value even when the
        /// ability is switched off. It returns 0 for a level of 0 or below or an unknown id.
        /// </summary>
        public int GetAbilityValue(int id, int level)
        {
            if (level <= 0)
            {
                return 0;
            }

            if (!m_VipAbilitys.ContainsKey(id))
            {
                return 0;
            }

            return m_VipAbilitys[id].m_Value[level - 1];
        }

        public VipData GetVipData(int level)
        {
            // Keyed by the id column of t_vip, so the level passed in must match that id.
            if (!m_VipDatas.ContainsKey(level))
            {
                return null;
            }

            return m_VipDatas[level];
        }

        private void CallbackForLoadCsv_vip(List<Dictionary<string, string>> VipDataDB)
        {
            m_VipDatas = new Dictionary<int, VipData>();

            try {
                foreach (Dictionary<string, string> item in VipDataDB) {
                    if( item.Count == 0 ) {
                        continue;
                    }

                    VipData v = new VipData(item);

                    // Duplicate ids keep the first row and log the later ones; a parse exception
                    // ends the load with the rows added so far.
                    if( !m_VipDatas.ContainsKey( v.m_Id ) ) {
                        m_VipDatas.Add( v.m_Id, v );
                    } else {
                        Game.GameLogError( "load vip data " + v.m_Id + " already exist" );
                    }
                }
            }
            catch ( System.Exception e ) {
                Game.GameLogError( "vip data load failed:" + e.ToString() );
            }
        }

        private void CallbackForLoadCsv_vip_ability(List<Dictionary<string, string>> VipAbilityDB)
        {
            m_VipAbilitys = new Dictionary<int, VipAbility>();
            try
            {
                foreach (Dictionary<string, string> item in VipAbilityDB)
                {
                    if (item.Count == 0)
                    {
                        continue;
                    }

                    VipAbility v = new VipAbility(item);

                    // Duplicate ids keep the first ability; the completion message below is logged
                    // only after this table.
                    if (!m_VipAbilitys.ContainsKey(v.m_Id))
                    {
                        m_VipAbilitys.Add(v.m_Id, v);
                    }
                    else
                    {
                        Game.GameLogError("load vip ability data " + v.m_Id + " already exist");
                    }
                }
            }
            catch (System.Exception e)
            {
                Game.GameLogError("vip ability data load failed:" + e.ToString());
            }

            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load vip data ok");
        }
    }
}
