/*
 * Row in an actor selection list: a click flips its check mark and passes the new checked state
 * and the actor guid to the owning ActorSelectList.
 */
using UnityEngine;

namespace Game
{
    public class ActorInActorSelectList : MonoBehaviour
    {
        void Start()
        {

        }

        void Update()
        {

        }
        public void OnClicked()
        {
            // The toggle flips before the call, so the list receives the new state, not the old
            // one.
            m_CheckMark.value = !m_CheckMark.value;
            m_ActorSelectList.OnItemSelected(m_CheckMark.value, m_ActorGuid);
        }


        public void OnHeadIconClicked()
        {
            Global.GetMainUi().SendNotifyMessage("尽请期待，亲！");
        }

		public ulong m_ActorGuid;
		public UIToggle m_CheckMark; // 是否被选中
		public ActorSelectList m_ActorSelectList;
	}
}
