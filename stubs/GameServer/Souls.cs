// Stand-in for the game's server: souls (glyphs): the soul bag, equipping on heroes, levelling, soul sets.

using System;
using System.Collections.Generic;

namespace GameServer
{
	using Beltefen;

	/// <summary>A glyph is keyed by its t_glyph index (uindex), class << 16 | soul as SoulSelectList keys a hero's glyph; a hero
	/// slot is setId * 4 + slot, as the client sends it.</summary>
	public static class Souls
	{
		/// <summary>The level GlyphTips shows as the top one.</summary>
		const int MaxLevel = 70;

		public static void Register()
		{
			Server.On<EquipGlyph>(OnEquip);
			Server.On<UnEquipGlyph>(OnUnequip);
			Server.On<GlyphLevelUp>((s, m) => LevelUp(s, m.index, m.guid));
			Server.On<SoulSetOperate>((s, m) =>
			{
				Actor a = s.P.FindActor(m.actor_guid);
				if (a == null)
					s.Op(Result.E_ACTOR_NOT_EXIST, LogicOpType.GlyphOp, ItemOpType.Default);
				else if (m.active && a.soul_set_id == m.soul_set_id)
					s.Op(Result.E_SOUL_SET_IS_ACTIVING, LogicOpType.GlyphOp, ItemOpType.Default);
				else
				{
					if (m.active)
						a.soul_set_id = m.soul_set_id;
					else if (a.soul_set_id == m.soul_set_id)
						a.soul_set_id = -1;
					s.Send(m);
				}
			});
		}

		static KeyValuePair<ulong, int>? Where(PlayerState p, int uindex)
		{
			KeyValuePair<ulong, int> at;
			if (p.GlyphOn.TryGetValue(uindex, out at))
				return at;
			return null;
		}

		static void OnEquip(Session s, EquipGlyph m)
		{
			PlayerState p = s.P;
			if (!p.Glyphs.ContainsKey(m.index))
				s.Op(Result.E_SOUL_DO_NOT_EXIST, LogicOpType.GlyphOp, ItemOpType.Default);
			else if (p.FindActor(m.actor_guid) == null)
				s.Op(Result.E_ACTOR_NOT_EXIST, LogicOpType.GlyphOp, ItemOpType.Default);
			else if (Where(p, m.index) != null)
				s.Op(Result.E_SOUL_IS_ON_BODY, LogicOpType.GlyphOp, ItemOpType.Default);
			else
			{
				foreach (KeyValuePair<int, KeyValuePair<ulong, int>> kv in new List<KeyValuePair<int, KeyValuePair<ulong, int>>>(p.GlyphOn))
					if (kv.Value.Key == m.actor_guid && kv.Value.Value == m.slot)
					{
						p.GlyphOn.Remove(kv.Key);
						s.Send(new UnEquipGlyph { index = kv.Key, actor_guid = m.actor_guid, slot = m.slot });
					}
				p.GlyphOn[m.index] = new KeyValuePair<ulong, int>(m.actor_guid, m.slot);
				s.Send(m);
			}
		}

		static void OnUnequip(Session s, UnEquipGlyph m)
		{
			KeyValuePair<ulong, int>? at = Where(s.P, m.index);
			if (at == null || at.Value.Key != m.actor_guid)
			{
				s.Op(Result.E_SOUL_IS_NOT_ON_BODY, LogicOpType.GlyphOp, ItemOpType.Default);
				return;
			}
			s.P.GlyphOn.Remove(m.index);
			s.Send(new UnEquipGlyph { index = m.index, actor_guid = m.actor_guid, slot = at.Value.Value });
		}

		/// <summary>
		/// Feeds a glyph with souls, as GlyphTips shows it: each soul gives the glyph's exp_value (t_glyph); the materials
		/// given (bag item guids) are fed one each, without any the glyph's own soul item (item_id) is fed, as many as the
		/// next level needs (all or nothing). Levels go up while the experience reaches next_exp (100 x level).
		/// </summary>
		static void LevelUp(Session s, int uindex, List<ulong> materials)
		{
			PlayerState p = s.P;
			Glyph g;
			if (!p.Glyphs.TryGetValue(uindex, out g))
			{
				s.Op(Result.E_SOUL_DO_NOT_EXIST, LogicOpType.GlyphOp, ItemOpType.SoulLevel);
				return;
			}
			if (g.level >= MaxLevel)
			{
				s.Op(Result.E_SOUL_LEVEL_MORE, LogicOpType.GlyphOp, ItemOpType.SoulLevel);
				return;
			}
			Dictionary<string, string> row = Tables.Row("t_glyph", "index", uindex);
			int expValue = Math.Max(1, Tables.Int(row, "exp_value", 100));
			List<Item> use = new List<Item>();
			foreach (ulong guid in materials)
			{
				Item it;
				if (p.Items.TryGetValue(guid, out it))
					use.Add(it);
			}
			Item own = materials.Count == 0 ? p.FindItemByCfg(Tables.Int(row, "item_id", -1)) : null;
			int need = (g.next_exp - g.exp + expValue - 1) / expValue;
			if (materials.Count > 0 ? use.Count == 0 : own == null || own.count < need)
			{
				s.Op(Result.E_SOUL_COUNT_NOT_ENOUGH, LogicOpType.GlyphOp, ItemOpType.SoulLevel);
				return;
			}
			foreach (Item it in use)
				World.TakeItem(s, it, 1);
			if (own != null)
				World.TakeItem(s, own, need);
			g.exp += expValue * (own != null ? need : use.Count);
			while (g.exp >= g.next_exp && g.level < MaxLevel)
			{
				g.exp -= g.next_exp;
				g.level++;
				g.next_exp = 100 * g.level;
			}
			g.skill_value = g.level;
			g.next_skill_value = g.level + 1;
			s.Send(new UpdateGlyph { glyph = g });
			s.Op(Result.S_OK, LogicOpType.GlyphOp, ItemOpType.SoulLevel);
		}

		public static Glyph NewGlyph(int uindex)
		{
			return new Glyph { uindex = uindex, level = 1, exp = 0, next_exp = 100, skill_value = 1, next_skill_value = 2 };
		}

		/// <summary>Adds the glyph (a second copy raises nothing) and sends UpdateGlyph.</summary>
		public static void AddGlyph(Session s, int uindex)
		{
			Glyph g;
			if (!s.P.Glyphs.TryGetValue(uindex, out g))
				s.P.Glyphs[uindex] = g = NewGlyph(uindex);
			s.Send(new UpdateGlyph { glyph = g });
		}

		public static void SendGlyphSet(Session s)
		{
			GlyphSet set = new GlyphSet();
			set.glyphs.AddRange(s.P.Glyphs.Values);
			s.Send(set);
		}
	}
}
