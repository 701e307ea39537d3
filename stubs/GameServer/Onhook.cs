// Stand-in for the game's server: idle production (smithing, pharmacy, questing, gathering), pets and buildings.

using System;
using System.Collections.Generic;

namespace GameServer
{
	using Beltefen;

	/// <summary>
	/// One production cell (index 0) per kind. Lists and pet assignments are stored and echoed; production
	/// started with BeginOnhook shows as the cell's current job until OverOnhook; the "immediately" requests
	/// make the recipe's product at once from its materials. Errors answer ReplyOnhookError.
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
			{
				// Without the materials the recipe waits in the smithing queue (its rows show what is missing).
				if (Tables.Row("t_recipe_smithing", "id", m.recipe) != null && !HasMaterials(s.P, Tables.Row("t_recipe_smithing", "id", m.recipe), 1))
				{
					if (s.P.Smithing.onhookid.Count >= s.P.Info.smithinglist_size)
					{
						Error(s, Result.E_ONHOOK_OVERLISTSIZE);
						return;
					}
					s.P.Smithing.onhookid.Add(m.recipe);
					SmithingRecipeList queued = new SmithingRecipeList { index = 0 };
					queued.onhookid.AddRange(s.P.Smithing.onhookid);
					s.Send(queued);
					AutoStart(s, State.SMITHING);
					return;
				}
				MakeNow(s, "t_recipe_smithing", m.recipe, 1, ItemAddType.SMITHINGADD);
			});
			Server.On<ImmediatelyPharmacy>((s, m) => MakeNow(s, "t_recipe_pharmacy", m.recipe, Math.Max(1, m.times), ItemAddType.PHARMACYADD));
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

		/// <summary>Smithing and questing have no start request: a cell with pets and a queued id starts its first id.</summary>
		static void AutoStart(Session s, State state)
		{
			OnHookCurCell cell = Current(s.P, state);
			if (cell == null || cell.onhookid != -1 || Pets(s.P, state).Count == 0)
				return;
			int first = state == State.SMITHING && s.P.Smithing.onhookid.Count > 0 ? s.P.Smithing.onhookid[0]
				: state == State.QUESTING && s.P.Questing.onhookid.Count > 0 ? s.P.Questing.onhookid[0].onhookid : -1;
			if (first < 0)
				return;
			Dictionary<string, string> row = Tables.Row(state == State.SMITHING ? "t_recipe_smithing" : "t_onhook_questing", "id", first);
			cell.onhookid = first;
			cell.starttime = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			cell.leftpoint = Tables.Int(row, "needpiont", Tables.Int(row, "needpoint", 100));
			s.Send(new OnHookCurData { state = state, index = 0, curdata = cell });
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
			int first = -1;
			if (m.state == State.PHARMACY && s.P.Pharmacy.onhookid.Count > 0)
				first = s.P.Pharmacy.onhookid[0].onhookid;
			else if (m.state == State.SMITHING && s.P.Smithing.onhookid.Count > 0)
				first = s.P.Smithing.onhookid[0];
			else if (m.state == State.QUESTING && s.P.Questing.onhookid.Count > 0)
				first = s.P.Questing.onhookid[0].onhookid;
			if (cell == null)
				Error(s, Result.E_ONHOOK_DATAERROR);
			else if (Pets(s.P, m.state).Count == 0)
				Error(s, Result.E_ONHOOK_PETEMPTY);
			else if (first < 0)
				Error(s, Result.E_ONHOOK_IDEMPTY);
			else if (cell.onhookid != -1)
				Error(s, Result.E_ONHOOK_DOING);
			else
			{
				string table = m.state == State.PHARMACY ? "t_recipe_pharmacy" : m.state == State.SMITHING ? "t_recipe_smithing" : "t_onhook_questing";
				Dictionary<string, string> row = Tables.Row(table, "id", first);
				cell.onhookid = first;
				cell.starttime = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				cell.leftpoint = Tables.Int(row, "needpiont", Tables.Int(row, "needpoint", 100));
				s.Send(new OnHookCurData { state = m.state, index = m.index, curdata = cell });
			}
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
			DayQuestingList d = new DayQuestingList { refreshlefttime = 3600 };
			d.questings.AddRange(s.P.DayQuestings);
			s.Send(d);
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
		}
	}
}
