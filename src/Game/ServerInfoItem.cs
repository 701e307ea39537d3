/*
 * Shows one server's name and a status color in the server list, and passes a tapped server back
 * to the owning ServerInfoSelector. Show must run before a click so that m_serverInfoData is set.
 * Clicking also needs m_serverInfoSelector, which the selector assigns when it builds the row.
 */
using UnityEngine;

namespace Game
{
	public class ServerInfoItem : MonoBehaviour
	{
		public UILabel m_serverInfo;
		public UISprite m_serverCondition;
		private ServerInfoData m_serverInfoData;
		[System.NonSerialized]
		public ServerInfoSelector m_serverInfoSelector;
		
		void Start()
		{	
			
		}
		
		// Update is called once per frame
		void Update()
		{

		}
		
		/// <summary>
		/// Only Show writes this, and only to false, so an item that has once shown condition 4
		/// ignores clicks from then on.
		/// </summary>
		private bool m_bAccessable = true;
		
		public void OnItemClicked()
		{
			if (m_bAccessable)
			{
				// Picks the server first, then lets the selector clear its list and close the
				// panel.
				m_serverInfoSelector.SetCurrentlyServerInfoData(m_serverInfoData);
				m_serverInfoSelector.OnCloseItemClicked();
			}

		}
		
		public void Show(ServerInfoData serverInfoData)
		{
			m_serverInfoData = serverInfoData;
			string serverName = serverInfoData.m_serverName;
			int condition = serverInfoData.m_serverCondition;
			
			m_serverInfo.text = serverName;
			// Codes map to green (1), yellow (2), red (3) and gray (4); any other code leaves the
			// sprite's color unchanged.
			if (condition == 1)
			{
				m_serverCondition.color = new Color(51 / 255.0f, 255 / 255.0f, 0 / 255.0f, 255 / 255.0f);
			}
			else if (condition == 2)
			{
				m_serverCondition.color = new Color(251 / 255.0f, 226 / 255.0f, 0 / 255.0f, 255 / 255.0f);
			}
			else if (condition == 3)
			{
				m_serverCondition.color = new Color(255 / 255.0f, 6 / 255.0f, 0 / 255.0f, 255 / 255.0f);
			}
			else if (condition == 4)
			{
				m_bAccessable = false;
				m_serverCondition.color = new Color(154 / 255.0f, 154 / 255.0f, 154 / 255.0f, 255 / 255.0f);
			}
			
		}
	}

}
