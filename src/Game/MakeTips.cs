/*
 * Popup for choosing how many potions to make from a recipe. ShowTips stores the item and the
 * object that opened it, and resets the count to 0. The add, subtract and max buttons keep the
 * count between 0 and 100 and refresh the label. OnMake passes a positive count to the caller's
 * PharmacyRecipeInSelectList and closes.
 */
using UnityEngine;
using Beltefen;
using Game;
using static CommonDefine;
using ProtoBuf;

namespace Game
{
    public class MakeTips : MonoBehaviour
    {
        public UILabel m_PotionName;
        public UISprite m_Icon;
        public UISprite m_Back;
        public UILabel m_Description;
        public UILabel m_Count;

        private ItemData m_CurData;
        /// <summary>
        /// Quantity to make, kept within 0 to 100 by the buttons.
        /// </summary>
        int m_CurCount;
        /// <summary>
        /// Object that opened this popup; OnMake looks up its recipe list component.
        /// </summary>
        private GameObject m_Parrent;


        // Use this for initialization
        void Start()
        {
            m_CurCount = 0;
        }

        // Update is called once per frame
        void Update()
        {

        }
        public void OnCloseClicked()
        {
            UiManager ui = Global.GetUiManager();
            ui.ClosePanel(UI_NAME.MAKE_TIPS);
        }

        public void OnAddCount()
        {
            if(m_CurData == null)
            {
                return;
            }
            // At 100 the count stays where it is and a notice is shown.
            if(100 <= m_CurCount)
            {
                Global.GetMainUi().SendNotifyMessage("不能购买更多了！");
                return;
            }
            m_CurCount++;
            OnRefresh();
        }

        public void OnDecCount()
        {
            if(m_CurData == null)
            {
                return;
            }
            // Zero is the lower limit; at zero a notice is shown instead of decrementing.
            if (m_CurCount <= 0)
            {
                Global.GetMainUi().SendNotifyMessage("不能在减少了！");
                return;
            }
            m_CurCount--;
            OnRefresh();
        }
        
        public void OnMax()
        {
            if(m_CurData == null)
            {
                return;
            }
            // Jumps straight to the upper limit that OnAddCount enforces.
            m_CurCount = 100;
            OnRefresh();
        }
        
        public void OnRefresh()
        {
            m_Count.text = m_CurCount.ToString();
        }

        public void ShowTips(GameObject parrent, ItemData e)
        {
            // Nothing is stored when either argument is null, so OnMake keeps the previous caller,
            // or returns if there never was one.
            if(e == null || parrent == null)
            {
                return;
            }
            m_CurData = e;
            m_Parrent = parrent;
            m_CurCount = 0;
            if(e != null)
            {
                m_PotionName.text = e.name;
                m_Icon.spriteName = e.icon;
                m_Description.text = "效果：" + e.description;
                m_Back.spriteName = equipmentmgr.GetBackgroundByQuality((Quality)e.quality);
                OnRefresh();
            }
        }


        public void OnMake()
        {
            if(m_Parrent == null)
            {
                return;
            }
            // A count of zero is refused with a notice, and the popup stays open.
            if(m_CurCount <= 0)
            {
                Global.GetMainUi().SendNotifyMessage("数量不能为0！");
                return;
            }
            PharmacyRecipeInSelectList list = m_Parrent.GetComponent<PharmacyRecipeInSelectList>();
            // If the component is missing, the popup still closes but nothing is made.
            if(list != null)
            {
                list.OnMakeOk(m_CurCount);
            }
            
            OnCloseClicked();
        }
    }
}
