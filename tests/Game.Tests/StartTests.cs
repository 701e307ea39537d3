// Tests of the start path: download scene, Init, Login, story, data load, Main, the newbie guide's player creation.
using System;
using Game;
using Start;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class StartTests
	{
		[Fact]
		public void NewThenExistingAccountReachesMain()
		{
			// The account name is "t" plus the first 8 hex digits of a new Guid, so each run logs
			// in with an account that does not exist yet.
			string account = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
			// Next(1000, 10000) gives a four-digit suffix from 1000 to 9999.
			string hero = "Hero" + new System.Random().Next(1000, 10000);

			// Passing a hero name takes the new-account path through player creation.
			GameStart.ToMain(account, "pw", hero);
			PlayerManager p = Game.Game.player;
			Assert.Equal("Main", Application.loadedLevelName);
			Assert.True(p.m_MainSceneOk);
			Assert.Equal(hero, p.Name);
			Assert.Equal(1, p.ActorCount);
			// Kept so the second login can prove it loads the same player rather than making
			// another.
			ulong guid = p.Guid;

			GameStart.ToMain(account, "pw");
			Assert.Equal("Main", Application.loadedLevelName);
			Assert.True(Game.Game.player.m_MainSceneOk);
			Assert.Equal(guid, Game.Game.player.Guid);
			Assert.Equal(hero, Game.Game.player.Name);
			Assert.Equal(1, Game.Game.player.ActorCount);
		}

		[Fact]
		public void LoginErrorsShowTheirDialogs()
		{
			string account = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);

			Player player = GameStart.Begin(account, "");
			// Tail() supplies the assertion message when Run returns false.
			Assert.True(GameStart.Run(player, () => player.Failure != null, 30), GameStart.Tail());
			// An empty password must fail and show this message.
			Assert.Equal("请输入完整的账号密码", OnScreenDialog().mMessage.text);

			player = GameStart.Begin(account, "right");
			// The first login makes the account (E_LOGIN_NOPLAYER: the story opens).
			Assert.True(GameStart.Run(player, () => Global.GetUiManager() != null && Global.GetUiManager().IsPanelOpen(UI_NAME.LOGIN_STORY), 30), GameStart.Tail());

			// The account now exists, so a wrong password must fail with an Alert dialog.
			player = GameStart.Begin(account, "wrong");
			Assert.True(GameStart.Run(player, () => player.Failure != null, 30), GameStart.Tail());
			DialogBox box = OnScreenDialog();
			Assert.Equal("账号或密码错误", box.mMessage.text);
			Assert.Equal(DialogBox.Type.Alert, box.m_dlgType);
		}

		static DialogBox OnScreenDialog()
		{
			// Returns the first active DialogBox; with none, the caller's mMessage access throws.
			foreach (DialogBox box in Global.GetUiRoot().GetComponentsInChildren<DialogBox>())
				if (box.gameObject.activeInHierarchy) return box;
			return null;
		}
	}
}
