/*
 * Fetches a system notice file and then the player's country, advancing one step each time
 * RequestProcess is called. OnNoticeRequest arms the sequence. Each later call either starts a WWW
 * request or, once that request is done, passes the notice request to OnSysNoticeRequestHandler
 * subscribers or maps the country code to the player's cash type. The caller must keep calling
 * RequestProcess until the step returns to -1.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Game{
	public class HttpClient {
	
		public delegate void RequestHandler (WWW www);
		
		public event RequestHandler OnSysNoticeRequestHandler;
		
		private UnityEngine.WWW		m_SysNoticeUrl;
		private UnityEngine.WWW		m_IpNationUrl;
		
		/// <summary>
		/// -1 idle, 0 start the notice request, 1 wait for it, 2 start the country lookup, 3 wait
		/// and apply the result.
		/// </summary>
		private int m_initStep = -1;
		
		//----------------------------------------------------------------------
		public void	OnNoticeRequest()
		{
			m_initStep = 0;
		}
		
		public void RequestProcess()
		{	
			switch (m_initStep) 
			{
			    case 0:
			        m_SysNoticeUrl = new UnityEngine.WWW("http://203.0.113.11:80/v1.0.0.0/t_system_notice.csv");
			        m_initStep = 1;
			        break;
			    case 1:
			        if (m_SysNoticeUrl.isDone)
			        {
			
			            try
			            {
			                if (OnSysNoticeRequestHandler != null)
			                {
			                    OnSysNoticeRequestHandler(m_SysNoticeUrl);
			                }
			            }
			            catch (Exception e)
			            {
			                Debug.LogException(e);
			                m_initStep = -1;
			            }
			            
			            // A throwing handler is logged, and the sequence still moves on to the
			            // country lookup.
			            m_initStep = 2;
			
			        }
			        break;
					
				case 2:
					m_IpNationUrl = new UnityEngine.WWW("http://api.wipmania.com/");
					m_initStep = 3;
					break;
					
			    case 3:
			        if (m_IpNationUrl.isDone)
			        {
						String info = m_IpNationUrl.data;
						Game.GameLog(Game.DEBUG_LOG_MODULE.ALWAYS_SHOW, "player ip info=" + info);

						if(info != null && info != string.Empty)
						{
							string stringTemp = info.Trim();
							// The last two characters of the trimmed reply are taken as the
							// country code, and a reply shorter than two characters makes
							// Substring throw. CN, TW, HK, SG and MY each map to their own cash
							// type; any other code gets the same type as CN.
							string ipNationTemp = stringTemp.Substring(stringTemp.Length - 2, 2);
							
							switch(ipNationTemp) 
							{
								case "CN":
									Game.player.m_CashType = CommonDefine.eCashType.eCTCnd;
									break;
									
								case "TW":
									Game.player.m_CashType = CommonDefine.eCashType.eCTTwd;
									break;
									
								case "HK":
									Game.player.m_CashType = CommonDefine.eCashType.eCTHkd;
									break;
									
								case "SG":
									Game.player.m_CashType = CommonDefine.eCashType.eCTSgd;
									break;
									
								case "MY":
									Game.player.m_CashType = CommonDefine.eCashType.eCTMyd;
									break;
									
								default:
									Game.player.m_CashType = CommonDefine.eCashType.eCTCnd;
									break;
							}
						}
						// Back to idle whether or not the reply was usable.
						m_initStep = -1;
			        }
			        break;
			    default:
			        break;
		    }
		}

		private static Dictionary<string,int>	ha;
		
	}
	
}
