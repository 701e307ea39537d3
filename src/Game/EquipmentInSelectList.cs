/*
 * Row in an equipment selection list. In "single" mode a click is reported straight to the parent
 * list by guid; in any other mode it only flips the row's check mark. The icon and the compare
 * button both ask the parent to compare this guid, and OnSetEquip redraws the icon from an
 * equipment and routes icon clicks to OnIconClicked.
 */
using UnityEngine;

namespace Game
{
    public class EquipmentInSelectList : MonoBehaviour
    {
        void Start()
		{

		}

		void Update()
		{

		}

        public void OnClicked()
        {
            // Any value other than exactly "single", including null, falls to the toggle branch.
            if (m_Mode == "single")
            {
                m_Parent.OnEquipmentInSelectListClicked(m_Guid);
            }
            else
            {
                m_CheckMark.value = !m_CheckMark.value;	
            }
        }
		public void OnIconClicked(GameObject me)
		{
			m_Parent.OnEquipmentCompareClicked(m_Guid);
		}


		/// <summary>
		/// 打开比较窗口
		/// </summary>
		public void OnCompareClicked()
		{	
			m_Parent.OnEquipmentCompareClicked(m_Guid);
		}

        public void OnSetEquip(Equipment e)
        {
            m_Item.ResetItemInBank();
			m_Item.SetEquipmentInBank(e, m_ItemAtlas, UI_NAME.EQUIPMENT_SELECTOR);
			m_Item.RegistClickCallBack(OnIconClicked);
        }

        public ItemInBank m_Item;
		public UIAtlas m_ItemAtlas;
		[HideInInspector]
        public ulong m_Guid;
        [HideInInspector]
        public string m_Mode;
		public UIToggle m_CheckMark; // 是否被选中
		[HideInInspector]
        public EquipmentSelectList m_Parent;
        [HideInInspector]
		public int m_Score;
	}
}
