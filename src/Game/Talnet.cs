/*
 * Hosts the talent window. Two tab buttons pick the tree type, and Show passes that type to
 * TalentTree. While enabled, the window listens for player talent changes and switches to the tree
 * that changed.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
    public class Talnet: MonoBehaviour
    {
        public UILabel m_BattleTalent;
        public UILabel m_ProductTalent;
        public TalentTree m_TalentTree;
        /// <summary>
        /// Tab passed to TalentTree. It holds the enum's default value until a tab is clicked or a
        /// change arrives.
        /// </summary>
        private TalentType m_CurrentTab;

        // Use this for initialization
        private void Start()
        {


        }

        // Update is called once per frame
        private void Update()
        {

        }

        private void OnEnable()
        {
            // Subscribes on enable and unsubscribes in OnDisable, so the window gets events only
            // while it is active.
            Game.player.OnTalentChange += OnTalentChangeHandler;
            Show();
        }

        private void OnDisable()
        {
            Game.player.OnTalentChange -= OnTalentChangeHandler;
        }

        private void OnDestroy()
        {

        }

        public void Show()
        {
            m_TalentTree.Set_TalentTree(m_CurrentTab);
        }

        public void OnCloseClicked()
        {
            UiManager mgr = Global.GetUiManager();
            // Closes this window through the UI manager by its panel name.
            mgr.ClosePanel(UI_NAME.TALNET_INFO);
        }

        public void OnTalentChangeHandler(TalentType type)
        {
            // A change in either tree switches the view to that tree.
            m_CurrentTab = type;
            Show();
        }

        public void OnClickBattle()
        {
            m_CurrentTab = TalentType.BATTLETALENT;
            Show();
        }

        public void OnClickProduct()
        {
            m_CurrentTab = TalentType.PRODUCTTALENT;
            Show();
        }
    }
}
