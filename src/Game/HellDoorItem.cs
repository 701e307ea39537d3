/*
 * Floor entry in the tower list. It holds its floor id and the widgets that BabelInfo fills, and
 * forwards its click back to the owning BabelInfo.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
    public class HellDoorItem : MonoBehaviour 
    { 
        public int m_FloorId = 0;
        public BabelInfo m_Parent;
        public UI2DSprite m_Sprite;
        public UILabel m_Floor;
        public UILabel m_Hard;

        public UILabel m_StateLabel = null;
        public UISprite m_Lock;

        void Start()
        {

        }

        void Update()
        {

        }

        public void OnClicked()
        {
            // m_Parent is assigned when the entry is created; the floor id decides which floor the
            // parent checks and opens.
            m_Parent.OnDoorClicked(m_FloorId);
        }
    }
}
