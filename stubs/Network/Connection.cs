// Replacement for the client's network library (dorvaVik.Network): one TCP connection, client or server side.

using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace dorvaVik.Network
{
	/// <summary>
	/// A TCP connection owned by a NetManager. Send may be called from any thread at any time; frames
	/// sent while the connection is still opening wait and go out, in order, once it is up. Reading and
	/// writing run on two background threads; everything they see reaches the game only through
	/// NetManager.Update. A connection ends exactly once: with OnConnectionError when it fails (connect
	/// error or timeout, socket error, bad frame) or with OnDisconnect when it is closed (by the other
	/// side or by Disconnect).
	/// </summary>
	public class Connection
	{
		private enum State { Connecting, Open, Closing, Closed }

		private readonly NetManager _manager;
		private readonly object _lock = new object();
		private readonly Queue<byte[]> _outgoing = new Queue<byte[]>();
		private readonly int _sendTimeout;
		private State _state = State.Connecting;
		private bool _writing;
		private Socket _socket;

		internal Connection(NetManager manager, int sendTimeout)
		{
			_manager = manager;
			_sendTimeout = sendTimeout;
		}

		/// <summary>Remote end as text ("127.0.0.1:9981"), for logs.</summary>
		public string Remote { get; private set; }

		/// <summary>
		/// Serializes msg now and queues its frame. A message sent after Disconnect, or after the
		/// connection ended, is dropped (logged at LogDebug).
		/// </summary>
		public void Send(object msg)
		{
			if (msg == null)
				throw new ArgumentNullException("msg");
			byte[] frame = Frame.Encode(_manager.TypeNameOf(msg.GetType()), msg);
			lock (_lock)
			{
				if (_state == State.Connecting || _state == State.Open)
				{
					_outgoing.Enqueue(frame);
					Monitor.PulseAll(_lock);
					return;
				}
			}
			_manager.Log(LogLevel.LogDebug, "dropped " + msg.GetType().FullName + " on closed connection " + Remote);
		}

		/// <summary>
		/// Closes the connection; OnDisconnect follows in a later NetManager.Update. lingerMs is how long
		/// frames already queued may keep going out before the socket closes: 0 closes at once and
		/// drops them.
		/// </summary>
		public void Disconnect(int lingerMs)
		{
			if (lingerMs <= 0)
			{
				Close(null);
				return;
			}
			lock (_lock)
			{
				if (_state == State.Closing || _state == State.Closed)
					return;
				_state = State.Closing;
			}
			Task.Run(() =>
			{
				DateTime deadline = DateTime.UtcNow.AddMilliseconds(lingerMs);
				lock (_lock)
				{
					while ((_outgoing.Count > 0 || _writing || _socket == null) && _state == State.Closing)
					{
						int left = (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
						if (left <= 0)
							break;
						Monitor.Wait(_lock, left);
					}
				}
				Close(null);
			});
		}

		/// <summary>Opens the client side in the background; the result arrives as an event.</summary>
		internal void BeginConnect(string host, int port, int connectTimeout)
		{
			Remote = host + ":" + port;
			Task.Run(async () =>
			{
				Socket socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
				try
				{
					using (CancellationTokenSource cts = new CancellationTokenSource(connectTimeout > 0 ? connectTimeout : Timeout.Infinite))
					{
						try
						{
							await socket.ConnectAsync(host, port, cts.Token);
						}
						catch (OperationCanceledException)
						{
							throw new TimeoutException("connect to " + Remote + " timed out after " + connectTimeout + " ms");
						}
					}
				}
				catch (Exception e)
				{
					socket.Dispose();
					Close(e);
					return;
				}
				Attach(socket);
			});
		}

		/// <summary>Takes a connected socket (from BeginConnect or a Listener) and starts the I/O threads.</summary>
		internal void Attach(Socket socket)
		{
			if (Remote == null)
				Remote = socket.RemoteEndPoint == null ? "?" : socket.RemoteEndPoint.ToString();
			lock (_lock)
			{
				if (_state == State.Closed)
				{
					socket.Dispose();
					return;
				}
				_socket = socket;
				if (_state == State.Connecting)
					_state = State.Open;
				Monitor.PulseAll(_lock);
			}
			socket.NoDelay = true;
			socket.SendTimeout = _sendTimeout > 0 ? _sendTimeout : 0;
			// The connected event is queued before the reader starts, so it precedes every message.
			_manager.EnqueueConnected(this);
			StartThread(ReadLoop, "read");
			StartThread(WriteLoop, "write");
		}

		private void StartThread(ThreadStart loop, string what)
		{
			Thread thread = new Thread(loop);
			thread.IsBackground = true;
			thread.Name = "net " + what + " " + Remote;
			thread.Start();
		}

		private void ReadLoop()
		{
			try
			{
				NetworkStream stream = new NetworkStream(_socket, false);
				byte[] head = new byte[4];
				while (true)
				{
					if (!ReadExactly(stream, head, true))
					{
						Close(null);
						return;
					}
					byte[] payload = new byte[Frame.ReadLength(head)];
					ReadExactly(stream, payload, false);
					int bodyOffset;
					string name = Frame.ReadName(payload, out bodyOffset);
					lock (_lock)
					{
						if (_state == State.Closed)
							return;
					}
					_manager.EnqueueMessage(this, name, payload, bodyOffset);
				}
			}
			catch (Exception e)
			{
				Close(e);
			}
		}

		/// <summary>Fills buffer; false when the stream ends cleanly before the first byte (if allowed).</summary>
		private static bool ReadExactly(Stream stream, byte[] buffer, bool endAllowed)
		{
			int done = 0;
			while (done < buffer.Length)
			{
				int n = stream.Read(buffer, done, buffer.Length - done);
				if (n == 0)
				{
					if (done == 0 && endAllowed)
						return false;
					throw new EndOfStreamException("connection closed inside a frame");
				}
				done += n;
			}
			return true;
		}

		private void WriteLoop()
		{
			try
			{
				while (true)
				{
					byte[] frame;
					Socket socket;
					lock (_lock)
					{
						_writing = false;
						Monitor.PulseAll(_lock);
						while (_outgoing.Count == 0 && (_state == State.Open || _state == State.Closing))
							Monitor.Wait(_lock);
						if (_state == State.Closed || _outgoing.Count == 0)
							return;
						frame = _outgoing.Dequeue();
						_writing = true;
						socket = _socket;
					}
					int done = 0;
					while (done < frame.Length)
						done += socket.Send(frame, done, frame.Length - done, SocketFlags.None);
				}
			}
			catch (Exception e)
			{
				Close(e);
			}
		}

		/// <summary>Ends the connection once; error == null means an orderly close.</summary>
		internal void Close(Exception error)
		{
			Socket socket;
			lock (_lock)
			{
				if (_state == State.Closed)
					return;
				_state = State.Closed;
				socket = _socket;
				_socket = null;
				_outgoing.Clear();
				Monitor.PulseAll(_lock);
			}
			if (socket != null)
			{
				try
				{
					socket.Shutdown(SocketShutdown.Both);
				}
				catch (Exception)
				{
				}
				socket.Close();
			}
			_manager.EnqueueClosed(this, error);
		}

		public override string ToString()
		{
			return "Connection(" + Remote + ")";
		}
	}
}
