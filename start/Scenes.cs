// Host example (the engine's part of a start): sets the engine stand-in's paths, creates the root objects each scene holds, runs frames.
using System;
using System.IO;
using System.Threading;
using Game;
using UnityEngine;

namespace Start
{
	/// <summary>
	/// What the scenes hold before any game code runs: the first scene (download), then Init, Login and Main
	/// on each Application.LoadLevel. Everything else comes from the game's own code and the views.
	/// </summary>
	public static class Scenes
	{
		/// <summary>Where the "host: ..." lines go (default: the console).</summary>
		public static Action<string> Output = Console.WriteLine;

		/// <summary>The repository root: GAME_REPO_ROOT if set, else the first folder upwards (from the program, then the current folder) holding assets/ and stubs/.</summary>
		public static string FindRepoRoot()
		{
			string set = Environment.GetEnvironmentVariable("GAME_REPO_ROOT");
			if (!string.IsNullOrEmpty(set)) return Path.GetFullPath(set);
			foreach (string start in new string[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
					if (Directory.Exists(Path.Combine(d.FullName, "assets", "www")) && Directory.Exists(Path.Combine(d.FullName, "stubs")))
						return d.FullName;
			throw new DirectoryNotFoundException("no repository root (assets/ and stubs/) above " + AppContext.BaseDirectory);
		}

		/// <summary>dataPath = assets/, streamingAssetsPath = assets/www/v1.0.0.0 (what the server serves), a persistent folder; scene loads build their scene here.</summary>
		public static void Setup(string repoRoot, string persistentDataPath)
		{
			string assets = Path.Combine(repoRoot, "assets");
			Host.SetPaths(assets, Path.Combine(assets, "www", "v1.0.0.0"), persistentDataPath);
			Host.OnLoadLevel = Build;
		}

		/// <summary>The first scene: the download scene's object, tagged AssetBundleManager, with its loaders and the widgets its
		/// code uses unguarded (the logos, the text and dots of the download, the "download needed" panel and its text).</summary>
		public static void BuildFirstScene()
		{
			Announce("Download");
			GameObject go = new GameObject("AssetBundleManager");
			go.tag = "AssetBundleManager";
			go.AddComponent<LoadAssets>();
			go.AddComponent<LoadAssetsSync>();
			go.AddComponent<AssetBundleManager>();
			DownLoadSceneManager d = go.AddComponent<DownLoadSceneManager>();
			d.m_Logo = Widget<UI2DSprite>(go, "Logo", false);
			d.m_Logo_Pocket = Widget<UI2DSprite>(go, "LogoPocket", false);
			d.m_Logo_Onhook = Widget<UI2DSprite>(go, "LogoOnhook", false);
			d.m_TextLabel = Widget<UILabel>(go, "Text", true);
			d.m_DotLabel = Widget<UILabel>(go, "Dot", true);
			d.m_notifyPanel = new GameObject("NotifyPanel");
			d.m_notifyPanel.transform.parent = go.transform;
			d.m_notifyPanel.SetActive(false);
			d.m_notifyTextLabel = Widget<UILabel>(d.m_notifyPanel, "Text", true);
		}

		/// <summary>Host.OnLoadLevel: the root objects of "Init", "Login" and "Main" (names compared case-insensitively).</summary>
		public static void Build(string level)
		{
			if (string.Equals(level, "Init", StringComparison.OrdinalIgnoreCase))
			{
				Announce("Init");
				GameObject cam = new GameObject("Main Camera");
				cam.tag = "MainCamera";
				cam.AddComponent<Camera>();
				cam.AddComponent<InitSceneManager>();
				GameObject root = new GameObject("GameRoot");
				root.tag = "GameRoot";
				root.AddComponent<GameRoot>();
				root.AddComponent<JCCMethod>();
				GameObject ui = new GameObject("UI Root");
				ui.tag = "UiRoot";
				ui.AddComponent<UIRoot>();
				ui.AddComponent<LongLive>();
				ui.AddComponent<UiManager>();
				new GameObject("InstantiateInitScene").AddComponent<InstantiateInitScene>();
			}
			else if (string.Equals(level, "Login", StringComparison.OrdinalIgnoreCase))
			{
				Announce("Login");
				GameObject cam = new GameObject("Main Camera");
				cam.tag = "MainCamera";
				cam.AddComponent<Camera>();
				new GameObject("InstantiateLoginScene").AddComponent<InstantiateLoginScene>();
			}
			else if (string.Equals(level, "Main", StringComparison.OrdinalIgnoreCase))
			{
				Announce("Main");
				GameObject cam = new GameObject("Main Camera");
				cam.tag = "MainCamera";
				cam.AddComponent<Camera>();
				cam.AddComponent<MainSceneManager>();
				cam.AddComponent<HUDFPS>();
				new GameObject("InstantiateMainScene").AddComponent<InstantiateMainScene>();
			}
			else Debug.LogError("host: no scene named " + level);
		}

		static readonly System.Diagnostics.Stopwatch s_Clock = System.Diagnostics.Stopwatch.StartNew();
		static double s_LastFrame = -1;

		/// <summary>Runs frames until done() holds, each advancing game time by the real time since the frame before, as
		/// a player does (so Time.time follows the wall clock); between frames it pauses so the network threads keep up,
		/// 2 ms at least and up to a 30th of a second a frame (a phone player's frame rate). False when realSeconds pass first.</summary>
		public static bool RunUntil(Func<bool> done, double realSeconds, Action eachFrame = null)
		{
			DateTime end = DateTime.UtcNow.AddSeconds(realSeconds);
			while (DateTime.UtcNow < end)
			{
				if (done()) return true;
				double now = s_Clock.Elapsed.TotalSeconds;
				Host.RunFrames(1, s_LastFrame < 0 ? 1f / 30f : (float)(now - s_LastFrame));
				s_LastFrame = now;
				if (eachFrame != null) eachFrame();
				Thread.Sleep(Math.Max(2, (int)((now + 1.0 / 30 - s_Clock.Elapsed.TotalSeconds) * 1000)));
			}
			return done();
		}

		static T Widget<T>(GameObject parent, string name, bool active) where T : Component
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent.transform;
			T c = go.AddComponent<T>();
			go.SetActive(active);
			return c;
		}

		static void Announce(string scene)
		{
			Output("host: scene " + scene);
		}
	}
}
