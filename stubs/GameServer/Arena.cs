// Stand-in for the game's server: the arena (ranks, opponents, top list, logs, fights) and the hourly PvP list.

using System;
using System.Collections.Generic;

namespace GameServer
{
	using Beltefen;

	/// <summary>
	/// Every created player (the three bots included) has an arena rank, 1 = best, given in order of creation.
	/// A won arena fight against a better-ranked player swaps the two ranks. The client's rank is zero-based (rank 1 is
	/// sent as 0). An hourly opponent once beaten is marked won (win = 1) and cannot be challenged again.
	/// </summary>
	public static class Arena
	{
		public static void Register()
		{
			Server.On<RequestSelfArenaCompetition>((s, m) => s.Send(new SelfArenaCompetition { myself = PlayerOf(s.P) }));
			Server.On<ArenaOpponentCompetitionRequest>((s, m) =>
			{
				SendOpponents(s);
				SendHours(s);
			});
			Server.On<ArenaRefreshCompetitionRequest>((s, m) => SendOpponents(s));
			Server.On<ArenaRequestTopListRequest>((s, m) =>
			{
				ArenaTopList top = new ArenaTopList();
				foreach (PlayerState p in Ranked())
					if (top.top_list.Count < 10)
						top.top_list.Add(PlayerOf(p));
				s.Send(top);
			});
			Server.On<ArenaRequestLogRequest>((s, m) =>
			{
				ArenaLogList logs = new ArenaLogList();
				logs.loglist.AddRange(s.P.ArenaLogs);
				s.Send(logs);
			});
			Server.On<ArenaFightRequest>(OnFight);
			Server.On<HoursPvpRequest>((s, m) =>
			{
				PlayerState o = World.Find(m.competition_guid);
				if (o == null || o == s.P || o.Actors.Count == 0 || Beaten(s.P).Contains(o.Guid))
				{
					s.Op(Result.E_PVP_PLAYER_NO_OPPONENT, LogicOpType.CommonOp, ItemOpType.Default);
					return;
				}
				s.P.PvpOpponent = o.Guid;
				s.P.Info.Cur_BattleType = BattleType.HOURS_PEOPLE_VS_PEOPLE;
				s.P.Info.Cur_BattleId = 0;
				s.Send(new FightRequestReply { battle_type = BattleType.HOURS_PEOPLE_VS_PEOPLE, some_id = 0, result = (int)Result.S_OK });
			});
		}

		/// <summary>Created players by arena rank (unranked ones get the next rank).</summary>
		static List<PlayerState> Ranked()
		{
			List<PlayerState> list = new List<PlayerState>();
			int max = 0;
			foreach (PlayerState p in World.Players.Values)
				if (p.Created)
				{
					list.Add(p);
					max = Math.Max(max, p.ArenaRank);
				}
			foreach (PlayerState p in list)
				if (p.ArenaRank == 0)
					p.ArenaRank = ++max;
			list.Sort((a, b) => a.ArenaRank.CompareTo(b.ArenaRank));
			return list;
		}

		/// <summary>A hero as arena data: level, class and the config ids of its worn equipment (-1 = empty slot).</summary>
		public static ArenaActor ArenaActorOf(PlayerState p, Actor a)
		{
			ArenaActor x = new ArenaActor { actor_guid = a.guid, level = a.level, profession = a.profession };
			foreach (ulong g in a.equipments)
			{
				EquipItem e;
				x.equipments.Add(g != ulong.MaxValue && p.Equips.TryGetValue(g, out e) ? e.cfgindex : -1);
			}
			return x;
		}

		/// <summary>The heroes of the player's arena team (PVP_FIGHT_FORMA), else the common team.</summary>
		public static List<Actor> PvpTeam(PlayerState p)
		{
			List<Actor> team = new List<Actor>();
			FormationInfo f;
			if (p.Formations.TryGetValue(FormationType.PVP_FIGHT_FORMA, out f))
				foreach (FormationActor fa in f.actors)
				{
					Actor a = p.FindActor(fa.actor_guid);
					if (a != null)
						team.Add(a);
				}
			return team.Count > 0 ? team : Battles.Team(p);
		}

		public static ArenaPlayer PlayerOf(PlayerState p)
		{
			Ranked();
			List<Actor> team = PvpTeam(p);
			ArenaPlayer a = new ArenaPlayer
			{
				player_guid = p.Guid, name = p.Info.name, starlevel = 0, level = p.Info.level, segment = 0, rank = p.ArenaRank - 1,
				fight_value = Battles.Power(team), lastwin = 0, headIndex = p.Info.head, actors = new ArenaActors()
			};
			foreach (Actor x in team)
				a.actors.actor.Add(ArenaActorOf(p, x));
			return a;
		}

		/// <summary>Up to three opponents: the players just above the player's rank, else just below.</summary>
		static void SendOpponents(Session s)
		{
			List<PlayerState> ranked = Ranked();
			int me = ranked.IndexOf(s.P);
			ArenaCompetition c = new ArenaCompetition();
			for (int i = Math.Max(0, me - 3); i < ranked.Count && c.competitions.Count < 3; i++)
				if (i != me)
					c.competitions.Add(PlayerOf(ranked[i]));
			s.Send(c);
		}

		static void SendHours(Session s)
		{
			HoursArenaCompetition h = new HoursArenaCompetition { win_times = s.P.HoursWins, pvp_refreshtime = 36000, pvp_challengetimes = s.P.Day.pvp_challenge_times };
			foreach (PlayerState p in Ranked())
				if (p != s.P && h.competitions.Count < 5)
				{
					List<Actor> team = PvpTeam(p);
					HoursArenaOpponentPlayer o = new HoursArenaOpponentPlayer { player_guid = p.Guid, name = p.Info.name, fight_value = Battles.Power(team), win = Beaten(s.P).Contains(p.Guid) ? 1 : 0 };
					foreach (Actor a in team)
						o.actor_profession.Add((int)a.profession);
					h.competitions.Add(o);
				}
			s.Send(h);
		}

		static void OnFight(Session s, ArenaFightRequest m)
		{
			PlayerState p = s.P;
			PlayerState o = World.Find(m.competition_guid);
			Ranked();
			Result r = Result.S_OK;
			if (PvpTeam(p).Count == 0)
				r = Result.E_PVP_NO_ACTOR;
			else if (p.Day.pvp_challenge_times <= 0)
				r = Result.E_PVP_PLAYER_NO_CHALLENGETIMES;
			else if (o == null || !o.Created)
				r = Result.E_PVP_PLAYER_NO_OPPONENT;
			else if (o == p)
				r = Result.R_PVP_FIGHT_SELF;
			else if (o.ArenaRank != m.competition_rank + 1)
				r = Result.E_PVP_PLAYER_RANK_CHANGE;
			if (r != Result.S_OK)
			{
				s.Op(r, LogicOpType.CommonOp, ItemOpType.Default);
				return;
			}
			p.PvpOpponent = o.Guid;
			p.Day.pvp_challenge_times--;
			p.Info.arena_challenge_times = p.Day.pvp_challenge_times;
			s.Send(p.Day);
			p.Info.Cur_BattleType = BattleType.PEOPLE_VS_PEOPLE;
			p.Info.Cur_BattleId = 0;
			s.Send(new FightRequestReply { battle_type = BattleType.PEOPLE_VS_PEOPLE, some_id = 0, result = (int)Result.S_OK });
		}

		/// <summary>Hourly opponents each player has beaten.</summary>
		static readonly Dictionary<ulong, HashSet<ulong>> s_Beaten = new Dictionary<ulong, HashSet<ulong>>();

		static HashSet<ulong> Beaten(PlayerState p)
		{
			HashSet<ulong> set;
			if (!s_Beaten.TryGetValue(p.Guid, out set))
				s_Beaten[p.Guid] = set = new HashSet<ulong>();
			return set;
		}

		/// <summary>The hourly part of a fight: a win is one more win and marks the opponent beaten.</summary>
		public static HoursPvpBattleResult HoursFought(Session s, PlayerState o, bool won)
		{
			PlayerState p = s.P;
			if (won)
				p.HoursWins++;
			if (won && o != null)
				Beaten(p).Add(o.Guid);
			return new HoursPvpBattleResult { opponentguid = o == null ? 0 : o.Guid, pvpchallengetimes = p.Day.pvp_challenge_times, wintimes = p.HoursWins };
		}

		/// <summary>The arena part of a fight: a win swaps the ranks when the opponent ranked better and gives +10 honor; a log line either way.</summary>
		public static ArenaBattleResult Fought(Session s, PlayerState o, bool won)
		{
			PlayerState p = s.P;
			int honor = won ? 10 : 0;
			if (won && o != null && o.ArenaRank < p.ArenaRank)
			{
				int t = o.ArenaRank;
				o.ArenaRank = p.ArenaRank;
				p.ArenaRank = t;
			}
			p.Info.honor += honor;
			s.Send(new HonorUp { honor = (int)p.Info.honor });
			ArenaLog log = new ArenaLog
			{
				source_playerguid = p.Guid, source_playername = p.Info.name,
				target_playerguid = o == null ? 0 : o.Guid, target_playername = o == null ? string.Empty : o.Info.name, win = won ? 1 : 0
			};
			p.ArenaLogs.Add(log);
			if (o != null)
				o.ArenaLogs.Add(log);
			s.Send(new SelfArenaCompetition { myself = PlayerOf(p) });
			return new ArenaBattleResult { honorvalue = honor, playerchallengetimes = p.Day.pvp_challenge_times };
		}
	}
}
