// Replacement for the client's network library (dorvaVik.Network): the handler delegate and the log levels.

namespace dorvaVik.Network.Manager
{
	/// <summary>
	/// A handler for messages of type T. conn is the connection the message came from, or null when
	/// the message was dispatched locally with NetManager.RunMessage.
	/// </summary>
	public delegate void MessageHandler<T>(Connection conn, T msg);
}

namespace dorvaVik.Network
{
	/// <summary>Severity of a line passed to NetManager.OnNetworkLog.</summary>
	public enum LogLevel
	{
		LogDebug,
		LogInfo,
		LogWarning,
		LogError,
	}
}
