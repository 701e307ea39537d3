/*
 * Parses one fixed market row. Besides the fields the random variant reads, it also reads an end
 * level and an open flag.
 */
using Beltefen;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
public class MarketStaticItemData
{
    public int m_Id;
    public string m_TypeGroup;
    public string m_ClassGroup;
    public int m_GenLevel;
    public int m_EndLevel;
    public int m_EffectCount;
    public int m_EffectValue;
    public string m_PriceType;
    public int m_PriceValue;
    public int m_DayLimit;
    public bool m_Open;
    public string m_Description;
    public string m_ItemName;
    public string m_Icon;
    public Quality m_Quality;
    public int m_Level;
    public MarketType m_type;
    /// <summary>
    /// Starts as Class.InvalidProfession; the constructor does not change it.
    /// </summary>
    public Class m_Profession = Class.InvalidProfession;

    public MarketStaticItemData( Dictionary<string, string> data )
    {
        m_Id = Convert.ToInt32(data["id"]);
        m_TypeGroup = data["type_group"];
        m_ClassGroup = data["class_group"];
        m_GenLevel = Convert.ToInt32(data["gen_level"]);
        m_EndLevel = Convert.ToInt32(data["end_level"]);
        m_EffectCount = Convert.ToInt32(data["effect_count"]);
        m_EffectValue = Convert.ToInt32(data["effect_value"]);
        m_PriceType = data["price_type"];
        m_PriceValue = Convert.ToInt32(data["price_value"]);
        // Only a cell equal to 1 opens the entry; 0, 2 or -1 all give false, and non-numeric text
        // throws.
        m_Open = (Convert.ToInt32(data["open"]) == 1)?true:false;

        // Display fields start empty, with QUALITY_NORMAL and level 0, because the row does not
        // supply them.
        m_Description = string.Empty;
        m_ItemName = string.Empty;
        m_Icon = string.Empty;
        m_Quality = Quality.QUALITY_NORMAL;
        m_Level = 0;
    }
}
}
