// Tests of the battle jobs: battle, town and map, onhook, altars, statistics, Babel, farms, boss, invasion.
using System;
using Beltefen;
using Game;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class BattleJobs
	{
		/// <summary>A player past the newbie guide (hero made, guide done, main-thread quests at COMMON) on the stand-in server, logged in to Main.</summary>
		static Start.Player Veteran(Action<GameServer.PlayerState> setup = null)
		{
			return GameStart.Veteran("j12", setup);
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

		internal static BattleGround Ground() { return GameObject.FindGameObjectWithTag("BattleGround").GetComponent<BattleGround>(); }

		internal static T Open<T>(UI_NAME name) where T : Component { return Global.GetUiManager().OpenPanel(name).GetComponent<T>(); }

		/// <summary>A map battle from SceneInfo's fight button: the field fills, heroes and monsters act through their skills, the rating and the rewards arrive;
		/// each kill pays its drop (gold and experience keyed to the monster's battle index) just before it dies, and the field shows it there.</summary>
		[Fact]
		public void MapBattleFromSceneInfo()
		{
			Start.Player player = GameStart.ToMain(NewAccount(), "pw");
			PlayerManager p = Game.Game.player;
			SceneInfo info = Open<SceneInfo>(UI_NAME.SCENE_INFO);
			info.SetScene(0);
			Assert.True(info.m_Fight.gameObject.activeSelf);
			long coin = p.Coin;
			System.Collections.Generic.List<int[]> golds = new System.Collections.Generic.List<int[]>(), exps = new System.Collections.Generic.List<int[]>();
			System.Collections.Generic.List<int> deaths = new System.Collections.Generic.List<int>();
			PlayerManager.PlayerCoinDataUpdateHandler onGold = (type, diff, param) => { if (type == CoinAddType.DropAdd) golds.Add(new[] { param, diff }); };
			PlayerManager.PlayerDataUpdateHandler onExp = (type, diff, param) => { if (type == PlayerManager.UpdateType.EXP) exps.Add(new[] { param, diff }); };
			BattleGround.BattleActorDieNotify onDie = (guid, isMonster, isBoss, config) => { if (isMonster) deaths.Add(golds.Count); };
			p.OnPlayerCoinUpdate += onGold;
			p.OnPlayerUpdate += onExp;
			Ground().onActorDie += onDie;
			int shown = Coins().Count;
			info.OnHookFightClicked();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.SCENE_INFO));
			BattleGround ground = Ground();
			bool fought = GameStart.Run(player, () => ground.m_BattleIndex2ActorsDict.Count >= 2, 10);
			Assert.True(fought, GameStart.Tail());
			Assert.Equal("battle", Global.GetMainUi().GetTab());
			Assert.Equal(BattleType.MAP_FIGHT, ground.m_BattleMode);
			// An equipment dropped in the battle (the chat's "@@addequip") flies out where the next actor dies.
			p.GameMasterCommand("addequip 1011");
			GainNotify gain = ground.m_battleUI.m_GainNotify;
			Assert.True(GameStart.Run(player, () => gain.m_Rating.text == "A" && p.Coin > coin, 20), GameStart.Tail());
			p.OnPlayerCoinUpdate -= onGold;
			p.OnPlayerUpdate -= onExp;
			Ground().onActorDie -= onDie;
			// Scene 0 (level 1, monster_gold 10): each kill pays 10 gold and 5 experience, keyed to its slot, before its death.
			Assert.NotEmpty(deaths);
			Assert.Equal(deaths.Count, golds.Count);
			for (int i = 0; i < deaths.Count; i++)
				Assert.Equal(i + 1, deaths[i]);
			Assert.All(golds, g => Assert.Equal(10, g[1]));
			Assert.All(golds, g => Assert.InRange(g[0], 10, 12));
			Assert.NotEmpty(exps);
			Assert.All(exps, e => Assert.Contains(golds, g => g[0] == e[0] && e[1] == 5));
			System.Collections.Generic.List<DropCoin> drops = Coins();
			Assert.Equal(shown + deaths.Count, drops.Count);
			Assert.All(drops.GetRange(shown, deaths.Count), d => Assert.Equal("+10 G", d.m_Count.text));
			Assert.DoesNotContain("already exist in list", GameStart.Tail(100000));
			Assert.DoesNotContain("handler for Beltefen.Dead failed", GameStart.Tail(100000));
			Assert.NotNull(Ground().transform.Find("DropBoxTemplate(Clone)"));
		}

		/// <summary>The drops the battle field has shown (clones of its coin template).</summary>
		static System.Collections.Generic.List<DropCoin> Coins()
		{
			System.Collections.Generic.List<DropCoin> l = new System.Collections.Generic.List<DropCoin>();
			foreach (Transform c in Ground().transform)
				if (c.name == "CoinTemplate(Clone)")
					l.Add(c.GetComponent<DropCoin>());
			return l;
		}
	
		/// <summary>The boss challenge from SceneInfo: refused while the last scene is not fully explored, then two map wins explore it, the boss falls and the result screen shows; the battle report counts the boss met and won.</summary>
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
			result.OnCancelClicked();
			Assert.True(Until(player, () => Ground().m_BattleMode == BattleType.MAP_FIGHT), GameStart.Tail());
			FightOnhookInfo report = Ground().m_battleUI.m_OnhookInfo;
			report.gameObject.SetActive(true);
			Assert.True(Until(player, () => report.m_MeetBossTimes.text == "1次" && report.m_WinBossTimes.text == "1次"), report.m_MeetBossTimes.text + "/" + report.m_WinBossTimes.text);
		}
	
		/// <summary>The monster invasion: the server's invaded scene reaches DynamicSceneManager; SceneInfo's scramble
		/// fights it (a scene that is not invaded is refused), the kills fill its progress until the boss waits (DECISIVE, which
		/// SceneInfo shows at once); the next scramble is sent to the boss (RetGoingBattle, MAP_FIGHTWORLDBOSS), whose hp falls;
		/// at none the scene is captured: SceneInfo offers its boss (the player has opened it, fight value 300), who falls.</summary>
		[Fact]
		public void InvasionFromSceneInfo()
		{
			int scene = 0;
			Start.Player player = Veteran(s =>
			{
				scene = GameServer.Invasion.Scene;
				s.Info.kill_boss_scene_id = scene - 1;
				s.Info.scene_explored = GameServer.Tables.Int(GameServer.Tables.Row("t_scene", "id", scene - 1), "scene_explored", 0);
				s.Actors[0].level = 3;
				GameServer.World.SetLevelStats(s.Actors[0]);
			});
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
			// The scene's state follows the player's kills in a message of its own.
			Assert.True(Until(player, () => scenes.GetInvadeInfo().state == SceneState.DECISIVE && title.m_Title.text.Contains("1000/1000")), GameStart.Tail());
			Assert.Equal(Game.Game.player.Name, scenes.GetInvadeInfo().kill_rk[0].player_name);

			SceneInfo boss = Open<SceneInfo>(UI_NAME.SCENE_INFO);
			boss.SetScene(scene);
			Assert.Equal("[ff0000]决战[-]", boss.m_State.text);
			Assert.StartsWith("决战！！", boss.m_OnhookInfo.text);
			boss.OnScrambleClicked();
			Assert.True(Until(player, () => scenes.GetInvadeInfo().boss_pro.left_bosshp == GameServer.Invasion.BossHp - GameServer.Invasion.BossHit), GameStart.Tail());
			Assert.Equal(BattleType.MAP_FIGHTWORLDBOSS, ground.m_BattleMode);
			Assert.True(Until(player, () => ground.m_battleUI.m_SceneInvadeInfo.transform.Find("State").GetComponent<UILabel>().text == "场景争夺-Boss决战", 2));

			boss = Open<SceneInfo>(UI_NAME.SCENE_INFO);
			boss.SetScene(scene);
			boss.OnScrambleClicked();
			Assert.True(Until(player, () => scenes.GetScene(scene).m_State == SceneState.CAPTURE), GameStart.Tail());
			Assert.Equal(-1, scenes.GetInvidingScene());
			Assert.True(Until(player, () => Noted("[ffff00]场景" + Game.Game.scenemgr.GetScene(scene).m_SceneName + "[-][ff0000]已经被占领，大家去挂机吧[-]")), GameStart.Tail());
			SceneInfo taken = Open<SceneInfo>(UI_NAME.SCENE_INFO);
			taken.SetScene(scene);
			Assert.Equal("[00ff00]已占领[-]", taken.m_State.text);
			Assert.False(taken.m_Scrumbel.gameObject.activeSelf);
			Assert.True(taken.m_ChallengeBoss.gameObject.activeSelf);
			taken.OnChallengeBossClicked();
			Assert.True(Until(player, () => Game.Game.player.HasDefeatedBossLevel == scene), GameStart.Tail());
		}
	
		/// <summary>The battle screen's onhook report (and the statistics' reset): shown, it asks RequestOnhookInfo and shows the
		/// server's BattleData for the idle battles fought since the login; refresh asks again; reset clears it on both sides. The offline
		/// report at the login counts the ten minutes away on scene 0 (a fight each 60 s, 3 monsters of 10 gold and 10 experience), is paid,
		/// shows on its panel and is cleared once sent.</summary>
		[Fact]
		public void OnhookReportAfterMapBattles()
		{
			ulong logout = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 600;
			long coin = 0;
			Start.Player player = Veteran(s =>
			{
				s.LogoutTime = logout;
				coin = s.Info.coin;
			});
			PlayerManager p = Game.Game.player;
			BattleData away = p.m_BattleDataOffline;
			Assert.Equal(logout, away.start_time);
			Assert.Equal(10, away.battle_time);
			Assert.Equal(30, away.kill_monster_count);
			Assert.Equal(300, away.gold_total);
			Assert.Equal(300, away.battle_exp_total);
			Assert.Equal(0, away.boss_times);
			Assert.Equal(coin + 300, GameServer.World.Find(p.Guid).Info.coin);
			OfflineOnhookInfo report = Global.GetUiManager().OpenNotify(UI_NAME.OFFLINE_ONHOOK_INFO).GetComponent<OfflineOnhookInfo>();
			Assert.StartsWith("您离开的10分", report.m_LastTime.text);
			Assert.Equal("10次", report.m_FightTimes.text);
			Assert.Equal("30", report.m_KillCount.text);
			Assert.Equal("300", report.m_Gold.text);
			Assert.Equal("60秒", report.m_FightLength.text);
			report.OnCloseClicked();
			p.GoBattle(BattleType.MAP_FIGHT, 0);
			BattleGround ground = Ground();
			Assert.True(Until(player, () => ground.m_battleUI.m_GainNotify.m_Rating.text == "A"), GameStart.Tail());
			FightOnhookInfo info = ground.m_battleUI.m_OnhookInfo;
			info.gameObject.SetActive(true);
			Assert.True(Until(player, () => info.m_KillCount.text == "3"), GameStart.Tail());
			Assert.Equal("1次", info.m_FightTimes.text);
			Assert.Equal("1-Red Marsh", info.m_SceneName.text);
			Assert.StartsWith("00:00:", info.m_LastTime.text);
			Assert.True(info.m_OnhookContainer.gameObject.activeSelf);
			Assert.Equal(3, p.m_BattleData.kill_monster_count);
			Assert.Equal(0, p.m_BattleData.boss_times);	// a map battle meets no boss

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
			Assert.Equal(0, p.m_BattleDataOffline.battle_time);
		}
	
		/// <summary>Altars: a map win brings an altar into the battle screen's first slot; tapping an empty slot sends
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

		// ---- town, world map, scene progress, town buildings ----

		static TownManager Town() { return Global.GetMainUi().transform.Find("contentTown/TownPrefab").GetComponent<TownManager>(); }

		static string Text(Transform row, string child) { return row.Find(child).GetComponent<UILabel>().text; }

		/// <summary>The town's forge levels up (RequestLavelUpBuild: level, coins and ore from t_buildlevelup) and
		/// shows its new level; the world map's scene list (one row a scene group, its MapScenes state) opens a locked
		/// group's next scene in SceneInfo and fights an open one, whose exploration shows.</summary>
		[Fact]
		public void WorldMapAndTownForge()
		{
			Start.Player player = GameStart.Veteran("m5", s =>
			{
				s.Info.level = 4;
				Beltefen.Item ore = new Beltefen.Item { guid = GameServer.World.NewGuid(), cfgindex = 101, count = 5, level = 1, market_type = MarketType.e_market_invalid };
				s.Items[ore.guid] = ore;
			});
			PlayerManager p = Game.Game.player;
			long coin = p.Coin;
			int ore = Game.Game.bag.GetItemCountByID(101);
			Town().OnForgeClicked();
			BuildLevelUp forge = GameStart.Shown<SmithingView>().m_BuildLevelUp;
			Assert.Equal("Lv.1", forge.m_BuildLevel.text);
			forge.OnClickLevelUp();
			BuildLevelUpInfo up = GameStart.Shown<BuildLevelUpInfo>();
			Assert.Equal("1级", up.m_NowBuildLevel.text);
			Assert.Equal("2级", up.m_NextBuildLevel.text);
			Assert.Equal("4", up.m_needPlayerLevl.text);
			Assert.Equal("1000", up.m_needCoins.text);
			Assert.Equal("Iron Ore[4/" + ore + "];", up.m_needItems.text);
			up.OnClickLevelUp();
			Assert.True(Until(player, () => Game.Game.onhook.GetPlayerBuilsLevel((int)BUILD_TYPE.BUILD_SMITHING) == 2), GameStart.Tail());
			Assert.True(Until(player, () => p.Coin == coin - 1000 && Game.Game.bag.GetItemCountByID(101) == ore - 4), GameStart.Tail());
			Assert.Equal("Lv.2", forge.m_BuildLevel.text);
			DialogBox tip = GameStart.Shown<DialogBox>();
			Assert.Equal("铁匠铺升级到2级", tip.mMessage.text);
			// The tip closes by itself after a second and a half.
			Assert.True(Until(player, () => tip == null, 3), GameStart.Tail());

			DynamicSceneManager scenes = Game.Game.scenes;
			Camera.main.GetComponent<MainSceneManager>().OnWorldMapClicked();
			MapPanel map = GameStart.Shown<MapPanel>();
			SceneList list = map.m_SceneList;
			Transform grid = list.m_ListGridRoot.transform;
			map.OnWorldPanel();
			Assert.False(list.gameObject.activeSelf);
			Assert.True(map.m_WorldPanel.activeSelf);
			map.OnSceneList();
			Assert.Equal(2, grid.childCount);
			Transform first = grid.Find("I_1"), second = grid.Find("I_2");
			Assert.Equal("[00ff00]已占领[-]", Text(first, "State"));
			Assert.Equal(scenes.GetStateName(scenes.GetScene(2).m_State), Text(second, "State"));
			Assert.Equal("150", Text(first, "FightValue"));
			Assert.Equal("250", Text(second, "FightValue"));
			list.OnFunctionClick(CommonDefine.eFunctionType.eChapter2);
			Assert.NotNull(grid.Find("I_7"));
			Assert.Equal(1, grid.childCount);
			list.OnFunctionClick(CommonDefine.eFunctionType.eChapter1);
			Assert.Equal(2, grid.childCount);

			// A row's boss head opens its tips.
			Assert.Equal("head_bone_lord", first.Find("Icon").GetComponent<UISprite>().spriteName);
			first.GetComponent<SceneInfoInSelectList>().OnHeadClicked();
			MonsterTips tips = GameStart.Shown<MonsterTips>();
			Assert.Equal("Bone Lord", tips.m_MonsterName.text);
			Assert.Equal("亡灵", tips.m_Type.text);
			tips.OnCloseClicked();

			// The next group's row opens the scene after the last boss beaten; the current group's row fights.
			grid.Find("I_2").GetComponent<SceneInfoInSelectList>().OnIconClicked();
			Assert.Equal(1, GameStart.Shown<SceneInfo>().m_SceneId);
			Global.GetUiManager().ClosePanel(UI_NAME.SCENE_INFO);
			grid.Find("I_1").GetComponent<SceneInfoInSelectList>().OnIconClicked();
			Assert.True(Until(player, () => !Global.GetUiManager().IsPanelOpen(UI_NAME.MAP_PANEL)), GameStart.Tail());
			Explored explored = Ground().m_battleUI.m_SceneExplored.GetComponent<Explored>();
			Assert.True(Until(player, () => explored.m_Label.text == "杀死小怪：50/100波"), explored.m_Label.text + "\n" + GameStart.Tail());
			Assert.Equal(0.5f, explored.m_Progress.fillAmount);
		}

		/// <summary>The town buildings' refusals: the upgrade screen shows a short material in red and a building at its last level;
		/// the server's refusals (player level, materials, last level) leave the level as it was with their notice; the
		/// gathering camp cannot be upgraded (no request).</summary>
		[Fact]
		public void BuildLevelUpRefusals()
		{
			// The starter bag holds no iron ore.
			Start.Player player = GameStart.Veteran("r5", s =>
			{
				s.Info.level = 3;
				s.BuildLevels[(int)BUILD_TYPE.BUILD_PHARMACY] = 3;
			});
			OnhookDataManager onhook = Game.Game.onhook;
			Town().OnForgeClicked();
			GameStart.Shown<SmithingView>().m_BuildLevelUp.OnClickLevelUp();
			BuildLevelUpInfo up = GameStart.Shown<BuildLevelUpInfo>();
			Assert.Equal("Iron Ore[4/[ff0000]0[-]];", up.m_needItems.text);
			up.OnClickLevelUp();
			Assert.True(Until(player, () => Noted("等级不足")), GameStart.Tail());
			GameServer.World.Find(Game.Game.player.Guid).Info.level = 4;
			up.OnClickLevelUp();
			Assert.True(Until(player, () => Noted("材料不足,无法升级")), GameStart.Tail());
			Assert.Equal(1, onhook.GetPlayerBuilsLevel((int)BUILD_TYPE.BUILD_SMITHING));

			Town().OnPharmcyClicked();
			BuildLevelUp pharmacy = GameStart.Shown<PharmacyView>().m_BuildLevelUp;
			Assert.Equal("已经是最大等级", pharmacy.m_LevelInfo.text);
			pharmacy.OnClickLevelUp();
			up = GameStart.Shown<BuildLevelUpInfo>();
			Assert.Equal("已经是最大等级", up.m_NextBuildLevel.text);
			Assert.Equal("无", up.m_needItems.text);
			up.OnClickLevelUp();
			Assert.True(Until(player, () => Noted("建筑已经满级")), GameStart.Tail());
			Assert.Equal(3, onhook.GetPlayerBuilsLevel((int)BUILD_TYPE.BUILD_PHARMACY));

			Town().OnGatheringClicked();
			GameStart.Shown<GatheringView>().m_BuildLevelUp.OnClickLevelUp();
			Assert.True(Noted("系统暂未开放"));
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.BUILD_LEVELUPUI));
		}

		/// <summary>The town and progress rules: a drag pans the town and its far layers follow, not while a panel is
		/// open; the exploration's next-scene button refuses until the scene is fully explored, then opens the next scene.</summary>
		[Fact]
		public void TownSlideAndExploredNext()
		{
			Start.Player player = GameStart.Veteran("t5");
			Transform middle = GameObject.FindGameObjectWithTag("TownScene").transform.Find("town_middle");
			DragRecognizer drag = GameObject.FindGameObjectWithTag("Gesture").GetComponent<DragRecognizer>();
			drag.Raise(new DragGesture { State = GestureRecognitionState.InProgress, DeltaMove = new Vector2(-50, 0) });
			Until(player, () => false, 0.3);
			drag.Raise(new DragGesture { State = GestureRecognitionState.Ended });
			float x = middle.localPosition.x;
			Assert.True(x > -1.9f && x <= 1.2f, x.ToString());
			Global.GetUiManager().OpenPanel(UI_NAME.MAP_PANEL);
			drag.Raise(new DragGesture { State = GestureRecognitionState.InProgress, DeltaMove = new Vector2(50, 0) });
			Until(player, () => false, 0.3);
			Assert.Equal(x, middle.localPosition.x);
			Global.GetUiManager().ClosePanel(UI_NAME.MAP_PANEL);

			PlayerManager p = Game.Game.player;
			p.GoBattle(BattleType.MAP_FIGHT, 0);
			Explored explored = Ground().m_battleUI.m_SceneExplored.GetComponent<Explored>();
			Assert.True(Until(player, () => p.m_Scene_Explored == 50), GameStart.Tail());
			explored.OnNextSceneClicked();
			Assert.True(Noted("探索度满就能激活下一关挑战事件！"));
			p.GoBattle(BattleType.MAP_FIGHT, 0);
			Assert.True(Until(player, () => explored.m_Label.text == "挑战boss！"), explored.m_Label.text + "\n" + GameStart.Tail());
			Assert.True(explored.m_FrameOk.gameObject.activeSelf);
			explored.OnNextSceneClicked();
			Assert.Equal(1, GameStart.Shown<SceneInfo>().m_SceneId);
		}

		// ---- battle statistics and income history ----

		/// <summary>After two map wins with two heroes (the second a sorceress, whose skills cast from her cast point) the battle screen's statistics (GetStatistics) rank the heroes'
		/// damage with the sum and the pie, a hero's tab shows its skills; clearing empties them on both sides
		/// (ResetStatistics). The onhook report's history (DATA_HISTORY) charts the gold and experience of the periods.</summary>
		[Fact]
		public void StatisticsAndIncomeHistory()
		{
			Start.Player player = GameStart.Veteran("s8", s =>
			{
				Actor second = GameServer.World.NewActor(s, 1);
				second.name = "Kara";
				s.Actors.Add(second);
				s.Team.Add(second.guid);
			});
			PlayerManager p = Game.Game.player;
			for (int i = 1; i <= 2; i++)
			{
				p.GoBattle(BattleType.MAP_FIGHT, 0);
				int won = i;
				Assert.True(Until(player, () => GameServer.World.Find(p.Guid).Hook.battle_time == won), GameStart.Tail());
			}
			Assert.DoesNotContain("IndexOutOfRange", GameStart.Tail(100000));
			Game.BattleStatistics stats = Ground().m_battleUI.m_BattleStatistics;
			stats.gameObject.SetActive(true);
			BattleStatisticsItem[] rows = stats.m_Global.m_ActorStatistics;
			Assert.True(Until(player, () => rows[2].gameObject.activeSelf), GameStart.Tail());
			// Three monsters of 60 hp a battle: the first hero kills two, the second one.
			string first = Game.Game.actors.FindActor(Game.Game.team.GetTeamMember()[0]).name;
			Assert.Equal("360（100%）", rows[0].m_Value.text);
			Assert.Equal("1." + first, rows[1].m_ActorName.text);
			Assert.Equal("240（66.7%）", rows[1].m_Value.text);
			Assert.Equal("2.Kara", rows[2].m_ActorName.text);
			Assert.Equal("120（33.3%）", rows[2].m_Value.text);
			Assert.Equal(0.5f, rows[2].m_BattleGround.fillAmount);
			Assert.Equal(new System.Collections.Generic.List<float> { 240, 120 }, stats.m_Global.m_PieGraph.sliceValues);
			stats.m_Global.ShowAttackTimes();
			Assert.Equal("8", rows[1].m_Value.text);

			stats.ShowActor1();
			BattleStatisticsItem[] skills = stats.m_Actor.m_SkillStatistics;
			Until(player, () => false, 0.2);
			Assert.True(skills[1].gameObject.activeSelf);
			Assert.False(skills[2].gameObject.activeSelf);
			stats.m_Actor.ShowTimes();
			Assert.StartsWith("8（", skills[1].m_Value.text);

			stats.ShowGlobal();
			stats.OnClearDataClicked();
			Assert.False(rows[0].gameObject.activeSelf);
			Assert.False(skills[1].gameObject.activeSelf);
			Assert.False(stats.m_Global.m_PieGraph.gameObject.activeSelf);
			stats.OnRefreshClicked();
			Assert.True(Until(player, () => rows[0].gameObject.activeSelf), GameStart.Tail());
			Assert.Equal("0（100%）", rows[0].m_Value.text);

			FightOnhookInfo onhook = Ground().m_battleUI.m_OnhookInfo;
			onhook.gameObject.SetActive(true);
			Assert.True(Until(player, () => p.m_BattleData != null && p.m_BattleData.battle_time == 2), GameStart.Tail());
			onhook.OnHistoryClicked();
			DataHistory history = GameStart.Shown<DataHistory>();
			WMG_Series series = history.m_Graph.lineSeries[0].GetComponent<WMG_Series>();
			Assert.Equal("10分钟内金币获取效率", history.m_Title.text);
			Assert.Equal(10, series.pointValues.Count);
			Assert.Equal(p.m_BattleData.gold, Sum(series));
			Assert.True(series.pointValues[9].y > 0);
			Assert.Equal(11, history.m_Graph.xAxisLabels.Count);
			history.OnExpClicked();
			history.On5MinutesClicked();
			Assert.Equal("50分钟内经验获取效率", history.m_Title.text);
			Assert.Equal(10, series.pointValues.Count);
			Assert.Equal(p.m_BattleData.battle_exp, Sum(series));
			history.m_OddLabel.value = true;
			history.OnOddLabelToogled();
			Assert.True(series.showOddNumberOnly);
		}

		static long Sum(WMG_Series series)
		{
			long sum = 0;
			foreach (Vector2 v in series.pointValues)
				sum += (long)v.y;
			return sum;
		}
	}
}
