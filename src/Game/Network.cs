/*
 * Wraps the dorvaVik network manager singleton with one connection to a settable address, handler
 * registration, connection events and a list of messages delayed by game time. The constructor
 * points the manager's callbacks at this instance. Init hooks the framework so the manager is
 * pumped on pre-update and due delayed messages run on update. Connect opens a connection only
 * when none exists, and the manager's callbacks then raise the matching events. The disconnect and
 * error callbacks also drop the connection so Connect can open a new one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Game 
{ 
	public class Network : INetwork
	{
        private dorvaVik.Network.Connection _conn = null;
        private string _ip = "127.0.0.1";
        private int _port = 9981;
        private dorvaVik.Network.NetManager _manager = dorvaVik.Network.NetManager.Instance;
        /// <summary>
        /// Drained through Send when a connection is reported, and emptied on disconnect or error.
        /// </summary>
        private Queue<object> _sendQueue = new Queue<object>();

        /// <summary>
        /// Messages waiting for their game time; they are run and removed by framework_onUpdate.
        /// </summary>
        private List<BufferMessage> m_BufferedMessage = new List<BufferMessage>();

        private class BufferMessage
        {
            public float timeToRun = 0f;
            public object messageToRun = null;
        }

        /// <summary>
        /// The callbacks are assigned, not added, on the shared singleton, so each new instance
        /// replaces the previous one's handlers.
        /// </summary>
        public Network()
        {
            _manager.OnConnected = onConnected;
            _manager.OnDisconnect = onDisconnect;
            _manager.OnConnectionError = onConnectionError;
            _manager.GetPacketType = GetPacketType;
            _manager.GetPacketTypeName = GetPacketTypeName;
            _manager.OnNetworkLog = log;
        }

        public event networkEvent eventConnecting;
		public event networkEvent eventConnected;
		public event networkEvent eventConnectError;
		public event networkEvent eventDisconnect;

        /// <summary>
        /// Pauses the manager's network processing when enable is false and resumes it when true.
        /// </summary>
        public override void SetEnable(bool enable)
        {
            dorvaVik.Network.NetManager.Instance.PauseNetwork(!enable);
        }

        public override void Reset()
        {

        }

        public override void PostInit()
        {
          
        }

        public override void Init()
		{
            framework.onPreUpdate += onPreUpdate;
            framework.onUpdate += framework_onUpdate;

        }

        void framework_onUpdate()
        {
            // Due messages are collected first and removed after the loop, so the list is not
            // changed while it is being indexed. The test is strict: a message pushed with delay 0
            // at Time.time 10 gets timeToRun 10, which is not less than that frame's unchanged
            // Time.time, so it runs on a later frame.
            List<BufferMessage> finished = new List<BufferMessage>();
            for (int i = 0; i < m_BufferedMessage.Count; i++)
            {
                if (m_BufferedMessage[i].timeToRun < Time.time)
                {
                    dorvaVik.Network.NetManager.Instance.RunMessage(m_BufferedMessage[i].messageToRun);
                    finished.Add(m_BufferedMessage[i]);
                }
            }
            foreach (BufferMessage msg in finished)
            {
                m_BufferedMessage.Remove(msg);
            }
        }

        public override void Shutdown()
        {
            if (_conn != null)
            {
                _conn.Disconnect(0);
                _conn = null;
            }
            // The delayed messages belong to the closed connection: none is replayed into the next login.
            m_BufferedMessage.Clear();
        }

        /// <summary>
        /// Only the next Connect uses the new address; an open connection keeps its own.
        /// </summary>
        public override void SetServerIp(string ip)
		{
			GameLog(DEBUG_LOG_MODULE.UNKNOWN, "Set server ip: " + ip);
			_ip = ip;
		}

		public override void Register<T>(dorvaVik.Network.Manager.MessageHandler<T> cb)
		{
            dorvaVik.Network.NetManager.Instance.RegisterHandler<T>(cb);
        }

        public override void UnRegister<T>(dorvaVik.Network.Manager.MessageHandler<T> cb)
        {
            dorvaVik.Network.NetManager.Instance.UnregisterHandler<T>(cb);
        }

        /// <summary>
        /// Does nothing while a connection object exists, so repeated calls open at most one
        /// connection. eventConnecting is raised before the open is attempted.
        /// </summary>
        public override void Connect ()
		{
            if (_conn == null)
			{
				if (eventConnecting!= null)
					eventConnecting("connect");

                _conn = _manager.OpenConnection(_ip, _port, 5000, 5000);
			}
		}

		/// <summary>
		/// Messages sent before Connect, or after a disconnect or error, are silently dropped.
		/// </summary>
		public override void Send(object msg)
		{
            if (_conn == null)
                return;

			_conn.Send(msg);
		}

        /// <summary>
        /// Subscribes all four handlers together; pass the same delegates to
        /// UnregisterConnectionEvent to remove them.
        /// </summary>
        public override void RegisterConnectionEvent (networkEvent connecting,networkEvent error,networkEvent connected,networkEvent disconnected)
		{
			eventConnected			+= connected;
			eventConnectError	+= error;
			eventConnecting		+= connecting;
			eventDisconnect		+= disconnected;
		}

		public override void UnregisterConnectionEvent(networkEvent connecting,networkEvent error,networkEvent connected,networkEvent disconnected)
		{
			eventConnected			-= connected;
			eventConnectError	-= error;
			eventConnecting		-= connecting;
			eventDisconnect		-= disconnected;
        }

        /// <summary>
        /// At Time.time 10 with delayTime 2.5, timeToRun is 12.5, and the message is run through
        /// the manager on the first update after that time.
        /// </summary>
        public override void PushDelayMessage(object msg,float delayTime)
        {
            BufferMessage temp = new BufferMessage();
            temp.messageToRun = msg;
            temp.timeToRun = Time.time + delayTime;
            m_BufferedMessage.Add(temp);
        }

        #region Private ..

        private void onPreUpdate()
        {
            _manager.Update(0);
        }

        /// <summary>
        /// Sends queued messages in order before raising eventConnected, so they go out ahead of
        /// anything the subscribers send. Always returns true.
        /// </summary>
        private bool onConnected(dorvaVik.Network.Connection conn)
        {
			UnityEngine.Debug.Log ("onConnected msg in que: "+_sendQueue.Count);
            if (_conn != null)
            {
                while (_sendQueue.Count > 0)
                    Send(_sendQueue.Dequeue());
            }
			
			if(eventConnected != null)
				eventConnected(null);

            return true;
        }

        /// <summary>
        /// _conn is cleared before the event, so eventDisconnect handlers can call Connect to open
        /// a new connection. Queued messages are discarded after the event.
        /// </summary>
        private void onDisconnect(dorvaVik.Network.Connection conn)
        {
            UnityEngine.Debug.Log("onDisconnect ");

            _conn = null;

			if(eventDisconnect != null)
				eventDisconnect(null);

            _sendQueue.Clear();
        }

        /// <summary>
        /// Same order as onDisconnect: the connection is dropped, the event is raised, then the
        /// queue is emptied.
        /// </summary>
        private void onConnectionError(dorvaVik.Network.Connection conn, System.Exception e)
        {
            UnityEngine.Debug.Log("onConnectionError " + e);

            _conn = null;

			if(eventConnectError != null)
				eventConnectError(null);

            _sendQueue.Clear();
        }

        /// <summary>
        /// Errors and warnings are always logged. Other levels are logged, prefixed by the level,
        /// only when output_netlog is set.
        /// </summary>
        private void log(dorvaVik.Network.LogLevel level , String msg)
        {
            if (level == dorvaVik.Network.LogLevel.LogError)
                Debug.LogError(msg);
            else if (level == dorvaVik.Network.LogLevel.LogWarning)
                Debug.LogWarning(msg);
            else if (output_netlog)
                Debug.Log(level + " " + msg);
        }

        /// <summary>
        /// Type.GetType with a name that is not assembly-qualified finds only types in the calling
        /// assembly or mscorlib, and returns null otherwise. GetPacketTypeName produces such names,
        /// because FullName carries no assembly.
        /// </summary>
        private System.Type GetPacketType(string name)
        {
            return System.Type.GetType(name);
        }

        private string GetPacketTypeName(System.Type type)
        {
            return type.FullName;
        }

        #endregion
    }
}
