/*
 * Parses one sign-in reward row into an id and three parallel four-slot arrays of type, value and
 * count, read from columns "type_i", "value_i" and "count_i". Unlike ActivityRewardData, no slot
 * is filtered, so empty or "-1" types are kept as read.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    public class SignRewardData
    {
        public int m_id;
        public string[] m_type = new string[4];
        public int[] m_value = new int[4];
        public int[] m_count = new int[4];

        public SignRewardData(Dictionary<string, string> data)
        {
            m_id = Convert.ToInt32(data["id"]);
            for (int i = 0; i < 4; ++i)
            {
                m_type[i] = data["type_" + i];
                m_value[i] = Convert.ToInt32(data["value_" + i]);
                m_count[i] = Convert.ToInt32(data["count_" + i]);
            }
        }
    }
}
