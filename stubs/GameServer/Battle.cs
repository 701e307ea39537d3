// Stand-in for the game's server: going to battle and the short scripted battle the client plays.

using System;
using System.Collections.Generic;

namespace GameServer
{
	using Beltefen;

	/// <summary>
	/// A battle is a plain script, not a simulation: on BattleRequest(open=1) the server sends the enemies
	/// (MonsterList, or ArenaActors for a player opponent), Battle (both sides), BattleTimes, then for each enemy a
	/// move, a skill, two hits and its death (a monster's drop, its share of the battle's gold and player experience,
	/// just before it), spaced a few hundred ms apart, and finally BattleResult (victory) with the rewards of the
	/// battle type; a PvP fight goes to the team of the higher fight value, a lost one has the heroes fall instead
	/// and pays nothing. BattleRequest(open=0) stops a running script.
	/// </summary>
	public static class Battles
	{
		const string Tag = "battle";
		const int Step = 250;
		/// <summary>The cow farm's scene id (the rainbow farm's is the next one), as the client's FarmInfo uses them.</summary>
		const int FarmScene = 1000;

		public static void Register()
		{
			Server.On<GoBattle>(OnGoBattle);
			Server.On<GoBabel>(OnGoBabel);
			Server.On<GoCowFarm>((s, m) => GoFarm(s, BattleType.COW_FARM, m.activity_id));
			Server.On<GoRainBowFarm>((s, m) => GoFarm(s, BattleType.RAIN_BOW_FARM, m.activity_id));
			Server.On<ChallengePlayerSolo>((s, m) =>
			{
				PlayerState o = World.Find(m.player_guid);
				if (o == null || o.Actors.Count == 0)
					Reply(s, BattleType.PLAYER_SOLO_PLAYER, 0, Result.E_PLAYER_NOT_EXIST);
				else
				{
					s.P.PvpOpponent = o.Guid;
					Go(s, BattleType.PLAYER_SOLO_PLAYER, 0);
				}
			});
			Server.On<GoStartBattle>((s, m) => BackToMap(s));
			Server.On<GoDefaultBattle>((s, m) => BackToMap(s));
			Server.On<BattleRequest>((s, m) =>
			{
				Server.Cancel(s, Tag);
				s.P.BattleSteps.Clear();
				if (m.open == 1)
					Script(s);
			});
			Server.On<BattlegroundHeartBeat>((s, m) => { });
			Server.On<UseAltar>(OnUseAltar);
			Server.On<ControlBattle>((s, m) =>
			{
				s.P.BattlePaused = m.Control == 0;
				s.Send(new BattleGrounddata { pause = s.P.BattlePaused ? 1 : 0 });
				Resume(s);
			});
			Server.On<SetBattleRefreshMonsterTime>((s, m) =>
			{
				s.P.Info.refreshmonstertime = m.RefreshMonsterTime;
				PlayerInfo info = new PlayerInfo { attribute_name = "msrf" };
				info.attribute_value.Add(m.RefreshMonsterTime);
				s.Send(info);
			});
			Server.On<BattleSetting>((s, m) =>
			{
				s.P.Info.auto_sell = QualityMask(m.auto_sell_quality);
				s.P.Info.auto_smelt = QualityMask(m.auto_smelt_quality);
				s.P.Info.hprevert_limit = m.hprevert_limit;
			});
			Server.On<RequestOnhookInfo>((s, m) => s.Send(m.offline == 1 ? s.P.OfflineHook : WithHistory(s.P)));
			Server.On<ResetBattleData>((s, m) =>
			{
				s.P.Hook = new BattleData { guid = s.P.Guid, start_time = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
				s.Send(WithHistory(s.P));
			});
			Server.On<RequestPlayerInvadeInfo>((s, m) => s.Send(Invasion.Of(s.P)));
			Server.On<RequestInvadeSceneInfo>((s, m) => s.Send(Invasion.Info()));
			Server.On<GetStatistics>((s, m) =>
			{
				BattleStatistics st = new BattleStatistics();
				Dictionary<ulong, ActorBattleStatistics> all = Stats(s.P);
				lock (all)
					foreach (Actor a in Team(s.P))
					{
						ActorBattleStatistics one;
						st.statistics.Add(all.TryGetValue(a.guid, out one) ? one : new ActorBattleStatistics { actor_guid = a.guid });
					}
				s.Send(st);
			});
			Server.On<ResetStatistics>((s, m) =>
			{
				Dictionary<ulong, ActorBattleStatistics> all = Stats(s.P);
				lock (all)
					all.Clear();
			});
		}

		/// <summary>Each player's battle statistics a hero (guid), summed over the battles won since the last ResetStatistics.</summary>
		static readonly Dictionary<ulong, Dictionary<ulong, ActorBattleStatistics>> s_Stats = new Dictionary<ulong, Dictionary<ulong, ActorBattleStatistics>>();

		static Dictionary<ulong, ActorBattleStatistics> Stats(PlayerState p)
		{
			lock (s_Stats)
			{
				Dictionary<ulong, ActorBattleStatistics> all;
				if (!s_Stats.TryGetValue(p.Guid, out all))
					s_Stats[p.Guid] = all = new Dictionary<ulong, ActorBattleStatistics>();
				return all;
			}
		}

		/// <summary>Adds what a hero did in one scripted exchange: hits with a skill, a hit taken and the hp it got back.</summary>
		static void Tally(PlayerState p, ulong hero, int skill, int damage, int hits, int taken)
		{
			Dictionary<ulong, ActorBattleStatistics> all = Stats(p);
			lock (all)
			{
				ActorBattleStatistics a;
				if (!all.TryGetValue(hero, out a))
					all[hero] = a = new ActorBattleStatistics { actor_guid = hero, in_battle_time = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
				SkillDamage sd = a.skill_damage.Find(x => x.id == skill);
				if (sd == null)
					a.skill_damage.Add(sd = new SkillDamage { id = skill });
				sd.damage += damage;
				sd.times += hits;
				a.acttck_times += hits;
				a.beacttcked_times++;
				a.damage_take += taken;
				a.hp_recovered += taken;
			}
		}

		/// <summary>Each player's gold and experience won (unix seconds, gold, exp), for the history charts of BattleData.</summary>
		static readonly Dictionary<ulong, List<long[]>> s_Income = new Dictionary<ulong, List<long[]>>();

		static void Earned(PlayerState p, int gold, int exp)
		{
			lock (s_Income)
			{
				List<long[]> l;
				if (!s_Income.TryGetValue(p.Guid, out l))
					s_Income[p.Guid] = l = new List<long[]>();
				l.Add(new long[] { DateTimeOffset.UtcNow.ToUnixTimeSeconds(), gold, exp });
			}
		}

		/// <summary>
		/// The player's BattleData with its income rings filled: periods of 1, 5, 30 and 300 minutes counted from start_time,
		/// rings of 10 (12 for 5 minutes), a period's slot is its number modulo the ring and last_index the slot after the
		/// current period (the client reads the ring from there, oldest first).
		/// </summary>
		static BattleData WithHistory(PlayerState p)
		{
			BattleData h = p.Hook;
			long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			List<long[]> income;
			lock (s_Income)
				income = s_Income.ContainsKey(p.Guid) ? new List<long[]>(s_Income[p.Guid]) : new List<long[]>();
			int[] minutes = { 1, 5, 30, 300 };
			List<int>[] golds = { h.gold_per_minute_history, h.gold_per_5minute_history, h.gold_per_30minute_history, h.gold_per_300minute_history };
			List<int>[] exps = { h.exp_per_minute_history, h.exp_per_5minute_history, h.exp_per_30minute_history, h.exp_per_300minute_history };
			int[] last = new int[4];
			for (int k = 0; k < 4; k++)
			{
				int n = k == 1 ? 12 : 10;
				long len = minutes[k] * 60L;
				long current = (now - (long)h.start_time) / len;
				golds[k].Clear();
				exps[k].Clear();
				for (int i = 0; i < n; i++)
				{
					golds[k].Add(0);
					exps[k].Add(0);
				}
				foreach (long[] e in income)
				{
					long period = (e[0] - (long)h.start_time) / len;
					if (e[0] < (long)h.start_time || period <= current - n)
						continue;
					golds[k][(int)(period % n)] += (int)e[1];
					exps[k][(int)(period % n)] += (int)e[2];
				}
				last[k] = (int)((current + 1) % n);
			}
			h.last_index = last[0];
			h.last_index5 = last[1];
			h.last_index30 = last[2];
			h.last_index300 = last[3];
			return h;
		}

		static int QualityMask(List<int> qualities)
		{
			int mask = 0;
			foreach (int q in qualities)
				if (q >= 0 && q < 31)
					mask |= 1 << q;
			return mask;
		}

		static void Reply(Session s, BattleType type, int id, Result r)
		{
			s.Send(new FightRequestReply { battle_type = type, some_id = id, result = (int)r });
		}

		/// <summary>Accepts the battle: it becomes the player's current one and the client then asks BattleRequest(open=1).</summary>
		static void Go(Session s, BattleType type, int id)
		{
			s.P.Info.Cur_BattleType = type;
			s.P.Info.Cur_BattleId = (ulong)Math.Max(0, id);
			s.P.Info.fight_type = type;
			Reply(s, type, type == BattleType.COW_FARM ? FarmScene : type == BattleType.RAIN_BOW_FARM ? FarmScene + 1 : id, Result.S_OK);
		}

		static void OnGoBattle(Session s, GoBattle m)
		{
			if (Team(s.P).Count == 0)
				Reply(s, m.type, m.id, Result.E_ACTOR_NOT_EXIST);
			else if (Tables.Get("t_scene").Count > 0 && (m.type == BattleType.MAP_FIGHT || m.type == BattleType.MAP_INVADE || m.type == BattleType.BOSS_CHALLENGE)
				&& Tables.Row("t_scene", "id", m.id) == null)
				Reply(s, m.type, m.id, Result.E_CFGDATA_NOT_EXIST);
			else if (m.type == BattleType.BOSS_CHALLENGE && m.id > s.P.Info.kill_boss_scene_id + 1)
				Reply(s, m.type, m.id, Result.E_SCENE_NO_EXPLORED);
			else if ((m.type == BattleType.MAP_INVADE || m.type == BattleType.MAP_FIGHTWORLDBOSS) && (m.id != Invasion.Scene || Invasion.Captured))
				Reply(s, m.type, m.id, Result.E_CFGDATA_NOT_EXIST);
			else if (m.type == BattleType.MAP_INVADE && Invasion.State == SceneState.DECISIVE)
				s.Send(new RetGoingBattle { ret = Result.S_OK, battle_type = BattleType.MAP_FIGHTWORLDBOSS, battle_id = m.id });
			else
				Go(s, m.type, m.id);
		}

		static void OnGoBabel(Session s, GoBabel m)
		{
			if (s.P.Day.babel_challenge_times <= 0)
				Reply(s, BattleType.BABEL_FIGHT, m.floor, Result.E_NO_CHALLENGE_TIMES);
			else if (m.floor > s.P.Info.babel_floor + 1)
				Reply(s, BattleType.BABEL_FIGHT, m.floor, Result.E_NO_CHALLENGE_FLOOR);
			else if (Tables.Get("t_babel").Count > 0 && Tables.Row("t_babel", "floor", m.floor) == null)
				Reply(s, BattleType.BABEL_FIGHT, m.floor, Result.E_CFGDATA_NOT_EXIST);
			else if (m.level < 0 || m.level > BestDifficult(s.P, m.floor) + 1)
				Reply(s, BattleType.BABEL_FIGHT, m.floor, Result.E_NO_CHALLENGE_LEVEL);
			else
			{
				s.P.BabelLevel = m.level;
				Go(s, BattleType.BABEL_FIGHT, m.floor);
			}
		}

		/// <summary>The highest difficulty won on a Babel floor (0 when none).</summary>
		static int BestDifficult(PlayerState p, int floor)
		{
			int best;
			return p.BabelDifficult.TryGetValue(floor, out best) ? best : 0;
		}

		/// <summary>The floors' best difficulties as the client unpacks them: a byte a floor, eight floors a word, floor 1 in the low byte of the first.</summary>
		public static BabelDifficultData BabelDifficult(PlayerState p)
		{
			BabelDifficultData d = new BabelDifficultData();
			while (d.difficult.Count * 8 < Tables.Get("t_babel").Count) // every floor of the tower: the client keeps those the message leaves out
				d.difficult.Add(0UL);
			foreach (KeyValuePair<int, int> e in p.BabelDifficult)
			{
				int at = e.Key - 1;
				if (at < 0)
					continue;
				while (d.difficult.Count <= at / 8)
					d.difficult.Add(0UL);
				d.difficult[at / 8] |= (ulong)(Math.Min(255, e.Value) & 255) << (at % 8 * 8);
			}
			return d;
		}

		/// <summary>The Babel tokens a win gives, by the rule the client's floor screen previews (BabelInfo.RefreshMedalValor).</summary>
		static int BabelTokens(PlayerState p, int floor, int level)
		{
			Dictionary<string, string> row = Tables.Row("t_babel", "floor", floor);
			int floorToken = Tables.Int(row, "frist_floor_token", 10);
			int levelToken = Tables.Int(row, "frist_level_token", 5);
			bool firstLevel = level > BestDifficult(p, floor);
			if (floor > p.Info.babel_floor)
				return level == 0 ? floorToken : level % 5 == 0 ? levelToken * level : levelToken * (1 + level / 5);
			if (level == 0)
				return (int)(floorToken * 0.1);
			if (level % 5 == 0)
				return firstLevel ? levelToken * level : (int)(levelToken * level * 0.1f);
			return firstLevel ? levelToken * (1 + level / 5) : (int)(levelToken * (1 + level / 5) * 0.5f);
		}

		/// <summary>A farm's daily attempts: 2 (cow) or 1 (rainbow) and the VIP level's extra (t_vip_ability 6 or 7).</summary>
		static int FarmLimit(PlayerState p, BattleType type)
		{
			int vip = p.Info.vip_level;
			int extra = vip <= 0 ? 0 : Tables.Int(Tables.Row("t_vip_ability", "id", type == BattleType.COW_FARM ? 6 : 7), "v" + vip, 0);
			return (type == BattleType.COW_FARM ? 2 : 1) + extra;
		}

		static void GoFarm(Session s, BattleType type, int activity)
		{
			int used = type == BattleType.COW_FARM ? s.P.Day.cow_farm_count : s.P.Day.rain_bow_farm_count;
			Dictionary<string, string> row = Tables.Row("t_activity_farm", "id", activity);
			if (used >= FarmLimit(s.P, type))
				Reply(s, type, activity, Result.E_LIMIT_COUNT);
			else if (Tables.Get("t_activity_farm").Count > 0 && (row == null || Tables.Str(row, "type", "") != (type == BattleType.COW_FARM ? "cow_farm" : "rain_bow")))
				Reply(s, type, activity, Result.E_CFGDATA_NOT_EXIST);
			else if (Tables.Int(row, "level", 0) > s.P.Info.level)
				Reply(s, type, activity, Result.E_LEVEL_IS_NOT_ENOUGH);
			else
			{
				Go(s, type, activity);
				s.P.Info.Cur_BattleId = (ulong)Math.Max(0, activity);
			}
		}

		/// <summary>Back to idle fighting on the player's map scene: RetGoingBattle, then the client sends GoBattle.</summary>
		static void BackToMap(Session s)
		{
			int scene = s.P.Info.Cur_BattleType == BattleType.MAP_FIGHT ? (int)s.P.Info.Cur_BattleId : Math.Max(0, s.P.Info.kill_boss_scene_id);
			s.Send(new RetGoingBattle { ret = Result.S_OK, battle_type = BattleType.MAP_FIGHT, battle_id = scene });
		}

		/// <summary>The heroes a side fights with: its arena team in arena and hourly fights, else its common team.</summary>
		static List<Actor> Fighters(PlayerState p, BattleType type)
		{
			return type == BattleType.PEOPLE_VS_PEOPLE || type == BattleType.HOURS_PEOPLE_VS_PEOPLE ? Arena.PvpTeam(p) : Team(p);
		}

		public static List<Actor> Team(PlayerState p)
		{
			List<Actor> team = new List<Actor>();
			foreach (ulong g in p.Team)
			{
				Actor a = p.FindActor(g);
				if (a != null)
					team.Add(a);
			}
			if (team.Count == 0 && p.Actors.Count > 0)
				team.Add(p.Actors[0]);
			return team;
		}

		/// <summary>Each player's three altar slots (t_altar ids, -1 empty): a map win fills the first empty one.</summary>
		static readonly Dictionary<ulong, int[]> s_Altars = new Dictionary<ulong, int[]>();

		static int[] Altars(PlayerState p)
		{
			lock (s_Altars)
			{
				int[] a;
				if (!s_Altars.TryGetValue(p.Guid, out a))
					s_Altars[p.Guid] = a = new int[] { -1, -1, -1 };
				return a;
			}
		}

		/// <summary>UseAltar: altarid is the slot the player tapped (type 1); the altar burns (BattleAltarData) and the slot empties.</summary>
		static void OnUseAltar(Session s, UseAltar m)
		{
			BattleType t = s.P.Info.Cur_BattleType;
			int[] slots = Altars(s.P);
			if (t != BattleType.MAP_FIGHT && t != BattleType.MAP_INVADE)
				s.Send(new UseAltarReply { result = Result.E_ALTAR_BATTLEMODE_ERROR, type = m.type, index = -1 });
			else if (m.altarid < 0 || m.altarid >= slots.Length || slots[m.altarid] < 0)
				s.Send(new UseAltarReply { result = Result.E_ALTAR_NO_UESED, type = m.type, index = -1 });
			else
			{
				int used = slots[m.altarid];
				slots[m.altarid] = -1;
				s.Send(new UseAltarReply { result = Result.S_OK, type = m.type, index = m.altarid });
				BattleAltarData data = new BattleAltarData { altar_id = used };
				data.altars.AddRange(slots);
				s.Send(data);
			}
		}

		/// <summary>A map win brings an altar (t_altar ids in turn) into the first empty slot.</summary>
		static void GainAltar(Session s)
		{
			int[] slots = Altars(s.P);
			List<Dictionary<string, string>> rows = Tables.Get("t_altar");
			int free = Array.IndexOf(slots, -1);
			if (free < 0 || rows.Count == 0)
				return;
			slots[free] = Tables.Int(rows[(s.P.Hook.battle_time + free) % rows.Count], "id", 1);
			BattleAltarData data = new BattleAltarData { altar_id = -1 };
			data.altars.AddRange(slots);
			s.Send(data);
		}

		/// <summary>Monster type ids for the battle (scene group, boss list, babel floor or farm: its boss first), else the first non-boss types.</summary>
		internal static List<int> EnemyTypes(BattleType type, int id)
		{
			List<int> ids = new List<int>();
			Dictionary<string, string> row;
			switch (type)
			{
				case BattleType.BOSS_CHALLENGE:
				case BattleType.MAP_FIGHTWORLDBOSS:
					ids.AddRange(Tables.Ints(Tables.Row("t_scene", "id", id), "boss_id"));
					break;
				case BattleType.BABEL_FIGHT:
					row = Tables.Row("t_babel", "floor", id);
					foreach (string c in new string[] { "monster_front", "monster_mid", "monster_back" })
						ids.AddRange(Tables.Ints(row, c));
					break;
				case BattleType.COW_FARM:
				case BattleType.RAIN_BOW_FARM:
					row = Tables.Row("t_activity_farm", "id", id);
					ids.AddRange(Tables.Ints(row, "boss_id"));
					ids.AddRange(Tables.Ints(row, "monster_front"));
					ids.AddRange(Tables.Ints(row, "monster_back"));
					break;
				default:
					row = Tables.Row("t_monster_group", "id", Tables.Int(Tables.Row("t_scene", "id", id), "monster_group", -1));
					foreach (string c in new string[] { "monster_front_0", "monster_back_0", "monster_front_1", "monster_back_1" })
						ids.AddRange(Tables.Ints(row, c));
					break;
			}
			ids.RemoveAll(x => x < 0 || Tables.Get("t_monster_type").Count > 0 && Tables.Row("t_monster_type", "id", x) == null);
			List<int> unique = new List<int>();
			foreach (int x in ids)
				if (!unique.Contains(x))
					unique.Add(x);
			ids = unique;
			if (ids.Count == 0)
				foreach (Dictionary<string, string> r in Tables.Get("t_monster_type"))
					if (Tables.Int(r, "is_boss", 0) == 0 && ids.Count < 3)
						ids.Add(Tables.Int(r, "id", 1));
			if (ids.Count == 0)
				ids.Add(1);
			return ids.GetRange(0, Math.Min(3, ids.Count));
		}

		static BattlePosition Pos(int x, int y)
		{
			return new BattlePosition { x = x, y = y };
		}

		static ActorInBattle Unit(ulong guid, int index, int x, int y, int hp)
		{
			return new ActorInBattle
			{
				guid = guid, battle_index = index, position = Pos(x, y), target_position = Pos(0, 0), home_position = Pos(x, y),
				skill_slot_id = 0, hp = hp, max_hp = hp, targetindex = -1, speed = 1f
			};
		}

		public static int Power(List<Actor> team)
		{
			int sum = 0;
			foreach (Actor a in team)
				sum += a.fight_value;
			return sum;
		}

		static int FirstSkill(Actor a)
		{
			foreach (int id in World.ActorSkillIds(a))
				if (id > 0)
					return id;
			return -1;
		}

		/// <summary>Sends the start of the current battle and schedules its actions and its result.</summary>
		static void Script(Session s)
		{
			PlayerState p = s.P;
			BattleType type = p.Info.Cur_BattleType == BattleType.BATTLE_DEFAULT ? BattleType.MAP_FIGHT : p.Info.Cur_BattleType;
			int id = (int)p.Info.Cur_BattleId;
			List<Actor> team = Fighters(p, type);
			if (team.Count == 0)
				return;
			bool pvp = type == BattleType.PEOPLE_VS_PEOPLE || type == BattleType.HOURS_PEOPLE_VS_PEOPLE || type == BattleType.PLAYER_SOLO_PLAYER;
			PlayerState opponent = pvp ? World.Find(p.PvpOpponent) : null;
			if (pvp && (opponent == null || opponent.Actors.Count == 0))
				return;

			List<ActorInBattle> home = new List<ActorInBattle>();
			for (int i = 0; i < team.Count; i++)
				home.Add(Unit(team[i].guid, i, 2 - i / 2, 1 + 2 * (i % 2), Math.Max(1, team[i].battle_propertys[(int)PropertyType.HPFinal])));
			List<ActorInBattle> away = new List<ActorInBattle>();
			List<int> skillOf = new List<int>();
			List<int[]> drops = new List<int[]>();
			bool lost = false;
			if (pvp)
			{
				ArenaActors known = new ArenaActors();
				List<Actor> theirs = Fighters(opponent, type);
				// A PvP fight goes to the team of the higher fight value (the home team on a tie).
				lost = Power(team) < Power(theirs);
				for (int i = 0; i < theirs.Count; i++)
				{
					Actor a = theirs[i];
					known.actor.Add(Arena.ArenaActorOf(opponent, a));
					away.Add(Unit(a.guid, 10 + i, 14 + i / 2, 1 + 2 * (i % 2), Math.Max(1, a.battle_propertys[(int)PropertyType.HPFinal])));
					skillOf.Add(FirstSkill(a));
				}
				s.Send(known);
			}
			else
			{
				MonsterList monsters = new MonsterList { type = type };
				int level = Math.Max(1, Tables.Int(Tables.Row("t_scene", "id", id), "level_min", p.Info.level));
				List<int> kinds = EnemyTypes(type, id);
				bool boss = type == BattleType.BOSS_CHALLENGE || type == BattleType.MAP_FIGHTWORLDBOSS || type == BattleType.COW_FARM || type == BattleType.RAIN_BOW_FARM;
				// The battle's gold and player experience (half the heroes') are split over the monsters: each pays its share when it dies.
				int gold, exp;
				Pay(p, type, id, kinds.Count, out gold, out exp);
				for (int i = 0; i < kinds.Count; i++)
				{
					Dictionary<string, string> mt = Tables.Row("t_monster_type", "id", kinds[i]);
					Monster mon = new Monster
					{
						guid = World.NewGuid(), cfgindex = kinds[i], level = level, hp_max = 40 + 20 * level, hp_now = 40 + 20 * level,
						classify = boss && i == 0 ? MonsterClass.E_MT_BOSS : MonsterClass.E_MT_COMMON,
						drop_exp = Share(Math.Max(1, exp / 2), kinds.Count, i), drop_coin = Share(gold, kinds.Count, i)
					};
					drops.Add(new int[] { mon.drop_coin, mon.drop_exp });
					for (int k = 0; k < 10; k++)
					{
						int skill = Tables.Int(mt, "skill" + k, 0);
						if (skill > 0)
							mon.skills.Add(skill);
					}
					monsters.monsters.Add(mon);
					away.Add(Unit(mon.guid, 10 + i, 14 + i / 2, 1 + 2 * (i % 2), mon.hp_max));
					skillOf.Add(mon.skills.Count > 0 ? mon.skills[0] : -1);
				}
				s.Send(monsters);
			}

			int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			Battle b = new Battle { modetype = type, starttime = 0, endtime = 3000 };
			switch (type)
			{
				case BattleType.BABEL_FIGHT:
					b.babel = new babelbattle { babel_floor = id, state = BattleGroundState.BABEL_RUNNING, victor = BattleVictor.BATTLE_NONE };
					b.babel.actors.AddRange(home);
					b.babel.enemies.AddRange(away);
					break;
				case BattleType.BOSS_CHALLENGE:
					b.boss = new challenge_boss { scene_id = id, state = BattleGroundState.CHALLENGE_BOSS_RUNNING, victor = BattleVictor.BATTLE_NONE };
					b.boss.actors.AddRange(home);
					b.boss.enemies.AddRange(away);
					break;
				case BattleType.COW_FARM:
					b.cow = new cow_farm { activity_id = id, state = BattleGroundState.COW_FARM_RUNNING, victor = BattleVictor.BATTLE_NONE, battle_times = 1 };
					b.cow.actors.AddRange(home);
					b.cow.enemies.AddRange(away);
					break;
				case BattleType.RAIN_BOW_FARM:
					b.rain_bow = new rain_bow_farm { activity_id = id, state = BattleGroundState.RAIN_BOW_FARM_RUNNING, victor = BattleVictor.BATTLE_NONE, battle_times = 1 };
					b.rain_bow.actors.AddRange(home);
					b.rain_bow.enemies.AddRange(away);
					break;
				case BattleType.MAP_FIGHTWORLDBOSS:
					b.mapworldboss = new map_decisiveboss { scene_id = id, state = BattleGroundState.MAP_DECISIVE_BOSS_RUNNING, victor = BattleVictor.BATTLE_NONE, totaltime = 300, lefttime = 300 };
					b.mapworldboss.actors.AddRange(home);
					b.mapworldboss.enemies.AddRange(away);
					break;
				case BattleType.PEOPLE_VS_PEOPLE:
				case BattleType.HOURS_PEOPLE_VS_PEOPLE:
					b.pvp = new pvp_battle { state = BattleGroundState.PVP_RUNNING, victor = BattleVictor.BATTLE_NONE };
					b.pvp.actors.AddRange(home);
					b.pvp.enemies.AddRange(away);
					break;
				case BattleType.PLAYER_SOLO_PLAYER:
					b.solo = new solo_battle { state = BattleGroundState.PLAYER_SOLO_PLAYER_RUNNING, victor = BattleVictor.BATTLE_NONE };
					b.solo.actors.AddRange(home);
					b.solo.enemies.AddRange(away);
					break;
				default:
					b.mappush = new map_push { scene_id = id, state = BattleGroundState.MAP_PUSH_RUNNING, victor = BattleVictor.BATTLE_NONE, battle_times = p.Hook.battle_time + 1, altar_id = -1 };
					b.mappush.actors.AddRange(home);
					b.mappush.altars.AddRange(Altars(p));
					b.mappush.enemies.AddRange(away);
					break;
			}
			s.Send(b);
			s.Send(new BattleGrounddata { pause = p.BattlePaused ? 1 : 0 });
			s.Send(new BattleTimes { battle_sceneid = id, battle_times = p.Hook.battle_time + 1, scene_explored = p.Info.scene_explored });

			List<KeyValuePair<int, object>> steps = p.BattleSteps;
			Action<int, object> At = (ms, msg) => steps.Add(new KeyValuePair<int, object>(ms, msg));
			int t = Step;
			int sn = 1;
			List<Action> tally = new List<Action>();
			// A lost fight plays the same exchanges with the sides swapped: each hero falls to an enemy.
			List<ActorInBattle> winners = lost ? away : home, losers = lost ? home : away;
			List<int> mine = team.ConvertAll(FirstSkill);
			for (int i = 0; i < losers.Count; i++)
			{
				ActorInBattle foe = losers[i];
				ActorInBattle hero = winners[i % winners.Count];
				int heroSkill = (lost ? skillOf : mine)[i % winners.Count];
				int foeSkill = (lost ? mine : skillOf)[i];
				int hit = foe.max_hp / 2;
				At(t, new Move { actor_index = hero.battle_index, targetactor_index = foe.battle_index, from = hero.position, to = Pos(foe.position.x - 1, foe.position.y), type = MoveType.NORMAL });
				t += Step;
				At(t, Skill(hero.battle_index, foe.battle_index, heroSkill, sn));
				At(t += Step, new Damage { source_index = hero.battle_index, target_index = foe.battle_index, skill_id = heroSkill, damage = hit, sn = sn++, hp_remain = foe.max_hp - hit });
				int back = Math.Max(1, hero.max_hp / 10);
				At(t += Step, Skill(foe.battle_index, hero.battle_index, foeSkill, sn));
				At(t += Step, new Damage { source_index = foe.battle_index, target_index = hero.battle_index, skill_id = foeSkill, damage = back, sn = sn++, hp_remain = hero.max_hp - back });
				At(t += Step, Skill(hero.battle_index, foe.battle_index, heroSkill, sn));
				At(t += Step, new Damage { source_index = hero.battle_index, target_index = foe.battle_index, skill_id = heroSkill, damage = foe.max_hp - hit, sn = sn++, hp_remain = 0 });
				if (i < drops.Count)
				{
					int index = foe.battle_index, gold = drops[i][0], exp = drops[i][1];
					At(t + Step, (Action)(() => Drop(s, index, gold, exp)));
				}
				At(t += Step, new Dead { index = foe.battle_index, dead_type = ActorDeadType.Dead_Nomal });
				At(t += Step, new HpSyncronize { index = hero.battle_index, hp = hero.max_hp });
				ulong heroGuid = hero.guid;
				int foeHp = foe.max_hp;
				if (!lost)
					tally.Add(() => Tally(p, heroGuid, heroSkill, foeHp, 2, back));
			}
			int kills = away.Count;
			At(t + Step, (Action)(() =>
			{
				foreach (Action a in tally)
					a();
				Victory(s, type, id, kills, opponent, !lost);
			}));
			Resume(s);
		}

		/// <summary>Schedules the held steps of the battle script (delays count from now), unless the battle is paused.</summary>
		static void Resume(Session s)
		{
			if (s.P.BattlePaused)
				return;
			foreach (KeyValuePair<int, object> step in s.P.BattleSteps)
				Server.Later(s, step.Key, step.Value, Tag);
			s.P.BattleSteps.Clear();
		}

		/// <summary>After a map win: the first monster type of the scene that can become a pet (pet_drop_rate > 0) and is not owned yet.</summary>
		static void CatchPet(Session s, int scene)
		{
			foreach (int kind in EnemyTypes(BattleType.MAP_FIGHT, scene))
				if (Tables.Int(Tables.Row("t_monster_type", "id", kind), "pet_drop_rate", 0) > 0 && !s.P.Pets.Exists(x => x.id == kind))
				{
					MonsterPet pet = new MonsterPet { id = kind, character = 1, loyalvalue = 100 };
					s.P.Pets.Add(pet);
					s.Send(new AddMonsterPet { pet = pet });
					return;
				}
		}

		/// <summary>A map win on the last scene whose boss fell explores it by half its t_scene.scene_explored (two wins: fully explored), told as PlayerInfo "scxp".</summary>
		static void Explore(Session s, int scene)
		{
			Player i = s.P.Info;
			int max = Tables.Int(Tables.Row("t_scene", "id", scene), "scene_explored", 0);
			if (scene != i.kill_boss_scene_id || max <= 0 || i.scene_explored >= max)
				return;
			i.scene_explored = Math.Min(max, i.scene_explored + Math.Max(1, max / 2));
			PlayerInfo info = new PlayerInfo { attribute_name = "scxp" };
			info.attribute_value.Add(i.scene_explored);
			s.Send(info);
		}

		static SkillOnActor Skill(int source, int target, int skill, int sn)
		{
			SkillOnActor m = new SkillOnActor { source_index = source, skill_id = skill, sn = sn, skill_slot_id = 0 };
			m.target_index.Add(target);
			return m;
		}

		/// <summary>A won battle's gold and experience: the scene's monster gold and 10 a level for each kill, or the farm's t_activity_farm row.</summary>
		internal static void Pay(PlayerState p, BattleType type, int id, int kills, out int gold, out int exp)
		{
			int level = Math.Max(1, Tables.Int(Tables.Row("t_scene", "id", id), "level_min", p.Info.level));
			gold = Math.Max(1, Tables.Int(Tables.Row("t_scene", "id", id), "monster_gold", 10 * level)) * kills;
			exp = 10 * level * kills;
			if (type == BattleType.COW_FARM || type == BattleType.RAIN_BOW_FARM)
			{
				Dictionary<string, string> farm = Tables.Row("t_activity_farm", "id", id);
				exp = Tables.Int(farm, "reward_exp", exp);
				gold = Tables.Int(farm, "reward_coin", gold);
			}
		}

		/// <summary>Kill k's share of a total split over the kills (the last kill takes the remainder).</summary>
		static int Share(int total, int kills, int k)
		{
			return k < kills - 1 ? total / kills : total - total / kills * (kills - 1);
		}

		/// <summary>
		/// A monster's drop, sent just before its Dead: gold (CoinUp DropAdd) and the player's experience (ExpUp), both with
		/// param = the monster's battle index; the client's BattleGround holds them by that index and shows them when it dies.
		/// </summary>
		static void Drop(Session s, int index, int gold, int exp)
		{
			if (gold > 0)
				World.AddCoin(s, gold, CoinAddType.DropAdd, index);
			if (exp > 0)
				World.AddPlayerExp(s, exp, index);
		}

		/// <summary>BattleResult (won: home wins, else the enemy) with the battle type's part, then a win's rewards (a monster battle's gold and player experience went with each kill).</summary>
		static void Victory(Session s, BattleType type, int id, int kills, PlayerState opponent, bool won)
		{
			PlayerState p = s.P;
			Player i = p.Info;
			int gold, exp;
			Pay(p, type, id, kills, out gold, out exp);
			BattleResult r = new BattleResult { victor = won ? BattleVictor.BATTLE_HOME : BattleVictor.BATTLE_ENEMY, battle_type = type };
			switch (type)
			{
				case BattleType.BABEL_FIGHT:
					int tokens = BabelTokens(p, id, p.BabelLevel);
					p.BabelDifficult[id] = Math.Max(BestDifficult(p, id), p.BabelLevel);
					s.Send(new UpdateBabelFloorDifficult { floor = id, difficult = p.BabelDifficult[id] });
					i.babel_floor = Math.Max(i.babel_floor, id);
					i.babel_token += tokens;
					p.Day.babel_challenge_times = Math.Max(0, p.Day.babel_challenge_times - 1);
					i.babel_challenge_times = p.Day.babel_challenge_times;
					r.babel = new BabelResult { babel_tokens = tokens, babel_floor = i.babel_floor, week_challenge_times = p.Day.babel_challenge_times };
					s.Send(new BabelTokenUp { babeltoken = (int)i.babel_token });
					break;
				case BattleType.BOSS_CHALLENGE:
					// The boss opens the next scene: its exploration starts from nothing.
					if (id > i.kill_boss_scene_id)
					{
						i.scene_explored = 0;
						// A first kill is told to every player online (the client names the monster).
						List<int> bosses = Tables.Ints(Tables.Row("t_scene", "id", id), "boss_id");
						if (bosses.Count > 0)
							Social.Notice("notice_kill_boss", i.name, "#Monster#" + bosses[0]);
						Rewards.SceneCleared(s, id);
					}
					i.kill_boss_scene_id = Math.Max(i.kill_boss_scene_id, id);
					r.challengeboss = new ChallengeBossResult { challenge_boss_level = i.kill_boss_scene_id, scene_explored = i.scene_explored, drop_gold = gold, drop_exp = exp };
					break;
				case BattleType.COW_FARM:
				case BattleType.RAIN_BOW_FARM:
					// The farm's rewards are its t_activity_farm row's (Pay); the count sent is the attempts used today.
					int used;
					if (type == BattleType.COW_FARM)
						used = i.cow_farm_count = ++p.Day.cow_farm_count;
					else
						used = i.rain_bow_count = ++p.Day.rain_bow_farm_count;
					r.activityend = new ActivityBattleEnd { int_value1 = kills, int_value2 = exp, int_value3 = gold, int_value4 = used };
					s.Send(p.Day);
					break;
				case BattleType.PEOPLE_VS_PEOPLE:
					r.arenabattle = Arena.Fought(s, opponent, won);
					break;
				case BattleType.HOURS_PEOPLE_VS_PEOPLE:
					r.hourspvp = Arena.HoursFought(s, opponent, won);
					break;
				case BattleType.PLAYER_SOLO_PLAYER:
					break;
				default:
					r.mappush = new MapPushResult { ratings = FightRatings.E_FR_A, ratings_rewardgold = 0 };
					break;
			}
			s.Send(r);
			if (!won)
				return;
			if (type == BattleType.MAP_INVADE || type == BattleType.MAP_FIGHTWORLDBOSS)
				Invasion.Won(s, type, kills);
			if (type == BattleType.MAP_FIGHT)
			{
				CatchPet(s, id);
				Explore(s, id);
				GainAltar(s);
			}
			if (type == BattleType.BOSS_CHALLENGE || type == BattleType.MAP_FIGHTWORLDBOSS)
			{
				p.Hook.boss_times++;
				p.Hook.win_boss_times++;	// only a won fight gets this far
			}
			p.Hook.battle_time++;
			p.Hook.kill_monster_count += kills;
			p.Hook.gold += gold;
			p.Hook.gold_total += gold;
			p.Hook.battle_exp += exp;
			p.Hook.battle_exp_total += exp;
			Earned(p, gold, exp);
			if (opponent != null)
			{
				World.AddCoin(s, gold, CoinAddType.DropAdd);
				World.AddPlayerExp(s, Math.Max(1, exp / 2));
			}
			foreach (Actor a in Fighters(p, type))
				World.AddActorExp(s, a, exp);
		}
	}

	/// <summary>
	/// The monster invasion, one for the whole server: the last map scene is invaded (INVADE) until the players have
	/// killed KillsNeeded of its monsters in MAP_INVADE battles, then its boss waits (DECISIVE): a MAP_INVADE request
	/// is turned into RetGoingBattle for MAP_FIGHTWORLDBOSS, and each boss win takes BossHit of its hp. At 0 hp the
	/// scene is taken back for good (CAPTURE on the map; the invasion's info goes back to INVADE, which the client's
	/// notice reads as taken). Each new state of the scene is sent to every player online (MapScenes).
	/// </summary>
	public static class Invasion
	{
		public const int KillsNeeded = 6;
		public const int BossHp = 1000;
		public const int BossHit = 500;
		static readonly object s_Lock = new object();
		static int s_Kills;
		static int s_BossHp = BossHp;
		static readonly Dictionary<ulong, PlayerInvadeInfoReply> s_Players = new Dictionary<ulong, PlayerInvadeInfoReply>();
		static readonly Dictionary<ulong, string> s_Names = new Dictionary<ulong, string>();

		public static SceneState State { get; private set; } = SceneState.INVADE;

		/// <summary>The world boss has died: the scene is the players' again and no longer invaded.</summary>
		public static bool Captured { get; private set; }

		/// <summary>The invaded scene: the last of the map scenes that follow scene 0 one by one in t_scene (the chain a
		/// player clears boss after boss, as SceneInfo opens them), else 0.</summary>
		public static int Scene
		{
			get
			{
				int id = 0;
				while (Tables.Row("t_scene", "id", id + 1) != null)
					id++;
				return id;
			}
		}

		/// <summary>A scene's state for MapScenes: the invaded one shows the invasion's state until it is captured.</summary>
		public static SceneState StateOf(int scene)
		{
			return scene == Scene && !Captured ? State : SceneState.CAPTURE;
		}

		public static InvadeSceneInfoReply Info()
		{
			lock (s_Lock)
			{
				InvadeSceneInfoReply r = new InvadeSceneInfoReply
				{
					sceneid = Scene, state = State,
					kill_pro = new InvadeKillProgress { kill_count = s_Kills, total_count = KillsNeeded },
					boss_pro = new InvadeBossProgress { left_bosshp = s_BossHp, total_bosshp = BossHp }
				};
				List<KeyValuePair<ulong, PlayerInvadeInfoReply>> all = new List<KeyValuePair<ulong, PlayerInvadeInfoReply>>(s_Players);
				all.Sort((a, b) => b.Value.kill_monster.CompareTo(a.Value.kill_monster));
				foreach (KeyValuePair<ulong, PlayerInvadeInfoReply> e in all)
					if (e.Value.kill_monster > 0)
						r.kill_rk.Add(new KillRankList { kill_count = e.Value.kill_monster, player_name = s_Names[e.Key], player_guid = e.Key });
				all.Sort((a, b) => b.Value.bosshp_damage.CompareTo(a.Value.bosshp_damage));
				foreach (KeyValuePair<ulong, PlayerInvadeInfoReply> e in all)
					if (e.Value.bosshp_damage > 0)
						r.bossdamage_rk.Add(new DamageRankList { damage_value = e.Value.bosshp_damage, player_name = s_Names[e.Key], player_guid = e.Key });
				return r;
			}
		}

		public static PlayerInvadeInfoReply Of(PlayerState p)
		{
			lock (s_Lock)
			{
				PlayerInvadeInfoReply mine;
				if (!s_Players.TryGetValue(p.Guid, out mine))
					return new PlayerInvadeInfoReply();
				return new PlayerInvadeInfoReply { kill_monster = mine.kill_monster, bosshp_damage = mine.bosshp_damage };
			}
		}

		/// <summary>A won battle of the invasion: its kills, or a hit on the boss; the new state is sent at once.</summary>
		public static void Won(Session s, BattleType type, int kills)
		{
			SceneState was = StateOf(Scene);
			lock (s_Lock)
			{
				PlayerInvadeInfoReply mine;
				if (!s_Players.TryGetValue(s.P.Guid, out mine))
					s_Players[s.P.Guid] = mine = new PlayerInvadeInfoReply();
				s_Names[s.P.Guid] = s.P.Info.name;
				if (type == BattleType.MAP_INVADE && State == SceneState.INVADE)
				{
					mine.kill_monster += kills;
					s_Kills = Math.Min(KillsNeeded, s_Kills + kills);
					if (s_Kills >= KillsNeeded)
						State = SceneState.DECISIVE;
				}
				else if (type == BattleType.MAP_FIGHTWORLDBOSS && State == SceneState.DECISIVE)
				{
					int hit = Math.Min(BossHit, s_BossHp);
					mine.bosshp_damage += hit;
					s_BossHp -= hit;
					if (s_BossHp <= 0)
					{
						Captured = true;
						State = SceneState.INVADE;
						s_Kills = 0;
						s_BossHp = BossHp;
						s_Players.Clear();
					}
				}
			}
			s.Send(Of(s.P));
			s.Send(Info());
			if (StateOf(Scene) == was)
				return;
			MapScenes scenes = new MapScenes();
			scenes.scenes.Add(new MapScene { id = Scene, state = StateOf(Scene) });
			foreach (PlayerState p in World.Players.Values)
				if (p.Online != null)
					p.Online.Send(scenes);
		}
	}
}
