// Replacement for the client's network library (dorvaVik.Network): the manager (connections, events, handler dispatch).

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using dorvaVik.Network.Manager;

namespace dorvaVik.Network
{
	/// <summary>
	/// Owns connections and the handlers registered per message type. Background I/O only queues what
	/// it sees; Update, on the thread that calls it, delivers in arrival order: connection events
	/// (OnConnected, OnDisconnect, OnConnectionError) and received messages (to the handlers of the
	/// message's runtime type). OnNetworkLog is also called only from Update. The client uses the
	/// shared Instance; a server makes its own manager and pumps it the same way.
	/// </summary>
	public class NetManager
	{
		private enum EventKind { Connected, Message, Closed }

		private sealed class NetEvent
		{
			public EventKind Kind;
			public Connection Conn;
			public string TypeName;
			public byte[] Payload;
			public int BodyOffset;
			public Exception Error;
		}

		private sealed class HandlerEntry
		{
			public Delegate Original;
			public Action<Connection, object> Invoke;
		}

		private static readonly NetManager _instance = new NetManager();

		private readonly object _lock = new object();
		private readonly Queue<NetEvent> _events = new Queue<NetEvent>();
		private readonly ConcurrentQueue<KeyValuePair<LogLevel, string>> _logs = new ConcurrentQueue<KeyValuePair<LogLevel, string>>();
		private readonly Dictionary<Type, List<HandlerEntry>> _handlers = new Dictionary<Type, List<HandlerEntry>>();
		private volatile bool _paused;

		/// <summary>The manager the client uses.</summary>
		public static NetManager Instance { get { return _instance; } }

		/// <summary>A connection is up (client: connect finished; server: accepted). Returning false closes it.</summary>
		public Func<Connection, bool> OnConnected { get; set; }
		/// <summary>A connection was closed by either side.</summary>
		public Action<Connection> OnDisconnect { get; set; }
		/// <summary>A connection failed: connect error or timeout, socket error, or a bad frame.</summary>
		public Action<Connection, Exception> OnConnectionError { get; set; }
		/// <summary>Receives the library's log lines.</summary>
		public Action<LogLevel, string> OnNetworkLog { get; set; }
		/// <summary>Maps a received type name to a type; when unset, loaded assemblies are searched by full name.</summary>
		public Func<string, Type> GetPacketType { get; set; }
		/// <summary>Maps a message type to the name sent on the wire; when unset, Type.FullName.</summary>
		public Func<Type, string> GetPacketTypeName { get; set; }

		/// <summary>
		/// Starts opening a TCP connection to ip:port and returns it at once. connectTimeout (ms) bounds
		/// the connect; timeout (ms) bounds each socket write. Messages may be sent on the returned
		/// connection right away; they go out once it is up. A host setting: the environment variable
		/// GAME_SERVER_PORT, when set, replaces the game port the client code names (9981), so a stand-in
		/// server may listen elsewhere (a test on a free port).
		/// </summary>
		public Connection OpenConnection(string ip, int port, int connectTimeout, int timeout)
		{
			int other;
			if (port == 9981 && int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), out other) && other > 0)
				port = other;
			Connection conn = new Connection(this, timeout);
			Log(LogLevel.LogInfo, "connecting to " + ip + ":" + port);
			conn.BeginConnect(ip, port, connectTimeout);
			return conn;
		}

		/// <summary>Adds a handler for messages whose runtime type is exactly T.</summary>
		public void RegisterHandler<T>(MessageHandler<T> handler)
		{
			if (handler == null)
				return;
			HandlerEntry entry = new HandlerEntry();
			entry.Original = handler;
			entry.Invoke = (conn, msg) => handler(conn, (T)msg);
			lock (_handlers)
			{
				List<HandlerEntry> list;
				if (!_handlers.TryGetValue(typeof(T), out list))
				{
					list = new List<HandlerEntry>();
					_handlers[typeof(T)] = list;
				}
				list.Add(entry);
			}
		}

		/// <summary>Removes one registration equal to handler (same method and target); others stay.</summary>
		public void UnregisterHandler<T>(MessageHandler<T> handler)
		{
			if (handler == null)
				return;
			lock (_handlers)
			{
				List<HandlerEntry> list;
				if (!_handlers.TryGetValue(typeof(T), out list))
					return;
				int index = list.FindIndex(e => e.Original.Equals(handler));
				if (index >= 0)
					list.RemoveAt(index);
			}
		}

		/// <summary>
		/// Delivers everything queued so far, in order, on the calling thread. Stops early when a
		/// handler pauses the network; what is left waits for the next Update after PauseNetwork(false).
		/// elapsedMs is not used.
		/// </summary>
		public void Update(int elapsedMs)
		{
			FlushLogs();
			int count;
			lock (_lock)
				count = _events.Count;
			while (count-- > 0 && !_paused)
			{
				NetEvent ev;
				lock (_lock)
					ev = _events.Dequeue();
				Process(ev);
				FlushLogs();
			}
		}

		/// <summary>
		/// While paused, Update delivers nothing (messages and connection events alike); receiving goes
		/// on and everything is held, in order, until the pause ends.
		/// </summary>
		public void PauseNetwork(bool paused)
		{
			_paused = paused;
		}

		/// <summary>Dispatches msg now to the handlers of its runtime type, with conn == null.</summary>
		public void RunMessage(object msg)
		{
			if (msg != null)
				Dispatch(null, msg);
		}

		internal string TypeNameOf(Type type)
		{
			Func<Type, string> map = GetPacketTypeName;
			string name = map != null ? map(type) : type.FullName;
			if (string.IsNullOrEmpty(name))
				throw new ArgumentException("no packet type name for " + type);
			return name;
		}

		internal void Log(LogLevel level, string text)
		{
			_logs.Enqueue(new KeyValuePair<LogLevel, string>(level, text));
		}

		internal void EnqueueConnected(Connection conn)
		{
			Enqueue(new NetEvent { Kind = EventKind.Connected, Conn = conn });
		}

		internal void EnqueueMessage(Connection conn, string typeName, byte[] payload, int bodyOffset)
		{
			Enqueue(new NetEvent { Kind = EventKind.Message, Conn = conn, TypeName = typeName, Payload = payload, BodyOffset = bodyOffset });
		}

		internal void EnqueueClosed(Connection conn, Exception error)
		{
			Enqueue(new NetEvent { Kind = EventKind.Closed, Conn = conn, Error = error });
		}

		private void Enqueue(NetEvent ev)
		{
			lock (_lock)
				_events.Enqueue(ev);
		}

		private void Process(NetEvent ev)
		{
			try
			{
				switch (ev.Kind)
				{
					case EventKind.Connected:
						Log(LogLevel.LogInfo, "connected " + ev.Conn.Remote);
						Func<Connection, bool> onConnected = OnConnected;
						if (onConnected != null && !onConnected(ev.Conn))
							ev.Conn.Disconnect(0);
						break;
					case EventKind.Message:
						object msg = Decode(ev);
						if (msg != null)
							Dispatch(ev.Conn, msg);
						break;
					case EventKind.Closed:
						if (ev.Error != null)
						{
							Log(LogLevel.LogWarning, "connection " + ev.Conn.Remote + " failed: " + ev.Error.Message);
							Action<Connection, Exception> onError = OnConnectionError;
							if (onError != null)
								onError(ev.Conn, ev.Error);
						}
						else
						{
							Log(LogLevel.LogInfo, "disconnected " + ev.Conn.Remote);
							Action<Connection> onDisconnect = OnDisconnect;
							if (onDisconnect != null)
								onDisconnect(ev.Conn);
						}
						break;
				}
			}
			catch (Exception e)
			{
				Log(LogLevel.LogError, "network callback failed: " + e);
			}
		}

		/// <summary>Resolves and deserializes a received frame; null (logged) when it cannot.</summary>
		private object Decode(NetEvent ev)
		{
			Func<string, Type> map = GetPacketType;
			Type type = map != null ? map(ev.TypeName) : FindType(ev.TypeName);
			if (type == null)
			{
				Log(LogLevel.LogWarning, "unknown packet type '" + ev.TypeName + "', skipped");
				return null;
			}
			try
			{
				return Frame.DecodeBody(type, ev.Payload, ev.BodyOffset) ?? Activator.CreateInstance(type);
			}
			catch (Exception e)
			{
				Log(LogLevel.LogError, "cannot decode " + ev.TypeName + ": " + e.Message);
				return null;
			}
		}

		private static Type FindType(string name)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(name, false);
				if (type != null)
					return type;
			}
			return null;
		}

		private void Dispatch(Connection conn, object msg)
		{
			HandlerEntry[] entries = null;
			lock (_handlers)
			{
				List<HandlerEntry> list;
				if (_handlers.TryGetValue(msg.GetType(), out list) && list.Count > 0)
					entries = list.ToArray();
			}
			if (entries == null)
			{
				Log(LogLevel.LogWarning, "no handler for " + msg.GetType().FullName + ", skipped");
				return;
			}
			foreach (HandlerEntry entry in entries)
			{
				try
				{
					entry.Invoke(conn, msg);
				}
				catch (Exception e)
				{
					Log(LogLevel.LogError, "handler for " + msg.GetType().FullName + " failed: " + e);
				}
			}
		}

		private void FlushLogs()
		{
			KeyValuePair<LogLevel, string> line;
			while (_logs.TryDequeue(out line))
			{
				Action<LogLevel, string> log = OnNetworkLog;
				if (log != null)
					log(line.Key, line.Value);
			}
		}
	}
}
