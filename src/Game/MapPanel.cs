/*
 * Switches the map window between two views that are never shown together, the scene list and the
 * world panel: each button handler shows one and hides the other. Awake caches the main camera's
 * scene manager and the UI manager, so the main camera must carry a MainSceneManager.
 */
using Beltefen;

using UnityEngine;

namespace Game
{
    public class MapPanel : MonoBehaviour
    {
        MainSceneManager m_MainSceneManager;
        UiManager m_UIManager;

        public SceneList m_SceneList;
        public GameObject m_WorldPanel;

        // Use this for initialization
        void Awake()
        {
            m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();
            m_UIManager = Global.GetUiManager();
        }

        void OnEnable()
        {
        }

        public void OnSceneList()
        {
            m_SceneList.gameObject.SetActive(true);
            m_WorldPanel.gameObject.SetActive(false);
        }

        public void OnWorldPanel()
        {
            m_SceneList.gameObject.SetActive(false);
            m_WorldPanel.gameObject.SetActive(true);
        }

        void OnDisable()
        {
        }

        void Start()
        {
        }
        // Update is called once per frame
        void Update()
        {
        }

        /// <summary>
        /// Closes through the cached UI manager, so Awake must have run first.
        /// </summary>
        public void OnCloseClicked()
        {
            m_UIManager.ClosePanel(UI_NAME.MAP_PANEL);
        }
    }
}
