/*
 * Panel behaviour for redeeming a typed code: the add action sends the input text to the server as
 * an exchange request, and the cancel action closes the panel.
 */
namespace Game
{
    using UnityEngine;

    public class CDKExchange : MonoBehaviour
    {
        public UIInput m_Input;
        public UIButton m_Add;
        public UIButton m_Cancel;

        public void OnClickCancel()
        {
            UiManager uiManager = Global.GetUiManager();
            uiManager.ClosePanel(UI_NAME.CDK_EXCHANGE);
        }

        public void OnClickCDKExchange()
        {
            // The text is sent exactly as typed; nothing here trims it or checks it for being
            // empty.
            string str = m_Input.value;
            Beltefen.ExchangeCodeRequest req = new Beltefen.ExchangeCodeRequest();
            req.code = str;
            Game.network.Send(req);
        }
    }
}
