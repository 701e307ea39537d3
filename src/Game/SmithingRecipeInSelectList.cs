/*
 * One row in the smithing recipe picker. It shows the product equipment, up to three required
 * materials and a bracketed count, and it sends an immediate-smithing request for its recipe when
 * clicked. SetItem must run before the click handlers, because they read the recipe and equipment
 * ids it stores.
 */
using UnityEngine;

namespace Game
{
    public class SmithingRecipeInSelectList : MonoBehaviour
    {
        //配方物品的图标
        public UISprite m_Icon;
        public UISprite m_IconBack;
        public UILabel m_ItemName;
        public UILabel m_Info;
        //物品最低使用等级预测
        public UILabel m_Lv;
        //物品对应职业
        public UISprite m_Profession;
        public OnhookMaterial[] m_Material;
        public UILabel m_NowCanDoCount;
        public UILabel m_ButtonLabel;

        //锻造配方的Id
        [HideInInspector]
        public int m_RecipeId;
        public int m_Index;
        /// <summary>
        /// Holds the smallest value returned by the used material slots' SetContent, or 999 when no
        /// slot is in use.
        /// </summary>
        private int nowCanDoCount;
        //生产出的装备的配置ID
        private int m_ConfigId;

        // Use this for initialization
        void Start()
        {
            return;
        }

        // Update is called once per frame
        void Update()
        {

        }

        void OnEnable()
        {
            return;
        }

        void OnDisable()
        {

        }

        /**
        * @brief 设置锻造配方的信息
        */
        public void SetItem(EquipmentData Data, Recipe recipeData, int index)
        {
            // A null equipment leaves the row as it was, including m_RecipeId.
            if (null == Data)
            {
                return;
            }

            m_RecipeId = recipeData.m_Id;
            m_Index = index;
            m_ConfigId = Data.id;
            m_Icon.spriteName = Data.icon;
            m_IconBack.spriteName = Game.equipmentmgr.GetBackgroundByQuality(Data.quality);
            m_ItemName.text = Game.equipmentmgr.GetColorBBCodeForQuality(Data.quality) + Data.name + "[-]";
            m_Lv.text = Data.step + "阶";
            m_Info.text = Game.equipmentmgr.GetQualityName(Data.quality) + Game.equipmentmgr.GetEquipmentTypeName(Data.equipmentType);
            m_Info.color = Game.equipmentmgr.GetColorForQuality(Data.quality);
            m_Profession.spriteName = EquipmentManager.GetProIconName(Data.profession);

            // Starts at 999 and takes the minimum over the used slots; for example, slots
            // returning 4 and 2 show [2]. A recipe with no used slot shows [999].
            this.nowCanDoCount = 999;
            for (int i = 0; i < 3; i++)
            {
                int materialId = recipeData.m_Materials[i].m_Id;
                int materialCount = recipeData.m_Materials[i].m_Count;

                if (materialId > 0 && materialCount > 0)
                {
                    this.nowCanDoCount = Mathf.Min(this.nowCanDoCount, m_Material[i].SetContent(materialId, materialCount));
                }
                else
                {
                    m_Material[i].SetHide();
                }
            }
            this.m_NowCanDoCount.text = "[" + this.nowCanDoCount.ToString() + "]";
        }

        public void OnSmithingRecipeClicked()
        {
            // Only the recipe id goes out; m_Index is not part of the request.
            Beltefen.ImmediatelySimithing sr = new Beltefen.ImmediatelySimithing();

            sr.recipe = m_RecipeId;

            Game.network.Send(sr);
        }

        //生产出的装备图标被点击了，会弹出装备提示框
        public void OnProductIconClicked()
        {
            EquipmentData equipData = Game.equipmentmgr.GetEquipmentData(m_ConfigId);

            EquipSimpleTips equipTips = Global.GetUiManager().OpenPanel(UI_NAME.EQUIP_SIMPLE_TIPS, false).GetComponent<EquipSimpleTips>();
            equipTips.ShowTips(equipData, System.UInt64.MaxValue, true, false);            
        }

        public void OnMaterial1IconClicked(int configId)
        {
            ItemData itemData = Game.itemmgr.GetItemData(configId);

            ItemTips itemTips = Global.GetUiManager().OpenPanel(UI_NAME.ITEM_TIPS, false).GetComponent<ItemTips>();
            itemTips.ShowTips(itemData, System.UInt64.MaxValue, -1, false);
        }

    }

}
