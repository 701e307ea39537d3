/*
 * Shows the name and head icon of the first leader in the list and replays a bubble tween. On
 * enable it sends a leader-info request and draws at once from the data held by Game.dmranks. It
 * then listens to onLeadersUpdate to redraw, and stops listening on disable.
 */
using System.Collections.Generic;
using UnityEngine;
using Beltefen;

namespace Game
{
    /// <summary>
    /// 元老殿
    /// </summary>
    public class Palace : MonoBehaviour
    {
        public UILabel m_GrandMarshalName;
        public UISprite m_GrandMarshalHeadIcon;
        public TweenScale m_Bubble;

        void Start()
        {

        }

        void Update()
        {

        }

        private void Refresh()
        {
            // With a null list only the name is cleared, and the head icon keeps its previous
            // sprite. Otherwise entry 0 supplies the name and the "girl_" icon, so head icon 3
            // gives "girl_3".
            List<Beltefen.Leader> leaders = Game.dmranks.GetLeaders();
            if (leaders == null)
            {
                m_GrandMarshalName.text = string.Empty;
            }
            else
            {
                m_GrandMarshalName.text = leaders[0].player_name;
                m_GrandMarshalHeadIcon.spriteName = "girl_" + leaders[0].player_headicon.ToString();
            }

            // Resetting before playing makes the bubble animate from its start on every refresh,
            // not only the first.
            m_Bubble.gameObject.SetActive(true);
            m_Bubble.ResetToBeginning();
            m_Bubble.PlayForward();
        }

        void OnEnable()
        {
            GetLeadersInfo getInfo = new GetLeadersInfo();
            Game.network.Send(getInfo);

            this.Refresh();
            //监听数据更新事件
            Game.dmranks.onLeadersUpdate += dmranks_onLeadersUpdate;
        }

        void OnDisable()
        {
            Game.dmranks.onLeadersUpdate -= dmranks_onLeadersUpdate;
        }

        void dmranks_onLeadersUpdate()
        {
            //领袖们的数据更新了，需要刷新元老大厅的界面
            this.Refresh();
        }

        public void OnCloseClicked()
        {
            Global.GetUiManager().ClosePanel(UI_NAME.PALACE);
        }
    }
}
