/*
 * Root of the options panel. In Start it finds BattleOption and CommonOption on the same object.
 * On confirm it applies both and closes the panel, and on cancel it closes without applying them.
 */
using UnityEngine;

namespace Game
{
    public class Option : MonoBehaviour
    {
        [HideInInspector]
        public BattleOption m_BattleOption;

        [HideInInspector]
        public CommonOption m_CommonOption;
        void Start()
        {
            // Both components must be on this object, or OnOkClicked hits a
            // NullReferenceException.
            m_BattleOption = this.GetComponent<BattleOption>();
            m_CommonOption = this.GetComponent<CommonOption>();
        }


        void Update()
        {
        }

        public void OnOkClicked()
        {
            // Battle settings are saved first, then the music and sound state is applied.
            m_BattleOption.OnOkClicked();
            m_CommonOption.OnOkClicked();
            UiManager uiManager = Global.GetUiManager();
            uiManager.ClosePanel(UI_NAME.OPTION);
        }

        public void OnCancelClicked()
        {
            UiManager uiManager = Global.GetUiManager();
            uiManager.ClosePanel(UI_NAME.OPTION);
        }
    }
}
