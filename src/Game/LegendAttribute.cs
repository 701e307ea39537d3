/*
 * Holds one legend attribute row and formats its description for a given level. It interpolates up
 * to two values linearly from their base toward their max over m_max_level steps. It then scales
 * each value by its fix factor and substitutes them into either the normal or the tips format
 * string.
 */
using System;
using System.Collections.Generic;
namespace Game
{
	public class LegendAttribute
	{
		public int m_id;

		public int m_group;

		public string m_name;

		public string m_description;

		public string tips_description;

		public float[] m_aptitude = new float[3];

		public int m_max_level;

		public int m_skillid;

		public float m_nValue;

		public float m_mValue;

		public float m_nMax;

		public float m_mMax;

		public int m_item_id;

		public int m_type;

		public string m_common;

		public float m_nValue_fix;

		public float m_mValue_fix;

		public LegendAttribute(Dictionary<string, string> data)
		{
			this.m_id = Convert.ToInt32(data["id"]);
			this.m_common = Convert.ToString(data["common"]);
			this.m_group = Convert.ToInt32(data["group"]);
			this.m_name = data["name"];
			this.m_description = data["description"];
			this.tips_description = data["tips_description"];
			this.m_aptitude[0] = (float)Convert.ToDouble(data["aptitude_0"]);
			this.m_aptitude[1] = (float)Convert.ToDouble(data["aptitude_1"]);
			this.m_aptitude[2] = (float)Convert.ToDouble(data["aptitude_2"]);
			this.m_max_level = Convert.ToInt32(data["max_level"]);
			this.m_skillid = Convert.ToInt32(data["skillid"]);
			this.m_nValue = (float)Convert.ToDouble(data["n_value"]);
			this.m_mValue = (float)Convert.ToDouble(data["m_value"]);
			this.m_nMax = (float)Convert.ToDouble(data["n_max"]);
			this.m_mMax = (float)Convert.ToDouble(data["m_max"]);
			this.m_item_id = Convert.ToInt32(data["item_id"]);
			this.m_type = Convert.ToInt32(data["type"]);
			this.m_nValue_fix = (float)Convert.ToDouble(data["n_value_fix"]);
			this.m_mValue_fix = (float)Convert.ToDouble(data["m_value_fix"]);
		}

		/// <summary>
		/// The level is 1-based and is clamped to at least 1. Level 1 gives the base value
		/// unchanged.
		/// </summary>
		public string GetLegendDescription(int level = 1, bool istips = false)
		{
			level--;
			if (level < 0)
			{
				level = 0;
			}
			// The per-level step is (max - base) / max_level. With base 10, max 30 and max_level
			// 10, the step is 2. Level 3 then gives 10 + 2 * 2 = 14, and level 10 gives 28, so the
			// top level stays one step short of max.
			float num = (this.m_nMax - this.m_nValue) / (float)this.m_max_level;
			float num2 = -1f;
			num2 = this.m_nValue + (float)level * num;
			num2 *= this.m_nValue_fix;
			// An m_value of -1 marks an attribute with only one value. The format string then
			// receives a single argument, and otherwise it receives two.
			if (this.m_mValue == -1f)
			{
				if (istips)
				{
					return string.Format(this.tips_description, num2);
				}
				return string.Format(this.m_description, num2);
			}
			else
			{
				num = (this.m_mMax - this.m_mValue) / (float)this.m_max_level;
				float num3 = -1f;
				num3 = this.m_mValue + (float)level * num;
				num3 *= this.m_mValue_fix;
				if (istips)
				{
					return string.Format(this.tips_description, num2, num3);
				}
				return string.Format(this.m_description, num2, num3);
			}
		}
	}
}
