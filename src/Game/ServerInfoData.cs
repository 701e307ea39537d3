/*
 * Holds one server's id, name, address and condition code as given to the constructor.
 */
namespace Game
{
	public class ServerInfoData
	{
		public ServerInfoData(int serverId, string serverName, string serverIp, int condition)
		{
			m_serverId = serverId;
			m_serverName = serverName;
			m_serverIP = serverIp;
			m_serverCondition = condition;
		}
		public int m_serverId;
		public string m_serverName;
		public string m_serverIP;
		/// <summary>
		/// ServerInfoItem reads codes 1 to 4 to pick a status color, and code 4 also blocks
		/// selection.
		/// </summary>
		public int m_serverCondition;
	}
}
