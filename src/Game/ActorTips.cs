/*
 * Panel that shows an actor's equipment by guid through its embedded equipment-info component, and
 * hides its own game object when closed.
 */
using UnityEngine;

namespace Game
{
    public class ActorTips : MonoBehaviour
    {
        public ActorEquipmentInfo m_ActorEquipmentInfo;

        public void OnCloseClicked()
        {
            base.gameObject.SetActive(false);
        }

        public void ShowTips(ulong guid)
        {
            m_ActorEquipmentInfo.SetCurrentActor(guid, false);
        }

        private void Start()
        {
        }

        private void Update()
        {
        }
    }
}
