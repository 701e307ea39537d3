/*
 * Book panel with two tabs and a close action. Each time the panel is enabled, it selects the
 * main-thread tab and clears the challenge tab on its next frame.
 */
namespace Game
{
    using UnityEngine;

    public class CainSBook : MonoBehaviour
    {
        public UIToggle m_MainthreadTab;
        public UIToggle m_ChallengeTab;
        private bool m_Dirty = false;
        private MainSceneManager m_MainSceneManager;
        private UiManager m_UIManager;
 
        void Awake()
        {
            m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();
            m_UIManager = Global.GetUiManager();
        }

        void Start()
        {

        }

        void Update()
        {
            // The tab reset happens in Update, not in OnEnable, so it runs on the first frame
            // after the panel is shown and only once per enable.
            if (m_Dirty)
            {
                m_MainthreadTab.value = true;
                m_ChallengeTab.value = false;
                m_Dirty = false;
            }
        }

        void OnEnable()
        {
             m_Dirty = true;
        }

        void OnDisable()
        {
        }

        public void OnCloseClicked()
        {
            UiManager uiManager = Global.GetUiManager();
            uiManager.ClosePanel(UI_NAME.CAIN_S_BOOK);
        }
    }
}
