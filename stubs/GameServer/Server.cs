// Stand-in for the game's server: connections, sessions, handler registration and timed sends.

using System;
using System.Collections.Generic;
using dorvaVik.Network;

namespace GameServer
{
	using Beltefen;

	/// <summary>One client connection; Account is set by a successful LoginRequest.</summary>
	public class Session
	{
		public Connection Conn;
		public Account Account;

		public PlayerState P
		{
			get { return Account == null ? null : Account.Player; }
		}

		public void Send(object msg)
		{
			Conn.Send(msg);
		}

		public void Op(Result result, LogicOpType logic, ItemOpType type)
		{
			OpResult r = new OpResult();
			r.result = (int)result;
			r.logictype = logic;
			r.type = type;
			Send(r);
		}
	}

	public static class Server
	{
		sealed class Timed
		{
			public DateTime Due;
			public Session S;
			public object Msg;
			public Action Run;
			public string Tag;
		}

		public static NetManager Net;
		static readonly Dictionary<Connection, Session> _sessions = new Dictionary<Connection, Session>();
		static readonly List<Timed> _timers = new List<Timed>();

		public static void Init(NetManager net)
		{
			Net = net;
			net.GetPacketType = name => typeof(LoginRequest).Assembly.GetType(name, false);
			net.OnConnected = conn =>
			{
				_sessions[conn] = new Session { Conn = conn };
				Console.WriteLine("connected " + conn.Remote);
				return true;
			};
			net.OnDisconnect = conn => Drop(conn, null);
			net.OnConnectionError = (conn, e) => Drop(conn, e);
			net.OnNetworkLog = (level, text) =>
			{
				if (level == LogLevel.LogWarning || level == LogLevel.LogError)
					Console.WriteLine("[net] " + text);
			};
		}

		static void Drop(Connection conn, Exception e)
		{
			Session s;
			if (!_sessions.TryGetValue(conn, out s))
				return;
			_sessions.Remove(conn);
			_timers.RemoveAll(t => t.S == s);
			if (s.P != null && s.P.Online == s)
			{
				s.P.Online = null;
				s.P.LogoutTime = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			}
			Console.WriteLine("disconnected " + conn.Remote + (e == null ? string.Empty : " (" + e.Message + ")"));
		}

		/// <summary>Registers a request handler; it runs only for logged-in sessions (except LoginRequest).</summary>
		public static void On<T>(Action<Session, T> handler)
		{
			Net.RegisterHandler<T>((conn, msg) =>
			{
				Session s;
				if (conn == null || !_sessions.TryGetValue(conn, out s))
					return;
				Console.WriteLine(typeof(T).Name);
				if (s.P == null && !(msg is LoginRequest))
				{
					Console.WriteLine("  ignored: not logged in");
					return;
				}
				handler(s, msg);
			});
		}

		/// <summary>Sends msg to s after ms milliseconds, or runs it when it is an Action (tag lets Cancel drop it).</summary>
		public static void Later(Session s, int ms, object msg, string tag)
		{
			Action run = msg as Action;
			_timers.Add(new Timed { Due = DateTime.UtcNow.AddMilliseconds(ms), S = s, Msg = run == null ? msg : null, Run = run, Tag = tag });
		}

		public static void Cancel(Session s, string tag)
		{
			_timers.RemoveAll(t => t.S == s && t.Tag == tag);
		}

		/// <summary>Sends what is due, in due order (called by the main loop).</summary>
		public static void Tick()
		{
			DateTime now = DateTime.UtcNow;
			while (true)
			{
				Timed next = null;
				foreach (Timed t in _timers)
					if (t.Due <= now && (next == null || t.Due < next.Due))
						next = t;
				if (next == null)
					return;
				_timers.Remove(next);
				if (next.Msg != null)
					next.S.Send(next.Msg);
				if (next.Run != null)
					next.Run();
			}
		}

		/// <summary>Another player's live session, or null.</summary>
		public static Session Online(ulong playerGuid)
		{
			PlayerState p = World.Find(playerGuid);
			return p == null ? null : p.Online;
		}
	}
}
