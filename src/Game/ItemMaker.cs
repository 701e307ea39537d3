/*
 * Game-master panel that turns each non-empty line of its text box into an addequip command, or an
 * addsoul command when the soul toggle is on, and sends each one through
 * Game.player.GameMasterCommand.
 */
using UnityEngine;

namespace Game
{
    public class ItemMaker : MonoBehaviour
    {
        public UIInput mInput;

        public UIToggle m_Item;
        public UIToggle m_Soul;

        // Use this for initialization
        void Start()
        {
            // Raises the line limit so that many ids can be pasted at once.
            mInput.label.maxLineCount = 1000;
        }

        public void OnGo()
        {
            // 去除rich text tag
            string strText = NGUIText.StripSymbols(mInput.value);
            // 去除\r换行符
            strText = strText.Replace("\r", string.Empty);
            string cmd = "addequip ";
            //addequip ID
            if (m_Soul.value)
            {
                //addsoul ID
                cmd = "addsoul ";
            } 

            // For example, "1001\r\n1002" becomes "addequip 1001" and "addequip 1002" once the
            // carriage returns are removed; blank lines are skipped.
            string[] strContents = strText.Split(new char[] { '\n' });
            foreach (string str in strContents)
            {
                if (string.IsNullOrEmpty(str))
                {
                    continue;
                }
                
                string cmdStr = cmd + str;
                Game.player.GameMasterCommand(cmdStr);
            }
			// The input is cleared after all lines have been sent.
			mInput.value = string.Empty;
        }

        public void OnClear()
        {
            mInput.value = string.Empty;
        }

        public void OnClose()
        {
            UiManager m_UIManager = Global.GetUiManager();
            m_UIManager.ClosePanel(UI_NAME.ITEM_MAKER);
        }
    }
}
