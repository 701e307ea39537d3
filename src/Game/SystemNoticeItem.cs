using UnityEngine;

namespace Game
{
    public class SystemNoticeItem : MonoBehaviour
    {
        [HideInInspector]
        public int m_NoticeId;
        [HideInInspector]
        public SystemNotice m_Parent;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// m_Parent and m_NoticeId are set by SystemNotice.AddNoticeToList when the row is created.
        /// </summary>
        public void OnClicked()
        {
            m_Parent.OnNoticeClicked(m_NoticeId);
        }
    }
}
