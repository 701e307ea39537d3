/*
 * Keeps a cache of mail records keyed by mail id and fills it from network packets. Init registers
 * two packet handlers: a list packet turns each incoming record into a PlayerMailData and adds or
 * overwrites it, and a delete packet drops one id. After either change, OnPlayerMailUpdate
 * subscribers are notified, while OnDataLoaded fires only after a list packet. Reset empties the
 * cache and detaches every subscriber, so listeners must subscribe again afterward.
 */
using System.Collections.Generic;
using dorvaVik.Network;
using Beltefen;
using dorvaVik.Network.Manager;


namespace Game
{
    public class PlayerMailData
    {
        public ulong m_MailId;
        public ulong m_StartTime;

        public ulong m_owerid;
        public ulong m_fromid;
        public string m_fromname;
        public string m_title;
        public string m_content;
        /// <summary>
        /// Starts as a fresh list, so the constructor adds the packet's items to it and later
        /// changes to the packet's own collection leave it unchanged.
        /// </summary>
        public List<ItemHelper> m_items = new List<ItemHelper>();

        public PlayerMailData(MailData data)
        {
            m_MailId = data.mailid;
            m_StartTime = data.starttime;

            m_owerid = data.mail_ownerid;
            m_fromid = data.mail_fromid;
            m_fromname = data.mail_fromname;
            m_title = data.mail_title;
            m_content = data.mail_content;
            foreach (ItemHelper id in data.items)
            {
                m_items.Add(id);
            }
        }
       
    }

    public class PlayerMailManager : IManager
    {
        public Dictionary<ulong, PlayerMailData> m_PlayerMails;

        public PlayerMailManager():base()
        {
            m_PlayerMails = new Dictionary<ulong, PlayerMailData>();
        }



        public delegate void PlayerMailUpdateHandler();
        public event PlayerMailUpdateHandler OnPlayerMailUpdate;

		public event DataLoadedHandler OnDataLoaded;
        public delegate void DataLoadedHandler();

        #region implemented abstract members of IManager

        public void PostInit()
        {
        }

        public void Reset()
        {
            OnPlayerMailUpdate = null;
            OnDataLoaded = null;
            m_PlayerMails.Clear();
        }

        #endregion

        #region registerNetwork

        public void Init()
        {
            RegisterPacket(Game.realNetwork);
        }

        public void RegisterPacket(INetwork network)
        {

            network.Register<MailDataList>(OnPlayerMailDataList);
            network.Register<DeleteMail>(OnPlayerDeleteMail);
        }


        void OnPlayerMailDataList(dorvaVik.Network.Connection conn, MailDataList MailList)
        {
            foreach (MailData data in MailList.mails)
            {
                PlayerMailData mdata = new PlayerMailData(data);
                // Merges rather than replaces, so cached mails missing from this packet stay. If
                // id 7 arrives twice, the later record wins.
                if(!m_PlayerMails.ContainsKey(mdata.m_MailId))
                {
                    m_PlayerMails.Add(mdata.m_MailId, mdata);
                }
                else
                {
                    m_PlayerMails[mdata.m_MailId] = mdata;
                }
            }

            if (OnPlayerMailUpdate != null)
            {
                OnPlayerMailUpdate();
            }
			// Fires on every list packet, not only the first, and always after OnPlayerMailUpdate.
			if(OnDataLoaded !=null)
			    OnDataLoaded();
        }

        void OnPlayerDeleteMail(dorvaVik.Network.Connection conn, DeleteMail mail)
        {
            if(m_PlayerMails.ContainsKey(mail.mailid))
            {
                m_PlayerMails.Remove(mail.mailid);
            }

            // Notifies even when the id was unknown and nothing was removed.
            if(OnPlayerMailUpdate!=null)
                OnPlayerMailUpdate();
        }
        #endregion

        #region publicFunction
        
        public int MailCount
        {
            get
            {
                return m_PlayerMails.Count;
            }
        }


        /// <summary>
        /// An unknown id gives null rather than an exception, so callers must check the result.
        /// </summary>
        public PlayerMailData GetMailData(ulong mailid)
        {
            if(m_PlayerMails.ContainsKey(mailid))
            {
                return m_PlayerMails[mailid];
            }

            return null;
        }


        #endregion
    }



}
