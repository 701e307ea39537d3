/*
 * Fills a confirmation popup for a gold or friend-point draw and, on confirm, sends a draw request
 * and closes itself. The caller opens the panel and calls ShowTips, which stores the draw type and
 * ten-draw flag in fields. OnOk later reads those fields, so it sends whatever ShowTips last set,
 * or a single gold draw if ShowTips never ran.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
    public class CommonDrawTips : MonoBehaviour
    {
        public UILabel m_Desc = null;
        public UILabel m_Cost = null;
        public UISprite m_Icon = null;

        private DrawType m_CurType = DrawType.Gold;
        private bool m_IsTen = false;

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        void OnEnable()
        {
        }

        void OnDisable()
        {

        }

        public void OnCloseClicked()
        {
            UiManager manager = Global.GetUiManager();
            manager.ClosePanel(UI_NAME.COMMON_DRAW_TIPS);
        }

        public void ShowTips(DrawType type, bool isTen)
        {
            m_CurType = type;
            m_IsTen = isTen;

            if (type == DrawType.Gold)
            {
                m_Desc.text = "[b]几率出现：低级宝石.强化材料.技能书.传奇宝石等[/b]";
                // The gold cost doubles with each step of m_gold_draw_times: 0 gives 2500, 1 gives
                // 5000 and 3 gives 20000.
                int cost = 2500 * (int)System.Math.Pow(2, Game.player.m_gold_draw_times);
                m_Cost.text = cost.ToString();
                m_Icon.spriteName = "coin";

                // The colour is only a hint: the cost is green when the player's coin covers it
                // and red otherwise, and OnOk sends the request either way.
                if (Game.player.Coin >= cost)
                {
                    m_Cost.color = Color.green;
                }
                else
                {
                    m_Cost.color = Color.red;
                }
            }
            else if (type == DrawType.Friend)
            {
                m_Desc.text = "[b]几率出现：低级宝石.强化材料.技能书.传奇宝石等[/b]";
                // Shown as current/required, for example 150/200; the same 200 decides the colour
                // below.
                m_Cost.text = Game.player.m_friend_value.ToString() + "/" + 200.ToString();
                m_Icon.spriteName = "heart";

                if (Game.player.m_friend_value >= 200)
                {
                    m_Cost.color = Color.green;
                }
                else
                {
                    m_Cost.color = Color.red;
                }
            }
        }

        public void OnOk()
        {
            RequestDraw msg = new RequestDraw();
            msg.type = m_CurType;
            msg.is_ten = m_IsTen;
            Game.network.Send(msg);

            OnCloseClicked();
        }
    }
}
