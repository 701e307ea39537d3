/*
 * A simple message panel. ShowInfo sets the text and a fixed button label, and both a background
 * click and the button close the INFO_SIMPLE panel. StepByStep.OnLockClick uses it to explain a
 * locked module.
 */
using Beltefen;
using UnityEngine;

namespace Game
{
    public class InfoSimple : MonoBehaviour
    {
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

        public void ShowInfo(string info)
        {
            m_InfoLabel.text = info;
            m_ButtonLabel.text = "我知道了";
        }

        public void BackgroundClicked()
        {
            Global.GetUiManager().ClosePanel(UI_NAME.INFO_SIMPLE);
        }

        public void ButtonClicked()
        {
            Global.GetUiManager().ClosePanel(UI_NAME.INFO_SIMPLE);
        }
    }
}
