/*
 * Tooltip for one equipment definition, optionally tied to a bag item by guid so its identify
 * button can ask the server to identify it. ShowTips fills the level, name, icon, quality
 * background and frame, profession, step and up to two base attributes. Its identify flag switches
 * between the item's own name and its generic type name, and shows the identify and
 * legendary-attribute widgets. OnIdentify relies on the guid stored by the last ShowTips call.
 */
using Beltefen;
using UnityEngine;

namespace Game
{
    public class EquipSimpleTips : MonoBehaviour
    {
        public UILabel m_EquipName;
        public UISprite m_Icon;
        public UISprite m_Frame;
        public UISprite m_Indentify;
        public UILabel m_Level;
        public UILabel m_Profession;
        public UILabel m_BaseAttr1;
        public UILabel m_BaseAttr2;
        public UILabel m_Description;
        public UILabel m_LegendAttr;
        public UISprite m_Back;
        public UILabel m_Step;
        /// <summary>
        /// Guid of the shown bag item. It is ulong.MaxValue when ShowTips is called without a guid.
        /// </summary>
        private ulong m_guid;

        private void OnDisable()
        {
        }

        private void OnEnable()
        {
        }

        /// <summary>
        /// Acts only on an item found in the bag by the stored guid. A non-zero identified value
        /// shows a notice; zero sends an EquipIndentify message carrying the guid over the network.
        /// The tooltip itself is not updated here.
        /// </summary>
        public void OnIdentify()
        {
            Equipment equipmentInBagByGuid = Game.bag.GetEquipmentInBagByGuid(this.m_guid);
            if (equipmentInBagByGuid != null)
            {
                if (equipmentInBagByGuid.identified != 0)
                {
                    Global.GetMainUi().SendNotifyMessage("此装备无法鉴定，亲！");
                }
                else
                {
                    EquipIndentify data = new EquipIndentify();
                    data.guid = this.m_guid;
                    Game.network.Send(data);
                }
            }
        }

        public void OnCloseClicked()
        {
            UiManager uiManager = Global.GetUiManager();
            uiManager.ClosePanel(UI_NAME.EQUIP_SIMPLE_TIPS);
        }

        public void ShowTips(EquipmentData e, ulong guid = ulong.MaxValue, bool showIcon = false, bool identify = false)
        {
            if (e != null)
            {
                this.m_Level.text = e.level.ToString();
                this.m_EquipName.color = Game.equipmentmgr.GetColorForQuality(e.quality);
                this.m_guid = guid;
                // Without showIcon, the item's real icon is replaced by the fixed "thumb" sprite.
                if (!showIcon)
                {
                    this.m_Icon.spriteName = "thumb";
                }
                else
                {
                    this.m_Icon.spriteName = e.icon;
                }
                // With identify false, both the identify widget and the legendary label are hidden
                // and the item's own name is shown.
                if (!identify)
                {
                    this.m_Indentify.gameObject.SetActive(false);
                    this.m_LegendAttr.gameObject.SetActive(false);
                    this.m_EquipName.text = e.name;
                }
                else
                {
                    // The legendary label is switched on only for unique quality. This branch
                    // never switches it off, so for other qualities it keeps the active state left
                    // by the previous call.
                    if (e.quality == Quality.QUALITY_UNIQUE)
                    {
                        this.m_LegendAttr.gameObject.SetActive(true);
                    }
                    this.m_Indentify.gameObject.SetActive(true);
                    this.m_EquipName.text = Game.equipmentmgr.GetEquipmentTypeName(e.equipmentType);
                }
                this.m_Back.spriteName = Game.equipmentmgr.GetBackgroundByQuality(e.quality);
                this.m_Frame.spriteName = Game.equipmentmgr.GetFrameByQuality(e.quality);
                this.m_Profession.text = Game.staticactormgr.GetNameByProfession(e.profession);
                this.m_Step.text = e.step + "阶";
                // Each of the first two base attributes is shown only when its value is positive,
                // so m_BaseAttribute must hold at least two entries. For example, a value of 0 in
                // the second entry hides m_BaseAttr2.
                if (e.m_BaseAttribute[0].m_Value > 0)
                {
                    this.m_BaseAttr1.gameObject.SetActive(true);
                    this.m_BaseAttr1.text = Game.attributemng.GetTipsAttributeDescription(e.m_BaseAttribute[0].m_AttrName, e.m_BaseAttribute[0].m_Value);
                }
                else
                {
                    this.m_BaseAttr1.gameObject.SetActive(false);
                }
                if (e.m_BaseAttribute[1].m_Value > 0)
                {
                    this.m_BaseAttr2.gameObject.SetActive(true);
                    this.m_BaseAttr2.text = Game.attributemng.GetTipsAttributeDescription(e.m_BaseAttribute[1].m_AttrName, e.m_BaseAttribute[1].m_Value);
                }
                else
                {
                    this.m_BaseAttr2.gameObject.SetActive(false);
                }
                this.m_Description.text = EquipmentManager.GetMagicPropCountForQuality(e.quality);
                this.m_Description.color = Game.equipmentmgr.GetColorForQuality(e.quality);
            }
        }

        private void Start()
        {
        }

        private void Update()
        {
        }
    }
}
