/*
 * Hosts the formation selector panel. SetMode records which formation type is being edited and
 * passes it, with this object, to the FormationModify child, which later calls back into
 * OnCancelClicked. Cancelling closes the selector and, for the arena type, sends a request for the
 * player's own arena competition data.
 */
using Beltefen;
using UnityEngine;

namespace Game
{
    public class FormationList : MonoBehaviour
    {
        public FormationModify m_FormationInfo;

        private FormationType m_FormationType;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        void OnDestroy()
        {

        }

        void OnEnable()
        {

        }

        void OnDisable()
        {

        }

        public void SetMode(FormationType type)
        {
            m_FormationType = type;
            m_FormationInfo.OnShow(m_FormationType,this);
        }

        public void OnCancelClicked()
        {
            UiManager uimanager = Global.GetUiManager();
            uimanager.ClosePanel(UI_NAME.FORMATION_SELECTOR);
            if (m_FormationType == FormationType.PVP_FIGHT_FORMA)
            {
                RequestSelfArenaCompetition req = new RequestSelfArenaCompetition();
                Game.network.Send(req);
            }
        }
    }
}
