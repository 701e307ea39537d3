/*
 * Holds one actor's client-side state built from a server Beltefen.Actor: identity, level and
 * experience, server-sent battle properties, worn equipment, equipment builds, skills, cooldowns
 * and potion settings. The constructor copies the server data, then derives a naked property array
 * by subtracting worn items and one property array per build from that build's items plus suit
 * bonuses. Those two arrays are summed whenever a stat is asked for a build other than the active
 * one. The public getters take an optional buildId and otherwise read the cached m_BattleProperty,
 * while the private array overloads compute attack, defence and cure fight values without touching
 * the cached results. onUpdate, driven by Time.deltaTime, ticks cooldowns and a delayed
 * skill-unlock check.
 */
using System;
using System.Collections.Generic;
using Beltefen;
using UnityEngine;
using System.Linq;

namespace Game
{
    public class ActorData
    {
        public delegate void ActorBasePropertyChangedHandler();
        public delegate void ActorBattlePropertyChangedHandler(PropertyType ChangedProperty, int before, int after);
        public delegate void ActorEquipmentChangedHandler();
        /// <summary>
        /// Server identity of this actor; also written as the owner guid when equipment is assigned
        /// to one of its builds in SetEquipBuildData, and sent with saved potion settings.
        /// </summary>
        private ulong m_Guid;
        private string m_Name;
        private string m_Head;
        private int m_Sex;
        private int m_Exp;
        private int m_Level;
        private ulong m_soulGuid;
        private int m_joinId;
        private int m_FightValue;
        private bool m_isNew = true;
        private Class m_Class;
        private State m_State;
        /// <summary>
        /// Cached results of the last public CalculateAttack, CalculateDefence and CalculateCure
        /// calls, exposed through the FightValue properties; the private array overloads never
        /// write them.
        /// </summary>
        private int m_CurrentAttack;
        private int m_CurrentDefence;
        private int m_CurrentCure;
        /// <summary>
        /// Index of the build whose stats m_BattleProperty represents; every getter treats a
        /// buildId equal to this the same as -1.
        /// </summary>
        public int m_ActiveEquipBuildNum;
        /// <summary>
        /// Raised by SetEquipBuildData to the highest build number seen, and GetEquipmentOnSlot
        /// only answers for builds below it.
        /// </summary>
        public int m_MaxEquipBuildNum;
        private bool m_HasNewSkill;
        private bool m_PvpEnemy;
        /// <summary>
        /// Three potion-use slots; the Beltefen.Actor constructor fills each with config_id and
        /// when_to_use of -1, and the index-based accessors return -1 for indices at or past the
        /// end.
        /// </summary>
        private UseMedicOption[] m_UseMedicOption = new UseMedicOption[3];
        public ulong m_OwnerPlayerGuid;
        public int m_lastLevel;
        /// <summary>
        /// Level recorded by UpdateLearnSkill(int) and handed to the delayed unlock check when the
        /// timer in onUpdate expires.
        /// </summary>
        private int m_OldLevel;
        /// <summary>
        /// m_Skills records every id passed to AddSkill, and m_ActiveSkills and m_NormalAttackSkill
        /// are filled by skill class, with -1 meaning no normal attack set.
        /// </summary>
        public List<int> m_Skills = new List<int>();
        public int m_NormalAttackSkill = -1;
        public List<int> m_ActiveSkills = new List<int>();
        /// <summary>
        /// Remaining cooldown seconds per id; onUpdate decrements them about once a second and
        /// drops entries that reach zero.
        /// </summary>
        private List<CD> m_CDSet = new List<CD>();
        public class CD
        {
            public int id;
            public float time;
        }
        /// <summary>
        /// Guids of worn equipment indexed by slot; ulong.MaxValue marks an empty slot.
        /// </summary>
        public ulong[] m_EquipedEquipment = new ulong[Define.EQUIPMENT_MAX_COUNT];
        /// <summary>
        /// Per-slot flags written by CheckBetterEquipment and read by ActorHasBetterEquipmentInBag
        /// and ShowRedDot.
        /// </summary>
        public bool[] m_ThisSlotHasBetterEquipmentInBag = new bool[Define.EQUIPMENT_MAX_COUNT];
        //布阵的装备
        public ulong[,] m_BuildEquipment = new ulong[4, Define.EQUIPMENT_MAX_COUNT];
        /// <summary>
        /// One array per build holding item properties plus suit bonus, filled by
        /// CalculateBuildProperty; the arrays are only added by the Beltefen.Actor constructor, so
        /// the parameterless constructor leaves this list empty.
        /// </summary>
        private List<int[]> m_BattlePropertyForEquipBuild = new List<int[]>();
        /// <summary>
        /// m_BattleProperty minus each worn item's properties; adding a build's array to it
        /// estimates the stats with that build worn.
        /// </summary>
        private int[] m_BattlePropertyForNaked = new int[(int)PropertyType.PROPERTY_MAX_MAX];
        /// <summary>
        /// Server-supplied totals for the active build, indexed by PropertyType; SetProperty can
        /// overwrite single entries.
        /// </summary>
        private int[] m_BattleProperty = new int[(int)PropertyType.PROPERTY_MAX_MAX];
        /// <summary>
        /// Three equipped skill slots, replaced only when UpdataSkillTree gets exactly three
        /// entries.
        /// </summary>
        public ActorSkill[] m_SettingSkills = new ActorSkill[3];
        /// <summary>
        /// Keyed by skillgroupid, so each group is held at most once; the delayed unlock check
        /// skips groups already present.
        /// </summary>
        public Dictionary<int, ActorSkill> m_LearnSkills = new Dictionary<int, ActorSkill>();    // 已学习的技能
        /// <summary>
        /// Counts down to the next cooldown sweep in onUpdate and is reset to one second after each
        /// sweep.
        /// </summary>
        private float m_CheckCdInterval = 1f;

        /// <summary>
        /// Leaves every array at its field default and the build-property list empty; only the
        /// Beltefen.Actor constructor runs the derived calculations.
        /// </summary>
        public ActorData()
        {
        }
        /// <summary>
        /// Order matters here: worn equipment must be copied before CalculateNakedProperty
        /// subtracts it, build slots must hold ulong.MaxValue before SetEquipBuildData releases
        /// each previous occupant, and CalculateBuildProperty runs once all builds are loaded. Cure
        /// is not computed, so CureFightValue stays 0 until CalculateCure is called.
        /// </summary>
        public ActorData(Beltefen.Actor p_Actor)
        {
            m_Guid = p_Actor.guid;
            m_Name = p_Actor.name;
            m_Sex = p_Actor.gender;
            m_Level = p_Actor.level;
            m_Head = p_Actor.head;
            m_Exp = p_Actor.exp;
            m_Class = p_Actor.profession;
            // Every actor built from server data starts in REST, whatever state the server held.
            m_State = State.REST;
            m_joinId = p_Actor.join_id;
            m_FightValue = p_Actor.fight_value;
            m_ActiveEquipBuildNum = p_Actor.active_equip_buildnum;
            m_MaxEquipBuildNum = p_Actor.max_equip_buildnum;
            for (int i = 0; i < m_UseMedicOption.Length; i++)
            {
                m_UseMedicOption[i] = new UseMedicOption();
                m_UseMedicOption[i].config_id = -1;
                m_UseMedicOption[i].when_to_use = -1;
            }
            // A size mismatch only logs a warning; the copy below still runs over the incoming
            // count, so with fewer values the remaining entries stay 0.
            if (p_Actor.battle_propertys.Count != (int)PropertyType.PROPERTY_MAX_MAX)
            {
                Game.GameLogWarning("p_Actor.battle_propertys.Count is " + p_Actor.battle_propertys.Count);
            }
            for (int i = 0; i < p_Actor.battle_propertys.Count; ++i)
            {
                m_BattleProperty[i] = p_Actor.battle_propertys[i];
            }
            //初始时都是赤手空拳模式
            for (int i = 0; i < Define.EQUIPMENT_BUILDEQUIP_MAX_COUNT; i++)
            {
                // One zeroed array per build so CalculateBuildProperty and
                // GetEquipBuildPropertyAddNakedProperty can index any build.
                m_BattlePropertyForEquipBuild.Add(new int[(int)PropertyType.PROPERTY_MAX_MAX]);
            }
            // With a wrong count nothing is copied and every worn slot keeps its default value 0.
            if (p_Actor.equipments.Count != Define.EQUIPMENT_MAX_COUNT)
            {
                Game.GameLogError("equipment error count, " + p_Actor.name);
            }
            else
            {
                for (int i = 0; i < p_Actor.equipments.Count; ++i)
                {
                    m_EquipedEquipment[i] = p_Actor.equipments[i];
                }
            }
            // Needs Game.bag to already hold the worn items; a guid it cannot resolve is simply
            // not subtracted.
            CalculateNakedProperty();

            UpdateLearnSkill(p_Actor.learn_actorskills);
            // Setting skills are replaced only if exactly three arrive; otherwise the error is
            // logged and the slots stay empty.
            UpdataSkillTree(p_Actor.setting_actorskills);
            // Cooldowns arrive as remaining seconds and start counting down on the next onUpdate
            // sweep.
            foreach (var cd in p_Actor.cdset.cds)
            {
                CD newCd = new CD();
                newCd.id = cd.CDID;
                newCd.time = cd.CDTime;
                m_CDSet.Add(newCd);
            }

            //初始化空的布阵装备
            for (int i = 0; i < Define.EQUIPMENT_BUILDEQUIP_MAX_COUNT; i++)
            {
                for (int j = 0; j < Define.EQUIPMENT_MAX_COUNT; j++)
                {
                    // ulong.MaxValue is the empty marker every loop here skips, and
                    // SetEquipBuildData passes the previous value to Game.bag.SetEquipmentBuildId
                    // when releasing a slot.
                    m_BuildEquipment[i, j] = ulong.MaxValue;
                }
            }
            foreach (var build in p_Actor.equipbuild)
            {
                SetEquipBuildData(build);
            }
            // Computed after all builds are set so each build's array reflects its final contents.
            CalculateBuildProperty();
            CalculateAttack();
            CalculateDefence();
        }

        // 计算赤手空拳时的属性加成
        public void CalculateNakedProperty()
        {
            // Starts from the server totals and subtracts each worn item's GetProperty array over
            // the EQUIPMENT_SIZE slots, skipping empty slots and guids the bag does not know.
            // Example: Strength 120 with a worn item giving Strength 20 leaves 100 in the naked
            // array.
            for (int i = 0; i < (int)PropertyType.PROPERTY_MAX_MAX; i++)
            {
                m_BattlePropertyForNaked[i] = m_BattleProperty[i];
            }
            for (int i = 0; i < (int)EquipmentSlot.EQUIPMENT_SIZE; i++)
            {    //去除身体上装备的加成
                if (m_EquipedEquipment[i] == ulong.MaxValue)
                {
                    continue;
                }
                Equipment equip = Game.bag.GetEquipmentAllByGuid(m_EquipedEquipment[i]);
                if (equip == null)
                {
                    continue;
                }
                int[] equipPropertys = equip.GetProperty();
                for (int j = 0; j < (int)PropertyType.PROPERTY_MAX_MAX; j++)
                {
                    m_BattlePropertyForNaked[j] -= equipPropertys[j];
                }
            }
        }
        
        // 计算每种布阵装备时的属性加成
        public void CalculateBuildProperty()
        {
            // For each build the array is zeroed, then each non-empty slot's item properties are
            // added, and finally the suit bonus from Game.equipmentmgr.CalcSuitProperty. Items
            // missing from the bag add nothing, but their guids are still in the row passed to
            // CalcSuitProperty.
            for (int buildIndex = 0; buildIndex < Define.EQUIPMENT_BUILDEQUIP_MAX_COUNT; buildIndex++)  //4套装备
            {
                for (int i = 0; i < (int)PropertyType.PROPERTY_MAX_MAX; i++)
                {
                    m_BattlePropertyForEquipBuild[buildIndex][i] = 0; //改变前先清空
                }
                // The build's row is copied out of the two-dimensional array because
                // CalcSuitProperty takes a ulong[].
                ulong[] equipments = new ulong[Define.EQUIPMENT_MAX_COUNT];
                for (int i = 0; i < Define.EQUIPMENT_MAX_COUNT; i++)      //10件装备
                {
                    equipments[i] = m_BuildEquipment[buildIndex, i];
                }

                int[] suitProperty = Game.equipmentmgr.CalcSuitProperty(equipments);

                for (int i = 0; i < (int)EquipmentSlot.EQUIPMENT_SIZE; i++)    //布阵上的所有装备
                {//开始换装备前，首先清除属性加成
                 //装备重置后，把布阵上的装备加上存起来
                    if (m_BuildEquipment[buildIndex, i] == ulong.MaxValue)
                    {
                        continue;
                    }
                    Equipment equip = Game.bag.GetEquipmentAllByGuid(m_BuildEquipment[buildIndex, i]);
                    if (equip != null)
                    {
                        int[] equipPropertys = equip.GetProperty();
                        for (int j = 0; j < (int)PropertyType.PROPERTY_MAX_MAX; j++)
                        {
                            m_BattlePropertyForEquipBuild[buildIndex][j] += equipPropertys[j];
                        }
                    }
                }
                for (int i = 0; i < (int)PropertyType.PROPERTY_MAX_MAX; i++)
                {
                    m_BattlePropertyForEquipBuild[buildIndex][i] += suitProperty[i];
                }
            }
        }

        /// <summary>
        /// Runs two independent timers: a one-shot level-up delay armed by UpdateLearnSkill(int),
        /// where a value at or below zero means idle, and a repeating one-second cooldown sweep.
        /// </summary>
        public void onUpdate()
        {
            if (m_LevelUpHandleDelay > 0)
            {
                m_LevelUpHandleDelay -= Time.deltaTime;
                if (m_LevelUpHandleDelay <= 0)
                {
                    // Fires once; after this the delay is at or below zero and the outer check
                    // stays false until re-armed.
                    UpdateLearnSkillDelay(m_OldLevel, level);
                }
            }
            m_CheckCdInterval -= Time.deltaTime;
            if (m_CheckCdInterval <= 0)
            {
                List<CD> CheckedCDs = new List<CD>();
                foreach (var cd in m_CDSet)
                {
                    float t = cd.time;
                    // Once the interval has dropped below zero, the time since the last sweep is 1
                    // minus the interval; for example an interval of -0.05 subtracts 1.05 seconds
                    // from each cooldown.
                    t -= 1.0f - m_CheckCdInterval;
                    if (t <= 0)
                    {
                        CheckedCDs.Add(cd);
                    }
                    else
                    {
                        cd.time = t;
                    }
                }
                // Expired entries are collected first and removed afterwards, because removing
                // from a List while enumerating it with foreach throws.
                foreach (var cd in CheckedCDs)
                {
                    m_CDSet.Remove(cd);
                }
                CheckedCDs.Clear();
                m_CheckCdInterval = 1.0f;
            }
        }

        /// <summary>
        /// Returns a new array of build plus naked stats; an out-of-range buildId logs an error and
        /// yields all zeros. Example: build Strength 30 plus naked Strength 100 gives 130.
        /// </summary>
        private int[] GetEquipBuildPropertyAddNakedProperty(int buildId)
        {
            int[] property = new int[(int)PropertyType.PROPERTY_MAX_MAX];

            if (buildId < 0 || buildId >= m_BattlePropertyForEquipBuild.Count)
            {
                Game.GameLogError("buildId out range" + buildId);
            }
            else
            {
                // 加上赤手模式时的基础属性和当前属性
                for (int i = 0; i < (int)PropertyType.PROPERTY_MAX_MAX; i++)
                {
                    property[i] = m_BattlePropertyForEquipBuild[buildId][i] + m_BattlePropertyForNaked[i];
                }
            }

            return property;
        }


        /// <summary>
        /// Every buildId getter makes the same choice: -1 or the active build reads the cached
        /// m_BattleProperty, while any other build gets a temporary array from
        /// GetEquipBuildPropertyAddNakedProperty and leaves cached state untouched.
        /// </summary>
        public double GetCriticalRate(int buildId = -1)
        {
            //1.如果当前穿戴的阵形显示，那么直接使用缓存的数据
            //2.否则临时计算，不影响当前缓存数据
            int[] property;
            if (buildId == -1 || m_ActiveEquipBuildNum == buildId)
            {
                property = m_BattleProperty;
            }
            else
            {
                property = GetEquipBuildPropertyAddNakedProperty(buildId);
            }

            return GetCriticalRate(property);
        }

        private double GetCriticalRate(int[] property)
        {
            // Rates are stored in thousandths, so 250 gives about 0.25.
            double percent = property[(int)PropertyType.CriticalPercent];
            return percent * 0.001f;
        }
        public double GetCriticalDamage(int buildId = -1)
        {
            //1.如果当前穿戴的阵形显示，那么直接使用缓存的数据
            //2.否则临时计算，不影响当前缓存数据
            int[] property;
            if (buildId == -1 || m_ActiveEquipBuildNum == buildId)
            {
                property = m_BattleProperty;
            }
            else
            {
                property = GetEquipBuildPropertyAddNakedProperty(buildId);
            }
            return GetCriticalDamage(property);
        }
        private double GetCriticalDamage(int[] property)
        {
            // Also in thousandths; GetDamage and CalculateAttack use it as the multiplier applied
            // on a critical, so 1500 gives about 1.5.
            double percent = property[(int)PropertyType.CriticalDamagePercent];
            return percent * 0.001f;
        }
        public double GetDodgeRate(int buildId = -1)
        {
            //1.如果当前穿戴的阵形显示，那么直接使用缓存的数据
            //2.否则临时计算，不影响当前缓存数据
            int[] property;
            if (buildId == -1 || m_ActiveEquipBuildNum == buildId)
            {
                property = m_BattleProperty;
            }
            else
            {
                property = GetEquipBuildPropertyAddNakedProperty(buildId);
            }
            return GetDodgeRate(property);
        }
        private double GetDodgeRate(int[] property)
        {
            // Thousandths as well; GetReduceDamage and CalculateDefence scale the share of a hit
            // that lands by one minus this rate.
            double percent = property[(int)PropertyType.DodgePercent];
            return percent * 0.001f;
        }

        /// <summary>
        /// Same cached-or-temporary choice as the other getters, then the array overload applies
        /// the derived formulas.
        /// </summary>
        public int GetProperty(PropertyType type, int buildId = -1)
        {
            //1.如果当前穿戴的阵形显示，那么直接使用缓存的数据
            //2.否则临时计算，不影响当前缓存数据
            int[] property;
            if (buildId == -1 || m_ActiveEquipBuildNum == buildId)
            {
                property = m_BattleProperty;
            }
            else
            {
                property = GetEquipBuildPropertyAddNakedProperty(buildId);
            }

            return GetProperty(type, property);
        }

        /// <summary>
        /// Derives a few types from the raw array and returns the raw entry for the rest; a type at
        /// or beyond PROPERTY_MAX_MAX returns -1.
        /// </summary>
        public int GetProperty(PropertyType type, int[] property)
        {
            if ((int)type < (int)PropertyType.PROPERTY_MAX_MAX)
            {
                if (type == PropertyType.HPFinal)
                {
                    // HP is Spirit times 50 plus RebirthLv, raised by HpUpPercent in thousandths;
                    // e.g. Spirit 100, RebirthLv 0 and HpUpPercent 200 give 5000 × 1200 / 1000 =
                    // 6000.
                    return (int)((float)(property[(int)PropertyType.Spirit] * 50 +
                           property[(int)PropertyType.RebirthLv]) * (float)(1000 + property[(int)PropertyType.HpUpPercent]) / 1000);
                }
                else if (type == PropertyType.DamageUpPercent)
                {
                    // Adds ten per point of the class's main attribute: Strength for Barbarian,
                    // Intelligence for Sorceress, Agility for Monk and Hunter. A class outside
                    // these four matches no branch and falls through to the final -1.
                    if (m_Class == Class.Barbarian)
                    {
                        return property[(int)type] + property[(int)PropertyType.Strength] * 10;
                    }
                    else if (m_Class == Class.Sorceress)
                    {
                        return property[(int)type] + property[(int)PropertyType.Intelligence] * 10;
                    }
                    else if (m_Class == Class.Monk)
                    {
                        return property[(int)type] + property[(int)PropertyType.Agility] * 10;
                    }
                    else if (m_Class == Class.Hunter)
                    {
                        return property[(int)type] + property[(int)PropertyType.Agility] * 10;
                    }
                }
                else if (type == PropertyType.Defence)
                {
                    // Every point of Strength, Agility and Intelligence adds one point of defence.
                    return property[(int)type] + property[(int)PropertyType.Strength] + property[(int)PropertyType.Agility] + property[(int)PropertyType.Intelligence];
                }
                else if (type == PropertyType.Resist)
                {
                    return property[(int)type];
                }
                else
                {
                    return property[(int)type];
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the raw entry with no class or HP derivation; CalculateCure reads through this.
        /// </summary>
        public int GetOriginProperty(PropertyType type, int[] property)
        {
            if ((int)type < (int)PropertyType.PROPERTY_MAX_MAX)
            {
                return property[(int)type];
            }
            return -1;
        }
        /// <summary>
        /// Expected damage per hit: physical plus summed elemental damage, scaled by the physical,
        /// general and double-strike bonuses, then by the critical expectation 1 − rate + rate ×
        /// multiplier. Example: rate 0.2 and multiplier 1.5 give 0.8 + 0.3 = 1.1.
        /// </summary>
        public float GetDamage(int buildId = -1)
        {
            int[] property;
            if (buildId == -1 || m_ActiveEquipBuildNum == buildId)
            {
                property = m_BattleProperty;
            }
            else
            {
                property = GetEquipBuildPropertyAddNakedProperty(buildId);
            }
            float damage = GetProperty(PropertyType.PhysicalDamage, property) + GetElementDamage(property);

            float damageUpFactor = 1.0f;
            // Each factor turns a thousandths value into a multiplier, so 100 becomes 1.1.
            float physicalDamageUpFactor = 1.0f + GetProperty(PropertyType.PhysicalDamageUpPercent, property) * 0.001f;
            float damageUpPercentFactor = 1.0f + GetProperty(PropertyType.DamageUpPercent, property) * 0.001f;
            float doubleStrikeFactor = 1.0f + GetProperty(PropertyType.DoubleStrikePercent, property) * 0.001f;
            damageUpFactor = physicalDamageUpFactor * damageUpPercentFactor * doubleStrikeFactor;
            damage *= damageUpFactor; //伤害提升
            float DamageResult = (float)(damage * (
                1.0f - (float)GetCriticalRate(property) + (float)(GetCriticalRate(property)) * GetCriticalDamage(property)));

            return DamageResult;
        }
        /// <summary>
        /// Weights idle and on-hit regeneration by two entries of
        /// Game.FightFactormgr.m_FightValueFactor and truncates the sum; unlike CalculateCure it
        /// reads through GetProperty and does not multiply by 10.
        /// </summary>
        public int GetCure(int buildId = -1)
        {
            int[] property;
            if (buildId == -1 || m_ActiveEquipBuildNum == buildId)
            {
                property = m_BattleProperty;
            }
            else
            {
                property = GetEquipBuildPropertyAddNakedProperty(buildId);
            }
            float idleCure = GetProperty(PropertyType.IdleRegenerateHp, property) * Game.FightFactormgr.m_FightValueFactor[41];
            float hitCure = GetProperty(PropertyType.HitRegenerateHp, property) * Game.FightFactormgr.m_FightValueFactor[42];
            float cure = idleCure + hitCure;
            return (int)cure;
        }
        /// <summary>
        /// Sums the six elemental entries straight from the array, so GetDamage and CalculateAttack
        /// add them as flat damage alongside PhysicalDamage.
        /// </summary>
        public int GetElementDamage(int[] property)
        {
            int elementalDamage = property[(int)PropertyType.ElementDamageColdPercent] +
                property[(int)PropertyType.ElementDamageFirePercent] +
                property[(int)PropertyType.ElementDamageLightningPercent] +
                property[(int)PropertyType.ElementDamageMagicPercent] +
                property[(int)PropertyType.ElementDamageNaturePercent] +
                        property[(int)PropertyType.ElementDamagePoisonPercent];

            return elementalDamage;
        }
        /// <summary>
        /// Estimates the damage the actor withstands: HPFinal × 0.5 divided by the share of a hit
        /// that gets through dodge, defence, resist and all-damage reduction. Defence and resist
        /// constants come from the level table in Game.staticactormgr; a missing level logs an
        /// error and returns 0.
        /// </summary>
        public int GetReduceDamage(int buildId = -1)
        {
            int[] property;
            if (buildId == -1 || m_ActiveEquipBuildNum == buildId)
            {
                property = m_BattleProperty;
            }
            else
            {
                property = GetEquipBuildPropertyAddNakedProperty(buildId);
            }

            Defence_level_fix fix = Game.staticactormgr.GetActorDefenceFixByLevel(m_Level);
            if (fix == null)
            {
                Game.GameLogError("no defence fix level:" + m_Level);
                return 0;
            }

            int defenseFix = fix.defence_fix;
            int resistFix = fix.resist_fix;

            // Defence and resist are each raised by their own up-percent in thousandths before
            // entering the ratio.
            float defense = GetProperty(PropertyType.Defence, property);
            float defenseUpFactor = 1.0f + GetProperty(PropertyType.DefenceUpPercent, property) * 0.001f;
            defense = defense * defenseUpFactor;
            // A fix of 0 leaves this factor at 1; otherwise, e.g. defence 1000 and fix 500 give 1
            // − 1500 / 4000 = 0.625.
            defense = 1.0f - (defenseFix == 0 ? 0 : (defense + defenseFix) / (3000 + defense));
            float resist = GetProperty(PropertyType.Resist, property);
            float resistUpFactor = 1.0f + GetProperty(PropertyType.ResistUpPercent, property) * 0.001f;
            resist = resist * resistUpFactor;
            resist = 1.0f - (resistFix == 0 ? 0 : (resist + resistFix) / (3000 + resist));
            float allDamageDown = 1.0f - GetProperty(PropertyType.AllDamageDownPercent, property) * 0.001f;
            float hitDamageReceive = (1.0f - (float)GetDodgeRate(property)) * defense * resist * allDamageDown;
            // Example: HPFinal 6000 with half of each hit getting through gives 6000 × 0.5 / 0.5 =
            // 6000.
            int baseDamge = (int)(GetProperty(PropertyType.HPFinal, property) * 0.5f / hitDamageReceive);
            return baseDamge;
        }

        public int GetTreat()
        {
            return 0;
        }
        /// <summary>
        /// Overwrites one cached server total and ignores types at or beyond PROPERTY_MAX_MAX. The
        /// log shows the old value through GetProperty, which for derived types is the derived
        /// figure rather than the raw entry.
        /// </summary>
        public void SetProperty(PropertyType type, int value)
        {
            if ((int)type < (int)PropertyType.PROPERTY_MAX_MAX)
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "Actor " + m_Guid + " set prop " + type + " : " + GetProperty(type) + " ==> " + value);
                m_BattleProperty[(int)type] = value; //服务器可能不会广播这个属性，所以这里手动设置
            }
        }
        /// <summary>
        /// Chooses cached or temporary stats like the getters, then stores the result in
        /// m_CurrentAttack whichever build was asked, so AttackFightValue holds the last build
        /// calculated.
        /// </summary>
        public int CalculateAttack(int buildId = -1)
        {
            int[] property;
            if (buildId == -1 || m_ActiveEquipBuildNum == buildId)
            {
                property = m_BattleProperty;
            }
            else
            {
                property = GetEquipBuildPropertyAddNakedProperty(buildId);
            }
            m_CurrentAttack = CalculateAttack(property);

            return m_CurrentAttack;
        }
        /// <summary>
        /// Combines the expected-hit factors used in GetDamage with flat adjustments, each a
        /// property scaled and weighted by an entry of m_FightValueFactor. The total is multiplied
        /// by 1.5 and truncated.
        /// </summary>
        private int CalculateAttack(int[] property)
        {
            float elementalDamage = GetElementDamage(property);
            float physicalDamage = GetProperty(PropertyType.PhysicalDamage, property);
            float physicalDamageUpFactor = 1.0f + GetProperty(PropertyType.PhysicalDamageUpPercent, property) * 0.001f;
            // Percent entries are in thousandths, so × 0.1 gives whole percent before weighting;
            // e.g. 200 becomes 20. The rates below use × 100 for the same reason.
            float physicalDamageUpFactorAdjust = GetProperty(PropertyType.PhysicalDamageUpPercent, property) * 0.1f * Game.FightFactormgr.m_FightValueFactor[30];
            float attackUpToBeastAdjust = GetProperty(PropertyType.AttackUpToBeastPercent, property) * 0.1f * Game.FightFactormgr.m_FightValueFactor[13];
            float attackUpToUndeadAdjust = GetProperty(PropertyType.AttackUpToUndeadPercent, property) * 0.1f * Game.FightFactormgr.m_FightValueFactor[14];
            float attackUpToDemonAdjust = GetProperty(PropertyType.AttackUpToDemonPercent, property) * 0.1f * Game.FightFactormgr.m_FightValueFactor[15];
            float attackUpToElietAdjust = GetProperty(PropertyType.AttackUpToElietPercent, property) * 0.1f * Game.FightFactormgr.m_FightValueFactor[16];
            float doubleStrikeFactor = 1.0f + GetProperty(PropertyType.DoubleStrikePercent, property) * 0.001f;
            float doubleStrikeAdjust = GetProperty(PropertyType.DoubleStrikePercent, property) * 0.1f * Game.FightFactormgr.m_FightValueFactor[38];
            float thormAdjust = GetProperty(PropertyType.ThornPercent, property) * 0.1f * Game.FightFactormgr.m_FightValueFactor[35];
            float damageUpPercentFactor = 1.0f + GetProperty(PropertyType.DamageUpPercent, property) * 0.001f;
            float criticalPercent = (float)GetCriticalRate(property);
            float criticalPercentAdjust = (float)GetCriticalRate(property) * 100 * Game.FightFactormgr.m_FightValueFactor[25];
            float criticalDamagePercent = (float)GetCriticalDamage(property);
            float criticalDamagePercentAdjust = (float)GetCriticalDamage(property) * 100 * Game.FightFactormgr.m_FightValueFactor[26];
            float basePower = elementalDamage + physicalDamage;

            float damage = 0f;

            damage = basePower * damageUpPercentFactor * physicalDamageUpFactor
            * (1.0f - criticalPercent + criticalPercent * criticalDamagePercent) * doubleStrikeFactor + physicalDamageUpFactorAdjust
            + attackUpToBeastAdjust + attackUpToUndeadAdjust + attackUpToDemonAdjust + attackUpToElietAdjust
            + doubleStrikeAdjust + thormAdjust + criticalPercentAdjust + criticalDamagePercentAdjust;

            return (int)(damage * 1.5f);  //客户端为了显示好看，把数值放大
        }
        /// <summary>
        /// Same pattern as CalculateAttack; the result is stored in m_CurrentDefence for whatever
        /// build was requested.
        /// </summary>
        public int CalculateDefence(int buildId = -1)
        {
            int[] property;
            if (buildId == -1 || m_ActiveEquipBuildNum == buildId)
            {
                property = m_BattleProperty;
            }
            else
            {
                property = GetEquipBuildPropertyAddNakedProperty(buildId);
            }
            m_CurrentDefence = CalculateDefence(property);
            return m_CurrentDefence;
        }
        /// <summary>
        /// Effective HP, which is HPFinal divided by the share of a hit that gets through, is
        /// scaled by 0.1, and flat weighted adjustments are added. A missing level entry logs an
        /// error and returns 0.
        /// </summary>
        private int CalculateDefence(int[] property)
        {
            Defence_level_fix fix = Game.staticactormgr.GetActorDefenceFixByLevel(m_Level);
            if (fix == null)
            {
                Game.GameLogError("no defence fix level:" + m_Level);
                return 0;
            }
            int defenseFix = fix.defence_fix;
            int resistFix = fix.resist_fix;

            // The weight is cast to int before multiplying, so a fractional weight is truncated;
            // e.g. 2.7 becomes 2.
            float spirit = GetProperty(PropertyType.Spirit, property) * (int)Game.FightFactormgr.m_FightValueFactor[3];
            float hp = GetProperty(PropertyType.HPFinal, property);
            float hpUpFactorAdjust = GetProperty(PropertyType.HpUpPercent, property) * 0.1f * Game.FightFactormgr.m_FightValueFactor[31];
            float defence = GetProperty(PropertyType.Defence, property);
            float defenceAdjust = GetProperty(PropertyType.Defence, property) * Game.FightFactormgr.m_FightValueFactor[4];
            float defenceUpFactor = 1.0f + GetProperty(PropertyType.DefenceUpPercent, property) * 0.001f;
            float defenceUpFactorAdjust = GetProperty(PropertyType.DefenceUpPercent, property) * 0.1f * Game.FightFactormgr.m_FightValueFactor[32];
            float resist = GetProperty(PropertyType.Resist, property);
            float resistAdjust = GetProperty(PropertyType.Resist, property) * Game.FightFactormgr.m_FightValueFactor[5];
            float resistUpFactor = 1.0f + GetProperty(PropertyType.ResistUpPercent, property) * 0.001f;
            float resistUpFactorAdjust = GetProperty(PropertyType.ResistUpPercent, property) * 0.1f * Game.FightFactormgr.m_FightValueFactor[33];
            float physicalDamageDown = 1.0f - GetProperty(PropertyType.PhysicalDamageDownPercent, property) * 0.001f;
            float physicalDamageDownPercentAdjust = GetProperty(PropertyType.PhysicalDamageDownPercent, property) * 0.1f * Game.FightFactormgr.m_FightValueFactor[24];
            float allDamageDown = 1.0f - GetProperty(PropertyType.AllDamageDownPercent, property) * 0.001f;
            float allDamageDownPercentAdjust = GetProperty(PropertyType.AllDamageDownPercent, property) * 0.1f * Game.FightFactormgr.m_FightValueFactor[34];
            float dodgePercent = (float)GetDodgeRate(property);
            float dodgePercentAdjust = (float)GetDodgeRate(property) * 100 * Game.FightFactormgr.m_FightValueFactor[27];
            float damageDownToBeastAdjust = GetProperty(PropertyType.DamageDownFromBeastPercent, property) * 0.1f * Game.FightFactormgr.m_FightValueFactor[20];
            float damageDownToUndeadAdjust = GetProperty(PropertyType.DamageDownFromUndeadPercent, property) * 0.1f * Game.FightFactormgr.m_FightValueFactor[21];
            float damageDownToDemonAdjust = GetProperty(PropertyType.DamageDownFromDemonPercent, property) * 0.1f * Game.FightFactormgr.m_FightValueFactor[22];
            float damageDownToElietAdjust = GetProperty(PropertyType.DamageDownFromElietPercent, property) * 0.1f * Game.FightFactormgr.m_FightValueFactor[23];

            defence = defence * defenceUpFactor;
            // Here the ratio is defence / (fix + defence); e.g. defence 500 with fix 500 leaves 1
            // − 0.5 = 0.5 of a hit.
            defence = 1f - (defenseFix == 0 ? 0 : defence / (defenseFix + defence));
            resist = resist * resistUpFactor;
            resist = 1f - (resistFix == 0 ? 0 : resist / (resistFix + resist));

            float defenseResult = (1.0f - dodgePercent) * defence
                * resist * physicalDamageDown * allDamageDown;
            // Example: HPFinal 6000 with half of each hit getting through gives 12000, which
            // contributes 1200 after the 0.1 scale.
            float hpResult = hp / defenseResult;
            float adjust = hpUpFactorAdjust + spirit + defenceAdjust + defenceUpFactorAdjust +
            resistAdjust + resistUpFactorAdjust + physicalDamageDownPercentAdjust + allDamageDownPercentAdjust + dodgePercentAdjust + damageDownToBeastAdjust +
            damageDownToUndeadAdjust + damageDownToDemonAdjust + damageDownToElietAdjust;

            return (int)(hpResult * 0.1f + adjust * 1f); //客户端为了显示好看，把数值放大
        }
        /// <summary>
        /// Stores the result in m_CurrentCure, the same way the attack and defence entry points
        /// store theirs.
        /// </summary>
        public int CalculateCure(int buildId = -1)
        {
            int[] property;
            if (buildId == -1 || m_ActiveEquipBuildNum == buildId)
            {
                property = m_BattleProperty;
            }
            else
            {
                property = GetEquipBuildPropertyAddNakedProperty(buildId);
            }
            m_CurrentCure = CalculateCure(property);
            return m_CurrentCure;
        }
        /// <summary>
        /// Reads the raw regeneration entries, weights them, multiplies by 10 and truncates.
        /// </summary>
        private int CalculateCure(int[] property)
        {
            float idleCure = GetOriginProperty(PropertyType.IdleRegenerateHp, property) * Game.FightFactormgr.m_FightValueFactor[41];
            float hitCure = GetOriginProperty(PropertyType.HitRegenerateHp, property) * Game.FightFactormgr.m_FightValueFactor[42];
            float cure = idleCure + hitCure;
            return (int)(cure * 10); //客户端为了显示好看，把数值放大
        }

        public bool HasNewSkill()
        {
            return m_HasNewSkill;
        }
        /// <summary>
        /// UpdateLearnSkillDelay is the only place that sets this flag, and this call is the only
        /// place that clears it.
        /// </summary>
        public void ClearHasNewSkill()
        {
            m_HasNewSkill = false;
        }
        /// <summary>
        /// Seconds left before the delayed skill-unlock check; -1, or any value at or below 0,
        /// means nothing is pending.
        /// </summary>
        private float m_LevelUpHandleDelay = -1;
        /// <summary>
        /// Previews the fight-value change of equipping e on the active build. A ring can go in
        /// either ring slot, so both are tried and the pair with the smaller attack-plus-defence
        /// gain is reported, with ties going to the left slot. If either difference is exactly zero
        /// no branch matches and both outputs stay 0, and cure is always 0 for rings.
        /// </summary>
        public void FightValueChangedAfterEquipThisEquipment(Equipment e, out int attackValue, out int defenceValue, out int CureValue)
        {
            int _attackValue = 0;
            int _defenceValue = 0;
            int _cureValue = 0;

            if (e.m_EquipmentData.equipmentType == EquipmentType.EQUIPMENT_TYPE_RING)
            {
                int attackLeft, attackRight, attackMax;
                int defenceLeft, defenceRight, defenceMax;
                int cureLeft, cureRight, cureMax; //still not use
                FightValueChangedAfterEquipThisEquipment(EquipmentSlot.EQUIPMENT_LEFT_RING, e, out attackLeft, out defenceLeft, out cureLeft, m_ActiveEquipBuildNum);
                FightValueChangedAfterEquipThisEquipment(EquipmentSlot.EQUIPMENT_RIGHT_RING, e, out attackRight, out defenceRight, out cureRight, m_ActiveEquipBuildNum);

                // Example: left gives attack 50 and defence 10, right gives 30 and 20; the
                // differences are 20 and −10, and since 20 > 10 the right-slot pair 30/20 is
                // reported.
                int attackAbs = attackLeft - attackRight;
                int defenceAbs = defenceLeft - defenceRight;
                //比较两次装备上同一个戒指之差
                if (attackAbs > 0 && defenceAbs > 0)
                {
                    _attackValue = attackRight;
                    _defenceValue = defenceRight;
                }
                else if (attackAbs < 0 && defenceAbs < 0)
                {
                    _attackValue = attackLeft;
                    _defenceValue = defenceLeft;
                }
                else if (attackAbs > 0 && defenceAbs < 0 && attackAbs > Math.Abs(defenceAbs))
                {
                    _attackValue = attackRight;
                    _defenceValue = defenceRight;
                }
                else if (attackAbs < 0 && defenceAbs > 0 && Math.Abs(attackAbs) < defenceAbs)
                {
                    _attackValue = attackRight;
                    _defenceValue = defenceRight;
                }
                else if (attackAbs > 0 && defenceAbs < 0 && attackAbs <= Math.Abs(defenceAbs))
                {
                    _attackValue = attackLeft;
                    _defenceValue = defenceLeft;
                }
                else if (attackAbs < 0 && defenceAbs > 0 && Math.Abs(attackAbs) >= defenceAbs)
                {
                    _attackValue = attackLeft;
                    _defenceValue = defenceLeft;
                }
            }
            else
            {
                // Every other type maps to a single slot, which the lookup resolves from the type
                // and this actor's guid.
                EquipmentSlot slot = Game.equipmentmgr.GetEquipmentSlotByType(e.m_EquipmentData.equipmentType, guid);
                FightValueChangedAfterEquipThisEquipment(slot, e, out _attackValue, out _defenceValue, out _cureValue, m_ActiveEquipBuildNum);
            }
            attackValue = _attackValue;
            defenceValue = _defenceValue;
            CureValue = _cureValue;
        }

        //改变战力前，预先计算
        public void FightValueChangedAfterEquipThisEquipment(EquipmentSlot slot, Equipment e, out int attackValue, out int defenceValue, out int CureValue, int buildId = -1)
        {
            // -1 means the active build. The preview starts from the build-plus-naked stats,
            // removes the current slot item's base properties and the old suit bonus, then adds
            // e's base properties and the suit bonus of the row with e swapped in.
            if (buildId == -1)
            {
                buildId = m_ActiveEquipBuildNum;
            }
            int[] property = new int[(int)PropertyType.PROPERTY_MAX_MAX];
            int[] orginProperty = GetEquipBuildPropertyAddNakedProperty(buildId);
            ulong[] orginEquipSuit = new ulong[Define.EQUIPMENT_MAX_COUNT];  //原来的装备
            ulong[] changedEquipSuit = new ulong[Define.EQUIPMENT_MAX_COUNT];    //改变后的装备
            int[] equipBaseProperty = e.GetBaseProperty();
            int[] changedEquipSuitProperty;
            int[] orginEquipSuitProperty;
            int[] orginEquipProperty;

            for (int i = 0; i < Define.EQUIPMENT_MAX_COUNT; i++)
            {
                orginEquipSuit[i] = m_BuildEquipment[buildId, i];
                changedEquipSuit[i] = m_BuildEquipment[buildId, i];
            }

            // Only the copy changes; m_BuildEquipment is never written, so a preview leaves build
            // state as it was.
            changedEquipSuit[(int)slot] = e.guid;   //改变后的装备

            changedEquipSuitProperty = Game.equipmentmgr.CalcSuitProperty(changedEquipSuit);
            orginEquipSuitProperty = Game.equipmentmgr.CalcSuitProperty(orginEquipSuit);
            Equipment orginEquip = Game.bag.GetEquipmentAllByGuid(orginEquipSuit[(int)slot]);
            if (orginEquip != null)
            {
                orginEquipProperty = orginEquip.GetBaseProperty();
            }
            else
            {   //还没装备任何装备
                // An empty or unresolved slot contributes a zero array, so the preview only adds
                // e's bonuses.
                orginEquipProperty = new int[(int)PropertyType.PROPERTY_MAX_MAX];
            }
            for (int i = 0; i < (int)PropertyType.PROPERTY_MAX_MAX; i++)
            {
                property[i] = orginProperty[i] - orginEquipProperty[i] - orginEquipSuitProperty[i]//计算原装备带来的属性变化
                //改变后装备
                 + equipBaseProperty[i] + changedEquipSuitProperty[i];   //改变后属性加成
            }
            // The private overloads compute without storing, so the cached fight values stay
            // untouched; a positive difference means the swap raises that value.
            attackValue = CalculateAttack(property) - CalculateAttack(orginProperty);
            defenceValue = CalculateDefence(property) - CalculateDefence(orginProperty);
            CureValue = CalculateCure(property) - CalculateCure(orginProperty);
        }

        /// <summary>
        /// Scans the bag for items of this slot's type that the actor's class can use, that are
        /// identified, at most five levels above the actor and not assigned to any build, and that
        /// are marked new when needNew is set. It returns the first whose summed attack, defence
        /// and cure change is positive, or null.
        /// </summary>
        private Equipment HasBetterEquipmentInBag(EquipmentSlot slot, bool needNew, int buildId)
        {
            Equipment e = null;
            int attackValue;
            int defenceValue;
            int CureValue;

            List<Equipment> equips = Game.bag.GetAllEquipmentInBag();
            foreach (var equip in equips)
            {
                if (equip.m_EquipmentData.profession != Class.InvalidProfession
                    && equip.m_EquipmentData.profession != profession)
                {    //只处理自己能用的装备
                    continue;
                }
                if (equip.identified == 0)
                {
                    continue;
                }
                if (equip.m_EquipmentData.level > level + 5)
                {    //5级以上的装备不用记算
                    continue;
                }
                if (needNew && !equip.m_IsNew)
                {    //只看新装备
                    continue;
                }
                if (equip.m_BuildId != -1)
                {
                    continue;
                }
                // An invalid slot is logged once for each candidate item and never yields a
                // result.
                if (slot == EquipmentSlot.EQUIPMENT_INVALID)
                {
                    Game.GameLogError("slot == EquipmentSlot.EQUIPMENT_INVALID");
                }
                else if (equip.m_EquipmentData.equipmentType == Game.equipmentmgr.GetEquipmentTypeBySlot(slot))
                {
                    FightValueChangedAfterEquipThisEquipment(slot, equip, out attackValue, out defenceValue, out CureValue, buildId);
                    if (attackValue + defenceValue + CureValue > 0)
                    {
                        e = equip;
                        break;
                    }
                }
            }

            return e;
        }
        /// <summary>
        /// EQUIPMENT_INVALID clears every slot flag, and any other slot clears only its own.
        /// </summary>
        public void ClearBatterEquipmentFlag(EquipmentSlot slot)
        {
            if (slot == EquipmentSlot.EQUIPMENT_INVALID)
            {
                for (int i = 0; i < Define.EQUIPMENT_MAX_COUNT; i++)
                {
                    m_ThisSlotHasBetterEquipmentInBag[i] = false;
                }
            }
            else
            {
                m_ThisSlotHasBetterEquipmentInBag[(int)slot] = false;
            }
        }


        //优先新装备
        public bool ActorHasBetterEquipmentInBag(EquipmentSlot slot)
        {
            // EQUIPMENT_INVALID asks whether any slot is flagged, while a specific slot returns
            // only its own flag.
            if (slot == EquipmentSlot.EQUIPMENT_INVALID)
            {    //返回有没有比身上更好的装备
                for (int i = 0; i < Define.EQUIPMENT_MAX_COUNT; i++)
                {
                    if (m_ThisSlotHasBetterEquipmentInBag[i] == true)
                    {
                        return true;
                    }
                }
            }
            else
            {
                return m_ThisSlotHasBetterEquipmentInBag[(int)slot];
            }
            return false;
        }
        //优先新装备
        public void CheckBetterEquipment(bool needNew, int buildId)
        {
            //比较身上某类装备，是否背包里有更好的装备，有的话，显示一个NEW
            for (int i = 0; i < Define.EQUIPMENT_MAX_COUNT; i++)
            {
                // Recomputes and overwrites every slot flag by running the full bag scan once per
                // slot index.
                Equipment e = HasBetterEquipmentInBag((EquipmentSlot)i, needNew, buildId);
                if (e != null)
                {
                    m_ThisSlotHasBetterEquipmentInBag[i] = true;
                }
                else
                {
                    m_ThisSlotHasBetterEquipmentInBag[i] = false;
                }
            }
        }

        /// <summary>
        /// Applies each incoming build in list order, then recalculates the property arrays of all
        /// builds in one pass.
        /// </summary>
        public void UpdataEquipBuildData(List<EquipBuildData> builddata)
        {
            foreach (var build in builddata)
            {
                SetEquipBuildData(build);
            }
            //重新计算所有阵形的属性加成，切换阵形前，预先设置好属性加成
            CalculateBuildProperty();
        }

        /// <summary>
        /// Raises m_MaxEquipBuildNum to the build number if larger, then for each slot releases the
        /// previous guid in Game.bag, records the new guid and tags it with this build and actor.
        /// Slot values of 10 and above are logged and skipped.
        /// </summary>
        private void SetEquipBuildData(EquipBuildData builddata)
        {
            int buildnum = builddata.buildnum;
            if (m_MaxEquipBuildNum < buildnum)
            {
                m_MaxEquipBuildNum = buildnum;
            }
            for (int i = 0; i < builddata.equipments.Count; i++)
            {
                int equipslot = (int)builddata.equipments[i].equipment_slot;
                ulong equipguid = builddata.equipments[i].equipment_guid;
                if ((int)builddata.equipments[i].equipment_slot >= 10)
                {
                    Game.GameLogError("build equipment error slot, build " + buildnum + " slot " + builddata.equipments[i].equipment_slot);
                    continue;
                }

                // Releasing before assigning keeps the bag's build tags in step when a slot's guid
                // changes; on the first load the previous value is ulong.MaxValue.
                Game.bag.SetEquipmentBuildId(m_BuildEquipment[buildnum, equipslot], -1, ulong.MaxValue);
                m_BuildEquipment[buildnum, equipslot] = equipguid;
                Game.bag.SetEquipmentBuildId(equipguid, buildnum, m_Guid);
            }
        }

        /// <summary>
        /// Merges server skills by group id: a known group only takes the new level, and an unknown
        /// group is stored as the incoming object.
        /// </summary>
        public void UpdateLearnSkill(ActorSkillSet skills)
        {
            foreach (var skill in skills.skills)
            {
                if (m_LearnSkills.ContainsKey(skill.skillgroupid))
                {
                    m_LearnSkills[skill.skillgroupid].skilllevel = skill.skilllevel;
                    continue;
                }
                else
                {
                    m_LearnSkills.Add(skill.skillgroupid, skill);
                }
            }
        }
        /// <summary>
        /// Arms a 3-second delay, after which onUpdate runs UpdateLearnSkillDelay with this old
        /// level and the current level. Calling again before it fires restarts the delay and
        /// replaces the stored level.
        /// </summary>
        public void UpdateLearnSkill(int oldLevel)
        {
            m_OldLevel = oldLevel;
            m_LevelUpHandleDelay = 3;
        }

        /// <summary>
        /// Unlocks each of the class's unlearned skill groups whose requirement is met. A levelId
        /// other than -1 needs the new level to reach it; otherwise a sceneId other than -1 needs
        /// the player's defeated boss level to reach it, and entries with both -1 are skipped. New
        /// skills start at level 1, and the notification and new-skill flag follow only when the
        /// level-1 skill is found.
        /// </summary>
        private void UpdateLearnSkillDelay(int oldLevel, int newLevel)
        {
            List<SkillGroupRelease> learnables = Game.skillmgr.GetSkillReleaseInfo(m_Class);
            foreach (var learnable in learnables)
            {
                if (m_LearnSkills.ContainsKey(learnable.groupId))
                {
                    continue;
                }
                bool bCanLearn = false;
                if (learnable.levelId != -1)
                {
                    if (newLevel >= learnable.levelId)
                    {
                        bCanLearn = true;
                    }
                }
                else if (learnable.sceneId != -1)
                {
                    if (Game.player.HasDefeatedBossLevel >= learnable.sceneId)
                    {
                        bCanLearn = true;
                    }
                }
                else
                {
                    continue;
                }

                if (!bCanLearn)
                {
                    continue;
                }

                ActorSkill asln = new ActorSkill();
                asln.skillgroupid = learnable.groupId;
                asln.skilllevel = 1;
                m_LearnSkills.Add(learnable.groupId, asln);
                Skill skl = Game.skillmgr.GetSkillByInfo(learnable.groupId, 1);
                if (skl != null)
                {
                    Game.player.m_SceneTriggerManager.PushNotifyMessage(UI_NAME.NOTIFY_PANEL_SKILL, skl.m_Id, guid, null, false);
                    m_HasNewSkill = true;
                }
            }
        }
        /// <summary>
        /// Exactly three entries are required; any other count logs an error and keeps the previous
        /// settings.
        /// </summary>
        public void UpdataSkillTree(ActorSkillSet skills)
        {
            if (skills.skills.Count != 3)
            {
                Game.GameLogError("actor :" + m_Guid + "skill count error" + skills.skills.Count);
                return;
            }
            for (int i = 0; i < 3; i++)
            {
                m_SettingSkills[i] = skills.skills[i];
            }
        }
        public int GetLearnedSkillCount()
        {
            return m_LearnSkills.Count;
        }
        /// <summary>
        /// The id is recorded in m_Skills even when the lookup fails. Class 1 adds it to the active
        /// list, class 2 replaces the normal attack, and particles are preloaded only for skills
        /// that were found.
        /// </summary>
        public void AddSkill(int skillId)
        {
            m_Skills.Add(skillId);
            Skill skill = Game.skillmgr.GetSkill(skillId);
            if (skill == null)
            {
                Game.GameLogError("can not find skill for " + skillId);
                return;
            }
            if (skill.m_SkillClass == 1)
            {
                m_ActiveSkills.Add(skillId);
            }
            else if (skill.m_SkillClass == 2)
            {
                m_NormalAttackSkill = skillId;
            }
            Game.staticactormgr.PreLoadParticleForSkill(skillId);
        }

        public ulong guid
        {
            get
            {
                return m_Guid;
            }
        }

        public ulong soul_guid
        {
            get
            {
                return m_soulGuid;
            }
            set
            {
                m_soulGuid = value;
            }
        }
        public string name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }
        public string head
        {
            get
            {
                return m_Head;
            }
        }
        public int sex
        {
            get
            {

                return m_Sex;
            }
        }
        public int level
        {
            get
            {
                return m_Level;
            }
            set
            {
                m_Level = value;
            }
        }
        public int exp
        {
            get
            {
                return m_Exp;
            }
            set
            {
                m_Exp = value;
            }
        }

        /// <summary>
        /// Share of the level's required experience, rounded to two decimals; e.g. 250 of 1000
        /// gives 0.25. The int exp is divided by a float, so no integer truncation occurs.
        /// </summary>
        public float exp_percent
        {
            get
            {
                float total = Game.staticactormgr.GetLevelExp(level);
                float percent = (float)Math.Round(exp / total, 2);
                return percent;
            }
        }
        /// <summary>
        /// Maps the four known classes to display labels, with a fallback label for any other.
        /// </summary>
        public string classes
        {
            get
            {
                if (m_Class == Class.Sorceress)
                {
                    return "秘术师";
                }
                else if (m_Class == Class.Barbarian)
                {
                    return "野蛮人";
                }
                else if (m_Class == Class.Monk)
                {
                    return "武僧";
                }
                else if (m_Class == Class.Hunter)
                {
                    return "猎魔人";
                }
                return "未知";
            }
        }
        public Class profession
        {
            get
            {
                return m_Class;
            }
            set
            {
                m_Class = value;
            }
        }
        public State state
        {
            get
            {
                return m_State;
            }
            set
            {
                m_State = value;
            }
        }
        public int joinID
        {
            get
            {
                return m_joinId;
            }
            set
            {
                m_joinId = value;
            }
        }
        /// <summary>
        /// Display label for each known state, with the same fallback label for any other.
        /// </summary>
        public string state_string
        {
            get
            {
                switch (m_State)
                {
                    case State.REST:
                        return "空闲";
                    case State.PHARMACY:
                        return "制药";
                    case State.SMITHING:
                        return "锻造";
                    case State.QUESTING:
                        return "任务";
                    case State.GATHERING:
                        return "采集";
                    default:
                        break;
                }

                return "未知";
            }
        }
        public int fight_value
        {  //综合战斗力
            get
            {
                return m_FightValue;
            }
            set
            {
                m_FightValue = value;
            }
        }
        public bool PvpEnemy
        {  //竞技场对手
            get
            {
                return m_PvpEnemy;
            }
            set
            {
                m_PvpEnemy = value;
            }
        }

        public int AttackFightValue
        {  //攻击战斗力
            get
            {
                return m_CurrentAttack;
            }
            set
            {
                m_CurrentAttack = value;
            }
        }
        public int DefenceFightValue
        {  //防御战斗力
            get
            {
                return m_CurrentDefence;
            }
            set
            {
                m_CurrentDefence = value;
            }
        }
        public int CureFightValue
        {  //恢复战斗力
            get
            {
                return m_CurrentCure;
            }
            set
            {
                m_CurrentCure = value;
            }
        }

        /// <summary>
        /// Returns ulong.MaxValue for a slot outside 0 to EQUIPMENT_MAX_COUNT − 1 or for a build
        /// number not below m_MaxEquipBuildNum; buildId -1 reads the worn slots rather than any
        /// build.
        /// </summary>
        public ulong GetEquipmentOnSlot(EquipmentSlot p_EquipmentSlot, int buildId = -1)
        {
            if ((int)p_EquipmentSlot >= Define.EQUIPMENT_MAX_COUNT || (int)p_EquipmentSlot <= -1)
            {
                return ulong.MaxValue;
            }
            if (buildId == -1)
            {
                return m_EquipedEquipment[(int)p_EquipmentSlot];
            }
            else
            {
                if (buildId < m_MaxEquipBuildNum)
                {
                    return m_BuildEquipment[buildId, (int)p_EquipmentSlot];
                }
                return ulong.MaxValue;
            }
        }

        /// <summary>
        /// Matches by the equipment's config id, not its guid, so any copy of the item counts;
        /// empty slots and guids missing from the bag are skipped.
        /// </summary>
        public bool CheckEquipOnBody(int itemId)
        {
            for (int i = 0; i < m_EquipedEquipment.Length; ++i)
            {
                if (m_EquipedEquipment[i] == ulong.MaxValue)
                {
                    continue;
                }
                Equipment equip = Game.bag.GetEquipmentAllByGuid(m_EquipedEquipment[i]);
                if (equip != null && equip.m_EquipmentData.id == itemId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Slot values at or past EQUIPMENT_MAX_COUNT are ignored; nothing here recomputes the
        /// naked or build property arrays.
        /// </summary>
        public void SetEquipmentOnSlot(EquipmentSlot p_EquipmentSlot, ulong p_Equipment)
        {
            if ((int)p_EquipmentSlot < Define.EQUIPMENT_MAX_COUNT)
            {
                m_EquipedEquipment[(int)p_EquipmentSlot] = p_Equipment;
            }
        }


        /// <summary>
        /// Indices at or past the end return -1, the same value the constructor uses for an unset
        /// option.
        /// </summary>
        public int GetUseMedicConfigId(int index)
        {
            if (index < m_UseMedicOption.Length)
            {
                return m_UseMedicOption[index].config_id;
            }
            return -1;
        }
        public int GetUseMedicWhenToUse(int index)
        {
            if (index < m_UseMedicOption.Length)
            {
                return m_UseMedicOption[index].when_to_use;
            }
            return -1;
        }
        public void SetUseMedicOption(int index, int config_id, int when_to_use)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "SetUseMedicOption " + index + " " + config_id + " " + when_to_use);
            if (index < m_UseMedicOption.Length)
            {
                m_UseMedicOption[index].config_id = config_id;
                m_UseMedicOption[index].when_to_use = when_to_use;
            }
        }
        /// <summary>
        /// A list whose length differs from three is ignored; otherwise the caller's option objects
        /// replace the stored ones.
        /// </summary>
        public void SetUseMedicOption(List<UseMedicOption> options)
        {
            if (options.Count != m_UseMedicOption.Length)
            {
                return;
            }
            for (int i = 0; i < m_UseMedicOption.Length; i++)
            {
                m_UseMedicOption[i] = options[i];
            }
        }
        /// <summary>
        /// Sends all three current options with this actor's guid in one MedicOptionSetting message
        /// through Game.network.
        /// </summary>
        public void SaveUseMedicOption()
        {
            MedicOptionSetting send = new MedicOptionSetting();
            send.guid = m_Guid;
            for (int i = 0; i < m_UseMedicOption.Length; ++i)
            {
                send.Setting.Add(m_UseMedicOption[i]);
            }
            Game.network.Send(send);
        }

        /// <summary>
        /// Updates every entry with this id, or appends a new one if none exists; a time of 0 or
        /// less is removed on the next sweep in onUpdate.
        /// </summary>
        public void SetCD(int cdid, float cdtime)
        {
            bool bHaveCd = false;
            foreach (var cd in m_CDSet)
            {
                if (cd.id == cdid)
                {
                    cd.time = cdtime;
                    bHaveCd = true;
                }
            }
            if (!bHaveCd)
            {
                CD c = new CD();
                c.id = cdid;
                c.time = cdtime;
                m_CDSet.Add(c);
            }
        }
        /// <summary>
        /// Returns 0 for an id with no entry, which reads the same as an expired cooldown because
        /// onUpdate removes those.
        /// </summary>
        public float GetCdTime(int cdid)
        {
            foreach (var cd in m_CDSet)
            {
                if (cd.id == cdid)
                {
                    return cd.time;
                }
            }
            return 0;
        }

        /// <summary>
        /// Better bag equipment only shows the dot while Game.configFile.m_ShowEquipmentRedDot is
        /// on, whereas a newly unlocked skill shows it regardless.
        /// </summary>
        public bool ShowRedDot()
        {
            if (ActorHasBetterEquipmentInBag(EquipmentSlot.EQUIPMENT_INVALID)
                && Game.configFile.m_ShowEquipmentRedDot)
            {
                return true;
            }
            if (HasNewSkill())
            {
                return true;
            }
            return false;
        }
    }
}
