/*
 * Builds a client-side monster record from a server Monster message, copying its stats and
 * deriving a display name and a prefix effect. The name joins up to two non-empty prefix names
 * with "·", appends the type name from Game.MonsterTypemgr and ends with "(Lv" plus the level and
 * ")". Only hp_now, hp_max, name and classify can change after construction.
 */
using System;
using UnityEngine;

namespace Game
{
    public class MonsterData
    {
        public delegate void ActorBasePropertyChangedHandler();
        public delegate void ActorBattlePropertyChangedHandler(Beltefen.PropertyType ChangedProperty, int before, int after);

        private UInt64 m_Guid;//伙伴guid
        private int m_Cfgindex;//怪物index
        private int m_HpNow;
        private int m_HpMax;
        /// <summary>
        /// Six fixed slots; any entries past the message's skill count stay 0.
        /// </summary>
        private int[] m_Skills = new int[6];//怪物技能
        private int m_Level;//怪物等级
        private string m_ShowId;
        /// <summary>
        /// Four 16-bit prefix ids packed into one 64-bit value, with slot i in bits 16i to 16i+15.
        /// </summary>
        private long m_Prefixs;
        private string m_Name;
        private string m_TypeName;
        private Beltefen.MonsterClass m_Classify;
        private int m_dropCoin;//金币掉落

        private int m_dropExp;

        /// <summary>
        /// "-1" means no prefix effect. The constructor replaces it with the first prefix effect
        /// that is not "-1".
        /// </summary>
        private string m_EffectName = "-1";

        /// <summary>
        /// 构造函数
        /// </summary>
        public MonsterData(Beltefen.Monster msgMonster)
        {
            m_Classify = msgMonster.classify;
            m_Guid = msgMonster.guid;
            m_Cfgindex = msgMonster.cfgindex;
            m_Level = msgMonster.level;
            m_HpMax = msgMonster.hp_max;

            for (int i = 0; i < msgMonster.skills.Count; i++)
            {
                m_Skills[i] = msgMonster.skills[i];
            }

            m_Prefixs = (long)msgMonster.prefix;
            m_HpNow = msgMonster.hp_now;

            //set name
            string prefixName = string.Empty;
            short[] pre = new short[4];
            string singlePreName = string.Empty;

            int count = 0;

            for (int i = 0; i < 4; i++)
            {
                // The shift followed by the cast to short keeps only the low 16 bits. For example,
                // a prefix of 0x00020001 yields 1 for slot 0, 2 for slot 1 and 0 for slots 2 and
                // 3.
                pre[i] = (short)(m_Prefixs >> i * 16);
                singlePreName = Game.monsterprefixmng.GetMonsterPrefixName(pre[i]);

                if (singlePreName != string.Empty)
                {
                    prefixName += singlePreName + "·";
                    count++;
                }

                // Only the first effect found is kept, and slots after the loop breaks are never
                // checked for an effect.
                if (m_EffectName == "-1")
                {
                    string effect = Game.monsterprefixmng.GetMonsterPrefixEffect(pre[i]);
                    if (effect != "-1")
                    {
                        m_EffectName = effect;
                    }
                }

                // At most two prefix names appear. For example, two named prefixes P and Q on type
                // N at level 5 give "P·Q·N(Lv5)".
                if (count >= 2)
                {
                    break;
                }
            }


            MonsterType monstertype = Game.MonsterTypemgr.GetMonsterType(m_Cfgindex);

            // Without type config, the name is only the prefixes and the level, and showid and
            // typeName stay null.
            if (monstertype == null)
            {
                Game.GameLogError("monster type no cfgdata :" + m_Cfgindex);
            }
            else
            {
                prefixName += monstertype.m_name;
                m_ShowId = monstertype.m_ShowId;
                m_TypeName = monstertype.m_name;
            }                      

            prefixName += "(Lv" + m_Level + ")";

            m_Name = prefixName;

            m_dropCoin = msgMonster.drop_coin;

            m_dropExp = msgMonster.drop_exp;
        }

        public int GetSkillOnSlot(Beltefen.SkillSlot p_SkillSlot)
        {
            // Only slot values below 4 read the array; slot values of 4 and above return -1.
            if ((int)p_SkillSlot < 4)
            {
                return m_Skills[(int)p_SkillSlot];
            }

            return -1;
        }

        #region properties

        public UInt64 guid
        {
            get { return m_Guid; }
        }

        public int cfgindex
        {
            get { return m_Cfgindex; }
        }

        public int hp_now
        {
            get { return m_HpNow; }
            set { m_HpNow = value; }
        }

        public int hp_max
        {
            get { return m_HpMax; }
            set { m_HpMax = value; }
        }

        public string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public Beltefen.MonsterClass classify
        {
            get { return m_Classify; }
            set { m_Classify = value; }
        }

        public string showid
        {
            get { return m_ShowId; }
        }

        public int level
        {
            get { return m_Level; }
        }

        public int dropCoin
        {
            get { return m_dropCoin; }
        }

        public int dropExp
        {
            get { return m_dropExp; }
        }

        public string typeName
        {
            get { return m_TypeName; }
        }

        public string EffectName
        {
            get { return m_EffectName; }
        }

        #endregion

    }
}
