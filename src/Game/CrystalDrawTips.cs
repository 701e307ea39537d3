/*
 * Popup for crystal draws that shows two fixed descriptions and fixed prices, 200 for one draw and
 * 1800 for ten. It sends a crystal draw request for one or ten draws and then closes itself.
 * ShowTips only writes text, and both button handlers build their request without depending on it.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
    public class CrystalDrawTips : MonoBehaviour
    {
        public UILabel m_Desc1 = null;
        public UILabel m_Desc2 = null;
        public UILabel m_Cost1 = null;
        public UILabel m_Cost2 = null;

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
            manager.ClosePanel(UI_NAME.CRYSTAL_DRAW_TIPS);
        }

        public void ShowTips()
        {
            m_Desc1.text = "[b]高级宝石.高级技能书.高级传奇宝石等[/b]";
            m_Cost1.text = 200.ToString();

            m_Desc2.text = "[b]高级宝石.高级技能书.高级传奇宝石等[/b]";
            m_Cost2.text = 1800.ToString();
        }

        public void OnDrawOne()
        {
            RequestDraw msg = new RequestDraw();
            msg.type = DrawType.Crystal;
            msg.is_ten = false;
            Game.network.Send(msg);

            OnCloseClicked();
        }

        public void OnDrawTen()
        {
            RequestDraw msg = new RequestDraw();
            msg.type = DrawType.Crystal;
            // This flag is the only difference from OnDrawOne.
            msg.is_ten = true;
            Game.network.Send(msg);

            OnCloseClicked();
        }
    }
}
