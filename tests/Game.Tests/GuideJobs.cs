// Tests of the guide jobs: newbie guide and dialogue (46), settings and sound (47), asset download and client update (49), analytics (52), and the table load of the start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using DarkTonic.MasterAudio;
using Game;
using GameServer;
using Start;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class GuideJobs
	{
		static string NewAccount()
		{
			return "t17" + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		static PlayerState ServerPlayer(string account)
		{
			lock (World.Accounts)
				return World.Accounts[account].Player;
		}

		static bool Logged(string text)
		{
			return GameStart.Tail(100000).Contains(text);
		}

		// After the start's first guide (story, dialogue, naming, the first hero) the main-thread guide points at the
		// battle tab; a click on it saves the team, starts the first battle held for the scripted scene, plays the scene,
		// then a dialogue asks, the next guide lets the battle run and explains it tip by tip, and the main thread goes on.
		[Fact]
		public void NewbieGuideFromMainToTheFirstBattle()
		{
			string account = NewAccount();
			Player player = GameStart.ToMain(account, "pw");
			PlayerState server = ServerPlayer(account);
			Assert.True(GameStart.Run(null, () => (server.Info.guide_bitmap & 1UL) != 0, 10), GameStart.Tail());

			NewbieGuide guide = Global.GetNewbieGuide();
			Assert.True(GameStart.Run(null, () => guide.IsGuideRunning(Beltefen.NewbieGuideContent.GUIDE_START_ON_HOOK), 10), GameStart.Tail());
			Transform main = Global.GetMainUi().transform;
			Mask mask = main.Find("NewbieMask").GetComponent<Mask>();
			// The tips are typed a character at a time.
			Assert.True(GameStart.Run(null, () => mask.m_Mask.activeSelf && mask.m_TipsText.text == "点击[00ff00]战斗[-]分页，可以看到战斗情况。", 10), mask.m_TipsText.text);
			Assert.True(Global.GetMainUi().m_MuteNotify);

			// A click beside the highlighted tab does nothing; the battle tab moves the guide on.
			lock (server.Team) server.Team.Clear();
			main.Find("MainFrame/Outline/Tab/tabTown").gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			GameStart.Run(null, () => false, 0.3);
			Assert.Empty(server.Team);
			Assert.False(server.BattlePaused);
			main.Find("MainFrame/Outline/Tab/tabBattle").gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Assert.True(GameStart.Run(null, () => server.BattlePaused && server.Team.Count == 1, 10), GameStart.Tail());
			Assert.Equal(Game.Game.player[0], server.Team[0]);
			BattleUi battleUi = main.Find("contentBattle/Battle/BattleBaseUiPanel/Container/BattleUI").GetComponent<BattleUi>();
			Assert.True(battleUi.m_MovieMask.activeSelf);
			Assert.True(GameStart.Run(null, () => mask.m_TipsText.text == "剧情模式下你是不能操作的，看看他们的表演吧", 10), mask.m_TipsText.text);

			// The scripted scene ends, the guide is done (bit 1 on the server), dialogue 5 asks, the player says yes and
			// the next guide lets the held battle run.
			Assert.True(GameStart.Run(player, () => (server.Info.guide_bitmap & 2UL) != 0, 60), GameStart.Tail());
			Assert.False(mask.m_TipsBoard.activeSelf);
			Assert.True(GameStart.Run(player, () => !server.BattlePaused, 30), GameStart.Tail());
			Assert.True(Logged("player: dialogue: \"A boss awaits. Are you ready?\""), GameStart.Tail());
			Assert.True(Logged("player: dialogue: yes"), GameStart.Tail());

			// The running battle explained: each tip waits for a click on the mask; then the guide is done (bit 20 on
			// the server) and the explored bar's module is open.
			string[] tips = { "这是你在战场上自动战斗的英姿", "这里是你当前金币的数量", "随着战斗的进行，金币和经验都会涨起来",
				"当然，涨的速度跟你的战斗效率相关", "你越强大，杀怪越快，赚钱赚经验就越快", "这是你的征途，一关一关往下推就好了",
				"战斗过程虽然是自动的，但是你也需要观察，以确定是否要调整装备和技能",
				"头上冒出的数字，白色的是受到的普攻伤害，[ffff00]黄色[-]的是技能伤害，[00ff00]绿色[-]是回复的血量",
				"绿色的圈是你的血量，小心别让自己挂了", "这里显示了你在当前场景的探索度", "当探索度满了之后，就可以去下一个场景挂机了",
				"说得差不多了，我们开始专心的杀怪升级吧" };
			foreach (string tip in tips)
			{
				Assert.True(GameStart.Run(player, () => mask.m_TipsText.text == tip && mask.m_TransparentMask.gameObject.activeSelf, 10), tip + " / " + mask.m_TipsText.text + "\n" + GameStart.Tail());
				Assert.True(guide.IsGuideRunning(Beltefen.NewbieGuideContent.GUIDE_START_ON_HOOK2));
				mask.m_TransparentMask.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			}
			Assert.True(GameStart.Run(player, () => (server.Info.guide_bitmap & (1UL << 20)) != 0, 10), GameStart.Tail());
			Assert.False(guide.IsGuideRunning());
			Assert.False(mask.m_Mask.activeSelf);
			Assert.True(Game.Game.player.m_ModuleOpener.GetIsOk(ModuleOpener.ModuleNameOfGame.EXPLORED));
			Assert.DoesNotContain("exception got for newbie guide", GameStart.Tail(100000));
			// The main thread moves on to the first boss's equipment step.
			Assert.True(GameStart.Run(player, () => server.Info.main_thread_step == (int)SceneTriggerStep.EQUIPMENT1, 10), GameStart.Tail());
		}

		// A player who left after the first battle's scene (guide bit 1) but before its explanation (bit 20) is asked
		// dialogue 5 again at the next login, and the explanation follows.
		[Fact]
		public void NewbieGuideGoesOnAtTheNextLogin()
		{
			Player player = GameStart.Veteran("g1", s => { s.Info.guide_bitmap = 3; s.Info.main_thread_step = (int)SceneTriggerStep.START; });
			NewbieGuide guide = Global.GetNewbieGuide();
			Assert.True(GameStart.Run(player, () => guide.IsGuideRunning(Beltefen.NewbieGuideContent.GUIDE_START_ON_HOOK2), 20), GameStart.Tail());
		}

		static List<string> Rows(UIGrid grid, string label)
		{
			List<string> rows = new List<string>();
			foreach (Transform row in grid.GetChildList())
				rows.Add(row.Find(label).GetComponent<UILabel>().text + (row.Find("Button").gameObject.activeSelf ? "" : " (no button)"));
			return rows;
		}

		// Help: the help list's two tabs, a row that opens where a resource comes from, and the rules panel.
		[Fact]
		public void HelpListsAndRules()
		{
			GameStart.Veteran("t17");
			UiManager ui = Global.GetUiManager();
			// As the town's help button does.
			HelpInfoList help = ui.OpenPanel(UI_NAME.HELPINFOLIST, true).GetComponent<HelpInfoList>();
			help.OnIWantTabClicked();
			Assert.True(GameStart.Run(null, () => help.m_ListGridRoot.transform.childCount == 11, 5), GameStart.Tail());
			Assert.True(help.m_IwantTab.value);
			Assert.Equal("宝石获取", Rows(help.m_ListGridRoot, "Info")[0]);
			Assert.Equal("金币获取", Rows(help.m_ListGridRoot, "Info")[8]);

			// The gold row: where gold comes from; the set equipment row has a row that goes nowhere.
			help.m_ListGridRoot.transform.Find("I_eGoldGet").GetComponent<TipsInList>().OnClicked();
			Assert.True(ui.IsPanelOpen(UI_NAME.HELP_TIPS));
			Assert.True(ui.IsPanelOpen(UI_NAME.HELPINFOLIST));
			HelpTips tips = ui.OpenPanel(UI_NAME.HELP_TIPS, false).GetComponent<HelpTips>();
			Assert.Equal(new string[] { "彩虹关", "商城", "悬赏任务" }, Rows(tips.m_ListGridRoot, "Text").ToArray());
			help.m_ListGridRoot.transform.Find("I_eEquipGet").GetComponent<TipsInList>().OnClicked();
			Assert.Equal(new string[] { "赌博商店", "地狱商店", "荣誉商店", "场景挂机 (no button)" }, Rows(tips.m_ListGridRoot, "Text").ToArray());
			tips.OnCloseClicked();
			Assert.False(ui.IsPanelOpen(UI_NAME.HELP_TIPS));

			// "I can": only what the player can do now; the same tab again does not rebuild the list.
			help.OnICanTabClicked();
			GameStart.Run(null, () => false, 0.2);
			Assert.True(help.m_IcanTab.value);
			Assert.Null(help.m_ListGridRoot.transform.Find("I_eGoldGet"));
			Transform[] before = help.m_ListGridRoot.GetChildList().ToArray();
			help.OnICanTabClicked();
			GameStart.Run(null, () => false, 0.2);
			Assert.Equal(before, help.m_ListGridRoot.GetChildList().ToArray());
			help.OnCloseClicked();
			Assert.False(ui.IsPanelOpen(UI_NAME.HELPINFOLIST));

			// The rules, from the buttons that carry a rule type; one without a type opens nothing.
			GameObject button = new GameObject("RuleButton");
			RuleTipsTrigger trigger = button.AddComponent<RuleTipsTrigger>();
			trigger.OnClick();
			Assert.False(ui.IsPanelOpen(UI_NAME.RULE_TIPS));
			Assert.True(Logged("not initialized rule tips"), GameStart.Tail());
			trigger.m_TipsType = RuleTips.RuleType.e_Scene_State;
			trigger.OnClick();
			RuleTips rules = ui.OpenPanel(UI_NAME.RULE_TIPS, false).GetComponent<RuleTips>();
			Assert.Equal(5, rules.m_Textlist.paragraphs.Count);
			Assert.Equal("[ffff00]场景状态[-]", rules.m_Textlist.paragraphs[0]);
			trigger.m_TipsType = RuleTips.RuleType.e_PVP_BOARD;
			trigger.OnClick();
			Assert.Equal("[ffff00]奖励发放[-]", rules.m_Textlist.paragraphs[0]);
			Assert.Contains("首次进入传奇段位获得钻石奖励:[00ff00]2000[-]", rules.m_Textlist.paragraphs);
			rules.OnCloseClicked();
			Assert.False(ui.IsPanelOpen(UI_NAME.RULE_TIPS));
		}

		// Dialogue: lines typed a character at a time (a click finishes the typing, the next one moves on), the
		// "#0" speaker is the first hero, a choice line waits for its button, an unknown group closes at once.
		[Fact]
		public void DialogueLinesChoicesAndSpeakers()
		{
			GameStart.Veteran("t17");
			UiManager ui = Global.GetUiManager();
			DialogueUI d = ui.OpenNotify(UI_NAME.DIALOGUE).GetComponent<DialogueUI>();
			int ended = 0;
			d.ShowUI(3);
			d.OnPlayEnd += () => ended++;
			Assert.True(GameStart.Run(null, () => d.gameObject.activeInHierarchy && d.m_Content.text.Length > 0, 5), GameStart.Tail());
			Assert.NotEqual("Welcome to the camp hero.", d.m_Content.text);
			d.OnClicked();
			Assert.Equal("Welcome to the camp hero.", d.m_Content.text);
			Assert.True(d.m_Hand.activeSelf);
			d.OnClicked();
			Assert.True(GameStart.Run(null, () => d.m_Content.text == "Where are the imps?", 5), d.m_Content.text);
			// "#0": the hero who joined first; its portrait shows on the left.
			Assert.Equal(Game.Game.actors.FindActor(Game.Game.player[0]).name, d.m_ActorNameL.text);
			Assert.Equal(0, ended);
			d.OnClicked();
			Assert.Equal(1, ended);
			Assert.True(GameStart.Run(null, () => !d.gameObject.activeInHierarchy, 5));

			// A question: the hand is hidden and clicks do not move on; "no" answers and closes.
			d = ui.OpenNotify(UI_NAME.DIALOGUE).GetComponent<DialogueUI>();
			d.ShowUI(5);
			bool? answer = null;
			d.OnButtonClicked += yes => answer = yes;
			d.OnPlayEnd += () => ended++;
			Assert.True(GameStart.Run(null, () => d.gameObject.activeInHierarchy && d.m_Content.text.Length > 0, 5), GameStart.Tail());
			d.OnClicked();
			d.OnClicked();
			Assert.Equal("A boss awaits. Are you ready?", d.m_Content.text);
			Assert.True(d.m_YesButton.gameObject.activeSelf);
			Assert.False(d.m_Hand.activeSelf);
			Assert.Equal(1, ended);
			d.OnNoClicked();
			Assert.False(answer.Value);
			Assert.Equal(2, ended);

			// A group the table does not have.
			Assert.True(GameStart.Run(null, () => !d.gameObject.activeInHierarchy, 5));
			d = ui.OpenNotify(UI_NAME.DIALOGUE).GetComponent<DialogueUI>();
			d.OnPlayEnd += () => ended++;
			d.ShowUI(99);
			Assert.Equal(3, ended);
			Assert.True(Logged("can not find dialogue group 99"), GameStart.Tail());
		}

		// Level-up tips: between the main-thread steps the guide shows the queued level-up of a hero (GM alvup):
		// its row tells the levels and the attribute gains; a second level-up while it shows updates the same row.
		[Fact]
		public void GuiderLevelUpTipsShowTheHeroesLevelUps()
		{
			// A player at main-thread step 1 whose first boss is still ahead: the guide drains its pop-ups each frame.
			GameStart.Veteran("t17", p => p.Info.main_thread_step = 1);
			UiManager ui = Global.GetUiManager();
			Game.Game.player.GameMasterCommand("alvup 1");
			GuiderLevelUpTips tips = null;
			Assert.True(GameStart.Run(null, () =>
			{
				GameObject go = ui.GetCurrentOpenedNotify(UI_NAME.GUIDER_LVUP_TIPS);
				tips = go == null ? null : go.GetComponent<GuiderLevelUpTips>();
				return tips != null && tips.gameObject.activeInHierarchy && tips.m_ListGridRoot.transform.childCount == 1;
			}, 10), GameStart.Tail());
			ActorLvUpInfoInList row = tips.m_ListGridRoot.transform.GetChild(0).GetComponent<ActorLvUpInfoInList>();
			ActorData hero = Game.Game.actors.FindActor(Game.Game.player[0]);
			Assert.Equal(hero.name, row.m_ActorName.text);
			Assert.Equal("bar_head", row.m_Head.spriteName);
			Assert.Equal("1->2", row.m_AttriInfo1.text);
			Assert.Equal("力量", row.m_AttriInfo2Title.text);
			Assert.Equal("+2", row.m_AttriInfo2.text);   // t_actor_attribute: Strength 14 at level 1, 16 at level 2
			Assert.False(tips.m_Left.gameObject.activeSelf);

			Game.Game.player.GameMasterCommand("alvup 1");
			Assert.True(GameStart.Run(null, () => tips.m_ListGridRoot.transform.childCount == 1
				&& tips.m_ListGridRoot.transform.GetChild(0).GetComponent<ActorLvUpInfoInList>().m_AttriInfo1.text == "1->3", 10), GameStart.Tail());
			tips.OnCloseClicked();
			Assert.Null(ui.GetCurrentOpenedNotify(UI_NAME.GUIDER_LVUP_TIPS));
			Assert.Empty(tips.m_ActorGuidOldLevel);
		}

		static void CopyTree(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string f in Directory.GetFiles(from))
				File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
			foreach (string d in Directory.GetDirectories(from))
				CopyTree(d, Path.Combine(to, Path.GetFileName(d)));
		}

		static void Replace(string file, string from, string to)
		{
			string text = File.ReadAllText(file);
			Assert.Contains(from, text);
			File.WriteAllText(file, text.Replace(from, to));
		}

		static DialogBox OnScreenDialog()
		{
			foreach (DialogBox box in Global.GetUiRoot().GetComponentsInChildren<DialogBox>())
				if (box.gameObject.activeInHierarchy) return box;
			return null;
		}

		// A server with a newer client asks the SDK to update; a server with a changed bundle shows the download
		// notice and the bundle is downloaded before Init; a login refused for its version offers the new client.
		[Fact]
		public void ClientUpdateAndBundleDownload()
		{
			GameStart.Server();
			string www = Path.Combine(Path.GetTempPath(), "t17-www-" + Guid.NewGuid().ToString("N").Substring(0, 8));
			CopyTree(Path.Combine(Scenes.FindRepoRoot(), "assets", "www"), www);
			string served = Path.Combine(www, "v1.0.0.0");
			string bundles = Path.Combine(served, "AssetBundles", "Android");
			int port = HttpFiles.Start(IPAddress.Loopback, 0, www);
			string standIn = Environment.GetEnvironmentVariable("GAME_HTTP_HOST");
			Environment.SetEnvironmentVariable("GAME_HTTP_HOST", "127.0.0.1:" + port);
			try
			{
				// A newer client (code 2000 > 1.0.0 = 1000): the SDK is asked to update, the game stays in the download scene.
				Replace(Path.Combine(served, "version_json.txt"), "version_name,0.1.29\nversion_code,129", "version_name,2.0.0\nversion_code,2000");
				PlatformSdk.Calls.Clear();
				Player player = GameStart.Begin(NewAccount(), "pw");
				Assert.True(GameStart.Run(player, () => PlatformSdk.Calls.Exists(c => c.StartsWith("CCJ_UpdatePlayer")), 20), GameStart.Tail());
				Assert.Contains("CCJ_UpdatePlayer(com.example.game,game.apk,2.0.0,2000,0,0)", PlatformSdk.Calls);
				GameStart.Run(player, () => false, 1);
				Assert.Equal(string.Empty, Application.loadedLevelName ?? string.Empty);
				// The installer needs Android: here it only logs its failure.
				Game.Game.framework.InstallUpdate("/tmp/none.apk");
				Assert.True(Logged("java.lang.ClassNotFoundException: java.io.File"), GameStart.Tail());

				// A version file of the wrong shape (5 lines) is logged and the start goes on without an update.
				File.WriteAllText(Path.Combine(served, "version_json.txt"), "package,com.example.game\napk,game.apk\nversion_name,2.0.0\nversion_code,2000\nforced_update,0");
				PlatformSdk.Calls.Clear();
				player = GameStart.Begin(NewAccount(), "pw");
				Assert.True(GameStart.Run(player, () => Application.loadedLevelName == "Login", 30), GameStart.Tail());
				Assert.True(Logged("Something Wrong Happened in ServerVersionFile"), GameStart.Tail());
				Assert.DoesNotContain(PlatformSdk.Calls, c => c.StartsWith("CCJ_UpdatePlayer"));

				// No version file on the server: the check fails, the screen says so and the start stops there.
				string versionFile = Path.Combine(bundles, "asset_bundle_version.txt");
				File.Move(versionFile, versionFile + ".away");
				player = GameStart.Begin(NewAccount(), "pw");
				DownLoadSceneManager failing = GameObject.FindGameObjectWithTag("AssetBundleManager").GetComponent<DownLoadSceneManager>();
				Assert.True(GameStart.Run(player, () => failing.m_TextLabel.text == "更新检查失败，请退出游戏检查网络连接！", 20), GameStart.Tail());
				GameStart.Run(player, () => false, 1);
				Assert.Equal(string.Empty, Application.loadedLevelName ?? string.Empty);
				File.Move(versionFile + ".away", versionFile);

				// A changed bundle (new version header): the notice shows its size, OK downloads it, then Init.
				byte[] changed = System.Text.Encoding.ASCII.GetBytes("# guide sprites, changed on the server\n");
				File.WriteAllBytes(Path.Combine(bundles, "sprite_guide.unity3d"), changed);
				string[] lines = File.ReadAllLines(versionFile);
				for (int i = 0; i < lines.Length; i++)
				{
					if (i == 0) lines[i] = lines[i].Substring(0, lines[i].LastIndexOf('|')) + "|99";
					if (lines[i].StartsWith("sprite_guide.unity3d,")) lines[i] = "sprite_guide.unity3d,0123456789abcdef0123456789abcdef," + changed.Length;
				}
				File.WriteAllLines(versionFile, lines);
				player = GameStart.Begin(NewAccount(), "pw");
				DownLoadSceneManager downloader = GameObject.FindGameObjectWithTag("AssetBundleManager").GetComponent<DownLoadSceneManager>();
				Assert.True(GameStart.Run(null, () => downloader.m_notifyPanel.activeSelf, 20), GameStart.Tail());
				Assert.Equal("有新的资源包需要下载更新，大小为 0.0 M，下载前请先确定WIFI已经连接。请注意：不更新资源将无法进入游戏！", downloader.m_notifyTextLabel.text);
				downloader.NotifyPanelOkButtonCallback();
				Assert.True(GameStart.Run(null, () => Application.loadedLevelName == "Init", 20), GameStart.Tail());
				string local = Path.Combine(Application.persistentDataPath, "asset_bundle_compressed", "AssetBundles", "Android", "sprite_guide.unity3d");
				Assert.Equal(changed, File.ReadAllBytes(local));
				Assert.Equal(File.ReadAllText(versionFile), File.ReadAllText(Path.Combine(Application.persistentDataPath, "alriza", "asset_bundle_version.txt")));
				Assert.Equal("所有更改的资源下载完成！", downloader.m_TextLabel.text);
			}
			finally
			{
				Environment.SetEnvironmentVariable("GAME_HTTP_HOST", standIn);
				// The next start copies the bundles of the stand-in again.
				LoadAssets.DeleteVersionFile();
				try { Directory.Delete(www, true); }
				catch (Exception) { }
			}

			// A login refused for its client version offers the server's version for download.
			string version = GameServer.Login.Version;
			GameServer.Login.Version = "0.1.30";
			try
			{
				Player player = GameStart.Begin(NewAccount(), "pw");
				Assert.True(GameStart.Run(player, () => player.Failure != null, 30), GameStart.Tail());
				DialogBox box = OnScreenDialog();
				Assert.Equal("您当前版本是[Version: 0.1.29]是否下载服务器版本[0.1.30]", box.mMessage.text);
				box.OnLeftClicked();
				Assert.True(Logged("Application.OpenURL(https://203.0.113.10/apk/dabolo.0.1.30.apk)"), GameStart.Tail());
			}
			finally
			{
				GameServer.Login.Version = version;
			}
		}

		// After the start's Init every table manager's getter returns a row of its table (the mail manager loads no table).
		[Fact]
		public void EveryTableManagerHasItsRowsAfterTheStart()
		{
			GameStart.ToMain(NewAccount(), "pw");
			Assert.Equal(0, Game.Game.scenemgr.GetScene(0).m_Id);
			Assert.NotNull(Game.Game.smithingRecipemgr.GetRecipe(1));
			Assert.NotNull(Game.Game.pharmacyRecipemgr.GetRecipe(1));
			Assert.NotNull(Game.Game.questmgr.GetQuest(1));
			Assert.NotNull(Game.Game.skillmgr.GetSkill(21));
			Assert.NotNull(Game.Game.itemmgr.GetItemData(1));
			Assert.NotNull(Game.Game.equipmentmgr.GetEquipmentData(1001));
			Assert.NotNull(Game.Game.dialogmgr.GetDialogData(1));
			Assert.NotNull(Game.Game.storemgr.GetChargeItemData(1));
			Assert.NotNull(Game.Game.vipmgr.GetVipData(1));
			Assert.NotNull(Game.Game.equipprefixmng.GetEquipPrefixData(1));
			Assert.Equal("Strength", Game.Game.attributemng.GetAttributeCName(0));
			Assert.Equal("Champion", Game.Game.monsterprefixmng.GetMonsterPrefixName(1));
			Assert.NotNull(Game.Game.soulmgr.GetGlyphData(1));
			Assert.NotNull(Game.Game.MonsterGroupmgr.GetMonsterGroup(1));
			Assert.NotNull(Game.Game.MonsterTypemgr.GetMonsterType(1));
			Assert.NotEmpty(Game.Game.EquipShowmgr.GetIconIndexSet());
			Assert.NotNull(Game.Game.SuitAttrmgr.GetSuitAttribute(1));
			Assert.NotNull(Game.Game.BabelDatamgr.GetBabelData(1));
			Assert.NotNull(Game.Game.ActivityDatamgr.GetActivityData(0));
			Assert.NotNull(Game.Game.SoulSetmgr.GetSoulSet(1, Beltefen.Class.Barbarian));
			Assert.NotNull(Game.Game.staticactormgr.GetActorData(0));
			Assert.Equal("Loyal", Game.Game.PetCharactermgr.GetCharacterName(1));
			Assert.Equal("%s0 defeated %s1!", Game.Game.Dictionarymgr.GetDictionaryStr("notice_kill_boss"));
			Assert.NotNull(Game.Game.MonsterDropmgr.GetDropInfo(1));
			Assert.NotEmpty(Game.Game.RewardMgr.GetWeekRewardData());
			Assert.Equal(110, Game.Game.FightFactormgr.m_CritRate[0], 3);   // level 1
			Assert.NotNull(Game.Game.Rewardsmgr.GetPlayerRewardsData(Beltefen.PlayerRewardsType.PLAYER_LEVEL, 5));
			Assert.NotNull(Game.Game.Talentmgr.GetTalentIDByTalentID(1, Beltefen.TalentType.BATTLETALENT));
			Assert.False(string.IsNullOrEmpty(Game.Game.RandomNamemgr.GetRandomPrefix()));
			Assert.NotNull(Game.Game.MilitaryRankmgr.GetMilitaryRank(1));
			Assert.NotNull(Game.Game.NoticeMgr.GetModuleLimitData(1));
			Assert.NotNull(Game.Game.AchievementMgr.GetAchievement(1, 1));
			Assert.NotNull(Game.Game.BuildDatamgr.GetBuildInfo(0, 1));
			Assert.NotNull(Game.Game.GatheringMaterialmgr.GetGatheringMaterial(101));
		}

		// The start's analytics calls reach the DataEye stand-in, the SDK role events the SDK stand-in, a UI click the server.
		[Fact]
		public void AnalyticsAndSdkEventsAndUiClicks()
		{
			string account = NewAccount();
			PlatformSdk.Calls.Clear();
			GameStart.ToMain(account, "pw");
			PlayerManager p = Game.Game.player;
			Assert.Contains("CCJ_CreateRole()", PlatformSdk.Calls);
			Assert.Contains("CCJ_EnterGame()", PlatformSdk.Calls);
			Assert.True(Logged("[analytics] DCAccount.login " + p.Guid + " " + p.ServerId), GameStart.Tail());
			Assert.True(Logged("[analytics] DCAccount.setLevel " + p.Level), GameStart.Tail());

			// A level-up (GM experience) reaches the level setter and the SDK.
			int level = p.Level;
			p.GameMasterCommand("addexp 100000");
			Assert.True(GameStart.Run(null, () => Game.Game.player.Level > level, 10), GameStart.Tail());
			Assert.Contains("CCJ_LevelUp()", PlatformSdk.Calls);
			Assert.True(Logged("[analytics] DCAccount.setLevel " + p.Level), GameStart.Tail());

			// An item the server adds as a drop (GM additem): the bag reports it.
			p.GameMasterCommand("additem 1 3");
			Assert.True(GameStart.Run(null, () => Logged("[analytics] DCItem.get Small Healing Potion potion x1 刷怪掉落"), 10), GameStart.Tail());

			// Gold the server adds (GM addcoin): the title bar reports the gain with its reason and the new total.
			long coin = p.Coin;
			p.GameMasterCommand("addcoin 500");
			Assert.True(GameStart.Run(null, () => Logged("[analytics] DCCoin.gain GM 指令获得 金币 +500 = " + (coin + 500)), 10), GameStart.Tail());
			Assert.True(Logged("[analytics] DCCoin.setCoinNum " + (coin + 500) + " 金币"), GameStart.Tail());

			// UI clicks go to the server once the main scene is handed over, never before.
			PlayerState server = ServerPlayer(account);
			p.SendPlayerUIClick("OPTION");
			p.SendPlayerUIClick("BAG");
			Assert.True(GameStart.Run(null, () => { lock (server.Clicks) return server.Clicks.Count == 2; }, 10), GameStart.Tail());
			Assert.Equal(new string[] { "OPTION", "BAG" }, server.Clicks.ToArray());
			p.m_MainSceneOk = false;
			p.SendPlayerUIClick("EARLY");
			p.m_MainSceneOk = true;
			p.SendPlayerUIClick("MAIL");
			Assert.True(GameStart.Run(null, () => { lock (server.Clicks) return server.Clicks.Count == 3; }, 10), GameStart.Tail());
			Assert.Equal("MAIL", server.Clicks[2]);
		}

		// The settings panel mutes music and sound, saves the config file, sends the battle settings; a restart shows them back.
		[Fact]
		public void SettingsSurviveARestart()
		{
			string account = GameStart.VeteranAccount("t17");
			GameStart.ToMain(account, "pw");
			UiManager ui = Global.GetUiManager();
			GameObject go = ui.OpenPanel(UI_NAME.OPTION, true);
			Option option = go.GetComponent<Option>();
			GameStart.Run(null, () => option.m_CommonOption != null, 5);
			CommonOption common = option.m_CommonOption;
			BattleOption battle = option.m_BattleOption;
			Assert.Equal(!Game.Game.configFile.m_MusicOpen, common.m_Musice.value);
			Assert.Equal(0.5f, battle.m_Progress.value, 3);   // a new player's HP revert limit: 50 %
			Assert.False(battle.m_SellToggles[0].value);

			try
			{
				common.m_Musice.value = true;
				common.OnMusicToggle();
				Assert.True(MasterAudio.PlaylistMuted);
				common.m_SoundEffect.value = true;
				common.OnSoundEffectToggle();
				Assert.True(MasterAudio.MixerMuted);
				common.m_DontShowDamage.value = true;
				common.OnShowDamageToggle();
				battle.m_SellToggles[0].value = true;
				battle.m_SellToggles[1].value = true;
				battle.OnAutoSellChanged();
				// Smelting a quality that is set to be sold: the code clears its sell toggle.
				battle.m_SmeltToggles[1].value = true;
				battle.OnAutoSmeltChanged();
				Assert.False(battle.m_SellToggles[1].value);
				battle.m_Progress.value = 0.355f;
				option.OnOkClicked();
				Assert.False(ui.IsPanelOpen(UI_NAME.OPTION));

				PlayerState server = ServerPlayer(account);
				Assert.True(GameStart.Run(null, () => server.Info.hprevert_limit == 35, 10), GameStart.Tail());
				Assert.Equal(1, server.Info.auto_sell);
				Assert.Equal(2, server.Info.auto_smelt);
				ConfigFile saved = new ConfigFile();
				saved.LoadConfig();
				Assert.False(saved.m_MusicOpen);
				Assert.False(saved.m_SoundOpen);
				Assert.False(saved.m_ShowDamage);
				Assert.True(saved.m_ShowName);

				// A restart: the mixer starts unmuted; the login scene mutes it again from the config.
				MasterAudio.PlaylistMuted = false;
				MasterAudio.MixerMuted = false;
				GameStart.ToMain(account, "pw");
				Assert.True(MasterAudio.PlaylistMuted);
				Assert.True(MasterAudio.MixerMuted);
				option = Global.GetUiManager().OpenPanel(UI_NAME.OPTION, true).GetComponent<Option>();
				GameStart.Run(null, () => option.m_CommonOption != null, 5);
				Assert.True(option.m_CommonOption.m_Musice.value);
				Assert.True(option.m_CommonOption.m_DontShowDamage.value);
				Assert.False(option.m_CommonOption.m_DontShowName.value);
				Assert.Equal(0.35f, option.m_BattleOption.m_Progress.value, 3);
				Assert.True(option.m_BattleOption.m_SellToggles[0].value);
				Assert.False(option.m_BattleOption.m_SellToggles[1].value);
				Assert.True(option.m_BattleOption.m_SmeltToggles[1].value);
				option.OnCancelClicked();
			}
			finally
			{
				// The config file is the device's: leave the defaults there.
				Game.Game.configFile.m_MusicOpen = Game.Game.configFile.m_SoundOpen = Game.Game.configFile.m_ShowDamage = true;
				Game.Game.configFile.SaveConfig();
				MasterAudio.PlaylistMuted = MasterAudio.MixerMuted = false;
			}
		}

		// The rule under the settings: the battle ground's BackGroundMusic plays the scene's clip and the fighters'
		// ActorSound their hits (caster's weapon + victim's flesh) through MasterAudio; the settings panel's music and sound
		// toggles mute that playlist and mixer (and the config file keeps them), the game plays on through them muted, and
		// unchecking them gives the sound back.
		[Fact]
		public void MusicAndActorSoundsGoThroughTheSoundSettings()
		{
			Player player = GameStart.Veteran("t17");
			PlayerManager p = Game.Game.player;
			UiManager ui = Global.GetUiManager();
			try
			{
				MasterAudio.PlayedSounds.Clear();
				p.GoBattle(Beltefen.BattleType.MAP_FIGHT, 0);
				Assert.True(GameStart.Run(player, () => MasterAudio.CurrentPlaylistClip == Game.Game.scenemgr.GetScene(0).m_BGM
					&& MasterAudio.PlayedSounds.Contains("blade_flesh") && MasterAudio.PlayedSounds.Contains("claw_flesh"), 20), GameStart.Tail());
				Assert.False(MasterAudio.PlaylistMuted || MasterAudio.MixerMuted);

				Option option = ui.OpenPanel(UI_NAME.OPTION, true).GetComponent<Option>();
				GameStart.Run(null, () => option.m_CommonOption != null, 5);
				option.m_CommonOption.m_Musice.value = true;
				option.m_CommonOption.m_SoundEffect.value = true;
				option.OnOkClicked();
				Assert.True(MasterAudio.PlaylistMuted);
				Assert.True(MasterAudio.MixerMuted);
				ConfigFile saved = new ConfigFile();
				saved.LoadConfig();
				Assert.False(saved.m_MusicOpen);
				Assert.False(saved.m_SoundOpen);

				MasterAudio.CurrentPlaylistClip = null;
				MasterAudio.PlayedSounds.Clear();
				p.GoBattle(Beltefen.BattleType.MAP_FIGHT, 1);
				Assert.True(GameStart.Run(player, () => MasterAudio.CurrentPlaylistClip == Game.Game.scenemgr.GetScene(1).m_BGM
					&& MasterAudio.PlayedSounds.Contains("blade_flesh"), 20), GameStart.Tail());
				Assert.True(MasterAudio.PlaylistMuted && MasterAudio.MixerMuted);

				option = ui.OpenPanel(UI_NAME.OPTION, true).GetComponent<Option>();
				GameStart.Run(null, () => option.m_CommonOption != null && option.m_CommonOption.m_Musice.value, 5);
				option.m_CommonOption.m_Musice.value = false;
				option.m_CommonOption.OnMusicToggle();
				Assert.False(MasterAudio.PlaylistMuted);
				Assert.True(MasterAudio.MixerMuted);
				option.m_CommonOption.m_SoundEffect.value = false;
				option.m_CommonOption.OnSoundEffectToggle();
				Assert.False(MasterAudio.MixerMuted);
				option.OnCancelClicked();
				saved.LoadConfig();
				Assert.True(saved.m_MusicOpen && saved.m_SoundOpen);
			}
			finally
			{
				Game.Game.configFile.m_MusicOpen = Game.Game.configFile.m_SoundOpen = true;
				Game.Game.configFile.SaveConfig();
				MasterAudio.PlaylistMuted = MasterAudio.MixerMuted = false;
			}
		}
		// The login story watched to its end (no skip): the three CG scenes, the fight at the gate (the heroes and the
		// boss of the track, its lines), then the login music and Cain's dialogue; after it the data load goes on to Main.
		[Fact]
		public void LoginStoryPlaysThroughWithoutSkip()
		{
			Player player = GameStart.Begin(NewAccount(), "pw");
			Assert.True(GameStart.Run(player, () => Global.GetUiManager() != null && Global.GetUiManager().IsPanelOpen(UI_NAME.LOGIN_STORY), 30), GameStart.Tail());
			List<string> clips = new List<string>();
			List<string> speakers = new List<string>();
			Assert.True(GameStart.Run(null, () =>
			{
				if (clips.Count == 0 || clips[clips.Count - 1] != MasterAudio.CurrentPlaylistClip) clips.Add(MasterAudio.CurrentPlaylistClip);
				foreach (DialogueUI d in Global.GetUiRoot().GetComponentsInChildren<DialogueUI>())
					if (d.gameObject.activeInHierarchy)
						foreach (string name in new string[] { d.m_ActorNameL.text, d.m_ActorNameR.text })
							if (!string.IsNullOrEmpty(name) && !speakers.Contains(name)) speakers.Add(name);
				GameObject cain = Global.GetUiManager().GetCurrentOpenedNotify(UI_NAME.DIALOGUE);
				return cain != null && cain.activeInHierarchy && cain.GetComponent<DialogueUI>().m_Content.text.StartsWith("The gate has");
			}, 60), string.Join(",", clips) + "\n" + GameStart.Tail());
			Assert.Equal(new string[] { "DengLu", "CG", "DiYuZhiMen", "DengLu" }, clips.ToArray());
			Assert.Equal(new string[] { "Diablo", "Tyrael", "Leah", "Cain" }, speakers.ToArray());
			Assert.DoesNotContain("error for track", GameStart.Tail(100000));
			Assert.DoesNotContain("can not find dialogue group", GameStart.Tail(100000));

			Assert.True(GameStart.Run(player, () => player.Done() || player.Failure != null, 60), GameStart.Tail());
			Assert.Null(player.Failure);
			Assert.Equal("Main", Application.loadedLevelName);
		}
	}
}
