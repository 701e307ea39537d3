// Host example entry point: Start [--account NAME --password PW] [--name HERO] [--seconds N] [--persistent DIR]; needs the stand-in server (GAME_HTTP_HOST, GAME_SERVER_PORT).
using System;
using System.Globalization;
using System.IO;

namespace Start
{
	/// <summary>
	/// Runs the game from its first scene until Main is reached with the player loaded (exit code 0), the login
	/// screen shows an alert (1), or the time is up (1). Without --account the platform's guest sign-in is used.
	/// The stand-in server must be running: GAME_HTTP_HOST (host:port of its HTTP files) and GAME_SERVER_PORT.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string account = Arg(args, "--account");
			string password = Arg(args, "--password");
			string heroName = Arg(args, "--name");
			double seconds = double.Parse(Arg(args, "--seconds") ?? "120", CultureInfo.InvariantCulture);
			string persistent = Arg(args, "--persistent");
			bool ownFolder = persistent == null;
			if (ownFolder) persistent = Path.Combine(Path.GetTempPath(), "game-start-" + Guid.NewGuid().ToString("N").Substring(0, 8));

			Scenes.Setup(Scenes.FindRepoRoot(), persistent);
			Player player = new Player(account, password, heroName);
			Scenes.BuildFirstScene();
			Scenes.RunUntil(() => player.Done() || player.Failure != null, seconds, player.Act);

			int code = 1;
			if (player.Done())
			{
				Console.WriteLine("host: done: " + player.Summary());
				code = 0;
			}
			else if (player.Failure != null) Console.WriteLine("host: login failed: " + player.Failure);
			else Console.WriteLine("host: stopped after " + seconds + " s: " + player.Summary());
			if (ownFolder)
			{
				try { Directory.Delete(persistent, true); }
				catch (Exception) { }
			}
			return code;
		}

		static string Arg(string[] args, string name)
		{
			for (int i = 0; i + 1 < args.Length; i++)
				if (args[i] == name)
					return args[i + 1];
			return null;
		}
	}
}
