/*
 * A panel with a message and one button, whose action depends on the mode set by the last Show
 * call. In start mode the button calls Game.player.ControlBattle. In continue mode it sends
 * GoStartBattle and then a BattleRequest. m_Showed marks that the start message is on screen;
 * ShowContinueInfo then keeps that text, and the button clears the flag when it closes the panel.
 */
using DarkTonic.MasterAudio;
using Beltefen;
using UnityEngine;

namespace Game
{
    public class Info : MonoBehaviour
    {
        enum Mode
        {
            START_ONHOOK,
            CONTINUE_ONHOOK,
            HELP_INFO,
        }

        /// <summary>
        /// Set by ShowStartOnhookInfo and cleared by StartOnHookClicked.
        /// </summary>
        bool m_Showed;

        Mode m_Mode;

        public UILabel m_InfoLabel;

        public UILabel m_ButtonLabel;


        void Start()
        {
        }

        void Update()
        {
        }

        void OnDisable()
        {

        }

        public void ShowContinueInfo()
        {
            m_Mode = Mode.CONTINUE_ONHOOK;
            // The mode changes even when the start text stays, so the button will then send the
            // continue messages.
            if (m_Showed)
            {
                return;
            }
            m_InfoLabel.text = "因为某种原因，您的英雄停止了战斗，速度让他们重新开工吧";
            m_ButtonLabel.text = "继续挂机";
        }

        public void ShowStartOnhookInfo()
        {
            m_Mode = Mode.START_ONHOOK;
            m_Showed = true;
            m_InfoLabel.text = "战斗开始！您[00ff00]不需要任何操作[-]，英雄会[00ff00]自动挂机[-]战斗，下线也一样不会停，一段时间上来收集一下战利品就好了";
            m_ButtonLabel.text = "开始挂机";
        }

        public void ShowHelpInfo(string info, string buttonLabel)
        {

        }

        public void BackgroundClicked()
        {

        }

        public void StartOnHookClicked()
        {
            // HELP_INFO only closes the panel.
            if (m_Mode == Mode.CONTINUE_ONHOOK)
            {
                GoStartBattle msg = new GoStartBattle();
                Game.network.Send(msg);
                BattleRequest msg2 = new BattleRequest();
                msg2.guid = 0;
                msg2.open = 1;
                Game.network.Send(msg2);
            }
            else if (m_Mode == Mode.START_ONHOOK)
            {
                Game.player.ControlBattle(1);
            }
            else
            {

            }
            Global.GetUiManager().ClosePanel(UI_NAME.INFO_PANEL);
            m_Showed = false;
        }
    }
}
