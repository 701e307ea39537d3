// Arena jobs: arena, hourly PvP, solo PvP, military rank, palace and leaders, fight-value ranking.
using System;
using System.Collections.Generic;
using Beltefen;
using Game;
using UnityEngine;
using Xunit;
using Player = Start.Player;

namespace GameTests
{
	public class ArenaJobs
	{
		static string NewAccount(string job)
		{
			return job + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		/// <summary>Opens the arena (ARENA) and waits for the four answers its OnEnable asks for.</summary>
		static Arena OpenArena(Player player)
		{
			Arena arena = Global.GetUiManager().OpenPanel(UI_NAME.ARENA).GetComponent<Arena>();
			DynamicAreaManager m = Game.Game.arena;
			Assert.True(GameStart.Run(player, () => m.GetCompetitionList().Count > 0 && m.GetTopList().Count > 0 && m.GetHoursCompetitionList().Count > 0
				&& m.GetMyselfArenaData().name == Game.Game.player.Name && m.GetArenaLogList() != null, 20), GameStart.Tail());
			return arena;
		}

		/// <summary>The arena team from the arena's formation button (FORMATION_SELECTOR in arena mode): the first heroes ticked, saved.</summary>
		static void SetArenaTeam(Player player, Arena arena, int heroes = 1)
		{
			arena.OnAdjustFormationClicked();
			FormationModify modify = Global.GetUiManager().OpenPanel(UI_NAME.FORMATION_SELECTOR, false).GetComponent<FormationList>().m_FormationInfo;
			for (int i = 0; i < heroes; i++)
			{
				FormationActorToSelect hero = modify.m_FormationActor.m_ToSelectActor[i];
				if (!hero.m_Check.value)
					hero.m_Check.OnClick();
				modify.m_FormationActor.OnActorClicked(hero.m_Guid);
				Assert.Equal(Game.Game.player[i], modify.m_ActorGuids[i]);
			}
			Assert.Equal(heroes, modify.m_ActorGuids.Count);
			modify.OnSave();
			Assert.True(GameStart.Run(player, () => Game.Game.formation.GetCurTeamMemberCount() == heroes, 10), GameStart.Tail());
			Assert.True(Global.GetUiManager().IsPanelOpen(UI_NAME.ARENA));
		}

		/// <summary>Waits for the fight's result screen (BattleResult), reads its continue button ("继续挑战" after a win,
		/// "继续尝试" after a loss) and goes back to idle fighting as its cancel button does, until the map battle is on. A new skill
		/// notice of a level-up, shown first, is closed.</summary>
		static string FightResult(Player player)
		{
			Game.BattleResult result = null;
			Assert.True(BattleJobs.Until(player, () => (result = GameStart.Shown<Game.BattleResult>()) != null, 30), GameStart.Tail());
			Idle(player, 0.2);
			string text = result.m_ContinueButton.transform.Find("Label").GetComponent<UILabel>().text;
			result.OnCancelClicked();
			Assert.True(GameStart.Run(player, () => Game.Game.player.FightType == BattleType.MAP_FIGHT, 10), GameStart.Tail());
			return text;
		}

		/// <summary>Levels the player's heroes up as the chat's GM command does (fight value 100 a level, plus the worn gear's); the level-up tips
		/// are closed as the player would (the new skill notices, three seconds later, by FightResult).</summary>
		static void LevelUp(Player player, int levels)
		{
			int level = ServerSide().Actors[0].level + levels;
			Game.Game.player.GameMasterCommand("alvup " + levels);
			Assert.True(BattleJobs.Until(player, () => ServerSide().Actors[0].level == level && GameStart.Shown<GuiderLevelUpTips>() != null, 10), GameStart.Tail());
			GameStart.Shown<GuiderLevelUpTips>().OnCloseClicked();
		}

		[Fact]
		public void ArenaShowsRanksAndFightsAnOpponent()
		{
			// The rival ranked just above the player: a level-9 hero (fight value 900). The player has a level-1 hero in the
			// common team and a level-10 one (1000) outside it.
			string rivalAccount = GameStart.VeteranAccount("a21r", null, p => { p.Actors[0].level = 9; GameServer.World.SetLevelStats(p.Actors[0]); });
			Player player = GameStart.Veteran("a21", p =>
			{
				Actor second = GameServer.World.NewActor(p, 1);
				second.level = 10;
				GameServer.World.SetLevelStats(second);
				p.Actors.Add(second);
			});
			Arena arena = OpenArena(player);
			DynamicAreaManager m = Game.Game.arena;
			GameServer.PlayerState me = ServerSide();
			Assert.Equal(me.Actors[0].fight_value, m.GetMyselfArenaData().fight_value);	// the team's, not all the heroes'
			Assert.Equal("5", arena.m_ArenaRemainTimes.text);
			Assert.False(arena.m_PvpPanel.gameObject.activeSelf);

			arena.OnPvpTabClicked();
			Assert.True(GameStart.Run(player, () => arena.m_PvpPanel.gameObject.activeSelf, 5), GameStart.Tail());
			Assert.False(arena.m_RankPanel.gameObject.activeSelf);
			Assert.True(arena.m_Myself.gameObject.activeSelf);
			Assert.Equal(Game.Game.player.Name, arena.m_Myself.m_FighterName.text);
			Assert.Equal(me.ArenaRank.ToString(), arena.m_Myself.m_Rank.text);
			List<ArenaPlayer> opponents = m.GetCompetitionList();
			Assert.True(opponents.Count >= 2);
			for (int i = 0; i < arena.m_Competitions.Length; i++)
			{
				Assert.Equal(i < opponents.Count, arena.m_Competitions[i].gameObject.activeSelf);
				if (i >= opponents.Count)
					continue;
				ArenaPlayer o = opponents[opponents.Count - 1 - i];
				Assert.Equal(o.name, arena.m_Competitions[i].m_FighterName.text);
				Assert.Equal((o.rank + 1).ToString(), arena.m_Competitions[i].m_Rank.text);
				Assert.Equal(o.fight_value.ToString(), arena.m_Competitions[i].m_FightValue.text);
			}

			arena.OnRankTabClicked();
			Assert.True(GameStart.Run(player, () => arena.m_RankPanel.gameObject.activeSelf, 5), GameStart.Tail());
			Assert.False(arena.m_Myself.gameObject.activeSelf);
			List<Transform> rows = arena.m_TopListGridRoot.GetChildList(false);
			List<ArenaPlayer> top = m.GetTopList();
			Assert.Equal(top.Count, rows.FindAll(r => r.gameObject.activeSelf).Count);
			Assert.Equal("1", rows[0].GetComponent<ArenaFighter>().m_Rank.text);
			Assert.Equal(top[1].name, rows[1].GetComponent<ArenaFighter>().m_FighterName.text);

			arena.OnRefreshClicked();
			Idle(player);
			Assert.Equal(opponents.Count, m.GetCompetitionList().Count);

			// No arena team yet: the challenge stops in the panel, nothing is sent.
			ArenaFighter target = arena.m_Competitions[0];
			ArenaPlayer best = opponents[opponents.Count - 1];
			Assert.Equal(best.player_guid, target.m_Guid);
			Assert.Equal(GameServer.World.Accounts[rivalAccount].Player.Guid, best.player_guid);
			target.OnClick();
			Idle(player);
			Assert.Equal(5, me.Day.pvp_challenge_times);
			Assert.True(Global.GetUiManager().IsPanelOpen(UI_NAME.ARENA));

			// With the team set, the challenge goes out and is fought; the rival's team (900) beats the player's (level 1):
			// the result screen's lost path, no honor, the ranks stay.
			SetArenaTeam(player, arena);
			int myRank = m.GetMyselfArenaData().rank;
			target.OnClick();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.ARENA));
			Assert.True(GameStart.Run(player, () => Game.Game.player.FightType == BattleType.PEOPLE_VS_PEOPLE, 10), GameStart.Tail());
			Assert.Equal(4, me.Day.pvp_challenge_times);
			Assert.Equal(best.player_guid, me.PvpOpponent);
			Assert.Equal("[b]继续尝试[/b]", FightResult(player));
			Assert.Equal(0, Game.Game.player.m_gethonorvalue);
			Assert.Equal(myRank, m.GetMyselfArenaData().rank);
			Assert.Equal(0, Game.Game.player.Honor);

			// With the level-10 hero in the arena team too (1110 against 900) the same challenge is won, though the common
			// team (110) is not changed; the win swaps the ranks.
			arena = OpenArena(player);
			SetArenaTeam(player, arena, 2);
			Assert.Equal(new[] { Game.Game.player[0] }, ServerSide().Team.ToArray());
			arena.OnPvpTabClicked();
			target = arena.m_Competitions[0];
			Assert.Equal(best.player_guid, target.m_Guid);
			target.OnClick();
			Assert.True(GameStart.Run(player, () => me.Day.pvp_challenge_times == 3, 10), GameStart.Tail());
			Assert.Equal("[b]继续挑战[/b]", FightResult(player));
			Assert.True(GameStart.Run(player, () => m.GetMyselfArenaData().rank == best.rank, 30), GameStart.Tail());
			Assert.Equal(myRank, m.Get_LastRank());
			Assert.Equal(myRank + 1, GameServer.World.Find(best.player_guid).ArenaRank);
			Assert.True(GameStart.Run(player, () => Game.Game.player.Honor == 10, 10), GameStart.Tail());
			// The fight plays on the battle tab; PvpFightBattle takes its result.
			Assert.True(GameStart.Run(player, () => Game.Game.player.m_gethonorvalue == 10, 30), GameStart.Tail());

			// Back in the arena: the new rank, two challenges less and both fights in the log.
			arena = OpenArena(player);
			Assert.True(GameStart.Run(player, () => m.GetArenaLogList().Count == 2, 5), GameStart.Tail());
			arena.OnResultTabClicked();
			Assert.True(GameStart.Run(player, () => arena.m_ResultPanel.gameObject.activeSelf, 5), GameStart.Tail());
			Assert.Equal("3", arena.m_ArenaRemainTimes.text);
			Assert.True(GameStart.Run(player, () => arena.m_Myself.m_Rank.text == (best.rank + 1).ToString(), 5), GameStart.Tail());
			List<Transform> logs = arena.m_LogListGridRoot.GetChildList(false);
			Assert.Equal("[" + Game.Game.player.Name + "]在与[" + best.name + "]的战斗中失败了!", logs[0].GetComponent<Game.ArenaLog>().m_Label.text);
			Assert.Equal("[" + Game.Game.player.Name + "]在与[" + best.name + "]的战斗中胜利了!", logs[1].GetComponent<Game.ArenaLog>().m_Label.text);
			Assert.False(logs[2].gameObject.activeSelf);
		}

		[Fact]
		public void HourlyPvpListsRivalsAndMarksTheBeatenOne()
		{
			Player player = GameStart.Veteran("h22");
			Arena arena = OpenArena(player);
			DynamicAreaManager m = Game.Game.arena;
			arena.OnHoursPvpTabClicked();
			Assert.True(GameStart.Run(player, () => arena.m_HoursPvpPanel.gameObject.activeSelf && arena.m_HoursPvpListGridRoot.transform.childCount > 0, 5), GameStart.Tail());
			List<HoursOpponentPlayer> rivals = m.GetHoursCompetitionList();
			Assert.True(rivals.Count >= 2);
			Assert.Equal(rivals.Count, arena.m_HoursPvpListGridRoot.transform.childCount);
			for (int i = 1; i < rivals.Count; i++)
				Assert.True(rivals[i - 1].fight_value <= rivals[i].fight_value);
			PvPOpponentTeam row = arena.m_HoursPvpListGridRoot.transform.GetChild(0).GetComponent<PvPOpponentTeam>();
			Assert.Equal(rivals[0].name, row.m_PlayerName.text);
			Assert.Equal(rivals[0].player_guid, row.m_PlayerGuid);
			Assert.True(row.m_Chanllge.activeSelf);
			Assert.False(row.m_WinLabel.gameObject.activeSelf);
			Assert.Equal("5", arena.m_HoursChallengeTimes.text);
			Assert.Matches("^(01:00:00|00:59:[0-5][0-9])$", arena.m_HoursRefreshTime.text);
			Assert.Equal(0f, arena.m_HoursWinSlider.fillAmount);

			// No arena team: the row refuses the challenge itself.
			row.OnClick();
			Idle(player);
			Assert.Equal(BattleType.MAP_FIGHT, ServerSide().Info.Cur_BattleType);

			SetArenaTeam(player, arena);
			// The strongest rival (the list's last) beats the player's level-1 team: the result screen's lost path, no win,
			// nobody marked.
			HoursOpponentPlayer strongest = rivals[rivals.Count - 1];
			Assert.True(strongest.fight_value > ServerSide().FightValue());
			arena.m_HoursPvpListGridRoot.transform.GetChild(rivals.Count - 1).GetComponent<PvPOpponentTeam>().OnClick();
			Assert.True(GameStart.Run(player, () => ServerSide().PvpOpponent == strongest.player_guid, 10), GameStart.Tail());
			Assert.Equal("[b]继续尝试[/b]", FightResult(player));
			Assert.Equal(0, m.m_HoursWinTimes);
			Assert.Equal(0, m.GetHoursCompetitionList().Find(r => r.player_guid == strongest.player_guid).win);

			// Levelled up past the weakest rival's fight value, the player beats it.
			LevelUp(player, Math.Max(1, rivals[0].fight_value / 100 + 1 - ServerSide().Actors[0].level));
			arena = OpenArena(player);
			arena.OnHoursPvpTabClicked();
			Assert.True(GameStart.Run(player, () => arena.m_HoursPvpPanel.gameObject.activeSelf && arena.m_HoursPvpListGridRoot.transform.childCount > 0, 5), GameStart.Tail());
			row = arena.m_HoursPvpListGridRoot.transform.GetChild(0).GetComponent<PvPOpponentTeam>();
			ulong rival = rivals[0].player_guid;
			Assert.Equal(rival, row.m_PlayerGuid);
			row.OnClick();
			Assert.True(GameStart.Run(player, () => Game.Game.player.FightType == BattleType.HOURS_PEOPLE_VS_PEOPLE, 10), GameStart.Tail());
			Assert.Equal(rival, ServerSide().PvpOpponent);

			// The fight plays on the battle tab; PvpFightBattle hands the result on: one win, the rival marked beaten.
			Assert.Equal("[b]继续挑战[/b]", FightResult(player));
			Assert.True(GameStart.Run(player, () => m.m_HoursWinTimes == 1, 30), GameStart.Tail());
			Assert.Equal(1, m.GetHoursCompetitionList().Find(r => r.player_guid == rival).win);

			// Back in the arena the server's list keeps the rival beaten: the win mark instead of the challenge.
			arena = OpenArena(player);
			arena.OnHoursPvpTabClicked();
			Assert.True(GameStart.Run(player, () => arena.m_HoursPvpPanel.gameObject.activeSelf && arena.m_HoursWinSlider.fillAmount > 0f, 5), GameStart.Tail());
			Assert.Equal(1f / 9f, arena.m_HoursWinSlider.fillAmount, 3);
			foreach (Transform t in arena.m_HoursPvpListGridRoot.transform)
			{
				PvPOpponentTeam r = t.GetComponent<PvPOpponentTeam>();
				Assert.Equal(r.m_PlayerGuid == rival, r.m_WinLabel.gameObject.activeSelf);
				Assert.Equal(r.m_PlayerGuid != rival, r.m_Chanllge.activeSelf);
			}
		}

		[Fact]
		public void SoloChallengeOfARecommendedPlayer()
		{
			Player player = GameStart.Veteran("s23");
			Global.GetMainUi().OnFriendsClicked();
			Assert.True(GameStart.Run(player, () => Global.GetUiManager().IsPanelOpen(UI_NAME.FRIEND_FRAM), 10), GameStart.Tail());
			FriendInfoUI friends = Global.GetUiManager().OpenPanel(UI_NAME.FRIEND_FRAM).GetComponent<FriendInfoUI>();
			friends.OnClickRecommendTabClick();
			friends.OnClickRefresh();
			Assert.True(GameStart.Run(player, () => Game.Game.friend.GetInfo(FriendInfoUI.FriendTabType.RECOMMEND, GameServer.World.FindByName("Brenna").Guid) != null, 10), GameStart.Tail());
			GameServer.PlayerState rival = GameServer.World.FindByName("Brenna");
			friends.RequestPlayerInfo(rival.Guid);
			FriendListPlayerInfo card = friends.m_FriendPlayInfo;
			Assert.True(card.gameObject.activeSelf);
			Assert.Equal("Brenna", card.PlayerName.text);
			Assert.True(card.PK.gameObject.activeSelf);

			// No arena team: the card refuses the duel itself.
			card.OnPK();
			Idle(player);
			Assert.Equal(0UL, Game.Game.player.m_SoloPlayerGuid);
			Assert.NotEqual(BattleType.PLAYER_SOLO_PLAYER, ServerSide().Info.Cur_BattleType);

			SetArenaTeam(player, OpenArena(player));
			friends = Global.GetUiManager().OpenPanel(UI_NAME.FRIEND_FRAM).GetComponent<FriendInfoUI>();
			friends.RequestPlayerInfo(rival.Guid);
			card.OnPK();
			Assert.Equal(rival.Guid, Game.Game.player.m_SoloPlayerGuid);
			Assert.True(GameStart.Run(player, () => Game.Game.player.FightType == BattleType.PLAYER_SOLO_PLAYER, 10), GameStart.Tail());
			Assert.Equal(rival.Guid, ServerSide().PvpOpponent);
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.FRIEND_FRAM));
			// Brenna's level-10 hero (1000) beats the player's level-1 one: PvpSoloBattle's lost result.
			Assert.Equal("[b]继续尝试[/b]", FightResult(player));

			// Five levels up (600), Aldric's level-5 hero (500) is beaten.
			LevelUp(player, 5);
			GameServer.PlayerState weaker = GameServer.World.FindByName("Aldric");
			friends = Global.GetUiManager().OpenPanel(UI_NAME.FRIEND_FRAM).GetComponent<FriendInfoUI>();
			friends.RequestPlayerInfo(weaker.Guid);
			Assert.Equal("Aldric", card.PlayerName.text);
			card.OnPK();
			Assert.True(GameStart.Run(player, () => ServerSide().PvpOpponent == weaker.Guid, 10), GameStart.Tail());
			Assert.Equal("[b]继续挑战[/b]", FightResult(player));
		}

		/// <summary>Runs frames for a while (the reply of a refused request changes nothing to wait for).</summary>
		static void Idle(Player player, double seconds = 1)
		{
			GameStart.Run(player, () => false, seconds);
		}

		static GameServer.PlayerState ServerSide()
		{
			return GameServer.World.Find(Game.Game.player.Guid);
		}

		[Fact]
		public void PalaceDonationRankUpAndDailyReward()
		{
			Player player = GameStart.ToMain(NewAccount("m43"), "pw");
			PlayerManager me = Game.Game.player;
			GameObject palace = Global.GetUiManager().OpenPanel(UI_NAME.PALACE);
			PalaceReward reward = palace.GetComponentInChildren<PalaceReward>();
			PalaceTask task = palace.GetComponentInChildren<PalaceTask>();
			// A new player starts without a rank (0, Recruit: no daily reward; Private asks for nothing) or as a Private.
			if (me.m_MilitaryRank == 0)
			{
				Assert.Equal("Recruit", reward.nowRank.text);
				Assert.Equal("Private", reward.nextRank.text);
				Assert.True(reward.levelupButton.activeSelf);
				Assert.False(reward.takeButton.activeSelf);
				reward.OnLevelupClicked();
				Assert.True(GameStart.Run(player, () => me.m_MilitaryRank == 1, 10), GameStart.Tail());
			}
			Assert.Equal("Private", reward.nowRank.text);
			Assert.Equal("Sergeant", reward.nextRank.text);
			Assert.Equal("1", reward.nextPrestige.text);
			Assert.Equal("1000", reward.nextGold.text);
			Assert.False(reward.levelupButton.activeSelf);
			Assert.True(reward.takeButton.activeSelf);
			Assert.True(task.m_DonateContainer.activeSelf);

			// The gold donation costs 10000 coins, more than a new player has: the server refuses it.
			long coins = me.Coin;
			long crystals = me.Diamonds;
			Assert.True(coins < 10000);
			task.OnDonateGoldClicked();
			Idle(player);
			Assert.Equal(0, me.m_HasDonateToday);
			Assert.Equal(0, me.m_Prestige);
			Assert.Equal(coins, me.Coin);

			task.OnDonateCrystalClicked();
			Assert.True(GameStart.Run(player, () => me.m_HasDonateToday == 1, 10), GameStart.Tail());
			Assert.Equal(300, me.m_Prestige);
			Assert.True(GameStart.Run(player, () => me.Diamonds == crystals - 50, 5), GameStart.Tail());
			Assert.False(task.m_DonateContainer.activeSelf);
			Assert.True(task.m_DonatedLabel.gameObject.activeSelf);
			Assert.Equal("3", reward.nowPrestige.text);
			Assert.True(reward.levelupButton.activeSelf);

			reward.OnLevelupClicked();
			Assert.True(GameStart.Run(player, () => me.m_MilitaryRank == 2, 10), GameStart.Tail());
			Assert.True(GameStart.Run(player, () => me.Coin == coins - 1000, 5), GameStart.Tail());
			Assert.Equal("Sergeant", reward.nowRank.text);
			Assert.Equal("Captain", reward.nextRank.text);
			Assert.Equal(300, me.m_Prestige);
			Assert.False(reward.levelupButton.activeSelf);
			Assert.Equal(2, ServerSide().Info.military_rank);

			reward.OnTakeRewordClicked();
			Assert.True(GameStart.Run(player, () => me.m_HasTakeMilitaryRewardToday == 1, 10), GameStart.Tail());
			Assert.True(GameStart.Run(player, () => me.Diamonds == crystals - 50 + 2, 5), GameStart.Tail());
			Assert.False(reward.takeButton.activeSelf);
			Assert.True(reward.takedLabel.gameObject.activeSelf);
		}

		[Fact]
		public void PalaceLeadersAndBecomingOne()
		{
			string account = NewAccount("l44");
			Player player = GameStart.ToMain(account, "pw");
			GameObject palace = Global.GetUiManager().OpenPanel(UI_NAME.PALACE);
			Palace hall = palace.GetComponent<Palace>();
			PalaceLeader leaders = palace.GetComponentInChildren<PalaceLeader>();
			Assert.True(GameStart.Run(player, () => Game.Game.dmranks.GetLeaders() != null, 10), GameStart.Tail());
			List<Beltefen.Leader> list = Game.Game.dmranks.GetLeaders();
			Assert.True(list.Count >= 3);
			Assert.Equal(list[0].player_name, hall.m_GrandMarshalName.text);
			for (int i = 0; i < leaders.m_Leaders.Length; i++)
				Assert.Equal(i < list.Count ? list[i].player_name : string.Empty, leaders.m_Leaders[i].m_PlayerName.text);
			Assert.Equal("大元帅", leaders.m_Leaders[0].m_Title.text);
			Assert.Equal("元帅", leaders.m_Leaders[1].m_Title.text);
			Assert.Equal("rank1", leaders.m_Leaders[0].m_RankIcon.spriteName);
			Assert.Equal("0", leaders.m_MyPrestage.text);

			// A new player (below rank 6) may not become a leader: the panel itself refuses (a Knight, rank 6, is needed).
			leaders.OnBecomeLeaderClicked();
			Idle(player);
			Assert.DoesNotContain(Game.Game.dmranks.GetLeaders(), l => l.player_guid == Game.Game.player.Guid);

			// The player earns prestige and climbs to Knight (set on the server), then comes back.
			GameServer.PlayerState state = ServerSide();
			state.Info.prestige = 5000;
			state.Info.military_rank = 6;
			player = GameStart.ToMain(account, "pw");
			Assert.Equal(6, Game.Game.player.m_MilitaryRank);
			palace = Global.GetUiManager().OpenPanel(UI_NAME.PALACE);
			hall = palace.GetComponent<Palace>();
			leaders = palace.GetComponentInChildren<PalaceLeader>();
			Assert.Equal("50", leaders.m_MyPrestage.text);
			leaders.OnBecomeLeaderClicked();
			Assert.True(GameStart.Run(player, () => Game.Game.dmranks.GetLeaders() != null && Game.Game.dmranks.GetLeaders().Exists(l => l.player_guid == Game.Game.player.Guid), 10), GameStart.Tail());
			Assert.Equal(Game.Game.player.Name, hall.m_GrandMarshalName.text);
			Assert.Equal(Game.Game.player.Name, leaders.m_Leaders[0].m_PlayerName.text);
			Assert.Equal("50", leaders.m_Leaders[0].m_Prestige.text);

			// Asking again: the server refuses (already a leader), the list stays as it is.
			int count = Game.Game.dmranks.GetLeaders().Count;
			leaders.OnBecomeLeaderClicked();
			Idle(player);
			Assert.Equal(count, Game.Game.dmranks.GetLeaders().Count);
		}

		[Fact]
		public void FightValueRankingListsEachType()
		{
			Player player = GameStart.ToMain(NewAccount("f45"), "pw");
			FightValueRankListUI ui = Global.GetUiManager().OpenPanel(UI_NAME.FIGHT_VALUE_RANK_LIST).GetComponent<FightValueRankListUI>();
			// One request brings every list (fight value, coin, level, Babel, rank).
			Assert.True(GameStart.Run(player, () => ui.m_ListGridRoot.transform.childCount > 0 && Game.Game.fightvalue.GetRankListByType(RankListType.Rank) != null, 10), GameStart.Tail());
			Assert.Equal("战斗力", ui.m_Titlelabel.text);
			Game.PlayerRankList fight = Game.Game.fightvalue.GetRankListByType(RankListType.FightValue);
			AssertRows(ui, fight);
			ulong guid = Game.Game.player.Guid;
			int mine = fight.m_PlayerRankData.FindIndex(d => d.m_PlayerGuid == guid);
			Assert.Equal(mine < 0 ? "未上榜" : (mine + 1).ToString(), ui.m_RankNum.text);
			Assert.Matches("^00:0[01]:[0-5][0-9]$", ui.m_RefreshTimeLabel.text);

			ui.OnClickLevel();
			Assert.Equal("等级", ui.m_Titlelabel.text);
			AssertRows(ui, Game.Game.fightvalue.GetRankListByType(RankListType.Level));
			ui.OnClickCoin();
			Assert.Equal("金币", ui.m_Titlelabel.text);
			AssertRows(ui, Game.Game.fightvalue.GetRankListByType(RankListType.Coin));
		}

		static void AssertRows(FightValueRankListUI ui, Game.PlayerRankList list)
		{
			Assert.NotNull(list);
			Assert.Equal(list.m_PlayerRankData.Count, ui.m_ListGridRoot.transform.childCount);
			for (int i = 0; i < list.m_PlayerRankData.Count; i++)
			{
				FightValueItem row = ui.m_ListGridRoot.transform.GetChild(i).GetComponent<FightValueItem>();
				Assert.Equal((i + 1).ToString(), row.m_Rank.text);
				Assert.Equal(list.m_PlayerRankData[i].m_PlayerName, row.m_PlayerName.text);
				Assert.Equal(list.m_PlayerRankData[i].m_Value.ToString(), row.m_Value.text);
				if (i > 0)
					Assert.True(list.m_PlayerRankData[i - 1].m_Value >= list.m_PlayerRankData[i].m_Value);
			}
		}
	}
}
