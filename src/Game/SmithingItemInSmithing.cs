/*
 * Shows one entry in a smithing queue: the equipment it will produce, three material slots and a
 * status line. SetItem stores the recipe, the product's equipment id, the queue cell index and
 * which list the entry sits in. UpdateState later turns the recipe's material state into status
 * and time text. Removing the entry sends a cancel request for that cell, asking for confirmation
 * first when the entry is the recipe running in list 0. Icon clicks open equipment or item tips,
 * and GoGathering swaps the smithing view for the gathering view.
 */
using UnityEngine;

namespace Game
{
    public class SmithingItemInSmithing : MonoBehaviour
    {
        public UISprite m_Icon;
        public UISprite m_IconBack;
        public UILabel m_ItemName;
        public UILabel m_Info;
        //物品最低使用等级预测
        public UILabel m_Lv;
        //物品对应职业
        public UISprite m_Profession;
        public UILabel m_State;
        public UIButton m_StateButton;
        public UILabel m_TimeLeft;
        public UILabel m_MaterialCondition;
        public OnhookMaterial[] m_Material;

        //锻造配方的ID
        [HideInInspector]
        private int m_ConfigId;
        //锻造的配方的数据
        private Recipe m_RecipeData;
        /// <summary>
        /// The queue cell index, used to find the running cell and sent back in cancel requests.
        /// </summary>
        private int m_Index;
        //哪个锻造列表中
        private int m_listnum;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        void OnEnable()
        {
            m_StateButton.isEnabled = false;
        }

        void OnDisable()
        {

        }

        //更新某个Item的锻造状态
        public void UpdateState(bool isOnhook, int smithingTime)
        {
            // The state button is disabled on every update and enabled only in the
            // collect-materials case below.
            m_StateButton.isEnabled = false;

            if (isOnhook)
            {
                string time = Game.TransformSecondToStrSimple(smithingTime);
                m_TimeLeft.text = "剩余：" + time;
                //有材料
                m_State.text = "锻造中";
            }
            else
            {
                m_TimeLeft.text = string.Empty;

                //没材料
                m_State.text = "等待队列中";
                // m_ConfigId holds the product's equipment id from SetItem, not a recipe id.
                if (m_ConfigId != -1)
                {
                    string commonName = string.Empty;
                    string rareName = string.Empty;
                    bool isCommonEnough = true;
                    bool isRareEnough = true;
                    int count = 0;
                    m_RecipeData.GetMaterialLeftTime(out isCommonEnough, out isRareEnough, out count);
                    if (isCommonEnough == false)
                    {
                        m_MaterialCondition.text = commonName;
                        // int.MaxValue from GetMaterialLeftTime means no gathering is under way,
                        // so the player is asked to collect materials. Any other value is the
                        // seconds of gathering left.
                        if (count == int.MaxValue)
                        {
                            m_State.text = "收集材料";
                            m_StateButton.isEnabled = true;

                            m_TimeLeft.text = string.Empty;
                        }
                        else
                        {
                            m_State.text = "采集中";
                            string time = Game.TransformSecondToStrSimple(count);
                            m_TimeLeft.text = "剩余：" + time;
                        }
                    }
                    else if (isRareEnough == false)
                    {
                        // Common materials suffice but rare ones are missing, so no remaining time
                        // can be shown.
                        m_State.text = "缺稀有材料";

                        m_TimeLeft.text = "剩余时间未知";

                        m_MaterialCondition.text = rareName;
                    }
                    else
                    {
                        //材料的个数可能会超过需求
                    }
                }
            }
        }

        /**
        * @brief 设置一个锻造项的数值
        */
        public void SetItem(EquipmentData Data, Recipe recipeData, int index, int listnum)
        {
            // A null equipment leaves every field and label from the previous call untouched,
            // including the stored recipe.
            if (null == Data)
            {
                return;
            }

            m_RecipeData = recipeData;
            m_ConfigId = Data.id;
            m_Index = index;
            m_listnum = listnum;
            m_Icon.spriteName = Data.icon;
            m_IconBack.spriteName = Game.equipmentmgr.GetBackgroundByQuality(Data.quality);
            // The quality colour code opens the text and NGUI's [-] closes it, so only the name is
            // coloured.
            m_ItemName.text = Game.equipmentmgr.GetColorBBCodeForQuality(Data.quality) + Data.name + "[-]";
            // Shows the equipment step followed by the tier character; for example, step 3 gives
            // 3阶.
            m_Lv.text = Data.step + "阶";
            m_Info.text = Game.equipmentmgr.GetQualityName(Data.quality) + Game.equipmentmgr.GetEquipmentTypeName(Data.equipmentType);
            m_Info.color = Game.equipmentmgr.GetColorForQuality(Data.quality);
            m_Profession.spriteName = EquipmentManager.GetProIconName(Data.profession);


            // All three slots are read. A slot whose id or count is not above 0 is hidden.
            for (int i = 0; i < 3; i++)
            {
                int materialId = recipeData.m_Materials[i].m_Id;
                int materialCount = recipeData.m_Materials[i].m_Count;

                if (materialId > 0 && materialCount > 0)
                {
                    m_Material[i].SetContent(materialId, materialCount);
                }
                else
                {
                    m_Material[i].SetHide();
                }
            }
        }


        public void OnSmithingRecipeClicked()
        {
            OnHookCellData onHookData = Game.onhook.GetOnHookCellByState(Beltefen.State.SMITHING, this.m_Index);
            // Confirmation is needed only for an entry in list 0 whose recipe id equals the one in
            // the matching running smithing cell, since removing it stops the current smithing.
            // Every other entry is cancelled at once.
            if (this.m_listnum == 0 && onHookData.m_OnHookID == m_RecipeData.m_Id)
            {
                Global.GetUiManager().Dialog(string.Empty, "移除该配方,会取消当前锻造,确定继续么？", DialogBox.Type.Ask, 2, OnCancelOnhook, "确认", null, "取消");
                return;
            }

            OnCancelOnhook(null);
        }
        void OnCancelOnhook(GameObject me = null)
        {
            // When called from the dialog, a GameObject arrives and is destroyed before the
            // request is sent; the direct call passes null.
            if (me != null)
            {
                GameObject.Destroy(me);
            }

            // The server receives the state, cell index, list number and recipe id of the entry to
            // remove.
            Beltefen.CancelOnhook req = new Beltefen.CancelOnhook();
            req.index = m_Index;
            req.listnum = m_listnum;
            req.onhookid = this.m_RecipeData.m_Id;
            req.state = Beltefen.State.SMITHING;
            Game.network.Send(req);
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

        public void GoGathering()
        {
            UiManager uiMgr = Global.GetUiManager();
            uiMgr.ClosePanel(UI_NAME.SMITHING_VIEW);
            uiMgr.OpenPanel(UI_NAME.GATHERING_VIEW, false);
        }
    }
}
