// Tests of the tower jobs: the Babel tower and the bonus farms.
using System;
using Beltefen;
using Game;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class TowerJobs
	{
		static int Noted(string text)
		{
			int n = 0;
			foreach (var e in Global.GetMainUi().m_NotifyTextUp.entries)
				if (e.text == text) n++;
			return n;
		}

		static Game.BattleResult Result() { GameObject go = Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.BATTEL_RESULT); return go == null ? null : go.GetComponent<Game.BattleResult>(); }

		/// <summary>The tower screen on its floor tab, as the town's tower building opens it (TownManager.OnBabelClicked), once its list has scrolled into view.</summary>
		static BabelInfo OpenBabel(Start.Player player)
		{
			BabelInfo babel = BattleJobs.Open<BabelInfo>(UI_NAME.BABEL_INFO);
			babel.OnFightTabClicked();
			return Floors(player, babel);
		}

		/// <summary>Runs frames until the screen has rebuilt its floor list (in its Update) and scrolled it into view.</summary>
		static BabelInfo Floors(Start.Player player, BabelInfo babel)
		{
			int frames = 0;
			Assert.True(BattleJobs.Until(player, () => ++frames > 1 && babel.m_ListGridRoot.gameObject.activeSelf && babel.m_ListGridRoot.transform.childCount == 3, 5), GameStart.Tail());
			return babel;
		}

		static HellDoorItem Door(BabelInfo babel, int floor) { return babel.m_ListGridRoot.transform.Find("I_" + floor).GetComponent<HellDoorItem>(); }

		/// <summary>A farm's screen as the town's farm building opens it (TownManager.OnCowFarmClicked / OnRainBowFarmClicked).</summary>
		internal static FarmInfo OpenFarm(UI_NAME name)
		{
			FarmInfo farm = BattleJobs.Open<FarmInfo>(name);
			farm.OnShow(name);
			return farm;
		}

		/// <summary>The tower's floors (a locked and a not yet reachable floor refused), floor 1's monsters, a difficulty
		/// raised once (twice is refused), the fight, and the result: floor, tokens and the floor's difficulty shown on the list.</summary>
		[Fact]
		public void BabelFloorFight()
		{
			Start.Player player = GameStart.Veteran("j12b", s => s.Info.kill_boss_scene_id = 1);
			PlayerManager p = Game.Game.player;
			long tokens = p.BabelToken;
			BabelInfo babel = OpenBabel(player);
			Assert.Equal("可挑战", Door(babel, 1).m_StateLabel.text);
			Assert.Equal("已解锁", Door(babel, 2).m_StateLabel.text);
			Assert.Equal("未解锁", Door(babel, 3).m_StateLabel.text);
			Assert.True(Door(babel, 3).m_Lock.gameObject.activeSelf);
			Assert.Equal("3", babel.m_WeekLeftTimes.text);

			Door(babel, 3).OnClicked();
			Assert.Equal(1, Noted("通关" + Game.Game.scenemgr.GetScene(2).m_SceneName + "后解锁"));
			Door(babel, 2).OnClicked();
			Assert.Equal(1, Noted("只有通过上一层,才能挑战该层！"));
			Assert.False(babel.m_InfoPanel.gameObject.activeSelf);

			Door(babel, 1).OnClicked();
			Assert.True(babel.m_InfoPanel.gameObject.activeSelf);
			Assert.Equal("地狱之门第1层", babel.m_FloorName.text);
			Assert.Equal(3, babel.m_MonsterList.m_ListGridRoot.transform.childCount);
			Assert.Equal("0", babel.m_MonsterDifficult.text);
			Assert.Equal("10", babel.m_MedalValor.text);
			babel.OnAddDifficult();
			babel.OnAddDifficult();
			Assert.Equal(1, Noted("只有通过上一难度,才能挑战该难度！"));
			Assert.Equal("1", babel.m_MonsterDifficult.text);
			Assert.Equal("5", babel.m_MedalValor.text);

			babel.OnGoBabelClicked();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.BABEL_INFO));
			Assert.True(BattleJobs.Until(player, () => Result() != null && Result().m_CommonLabel.text == "[b]通关成功![/b]"), GameStart.Tail());
			Assert.Equal(BattleType.BABEL_FIGHT, BattleJobs.Ground().m_BattleMode);
			Assert.Equal(1, p.BabelFloor);
			Assert.Equal(tokens + 5, p.BabelToken);
			Assert.Equal(1, p.m_BattleDifficultData[1]);
			Assert.Equal(2, p.BabelChallengeTimes);

			Result().OnContinueClicked();
			Assert.True(Global.GetUiManager().IsPanelOpen(UI_NAME.BABEL_INFO));
			babel = Floors(player, Global.GetUiManager().OpenPanel(UI_NAME.BABEL_INFO).GetComponent<BabelInfo>());
			Assert.Equal("已通关", Door(babel, 1).m_StateLabel.text);
			Assert.Equal("已经挑战过的最大难度:1", Door(babel, 1).m_Hard.text);
			Assert.Equal("可挑战", Door(babel, 2).m_StateLabel.text);
			Assert.Equal((tokens + 5).ToString(), babel.m_BraveToken.text);
			Assert.Equal("2", babel.m_WeekLeftTimes.text);
		}

		/// <summary>The tower's rules: the floors' best difficulties arrive packed at login (eight floors a word); a cleared floor
		/// starts one above its best and a repeat at a won difficulty pays half, as the screen previews and the server pays;
		/// with no attempt left the screen refuses, and the server refuses a difficulty two above the best.</summary>
		[Fact]
		public void BabelRepeatAndRefusals()
		{
			Start.Player player = GameStart.Veteran("j12b", s =>
			{
				s.Info.kill_boss_scene_id = 2;
				s.Info.babel_floor = 2;
				s.BabelDifficult[1] = 3;
				s.BabelDifficult[2] = 1;
				s.BabelDifficult[9] = 2;
				s.Info.babel_challenge_times = s.Day.babel_challenge_times = 1;
			});
			PlayerManager p = Game.Game.player;
			Assert.Equal(3, p.m_BattleDifficultData[1]);
			Assert.Equal(1, p.m_BattleDifficultData[2]);
			Assert.Equal(0, p.m_BattleDifficultData[8]);
			Assert.Equal(2, p.m_BattleDifficultData[9]);
			BabelInfo babel = OpenBabel(player);
			Assert.Equal("已经挑战过的最大难度:3", Door(babel, 1).m_Hard.text);
			Assert.Equal("可挑战", Door(babel, 3).m_StateLabel.text);

			Door(babel, 1).OnClicked();
			Assert.Equal("4", babel.m_MonsterDifficult.text);
			Assert.Equal("5", babel.m_MedalValor.text);
			babel.OnSubtractDifficult();
			Assert.Equal("3", babel.m_MonsterDifficult.text);
			Assert.Equal("2", babel.m_MedalValor.text);
			long tokens = p.BabelToken;
			babel.OnGoBabelClicked();
			Assert.True(BattleJobs.Until(player, () => Result() != null && Result().m_CommonLabel.text == "[b]通关成功![/b]"), GameStart.Tail());
			Assert.Equal(tokens + 2, p.BabelToken);
			Assert.Equal(2, p.BabelFloor);
			Assert.Equal(3, p.m_BattleDifficultData[1]);
			Assert.Equal(0, p.BabelChallengeTimes);

			Result().OnContinueClicked();
			babel = Floors(player, Global.GetUiManager().OpenPanel(UI_NAME.BABEL_INFO).GetComponent<BabelInfo>());
			Door(babel, 3).OnClicked();
			babel.OnGoBabelClicked();
			Assert.Equal(1, Noted("亲，挑战次数不足，休息下明日再战吧！"));
			Assert.True(Global.GetUiManager().IsPanelOpen(UI_NAME.BABEL_INFO));

			GameServer.World.Find(p.Guid).Day.babel_challenge_times = 1;
			p.GoBabel(2, 3);
			Assert.True(BattleJobs.Until(player, () => Noted("只有通过上一难度,才能挑战该难度！") == 1), GameStart.Tail());
			Assert.Equal(1, GameServer.World.Find(p.Guid).Day.babel_challenge_times);
		}

		/// <summary>The cow farm's screen (monsters, boss, the four difficulties' rewards, attempts left); the hard
		/// difficulty is refused below its level; the normal one is fought and won: the result counts the attempt, the screen
		/// shows one attempt less, and closing it on the battle tab sends the team back to the map (GoStartBattle).</summary>
		[Fact]
		public void CowFarmFight()
		{
			// A player and hero at level 10: the farm's 500 experience levels neither up (no level-up pop-ups before the result);
			// the Cow King challenge taken before (its notice would show before the result).
			Start.Player player = GameStart.Veteran("j12b", s =>
			{
				s.Info.challenge_bitmap = s.Info.challenge_reward_bitmap = 1;
				s.Info.level = 10;
				foreach (Actor a in s.Actors)
					a.level = 10;
			});
			PlayerManager p = Game.Game.player;
			FarmInfo farm = OpenFarm(UI_NAME.COW_FARM_INFO);
			Assert.Equal("[b]奶牛关[-]", farm.m_TitleName.text);
			Assert.Equal("2", farm.m_Times.text);
			Assert.Equal("500经验", farm.m_Drop[0].text);
			Assert.Equal("2000经验", farm.m_Drop[3].text);
			Assert.NotNull(farm.m_MonsterList.m_ListGridRoot.transform.Find("I_201"));
			Assert.Equal(Game.Game.MonsterTypemgr.GetMonsterType(3001).m_icon, farm.m_BossIcon.spriteName);

			farm.OnHardChallengeClick();
			Assert.Equal(1, Noted("等级不足！25级才能开启该难度挑战！"));
			Assert.True(Global.GetUiManager().IsPanelOpen(UI_NAME.COW_FARM_INFO));

			farm.OnCommonChallengeClick();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.COW_FARM_INFO));
			Assert.True(BattleJobs.Until(player, () => Result() != null && Result().m_CommonLabel.text == "[b]通关成功![/b]"), GameStart.Tail());
			Assert.Equal(BattleType.COW_FARM, BattleJobs.Ground().m_BattleMode);
			Assert.Equal("[b]继续屠牛[/b]", Result().m_ContinueButton.transform.Find("Label").GetComponent<UILabel>().text);
			Assert.Equal(1, p.m_cow_count);
			Assert.Equal(500, p.m_getExp);
			Assert.True(p.m_killCount > 0);

			Result().OnContinueClicked();
			farm = Global.GetUiManager().OpenPanel(UI_NAME.COW_FARM_INFO).GetComponent<FarmInfo>();
			Assert.Equal("1", farm.m_Times.text);
			farm.OnCloseClicked();
			Assert.True(BattleJobs.Until(player, () => BattleJobs.Ground().m_BattleMode == BattleType.MAP_FIGHT), GameStart.Tail());
		}

		/// <summary>The farms' rules: the rainbow farm pays its coins and has one attempt a day (VIP 1 adds none): once used, the
		/// screen refuses, and a request sent anyway is refused by the server too (E_LIMIT_COUNT), as is a difficulty above the
		/// player's level.</summary>
		[Fact]
		public void RainbowFarmLimits()
		{
			Start.Player player = GameStart.Veteran("j12b", s => s.Info.vip_level = 1);
			PlayerManager p = Game.Game.player;
			FarmInfo farm = OpenFarm(UI_NAME.RAINBOW_FARM_INFO);
			Assert.Equal("[b]彩虹关[-]", farm.m_TitleName.text);
			Assert.Equal("1", farm.m_Times.text);
			Assert.Equal("1000金币", farm.m_Drop[0].text);
			long coin = p.Coin;
			farm.OnCommonChallengeClick();
			Assert.True(BattleJobs.Until(player, () => Result() != null && Result().m_CommonLabel.text == "[b]通关成功![/b]"), GameStart.Tail());
			Assert.Equal(BattleType.RAIN_BOW_FARM, BattleJobs.Ground().m_BattleMode);
			Assert.Equal(1, p.m_rainbow_count);
			Assert.Equal(1000, p.m_getCoin);
			Assert.Equal(coin + 1000, p.Coin);

			Result().OnContinueClicked();
			farm = Global.GetUiManager().OpenPanel(UI_NAME.RAINBOW_FARM_INFO).GetComponent<FarmInfo>();
			Assert.Equal("0", farm.m_Times.text);
			farm.OnCommonChallengeClick();
			Assert.Equal(1, Noted("今日挑战次数已经用完！"));
			Assert.True(Global.GetUiManager().IsPanelOpen(UI_NAME.RAINBOW_FARM_INFO));

			Game.Game.network.Send(new GoRainBowFarm { activity_id = 100 });
			Assert.True(BattleJobs.Until(player, () => Noted("今日挑战次数已经用完！") == 2), GameStart.Tail());
			Game.Game.network.Send(new GoCowFarm { activity_id = 1 });
			Assert.True(BattleJobs.Until(player, () => Noted("等级不足！") == 1), GameStart.Tail());
			Assert.Equal(1, GameServer.World.Find(p.Guid).Day.rain_bow_farm_count);
			Assert.Equal(0, GameServer.World.Find(p.Guid).Day.cow_farm_count);
		}
	}
}
