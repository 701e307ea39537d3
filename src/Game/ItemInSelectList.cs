/*
 * Row in an item selection list that stores the ids it was built with; a click hands all of them
 * back to its parent ItemSelectList, and an icon click opens item tips for the source item guid.
 */
using UnityEngine;


namespace Game
{
    /// <summary>
    /// Item在SelctList中表现方式
    /// </summary>
    public class ItemInSelectList : MonoBehaviour
    {

        void Start()
        {

        }

        void Update()
        {

        }


        public void OnClicked()
        {
            m_Parent.OnItemInListClicked(m_ItemType, m_DesGuid, m_SrcItemGuid, m_slotIndex, m_cfgIndex);
        }

        public void OnIconClicked()
        {
            Game.bag.OnShowItemTips(m_SrcItemGuid, false, -1, UI_NAME.UI_NAME_MAX);
        }

        [HideInInspector]
        public ulong m_DesGuid;

        [HideInInspector]
        public ulong m_SrcItemGuid;

        [HideInInspector]
        public int m_slotIndex;

        [HideInInspector]
        public int m_cfgIndex;

        [HideInInspector]
        public ItemSelectList m_Parent;

        [HideInInspector]
        public ItemSelectList.ItemOpType m_ItemType;

    }
}
