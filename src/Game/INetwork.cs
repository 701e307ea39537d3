/*
 * Abstract contract that each network implementation fulfils for the framework: lifecycle calls,
 * server address, sending, typed message handler registration, delayed messages, and four
 * connection callbacks that each take a string message. Game.realNetwork holds the concrete
 * instance, and GameRoot registers its connection callbacks through it.
 */
using UnityEngine;
using dorvaVik.Network.Manager;

namespace Game
{
	public abstract class INetwork: IManager
	{

		public delegate void networkEvent( string message );


		public abstract void PostInit();
		public abstract void Init();
		public abstract void Reset();
		public abstract void Shutdown();
		public abstract void SetEnable( bool enable );
		public abstract void SetServerIp( string ip );
		public abstract void Register<T>( dorvaVik.Network.Manager.MessageHandler< T > cb );
		public abstract void UnRegister<T>( dorvaVik.Network.Manager.MessageHandler< T > cb );		
		public abstract void Send( object msg );
		public abstract void Connect();
		
		public abstract void RegisterConnectionEvent( networkEvent connecting, networkEvent error, networkEvent connected, networkEvent disconnected );
		public abstract void UnregisterConnectionEvent( networkEvent connecting, networkEvent error, networkEvent connected, networkEvent disconnected );
	
	    public abstract void PushDelayMessage(object msg, float timeToRun);
	}
}
