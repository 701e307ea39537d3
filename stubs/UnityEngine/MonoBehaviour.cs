// Stand-in for UnityEngine.MonoBehaviour, coroutines and yield instructions, and the engine's player loop (Unity engine); UnityEngine.Host is the headless host's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_OnEnableCalled, m_Started;
		internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			return Loop.Start(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = World.FindMethod(GetType(), methodName, value == null ? 0 : 1) ?? World.FindMethod(GetType(), methodName, value == null ? 1 : 0);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!", this);
				return null;
			}
			IEnumerator routine = (IEnumerator)World.Invoke(this, m, m.GetParameters().Length == 0 ? new object[0] : new object[] { value });
			return routine == null ? null : Loop.Start(this, routine, methodName);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine co in m_Coroutines.ToArray()) if (co.m_Routine == routine) Loop.Stop(co);
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null && routine.m_Owner == this) Loop.Stop(routine);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine co in m_Coroutines.ToArray()) if (co.m_MethodName == methodName) Loop.Stop(co);
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in m_Coroutines.ToArray()) Loop.Stop(co);
		}

		public void Invoke(string methodName, float time) { Loop.AddInvoke(this, methodName, time, 0f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Loop.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Loop.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Loop.CancelInvoke(this, methodName); }
		public bool IsInvoking(string methodName) { return Loop.IsInvoking(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	/// <summary>Done when the engine says so (level load, unload); coroutines can yield it.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal volatile bool m_Done;
		public bool isDone { get { return m_Done; } }
		/// <summary>
		/// Progress here is only 0 until the load is done and then 1; Unity reports fractional
		/// values between those while the operation runs.
		/// </summary>
		public float progress { get { return m_Done ? 1f : 0f; } }
		/// <summary>
		/// Priority is stored but nothing here reads it, so it never changes the order of pending
		/// loads as it does in Unity.
		/// </summary>
		public int priority { get; set; }
		/// <summary>
		/// This flag is stored but never read, so setting it false does not hold a level load back
		/// here, unlike Unity, which stops at 0.9 progress and does not finish until it is set true
		/// again.
		/// </summary>
		public bool allowSceneActivation { get; set; } = true;
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait { Frame, Seconds, EndOfFrame, Fixed, Child, Www, Operation }

		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal bool m_Done, m_Running;
		internal Wait m_Wait;
		internal object m_WaitOn;
		internal int m_ResumeFrame;
		internal float m_ResumeTime;
		internal List<Coroutine> m_Waiters;
	}

	/// <summary>The player loop: one frame is Start, Update, invokes and coroutines, LateUpdate, end of frame (Destroy, level load).</summary>
	internal static class Loop
	{
		sealed class Invocation
		{
			internal MonoBehaviour m_Owner;
			internal string m_Method;
			internal float m_Time, m_Rate;
			internal bool m_Cancelled;
		}

		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<Invocation> s_Invokes = new List<Invocation>();
		static bool s_InFrame;
		internal static string s_PendingLevel;
		internal static readonly List<AsyncOperation> s_PendingLevelOps = new List<AsyncOperation>();
		internal static int s_MainThreadId = -1;

		// ---- coroutines -----------------------------------------------------------------

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (owner.m_Destroyed || owner.m_GameObject is null || !owner.m_GameObject.m_Live || !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!", owner);
				return null;
			}
			Coroutine co = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = methodName };
			s_Coroutines.Add(co);
			owner.m_Coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void Stop(Coroutine co)
		{
			co.m_Done = true;
			co.m_Owner.m_Coroutines.Remove(co);
		}

		/// <summary>Runs the routine to its next yield and records what it waits for.</summary>
		static void Step(Coroutine co)
		{
			if (co.m_Done || co.m_Running) return;
			bool more;
			co.m_Running = true;
			try { more = co.m_Routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e, co.m_Owner); more = false; }
			finally { co.m_Running = false; }
			if (co.m_Done) return; // stopped while running
			if (!more) { Finish(co); return; }
			object y = co.m_Routine.Current;
			co.m_WaitOn = y;
			co.m_ResumeFrame = Time.frameCount + 1;
			switch (y)
			{
				case WaitForSeconds ws:
					co.m_Wait = Coroutine.Wait.Seconds;
					co.m_ResumeTime = Time.time + ws.m_Seconds;
					break;
				case WaitForEndOfFrame _:
					co.m_Wait = Coroutine.Wait.EndOfFrame;
					if (s_InFrame) co.m_ResumeFrame = Time.frameCount;
					break;
				case WaitForFixedUpdate _:
					co.m_Wait = Coroutine.Wait.Fixed;
					break;
				case WWW _:
					co.m_Wait = Coroutine.Wait.Www;
					break;
				case AsyncOperation _:
					co.m_Wait = Coroutine.Wait.Operation;
					break;
				case Coroutine child:
					WaitFor(co, child);
					break;
				case IEnumerator nested:
					WaitFor(co, Start(co.m_Owner, nested, null));
					break;
				default:
					co.m_Wait = Coroutine.Wait.Frame;
					break;
			}
		}

		static void WaitFor(Coroutine co, Coroutine child)
		{
			if (child == null || child.m_Done) { co.m_Wait = Coroutine.Wait.Frame; return; }
			co.m_Wait = Coroutine.Wait.Child;
			co.m_WaitOn = child;
			(child.m_Waiters ?? (child.m_Waiters = new List<Coroutine>())).Add(co);
		}

		/// <summary>A routine that ran to its end resumes, at once, the coroutines that yielded it.</summary>
		static void Finish(Coroutine co)
		{
			co.m_Done = true;
			co.m_Owner.m_Coroutines.Remove(co);
			if (co.m_Waiters == null) return;
			foreach (Coroutine w in co.m_Waiters)
				if (!w.m_Done && w.m_Wait == Coroutine.Wait.Child && w.m_WaitOn == co) Step(w);
		}

		static bool Ready(Coroutine co)
		{
			if (co.m_Done || Time.frameCount < co.m_ResumeFrame) return false;
			switch (co.m_Wait)
			{
				case Coroutine.Wait.Frame: return true;
				case Coroutine.Wait.Seconds: return Time.time >= co.m_ResumeTime;
				case Coroutine.Wait.Www: return ((WWW)co.m_WaitOn).WaitDone();
				case Coroutine.Wait.Operation: return ((AsyncOperation)co.m_WaitOn).isDone;
				default: return false;
			}
		}

		static void Resume(Coroutine.Wait phase)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Done || co.m_Owner.m_Destroyed || !co.m_Owner.m_GameObject.activeInHierarchy) continue;
				bool ready = phase == Coroutine.Wait.Frame ? Ready(co) : co.m_Wait == phase && Time.frameCount >= co.m_ResumeFrame;
				if (ready) Step(co);
			}
		}

		// ---- Invoke ---------------------------------------------------------------------

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			s_Invokes.Add(new Invocation { m_Owner = owner, m_Method = method, m_Time = Time.time + time, m_Rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			foreach (Invocation inv in s_Invokes)
				if (inv.m_Owner == (object)owner && (method == null || inv.m_Method == method)) inv.m_Cancelled = true;
			s_Invokes.RemoveAll(i => i.m_Cancelled);
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			foreach (Invocation inv in s_Invokes)
				if (!inv.m_Cancelled && inv.m_Owner == (object)owner && (method == null || inv.m_Method == method)) return true;
			return false;
		}

		static void RunInvokes()
		{
			foreach (Invocation inv in s_Invokes.ToArray())
			{
				if (inv.m_Cancelled || inv.m_Time > Time.time) continue;
				if (inv.m_Owner.m_Destroyed) { inv.m_Cancelled = true; continue; }
				if (inv.m_Rate > 0f) inv.m_Time += inv.m_Rate;
				else inv.m_Cancelled = true;
				World.Call(inv.m_Owner, inv.m_Method);
			}
			s_Invokes.RemoveAll(i => i.m_Cancelled);
		}

		// ---- the frame --------------------------------------------------------------------

		static bool Runs(MonoBehaviour mb)
		{
			return !mb.m_Destroyed && mb.m_Enabled && mb.m_Awoken && mb.m_GameObject.m_Live && mb.m_GameObject.activeInHierarchy;
		}

		internal static void RunFrame(float step)
		{
			s_MainThreadId = Environment.CurrentManagedThreadId;
			Time.Advance(step);
			s_InFrame = true;
			try
			{
				foreach (MonoBehaviour mb in World.s_Behaviours.ToArray())
				{
					if (mb.m_Started || !Runs(mb)) continue;
					mb.m_Started = true;
					if (World.Call(mb, "Start") is IEnumerator routine) Start(mb, routine, "Start");
				}
				// WaitForFixedUpdate coroutines resume exactly once per frame here, before Update.
				// In Unity they resume after each fixed physics step, which can run zero or
				// several times in one frame.
				Resume(Coroutine.Wait.Fixed);
				foreach (MonoBehaviour mb in World.s_Behaviours.ToArray())
					if (mb.m_Started && Runs(mb)) World.Call(mb, "Update");
				RunInvokes();
				Resume(Coroutine.Wait.Frame);
				foreach (MonoBehaviour mb in World.s_Behaviours.ToArray())
					if (mb.m_Started && Runs(mb)) World.Call(mb, "LateUpdate");
			}
			finally { s_InFrame = false; }
			Resume(Coroutine.Wait.EndOfFrame);
			World.ProcessDestroys();
			LoadPendingLevel();
			World.Compact();
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		static void LoadPendingLevel()
		{
			if (s_PendingLevel == null) return;
			string level = s_PendingLevel;
			AsyncOperation[] ops = s_PendingLevelOps.ToArray();
			s_PendingLevel = null;
			s_PendingLevelOps.Clear();
			World.DestroyUnkeptRoots();
			Application.s_LoadedLevelName = level;
			Time.LevelLoaded();
			try { Host.OnLoadLevel?.Invoke(level); }
			catch (Exception e) { Debug.LogException(e); }
			foreach (AsyncOperation op in ops) op.m_Done = true;
		}

		internal static void Reset()
		{
			World.DestroyAll();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_PendingLevel = null;
			s_PendingLevelOps.Clear();
		}

		internal static void SendToAll(string method, object[] args)
		{
			foreach (MonoBehaviour mb in World.s_Behaviours.ToArray())
				if (!mb.m_Destroyed && mb.m_GameObject.activeInHierarchy) World.Call(mb, method, args);
		}
	}

	/// <summary>The headless host's handle on the engine: paths, frames, level loads, reset.</summary>
	public static class Host
	{
		/// <summary>Called at the end of the frame in which Application.LoadLevel(Async) was called, after the
		/// root objects not kept by DontDestroyOnLoad are destroyed, with the level name as the code passed it
		/// (compare it case-insensitively). The host creates that scene's objects here.</summary>
		public static Action<string> OnLoadLevel;

		/// <summary>Every Debug.Log* line (message, stack trace, type), from any thread.</summary>
		public static Action<string, string, LogType> OnLog;

		/// <summary>Write log lines to the console (default true).</summary>
		public static bool LogToConsole = true;

		/// <summary>Application.version.</summary>
		public static string Version = "1.0.0";

		/// <summary>Set by Application.Quit().</summary>
		public static bool QuitRequested;

		public static void SetPaths(string dataPath, string streamingAssetsPath, string persistentDataPath)
		{
			Application.s_DataPath = dataPath;
			Application.s_StreamingAssetsPath = streamingAssetsPath;
			Application.s_PersistentDataPath = persistentDataPath;
			if (!string.IsNullOrEmpty(persistentDataPath)) System.IO.Directory.CreateDirectory(persistentDataPath);
		}

		public static void RunFrames(int count, float step = 1f / 30f)
		{
			for (int i = 0; i < count; i++) Loop.RunFrame(step);
		}

		/// <summary>Runs frames until cond() holds (checked before each frame); false if it still fails after maxFrames.</summary>
		public static bool RunUntil(Func<bool> cond, int maxFrames, float step = 1f / 30f)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (cond()) return true;
				Loop.RunFrame(step);
			}
			return cond();
		}

		/// <summary>Destroys every object (OnDisable/OnDestroy run), drops coroutines, invokes, pending loads
		/// and log callbacks, and sets Time back to 0, so a test can start again in the same process.</summary>
		public static void Reset()
		{
			Loop.Reset();
			Time.Reset();
			Application.ResetState();
			QuitRequested = false;
		}

		public static void SendApplicationPause(bool paused) { Loop.SendToAll("OnApplicationPause", new object[] { paused }); }
		public static void SendApplicationFocus(bool focused) { Loop.SendToAll("OnApplicationFocus", new object[] { focused }); }
		public static void SendApplicationQuit() { Loop.SendToAll("OnApplicationQuit", new object[0]); }
	}
}
