// Stand-in for the game's server: idle production (smithing, pharmacy, questing, gathering), pets and buildings.

using System;
using System.Collections.Generic;

namespace GameServer
{
	using Beltefen;

	/// <summary>
	/// One production cell (index 0) per kind. Lists and pet assignments are stored and echoed; a cell's job counts
	/// down by its pets' power each second (Work) and at 0 pays and takes the next off the queue; the "immediately"
	/// requests make the recipe's product at once from its materials, or queue it. Gathering pays its donated power
	/// each minute. Errors answer ReplyOnhookError.
	/// </summary>
	public static class Onhook
	{
		public static void Register()
		{
			Server.On<OnhookPetList>(OnPets);
			Server.On<BeginOnhook>(OnBegin);
			Server.On<OverOnhook>((s, m) =>
			{
				OnHookCurCell cell = Current(s.P, m.state);
				if (cell == null)
				{
					Error(s, Result.E_ONHOOK_DATAERROR);
					return;
				}
				Stop(s, m.state, m.index);
			});
			Server.On<CancelOnhook>((s, m) =>
			{
				List<int> list = s.P.Smithing.onhookid;
				if (m.listnum < 0 || m.listnum >= list.Count)
				{
					Error(s, Result.E_ONHOOK_IDEMPTY);
					return;
				}
				list.RemoveAt(m.listnum);
				SmithingRecipeList reply = new SmithingRecipeList { index = m.index };
				reply.onhookid.AddRange(list);
				s.Send(reply);
				// Removing the head of the queue while it is being smithed stops that job.
				if (m.listnum == 0 && s.P.Smithing.curdata.onhookid == m.onhookid)
					Stop(s, State.SMITHING, m.index);
			});
			Server.On<ImmediatelySimithing>((s, m) =>
				MakeOrQueue(s, State.SMITHING, m.recipe, 1, s.P.Smithing.onhookid.Count, s.P.Info.smithinglist_size, () => s.P.Smithing.onhookid.Add(m.recipe)));
			Server.On<ImmediatelyPharmacy>((s, m) =>
				MakeOrQueue(s, State.PHARMACY, m.recipe, Math.Max(1, m.times), s.P.Pharmacy.onhookid.Count, s.P.Info.pharmacylist_size,
					() => s.P.Pharmacy.onhookid.Add(new PharmacyRecipeListData { onhookid = m.recipe, onhooktimes = Math.Max(1, m.times) })));
			Server.On<PharmacyRecipeList>((s, m) =>
			{
				if (m.onhookid.Count > s.P.Info.pharmacylist_size)
				{
					Error(s, Result.E_ONHOOK_OVERLISTSIZE);
					return;
				}
				s.P.Pharmacy.onhookid.Clear();
				s.P.Pharmacy.onhookid.AddRange(m.onhookid);
				s.Send(m);
			});
			Server.On<QuestingIDList>((s, m) =>
			{
				if (m.onhookid.Count > s.P.Info.questing_size)
				{
					Error(s, Result.E_ONHOOK_OVERLISTSIZE);
					return;
				}
				s.P.Questing.onhookid.Clear();
				s.P.Questing.onhookid.AddRange(m.onhookid);
				s.Send(m);
			});
			Server.On<AddQuestingID>((s, m) =>
			{
				if (!s.P.DayQuestings.Contains(m.onhookid))
					Error(s, Result.E_ONHOOK_QUESTNOTINGINDAYLIST);
				else if (s.P.Questing.onhookid.Count >= s.P.Info.questing_size)
					Error(s, Result.E_ONHOOK_OVERLISTSIZE);
				else
				{
					s.P.Questing.onhookid.Add(new QuestingIDListData { onhookid = m.onhookid });
					QuestingIDList reply = new QuestingIDList { index = m.index };
					reply.onhookid.AddRange(s.P.Questing.onhookid);
					s.Send(reply);
					AutoStart(s, State.QUESTING);
				}
			});
			Server.On<RefreshQuestingList>((s, m) =>
			{
				List<Dictionary<string, string>> rows = Tables.Get("t_onhook_questing");
				int start = rows.Count == 0 ? 0 : new Random().Next(rows.Count);
				s.P.DayQuestings.Clear();
				s.P.QuestsRefreshed = Now();
				for (int i = 0; i < Math.Min(5, rows.Count); i++)
					s.P.DayQuestings.Add(Tables.Int(rows[(start + i) % rows.Count], "id", 0));
				SendDayQuestings(s);
			});
			Server.On<GatheringIDList>((s, m) =>
			{
				foreach (GatheringIDData d in m.item)
				{
					GatheringIDData old = s.P.Gathering.item.Find(x => x.itemid == d.itemid);
					if (old != null)
						old.donated = d.donated;
					else
						s.P.Gathering.item.Add(d);
				}
				s.Send(m);
			});
			Server.On<RequestLavelUpBuild>(OnBuildUp);
		}

		static void Error(Session s, Result r)
		{
			s.Send(new ReplyOnhookError { succeed = r });
		}

		static OnHookCurCell Current(PlayerState p, State state)
		{
			switch (state)
			{
				case State.SMITHING:
					return p.Smithing.curdata;
				case State.PHARMACY:
					return p.Pharmacy.curdata;
				case State.QUESTING:
					return p.Questing.curdata;
				default:
					return null;
			}
		}

		static List<int> Pets(PlayerState p, State state)
		{
			switch (state)
			{
				case State.SMITHING:
					return p.Smithing.petids;
				case State.PHARMACY:
					return p.Pharmacy.petids;
				case State.QUESTING:
					return p.Questing.petids;
				case State.GATHERING:
					return p.Gathering.petids;
				default:
					return null;
			}
		}

		/// <summary>Assigns owned pets to a cell (a pet works in one cell only) and echoes the list.</summary>
		static void OnPets(Session s, OnhookPetList m)
		{
			List<int> cell = Pets(s.P, m.state);
			if (cell == null)
			{
				Error(s, Result.E_ONHOOK_DATAERROR);
				return;
			}
			foreach (int id in m.petids)
			{
				if (!s.P.Pets.Exists(x => x.id == id))
				{
					Error(s, Result.E_ONHOOK_PETEMPTY);
					return;
				}
				foreach (State other in new State[] { State.SMITHING, State.PHARMACY, State.QUESTING, State.GATHERING })
					if (other != m.state && Pets(s.P, other).Contains(id))
					{
						Error(s, Result.E_ONHOOK_OTHERACTOR_BUSY);
						return;
					}
			}
			foreach (int id in cell)
				if (!m.petids.Contains(id))
					s.Send(new FinishOnhook { guid = (ulong)id });
			cell.Clear();
			cell.AddRange(m.petids);
			s.Send(m);
			foreach (int id in m.petids)
				s.Send(new ReplyOnhook { guid = (ulong)id, state = m.state });
			AutoStart(s, m.state);
		}

		/// <summary>
		/// The "immediately" requests: a recipe with its materials is made at once; without them it waits in the cell's
		/// queue (its rows show what is missing) while the queue (queued of size) has room.
		/// </summary>
		static void MakeOrQueue(Session s, State state, int recipe, int times, int queued, int size, Action enqueue)
		{
			Dictionary<string, string> row = Tables.Row(Table(state), "id", recipe);
			if (row != null && !HasMaterials(s.P, row, times))
			{
				if (queued >= size)
				{
					Error(s, Result.E_ONHOOK_OVERLISTSIZE);
					return;
				}
				enqueue();
				SendQueue(s, state);
				AutoStart(s, state);
				return;
			}
			MakeNow(s, Table(state), recipe, times, state == State.SMITHING ? ItemAddType.SMITHINGADD : ItemAddType.PHARMACYADD);
		}

		/// <summary>A cell with pets and a queued id starts its first id (smithing and questing have no start request).</summary>
		static void AutoStart(Session s, State state)
		{
			OnHookCurCell cell = Current(s.P, state);
			if (cell == null || cell.onhookid != -1 || Pets(s.P, state).Count == 0 || First(s.P, state) < 0)
				return;
			Start(s, state, 0);
		}

		/// <summary>The head of a cell's queue, or -1.</summary>
		static int First(PlayerState p, State state)
		{
			if (state == State.PHARMACY && p.Pharmacy.onhookid.Count > 0)
				return p.Pharmacy.onhookid[0].onhookid;
			if (state == State.SMITHING && p.Smithing.onhookid.Count > 0)
				return p.Smithing.onhookid[0];
			if (state == State.QUESTING && p.Questing.onhookid.Count > 0)
				return p.Questing.onhookid[0].onhookid;
			return -1;
		}

		static string Table(State state)
		{
			return state == State.PHARMACY ? "t_recipe_pharmacy" : state == State.SMITHING ? "t_recipe_smithing" : "t_onhook_questing";
		}

		/// <summary>The cell takes the head of its queue: its points to do are the row's needpiont (needpoint for quests).</summary>
		static void Start(Session s, State state, int index)
		{
			OnHookCurCell cell = Current(s.P, state);
			Dictionary<string, string> row = Tables.Row(Table(state), "id", First(s.P, state));
			cell.onhookid = First(s.P, state);
			cell.starttime = Now();
			cell.leftpoint = Tables.Int(row, "needpiont", Tables.Int(row, "needpoint", 100));
			s.Send(new OnHookCurData { state = state, index = index, curdata = cell });
		}

		static ulong Now()
		{
			return (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		/// <summary>A cell's power: its pets' skill for the kind (t_monster_type smithingskill, pharmacyskill, questingskill, gatherskill).</summary>
		static int Power(PlayerState p, State state)
		{
			string column = state == State.SMITHING ? "smithingskill" : state == State.PHARMACY ? "pharmacyskill" : state == State.QUESTING ? "questingskill" : "gatherskill";
			int power = 0;
			foreach (int id in Pets(p, state))
				power += Tables.Int(Tables.Row("t_monster_type", "id", id), column, 0);
			return power;
		}

		/// <summary>Runs the player's on-hook work once a second while the session is the player's (started with the PLAYER load stage).</summary>
		static void Clock(Session s)
		{
			Server.Cancel(s, "onhook");
			Server.Later(s, 1000, (Action)(() =>
			{
				if (s.P.Online != s)
					return;
				Work(s);
				Clock(s);
			}), "onhook");
		}

		/// <summary>
		/// Counts each running cell down by its power a second for the seconds since the last count (the time away
		/// included); a cell at 0 finishes its job. Gathering pays for each whole minute passed.
		/// </summary>
		static void Work(Session s)
		{
			PlayerState p = s.P;
			ulong now = Now();
			long seconds = p.WorkedAt == 0 ? 0 : (long)now - (long)p.WorkedAt;
			p.WorkedAt = now;
			foreach (State state in new State[] { State.SMITHING, State.PHARMACY, State.QUESTING })
			{
				OnHookCurCell cell = Current(p, state);
				if (cell.onhookid == -1)
					continue;
				cell.leftpoint = (int)Math.Max(0, cell.leftpoint - Power(p, state) * seconds);
				if (cell.leftpoint == 0)
					Finish(s, state);
			}
			if (now >= p.GatheredAt + 60)
				Gather(s, false);
		}

		/// <summary>
		/// A job done: a recipe makes its product from its materials (MakeNow), a quest pays its t_onhook_questing rewards and
		/// its moneyfactor in gold; the job leaves the queue (a pharmacy entry after its times) and the next one starts.
		/// </summary>
		static void Finish(Session s, State state)
		{
			PlayerState p = s.P;
			OnHookCurCell cell = Current(p, state);
			int id = cell.onhookid;
			if (state == State.QUESTING)
			{
				Dictionary<string, string> row = Tables.Row("t_onhook_questing", "id", id);
				List<NotifyItem> notify = new List<NotifyItem>();
				double gold;
				double.TryParse(Tables.Str(row, "moneyfactor", "0"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out gold);
				if ((int)gold > 0)
					World.AddCoin(s, (int)gold, CoinAddType.Questing);
				for (int k = 1; k <= 5; k++)
					World.Give(s, Tables.Int(row, "rewardid_" + k, -1), Tables.Int(row, "rewardcount_" + k, 0), ItemAddType.QUESTINGADD, notify);
				World.Notify(s, notify);
			}
			else
				MakeNow(s, Table(state), id, 1, state == State.SMITHING ? ItemAddType.SMITHINGADD : ItemAddType.PHARMACYADD);
			if (First(p, state) == id)
			{
				if (state == State.SMITHING)
					p.Smithing.onhookid.RemoveAt(0);
				else if (state == State.QUESTING)
					p.Questing.onhookid.RemoveAt(0);
				else if (--p.Pharmacy.onhookid[0].onhooktimes <= 0)
					p.Pharmacy.onhookid.RemoveAt(0);
				SendQueue(s, state);
			}
			cell.onhookid = -1;
			if (First(p, state) >= 0 && Pets(p, state).Count > 0)
				Start(s, state, 0);
			else
				Stop(s, state, 0);
		}

		/// <summary>A cell's queue as the client keeps it (SmithingRecipeList, PharmacyRecipeList, QuestingIDList).</summary>
		static void SendQueue(Session s, State state)
		{
			if (state == State.SMITHING)
			{
				SmithingRecipeList list = new SmithingRecipeList { index = 0 };
				list.onhookid.AddRange(s.P.Smithing.onhookid);
				s.Send(list);
			}
			else if (state == State.PHARMACY)
			{
				PharmacyRecipeList list = new PharmacyRecipeList { index = 0 };
				list.onhookid.AddRange(s.P.Pharmacy.onhookid);
				s.Send(list);
			}
			else
			{
				QuestingIDList list = new QuestingIDList { index = 0 };
				list.onhookid.AddRange(s.P.Questing.onhookid);
				s.Send(list);
			}
		}

		/// <summary>
		/// Gathering pays for each whole minute since the last pay: a material gets its donated power / t_gathering need_point
		/// pieces a minute, while the gathering pets' power covers its donation (in the order donated). The pieces go to the
		/// bag and to the cell's gathered totals, sent as GatheringItemList (always: also when nothing was paid).
		/// </summary>
		static void Gather(Session s, bool always)
		{
			PlayerState p = s.P;
			ulong now = Now();
			long minutes = p.GatheredAt == 0 ? 0 : ((long)now - (long)p.GatheredAt) / 60;
			p.GatheredAt = p.GatheredAt == 0 ? now : p.GatheredAt + (ulong)(minutes * 60);
			int power = Power(p, State.GATHERING);
			List<NotifyItem> notify = new List<NotifyItem>();
			foreach (GatheringIDData d in p.Gathering.item)
			{
				int need = Math.Max(1, Tables.Int(Tables.Row("t_gathering", "id", d.itemid), "need_point", 1));
				if (d.donated <= 0 || d.donated > power || minutes <= 0)
					continue;
				power -= d.donated;
				int count = (int)(d.donated / need * minutes);
				if (count <= 0)
					continue;
				World.AddItem(s, d.itemid, count, ItemAddType.GATHERADD, notify);
				ItemInfo got = p.Gathering.items.Find(x => x.item_config_id == d.itemid);
				if (got == null)
					p.Gathering.items.Add(got = new ItemInfo { item_config_id = d.itemid });
				got.item_count += count;
			}
			World.Notify(s, notify);
			if (notify.Count == 0 && !always)
				return;
			GatheringItemList list = new GatheringItemList { index = 0 };
			list.items.AddRange(s.P.Gathering.items);
			s.Send(list);
		}

		/// <summary>Ends a cell's current job (idle cell: onhookid -1).</summary>
		static void Stop(Session s, State state, int index)
		{
			OnHookCurCell cell = Current(s.P, state);
			cell.onhookid = -1;
			cell.starttime = 0;
			cell.leftpoint = 0;
			s.Send(new OnHookCurData { state = state, index = index, curdata = cell });
		}

		static bool HasMaterials(PlayerState p, Dictionary<string, string> row, int times)
		{
			for (int k = 0; k < 3; k++)
			{
				int cfg = Tables.Int(row, "material" + k, -1);
				Item it = cfg > 0 ? p.FindItemByCfg(cfg) : null;
				if (cfg > 0 && (it == null || it.count < Tables.Int(row, "count" + k, 0) * times))
					return false;
			}
			return true;
		}

		static void OnBegin(Session s, BeginOnhook m)
		{
			OnHookCurCell cell = Current(s.P, m.state);
			int first = First(s.P, m.state);
			// Gathering has no job: it pays what is due and sends its gathered totals.
			if (m.state == State.GATHERING)
			{
				Gather(s, true);
			}
			else if (cell == null)
				Error(s, Result.E_ONHOOK_DATAERROR);
			else if (Pets(s.P, m.state).Count == 0)
				Error(s, Result.E_ONHOOK_PETEMPTY);
			else if (first < 0)
				Error(s, Result.E_ONHOOK_IDEMPTY);
			else if (cell.onhookid != -1)
				Error(s, Result.E_ONHOOK_DOING);
			else
				Start(s, m.state, m.index);
		}

		/// <summary>Makes a recipe's product times over, from material0..2 x count0..2 each time.</summary>
		static void MakeNow(Session s, string table, int recipe, int times, ItemAddType why)
		{
			Dictionary<string, string> row = Tables.Row(table, "id", recipe);
			if (row == null)
			{
				Error(s, Result.E_ONHOOK_DATAERROR);
				return;
			}
			for (int k = 0; k < 3; k++)
			{
				int cfg = Tables.Int(row, "material" + k, -1);
				Item it = cfg > 0 ? s.P.FindItemByCfg(cfg) : null;
				if (cfg > 0 && (it == null || it.count < Tables.Int(row, "count" + k, 0) * times))
				{
					Error(s, Result.E_ONHOOK_NOMATERIAL);
					return;
				}
			}
			for (int k = 0; k < 3; k++)
			{
				int cfg = Tables.Int(row, "material" + k, -1);
				int need = Tables.Int(row, "count" + k, 0) * times;
				if (cfg > 0 && need > 0)
					World.TakeItem(s, s.P.FindItemByCfg(cfg), need);
			}
			List<NotifyItem> notify = new List<NotifyItem>();
			World.Give(s, Tables.Int(row, "product", -1), Math.Max(1, Tables.Int(row, "count", 1)) * times, why, notify);
			World.Notify(s, notify);
			s.Op(Result.S_OK, LogicOpType.ItemOp, ItemOpType.Default);
		}

		/// <summary>+1 building level for 1000 coins x level (t_buildlevelup coin and materials when present), up to 10.</summary>
		static void OnBuildUp(Session s, RequestLavelUpBuild m)
		{
			int type = (int)m.type;
			int level;
			s.P.BuildLevels.TryGetValue(type, out level);
			Dictionary<string, string> row = null;
			foreach (Dictionary<string, string> r in Tables.Get("t_buildlevelup"))
				if (Tables.Int(r, "type", -1) == type && Tables.Int(r, "level", -1) == level + 1)
					row = r;
			ReplyLavelUpBuild reply = new ReplyLavelUpBuild { level = new BuildLevel { type = m.type, build_level = level } };
			if (level >= 10 || (Tables.Get("t_buildlevelup").Count > 0 && row == null))
				reply.ret = Result.E_BUILD_MAX_LEVEL;
			else if (s.P.Info.level < Tables.Int(row, "playerlevel", 0))
				reply.ret = Result.E_LEVEL_IS_NOT_ENOUGH;
			else if (!BuildMaterials(s, row, false))
				reply.ret = Result.E_ONHOOK_NOMATERIAL;
			else if (!World.Pay(s, "coin", Tables.Int(row, "coin", 1000 * (level + 1))))
				reply.ret = Result.E_COIN_NOT_ENOUGH;
			else
			{
				BuildMaterials(s, row, true);
				s.P.BuildLevels[type] = level + 1;
				reply.level.build_level = level + 1;
				reply.ret = Result.S_OK;
			}
			s.Send(reply);
		}

		/// <summary>Whether the player holds the materials of a t_buildlevelup row (material0/count0, material1/count1); take: takes them.</summary>
		static bool BuildMaterials(Session s, Dictionary<string, string> row, bool take)
		{
			for (int k = 0; k < 2; k++)
			{
				int cfg = Tables.Int(row, "material" + k, -1);
				int need = Tables.Int(row, "count" + k, 0);
				Item it = cfg > 0 && need > 0 ? s.P.FindItemByCfg(cfg) : null;
				if (cfg > 0 && need > 0 && (it == null || it.count < need))
					return false;
				if (take && it != null)
					World.TakeItem(s, it, need);
			}
			return true;
		}

		static void SendDayQuestings(Session s)
		{
			// The client counts its refresh down from this moment of the last refresh.
			DayQuestingList d = new DayQuestingList { refreshlefttime = s.P.QuestsRefreshed };
			d.questings.AddRange(s.P.DayQuestings);
			s.Send(d);
		}

		/// <summary>
		/// The offline report (OFFLINEHOOKDATA load stage): for the time since the last logout the team fought on its map
		/// scene, a fight each t_scene.boss_interval seconds against the scene's monsters, paid as a won map battle pays
		/// (gold, the player's and the team's experience); sent, then cleared.
		/// </summary>
		public static void SendOffline(Session s)
		{
			PlayerState p = s.P;
			BattleData d = p.OfflineHook;
			if (p.LogoutTime > 0 && p.Created)
			{
				int scene = p.Info.Cur_BattleType == BattleType.MAP_FIGHT ? (int)p.Info.Cur_BattleId : Math.Max(0, p.Info.kill_boss_scene_id);
				int fights = (int)(((long)Now() - (long)p.LogoutTime) / Math.Max(1, Tables.Int(Tables.Row("t_scene", "id", scene), "boss_interval", 60)));
				int kills = fights * Battles.EnemyTypes(BattleType.MAP_FIGHT, scene).Count;
				int gold, exp;
				Battles.Pay(p, BattleType.MAP_FIGHT, scene, kills, out gold, out exp);
				if (fights > 0)
				{
					World.AddCoin(s, gold, CoinAddType.Reward);
					World.AddPlayerExp(s, exp);
					foreach (Actor a in Battles.Team(p))
						World.AddActorExp(s, a, exp);
				}
				d.start_time = p.LogoutTime;
				d.battle_time = fights;
				d.kill_monster_count = kills;
				d.gold = d.gold_total = gold;
				d.battle_exp = d.battle_exp_total = exp;
				p.LogoutTime = 0;
			}
			s.Send(d);
			p.OfflineHook = new BattleData { guid = p.Guid, is_offline = 1 };
		}

		/// <summary>The production state sent with the PLAYER load stage.</summary>
		public static void SendAll(Session s)
		{
			PlayerState p = s.P;
			SmithingContainer sm = new SmithingContainer();
			sm.smithings.Add(p.Smithing);
			s.Send(sm);
			PharmacyContainer ph = new PharmacyContainer();
			ph.pharmacys.Add(p.Pharmacy);
			s.Send(ph);
			QuestingContainer q = new QuestingContainer();
			q.questings.Add(p.Questing);
			s.Send(q);
			GatheringContainer g = new GatheringContainer();
			g.gatherings.Add(p.Gathering);
			s.Send(g);
			// The four production buildings start at level 1 (the recipe pickers read the levels of types 0 and 1).
			for (int type = 0; type < 4; type++)
				if (!p.BuildLevels.ContainsKey(type))
					p.BuildLevels[type] = 1;
			PlayerBuildsLevel b = new PlayerBuildsLevel();
			foreach (KeyValuePair<int, int> kv in p.BuildLevels)
				b.levels.Add(new BuildLevel { type = (BUILD_TYPE)kv.Key, build_level = kv.Value });
			s.Send(b);
			SmithingRecipes r = new SmithingRecipes();
			r.recipes.AddRange(p.Recipes);
			s.Send(r);
			SendDayQuestings(s);
			Clock(s);
		}
	}
}
