/*
 * Builds one enhancement-level record from a row of string fields keyed by column name, converting
 * each to an int or float. Every key read must be present and hold a number, or the constructor
 * throws.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    public class EnhanceData
    {
        public int m_level;

        public float m_enhance_rate;

        public int m_rate;

        public int m_item;

        public int m_count;

        public int m_coin;

        public int m_return_coin;

        public int[] m_defence = new int[7];

        public int[] m_rweapon = new int[7];

        public int[] m_lweapon = new int[7];

        public int[] m_resist = new int[7];

        public EnhanceData(Dictionary<string, string> data)
        {
            this.m_level = Convert.ToInt32(data["id"]);
            int num = Convert.ToInt32(data["base_enhance_rate"]);
            // The stored value is read as whole hundredths, so 2500 becomes 25.0 and 50 becomes
            // 0.5.
            this.m_enhance_rate = (float)num / 100f;
            this.m_rate = Convert.ToInt32(data["up_rate"]);
            this.m_item = Convert.ToInt32(data["consume_item"]);
            this.m_count = Convert.ToInt32(data["consume_count"]);
            this.m_coin = Convert.ToInt32(data["consume_gold"]);
            this.m_return_coin = Convert.ToInt32(data["return_gold"]);
            string text = string.Empty;
            // Fills the four seven-slot arrays together from keys ending in 0 to 6, such as
            // defence_0 through defence_6. The loop bound must match the array size of 7.
            for (int i = 0; i < 7; i++)
            {
                text = "defence_" + i;
                this.m_defence[i] = Convert.ToInt32(data[text]);
                text = "rweapon_" + i;
                this.m_rweapon[i] = Convert.ToInt32(data[text]);
                text = "lweapon_" + i;
                this.m_lweapon[i] = Convert.ToInt32(data[text]);
                text = "resist_" + i;
                this.m_resist[i] = Convert.ToInt32(data[text]);
            }
        }
    }
}
