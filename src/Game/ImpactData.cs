/*
 * Holds one row of the impact table: id, client logic name, effect, add-on sound, attribute text,
 * duration, a vertical offset and one string parameter, each copied from its column, with id,
 * duration and fix_y converted to numbers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class ImpactData
    {
        public int m_Id;
        public string m_ClientLogic;
        public string m_Effect;
        public string m_AddOnSound;
        public string m_AttrText;
        public int m_Duration;
        public float m_fix_y;
        public string m_StringParam1;

        public ImpactData(Dictionary<string, string> data)
        {
            m_Id = Convert.ToInt32(data["id"]);
            m_ClientLogic = data["client_logic"];
            m_Effect = data["client_effect"];
            m_AttrText = data["attr_text"];
            m_fix_y = Convert.ToSingle(data["fix_y"]);
            m_Duration = Convert.ToInt32(data["duration"]);
            m_StringParam1 = data["param_string_1"];
            m_AddOnSound = data["addon_sound"];
        }
    }
}
