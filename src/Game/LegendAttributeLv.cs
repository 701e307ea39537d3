/*
 * Holds one level row of a legend attribute group: the experience needed plus the item, gold and
 * gem costs. Each value is parsed from a string field, and a missing key or non-numeric value
 * throws.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    public class LegendAttributeLv
    {
        public int m_level;

        public int m_group;

        public int m_need_exp;

        public int m_item_id;

        public int m_cost_gold;

        public int m_consume_gem_count;

        public LegendAttributeLv(Dictionary<string, string> data)
        {
            this.m_level = Convert.ToInt32(data["level"]);
            this.m_group = Convert.ToInt32(data["group"]);
            this.m_need_exp = Convert.ToInt32(data["need_exp"]);
            this.m_item_id = Convert.ToInt32(data["consume_item"]);
            this.m_cost_gold = Convert.ToInt32(data["cost_gold"]);
            // The gem count comes from the consume_glyph_count column.
            this.m_consume_gem_count = Convert.ToInt32(data["consume_glyph_count"]);
        }
    }
}
