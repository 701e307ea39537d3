/*
 * Quest row: a click reports its quest id to the owning QuestSelectList and then asks it to close;
 * the icon only shows a not-open notice.
 */
using UnityEngine;

namespace Game
{
    public class QuestInSelectList : MonoBehaviour
    {
        void Start()
        {

        }

        void Update()
        {

        }

        public void OnIconClicked()
        {
            string str = "暂不开放！";
            Global.GetMainUi().SendNotifyMessage(str);
        }

        public void OnClicked()
        {
            m_SelectList.OnListItemClicked(m_QuestId);
            m_SelectList.OnCancelClicked();
        }

        public int m_QuestId;
        public QuestSelectList m_SelectList;
    }
}
