// Stand-in for the game's server: talents, military rank and palace (leaders, donations), and the ranking lists.

using System;
using System.Collections.Generic;

namespace GameServer
{
	using Beltefen;

	/// <summary>
	/// Register routes the talent, military-rank, leader, donation and rank-list requests to
	/// handlers that check the PlayerState against t_talent and t_military_rank, take points or
	/// currency (World.Pay), and answer with a change message or an Op result code. Talents of a
	/// type form chains through nextid: levelling up replaces the owned id with its next row, and
	/// clearing walks each owned id back through the rows whose nextid points at it to refund every
	/// row's need_points. The leader set is static, so it is shared by every session. Leaders()
	/// lists up to 6 created bots or leaders by prestige, and RankList lists up to 20 created
	/// players by the value of the requested type.
	/// </summary>
	public static class Talents
	{
		public static void Register()
		{
			Server.On<LevelUpTalent>(OnLevelUp);
			Server.On<ClearTalent>(OnClear);
			Server.On<GetLeadersInfo>((s, m) => s.Send(Leaders()));
			Server.On<LeaderLevelup>(OnBecomeLeader);
			Server.On<MilitaryRankLevelup>(OnRankUp);
			Server.On<TakeMilitaryRankReward>(OnRankReward);
			Server.On<DonateForPrestige>(OnDonate);
			Server.On<GetPlayerRankList>((s, m) =>
			{
				foreach (RankListType t in new RankListType[] { RankListType.FightValue, RankListType.Coin, RankListType.Level, RankListType.Babel, RankListType.Rank })
					s.Send(RankList(t));
			});
		}

		public static void SendTalents(Session s)
		{
			for (int t = 0; t < 2; t++)
			{
				PlayerTalent msg = new PlayerTalent { type = (TalentType)t, points = s.P.TalentPoints[t] };
				msg.talentids.AddRange(s.P.Talents[t]);
				s.Send(msg);
			}
		}

		static Dictionary<string, string> Talent(TalentType type, int id)
		{
			foreach (Dictionary<string, string> r in Tables.Get("t_talent"))
				if (Tables.Int(r, "type", -1) == (int)type && Tables.Int(r, "id", -1) == id)
					return r;
			return null;
		}

		/// <summary>
		/// An owned talent moves to its nextid (paying the next row's need_points); a new one is learned for its own
		/// need_points. Answers TalentChanger, or TalentReply with the reason.
		/// </summary>
		static void OnLevelUp(Session s, LevelUpTalent m)
		{
			int t = (int)m.type;
			if (t < 0 || t > 1)
				return;
			List<int> owned = s.P.Talents[t];
			bool has = owned.Contains(m.talentid);
			Dictionary<string, string> row = Talent(m.type, m.talentid);
			int target = has ? Tables.Int(row, "nextid", -1) : m.talentid;
			Dictionary<string, string> next = has ? Talent(m.type, target) : row;
			bool table = Tables.Get("t_talent").Count > 0;
			Result r = Result.S_OK;
			if (table && (row == null || (has && next == null)))
				r = Result.E_PLAYER_TALENT_FULLLEVEL;
			else if (!table && has)
				r = Result.E_PLAYER_TALENT_FULLLEVEL;
			else if (Tables.Int(next, "level_limit", 0) > s.P.Info.level)
				r = Result.E_LEVEL_IS_NOT_ENOUGH;
			else if (s.P.TalentPoints[t] < Math.Max(0, Tables.Int(next, "need_points", 1)))
				r = Result.E_PLAYER_TALENT_POINTSNOTENOUGH;
			if (r != Result.S_OK)
			{
				s.Send(new TalentReply { result = r });
				return;
			}
			s.P.TalentPoints[t] -= Math.Max(0, Tables.Int(next, "need_points", 1));
			TalentChanger change = new TalentChanger { type = m.type };
			if (has)
			{
				owned.Remove(m.talentid);
				change.del_talentids.Add(m.talentid);
			}
			owned.Add(target);
			change.add_talentids.Add(target);
			change.leftpoints = s.P.TalentPoints[t];
			s.Send(change);
		}

		/// <summary>Forgets all talents of the type and gives their points back (each chain's rows up to the owned one).</summary>
		static void OnClear(Session s, ClearTalent m)
		{
			int t = (int)m.type;
			if (t < 0 || t > 1)
				return;
			int refund = 0;
			foreach (int id in s.P.Talents[t])
			{
				int cur = id;
				for (int guard = 0; guard < 100 && cur >= 0; guard++)
				{
					refund += Math.Max(0, Tables.Int(Talent(m.type, cur), "need_points", 1));
					int prev = -1;
					foreach (Dictionary<string, string> r in Tables.Get("t_talent"))
						if (Tables.Int(r, "type", -1) == t && Tables.Int(r, "nextid", -2) == cur)
							prev = Tables.Int(r, "id", -1);
					cur = prev;
				}
			}
			TalentChanger change = new TalentChanger { type = m.type };
			change.del_talentids.AddRange(s.P.Talents[t]);
			s.P.Talents[t].Clear();
			s.P.TalentPoints[t] += refund;
			change.leftpoints = s.P.TalentPoints[t];
			s.Send(change);
		}

		/// <summary>Players who became leaders (LeaderLevelup); the bots are leaders from the start.</summary>
		static readonly HashSet<ulong> s_Leaders = new HashSet<ulong>();

		/// <summary>The leaders (at most 6), the most prestige first.</summary>
		static Leaders Leaders()
		{
			List<PlayerState> all = new List<PlayerState>();
			foreach (PlayerState p in World.Players.Values)
				if (p.Created && (p.IsBot || s_Leaders.Contains(p.Guid)))
					all.Add(p);
			all.Sort((a, b) => b.Info.prestige.CompareTo(a.Info.prestige));
			Leaders l = new Leaders();
			for (int i = 0; i < Math.Min(6, all.Count); i++)
				l.leaders.Add(new Leader { player_guid = all[i].Guid, player_name = all[i].Info.name, player_rank = all[i].Info.military_rank, player_prestige = all[i].Info.prestige, player_headicon = all[i].Info.head });
			return l;
		}

		static MilitaryRankDataChanged Changed(int rank, int take, int donate, int prestige)
		{
			return new MilitaryRankDataChanged { military_rank = rank, take_mrank_reward_today = take, donate_today = donate, player_prestige = prestige };
		}

		/// <summary>From military rank 6 (Knight) a player may become a leader, once; the new leader list follows.</summary>
		static void OnBecomeLeader(Session s, LeaderLevelup m)
		{
			if (s.P.Info.military_rank < 6)
				s.Op(Result.E_LEVEL_IS_NOT_ENOUGH, LogicOpType.CommonOp, ItemOpType.Default);
			else if (!s_Leaders.Add(s.P.Guid))
				s.Op(Result.E_LIMIT_COUNT, LogicOpType.CommonOp, ItemOpType.Default);
			else
				s.Send(Leaders());
		}

		/// <summary>
		/// Next rank (t_military_rank): the player's prestige must reach the row's prestige (it is not spent) and the
		/// row's gold is paid.
		/// </summary>
		static void OnRankUp(Session s, MilitaryRankLevelup m)
		{
			Player i = s.P.Info;
			Dictionary<string, string> row = Tables.Row("t_military_rank", "id", i.military_rank + 1);
			if (row == null)
				s.Op(Result.E_LIMIT_COUNT, LogicOpType.CommonOp, ItemOpType.Default);
			else if (i.prestige < Tables.Int(row, "prestige", 0))
				s.Op(Result.E_LEVEL_IS_NOT_ENOUGH, LogicOpType.CommonOp, ItemOpType.Default);
			else if (!World.Pay(s, "coin", Tables.Int(row, "gold", 0)))
				s.Op(Result.E_COIN_NOT_ENOUGH, LogicOpType.CommonOp, ItemOpType.Default);
			else
			{
				i.military_rank++;
				s.Send(Changed(i.military_rank, -1, -1, -1));
			}
		}

		/// <summary>Once a day, from rank 1: the rank's daily_crystal (t_military_rank).</summary>
		static void OnRankReward(Session s, TakeMilitaryRankReward m)
		{
			Player i = s.P.Info;
			if (i.take_mrank_reward_today == 1 || i.military_rank <= 0)
			{
				s.Op(Result.E_LIMIT_COUNT, LogicOpType.CommonOp, ItemOpType.Default);
				return;
			}
			i.take_mrank_reward_today = 1;
			s.P.Day.take_rank_reward_today = 1;
			Dictionary<string, string> row = Tables.Row("t_military_rank", "id", i.military_rank);
			s.Send(Changed(-1, 1, -1, -1));
			List<NotifyItem> notify = new List<NotifyItem>();
			World.Give(s, (int)ItemCurrency.ItemCurrency_Diadoms, Tables.Int(row, "daily_crystal", 0), ItemAddType.PLAYERREWARD, notify);
			World.Notify(s, notify);
		}

		/// <summary>Once a day: 10000 coins for 100 prestige, or 50 crystals for 300.</summary>
		static void OnDonate(Session s, DonateForPrestige m)
		{
			Player i = s.P.Info;
			bool crystal = m.use_crystal == 1;
			if (i.donate_today == 1)
			{
				s.Op(Result.E_LIMIT_COUNT, LogicOpType.CommonOp, ItemOpType.Default);
				return;
			}
			if (!World.Pay(s, crystal ? "crystal" : "coin", crystal ? 50 : 10000))
			{
				s.Op(crystal ? Result.E_CRYSTAl_NOT_ENOUGH : Result.E_COIN_NOT_ENOUGH, LogicOpType.CommonOp, ItemOpType.Default);
				return;
			}
			i.donate_today = 1;
			s.P.Day.donate_today = 1;
			i.prestige += crystal ? 300 : 100;
			s.Send(Changed(-1, -1, 1, i.prestige));
		}

		static PlayerRankList RankList(RankListType type)
		{
			List<PlayerState> all = new List<PlayerState>();
			foreach (PlayerState p in World.Players.Values)
				if (p.Created)
					all.Add(p);
			Func<PlayerState, long> value = p => type == RankListType.Coin ? p.Info.coin : type == RankListType.Level ? p.Info.level
				: type == RankListType.Babel ? p.Info.babel_floor : type == RankListType.Rank ? p.Info.military_rank : p.FightValue();
			all.Sort((a, b) => value(b).CompareTo(value(a)));
			PlayerRankList list = new PlayerRankList { type = type, refreshtime = (ulong)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds };
			for (int i = 0; i < Math.Min(20, all.Count); i++)
				list.RankList.Add(new RankListData { guid = all[i].Guid, name = all[i].Info.name, value = (int)value(all[i]), headindex = all[i].Info.head });
			return list;
		}
	}
}
