// Tests of the jobs of issue 10: player profile and currencies, heroes, hero skills, potions, formations.
using System;
using Beltefen;
using Game;
using Start;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class Jobs_i10
	{
		static string NewAccount()
		{
			return "j10" + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		static bool Wait(Func<bool> done, double seconds = 20)
		{
			return GameStart.Run(null, done, seconds);
		}

		static T Open<T>(UI_NAME name) where T : Component
		{
			GameObject go = Global.GetUiManager().OpenPanel(name, false);
			return go == null ? null : go.GetComponent<T>();
		}

		/// <summary>The active panel with a T (null when none is shown).</summary>
		static T OnScreen<T>() where T : Component
		{
			foreach (T t in Global.GetUiRoot().GetComponentsInChildren<T>())
				if (t.gameObject.activeInHierarchy) return t;
			return null;
		}

		// Job 4: the title bar opens the profile; the GM reward the player asks for comes back as CoinUp/TokenUp/HonorUp/
		// BabelTokenUp; the title bar rolls to the new gold and the profile shows the new currencies when reopened.
		[Fact]
		public void Job4_ProfileShowsThePlayerAndTheCurrenciesTheServerChanges()
		{
			GameStart.ToMain(NewAccount(), "pw");
			PlayerManager p = Game.Game.player;
			TitleBarManager bar = Global.GetMainUi().m_TitleBar;
			Assert.True(Wait(() => bar.m_Gold.text == p.Coin.ToString()), GameStart.Tail());
			Assert.Equal(p.Name, bar.m_ActorName.text);
			Assert.Equal(p.Diamonds.ToString(), bar.m_Diamond.text);

			bar.OnPlayerInfoClicked();
			Assert.True(Global.GetUiManager().IsPanelOpen(UI_NAME.PLAYER_INFO));
			PlayerInfoUI info = OnScreen<PlayerInfoUI>();
			Assert.Equal(p.Name, info.m_PlayerName.text);
			Assert.Equal(p.Level.ToString(), info.m_Level.text);
			Assert.Equal(p.Coin.ToString(), info.m_Gold.text);
			Assert.Equal("Private", info.m_MRank.text);
			Assert.Equal(p.FightPowerAll().ToString(), info.m_FightValue.text);

			long coin = p.Coin, diamonds = p.Diamonds, honor = p.Honor, brave = p.BabelToken;
			p.GameMasterCommand("addcoin 1250");
			p.GameMasterCommand("adddiamond 30");
			p.GameMasterCommand("additem 555 40");
			p.GameMasterCommand("additem 888 7");
			Assert.True(Wait(() => p.BabelToken == brave + 7), GameStart.Tail());
			Assert.Equal(coin + 1250, p.Coin);
			Assert.Equal(diamonds + 30, p.Diamonds);
			Assert.Equal(honor + 40, p.Honor);
			Assert.True(Wait(() => bar.m_Gold.text == p.Coin.ToString() && bar.m_Diamond.text == p.Diamonds.ToString()), GameStart.Tail());
			Assert.Contains(bar.m_CoinHudText.entries, e => e.text == "+1250 gold");

			info.OnCloseClicked();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.PLAYER_INFO));
			bar.OnPlayerInfoClicked();
			Assert.Equal(p.Coin.ToString(), info.m_Gold.text);
			Assert.Equal(p.Diamonds.ToString(), info.m_Crystal.text);
			Assert.Equal(p.Honor.ToString(), info.m_Hornor.text);
			Assert.Equal(p.BabelToken.ToString(), info.m_BraveMedal.text);
		}
			// Job 4 rules: a failed operation's OpResult becomes its text; a LevelUp from the server waits 0.5 s before it
		// applies (then the profile shows exp as a share of the level's need); token tips open only for the four
		// currency names and keep the old number for a count of 0.
		[Fact]
		public void Job4_OpResultTextDelayedLevelUpAndTokenTips()
		{
			GameStart.ToMain(NewAccount(), "pw");
			PlayerManager p = Game.Game.player;
			MainUi main = Global.GetMainUi();
			Result failed = Result.S_OK;
			p.OnOperationResult += (r, logic, type) => failed = r;

			SellRequest sell = new SellRequest();
			sell.guid.Add(987654321UL);
			Game.Game.network.Send(sell);
			// The newbie guide (still running for a new player) mutes the notify texts on its steps: held off here.
			Assert.True(Wait(() => { main.m_MuteNotify = false; return main.m_NotifyTextUp.entries.Exists(e => e.text == "物品不存在！"); }), GameStart.Tail());
			Assert.Equal(Result.E_ITEM_NOT_EXIST, failed);

			// Challenge 1 done, then its reward: 500 gold and 300 exp (level 1 needs 100: level 2 with 200 of 400).
			long coin = p.Coin;
			Game.Game.network.Send(new ChallengeQuest { id = 1, reward_index = -1 });
			Game.Game.network.Send(new ChallengeQuest { id = 1, reward_index = 0 });
			Assert.True(Wait(() => p.Coin == coin + 500), GameStart.Tail());
			float coinTime = Time.time;
			Assert.Equal(1, p.Level);
			Assert.True(Wait(() => p.Level == 2), GameStart.Tail());
			Assert.True(Time.time - coinTime >= 0.4f, "LevelUp applied after " + (Time.time - coinTime) + " s");
			Assert.Equal(200, p.Exp);
			Global.GetMainUi().m_TitleBar.OnPlayerInfoClicked();
			PlayerInfoUI info = OnScreen<PlayerInfoUI>();
			Assert.Equal("2", info.m_Level.text);
			Assert.Equal("200(50%)", info.m_Exp.text);

			Game.Game.bag.OnShowTokenTips("honor", 50);
			TokenTips tips = OnScreen<TokenTips>();
			Assert.Equal("荣誉", tips.m_TipsName.text);
			Assert.Equal("50", tips.m_TokenNum.text);
			tips.OnCloseClicked();
			Game.Game.bag.OnShowTokenTips("silver", 9);
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.TOKENREWARD_TIPS));
			Game.Game.bag.OnShowTokenTips("crystal", 0);
			Assert.Equal("钻石", tips.m_TipsName.text);
			Assert.Equal("50", tips.m_TokenNum.text);
		}
		/// <summary>The hero screen on the actor tab (MainUiWindow contentActor/ActorInfoEx), found as the game finds it.</summary>
		static ActorInfo HeroScreen()
		{
			return GameObject.FindGameObjectWithTag("ActorTab").transform.FindChild("ActorInfoEx").GetComponent<ActorInfo>();
		}

		// Job 9: the actor tab shows the hero list and the hero's stats; a hero the server adds (AddActor) fills the
		// next slot and is chosen by its head; a level-up (ActorLevelUp) shows on the screen; a locked slot tells why.
		[Fact]
		public void Job9_HeroListStatsLevelUpAndAnAddedHero()
		{
			GameStart.ToMain(NewAccount(), "pw");
			PlayerManager p = Game.Game.player;
			Global.GetMainUi().OnActorTabClicked();
			ActorInfo screen = HeroScreen();
			ActorData first = Game.Game.actors.FindActor(p[0]);
			screen.SetCurrentActor(first.guid, ulong.MaxValue, "equipment");
			ActorEquipmentInfo stats = screen.m_EquipmentInfo;
			ActorInActorList2[] heads = screen.m_ActorList.m_ActorInList;
			Assert.True(Wait(() => stats.m_ActorName.text == first.name), GameStart.Tail());
			Assert.Equal("1", stats.m_Level.text);
			Assert.Equal(first.GetProperty(PropertyType.HPFinal, first.m_ActiveEquipBuildNum).ToString(), stats.m_HP.text);
			Assert.Equal(first.guid, heads[0].m_ActorGuid);
			Assert.Equal(ulong.MaxValue, heads[1].m_ActorGuid);
			Assert.True(heads[1].m_Lock.gameObject.activeSelf);

			p.GameMasterCommand("addactor");
			Assert.True(Wait(() => p.ActorCount == 2 && heads[1].m_ActorGuid != ulong.MaxValue), GameStart.Tail());
			ActorData second = Game.Game.actors.FindActor(p[1]);
			Assert.Equal(second.guid, heads[1].m_ActorGuid);
			Assert.False(heads[1].m_Lock.gameObject.activeSelf);
			screen.m_ActorList.NextActor();
			Assert.True(Wait(() => stats.m_ActorName.text == second.name), GameStart.Tail());
			Assert.False(heads[1].m_Mask.gameObject.activeSelf);

			p.GameMasterCommand("alvup 2");
			Assert.True(Wait(() => first.level == 3 && second.level == 3), GameStart.Tail());
			screen.m_ActorList.PrevActor();
			Assert.True(Wait(() => stats.m_ActorName.text == first.name && stats.m_Level.text == "3"), GameStart.Tail());

			// A locked slot selects nothing and tells what unlocks it.
			screen.m_ActorList.OnActorClicked(heads[2].m_ActorGuid, ModuleOpener.ModuleNameOfGame.BASE);
			InfoSimple info = OnScreen<InfoSimple>();
			Assert.NotNull(info);
			Assert.Equal("我知道了", info.m_ButtonLabel.text);
			Assert.Equal(first.name, stats.m_ActorName.text);
		}
}
}
