/*
 * Fills a generic equipment tooltip from a quality and, for equipment, a part type and step, with
 * no concrete item instance. ShowGlyph and ShowTips set the same labels and sprites. Both take the
 * name color, icon tint, background and frame from the equipment manager's per-quality lookups.
 * Only the name, the icon sprite and the description text differ between them.
 */
using Beltefen;
using UnityEngine;

namespace Game
{
    public class EquipCommonTips : MonoBehaviour
    {
        public UILabel m_EquipName;
        public UISprite m_Icon;
        public UILabel m_Profession;
        public UILabel m_Description;
        public UISprite m_Back;
        public UISprite m_Frame;

        public void OnCloseClicked()
        {
            UiManager uiManager = Global.GetUiManager();
            uiManager.ClosePanel(UI_NAME.EQUIP_COMMON_TIPS);
        }

        /// <summary>
        /// The glyph variant uses a fixed name, a fixed gem icon sprite and a fixed description,
        /// colored by quality.
        /// </summary>
        public void ShowGlyph(Quality qua)
        {
            this.m_EquipName.text = "随机传奇宝石";
            this.m_EquipName.color = Game.equipmentmgr.GetColorForQuality(qua);
            Color32 commonColorByQuality = Game.equipmentmgr.GetCommonColorByQuality(qua);
            this.m_Icon.spriteName = "glyphGem";
            this.m_Icon.color = commonColorByQuality;
            this.m_Back.spriteName = Game.equipmentmgr.GetBackgroundByQuality(qua);
            this.m_Frame.spriteName = Game.equipmentmgr.GetFrameByQuality(qua);
            this.m_Description.text = "可镶嵌到装备上！";
            this.m_Description.color = Game.equipmentmgr.GetColorForQuality(qua);
        }

        public void ShowTips(EquipmentType type, int step, Quality qua)
        {
            // The name joins the step number, a fixed step suffix, the quality name and the part
            // name, with no separators.
            this.m_EquipName.text = step.ToString() + "阶" + Game.equipmentmgr.GetQualityName(qua) + Game.equipmentmgr.GetPartNameByType(type);
            this.m_EquipName.color = Game.equipmentmgr.GetColorForQuality(qua);
            Color32 commonColorByQuality = Game.equipmentmgr.GetCommonColorByQuality(qua);
            this.m_Icon.spriteName = Game.equipmentmgr.GetEquipmentCommonIconByType(type);
            this.m_Icon.color = commonColorByQuality;
            this.m_Back.spriteName = Game.equipmentmgr.GetBackgroundByQuality(qua);
            this.m_Frame.spriteName = Game.equipmentmgr.GetFrameByQuality(qua);
            // The description comes from the static manager method that gives the magic property
            // count for the quality, the same text EquipSimpleTips uses.
            this.m_Description.text = EquipmentManager.GetMagicPropCountForQuality(qua);
            this.m_Description.color = Game.equipmentmgr.GetColorForQuality(qua);
        }

        private void Start()
        {
        }

        private void Update()
        {
        }
    }
}
