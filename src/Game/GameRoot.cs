/*
 * Unity component that survives scene loads and bridges engine callbacks to the Game framework.
 * Network connection callbacks arrive with a string message, are logged, and are queued as
 * NetworkEvent values. Each Update first runs the framework update and then hands at most one
 * queued event to onNetEventNotifyer subscribers. InitGameRoot must be called from outside to run
 * Init and Awake. Start registers the connection callbacks, and OnDestroy removes the same four.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace  Game
{
	public class GameRoot : MonoBehaviour
	{
		public delegate void NetEventNotifyer( NetworkEvent netEvent );

		Queue< NetworkEvent > m_NetworkEvent_Queue = new Queue< NetworkEvent >();

		public enum NetworkEvent : int {
			Connecting,
			ConnectError,
			Connected,
			Disconnected,
			Max
		};

		public event NetEventNotifyer onNetEventNotifyer;

		void PushNetworkEvent( NetworkEvent nEvent ) {
			m_NetworkEvent_Queue.Enqueue( nEvent );
		}

		NetworkEvent PopNetworkEvent() {
			return m_NetworkEvent_Queue.Dequeue();
		}
		
		void OnNetworkConnected( string message ) {
			Game.GameLog( Game.DEBUG_LOG_MODULE.UNKNOWN, "connected" );
			PushNetworkEvent( NetworkEvent.Connected );
		}
		
		void OnNetworkConnecting( string message ) {
			Game.GameLog( Game.DEBUG_LOG_MODULE.UNKNOWN, "connecting : " + message );
			PushNetworkEvent( NetworkEvent.Connecting );
		}
		
		void OnNetworkConnectError( string message ) {
			Game.GameLog( Game.DEBUG_LOG_MODULE.UNKNOWN, "connect error" );
			PushNetworkEvent( NetworkEvent.ConnectError );
		}
		
		void OnNetworkDisconnect( string message ) {
			Game.GameLog( Game.DEBUG_LOG_MODULE.UNKNOWN, "disconnected" );
			PushNetworkEvent( NetworkEvent.Disconnected );
		}
		
		void NetEventUpdate() {
			// With no subscriber, events stay queued and are delivered later, one per frame, once
			// someone subscribes.
			if ( m_NetworkEvent_Queue.Count > 0 && onNetEventNotifyer != null )
			{
				onNetEventNotifyer( PopNetworkEvent() );
			}
		}

		void OnApplicationPause( bool pause ) {
		}
		
		void OnApplicationQuit() {
			Game.framework.OnApplicationQuit();
		}
		
		void Awake() {
			// Keeps this object and its callbacks alive across scene changes, so the framework
			// keeps receiving Update and quit calls.
			DontDestroyOnLoad( gameObject );

		}
		
		public void InitGameRoot() {
						
			Game.framework.Init();
			Game.framework.Awake();
		}
		
		void Start() {

			Game.framework.Start();						
			Game.realNetwork.RegisterConnectionEvent( OnNetworkConnecting, OnNetworkConnectError, OnNetworkConnected, OnNetworkDisconnect );

		}
		
		void Update() {
			Game.framework.Update();
			NetEventUpdate();
		}
		
		void OnDestroy() {
			Game.realNetwork.UnregisterConnectionEvent( OnNetworkConnecting, OnNetworkConnectError, OnNetworkConnected, OnNetworkDisconnect );
			Game.framework.OnDestroy();
		}
	}
}
