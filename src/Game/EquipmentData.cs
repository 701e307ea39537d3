/*
 * Parses one equipment row of string fields into typed values. It reads the '|' separated lists
 * for gem slots, legend attributes and prefix groups, and it checks the type, the quality and the
 * suit pairing. A value that fails those checks is logged, and construction goes on. A missing key
 * or non-numeric text still throws.
 */
using System;
using System.Collections.Generic;
namespace Game
{
	public class EquipmentData
	{
		/// <summary>
		/// A name and value pair that is filled from the base_attrN_id and base_attrN_value
		/// columns.
		/// </summary>
		public struct EquipmentBaseAttribute
		{
			public string m_AttrName;

			public int m_Value;
		}

		public const int MAX_BASE_ATTR = 3;

		public int id;

		public string name;

		public string icon;

		public string description;

		public Beltefen.EquipmentType equipmentType;

		public Beltefen.Class profession;

		public Beltefen.Quality quality;

		public int step;

		public List<int> glyph_gem_slot = new List<int>();

		public int gem_slot_count;

		public int rune_slot_count;

		public int suit_id;

		public int level;

		public int coins;

		public List<int> legend_attr_ids = new List<int>();

		public int[] prefix_group = new int[3];

		public int crystal_market_rule;

		public int gold_market_rule;

		public int monster_drop_rule;

		public int fix_prefix_id;

		public string icon_index;

		public EquipmentData.EquipmentBaseAttribute[] m_BaseAttribute = new EquipmentData.EquipmentBaseAttribute[3];

		public EquipmentData(Dictionary<string, string> data)
		{
			this.id = Convert.ToInt32(data["id"]);
			this.name = data["name"];
			this.icon = data["icon"];
			this.icon_index = data["show_id"];
			this.description = data["description"];
			int num = Convert.ToInt32(data["class"]);
			// A value of 9 or more is logged and not assigned, so equipmentType keeps its default
			// enum value.
			if (num >= 9)
			{
				Game.GameLogError("equipment type out of range " + this.id);
			}
			else
			{
				this.equipmentType = (Beltefen.EquipmentType)num;
			}
			this.profession = (Beltefen.Class)Convert.ToInt32(data["profession"]);
			int num2 = Convert.ToInt32(data["quality"]);
			// As with the type, a quality of 5 or more only logs, and quality keeps its default.
			// That default then feeds the suit check below.
			if (num2 >= 5)
			{
				Game.GameLogError("equipment quality out of range " + this.id);
			}
			else
			{
				this.quality = (Beltefen.Quality)num2;
			}
			this.step = Convert.ToInt32(data["step"]);
			string text = data["glyph_gem_slot"];
			// Each '|' separated part must parse as an integer. An empty column yields one empty
			// element, and Convert.ToInt32 rejects that element with a FormatException.
			string[] array = text.Split(new char[]
			{
				'|'
			});
			for (int i = 0; i < array.Length; i++)
			{
				this.glyph_gem_slot.Add(Convert.ToInt32(array[i]));
			}
			this.suit_id = Convert.ToInt32(data["suit_id"]);
			// Set quality requires a suit_id of zero or more, and every other quality requires a
			// negative suit_id. A mismatch is only logged.
			if (this.quality == Beltefen.Quality.QUALITY_SET)
			{
				if (this.suit_id < 0)
				{
					Game.GameLogError("equipment quality not match with suit type! " + this.id);
				}
			}
			else if (this.suit_id >= 0)
			{
				Game.GameLogError("equipment quality not match with suit type! " + this.id);
			}
			this.gem_slot_count = Convert.ToInt32(data["gem_slot_count"]);
			this.rune_slot_count = Convert.ToInt32(data["rune_slot_count"]);
			this.level = Convert.ToInt32(data["level"]);
			this.coins = Convert.ToInt32(data["coin"]);
			string text2 = data["legend_attrid"];
			string[] array2 = text2.Split(new char[]
			{
				'|'
			});
			for (int j = 0; j < array2.Length; j++)
			{
				int num3 = Convert.ToInt32(array2[j]);
				// Negative ids act as empty entries and are dropped. For example, "3|-1|7" gives
				// the list [3, 7].
				if (num3 < 0)
				{
					continue;
				}
				this.legend_attr_ids.Add(num3);
			}
			this.crystal_market_rule = Convert.ToInt32(data["crystal_market_rule"]);
			this.gold_market_rule = Convert.ToInt32(data["gold_market_rule"]);
			this.monster_drop_rule = Convert.ToInt32(data["monster_drop_rule"]);
			this.fix_prefix_id = Convert.ToInt32(data["fix_prefix_id"]);
			// The keys prefix_group1 to prefix_group3 map to indexes 0 to 2. Only the first '|'
			// part is kept, so "12|5" stores 12.
			for (int k = 1; k <= 3; k++)
			{
				string key = "prefix_group" + k;
				string text3 = data[key];
				string[] array3 = text3.Split(new char[]
				{
					'|'
				});
				this.prefix_group[k - 1] = Convert.ToInt32(array3[0]);
			}
			string text4 = string.Empty;
			// Indexing the struct array writes straight into its elements, which is why the fields
			// can be set one by one.
			for (int i = 0; i < 3; i++)
			{
				text4 = "base_attr" + (i + 1) + "_id";
				this.m_BaseAttribute[i].m_AttrName = data[text4];
				text4 = "base_attr" + (i + 1) + "_value";
				this.m_BaseAttribute[i].m_Value = Convert.ToInt32(data[text4]);
			}
		}
	}
}
