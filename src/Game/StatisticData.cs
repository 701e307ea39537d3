/*
 * Accumulates battle statistics per combatant, keyed by guid. StatisticBattleData decodes the hit
 * flags and fetches or creates the BattleData for that guid. It then updates either the
 * attacker-side counts (attacks, crits, end-life hits and damage per skill) or the defender-side
 * counts (times attacked, dodges and blocks).
 */
using System.Collections.Generic;
using Beltefen;

namespace Game
{
    public class StatisticData
    {
        public Dictionary<ulong, BattleData> m_BattleData = new Dictionary<ulong, BattleData>();

        public void StatisticBattleData(ulong guid, bool attack, int skill_id, int damage, int flag)
        {
            // The flags are bit masks, so one hit can set several. Crit and end-life are counted
            // only when attack is true, and dodge and block only when it is false.
            bool dodge = ((flag & (int)BattleFlag.atkDodged) != 0);
            bool crit = ((flag & (int)BattleFlag.atkCrit) != 0);
            bool block = ((flag & (int)BattleFlag.atkBlocked) != 0);
            bool end_lift = ((flag & (int)BattleFlag.atkEndLife) != 0);
            BattleData tmp;
            if (m_BattleData.ContainsKey(guid))
            {
                tmp = m_BattleData[guid];
            }
            else
            {
                tmp = new BattleData();
                m_BattleData.Add(guid, tmp);
            }

            if (attack)
            {
                tmp.m_ActtckTimes++;
                if (crit)
                {
                    tmp.m_CritTimes++;
                }

                if (end_lift)
                {
                    tmp.m_EndLiftTimes++;
                }

                // Damage is summed per skill id. Example: two hits with skill 5 for 100 and 40
                // leave m_SkillDamage[5] at 140.
                if (tmp.m_SkillDamage.ContainsKey(skill_id))
                {
                    int skilltimes=tmp.m_SkillDamage[skill_id];
                    skilltimes += damage;
                    tmp.m_SkillDamage[skill_id] = skilltimes;
                }
                else
                {
                    tmp.m_SkillDamage.Add(skill_id, damage);
                }
            }
            else
            {
                tmp.m_BeActtckedTimes++;
                if (dodge)
                {
                    tmp.m_DodgeTimes++;
                }
                if (block)
                {
                    tmp.m_BlockTimes++;
                }
                
            }

        }

        public class BattleData
        {
            public int m_DodgeTimes;
            public int m_CritTimes;
            public int m_BlockTimes;
            public int m_EndLiftTimes;

            public int m_ActtckTimes;
            public int m_BeActtckedTimes;

            public Dictionary<int, int> m_SkillDamage = new Dictionary<int, int>();

            /// <summary>
            /// The dictionary initializer runs before this body, so clear empties an existing
            /// dictionary and sets every counter to zero.
            /// </summary>
            public BattleData()
            {
                clear();
            }

            public void clear()
            {
                m_DodgeTimes = 0;
                m_CritTimes = 0;
                m_BlockTimes = 0;
                m_EndLiftTimes = 0;


                m_ActtckTimes = 0;
                m_BeActtckedTimes = 0;
                m_SkillDamage.Clear();
            }
        }
    }

}
