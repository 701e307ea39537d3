/*
 * Fills one recipe list entry from an equipment record: icon, quality background, name, step
 * label, magic-property text, profession icon and base attribute lines. SetItem is the only method
 * that does work; the recipe id and select list fields are not read here.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
    /// <summary>
    /// 保存配方信息
    /// </summary>
    public class SmithingItem : MonoBehaviour
    {
        public UISprite m_Icon; //装备图标
        public UISprite m_IconBack; //装备图标背景
        public UILabel m_ItemName; //装备名称
        public UILabel m_Info; //装备介绍
        public UILabel m_Lv; // 等级
        public UISprite m_Profession; //职业图标
        public UILabel[] m_Prop; //属性
        /// <summary>
        /// 配方id
        /// </summary>
        public int m_RecipeId;

        public SmithingRecipeSelectList m_SelectList;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// A null equipment record leaves every widget unchanged.
        /// </summary>
        public void SetItem(EquipmentData Data)
        {
            if (Data == null)
            {
                return;
            }
            m_Icon.spriteName = Data.icon;
            m_IconBack.spriteName = Game.equipmentmgr.GetBackgroundByQuality(Data.quality);
            m_ItemName.text = Data.name;
            m_Lv.text = Data.step + "阶";
            m_Info.text = EquipmentManager.GetMagicPropCountForQuality(Data.quality);
            m_Profession.spriteName = EquipmentManager.GetProIconName(Data.profession);
            // Each m_Prop label shows the attribute at the same index, so m_BaseAttribute must be
            // at least as long as m_Prop. Values of 0 or below blank the label.
            for (int j = 0; j < m_Prop.Length; ++j)
            {
                int value = Data.m_BaseAttribute[j].m_Value;
                if (value > 0)
                {
                    m_Prop[j].text = Game.attributemng.GetTipsAttributeDescription(Data.m_BaseAttribute[j].m_AttrName, value);
                }
                else
                {
                    m_Prop[j].text = string.Empty;
                }
            }
        }
    }
}
