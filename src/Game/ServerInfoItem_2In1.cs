/*
 * Pairs two ServerInfoItem halves in one list row and fills them from a list of zero to two
 * servers. With one server the right half is hidden, and the left half can be moved to the row's
 * origin so it sits alone.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
	public class ServerInfoItem_2In1: MonoBehaviour
	{
		public ServerInfoItem m_serverInfoItem_left;
		public ServerInfoItem m_serverInfoItem_right;

		void Start()
		{	
			
		}
		
		// Update is called once per frame
		void Update()
		{

		}
		
		public void Show(List<ServerInfoData> serverInfoData, bool bCurrentlyServerInfo = false)
		{
			if (serverInfoData != null)
			{
				// A null list, an empty one or one with more than two entries leaves both halves
				// as they were.
				if (serverInfoData.Count == 1)
				{
					m_serverInfoItem_left.Show(serverInfoData[0]);
					m_serverInfoItem_right.gameObject.SetActive(false);
					if (bCurrentlyServerInfo)
					{
						// Centers the single item in the row when the caller asks for it.
						m_serverInfoItem_left.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
					}
				}
				else if (serverInfoData.Count == 2)
				{
					m_serverInfoItem_left.Show(serverInfoData[0]);
					m_serverInfoItem_right.Show(serverInfoData[1]);
				}
			}
		}
		
		private void ResetItem()
		{
			// Turns both halves back on, but only when both references are assigned.
			if(m_serverInfoItem_right != null && m_serverInfoItem_left != null)
			{
				m_serverInfoItem_left.gameObject.SetActive(true);
				m_serverInfoItem_right.gameObject.SetActive(true);
			}
		}
		
	}

}
