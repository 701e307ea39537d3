/*
 * Loads the t_attribute table into two lookups, one by numeric id and one by ename, and formats an
 * attribute's tooltip text from its description template. Init asks the asset loader for the CSV
 * and passes CallbackForLoadCsv_t_attribute as the callback. Only that callback creates the two
 * dictionaries, so every lookup method needs it to have run first. Both tooltip overloads choose
 * between the raw value and the value divided by 10 before passing it to string.Format, depending
 * on whether the attribute is one of a fixed set of 36.
 */
using System.Collections.Generic;
using UnityEngine;
using Beltefen;

namespace Game
{
    public class AttributeManager
    {
        /// <summary>
        /// One row of t_attribute. The same instance is stored in both lookup tables, so both
        /// tables see the same values.
        /// </summary>
        public class AttributeStruct
        {
            public int id; //关于数据库id
            public string name; //名称
            public string description; //描述
            public string ename; //英文关于数据库
        }

        /// <summary>
        /// Created only by the load callback, and left unset if its row-count check fails.
        /// </summary>
        private Dictionary<int, AttributeStruct> m_Id2AttributeTable; //根据属性id取属性信息
        private Dictionary<string, AttributeStruct> m_Ename2AttributeNameTable; //根据属性英文名取属性信息

        public AttributeManager()
        {
            
        }
        
        public void Reset()
        {
        }

        // Use this for initialization
        public void Init()
        {
            // Nothing here checks whether loading succeeded; a rejected table in the callback only
            // writes to the log.
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_attribute",
                            new LoadAssetsSync.LoadCsvCallback(CallbackForLoadCsv_t_attribute));
        }
        //获得属性的文字显示
        public string GetTipsAttributeDescription(int id, int value)
        {
            // Id 66 gets a fixed label before any table lookup, so it is returned even if the
            // table has no row for that id.
            if (id == 66)//随机属性
            {
                return "随机属性";
            }
            if (m_Id2AttributeTable.ContainsKey(id))
            {
                // A value of -1 marks an unknown value. The name gets "+?" appended instead of the
                // description being formatted, so a name N gives "N+?".
                if (value == -1) //不明
                {
                    return m_Id2AttributeTable[id].name + "+?";
                }
                // The cast lets the switch name the attributes whose stored value is in tenths;
                // any id not listed falls to default.
                switch ((PropertyType)id)
                {
                       
                        case PropertyType.AttackUpToBeastPercent:
                        case PropertyType.AttackUpToUndeadPercent:
                        case PropertyType.AttackUpToDemonPercent:
                        case PropertyType.AttackUpToElietPercent:
                        case PropertyType.DamageUpPercent:
                        case PropertyType.IgnorDefencePercent:
                        case PropertyType.IgnorResistPercent:
                        case PropertyType.DamageDownFromBeastPercent:
                        case PropertyType.DamageDownFromUndeadPercent:
                        case PropertyType.DamageDownFromDemonPercent:
                        case PropertyType.DamageDownFromElietPercent:
                        case PropertyType.PhysicalDamageDownPercent:
                        case PropertyType.CriticalRate:
                        case PropertyType.CriticalDamageRate:
                        case PropertyType.DodgeRate:
                        case PropertyType.BlockRate:
                        case PropertyType.PhysicalDamageUpPercent:
                        case PropertyType.HpUpPercent:
                        case PropertyType.DefenceUpPercent:
                        case PropertyType.ResistUpPercent:
                        case PropertyType.AllDamageDownPercent:
                        case PropertyType.ThornPercent:
                        case PropertyType.MoreGold:
                        case PropertyType.MagicFind:
                        case PropertyType.DoubleStrikePercent:
                        case PropertyType.StunTarget:
                        case PropertyType.FreezeTarget:
                        case PropertyType.SilentTarget:
                        case PropertyType.BlindTarget:
                        case PropertyType.DisarmTarget:
                        case PropertyType.MagicExp:
                        case PropertyType.SuckBlood:
                        case PropertyType.IdleRegenerateHpPercent:
                        case PropertyType.HitRegenerateHpPercent:
                        case PropertyType.DamageTransHpPercent:
                        case PropertyType.SkillDamageUp:
                            // These values are stored in tenths, so 125 becomes 12.5 and replaces
                            // {0} in the description. The description is used as a format string,
                            // so stray braces in it throw FormatException.
                            float tmp = value/10f;
                            return string.Format(m_Id2AttributeTable[id].description, tmp);
                        default:
                            // All other attributes show the integer unchanged, so 30 formats as
                            // 30.
                            return string.Format(m_Id2AttributeTable[id].description, value);
                }
            }
            // An unknown id gives an empty string rather than null.
            return string.Empty;
        }

        /// <summary>
        /// Formats the same way as the id overload but is keyed by ename. The names tested below
        /// must stay in step with the enum cases in that switch, or the two overloads scale the
        /// same attribute differently. There is no 66 or -1 branch here, so -1 on a tenths
        /// attribute formats as -0.1.
        /// </summary>
        public string GetTipsAttributeDescription(string name, int value)
        {
            if (m_Ename2AttributeNameTable.ContainsKey(name))
            {
                float tmp = 0f;
                if(name == "AttackUpToBeastPercent"
                    || name == "AttackUpToUndeadPercent"
                    || name == "AttackUpToDemonPercent"
                    || name == "AttackUpToElietPercent"
                    || name == "DamageUpPercent"
                    || name == "IgnorDefencePercent"
                    || name == "IgnorResistPercent"
                    || name == "DamageDownFromBeastPercent"
                    || name == "DamageDownFromUndeadPercent"
                    || name == "DamageDownFromDemonPercent"
                    || name == "DamageDownFromElietPercent"
                    || name == "PhysicalDamageDownPercent"
                    || name == "CriticalRate"
                    || name == "CriticalDamageRate"
                    || name == "DodgeRate"
                    || name == "BlockRate"
                    || name == "PhysicalDamageUpPercent"
                    || name == "HpUpPercent"
                    || name == "DefenceUpPercent"
                    || name == "ResistUpPercent"
                       || name == "AllDamageDownPercent"
                    || name == "ThornPercent"
                    || name == "MoreGold"
                    || name == "MagicFind"
                    || name == "DoubleStrikePercent"
                    || name == "StunTarget"
                    || name == "FreezeTarget"
                    || name == "SilentTarget"
                    || name == "BlindTarget"
                    || name == "DisarmTarget"
                    || name == "MagicExp"
                    || name == "SuckBlood"
                    || name == "IdleRegenerateHpPercent"
                    || name == "HitRegenerateHpPercent"
                    || name == "DamageTransHpPercent"
                    || name == "SkillDamageUp")
                {
                    tmp = value/10f;
                    return string.Format(m_Ename2AttributeNameTable[name].description, tmp);
                }
                return string.Format(m_Ename2AttributeNameTable[name].description, value);
            }
            return string.Empty;
        }
        //根据英文属性名查属性id
        public int GetAttributeIdByEname(string name)
        {
            // Returns -1 when the ename is absent, so callers must test for -1 before using the
            // result as an id.
            if (m_Ename2AttributeNameTable.ContainsKey(name))
            {
                return m_Ename2AttributeNameTable[name].id;
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// Returns the display name, or an empty string for an unknown id.
        /// </summary>
        public string GetAttributeCName(int id)
        {
            if (m_Id2AttributeTable.ContainsKey(id))
            {
                return m_Id2AttributeTable[id].name;
            }
            return string.Empty;
        }

        //回调函数
        void CallbackForLoadCsv_t_attribute(List<Dictionary<string, string>> AttributeDB)
        {
            // Only exactly 66 rows are accepted. Any other count logs and returns before the
            // dictionaries are created, leaving them as they were, which is null on a first load.
            if (AttributeDB.Count != 66)
            {
                Game.GameLogError("mal attribute data count");
                return;
            }
            // Fresh dictionaries are built on each accepted load, so a reload replaces all earlier
            // rows.
            m_Id2AttributeTable = new Dictionary<int, AttributeStruct>();
            m_Ename2AttributeNameTable = new Dictionary<string, AttributeStruct>();

            foreach (Dictionary<string, string> row in AttributeDB) //循环每行
            {
                AttributeStruct attribute = new AttributeStruct();
                // Convert.ToInt32 throws FormatException on a non-numeric id. Nothing here catches
                // it, so the tables would be left partly filled.
                attribute.id = System.Convert.ToInt32(row["id"]);
                // The column key is spelled "discription" and must match the CSV header exactly,
                // or the indexer throws KeyNotFoundException.
                attribute.description = row["discription"];
                attribute.ename = row["ename"];
                attribute.name = row["name"];
                         
                // On a duplicate id the first row is kept and later ones only log. The ename table
                // is checked independently, so a row can land in one table and not the other.
                if (!m_Id2AttributeTable.ContainsKey(attribute.id))
                {
                    m_Id2AttributeTable.Add(attribute.id, attribute);
                } 
                else
                {
                    Game.GameLogError("load attribute " + attribute.id.ToString() + " already exist");
                }

                if (!m_Ename2AttributeNameTable.ContainsKey(attribute.ename))
                {
                    m_Ename2AttributeNameTable.Add(attribute.ename, attribute);
                }
                else
                {
                    Game.GameLogError("load attribute " + attribute.ename.ToString() + " already exist");
                }
            }
        }
    }
}
