/*
 * Holds the equipment tables loaded from CSV data, plus the lookups and display helpers built on
 * them. Init fills four fixed name tables and then asks the asset loader for four CSV tables. Each
 * table goes to a private callback that builds a new dictionary or list of row objects, and until
 * that callback has run, any getter reading that table finds a null field. The t_equip callback
 * also groups equipment ids by suit. CalcSuitProperty later combines that suit data with the bag,
 * the suit attribute manager and the attribute manager to sum set bonuses for an array of equipped
 * guids. The remaining methods map quality, type, slot or class to names, colours, sprites and
 * sounds; only ring slot choice reads live actor state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Beltefen;

namespace Game
{
    /// <summary>
    /// 主要是装备的数据管理
    /// </summary>
    public class EquipmentManager : IManager
    {
        /// <summary>
        /// Equipment rows keyed by their id. The map is created in CallbackForLoadCsv_t_equip, so
        /// it is null before that callback runs; when an id repeats, the first row is kept and
        /// later rows are logged and dropped.
        /// </summary>
        private Dictionary<Int32, EquipmentData> m_Equipments;

        /// <summary>
        /// Display name per quality, filled in Init. GetQualityName indexes it directly, so a
        /// quality not added there throws KeyNotFoundException instead of returning a default.
        /// </summary>
        private Dictionary<Quality, String> m_QualityName;

        /// <summary>
        /// Type display names. Init adds only the nine real equipment types, so
        /// GetEquipmentTypeName throws for any other value, such as EQUIPMENT_TYPE_INVALID.
        /// </summary>
        private Dictionary<EquipmentType, String> m_EquipmentTypeName;

        /// <summary>
        /// Per-type sprite names read by GetEquipmentTypeDefaultSpriteName. The same
        /// throw-on-missing rule applies as for the other name tables.
        /// </summary>
        private Dictionary<EquipmentType, String> m_EquipmentDefaultSpriteName;

        /// <summary>
        /// One-character label per slot. Both ring slots are given the same label, so the label
        /// alone cannot tell left from right.
        /// </summary>
        private Dictionary<EquipmentSlot, String> m_EquipmentSlotShortName;

        //套装
        private Dictionary<int, List<int>> m_SuitEquipSet;

        //装备强化
        private Dictionary<Int32, EnhanceData> m_EnhanceData;

        //装备纹章
        private Dictionary<Int32, LegendAttribute> m_LegendAttrData;
        /// <summary>
        /// Level rows are held as a plain list because they are keyed by the pair (level, group).
        /// GetLegendAttrLvData scans it linearly and returns the earliest row for a pair.
        /// </summary>
        private List<LegendAttributeLv> m_LegendAttrLvData;

        /// <summary>
        /// Only the four name tables and the suit map are created here. The equipment, enhance and
        /// legend fields stay null until the load callbacks started by Init assign them.
        /// </summary>
        public EquipmentManager()
        {
            m_QualityName = new Dictionary<Quality, String>();
            m_EquipmentTypeName = new Dictionary<EquipmentType, string>();
            m_EquipmentDefaultSpriteName = new Dictionary<EquipmentType, string>();
            m_EquipmentSlotShortName = new Dictionary<EquipmentSlot, string>();
            m_SuitEquipSet = new Dictionary<int, List<int>>();
        }


        #region 装备管理接口
        #region IManager接口

        /// <summary>
        /// Empty hook required by IManager; no work is done after Init here.
        /// </summary>
        public void PostInit()
        {

        }

        /// <summary>
        /// Empty; loaded tables and name tables are left as they are.
        /// </summary>
        public void Reset()
        {

        }
        /// <summary>
        /// Must run only once: the name tables use Dictionary.Add, so a second call throws
        /// ArgumentException on the first repeated key. The four CSV loads are independent, and
        /// each callback replaces only its own field.
        /// </summary>
        public void Init()
        {
            //加载数据库  
            m_QualityName.Add(Quality.QUALITY_NORMAL, "普通");
            m_QualityName.Add(Quality.QUALITY_MAGICAL, "魔法");
            m_QualityName.Add(Quality.QUALITY_RARE, "稀有");
            m_QualityName.Add(Quality.QUALITY_UNIQUE, "传奇");
            m_QualityName.Add(Quality.QUALITY_SET, "套装");

            m_EquipmentTypeName.Add(EquipmentType.EQUIPMENT_TYPE_AMULET, "项链");
            m_EquipmentTypeName.Add(EquipmentType.EQUIPMENT_TYPE_ARM, "手套");
            m_EquipmentTypeName.Add(EquipmentType.EQUIPMENT_TYPE_BELT, "腰带");
            m_EquipmentTypeName.Add(EquipmentType.EQUIPMENT_TYPE_BODY, "胸甲");
            m_EquipmentTypeName.Add(EquipmentType.EQUIPMENT_TYPE_HEAD, "头盔");
            m_EquipmentTypeName.Add(EquipmentType.EQUIPMENT_TYPE_RING, "戒指");
            m_EquipmentTypeName.Add(EquipmentType.EQUIPMENT_TYPE_ASSIST_WEAPON, "副手武器");
            m_EquipmentTypeName.Add(EquipmentType.EQUIPMENT_TYPE_LEG, "鞋");
            m_EquipmentTypeName.Add(EquipmentType.EQUIPMENT_TYPE_MAIN_WEAPON, "主手武器");

            m_EquipmentDefaultSpriteName.Add(EquipmentType.EQUIPMENT_TYPE_AMULET, "SlotAmulet");
            m_EquipmentDefaultSpriteName.Add(EquipmentType.EQUIPMENT_TYPE_ARM, "SlotHand");
            m_EquipmentDefaultSpriteName.Add(EquipmentType.EQUIPMENT_TYPE_BELT, "SlotBelt");
            m_EquipmentDefaultSpriteName.Add(EquipmentType.EQUIPMENT_TYPE_BODY, "SlotBody");
            m_EquipmentDefaultSpriteName.Add(EquipmentType.EQUIPMENT_TYPE_HEAD, "SlotHead");
            m_EquipmentDefaultSpriteName.Add(EquipmentType.EQUIPMENT_TYPE_RING, "SlotRing");
            m_EquipmentDefaultSpriteName.Add(EquipmentType.EQUIPMENT_TYPE_ASSIST_WEAPON, "SlotAWeapon");
            m_EquipmentDefaultSpriteName.Add(EquipmentType.EQUIPMENT_TYPE_LEG, "SlotFoot");
            m_EquipmentDefaultSpriteName.Add(EquipmentType.EQUIPMENT_TYPE_MAIN_WEAPON, "SlotMWeapon");

            m_EquipmentSlotShortName.Add(EquipmentSlot.EQUIPMENT_AMULET, "项");
            m_EquipmentSlotShortName.Add(EquipmentSlot.EQUIPMENT_HEAD, "头");
            m_EquipmentSlotShortName.Add(EquipmentSlot.EQUIPMENT_BODY, "身");
            m_EquipmentSlotShortName.Add(EquipmentSlot.EQUIPMENT_BELT, "腰");
            m_EquipmentSlotShortName.Add(EquipmentSlot.EQUIPMENT_ARM, "手");
            m_EquipmentSlotShortName.Add(EquipmentSlot.EQUIPMENT_LEG, "脚");
            m_EquipmentSlotShortName.Add(EquipmentSlot.EQUIPMENT_LEFT_RING, "指");
            m_EquipmentSlotShortName.Add(EquipmentSlot.EQUIPMENT_RIGHT_RING, "指");
            m_EquipmentSlotShortName.Add(EquipmentSlot.EQUIPMENT_MAIN_WEAPON, "主");
            m_EquipmentSlotShortName.Add(EquipmentSlot.EQUIPMENT_ASSIST_WEAPON, "副");

            // Each call passes a table name and a callback that receives the rows as a list of
            // column-name to string maps. The callback, not this method, builds the lookup.
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_equip", CallbackForLoadCsv_t_equip); // t_equip 是装备
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_equip_enhance", CallbackForLoadCsv_t_equip_enhance); // t_equip_enhance 是装备强化
            // Legend attribute definitions and their per-level rows come from separate tables.
            // Descriptions and skill lookups read the first table; GetLegendAttrLvData reads the
            // second.
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_legend_attribute", CallbackForLoadCsv_t_legend_attribute);
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_legend_attribute_lv", CallbackForLoadCsv_t_legend_attribute_lv);
        }
        #endregion IManager

        /// <summary>
        /// Returns null for an unknown id rather than throwing. The dictionary itself must already
        /// have been built by the t_legend_attribute callback.
        /// </summary>
        public LegendAttribute GetLegendAttrData(int attrId)
        {
            if (!m_LegendAttrData.ContainsKey(attrId))
            {
                return null;
            }
            return m_LegendAttrData[attrId];
        }
        /// <summary>
        /// Linear scan over all legend attributes that returns the first one whose m_skillid
        /// matches, in dictionary enumeration order, or null when none matches. If several
        /// attributes share a skill id, only one of them is reachable here.
        /// </summary>
        public LegendAttribute GetLegendAttrDataBySkillId(int skillId)
        {
            foreach (var it in m_LegendAttrData)
            {
                if (it.Value.m_skillid == skillId)
                {
                    return it.Value;
                }
            }
            return null;
        }
        /// <summary>
        /// Builds the text for a legend attribute at a given level. Any exception thrown while the
        /// attribute builds its description is caught and logged with the id, and the caller gets
        /// an empty string. An unknown id also gives an empty string, so callers cannot tell the
        /// two cases apart from the result.
        /// </summary>
        public string GetLegendAttributeDescription(int attrId, int level, bool istips = false)
        {
            
            if (m_LegendAttrData.ContainsKey(attrId))
            {
                try
                {
                    return m_LegendAttrData[attrId].GetLegendDescription(level, istips);
                }
                catch (Exception)
                {
                    Game.GameLogError("Error parse legend attribute " + attrId);
                    return string.Empty;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Matches on both level and group. For example, level 3 of group 2 needs a row with
        /// m_level 3 and m_group 2; a level 3 row in group 1 does not count. Returns null when no
        /// row has the pair.
        /// </summary>
        public LegendAttributeLv GetLegendAttrLvData(int level,int group)
        {
            for(int i=0;i<m_LegendAttrLvData.Count;i++)
            {
                if (m_LegendAttrLvData[i].m_level == level && m_LegendAttrLvData[i].m_group == group)
                {
                    return m_LegendAttrLvData[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the stored list itself, so changes the caller makes to it alter the suit map.
        /// Returns null for an unknown suit id.
        /// </summary>
        public List<int> GetSuitSet(int suitId) {
            if (!m_SuitEquipSet.ContainsKey(suitId)) {
                return null;
            }
            return m_SuitEquipSet[suitId];
        }

        /// <summary>
        /// Counts the distinct equipment ids that the t_equip load placed in this suit, or returns
        /// 0 for an unknown suit. This counts table definitions, not items the player is wearing,
        /// unlike GetSuitEquipCount.
        /// </summary>
        public int GetEquipmentCountInSuit(int suitId)
        {
            if (!m_SuitEquipSet.ContainsKey(suitId))
            {
                return 0;
            }
            return m_SuitEquipSet[suitId].Count;
        }

        /// <summary>
        /// Returns null for an id absent from t_equip. Calling it before that table has loaded
        /// reaches a null map.
        /// </summary>
        public EquipmentData GetEquipmentData(int id)
        {
            if (!m_Equipments.ContainsKey(id))
                return null;

            return m_Equipments[id];
        }

        /// <summary>
        /// Finds a template row matching quality, type and step, considering only rows with a
        /// positive monster_drop_rule; rows with zero or a negative value never match. If several
        /// rows match, whichever one the dictionary enumeration reaches first is returned.
        /// </summary>
        public EquipmentData GetEquipmentDataByInfo(Quality quality, EquipmentType type, int step)
        {
            foreach (var it in m_Equipments)
            {
                if (it.Value.quality == quality && it.Value.equipmentType == type && it.Value.step == step
                    && it.Value.monster_drop_rule > 0)
                {
                    return it.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Enhance row keyed by m_level; returns null for a level absent from t_equip_enhance.
        /// </summary>
        public EnhanceData GetEnhanceData(Int32 elevel)
        {
            if (!m_EnhanceData.ContainsKey(elevel))
            {
                return null;
            }
            return m_EnhanceData[elevel];
        }

        /// <summary>
        /// Throws KeyNotFoundException for any quality not added in Init.
        /// </summary>
        public String GetQualityName(Quality quality)
        {
            return m_QualityName[quality];
        }

        /// <summary>
        /// Plays a UI sound through the MasterAudio group "UI_Equipment", picking the trailing
        /// variation string by equipment type first and then by profession. The argument e must not
        /// be null, because its fields are read directly.
        /// </summary>
        public void PlaySoundForEquipment(EquipmentData e)
        {
            if (e.equipmentType == EquipmentType.EQUIPMENT_TYPE_AMULET)
            {
                // Amulets and rings each use a single sound, whatever the profession.
                DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_Equipment", 1f, null, 0f, "UI_EquipmentAmulet");

            }
            else if (e.equipmentType == EquipmentType.EQUIPMENT_TYPE_RING)
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_Equipment", 1f, null, 0f, "UI_EquipmentRing");
            }
            else if (e.equipmentType == EquipmentType.EQUIPMENT_TYPE_MAIN_WEAPON)
            {
                // For main weapons, Sorceress and Monk share one sound; any other class, Hunter
                // included, gets the bow sound.
                if (e.profession == Class.Barbarian)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_Equipment", 1f, null, 0f, "UI_EquipmentMetalWeapon");
                }
                else if (e.profession == Class.Sorceress)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_Equipment", 1f, null, 0f, "UI_EquipmentStuff");
                }
                else if (e.profession == Class.Monk)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_Equipment", 1f, null, 0f, "UI_EquipmentStuff");
                }
                else
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_Equipment", 1f, null, 0f, "UI_EquipmentBow");
                }
            }
            else if (e.equipmentType == EquipmentType.EQUIPMENT_TYPE_ASSIST_WEAPON)
            {
                // Off-hand items differ from main weapons: Monk maps to the quiver sound, and
                // every class not listed falls through to the bow sound.
                if (e.profession == Class.Barbarian)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_Equipment", 1f, null, 0f, "UI_EquipmentMetalWeapon");
                }
                else if (e.profession == Class.Sorceress)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_Equipment", 1f, null, 0f, "UI_EquipmentBook");
                }
                else if (e.profession == Class.Monk)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_Equipment", 1f, null, 0f, "UI_EquipmentQuiver");
                }
                else
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_Equipment", 1f, null, 0f, "UI_EquipmentBow");
                }
            }
            else
            {
                // Every other type (head, body, arm, belt, leg or anything unlisted) is treated as
                // armour; Monk and the fallback branch both use the leather sound.
                if (e.profession == Class.Barbarian)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_Equipment", 1f, null, 0f, "UI_EquipmentMetal");
                }
                else if (e.profession == Class.Sorceress)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_Equipment", 1f, null, 0f, "UI_EquipmentCloth");
                }
                else if (e.profession == Class.Monk)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_Equipment", 1f, null, 0f, "UI_EquipmentLeather");
                }
                else
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_Equipment", 1f, null, 0f, "UI_EquipmentLeather");
                }
            }
        }

        /// <summary>
        /// Returns a Unity Color with float channels in 0..1. Any quality not listed comes back
        /// red.
        /// </summary>
        public Color GetColorForQuality(Quality quality)
        {
            switch (quality)
            {
                case Quality.QUALITY_MAGICAL:
                    return new Color(0.0f, 0.8f, 1.0f);
                case Quality.QUALITY_NORMAL:
                    return Color.white;
                case Quality.QUALITY_RARE:
                    return Color.yellow;
                case Quality.QUALITY_SET:
                    return Color.green;
                case Quality.QUALITY_UNIQUE:
                    return new Color(1.0f, 0.5f, 0.0f);
                default:
                    return Color.red;
            }
        }

        /// <summary>
        /// Returns only an opening colour tag in [rrggbb] hex form, for prefixing label text.
        /// Qualities not listed get a grey tag.
        /// </summary>
        public string GetColorBBCodeForQuality(Quality quality)
        {
            switch (quality)
            {
                case Quality.QUALITY_MAGICAL:
                    return "[00c8ff]";
                case Quality.QUALITY_NORMAL:
                    return "[ffffff]";
                case Quality.QUALITY_RARE:
                    return "[ffff00]";
                case Quality.QUALITY_SET:
                    return "[00ff00]";
                case Quality.QUALITY_UNIQUE:
                    return "[ff6400]";
                default:
                    return "[646464]";
            }
        }

        /// <summary>
        /// Class colour for UI text; any class not listed comes back white.
        /// </summary>
        public Color GetColorForProfession(Class profession)
        {
            switch (profession)
            {
                case Class.Barbarian:
                    return new Color(0.0f, 0.8f, 1.0f);
                case Class.Sorceress:
                    return new Color(0.856f, 0.132f, 0.904f);
                case Class.Hunter:
                    return new Color(0.088f, 0.892f, 0.288f);
                case Class.Monk:
                    return new Color(0.864f, 0.544f, 0.04f);
                default:
                    return Color.white;
            }
        }

        /// <summary>
        /// Background sprite name per quality. Unlisted qualities fall back to the same white
        /// background as QUALITY_NORMAL.
        /// </summary>
        public String GetBackgroundByQuality(Quality quality)
        {
            switch (quality)
            {
                case Quality.QUALITY_MAGICAL:
                    return "item_back_blue";
                case Quality.QUALITY_NORMAL:
                    return "item_back_white";
                case Quality.QUALITY_RARE:
                    return "item_back_gold";
                case Quality.QUALITY_SET:
                    return "item_back_green";
                case Quality.QUALITY_UNIQUE:
                    return "item_back_dark";
                default:
                    return "item_back_white";
            }
        }

        /// <summary>
        /// Frame sprite name per quality, with the same white fallback as the background lookup.
        /// </summary>
        public String GetFrameByQuality(Quality quality)
        {
            switch (quality)
            {
                case Quality.QUALITY_MAGICAL:
                    return "item_frame_blue";
                case Quality.QUALITY_NORMAL:
                    return "item_frame_white";
                case Quality.QUALITY_RARE:
                    return "item_frame_gold";
                case Quality.QUALITY_SET:
                    return "item_frame_green";
                case Quality.QUALITY_UNIQUE:
                    return "item_frame_dark";
                default:
                    return "item_frame_white";
            }
        }

        /// <summary>
        /// 不同品质对应的显示颜色
        /// </summary>
        /// <param name="quality"></param>
        public Color32 GetCommonColorByQuality(Quality quality)
        {
            // new Color32() starts with every channel at zero, so each case sets all four
            // channels. Every branch ends with alpha 255, and the default is the same white as
            // QUALITY_NORMAL.
            Color32 quacolor = new Color32();

            switch (quality)
            {
                case Quality.QUALITY_NORMAL:
                    {
                        quacolor.r = 255;
                        quacolor.g = 255;
                        quacolor.b = 255;
                        quacolor.a = 255;
                    }
                    break;
                case Quality.QUALITY_MAGICAL:
                    {
                        quacolor.r = 120;
                        quacolor.g = 170;
                        quacolor.b = 255;
                        quacolor.a = 255;
                    }
                    break;
                case Quality.QUALITY_RARE:
                    {
                        quacolor.r = 255;
                        quacolor.g = 255;
                        quacolor.b = 0;
                        quacolor.a = 255;
                    }
                    break;
                case Quality.QUALITY_SET:
                    {
                        quacolor.r = 130;
                        quacolor.g = 255;
                        quacolor.b = 135;
                        quacolor.a = 255;
                    }
                    break;
                case Quality.QUALITY_UNIQUE:
                    {
                        quacolor.r = 255;
                        quacolor.g = 200;
                        quacolor.b = 45;
                        quacolor.a = 255;
                    }
                    break;
                default:
                    quacolor.r = 255;
                    quacolor.g = 255;
                    quacolor.b = 255;
                    quacolor.a = 255;
                    break;
            }

            return quacolor;
        }

        /// <summary>
        /// 通过品质产生魔法属性的文本信息
        /// </summary>
        /// <param name="quality"></param>  
        public static string GetMagicPropCountForQuality(Quality quality)
        {
            // Returns display text only. Set and unique qualities share the same range, and
            // unlisted qualities give an empty string.
            switch (quality)
            {
                case Quality.QUALITY_NORMAL:
                    return "0个随机魔法属性";
                case Quality.QUALITY_MAGICAL:
                    return "1-2个随机魔法属性";
                case Quality.QUALITY_RARE:
                    return "1-4个随机魔法属性";
                case Quality.QUALITY_SET:
                    return "2-5个随机魔法属性";
                case Quality.QUALITY_UNIQUE:
                    return "2-5个随机魔法属性";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 得到职业的图标
        /// </summary>
        /// <param name="profession"></param>
        /// <returns></returns>
        public static string GetProIconName(Class profession)
        {
            // Covers the four classes; any other class value falls through to "all".
            switch (profession)
            {
                case Class.Barbarian:
                    return "bar_icon";
                case Class.Sorceress:
                    return "sor_icon";
                case Class.Monk:
                    return "mon_icon";
                case Class.Hunter:
                    return "hun_icon";
            }
            return "all";
        }

        //得到装备对应的宝石图片的文件名
        public static string GetCommonGem(int id)
        {
            // Gem sprite name for ids 0 to 4. Any other id, negatives included, falls back to the
            // same name as id 0.
            switch (id)
            {
                case 0:
                    return "gem_blue";
                case 1:
                    return "gem_red";
                case 2:
                    return "gem_purple";
                case 3:
                    return "gem_green";
                case 4:
                    return "gem_yellow";
                default:
                    return "gem_blue";
            }
        }

        /// <summary>
        /// Indexes the table directly, so a type not added in Init throws KeyNotFoundException.
        /// </summary>
        public string GetEquipmentTypeDefaultSpriteName(EquipmentType type)
        {
            return m_EquipmentDefaultSpriteName[type];
        }

        /// <summary>
        /// Indexes the table directly; both ring slots return the same label.
        /// </summary>
        public string GetEquipmentSlotShortName(EquipmentSlot slot)
        {
            return m_EquipmentSlotShortName[slot];
        }

        #endregion

        #region 工具函数
        /// <summary>
        /// Both ring slots map to RING, so this mapping loses left and right. It cannot be reversed
        /// without extra state, which is why GetEquipmentSlotByType takes an actor guid.
        /// </summary>
        public EquipmentType GetEquipmentTypeBySlot(EquipmentSlot slot)
        {
            switch (slot)
            {
                case EquipmentSlot.EQUIPMENT_HEAD:
                    return EquipmentType.EQUIPMENT_TYPE_HEAD;
                case EquipmentSlot.EQUIPMENT_AMULET:
                    return EquipmentType.EQUIPMENT_TYPE_AMULET;
                case EquipmentSlot.EQUIPMENT_BODY:
                    return EquipmentType.EQUIPMENT_TYPE_BODY;
                case EquipmentSlot.EQUIPMENT_ARM:
                    return EquipmentType.EQUIPMENT_TYPE_ARM;
                case EquipmentSlot.EQUIPMENT_LEFT_RING:
                    return EquipmentType.EQUIPMENT_TYPE_RING;
                case EquipmentSlot.EQUIPMENT_RIGHT_RING:
                    return EquipmentType.EQUIPMENT_TYPE_RING;
                case EquipmentSlot.EQUIPMENT_MAIN_WEAPON:
                    return EquipmentType.EQUIPMENT_TYPE_MAIN_WEAPON;
                case EquipmentSlot.EQUIPMENT_ASSIST_WEAPON:
                    return EquipmentType.EQUIPMENT_TYPE_ASSIST_WEAPON;
                case EquipmentSlot.EQUIPMENT_BELT:
                    return EquipmentType.EQUIPMENT_TYPE_BELT;
                case EquipmentSlot.EQUIPMENT_LEG:
                    return EquipmentType.EQUIPMENT_TYPE_LEG;
                default:
                    return EquipmentType.EQUIPMENT_TYPE_INVALID;
            }
        }


        /// <summary>
        /// Reverse of GetEquipmentTypeBySlot. Only rings depend on the actor; every other type
        /// ignores actor_guid.
        /// </summary>
        public EquipmentSlot GetEquipmentSlotByType(EquipmentType type, ulong actor_guid)
        {
            switch (type)
            {
                case EquipmentType.EQUIPMENT_TYPE_HEAD:
                    return EquipmentSlot.EQUIPMENT_HEAD;
                case EquipmentType.EQUIPMENT_TYPE_AMULET:
                    return EquipmentSlot.EQUIPMENT_AMULET;
                case EquipmentType.EQUIPMENT_TYPE_BODY:
                    return EquipmentSlot.EQUIPMENT_BODY;
                case EquipmentType.EQUIPMENT_TYPE_ARM:
                    return EquipmentSlot.EQUIPMENT_ARM;
                case EquipmentType.EQUIPMENT_TYPE_RING:
                    // Ring placement reads the actor's current rings, so an actor guid not found
                    // by FindActor gives EQUIPMENT_INVALID.
                    ActorData actor = Game.actors.FindActor(actor_guid);
                    if (actor != null)
                    {
                        ulong left_guid = actor.GetEquipmentOnSlot(EquipmentSlot.EQUIPMENT_LEFT_RING);
                        ulong right_guid = actor.GetEquipmentOnSlot(EquipmentSlot.EQUIPMENT_RIGHT_RING);
                        // UInt64.MaxValue marks an empty slot. The right slot is chosen only when
                        // the left is occupied and the right is empty. When both are empty or both
                        // are full, the left slot is returned.
                        if (left_guid != UInt64.MaxValue && right_guid == UInt64.MaxValue)
                        {
                            return EquipmentSlot.EQUIPMENT_RIGHT_RING;
                        }
                        else
                        {
                            return EquipmentSlot.EQUIPMENT_LEFT_RING;
                        }
                    }
                    else
                    {
                        return EquipmentSlot.EQUIPMENT_INVALID;
                    }
                case EquipmentType.EQUIPMENT_TYPE_MAIN_WEAPON:
                    return EquipmentSlot.EQUIPMENT_MAIN_WEAPON;
                case EquipmentType.EQUIPMENT_TYPE_ASSIST_WEAPON:
                    return EquipmentSlot.EQUIPMENT_ASSIST_WEAPON;
                case EquipmentType.EQUIPMENT_TYPE_BELT:
                    return EquipmentSlot.EQUIPMENT_BELT;
                case EquipmentType.EQUIPMENT_TYPE_LEG:
                    return EquipmentSlot.EQUIPMENT_LEG;
                default:
                    return EquipmentSlot.EQUIPMENT_INVALID;
            }
        }


        /// <summary>
        /// Icon name per type; unlisted types get the body icon.
        /// </summary>
        public string GetEquipmentCommonIconByType(EquipmentType type)
        {
            switch (type)
            {
                case EquipmentType.EQUIPMENT_TYPE_HEAD:
                    return "commonHead";
                case EquipmentType.EQUIPMENT_TYPE_AMULET:
                    return "commonAmulet";
                case EquipmentType.EQUIPMENT_TYPE_BODY:
                    return "commonBody";
                case EquipmentType.EQUIPMENT_TYPE_ARM:
                    return "commonHand";
                case EquipmentType.EQUIPMENT_TYPE_RING:
                    return "commonRing";
                case EquipmentType.EQUIPMENT_TYPE_MAIN_WEAPON:
                    return "commonMWeapon";
                case EquipmentType.EQUIPMENT_TYPE_ASSIST_WEAPON:
                    return "commonAWeapon";
                case EquipmentType.EQUIPMENT_TYPE_BELT:
                    return "commonBelt";
                case EquipmentType.EQUIPMENT_TYPE_LEG:
                    return "commonFoot";
                default:
                    return "commonBody";
            }
        }


        /// <summary>
        /// A separate switch from m_EquipmentTypeName, and not always the same text: body gives
        /// "盔甲" here but "胸甲" there, and weapons drop the "武器" suffix. Unlisted types return "囧"
        /// instead of throwing.
        /// </summary>
        public String GetPartNameByType(EquipmentType type)
        {
            switch (type)
            {
                case EquipmentType.EQUIPMENT_TYPE_HEAD:
                    return "头盔";
                case EquipmentType.EQUIPMENT_TYPE_AMULET:
                    return "项链";
                case EquipmentType.EQUIPMENT_TYPE_BODY:
                    return "盔甲";
                case EquipmentType.EQUIPMENT_TYPE_ARM:
                    return "手套";
                case EquipmentType.EQUIPMENT_TYPE_RING:
                    return "戒指";
                case EquipmentType.EQUIPMENT_TYPE_MAIN_WEAPON:
                    return "主手";
                case EquipmentType.EQUIPMENT_TYPE_ASSIST_WEAPON:
                    return "副手";
                case EquipmentType.EQUIPMENT_TYPE_BELT:
                    return "腰带";
                case EquipmentType.EQUIPMENT_TYPE_LEG:
                    return "鞋子";
            }
            return "囧";
        }

        /// <summary>
        /// Table-based name; throws for types not added in Init, unlike GetPartNameByType.
        /// </summary>
        public string GetEquipmentTypeName(EquipmentType type)
        {
            return m_EquipmentTypeName[type];
        }

        /// <summary>
        /// Unlike the short names, these names tell left and right rings apart; unlisted slots
        /// return "囧".
        /// </summary>
        public string GetSlotName(EquipmentSlot slot)
        {
            switch (slot)
            {
                case EquipmentSlot.EQUIPMENT_HEAD:
                    return "头盔";
                case EquipmentSlot.EQUIPMENT_AMULET:
                    return "项链";
                case EquipmentSlot.EQUIPMENT_BODY:
                    return "盔甲";
                case EquipmentSlot.EQUIPMENT_ARM:
                    return "手套";
                case EquipmentSlot.EQUIPMENT_LEFT_RING:
                    return "左手戒指";
                case EquipmentSlot.EQUIPMENT_RIGHT_RING:
                    return "右手戒指";
                case EquipmentSlot.EQUIPMENT_MAIN_WEAPON:
                    return "主手武器";
                case EquipmentSlot.EQUIPMENT_ASSIST_WEAPON:
                    return "副手武器";
                case EquipmentSlot.EQUIPMENT_BELT:
                    return "腰带";
                case EquipmentSlot.EQUIPMENT_LEG:
                    return "鞋子";
            }
            return "囧";
        }

        /// <summary>
        /// Two-way split: head, body, belt and leg return "defence"; amulet, arm, ring and both
        /// weapons return "attack"; anything else returns "囧".
        /// </summary>
        public string GetPartEquipType(EquipmentType type)
        {
            switch (type)
            {
                case EquipmentType.EQUIPMENT_TYPE_HEAD:
                case EquipmentType.EQUIPMENT_TYPE_BODY:
                case EquipmentType.EQUIPMENT_TYPE_BELT:
                case EquipmentType.EQUIPMENT_TYPE_LEG:
                    return "defence";
                case EquipmentType.EQUIPMENT_TYPE_AMULET:
                case EquipmentType.EQUIPMENT_TYPE_ARM:
                case EquipmentType.EQUIPMENT_TYPE_RING:
                case EquipmentType.EQUIPMENT_TYPE_MAIN_WEAPON:
                case EquipmentType.EQUIPMENT_TYPE_ASSIST_WEAPON:
                    return "attack";
            }
            return "囧";
        }

        /// <summary>
        /// Counts items in equipments that belong to suitId, looking each guid up through the bag
        /// and skipping UInt64.MaxValue entries and guids the bag cannot find. Two rings with the
        /// same equipment id count once. Example: a helmet plus the same ring id worn on both hands
        /// gives count 3, left_ring_id and right_ring_id become equal, and the result is 2.
        /// </summary>
        public int GetSuitEquipCount(int suitId, ulong[] equipments)
        {
            int count = 0;
            int left_ring_id = -1;
            int right_ring_id = -1;
            for (int i = 0; i < equipments.Length; i++)
            {
                if (equipments[i] == UInt64.MaxValue)
                    continue;
                Equipment e = Game.bag.GetEquipmentAllByGuid(equipments[i]);
                if (e != null && suitId == e.m_EquipmentData.suit_id)
                {
                    count++;
                    // The first matching ring's id is kept as left_ring_id; any later matching
                    // ring overwrites right_ring_id.
                    if (e.m_EquipmentData.equipmentType == EquipmentType.EQUIPMENT_TYPE_RING)
                    {
                        if (left_ring_id == -1)
                        {
                            left_ring_id = e.m_EquipmentData.id;
                        }
                        else
                        {
                            right_ring_id = e.m_EquipmentData.id;
                        }
                    }
                }
            }
            // Only the exact same data id on both rings is collapsed; two different ring ids from
            // the same suit both count.
            if (left_ring_id == right_ring_id && left_ring_id != -1)
            {
                return (count - 1);
            }
            return count;
        }

        /// <summary>
        /// Sums suit bonuses into an array indexed by attribute id and sized PROPERTY_MAX_MAX.
        /// BuildEquipment must hold at least ten entries, because the first loop reads indexes 0 to
        /// 9 without a length check.
        /// </summary>
        public int[] CalcSuitProperty(ulong[] BuildEquipment)
        {
            int[] tmp = new int[(int)PropertyType.PROPERTY_MAX_MAX];
            List<int> suitids = new List<int>();
            // Collects each distinct non-negative suit id among the equipped items, so a suit worn
            // in several slots is processed only once.
            for (int i = 0; i < 10; i++)
            {
                if (BuildEquipment[i] == UInt64.MaxValue)
                    continue;

                // A guid the bag does not return leaves e null, and that slot adds no suit.
                Equipment e = Game.bag.GetEquipmentAllByGuid(BuildEquipment[i]);
                if (e != null && e.m_EquipmentData.suit_id >= 0 && !suitids.Contains(e.m_EquipmentData.suit_id))
                {
                    suitids.Add(e.m_EquipmentData.suit_id);
                }
            }
            for (int i = 0; i < suitids.Count; i++)
            {
                suitAttribute sa = Game.SuitAttrmgr.GetSuitAttribute(suitids[i]);
                if (sa != null)
                {
                    // eqc pieces unlock bonus tiers 0 to eqc-2. For example, 3 matching pieces
                    // apply tiers 0 and 1, 1 piece applies none, and tiers at index 5 or above are
                    // dropped by the check below.
                    int eqc = GetSuitEquipCount(suitids[i], BuildEquipment);
                    for (int j = 0; j <= eqc - 2; j++)
                    {
                        if (j >= 0 && j < 5)
                        {
                            if (sa.m_AttriName[j] == "AttrSkill" && sa.m_AttriValue[j] > 0)
                            {
                                continue;//客户端内功伤害加成显示异常，暂时先跳过不显示
                            }
                            // Tier entries named "-1" or empty, or with value 0, are treated as
                            // unused.
                            if (sa.m_AttriName[j] != "-1" && sa.m_AttriName[j] != string.Empty && sa.m_AttriValue[j] != 0)
                            {
                                int attrid = Game.attributemng.GetAttributeIdByEname(sa.m_AttriName[j]);
                                // The attribute name is resolved to an id, and only ids 0 to 64
                                // are added, so a name that resolves to a negative id is skipped.
                                if (attrid > -1 && attrid < 65)
                                {
                                    // Bonuses from different suits that target the same attribute
                                    // accumulate in the same cell.
                                    tmp[attrid] += sa.m_AttriValue[j];
                                }
                            }
                        }
                    }
                }
            }
            return tmp;
        }
        #endregion

        #region 内部函数
        /// <summary>
        /// Builds m_Equipments afresh from t_equip rows, turning each row into EquipmentData. Rows
        /// with a non-negative suit_id are also registered in m_SuitEquipSet, which the constructor
        /// created and this method does not recreate.
        /// </summary>
        private void CallbackForLoadCsv_t_equip(List<Dictionary<string, string>> EquipDataDB)
        {
            m_Equipments = new Dictionary<Int32, EquipmentData>();
            foreach (var data in EquipDataDB)
            {
                EquipmentData score = new EquipmentData(data);
                if (!m_Equipments.ContainsKey(score.id))
                {
                    m_Equipments.Add(score.id, score);
                }
                else
                {
                    Game.GameLogError("load equipment " + score.id + " already exist");
                }
                // Suit registration runs even for a row whose id was logged as a duplicate; the
                // Contains check keeps an id from appearing twice in the same suit.
                if (score.suit_id >= 0)
                {

                    if (m_SuitEquipSet.ContainsKey(score.suit_id))
                    {
                        if (!m_SuitEquipSet[score.suit_id].Contains(score.id))
                        {
                            // A new id is appended only while the suit holds six or fewer ids.
                            // Beyond that the row is logged and left out of the suit list, though
                            // it stays in m_Equipments.
                            if (m_SuitEquipSet[score.suit_id].Count > 6)
                            {
                                Game.GameLogError("load equipment " + score.id + " suit count is more than 6!");
                            }
                            else
                            {
                                m_SuitEquipSet[score.suit_id].Add(score.id);
                            }
                        }
                    }
                    else
                    {
                        // The first id seen for a suit creates that suit's list.
                        List<int> l_temp = new List<int>();
                        l_temp.Add(score.id);
                        m_SuitEquipSet.Add(score.suit_id, l_temp);
                    }
                }
            }

        }

        /// <summary>
        /// Enhance rows are keyed by m_level; a repeated level is logged and the later row is
        /// ignored.
        /// </summary>
        private void CallbackForLoadCsv_t_equip_enhance(List<Dictionary<string, string>> EnhanceDataDB)
        {
            m_EnhanceData = new Dictionary<Int32, EnhanceData>();
            foreach (var data in EnhanceDataDB)
            {
                EnhanceData score = new EnhanceData(data);
                if (!m_EnhanceData.ContainsKey(score.m_level))
                {
                    m_EnhanceData.Add(score.m_level, score);
                }
                else
                {
                    Game.GameLogError("load equipment " + score.m_level + " already exist");
                }
            }
        }

        /// <summary>
        /// Legend attributes are keyed by m_id; the first row wins and later duplicates are logged.
        /// </summary>
        private void CallbackForLoadCsv_t_legend_attribute(List<Dictionary<string, string>> LegendAttrDataDB)
        {
            m_LegendAttrData = new Dictionary<Int32, LegendAttribute>();
            foreach (var data in LegendAttrDataDB)
            {
                LegendAttribute score = new LegendAttribute(data);
                if (!m_LegendAttrData.ContainsKey(score.m_id))
                {
                    m_LegendAttrData.Add(score.m_id, score);
                }
                else
                {
                    Game.GameLogError("load legend attribute " + score.m_id + " already exist");
                }
            }
        }
        /// <summary>
        /// Rows are keyed by the (level, group) pair, checked with a linear scan for each row. A
        /// repeated pair is logged but the row is still appended; because GetLegendAttrLvData
        /// returns the first match, the earlier row is the one found.
        /// </summary>
        private void CallbackForLoadCsv_t_legend_attribute_lv(List<Dictionary<string,string>> LegendAttrLVDataDB)
        {
            m_LegendAttrLvData = new List<LegendAttributeLv>();
            foreach (var data in LegendAttrLVDataDB)
            {
                LegendAttributeLv score = new LegendAttributeLv(data);
                for (int i = 0; i < m_LegendAttrLvData.Count; i++)
                {
                    if (m_LegendAttrLvData[i].m_level == score.m_level && m_LegendAttrLvData[i].m_group == score.m_group)
                    {
                        Game.GameLogError("load legend attribute lv data" + score.m_level + "group " + score.m_group + " already exist");
                        // The break only ends the search once the first repeat is found; the
                        // append below still runs.
                        break;
                    }
                }
                m_LegendAttrLvData.Add(score);
            }
        }
        #endregion
    }
}
