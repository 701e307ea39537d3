/*
 * Builds the login server-selection panel. Show clears the scroll grid and adds one prefab row per
 * server, one server per row. Every item's selector field points back here, then the grid is
 * repositioned and the server matching the current id goes into the recent slot. An item click
 * reaches SetCurrentlyServerInfoData and then OnCloseItemClicked, which clears the grid and closes
 * the panel. m_loginSceneManager is not serialized, so whoever opens the panel must assign it
 * before any click.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
	public class ServerInfoSelector : MonoBehaviour
	{
		public ServerInfoItem_2In1 m_rencentlyServerInfo;
		public UIScrollView m_scrollView;
		public UIGrid m_scrollViewGrid;
		public GameObject m_ItemPrefab;
		[System.NonSerialized]
		public LoginSceneManager m_loginSceneManager;
		
		void Start()
		{
			// Wires the recent-server halves here, since they are not created by Show.
			m_rencentlyServerInfo.m_serverInfoItem_left.m_serverInfoSelector = this;
			m_rencentlyServerInfo.m_serverInfoItem_right.m_serverInfoSelector = this;
		}
		
		// Update is called once per frame
		void Update()
		{

		}
				
		public void Show(int currentlyServerId, List<ServerInfoData> allServerInfoData)
		{
			if(allServerInfoData != null)
			{
				int allServerCount = allServerInfoData.Count;
				// Keeps removing the current first child until the grid reports no children, so
				// rows from an earlier Show do not pile up.
				while(m_scrollViewGrid.GetChildList(false).Count > 0)
				{
					NGUITools.Destroy(m_scrollViewGrid.transform.GetChild(0).gameObject);
				}
				
				int itemCount = 0;
				if (allServerCount % 2 != 0)
				{
					// Half the server count rounded up, e.g. 5 servers give 3.
					itemCount = allServerCount / 2 + 1;
				}
				else
				{
					itemCount = allServerCount / 2;
				}

				int index = 0;
				for (int i = 0; i < allServerCount; ++i)
				{
					GameObject sloter = NGUITools.AddChild(m_scrollViewGrid.gameObject, m_ItemPrefab);
					ServerInfoItem_2In1 item = sloter.transform.GetComponent<ServerInfoItem_2In1>();
					item.m_serverInfoItem_left.m_serverInfoSelector = this;
					item.m_serverInfoItem_right.m_serverInfoSelector = this;
					List<ServerInfoData> datas = new List<ServerInfoData>();
					// The inner loop takes one server per row, and index moves through
					// allServerInfoData in order.
					for (int j = 0; j < 1; ++j) // only one in server selector list
					{
						if (index < allServerCount)
						{
							datas.Insert(j, allServerInfoData[index]);
							++index;
						}
					}
					// Passing true centers the single server in its row.
					item.Show(datas, true);
				}
				m_scrollViewGrid.Reposition();
				
				List<ServerInfoData> data = new List<ServerInfoData>();
				// If no server has currentlyServerId, the recent slot keeps whatever it showed
				// before.
				foreach (ServerInfoData d in allServerInfoData)
				{
					if (d.m_serverId == currentlyServerId)
					{
						data.Insert(0, d);
						m_rencentlyServerInfo.Show(data, true);
					}
				}
			}
		}
		
		public void OnCloseItemClicked()
		{
			while(m_scrollViewGrid.GetChildList(false).Count > 0)
			{
				NGUITools.Destroy(m_scrollViewGrid.transform.GetChild(0).gameObject);
			}
			Global.GetUiManager().ClosePanel(UI_NAME.SERVERINFO_SELECTOR);
		}
		
		public void SetCurrentlyServerInfoData(ServerInfoData data)
		{
			m_loginSceneManager.SetCurrnetlyServerInfo(data);
		}

	}

}
