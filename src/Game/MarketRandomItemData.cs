/*
 * Parses one random market row: id, type and class groups, generation level, effect count and
 * value, and price type and value.
 */
using Beltefen;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
public class MarketRandomItemData
{
    public int m_Id;
    public string m_TypeGroup;
    public string m_ClassGroup;
    public int m_GenLevel;
    public int m_EffectCount;
    public int m_EffectValue;
    public string m_PriceType;
    public int m_PriceValue;
    public int m_DayLimit;
    public string m_Description;
    public string m_ItemName;
    public string m_Icon;
    public bool m_Random;
    public Quality m_Quality;
    public int m_Level;
    public int m_Step;
    public MarketType m_type;

    public MarketRandomItemData(Dictionary<string, string> data)
    {
        m_Id = Convert.ToInt32(data["id"]);
        m_TypeGroup = data["type_group"];
        m_ClassGroup = data["class_group"];
        m_GenLevel = Convert.ToInt32(data["gen_level"]);
        m_EffectCount = Convert.ToInt32(data["effect_count"]);
        m_EffectValue = Convert.ToInt32(data["effect_value"]);
        m_PriceType = data["price_type"];
        m_PriceValue = Convert.ToInt32(data["price_value"]);
        // These display and state fields are not read from the row; they start empty, at
        // QUALITY_NORMAL, at zero and at false.
        m_Description = string.Empty;
        m_ItemName = string.Empty;
        m_Icon = string.Empty;
        m_Quality = Quality.QUALITY_NORMAL;
        m_Level = 0;
        m_Step = 0;
        m_Random = false;
    }
}
}
