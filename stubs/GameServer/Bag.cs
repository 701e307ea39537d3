// Stand-in for the game's server: the bag (equip, unequip, builds, sell, smelt, use, extend) and the equipment workshop.

using System;
using System.Collections.Generic;

namespace GameServer
{
	using Beltefen;

	public static class Bags
	{
		/// <summary>Slot index 9999 names the legendary (glyph) gem socket.</summary>
		const int LegendSlot = 9999;
		/// <summary>The hole-making material the client shows in SlotTips.</summary>
		const int HoleItem = 100007028;

		public static void Register()
		{
			Server.On<EquipRequest>(OnEquip);
			Server.On<UnequipRequest>(OnUnequip);
			Server.On<EquipBuildEquipRequest>((s, m) => SetBuildSlot(s, m.actor_guid, m.equipment_build_id, m.equipment_slot, m.equipment_guid));
			Server.On<EquipBuildUnequipRequest>((s, m) => SetBuildSlot(s, m.actor_guid, m.equipment_build_id, m.equipment_slot, ulong.MaxValue));
			Server.On<SellRequest>(OnSell);
			Server.On<SmeltRequest>(OnSmelt);
			Server.On<UseItemRequest>(OnUseItem);
			Server.On<BagExtendRequest>(OnExtend);
			Server.On<EquipIndentify>(OnIdentify);
			Server.On<EquipEnhance>(OnEnhance);
			Server.On<EquipOpenSlot>(OnOpenSlot);
			Server.On<EquipSlotEmbed>(OnEmbed);
			Server.On<EquipSlotEmpty>(OnEmpty);
			Server.On<GemCompose>(OnGemCompose);
			Server.On<Request_EnhanceLegendAttribute>(OnLegendUp);
			Server.On<Request_EquipExchange>(OnExchange);
		}

		static int BagEquipCount(PlayerState p)
		{
			int n = 0;
			foreach (EquipItem e in p.Equips.Values)
				if (e.actor_owner == ulong.MaxValue)
					n++;
			return n;
		}

		/// <summary>Recomputes the hero's stats (level stats + worn base attributes) and returns the values that changed.</summary>
		public static List<PropertyChange> Restat(PlayerState p, Actor a)
		{
			List<int> old = new List<int>(a.battle_propertys);
			World.SetLevelStats(a);
			foreach (ulong g in a.equipments)
			{
				EquipItem e;
				if (g == ulong.MaxValue || !p.Equips.TryGetValue(g, out e))
					continue;
				Dictionary<string, string> row = Tables.Row("t_equip", "id", e.cfgindex);
				for (int i = 1; i <= 3; i++)
				{
					PropertyType t;
					if (Enum.TryParse(Tables.Str(row, "base_attr" + i + "_id", string.Empty), out t) && t >= 0 && (int)t < a.battle_propertys.Count)
						a.battle_propertys[(int)t] += Tables.Int(row, "base_attr" + i + "_value", 0) * (100 + 10 * e.enhance_level) / 100;
				}
				a.fight_value += 10 * (1 + e.enhance_level);
			}
			List<PropertyChange> changes = new List<PropertyChange>();
			for (int i = 0; i < a.battle_propertys.Count; i++)
				if (a.battle_propertys[i] != old[i])
					changes.Add(new PropertyChange { type = (PropertyType)i, value = a.battle_propertys[i] });
			return changes;
		}

		/// <summary>A hero's new level: its recomputed stats (BattleActorPropertyChange, sent first so the client's naked
		/// stats follow them), ActorLevelUp and its fight value.</summary>
		public static void SendLevelUp(Session s, Actor a)
		{
			BattleActorPropertyChange c = new BattleActorPropertyChange { actor_guid = a.guid };
			c.changes.AddRange(Restat(s.P, a));
			s.Send(c);
			s.Send(new ActorLevelUp { guid = a.guid, level = a.level, exp = a.exp });
			s.Send(new ActorFightValueUpdate { actor_guid = a.guid, fight_value = a.fight_value });
		}

		static void OnEquip(Session s, EquipRequest m)
		{
			PlayerState p = s.P;
			Actor a = p.FindActor(m.actor_guid);
			EquipItem e;
			int slot = (int)m.equipment_slot;
			Result r = Result.S_OK;
			if (a == null)
				r = Result.E_ACTOR_NOT_EXIST;
			else if (!p.Equips.TryGetValue(m.equipment_guid, out e) || e.actor_owner != ulong.MaxValue)
				r = Result.E_ITEM_NOT_EXIST;
			else if (slot < 0 || slot >= a.equipments.Count)
				r = Result.E_EQUIP_CLASS_ERROR;
			else
			{
				Dictionary<string, string> row = Tables.Row("t_equip", "id", e.cfgindex);
				int prof = Tables.Int(row, "profession", -1);
				if (prof >= 0 && prof < (int)Class.CLASS_MAX && prof != (int)a.profession)
					r = Result.E_PROFESSION_DO_NOT_MATCH;
				else if (Tables.Int(row, "level", 0) > a.level)
					r = Result.E_LEVEL_IS_NOT_ENOUGH;
				else
				{
					EquipItem old;
					if (a.equipments[slot] != ulong.MaxValue && p.Equips.TryGetValue(a.equipments[slot], out old))
						old.actor_owner = ulong.MaxValue;
					e.actor_owner = a.guid;
					a.equipments[slot] = e.guid;
					EquipReply reply = new EquipReply { actor_guid = a.guid, equipment_guid = e.guid, equipment_slot = m.equipment_slot };
					reply.changes.AddRange(Restat(p, a));
					s.Send(reply);
					SendActiveBuild(s, a);
					s.Send(new ActorFightValueUpdate { actor_guid = a.guid, fight_value = a.fight_value });
					return;
				}
			}
			s.Op(r, LogicOpType.ItemOp, ItemOpType.Equip);
		}

		static void OnUnequip(Session s, UnequipRequest m)
		{
			PlayerState p = s.P;
			Actor a = p.FindActor(m.actor_guid);
			int slot = (int)m.equipment_slot;
			EquipItem e;
			if (a == null || slot < 0 || slot >= a.equipments.Count || !p.Equips.TryGetValue(a.equipments[slot], out e))
			{
				s.Op(Result.E_ITEM_NOT_EXIST, LogicOpType.ItemOp, ItemOpType.UnEquip);
				return;
			}
			if (BagEquipCount(p) >= p.BagMax[1])
			{
				s.Op(Result.E_BAG_FULL, LogicOpType.ItemOp, ItemOpType.UnEquip);
				return;
			}
			e.actor_owner = ulong.MaxValue;
			a.equipments[slot] = ulong.MaxValue;
			UnequipReply reply = new UnequipReply { actor_guid = a.guid, equipment_guid = e.guid, equipment_slot = m.equipment_slot };
			reply.changes.AddRange(Restat(p, a));
			s.Send(reply);
			SendActiveBuild(s, a);
			s.Send(new ActorFightValueUpdate { actor_guid = a.guid, fight_value = a.fight_value });
		}

		/// <summary>The active build holds what the hero wears (the client marks worn pieces by their build).</summary>
		public static EquipBuildData SyncActiveBuild(Actor a)
		{
			EquipBuildData data = a.equipbuild.Find(b => b.buildnum == a.active_equip_buildnum);
			if (data == null)
			{
				data = new EquipBuildData { buildnum = a.active_equip_buildnum };
				a.equipbuild.Add(data);
			}
			data.equipments.Clear();
			for (int i = 0; i < a.equipments.Count && i < 10; i++)
				data.equipments.Add(new EquipItemData { equipment_slot = (EquipmentSlot)i, equipment_guid = a.equipments[i] });
			return data;
		}

		static void SendActiveBuild(Session s, Actor a)
		{
			EquipBuildUpdate update = new EquipBuildUpdate { actor_guid = a.guid };
			update.equipbuild.Add(SyncActiveBuild(a));
			s.Send(update);
		}

		/// <summary>Puts a piece into (or, with ulong.MaxValue, out of) a slot of one of the hero's equipment builds.</summary>
		static void SetBuildSlot(Session s, ulong actorGuid, int build, EquipmentSlot slot, ulong guid)
		{
			Actor a = s.P.FindActor(actorGuid);
			if (a == null || build < 0 || build >= 4)
			{
				s.Op(Result.E_ACTOR_NOT_EXIST, LogicOpType.ItemOp, ItemOpType.Equip);
				return;
			}
			if (guid != ulong.MaxValue && !s.P.Equips.ContainsKey(guid))
			{
				s.Op(Result.E_ITEM_NOT_EXIST, LogicOpType.ItemOp, ItemOpType.Equip);
				return;
			}
			EquipBuildData data = a.equipbuild.Find(b => b.buildnum == build);
			if (data == null)
			{
				data = new EquipBuildData { buildnum = build };
				a.equipbuild.Add(data);
			}
			EquipItemData item = data.equipments.Find(x => x.equipment_slot == slot);
			if (item == null)
			{
				item = new EquipItemData { equipment_slot = slot };
				data.equipments.Add(item);
			}
			item.equipment_guid = guid;
			EquipBuildUpdate update = new EquipBuildUpdate { actor_guid = a.guid };
			update.equipbuild.Add(data);
			s.Send(update);
		}

		/// <summary>Sells bag items and bag equipment for their table coin price (worn pieces stay).</summary>
		static void OnSell(Session s, SellRequest m)
		{
			PlayerState p = s.P;
			long coins = 0;
			int sold = 0;
			foreach (ulong g in m.guid)
			{
				Item it;
				EquipItem e;
				if (p.Items.TryGetValue(g, out it))
				{
					coins += (long)Tables.Int(Tables.Row("t_item", "id", it.cfgindex), "coin", 1) * it.count;
					p.Items.Remove(g);
				}
				else if (p.Equips.TryGetValue(g, out e) && e.actor_owner == ulong.MaxValue)
				{
					coins += Tables.Int(Tables.Row("t_equip", "id", e.cfgindex), "coin", 10) * (1 + e.enhance_level);
					p.Equips.Remove(g);
				}
				else
					continue;
				s.Send(new DelCommonItem { guid = g });
				sold++;
			}
			if (sold == 0)
			{
				s.Op(Result.E_ITEM_NOT_EXIST, LogicOpType.ItemOp, ItemOpType.Sell);
				return;
			}
			World.AddCoin(s, coins, CoinAddType.SellItem);
			s.Op(Result.S_OK, LogicOpType.ItemOp, ItemOpType.Sell);
		}

		/// <summary>Smelts bag equipment into one material each (the first "material" item of t_item, else coins).</summary>
		static void OnSmelt(Session s, SmeltRequest m)
		{
			PlayerState p = s.P;
			int material = -1;
			foreach (Dictionary<string, string> row in Tables.Get("t_item"))
				if (material < 0 && Tables.Str(row, "type", string.Empty) == "material")
					material = Tables.Int(row, "id", -1);
			List<NotifyItem> notify = new List<NotifyItem>();
			int done = 0;
			foreach (ulong g in m.guid)
			{
				EquipItem e;
				if (!p.Equips.TryGetValue(g, out e) || e.actor_owner != ulong.MaxValue)
					continue;
				p.Equips.Remove(g);
				s.Send(new DelCommonItem { guid = g });
				done++;
			}
			if (done == 0)
			{
				s.Op(Result.E_ITEM_NOT_EXIST, LogicOpType.ItemOp, ItemOpType.Smelt);
				return;
			}
			if (material > 0)
				World.AddItem(s, material, done, ItemAddType.SELL, notify);
			else
				World.Give(s, (int)ItemCurrency.ItemCurrency_Coins, 5 * done, ItemAddType.SELL, notify);
			World.Notify(s, notify);
			s.Op(Result.S_OK, LogicOpType.ItemOp, ItemOpType.Smelt);
		}

		/// <summary>
		/// Uses an item: a skill book (src_guid = ulong.MaxValue) raises the hero's learned skill user_data; a box opens
		/// user_data times (t_box_drop by extra_dataid or id); anything else is consumed on the hero or the player.
		/// </summary>
		static void OnUseItem(Session s, UseItemRequest m)
		{
			PlayerState p = s.P;
			UseItemReply reply = new UseItemReply { actor_guid = m.actor_guid, cfgindex = m.cfgindex, ret = Result.S_OK };
			Item it;
			if (!p.Items.TryGetValue(m.src_guid, out it))
				it = p.FindItemByCfg(m.cfgindex);
			Actor a = p.FindActor(m.actor_guid);
			Dictionary<string, string> row = Tables.Row("t_item", "id", m.cfgindex);
			string type = Tables.Str(row, "type", string.Empty);
			int count = m.src_guid == ulong.MaxValue || type != "box" ? 1 : Math.Max(1, m.user_data);
			if (it == null)
				reply.ret = Result.E_ITEM_NOT_EXIST;
			else if (it.count < count)
				reply.ret = Result.E_ITEM_NOT_ENOUGH;
			else if (m.actor_guid != 0 && a == null)
				reply.ret = Result.E_ACTOR_NOT_EXIST;
			else if (Tables.Int(row, "level", 0) > (a != null ? a.level : p.Info.level))
				reply.ret = Result.E_LEVEL_IS_NOT_ENOUGH;
			else if (m.src_guid == ulong.MaxValue && a != null && !a.learn_actorskills.skills.Exists(x => x.skillgroupid == m.user_data))
				reply.ret = Result.E_SKILL_NO_LEARN;
			if (reply.ret != Result.S_OK)
			{
				s.Send(reply);
				return;
			}
			World.TakeItem(s, it, count);
			if (m.src_guid == ulong.MaxValue && a != null)
			{
				Actors.RaiseSkill(s, a, m.user_data);
			}
			else if (type == "box")
			{
				List<NotifyItem> notify = new List<NotifyItem>();
				Dictionary<string, string> box = Tables.Row("t_box_drop", "id", Tables.Int(row, "extra_dataid", -1)) ?? Tables.Row("t_box_drop", "id", m.cfgindex);
				for (int n = 0; n < count; n++)
				{
					World.Give(s, (int)ItemCurrency.ItemCurrency_Coins, box == null ? 100 : Tables.Int(box, "gold", 0), ItemAddType.OPENBOX, notify);
					World.Give(s, (int)ItemCurrency.ItemCurrency_Diadoms, Tables.Int(box, "crystal", 0), ItemAddType.OPENBOX, notify);
					World.Give(s, (int)ItemCurrency.ItemCurrency_Honor, Tables.Int(box, "honor", 0), ItemAddType.OPENBOX, notify);
					for (int k = 0; k < 4; k++)
					{
						List<int> ids = Tables.Ints(box, "id_" + k);
						string kind = Tables.Str(box, "drop_type_" + k, string.Empty);
						if (ids.Count > 0 && ids[0] > 0 && (kind == "item" || kind == "equip"))
							World.Give(s, ids[0], Math.Max(1, Tables.Int(box, "value_" + k, 1)), ItemAddType.OPENBOX, notify);
					}
				}
				s.Send(reply);
				World.Notify(s, notify);
				s.Op(Result.S_OK, LogicOpType.ItemOp, ItemOpType.OpenBox);
				return;
			}
			s.Send(reply);
		}

		/// <summary>+5 slots for 50 crystals (what ExtendBagTips shows) while extensions are left (bag_type 1 = the soul bank, kept as sub type 3).</summary>
		static void OnExtend(Session s, BagExtendRequest m)
		{
			PlayerState p = s.P;
			int sub = m.sub_type;
			if (sub < 0 || sub > 2)
				sub = 0;
			if (m.bag_type == 1)
				sub = 3;
			if (p.BagExtendLeft[sub] <= 0)
			{
				s.Op(Result.E_LIMIT_COUNT, LogicOpType.ItemOp, ItemOpType.ExtendBank);
				return;
			}
			if (!World.Pay(s, "crystal", 50))
			{
				s.Op(Result.E_CRYSTAl_NOT_ENOUGH, LogicOpType.ItemOp, ItemOpType.ExtendBank);
				return;
			}
			p.BagMax[sub] += 5;
			p.BagExtendLeft[sub]--;
			s.Send(new BagExtendData { guid = p.Guid, bag_type = m.bag_type, sub_type = m.sub_type, cur_max_count = p.BagMax[sub], max_extend_count = MaxCount(p, sub) });
			s.Op(Result.S_OK, LogicOpType.ItemOp, ItemOpType.ExtendBank);
		}

		/// <summary>The capacity a bag reaches with all extensions bought (the client stops offering extension there).</summary>
		public static int MaxCount(PlayerState p, int sub)
		{
			return p.BagMax[sub] + 5 * p.BagExtendLeft[sub];
		}

		static EquipItem FindEquip(Session s, ulong guid, ItemOpType op)
		{
			EquipItem e;
			if (s.P.Equips.TryGetValue(guid, out e))
				return e;
			s.Op(Result.E_ITEM_NOT_EXIST, LogicOpType.ItemOp, op);
			return null;
		}

		/// <summary>UpdateEquipItem (with the hero's stat changes when worn), then OpResult(ItemOp, op, S_OK).</summary>
		static void Updated(Session s, EquipItem e, ItemOpType op)
		{
			UpdateEquipItem u = new UpdateEquipItem { equipments = e, op_type = op };
			Actor a = e.actor_owner == ulong.MaxValue ? null : s.P.FindActor(e.actor_owner);
			if (a != null)
				u.changes.AddRange(Restat(s.P, a));
			s.Send(u);
			if (a != null)
				s.Send(new ActorFightValueUpdate { actor_guid = a.guid, fight_value = a.fight_value });
			s.Op(Result.S_OK, LogicOpType.ItemOp, op);
		}

		static void OnIdentify(Session s, EquipIndentify m)
		{
			EquipItem e = FindEquip(s, m.guid, ItemOpType.Identify);
			if (e == null)
				return;
			e.identify = 1;
			Updated(s, e, ItemOpType.Identify);
		}

		/// <summary>+1 enhance level for t_equip_enhance[level+1] (consume_gold, consume_item x consume_count); never fails by chance.</summary>
		static void OnEnhance(Session s, EquipEnhance m)
		{
			EquipItem e = FindEquip(s, m.guid, ItemOpType.Enhance);
			if (e == null)
				return;
			bool hasTable = Tables.Get("t_equip_enhance").Count > 0;
			Dictionary<string, string> row = Tables.Row("t_equip_enhance", "id", e.enhance_level + 1);
			if (hasTable ? row == null : e.enhance_level >= 10)
			{
				s.Op(Result.E_EQUIP_ENHANCE_MAX_LEVEL, LogicOpType.ItemOp, ItemOpType.Enhance);
				return;
			}
			int gold = Tables.Int(row, "consume_gold", 100 * (e.enhance_level + 1));
			int cfg = Tables.Int(row, "consume_item", -1);
			int need = Tables.Int(row, "consume_count", 0);
			Item material = cfg > 0 ? s.P.FindItemByCfg(cfg) : null;
			if (cfg > 0 && need > 0 && (material == null || material.count < need))
			{
				s.Op(Result.E_ITEM_NOT_ENOUGH, LogicOpType.ItemOp, ItemOpType.Enhance);
				return;
			}
			if (s.P.Info.coin < gold)
			{
				s.Op(Result.E_COIN_NOT_ENOUGH, LogicOpType.ItemOp, ItemOpType.Enhance);
				return;
			}
			World.AddCoin(s, -gold, CoinAddType.BuyItem);
			if (cfg > 0 && need > 0)
				World.TakeItem(s, material, need);
			e.enhance_level++;
			Updated(s, e, ItemOpType.Enhance);
		}

		/// <summary>Opens hole index (state 0 -> 1) for one hole item, or 100 coins when there is none.</summary>
		static void OnOpenSlot(Session s, EquipOpenSlot m)
		{
			EquipItem e = FindEquip(s, m.guid, ItemOpType.Hole);
			if (e == null)
				return;
			// Horadric sends index -1: the first hole not yet opened.
			if (m.index < 0)
				m.index = e.slots.FindIndex(x => x.state == 0);
			if (m.index < 0 || m.index >= 6 || (m.index < e.slots.Count && e.slots[m.index].state != 0))
			{
				s.Op(Result.E_MORE_SLOT, LogicOpType.ItemOp, ItemOpType.Hole);
				return;
			}
			Item tool = s.P.FindItemByCfg(HoleItem);
			if (tool != null)
				World.TakeItem(s, tool, 1);
			else if (!World.Pay(s, "coin", 100))
			{
				s.Op(Result.E_COIN_NOT_ENOUGH, LogicOpType.ItemOp, ItemOpType.Hole);
				return;
			}
			while (e.slots.Count <= m.index)
				e.slots.Add(new EquipItem.EquipSlot { state = 0, cfgindex = -1 });
			e.slots[m.index].state = 1;
			s.Send(new EquipOpenSlot { guid = e.guid, index = m.index, is_equiped = m.is_equiped });
			Updated(s, e, ItemOpType.Hole);
		}

		/// <summary>Embeds the gem embed_guid into an open hole (or the legendary socket 9999).</summary>
		static void OnEmbed(Session s, EquipSlotEmbed m)
		{
			EquipItem e = FindEquip(s, m.guid, ItemOpType.Embed);
			if (e == null)
				return;
			Item gem;
			if (!s.P.Items.TryGetValue(m.embed_guid, out gem))
			{
				s.Op(Result.E_ITEM_NOT_EXIST, LogicOpType.ItemOp, ItemOpType.Embed);
				return;
			}
			if (m.index == LegendSlot)
			{
				if (e.legend_attr_id > 0)
				{
					s.Op(Result.E_EMBED_ERROR, LogicOpType.ItemOp, ItemOpType.Embed);
					return;
				}
				e.legend_attr_id = gem.cfgindex;
				e.legend_attr_lv = 1;
			}
			else if (m.index < 0 || m.index >= e.slots.Count || e.slots[m.index].state != 1)
			{
				s.Op(Result.E_EMBED_ERROR, LogicOpType.ItemOp, ItemOpType.Embed);
				return;
			}
			else
			{
				e.slots[m.index].state = 2;
				e.slots[m.index].cfgindex = gem.cfgindex;
			}
			World.TakeItem(s, gem, 1);
			Updated(s, e, ItemOpType.Embed);
		}

		/// <summary>Takes the gem out of a hole (or the legendary socket) back into the bag.</summary>
		static void OnEmpty(Session s, EquipSlotEmpty m)
		{
			EquipItem e = FindEquip(s, m.guid, ItemOpType.Detach);
			if (e == null)
				return;
			int cfg;
			if (m.index == LegendSlot)
			{
				cfg = e.legend_attr_id;
				e.legend_attr_id = -1;
				e.legend_attr_lv = 0;
			}
			else if (m.index >= 0 && m.index < e.slots.Count && e.slots[m.index].state == 2)
			{
				cfg = e.slots[m.index].cfgindex;
				e.slots[m.index].state = 1;
				e.slots[m.index].cfgindex = -1;
			}
			else
				cfg = -1;
			if (cfg <= 0)
			{
				s.Op(Result.E_ITEM_NOT_EXIST, LogicOpType.ItemOp, ItemOpType.Detach);
				return;
			}
			World.AddItem(s, cfg, 1, ItemAddType.SLOTEMPTY, null);
			Updated(s, e, ItemOpType.Detach);
		}

		/// <summary>Makes count gems of t_gem_data[index] from compose_count x consume_item each plus compose_gold.</summary>
		static void OnGemCompose(Session s, GemCompose m)
		{
			Dictionary<string, string> row = Tables.Row("t_gem_data", "id", m.index);
			int count = Math.Max(1, m.count);
			if (row == null)
			{
				s.Op(Result.E_CFGDATA_NOT_EXIST, LogicOpType.ItemOp, ItemOpType.Compose);
				return;
			}
			Item source = s.P.FindItemByCfg(Tables.Int(row, "consume_item", -1));
			int need = Math.Max(1, Tables.Int(row, "compose_count", 1)) * count;
			long gold = (long)Tables.Int(row, "compose_gold", 0) * count;
			if (source == null || source.count < need)
			{
				s.Op(Result.E_ITEM_NOT_ENOUGH, LogicOpType.ItemOp, ItemOpType.Compose);
				return;
			}
			if (s.P.Info.coin < gold)
			{
				s.Op(Result.E_COIN_NOT_ENOUGH, LogicOpType.ItemOp, ItemOpType.Compose);
				return;
			}
			World.AddCoin(s, -gold, CoinAddType.BuyItem);
			World.TakeItem(s, source, need);
			World.AddItem(s, m.index, count, ItemAddType.COMPOSEED, null);
			s.Op(Result.S_OK, LogicOpType.ItemOp, ItemOpType.Compose);
		}

		/// <summary>+1 level of the legendary gem in an equipment or in the bag (up to t_legend_attribute.max_level, else 10) for 100 coins x level.</summary>
		static void OnLegendUp(Session s, Request_EnhanceLegendAttribute m)
		{
			Item gem;
			if (s.P.Items.TryGetValue(m.equip_guid, out gem))
			{
				// A legendary gem still in the bag (Horadric sends its item guid with is_equiped false).
				if (gem.level >= Tables.Int(Tables.Row("t_legend_attribute", "item_id", gem.cfgindex), "max_level", 10))
				{
					s.Op(Result.E_EQUIP_ENHANCE_MAX_LEVEL, LogicOpType.ItemOp, ItemOpType.GradeUp);
					return;
				}
				if (!World.Pay(s, "coin", 100 * gem.level))
				{
					s.Op(Result.E_COIN_NOT_ENOUGH, LogicOpType.ItemOp, ItemOpType.GradeUp);
					return;
				}
				gem.level++;
				s.Send(new UpdateCommonItem { item = gem });
				s.Op(Result.S_OK, LogicOpType.ItemOp, ItemOpType.GradeUp);
				return;
			}
			EquipItem e = FindEquip(s, m.equip_guid, ItemOpType.GradeUp);
			if (e == null)
				return;
			if (e.legend_attr_id <= 0)
			{
				s.Op(Result.E_ITEM_NOT_EXIST, LogicOpType.ItemOp, ItemOpType.GradeUp);
				return;
			}
			if (e.legend_attr_lv >= Tables.Int(Tables.Row("t_legend_attribute", "id", e.legend_attr_id), "max_level", 10))
			{
				s.Op(Result.E_EQUIP_ENHANCE_MAX_LEVEL, LogicOpType.ItemOp, ItemOpType.GradeUp);
				return;
			}
			if (!World.Pay(s, "coin", 100 * e.legend_attr_lv))
			{
				s.Op(Result.E_COIN_NOT_ENOUGH, LogicOpType.ItemOp, ItemOpType.GradeUp);
				return;
			}
			e.legend_attr_lv++;
			Updated(s, e, ItemOpType.GradeUp);
		}

		/// <summary>Three bag pieces become one piece for the asked profession (same quality as the first when the table has one).</summary>
		static void OnExchange(Session s, Request_EquipExchange m)
		{
			PlayerState p = s.P;
			List<EquipItem> src = new List<EquipItem>();
			foreach (ulong g in m.src_guids)
			{
				EquipItem e;
				if (p.Equips.TryGetValue(g, out e) && e.actor_owner == ulong.MaxValue && !src.Contains(e))
					src.Add(e);
			}
			if (src.Count < 3)
			{
				s.Op(Result.E_ITEM_NOT_ENOUGH, LogicOpType.ItemOp, ItemOpType.Exchange);
				return;
			}
			int quality = Tables.Int(Tables.Row("t_equip", "id", src[0].cfgindex), "quality", -1);
			int pick = -1;
			foreach (Dictionary<string, string> row in Tables.Get("t_equip"))
			{
				if (Tables.Int(row, "profession", -1) != (int)m.profession)
					continue;
				if (pick < 0 || Tables.Int(row, "quality", -2) == quality)
					pick = Tables.Int(row, "id", -1);
				if (Tables.Int(row, "quality", -2) == quality)
					break;
			}
			if (pick < 0)
			{
				s.Op(Result.E_PROFESSION_DO_NOT_MATCH, LogicOpType.ItemOp, ItemOpType.Exchange);
				return;
			}
			foreach (EquipItem e in src)
			{
				p.Equips.Remove(e.guid);
				s.Send(new DelCommonItem { guid = e.guid });
			}
			List<NotifyItem> notify = new List<NotifyItem>();
			World.AddEquip(s, pick, ItemAddType.EXCHANGE, notify);
			World.Notify(s, notify);
			s.Op(Result.S_OK, LogicOpType.ItemOp, ItemOpType.Exchange);
		}
	}
}
