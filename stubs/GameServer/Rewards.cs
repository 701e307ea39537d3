// Stand-in for the game's server: sign-in, activity and VIP rewards, achievements, challenges and exchange codes.

using System;
using System.Collections.Generic;

namespace GameServer
{
	using Beltefen;

	/// <summary>
	/// Month and week sign-in: a set bit of the flag is a signed day (the row's position in its reward table);
	/// reward_count days are claimable, which is the signed days plus today's one until it is used. A re-sign
	/// (10 crystals) signs the first past unsigned day of the month.
	/// </summary>
	public static class Rewards
	{
		public static void Register()
		{
			Server.On<MonthSignRequest>(OnMonthSign);
			Server.On<WeekSignRequest>(OnWeekSign);
			Server.On<ActivityRewardRequest>(OnActivity);
			Server.On<VipDayReward>(OnVipDay);
			Server.On<PlayerAchievementRequest>((s, m) => s.Send(Achievements(s.P)));
			Server.On<RequestAchievementReward>(OnAchievementReward);
			Server.On<ExchangeCodeRequest>(OnExchangeCode);
			Server.On<ChallengeQuest>(OnChallenge);
		}

		/// <summary>The gift codes the stand-in knows: each player may use each once, for its gold.</summary>
		static readonly Dictionary<string, int> s_Codes = new Dictionary<string, int> { { "GIFT16", 500 } };
		static readonly HashSet<string> s_UsedCodes = new HashSet<string>();

		/// <summary>An unknown code is E_INVALID_CDKCODE, a code the player used E_HAVE_REWARDTHISCODE; else S_OK and its gold.</summary>
		static void OnExchangeCode(Session s, ExchangeCodeRequest m)
		{
			int gold;
			string key = s.P.Info.guid + "|" + m.code;
			if (m.code == null || !s_Codes.TryGetValue(m.code, out gold))
			{
				s.Send(new ExchangeCodeReply { ret = Result.E_INVALID_CDKCODE });
				return;
			}
			lock (s_UsedCodes)
				if (!s_UsedCodes.Add(key))
				{
					s.Send(new ExchangeCodeReply { ret = Result.E_HAVE_REWARDTHISCODE });
					return;
				}
			s.Send(new ExchangeCodeReply { ret = Result.S_OK });
			List<NotifyItem> notify = new List<NotifyItem>();
			World.Give(s, (int)ItemCurrency.ItemCurrency_Coins, gold, ItemAddType.EXCHANGE, notify);
			World.Notify(s, notify);
		}

		static int Bits(int flag)
		{
			int n = 0;
			for (int i = 0; i < 32; i++)
				if ((flag & (1 << i)) != 0)
					n++;
			return n;
		}

		/// <summary>Position of reward row id in a sign table (or id itself when the table is empty).</summary>
		static int DayIndex(string table, int id, out Dictionary<string, string> row)
		{
			List<Dictionary<string, string>> rows = Tables.Get(table);
			row = null;
			for (int i = 0; i < rows.Count; i++)
				if (Tables.Int(rows[i], "id", -1) == id)
				{
					row = rows[i];
					return i;
				}
			return rows.Count == 0 ? id : -1;
		}

		static void GiveRow(Session s, Dictionary<string, string> row, ItemAddType why, List<NotifyItem> notify)
		{
			for (int k = 0; k < 4; k++)
				World.GiveTyped(s, Tables.Str(row, "type_" + k, string.Empty), Tables.Int(row, "value_" + k, 0), Tables.Int(row, "count_" + k, 0), why, notify);
		}

		static void OnMonthSign(Session s, MonthSignRequest m)
		{
			RewardData r = s.P.Reward;
			Dictionary<string, string> row = null;
			int day;
			if (m.resign)
			{
				day = m.day >= 0 ? DayIndex("t_reward_month_sign", m.day, out row) : -1;
				if (m.day < 0)
				{
					List<Dictionary<string, string>> rows = Tables.Get("t_reward_month_sign");
					for (int i = 0; i < DateTime.Now.Day - 1 && i < Math.Max(rows.Count, 31) && day < 0; i++)
						if ((r.month_sign_flag & (1 << i)) == 0)
							day = i;
					row = day >= 0 && day < rows.Count ? rows[day] : null;
				}
				if (day < 0 || day >= 32 || (r.month_sign_flag & (1 << day)) != 0 || day >= DateTime.Now.Day)
				{
					s.Op(Result.E_RESIGN_MORE, LogicOpType.ItemOp, ItemOpType.Default);
					return;
				}
				if (!World.Pay(s, "crystal", 10))
				{
					s.Op(Result.E_CRYSTAl_NOT_ENOUGH, LogicOpType.ItemOp, ItemOpType.Default);
					return;
				}
			}
			else
			{
				day = DayIndex("t_reward_month_sign", m.day, out row);
				if (day < 0 || day >= 32 || (r.month_sign_flag & (1 << day)) != 0 || day >= r.month_sign_reward_count)
				{
					s.Op(Result.E_LIMIT_COUNT, LogicOpType.ItemOp, ItemOpType.Default);
					return;
				}
				s.P.SignedToday = true;
			}
			r.month_sign_flag |= 1 << day;
			RefreshSignCounts(s.P);
			s.Send(r);
			List<NotifyItem> notify = new List<NotifyItem>();
			GiveRow(s, row, ItemAddType.PLAYERREWARD, notify);
			World.Notify(s, notify);
		}

		static void OnWeekSign(Session s, WeekSignRequest m)
		{
			RewardData r = s.P.Reward;
			Dictionary<string, string> row;
			int day = DayIndex("t_reward_week_sign", m.day, out row);
			if (day < 0 || day >= 32 || (r.week_sign_flag & (1 << day)) != 0 || day >= r.week_sign_reward_count)
			{
				s.Op(Result.E_LIMIT_COUNT, LogicOpType.ItemOp, ItemOpType.Default);
				return;
			}
			s.P.WeekSignedToday = true;
			r.week_sign_flag |= 1 << day;
			RefreshSignCounts(s.P);
			s.Send(r);
			List<NotifyItem> notify = new List<NotifyItem>();
			GiveRow(s, row, ItemAddType.PLAYERREWARD, notify);
			World.Notify(s, notify);
		}

		/// <summary>Claimable days: those signed plus one more until today's sign is used. The opening-days
		/// activity counts the player as logged in on one of them.</summary>
		public static void RefreshSignCounts(PlayerState p)
		{
			p.Reward.open_server_reward_count = Math.Max(1, p.Reward.open_server_reward_count);
			p.Reward.month_sign_reward_count = Bits(p.Reward.month_sign_flag) + (p.SignedToday ? 0 : 1);
			p.Reward.week_sign_reward_count = Bits(p.Reward.week_sign_flag) + (p.WeekSignedToday ? 0 : 1);
		}

		/// <summary>
		/// Activity rewards "group|n" (t_reward_activity, switch = 1, today within begin_date..end_date): each can be
		/// taken once when the group's count (the player's progress, as the client's CheckActivity reads it) reaches
		/// need_value_0 (rush_scene: need_value_0 x need_value_1); the group's flag keeps bit n-1.
		/// </summary>
		static void OnActivity(Session s, ActivityRewardRequest m)
		{
			Dictionary<string, string> row = null;
			foreach (Dictionary<string, string> r in Tables.Get("t_reward_activity"))
				if (Tables.Str(r, "activity_key", null) == m.activity_key && Tables.Int(r, "switch", 0) == 1)
					row = r;
			string[] key = (m.activity_key ?? string.Empty).Split('|');
			int n;
			if (row == null || key.Length < 2 || !int.TryParse(key[1], out n) || n < 1 || n > 32)
			{
				s.Op(Result.E_CFGDATA_NOT_EXIST, LogicOpType.ItemOp, ItemOpType.Default);
				return;
			}
			RewardData d = s.P.Reward;
			int bit = 1 << (n - 1);
			int flag, count;
			switch (key[0])
			{
				case "open_server": flag = d.open_server_reward_flag; break;
				case "rush_scene": flag = d.rush_scene_reward_flag; break;
				case "pvp_winner": flag = d.pvp_winner_reward_flag; break;
				case "power_race": flag = d.power_race_reward_flag; break;
				case "gift_friend": flag = d.gift_friend_reward_flag; break;
				case "pvp_rank": flag = d.pvp_rank_reward_flag; break;
				default:
					s.Op(Result.E_CFGDATA_NOT_EXIST, LogicOpType.ItemOp, ItemOpType.Default);
					return;
			}
			switch (key[0])
			{
				case "open_server": count = d.open_server_reward_count; break;
				case "rush_scene": count = d.rush_scene_reward_count; break;
				case "pvp_winner": count = d.pvp_winner_reward_count; break;
				case "power_race": count = d.power_race_reward_count; break;
				case "gift_friend": count = d.gift_friend_reward_count; break;
				default: count = d.pvp_rank_reward_count; break;
			}
			int need = Tables.Int(row, "need_value_0", 0) * (key[0] == "rush_scene" ? Tables.Int(row, "need_value_1", 1) : 1);
			int today = DateTime.Now.Year * 10000 + DateTime.Now.Month * 100 + DateTime.Now.Day;
			if ((flag & bit) != 0 || count < need || today < Tables.Int(row, "begin_date", 0) || today > Tables.Int(row, "end_date", 99991231))
			{
				s.Op(Result.E_LIMIT_COUNT, LogicOpType.ItemOp, ItemOpType.Default);
				return;
			}
			flag |= bit;
			switch (key[0])
			{
				case "open_server": d.open_server_reward_flag = flag; break;
				case "rush_scene": d.rush_scene_reward_flag = flag; break;
				case "pvp_winner": d.pvp_winner_reward_flag = flag; break;
				case "power_race": d.power_race_reward_flag = flag; break;
				case "gift_friend": d.gift_friend_reward_flag = flag; break;
				default: d.pvp_rank_reward_flag = flag; break;
			}
			s.Send(d);
			List<NotifyItem> notify = new List<NotifyItem>();
			GiveRow(s, row, ItemAddType.PLAYERREWARD, notify);
			World.Notify(s, notify);
		}

		/// <summary>t_vip[vip_level].day_reward crystals once a day; VIP level comes only from charges, so level 0 gets E_VIP_LEVEL_NOT_ENOUGH.</summary>
		static void OnVipDay(Session s, VipDayReward m)
		{
			if (s.P.Info.vip_level <= 0)
				s.Op(Result.E_VIP_LEVEL_NOT_ENOUGH, LogicOpType.CommonOp, ItemOpType.Default);
			else if (s.P.VipDayRewardTaken)
				s.Op(Result.E_VIP_DAY_REWARD_DONE, LogicOpType.CommonOp, ItemOpType.Default);
			else
			{
				s.P.VipDayRewardTaken = true;
				List<NotifyItem> notify = new List<NotifyItem>();
				World.Give(s, (int)ItemCurrency.ItemCurrency_Diadoms, Tables.Int(Tables.Row("t_vip", "id", s.P.Info.vip_level), "day_reward", 10), ItemAddType.PLAYERREWARD, notify);
				World.Notify(s, notify);
			}
		}

		/// <summary>
		/// Every t_achievement group with its progress: class 0 the player's level, class 3 monsters killed,
		/// class 5 items and equipment owned, any other class the battles won.
		/// </summary>
		static PlayerAchievementReply Achievements(PlayerState p)
		{
			PlayerAchievementReply reply = new PlayerAchievementReply();
			foreach (Dictionary<string, string> row in Tables.Get("t_achievement"))
			{
				int group = Tables.Int(row, "group", -1);
				if (group < 0)
					continue;
				PlayerAchievementData d;
				if (!p.Achieves.TryGetValue(group, out d))
					p.Achieves[group] = d = new PlayerAchievementData { achieve_group_id = group };
				switch (Tables.Int(row, "class", -1))
				{
					case 0: d.achieve_value = p.Info.level; break;
					case 3: d.achieve_value = p.Hook.kill_monster_count; break;
					case 5: d.achieve_value = p.Items.Count + p.Equips.Count; break;
					default: d.achieve_value = p.Hook.boss_times; break;
				}
			}
			reply.achieves.AddRange(p.Achieves.Values);
			return reply;
		}

		static void OnAchievementReward(Session s, RequestAchievementReward m)
		{
			Achievements(s.P);
			PlayerAchievementData d;
			Dictionary<string, string> row = null;
			if (s.P.Achieves.TryGetValue(m.achieve_group_id, out d))
				foreach (Dictionary<string, string> r in Tables.Get("t_achievement"))
					if (Tables.Int(r, "group", -1) == d.achieve_group_id && Tables.Int(r, "level", -1) == d.achieve_rewardlevel + 1)
						row = r;
			if (row == null || d.achieve_value < Tables.Int(row, "value", 0))
			{
				s.Op(Result.E_ACHIEVEMENT_VALUE_DOWN, LogicOpType.CommonOp, ItemOpType.Default);
				return;
			}
			d.achieve_rewardlevel++;
			s.P.Info.achieve += Tables.Int(row, "achieve", 0);
			s.Send(new ReplyAchievementReward { achieve_group_id = d.achieve_group_id, achieve_rewardlevel = d.achieve_rewardlevel });
			List<NotifyItem> notify = new List<NotifyItem>();
			World.Give(s, (int)ItemCurrency.ItemCurrency_Coins, Tables.Int(row, "coin", 0), ItemAddType.ACHIEVEREWARD, notify);
			World.Give(s, (int)ItemCurrency.ItemCurrency_Diadoms, Tables.Int(row, "diamond", 0), ItemAddType.ACHIEVEREWARD, notify);
			for (int k = 1; k <= 5; k++)
				World.Give(s, Tables.Int(row, "rewardid_" + k, 0), Tables.Int(row, "rewardcount_" + k, 0), ItemAddType.ACHIEVEREWARD, notify);
			if (Tables.Int(row, "expvalue", 0) > 0)
				World.AddPlayerExp(s, Tables.Int(row, "expvalue", 0));
			World.Notify(s, notify);
		}

		/// <summary>
		/// Levels from+1..to reached: the level achievements (class 0) are told their new value (UpdatePlayerAchievement),
		/// and each level with a t_player_rewards level row (type 1, index the level) gives it and is told as PlayerRewardLevel.
		/// </summary>
		public static void LevelReached(Session s, int from, int to)
		{
			PlayerAchievementReply all = Achievements(s.P);
			foreach (Dictionary<string, string> row in Tables.Get("t_achievement"))
				if (Tables.Int(row, "class", -1) == 0 && Tables.Int(row, "level", -1) == 1)
					foreach (PlayerAchievementData d in all.achieves)
						if (d.achieve_group_id == Tables.Int(row, "group", -1))
							s.Send(new UpdatePlayerAchievement { achieve_group_id = d.achieve_group_id, achieve_value = d.achieve_value });
			for (int level = from + 1; level <= to; level++)
				if (PayRow(s, RewardRow(PlayerRewardsType.PLAYER_LEVEL, level), ItemAddType.PLAYERREWARD, 0))
				{
					s.P.Info.level_reward_index = level;
					s.Send(new PlayerRewardLevel { level_reward_index = level });
				}
		}

		/// <summary>
		/// A scene's boss fallen for the first time: its t_player_rewards scene row (type 2, index the scene) is given and
		/// told as PlayerRewardScene; the client sends no choice for a scene, so a pick-one row gives its first piece.
		/// </summary>
		public static void SceneCleared(Session s, int scene)
		{
			if (PayRow(s, RewardRow(PlayerRewardsType.SCENE_LEVEL, scene), ItemAddType.PLAYERREWARD, 0))
			{
				s.P.Info.scene_reward_index = scene;
				s.Send(new PlayerRewardScene { scene_reward_index = scene });
			}
		}

		/// <summary>The t_player_rewards row of a type and index, or null.</summary>
		static Dictionary<string, string> RewardRow(PlayerRewardsType type, int index)
		{
			Dictionary<string, string> row = null;
			foreach (Dictionary<string, string> r in Tables.Get("t_player_rewards"))
				if (Tables.Int(r, "rewards_type", -1) == (int)type && Tables.Int(r, "reward_index", -1) == index)
					row = r;
			return row;
		}

		/// <summary>A t_player_rewards row's coin, diamond, exp and items, or only the picked one of four when reward_parm_2 is 1; false when there is no row.</summary>
		static bool PayRow(Session s, Dictionary<string, string> row, ItemAddType why, int pick)
		{
			if (row == null)
				return false;
			List<NotifyItem> notify = new List<NotifyItem>();
			World.Give(s, (int)ItemCurrency.ItemCurrency_Coins, Tables.Int(row, "coin", 0), why, notify);
			World.Give(s, (int)ItemCurrency.ItemCurrency_Diadoms, Tables.Int(row, "diamond", 0), why, notify);
			bool one = Tables.Int(row, "reward_parm_2", 0) == 1;
			for (int k = 1; k <= 10; k++)
				if (!one || k == pick + 1)
					World.Give(s, Tables.Int(row, "rewarditemid_" + k, 0), Tables.Int(row, "rewardcount_" + k, 0), why, notify);
			if (Tables.Int(row, "expvalue", 0) > 0)
				World.AddPlayerExp(s, Tables.Int(row, "expvalue", 0));
			World.Notify(s, notify);
			return true;
		}

		/// <summary>
		/// reward_index -1 marks challenge id done (challenge_bitmap); a later index >= 0 takes its reward once
		/// (challenge_reward_bitmap) from t_player_rewards (type 4, index id): coin, diamond, exp and the items,
		/// or only the chosen one of four when reward_parm_2 is 1.
		/// </summary>
		static void OnChallenge(Session s, ChallengeQuest m)
		{
			Player i = s.P.Info;
			if (m.id < 0 || m.id >= 63)
				return;
			long bit = 1L << m.id;
			if (m.reward_index < 0)
			{
				i.challenge_bitmap |= bit;
				return;
			}
			if ((i.challenge_bitmap & bit) == 0 || (i.challenge_reward_bitmap & bit) != 0)
			{
				s.Op(Result.E_LIMIT_COUNT, LogicOpType.ItemOp, ItemOpType.Default);
				return;
			}
			i.challenge_reward_bitmap |= bit;
			PayRow(s, RewardRow(PlayerRewardsType.CHALLENGE_QUEST, m.id), ItemAddType.MISSIONADD, m.reward_index);
		}
	}
}
