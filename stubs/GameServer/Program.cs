// Stand-in for the game's server: entry point (arguments, TCP game port, HTTP file port, main loop).

using System;
using System.IO;
using System.Net;
using System.Threading;
using dorvaVik.Network;

namespace GameServer
{
	/// <summary>
	/// GameServer [--port N] [--http-port N] [--assets DIR]
	/// Environment instead of arguments: GAME_SERVER_PORT, GAME_HTTP_PORT, GAME_ASSETS_DIR.
	/// Defaults: TCP 127.0.0.1:9981 (the client's port), HTTP 127.0.0.1:8099 serving &lt;assets&gt;/www/, assets = the
	/// repository's assets/ folder found upwards from the executable (or the current folder).
	/// Both listeners bind loopback only. One console line per handled request (its type name).
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = Setting(args, "--port", "GAME_SERVER_PORT", 9981);
			int httpPort = Setting(args, "--http-port", "GAME_HTTP_PORT", 8099);
			string assets = Arg(args, "--assets") ?? Environment.GetEnvironmentVariable("GAME_ASSETS_DIR") ?? FindAssets();
			Start(port, httpPort, assets);
			Console.WriteLine("game server: tcp 127.0.0.1:" + Port + ", http 127.0.0.1:" + HttpPort + " -> " + Path.Combine(assets ?? ".", "www"));
			Console.Out.Flush();

			while (true)
			{
				Pump();
				Thread.Sleep(5);
			}
		}

		/// <summary>The bound TCP game port and HTTP port (after Start).</summary>
		public static int Port { get; private set; }
		public static int HttpPort { get; private set; }

		static NetManager s_Net;

		/// <summary>
		/// Everything Main sets up: tables from &lt;assets&gt;, the handlers, the bots, the TCP listener and the HTTP file
		/// server over &lt;assets&gt;/www, both on loopback (port 0: a free port; see Port and HttpPort). Once a process.
		/// </summary>
		public static void Start(int port, int httpPort, string assets)
		{
			Tables.Init(assets);

			NetManager net = new NetManager();
			Server.Init(net);
			Login.Register();
			Bags.Register();
			Actors.Register();
			Battles.Register();
			Arena.Register();
			Social.Register();
			Onhook.Register();
			Souls.Register();
			Stores.Register();
			Rewards.Register();
			Talents.Register();
			World.CreateBots();

			Listener listener = new Listener(net);
			listener.Start(IPAddress.Loopback, port);
			Port = listener.Port;
			HttpPort = HttpFiles.Start(IPAddress.Loopback, httpPort, Path.Combine(assets ?? ".", "www"));
			s_Net = net;
		}

		/// <summary>One turn of the main loop: handles what arrived and what is due.</summary>
		public static void Pump()
		{
			s_Net.Update(0);
			Server.Tick();
		}

		/// <summary>Start, then the main loop on a background thread (a host or a test in the same process).</summary>
		public static void StartInBackground(int port, int httpPort, string assets)
		{
			Start(port, httpPort, assets);
			Thread loop = new Thread(() =>
			{
				while (true)
				{
					Pump();
					Thread.Sleep(2);
				}
			});
			loop.IsBackground = true;
			loop.Name = "game server";
			loop.Start();
		}

		static string Arg(string[] args, string name)
		{
			for (int i = 0; i + 1 < args.Length; i++)
				if (args[i] == name)
					return args[i + 1];
			return null;
		}

		static int Setting(string[] args, string name, string env, int fallback)
		{
			int v;
			string s = Arg(args, name) ?? Environment.GetEnvironmentVariable(env);
			return s != null && int.TryParse(s, out v) ? v : fallback;
		}

		static string FindAssets()
		{
			foreach (string start in new string[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
			{
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string candidate = Path.Combine(d.FullName, "assets");
					if (Directory.Exists(candidate) && Directory.Exists(Path.Combine(d.FullName, "stubs")))
						return candidate;
				}
			}
			return Path.Combine(Directory.GetCurrentDirectory(), "assets");
		}
	}
}
