// Tests of the jobs of issue 17: newbie guide and dialogue (46), settings and sound (47), asset download and client update (49), analytics (52), and the table load of the start.
using System;
using System.Collections.Generic;
using System.IO;
using DarkTonic.MasterAudio;
using Game;
using GameServer;
using Start;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class Jobs_i17
	{
		static string NewAccount()
		{
			return "t17" + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		static PlayerState ServerPlayer(string account)
		{
			return World.Accounts[account].Player;
		}

		static bool Logged(string text)
		{
			return GameStart.Tail(100000).Contains(text);
		}

		// Job 52: the start's analytics calls reach the DataEye stand-in, the SDK role events the SDK stand-in, a UI click the server.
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

		// Job 47: the settings panel mutes music and sound, saves the config file, sends the battle settings; a restart shows them back.
		[Fact]
		public void SettingsSurviveARestart()
		{
			string account = NewAccount();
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
	}
}
