using UnityEngine;


namespace Game
{
    /// <summary>
    /// Holds the data for one selectable hero slot. m_Guid identifies the hero when the slot's
    /// toggle is read back.
    /// </summary>
    public class FormationActorToSelect : MonoBehaviour
    {
        public UISprite m_Head;
        public UILabel m_NameOfIt;
        public UILabel m_FightPower;
        public UIToggle m_Check;
        public ulong m_Guid;
        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
