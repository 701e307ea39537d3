/*
 * Shows one reward slot. It looks the id up as an item first and, if not found, as equipment, then
 * sets the icon, background and frame from the quality and shows the count. The slot is activated
 * even when neither lookup succeeds, and then keeps its previous sprites.
 */
using Beltefen;
using UnityEngine;

namespace Game
{
    public class MailRewardItem : MonoBehaviour
    {
        private int m_configid = 0;

        public UILabel m_Count;

        public UISprite m_Icon;
        public UISprite m_back;
        public UISprite m_frame;

        void Start()
        {
        }

        void Update()
        {

        }
        public void SetItemCount(int itemid, int itemcount)
        {
            m_configid = itemid;
            ItemData c = Game.itemmgr.GetItemData(itemid);
            if (c == null)
            {
                EquipmentData quip = Game.equipmentmgr.GetEquipmentData(itemid);
                if (quip != null)
                {
                    m_Icon.spriteName = quip.icon;
                    m_back.spriteName = Game.equipmentmgr.GetBackgroundByQuality(quip.quality);
                    m_frame.spriteName = Game.equipmentmgr.GetFrameByQuality(quip.quality);
                }
            }
            else
            {
                m_Icon.spriteName = c.icon;
                // The item's quality is a number and is cast to Quality for the sprite lookups.
                m_back.spriteName = Game.equipmentmgr.GetBackgroundByQuality((Quality)c.quality);
                m_frame.spriteName = Game.equipmentmgr.GetFrameByQuality((Quality)c.quality);
            }
            gameObject.SetActive(true);
            // A count of 1 or less shows no number; a count of 3 shows "3".
            if (itemcount > 1)
            {
                m_Count.text = itemcount.ToString();
            }
            else
            {
                m_Count.text = string.Empty;
            }

        }
    }
}
