// Tests of the jobs of issue 12: battle, town and map, onhook, altars, statistics, Babel, farms, boss, invasion.
using System;
using System.IO;
using Beltefen;
using Game;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class Jobs_i12
	{
		static int s_Hero = new System.Random().Next(1000, 9000);

		/// <summary>A player past the newbie guide (hero made, guide done, main-thread quests at COMMON) on the stand-in server, logged in to Main.</summary>
		static Start.Player Veteran(Action<GameServer.PlayerState> setup = null)
		{
			GameStart.Server();
			string name = "j12" + Guid.NewGuid().ToString("N").Substring(0, 8);
			GameServer.Account account = new GameServer.Account { Name = name, Password = "pw" };
			account.Player = GameServer.World.NewPlayer(account);
			GameServer.World.CreateFirstHero(account.Player, "Vet" + s_Hero++, 0, 0);
			account.Player.Info.guide_bitmap = ulong.MaxValue;
			account.Player.Info.main_thread_step = (int)SceneTriggerStep.COMMON;
			if (setup != null)
				setup(account.Player);
			lock (GameServer.World.Accounts)
				GameServer.World.Accounts[name] = account;
			return GameStart.ToMain(name, "pw");
		}

		/// <summary>Runs frames until done; a "new skill" notice that shows meanwhile is closed as the player would.</summary>
		internal static bool Until(Start.Player player, Func<bool> done, double seconds = 20)
		{
			return GameStart.Run(player, () =>
			{
				foreach (NotifyPanelSkill n in Global.GetUiRoot().GetComponentsInChildren<NotifyPanelSkill>())
					if (n.gameObject.activeInHierarchy) n.OnCloseClicked();
				return done();
			}, seconds);
		}

		static bool Noted(string text)
		{
			foreach (var e in Global.GetMainUi().m_NotifyTextUp.entries)
				if (e.text == text) return true;
			return false;
		}

		static string NewAccount() { return "b" + Guid.NewGuid().ToString("N").Substring(0, 8); }

		static BattleGround Ground() { return GameObject.FindGameObjectWithTag("BattleGround").GetComponent<BattleGround>(); }

		static T Open<T>(UI_NAME name) where T : Component { return Global.GetUiManager().OpenPanel(name).GetComponent<T>(); }

		static void Dump() { File.WriteAllText("/tmp/h-i12/log.txt", GameStart.Tail(400)); }

		/// <summary>Job 6: a map battle from SceneInfo's fight button: the field fills, heroes and monsters act through their skills, the rating and the rewards arrive.</summary>
		[Fact]
		public void MapBattleFromSceneInfo()
		{
			Start.Player player = GameStart.ToMain(NewAccount(), "pw");
			PlayerManager p = Game.Game.player;
			SceneInfo info = Open<SceneInfo>(UI_NAME.SCENE_INFO);
			info.SetScene(0);
			Assert.True(info.m_Fight.gameObject.activeSelf);
			long coin = p.Coin;
			info.OnHookFightClicked();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.SCENE_INFO));
			BattleGround ground = Ground();
			bool fought = GameStart.Run(player, () => ground.m_BattleIndex2ActorsDict.Count >= 2, 10);
			Dump();
			Assert.True(fought, GameStart.Tail());
			Assert.Equal("battle", Global.GetMainUi().GetTab());
			Assert.Equal(BattleType.MAP_FIGHT, ground.m_BattleMode);
			GainNotify gain = ground.m_battleUI.m_GainNotify;
			Assert.True(GameStart.Run(player, () => gain.m_Rating.text == "A" && p.Coin > coin, 20), GameStart.Tail());
		}
	
		/// <summary>Job 25: the boss challenge from SceneInfo: refused while the last scene is not fully explored, then two map wins explore it, the boss falls and the result screen shows.</summary>
		[Fact]
		public void BossChallengeFromSceneInfo()
		{
			// A player without the boss's first-kill box (the starter bag holds five of every box): the win is "challenge won", not "rewards".
			Start.Player player = Veteran(s =>
			{
				foreach (ulong guid in new System.Collections.Generic.List<ulong>(s.Items.Keys))
					if (GameServer.Tables.Str(GameServer.Tables.Row("t_item", "id", s.Items[guid].cfgindex), "type", string.Empty) == "box")
						s.Items.Remove(guid);
			});
			PlayerManager p = Game.Game.player;
			Until(player, () => false, 1);
			SceneInfo info = Open<SceneInfo>(UI_NAME.SCENE_INFO);
			info.SetScene(1);
			Assert.False(info.m_ChallengeBoss.gameObject.activeSelf);
			Assert.True(info.m_Condition2.gameObject.activeSelf);
			info.OnChallengeBossClicked();
			Assert.True(Noted("上一关探索度满才能挑战本关卡！"));
			for (int i = 1; i <= 2; i++)
			{
				p.GoBattle(BattleType.MAP_FIGHT, 0);
				int explored = i * 50;
				Assert.True(Until(player, () => p.m_Scene_Explored == explored, 20), GameStart.Tail());
			}
			long coin = p.Coin;
			info = Open<SceneInfo>(UI_NAME.SCENE_INFO);
			info.SetScene(1);
			info.OnChallengeBossClicked();
			Assert.True(Until(player, () => Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.BATTEL_RESULT) != null, 20), GameStart.Tail());
			Game.BattleResult result = Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.BATTEL_RESULT).GetComponent<Game.BattleResult>();
			Assert.True(Until(player, () => result.m_CommonLabel.text == "[b]挑战成功![/b]", 5), result.m_CommonLabel.text + "\n" + GameStart.Tail());
			Assert.Equal(1, p.HasDefeatedBossLevel);
			Assert.Equal(0, p.m_Scene_Explored);
			Assert.True(p.Coin > coin);
			Assert.Equal(BattleType.BOSS_CHALLENGE, Ground().m_BattleMode);
		}
	
		/// <summary>Job 26: the monster invasion: the server's invaded scene reaches DynamicSceneManager; SceneInfo's scramble
		/// fights it (a scene that is not invaded is refused), the kills fill its progress until the boss waits (DECISIVE); the
		/// next scramble is sent to the boss (RetGoingBattle, MAP_FIGHTWORLDBOSS), whose hp falls.</summary>
		[Fact]
		public void InvasionFromSceneInfo()
		{
			Start.Player player = Veteran();
			int scene = GameServer.Invasion.Scene;
			DynamicSceneManager scenes = Game.Game.scenes;
			Assert.True(Until(player, () => scenes.GetInvadeInfo() != null), GameStart.Tail());
			Assert.Equal(scene, scenes.GetInvadeInfo().sceneid);
			Assert.Equal(SceneState.INVADE, scenes.GetInvadeInfo().state);
			Assert.Equal(scene, scenes.GetInvidingScene());
			Assert.DoesNotContain("wierd thing", GameStart.Tail(400));

			Game.Game.player.GoBattle(BattleType.MAP_INVADE, scene - 1);
			Assert.True(Until(player, () => Noted("配置数据异常！")), GameStart.Tail());
			BattleGround ground = Ground();
			SceneInvadeTitle title = ground.m_battleUI.m_SceneInvadeInfo.GetComponentInChildren<SceneInvadeTitle>(true);
			for (int i = 1; i <= 2; i++)
			{
				SceneInfo info = Open<SceneInfo>(UI_NAME.SCENE_INFO);
				info.SetScene(scene);
				Assert.True(info.m_Scrumbel.gameObject.activeSelf);
				info.OnScrambleClicked();
				int kills = 3 * i;
				Assert.True(Until(player, () => scenes.GetPlayerInvadeInfo() != null && scenes.GetPlayerInvadeInfo().kill_monster == kills), GameStart.Tail());
				Assert.Equal(BattleType.MAP_INVADE, ground.m_BattleMode);
			}
			Assert.Equal(SceneState.DECISIVE, scenes.GetInvadeInfo().state);
			Assert.Equal(Game.Game.player.Name, scenes.GetInvadeInfo().kill_rk[0].player_name);
			Assert.Contains("1000/1000", title.m_Title.text);

			SceneInfo boss = Open<SceneInfo>(UI_NAME.SCENE_INFO);
			boss.SetScene(scene);
			boss.OnScrambleClicked();
			Assert.True(Until(player, () => scenes.GetInvadeInfo().boss_pro.left_bosshp == GameServer.Invasion.BossHp - GameServer.Invasion.BossHit), GameStart.Tail());
			Assert.Equal(BattleType.MAP_FIGHTWORLDBOSS, ground.m_BattleMode);
			Assert.True(Until(player, () => ground.m_battleUI.m_SceneInvadeInfo.transform.Find("State").GetComponent<UILabel>().text == "场景争夺-Boss决战", 2));
		}
	
		/// <summary>Job 28 (and job 8's reset): the battle screen's onhook report: shown, it asks RequestOnhookInfo and shows the
		/// server's BattleData for the idle battles fought; refresh asks again; reset clears it on both sides; the offline report
		/// comes with offline=1.</summary>
		[Fact]
		public void OnhookReportAfterMapBattles()
		{
			Start.Player player = Veteran();
			PlayerManager p = Game.Game.player;
			p.GoBattle(BattleType.MAP_FIGHT, 0);
			BattleGround ground = Ground();
			Assert.True(Until(player, () => ground.m_battleUI.m_GainNotify.m_Rating.text == "A"), GameStart.Tail());
			FightOnhookInfo info = ground.m_battleUI.m_OnhookInfo;
			info.gameObject.SetActive(true);
			Assert.True(Until(player, () => info.m_KillCount.text == "3"), GameStart.Tail());
			Assert.Equal("1次", info.m_FightTimes.text);
			Assert.Equal("1-Red Marsh", info.m_SceneName.text);
			Assert.True(info.m_OnhookContainer.gameObject.activeSelf);
			Assert.Equal(3, p.m_BattleData.kill_monster_count);

			p.GoBattle(BattleType.MAP_FIGHT, 0);
			Assert.True(Until(player, () => GameServer.World.Find(p.Guid).Hook.battle_time == 2), GameStart.Tail());
			info.OnRefreshClicked();
			Assert.True(Until(player, () => info.m_KillCount.text == "6" && info.m_FightTimes.text == "2次"), GameStart.Tail());

			info.Reset();
			Assert.True(Until(player, () => p.m_BattleData.kill_monster_count == 0 && info.m_KillCount.text == "0"), GameStart.Tail());
			Assert.Equal(0, GameServer.World.Find(p.Guid).Hook.kill_monster_count);

			p.m_BattleDataOffline = null;
			p.SendOnhookInfoRequest(true);
			Assert.True(Until(player, () => p.m_BattleDataOffline != null), GameStart.Tail());
		}
	
		/// <summary>Job 7: altars: a map win brings an altar into the battle screen's first slot; tapping an empty slot sends
		/// nothing; tapping the altar uses it (UseAltar): its progress shows, the altar stands on the field and the slot empties.</summary>
		[Fact]
		public void AltarFromMapWin()
		{
			Start.Player player = Veteran();
			Game.Game.player.GoBattle(BattleType.MAP_FIGHT, 0);
			BattleGround ground = Ground();
			AltarSlot[] slots = ground.m_battleUI.m_AltarSlots;
			Assert.True(Until(player, () => slots[0].m_altarid > 0), GameStart.Tail());
			int altar = slots[0].m_altarid;
			Assert.Equal(-1, slots[1].m_altarid);
			Assert.True(slots[0].m_Label.gameObject.activeSelf);

			slots[1].OnAltarClick(1);
			Until(player, () => false, 0.5);
			Assert.False(ground.m_battleUI.m_AltarProgress.gameObject.activeSelf);

			slots[0].OnAltarClick(0);
			Assert.True(Until(player, () => ground.m_battleUI.m_AltarProgress.gameObject.activeSelf && ground.m_AltarId == altar), GameStart.Tail());
			Assert.Equal(altar, ground.m_battleUI.m_AltarProgress.GetImpact());
			Assert.Equal(-1, slots[0].m_altarid);
		}
	}
}
