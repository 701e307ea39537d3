// Tests of the jobs of issue 16 (quests, achievements, module unlocks, stores, draw, charge, VIP, sign-in, rewards, CDK), each through the game's own code after the start.
using System;
using System.Collections.Generic;
using System.Linq;
using Beltefen;
using Game;
using Start;
using Player = Start.Player;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class Jobs_i16
	{
		static int s_Hero = new System.Random().Next(1000, 9000);

		/// <summary>
		/// A player who has played a while: made on the stand-in server with a hero and the newbie guide done (so no
		/// guide step mutes the notices or takes the screen), then logged in as an existing account to Main.
		/// </summary>
		static Player Veteran(Action<GameServer.PlayerState> setup = null)
		{
			GameStart.Server();
			string name = "j16" + Guid.NewGuid().ToString("N").Substring(0, 8);
			GameServer.Account account = new GameServer.Account { Name = name, Password = "pw" };
			account.Player = GameServer.World.NewPlayer(account);
			GameServer.World.CreateFirstHero(account.Player, "Vet" + s_Hero++, 0, 0);
			account.Player.Info.guide_bitmap = ulong.MaxValue;
			if (setup != null)
				setup(account.Player);
			lock (GameServer.World.Accounts)
				GameServer.World.Accounts[name] = account;
			return GameStart.ToMain(name, "pw");
		}

		/// <summary>The player's state on the stand-in server.</summary>
		static GameServer.PlayerState Server()
		{
			return GameServer.World.Find(Game.Game.player.Guid);
		}

		static bool Until(Player player, Func<bool> done, double seconds = 10)
		{
			return GameStart.Run(player, done, seconds);
		}

		/// <summary>The texts the main UI's upper notify line shows now.</summary>
		static List<string> Notes()
		{
			return Global.GetMainUi().m_NotifyTextUp.entries.Select(e => e.text).ToList();
		}

		static bool Noted(string text)
		{
			return Notes().Contains(text);
		}

		static T Open<T>(UI_NAME name, bool exclusive = true) where T : Component
		{
			GameObject go = Global.GetUiManager().OpenPanel(name, exclusive);
			Assert.True(go != null, "panel " + name + " did not open\n" + GameStart.Tail());
			return go.GetComponent<T>();
		}

		static List<T> Rows<T>(UIGrid grid) where T : Component
		{
			return grid.GetChildList().Select(t => t.GetComponent<T>()).Where(c => c != null).ToList();
		}

		// Job 41: a gift code the server does not know is answered E_INVALID_CDKCODE and shown by PlayerManager.
		[Fact]
		public void Job41_CdkExchangeWrongCodeIsShown()
		{
			Player player = Veteran();
			CDKExchange cdk = Open<CDKExchange>(UI_NAME.CDK_EXCHANGE);
			cdk.m_Input.value = "NOSUCHCODE";
			cdk.OnClickCDKExchange();
			Assert.True(Until(player, () => Noted("无效兑换码！")), GameStart.Tail());
			cdk.OnClickCancel();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.CDK_EXCHANGE));
		}

		// Job 33: the panel asks for the achievements, lists a class, a reached one is taken and its row shows done.
		[Fact]
		public void Job33_AchievementsListAndReward()
		{
			Player player = Veteran();
			AchievementUi ui = Open<AchievementUi>(UI_NAME.ACHIEVEMENT);
			Assert.True(Until(player, () => Game.Game.player.m_Achievement != null), GameStart.Tail());
			// Group 4 (reach level 1) is reached at once: its class shows the red dot when the panel is shown again.
			Assert.Contains(4, Game.Game.player.m_NewAchievement);
			ui.OnCloseClicked();
			ui = Open<AchievementUi>(UI_NAME.ACHIEVEMENT);
			Assert.True(ui.m_RedDot[0].activeSelf);
			Assert.Equal("0/35", ui.m_ProcessLable[0].text);

			ui.OnAchievementClass1Clicked();
			List<AchievementItem> items = Rows<AchievementItem>(ui.m_ClassContent.m_ListGridRoot);
			Assert.Equal(new[] { 4, 1 }, items.Select(i => i.m_GroupId).ToArray());
			Assert.True(items[0].m_TakeButton.activeSelf);
			Assert.False(items[1].m_TakeButton.activeSelf);
			Assert.Equal("[ffff00]进行中[-]", items[1].m_Action.text);

			long coin = Game.Game.player.Coin;
			items[0].OnRewardClicked();
			Assert.True(Until(player, () => Game.Game.player.GetAchievementGroup(4).achieve_rewardlevel == 1 && Game.Game.player.Coin == coin + 100), GameStart.Tail());
			Assert.Equal("[00ff00]已完成[-]", items[0].m_Action.text);
			Assert.Equal("5/35", ui.m_ProcessLable[0].text);
			Assert.DoesNotContain(4, Game.Game.player.m_NewAchievement);
			Assert.False(ui.m_RedDot[0].activeSelf);

			// Group 1 (level 5) is not reached: the server refuses and nothing changes.
			items[1].OnRewardClicked();
			Assert.False(Until(player, () => Game.Game.player.GetAchievementGroup(1).achieve_rewardlevel != 0, 1));
		}
	}
}
