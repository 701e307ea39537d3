/*
 * Map marker for one actor: it holds the actor's guid and sets its head and action sprites by
 * name; its click and frame callbacks do nothing.
 */
using UnityEngine;

namespace Game
{
    public class ActorOnMap : MonoBehaviour
    {
        public ulong m_Guid;
        public UISprite m_Head;
        public UISprite m_Action;

        void Start()
        {
        }

        void Update()
        {

        }


        public void OnClick()
        {
        }

        public void SetActor(ulong Guid, string Head)
        {
            m_Guid = Guid;
            m_Head.spriteName = Head;
        }

        public void SetAction(string action)
        {
            m_Action.spriteName = action;
        }
    }
}
