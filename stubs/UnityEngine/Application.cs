// Stand-in for UnityEngine.Application, Time, Debug, Screen, SystemInfo, Input and Caching (Unity engine): paths and version from the host, level loads, logging, loop-driven time.
using System;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
	}

	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		internal static string s_DataPath = System.IO.Path.Combine(Environment.CurrentDirectory, "assets");
		internal static string s_StreamingAssetsPath = System.IO.Path.Combine(Environment.CurrentDirectory, "assets", "StreamingAssets");
		internal static string s_PersistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-persistent");
		internal static string s_LoadedLevelName = "";
		static LogCallback s_LogCallback, s_LogCallbackThreaded;
		[ThreadStatic] static bool t_Logging;

		public static string dataPath { get { return s_DataPath; } }
		public static string streamingAssetsPath { get { return s_StreamingAssetsPath; } }
		public static string persistentDataPath { get { return s_PersistentDataPath; } }
		public static string version { get { return Host.Version; } }
		/// <summary>
		/// These are fixed values: isEditor is always false and platform is always Android. Unity
		/// reports where the player actually runs.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string loadedLevelName { get { return s_LoadedLevelName; } }

		/// <summary>At the end of this frame: every root object not kept by DontDestroyOnLoad is destroyed, then Host.OnLoadLevel(name).</summary>
		public static void LoadLevel(string name)
		{
			Loop.s_PendingLevel = name;
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			Loop.s_PendingLevel = levelName;
			AsyncOperation op = new AsyncOperation();
			Loop.s_PendingLevelOps.Add(op);
			return op;
		}

		public static void Quit()
		{
			// This only sets Host.QuitRequested and logs, and the process goes on. In a Unity
			// player, Quit ends the application.
			Host.QuitRequested = true;
			Debug.Log("Application.Quit()");
		}

		/// <summary>
		/// This only logs the URL. Unity opens it with the system browser or the handler registered
		/// for it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL(" + url + ")"); }

		/// <summary>One callback for log lines of the main thread (a new one replaces the old).</summary>
		public static void RegisterLogCallback(LogCallback handler) { s_LogCallback = handler; }

		/// <summary>One callback for log lines of every thread (a new one replaces the old).</summary>
		public static void RegisterLogCallbackThreaded(LogCallback handler) { s_LogCallbackThreaded = handler; }

		internal static void ResetState()
		{
			s_LogCallback = null;
			s_LogCallbackThreaded = null;
			s_LoadedLevelName = "";
		}

		static readonly object s_ConsoleLock = new object();

		internal static void Log(string condition, string stackTrace, LogType type)
		{
			if (Host.LogToConsole)
				lock (s_ConsoleLock)
					Console.WriteLine(type == LogType.Log ? condition : "[" + type + "] " + condition + (type == LogType.Exception && stackTrace.Length > 0 ? "\n" + stackTrace : ""));
			if (t_Logging) return; // a callback that logs does not call itself again
			t_Logging = true;
			try
			{
				Host.OnLog?.Invoke(condition, stackTrace, type);
				s_LogCallbackThreaded?.Invoke(condition, stackTrace, type);
				if (Loop.s_MainThreadId < 0 || Loop.s_MainThreadId == Environment.CurrentManagedThreadId)
					s_LogCallback?.Invoke(condition, stackTrace, type);
			}
			catch (Exception e)
			{
				lock (s_ConsoleLock) Console.WriteLine("[Exception] in log callback: " + e);
			}
			finally { t_Logging = false; }
		}
	}

	public static class Debug
	{
		static string Trace() { return new System.Diagnostics.StackTrace(2, false).ToString(); }
		static string Text(object message) { return message == null ? "Null" : message.ToString(); }

		public static void Log(object message) { Application.Log(Text(message), "", LogType.Log); }
		/// <summary>
		/// The context is ignored here. In Unity it names the object that the Editor highlights
		/// when the message is selected in the console.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Application.Log(Text(message), Trace(), LogType.Warning); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Application.Log(Text(message), Trace(), LogType.Error); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { Application.Log(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }
	}

	/// <summary>Time as the player loop advances it: each frame adds its step (times timeScale for the scaled clock).</summary>
	public static class Time
	{
		static double s_Time, s_UnscaledTime, s_LevelLoadTime; // double sums: no drift over long runs
		static float s_DeltaTime, s_UnscaledDeltaTime;
		static int s_FrameCount;

		public static float time { get { return (float)s_Time; } }
		public static float deltaTime { get { return s_DeltaTime; } }
		public static float unscaledTime { get { return (float)s_UnscaledTime; } }
		public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
		/// <summary>
		/// This is the same value as unscaledTime and advances only by the loop's steps. In Unity
		/// it is wall-clock time since startup.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)s_UnscaledTime; } }
		public static float timeSinceLevelLoad { get { return (float)(s_Time - s_LevelLoadTime); } }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get { return s_FrameCount; } }

		internal static void Advance(float step)
		{
			s_FrameCount++;
			s_UnscaledDeltaTime = step;
			s_UnscaledTime += step;
			s_DeltaTime = step * timeScale;
			s_Time += (double)step * timeScale;
		}

		internal static void LevelLoaded() { s_LevelLoadTime = s_Time; }

		internal static void Reset()
		{
			s_Time = s_UnscaledTime = s_LevelLoadTime = 0;
			s_DeltaTime = s_UnscaledDeltaTime = 0f;
			s_FrameCount = 0;
			timeScale = 1f;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720. Unity gives the current screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class SystemInfo
	{
		static string s_Id;

		/// <summary>Stable per machine and user: a hash of both.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (s_Id == null)
				{
					byte[] hash = System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
					s_Id = Convert.ToHexString(hash).ToLowerInvariant();
				}
				return s_Id;
			}
		}
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		KeypadMinus = 269, KeypadPlus = 270, KeypadEnter = 271,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
	}

	/// <summary>No mouse or touch: nothing is pressed, but keys a host or test holds with SetKey.</summary>
	public static class Input
	{
		static readonly System.Collections.Generic.HashSet<KeyCode> s_Held = new System.Collections.Generic.HashSet<KeyCode>();

		/// <summary>Holds (true) or releases (false) a key: GetKey is true while it is held.</summary>
		public static void SetKey(KeyCode key, bool held) { if (held) s_Held.Add(key); else s_Held.Remove(key); }

		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
		/// <summary>
		/// This is always false, even for a key held with SetKey, and the mouse and touch members
		/// below likewise report nothing. In Unity, GetKeyDown is true in the frame a key goes
		/// down.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static int touchCount { get { return 0; } }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
	}

	public static class Caching
	{
		/// <summary>
		/// This deletes nothing and always returns true. Unity's CleanCache clears the asset bundle
		/// cache and returns false while the cache is in use.
		/// </summary>
		public static bool CleanCache() { return true; }
	}
}
