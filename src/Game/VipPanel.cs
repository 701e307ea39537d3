/*
 * Pages through VIP levels. OnShow opens the panel at a given id, and OnPreClick and OnBackClick
 * step the id within 1 to 15. OnUpdate then shows the title for that id and fills the tip list.
 * OnDayReward sends a daily reward request.
 */
using UnityEngine;
using Beltefen;

namespace Game
{ 
    public class VipPanel : MonoBehaviour
    {
        //标题label
        public UILabel m_VipTitle;

        //第n页label
        public UILabel m_VipPages;

        public int m_CurVipId;

        //列表
        public VipTipsList m_TipList;

        // Use this for initialization
        void Start()
        {
            
        }

        // Update is called once per frame
        void Update()
        {

        }

        void OnDestroy()
        {
            

        }

        void InitData()
        { 
            
        }

        public void OnHide()
        {
            this.gameObject.SetActive(false);
        }

        public void OnDayReward()
        {
            VipDayReward vdr = new VipDayReward();

            Game.network.Send(vdr);
        }

        public void OnUpdate()
        {
            VipData data = Game.vipmgr.GetVipData(m_CurVipId);
            if (null == data)
            { 
                // An id with no data keeps the previous title and list, although m_CurVipId has
                // already changed.
                return;
            }

            m_VipTitle.GetComponent<UILabel>().text = data.m_Title;
            m_TipList.OnShow(m_CurVipId);
        }

        public void OnShow( int vipId)
        {
            this.gameObject.SetActive(true);

            m_CurVipId = vipId;

            OnUpdate();
        }

        public void OnPreClick()
        {
            // From 1 or below the id becomes 1; from 5 it goes to 4.
            if (m_CurVipId <= 1)
                m_CurVipId = 1;
            else
                m_CurVipId--;

            OnUpdate();
        }

        public void OnBackClick()
        {
            // From 15 or above the id becomes 15; from 14 it goes to 15.
            if (m_CurVipId >= 15)
                m_CurVipId = 15;
            else
                m_CurVipId++;

            OnUpdate();
        }
    }
}
