// Replacement for the client's network library (dorvaVik.Network): the server side, accepting connections.

using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace dorvaVik.Network
{
	/// <summary>
	/// Accepts TCP connections for a NetManager. Each accepted connection reaches the manager's
	/// OnConnected, and its messages the manager's handlers, through that manager's Update; handlers
	/// reply with conn.Send.
	/// </summary>
	public class Listener
	{
		private readonly NetManager _manager;
		private TcpListener _listener;

		public Listener(NetManager manager)
		{
			_manager = manager;
		}

		/// <summary>The bound port (the chosen one when Start was given 0).</summary>
		public int Port { get; private set; }

		/// <summary>Timeout in ms for each socket write on accepted connections.</summary>
		public int SendTimeout { get; set; } = 5000;

		/// <summary>Binds address:port (0 picks a free port) and accepts in the background.</summary>
		public void Start(IPAddress address, int port)
		{
			TcpListener listener = new TcpListener(address, port);
			listener.Start();
			_listener = listener;
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			_manager.Log(LogLevel.LogInfo, "listening on " + address + ":" + Port);
			Task.Run(async () =>
			{
				while (true)
				{
					Socket socket;
					try
					{
						socket = await listener.AcceptSocketAsync();
					}
					catch (Exception)
					{
						return; // stopped
					}
					new Connection(_manager, SendTimeout).Attach(socket);
				}
			});
		}

		/// <summary>Stops accepting; connections already accepted stay open.</summary>
		public void Stop()
		{
			if (_listener != null)
			{
				_listener.Stop();
				_listener = null;
			}
		}
	}
}
