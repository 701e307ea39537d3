// Test fixture: the start of start/ (Scenes + Player) run in this process against the stand-in server, started here on free loopback ports.
using System;
using System.Collections.Generic;
using System.IO;
using Start;
using UnityEngine;

namespace GameTests
{
	/// <summary>
	/// Starts the stand-in server once a process (free ports; GAME_HTTP_HOST and GAME_SERVER_PORT point the game at
	/// it), then runs the game from its first scene as the start program does. Job tests call ToMain and then drive
	/// the game themselves (UiManager, the handlers buttons call, Run until the reply is handled).
	/// </summary>
	public static class GameStart
	{
		static bool s_Server;
		static string s_Root;
		static string s_Persistent;
		static readonly List<string> s_Log = new List<string>();

		/// <summary>The stand-in server, once a process.</summary>
		public static void Server()
		{
			if (s_Server) return;
			s_Root = Scenes.FindRepoRoot();
			GameServer.Program.StartInBackground(0, 0, Path.Combine(s_Root, "assets"));
			Environment.SetEnvironmentVariable("GAME_HTTP_HOST", "127.0.0.1:" + GameServer.Program.HttpPort);
			Environment.SetEnvironmentVariable("GAME_SERVER_PORT", GameServer.Program.Port.ToString());
			// One persistent folder a process: the game's loaders keep its path in statics.
			s_Persistent = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N").Substring(0, 8));
			AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
			{
				try { Directory.Delete(s_Persistent, true); }
				catch (Exception) { }
			};
			Host.LogToConsole = false;
			Host.OnLog = (message, stack, type) => { lock (s_Log) s_Log.Add((type == LogType.Log ? "" : "[" + type + "] ") + message); };
			Player.Output = line => { lock (s_Log) s_Log.Add(line); };
			Scenes.Output = line => { lock (s_Log) s_Log.Add(line); };
			s_Server = true;
		}

		/// <summary>A fresh engine with the first scene built; the player signs in as account (null: the platform's guest).</summary>
		public static Player Begin(string account = null, string password = null, string heroName = null)
		{
			Server();
			Host.Reset();
			lock (s_Log) s_Log.Clear();
			// Game.player and Game.bag live as long as the process and their resets keep the scene trigger's and the challenges'
			// progress (made once in PlayerManager.Init), the achievements and the gained items not yet announced of the last
			// login: each start begins without them, as in a new process.
			if (Game.Game.player.m_SceneTriggerManager != null)
			{
				Game.Game.player.m_SceneTriggerManager = new Game.SceneTrigger();
				Game.Game.player.m_SceneTriggerManager.Init();
				Game.Game.player.m_ChallengeManager = new Game.ChallengesList();
				Game.Game.player.m_ChallengeManager.Init();
			}
			Game.Game.player.m_Achievement = null;
			Game.Game.player.m_NewAchievement.Clear();
			Game.Game.bag.m_MultyPool.Clear();
			Scenes.Setup(s_Root, s_Persistent);
			Player player = new Player(account, password, heroName);
			Scenes.BuildFirstScene();
			return player;
		}

		/// <summary>Runs frames (the player acting after each) until done() holds; false after seconds of real time.</summary>
		public static bool Run(Player player, Func<bool> done, double seconds = 60)
		{
			return Scenes.RunUntil(done, seconds, player == null ? null : (Action)player.Act);
		}

		/// <summary>Begin, then run until Main is reached with the player loaded and the main scene handed over (Player.Done).</summary>
		public static Player ToMain(string account = null, string password = null, string heroName = null, double seconds = 60)
		{
			Player player = Begin(account, password, heroName);
			if (!Run(player, () => player.Done() || player.Failure != null, seconds))
				throw new TimeoutException("Main not reached: " + player.Summary() + "\n" + Tail());
			if (player.Failure != null)
				throw new InvalidOperationException("login failed: " + player.Failure + "\n" + Tail());
			return player;
		}

		static int s_Veteran = new System.Random().Next(1000, 9000);

		/// <summary>
		/// A player who has played a while, logged in to Main as an existing account: made on the stand-in server with a
		/// first hero (chosen as a new account's first hero screen does: class 0 with its first legendary weapon) and the
		/// starter bag, the newbie guide done and the main-thread quests at their last, repeating step (COMMON), so no
		/// guide step mutes the notices, starts the first battle or closes the test's panels. setup runs before the login.
		/// </summary>
		public static Player Veteran(string prefix, Action<GameServer.PlayerState> setup = null)
		{
			return ToMain(VeteranAccount(prefix, null, setup), "pw");
		}

		/// <summary>The account (password "pw") of such a player, made on the stand-in server but not logged in; heroName null: a made-up one.</summary>
		public static string VeteranAccount(string prefix, string heroName = null, Action<GameServer.PlayerState> setup = null)
		{
			Server();
			string name = prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
			GameServer.Account account = new GameServer.Account { Name = name, Password = "pw" };
			lock (GameServer.World.Players)
			{
				account.Player = GameServer.World.NewPlayer(account);
				account.Player.ChooseCfg = 0;
				account.Player.ChooseEquipCfg = 503010100;
				GameServer.World.CreateFirstHero(account.Player, heroName ?? "Vet" + s_Veteran++, 0, 0);
			}
			account.Player.Info.guide_bitmap = ulong.MaxValue;
			account.Player.Info.main_thread_step = (int)Game.SceneTriggerStep.COMMON;
			if (setup != null)
				setup(account.Player);
			lock (GameServer.World.Accounts)
				GameServer.World.Accounts[name] = account;
			return name;
		}

		/// <summary>The first T under the UI root that is shown (active in the hierarchy), or null.</summary>
		public static T Shown<T>() where T : Component
		{
			GameObject root = Game.Global.GetUiRoot();
			if (root == null) return null;
			foreach (T t in root.GetComponentsInChildren<T>())
				if (t.gameObject.activeInHierarchy) return t;
			return null;
		}

		/// <summary>The last lines the game logged (for assertion messages).</summary>
		public static string Tail(int lines = 40)
		{
			lock (s_Log)
				return string.Join("\n", s_Log.GetRange(Math.Max(0, s_Log.Count - lines), Math.Min(lines, s_Log.Count)));
		}
	}
}
