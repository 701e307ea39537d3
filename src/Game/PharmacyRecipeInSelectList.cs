/*
 * Displays one pharmacy recipe as a list row. In the recipe selector the row offers a make button;
 * in the running queue it offers a gather button. SetRecipe fills the row and remembers the
 * recipe. OnMakeClicked opens a make-tips panel for the product, and OnMakeOk reports the recipe
 * id and a count to whoever subscribed to OnPharmacyRecipeClick. UpdateState later rewrites the
 * status and time labels from the remembered recipe's material state.
 */
using UnityEngine;

using Beltefen;

namespace Game
{
    public class PharmacyRecipeInSelectList : MonoBehaviour
    {
        public delegate void OnPharmacyRecipeClickHandler(int id, int times);
        /// <summary>
        /// Subscribers are dropped on every enable and disable, so an owner must subscribe after
        /// the row is active, and again after each re-enable.
        /// </summary>
        public event OnPharmacyRecipeClickHandler OnPharmacyRecipeClick;

        public UILabel m_RecipeName;
        //配方物品的描述
        public UILabel m_Description;
        //配方物品的图标
        public UISprite m_Icon;
        //配方物品的“制造按钮”
        public UIButton m_Make;
        //配方物品的“收集材料按钮”
        public UIButton m_Gather;
        //配方物品的“收集状态”
        public UILabel m_GatherState;
        //配方制造需要的材料
        public OnhookMaterial[] m_Material;
        //配方制造的剩余时间（制造中的状态会显示）
        public UILabel m_TimeLeft;

        /// <summary>
        /// Set in SetRecipe before the product lookup, so it holds the id even when that lookup
        /// fails; UpdateState compares it with -1.
        /// </summary>
        private int m_RecipeId;
        /// <summary>
        /// Set only after the product item is found; OnMakeClicked and UpdateState read it.
        /// </summary>
        private Recipe m_CurRecipeData;

        // Use this for initialization
        private void Start()
        {

        }
        // Update is called once per frame
        private void Update()
        {

        }
        void OnEnable()
        {
            m_Gather.isEnabled = false;
            OnPharmacyRecipeClick = null;
        }
        void OnDisable()
        {
            OnPharmacyRecipeClick = null;
        }

        public void OnIconClicked()
        {
        }

        //配方列表中的“制造”被点击的回调函数
        public void OnMakeClicked()
        {
            ItemData itemdata = Game.itemmgr.GetItemData(m_CurRecipeData.m_Product);
            // Without item data for the product, no tips panel opens.
            if (null == itemdata)
            {
                return;
            }

            MakeTips makeTips = Global.GetUiManager().OpenPanel(UI_NAME.MAKE_TIPS, false).GetComponent<MakeTips>();
            makeTips.ShowTips(this.gameObject, itemdata);
        }
        public void OnMakeOk(int count)
        {
            // With no subscriber, the chosen count is dropped.
            if (this.OnPharmacyRecipeClick != null)
            {
                this.OnPharmacyRecipeClick(m_RecipeId, count);
            }
        }

        //设置当前所在的制药列表的配方
        public void SetRecipe(Recipe recipeData, int onhooktimes, bool showInSelector)
        {
            // True shows the make button and false shows the gather button; the pharmacy selector
            // list always passes true.
            if (showInSelector)
            {
                m_Make.gameObject.SetActive(true);
                m_Gather.gameObject.SetActive(false);
            }
            else
            {
                m_Make.gameObject.SetActive(false);
                m_Gather.gameObject.SetActive(true);
            }

            m_RecipeId = recipeData.m_Id;

            ItemData itemdata = Game.itemmgr.GetItemData(recipeData.m_Product);
            if (null == itemdata)
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "ForgeSummary::OnEnable no ItemData for " + recipeData.m_Product);
                return;
            }

            m_CurRecipeData = recipeData;

            // onhooktimes follows an asterisk; for example, a product named Elixir with 1 becomes
            // Elixir*1.
            m_RecipeName.text = itemdata.name + "*" + onhooktimes.ToString();
            m_Icon.spriteName = itemdata.icon;
            m_Description.text = recipeData.m_Description;

            // Exactly three material slots are read, so both the recipe's material array and
            // m_Material need at least three entries. A slot whose id or count is not above 0 is
            // hidden.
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

        //配方列表中的“采集”被点击的回调函数
        public void OnPharmacyGatheringRecipeClicked()
        {
            // The recipe is looked up only to log a missing id. The gathering view opens without
            // it, after the pharmacy view is closed.
            Recipe recipeData = Game.pharmacyRecipemgr.GetRecipe(this.m_RecipeId);
            if (recipeData == null)
            {
                Game.GameLogError("ForgeSummary::SetOnhookData no Recipe for " + this.m_RecipeId);
                return;
            }

            UiManager uiMgr = Global.GetUiManager();
            uiMgr.ClosePanel(UI_NAME.PHARMACY_VIEW);
            uiMgr.OpenPanel(UI_NAME.GATHERING_VIEW, false);
        }

        //更新制药中配方的：状态信息（制药中/采集材料中/采集时间剩余等）
        public void UpdateState(bool isOnhook, int pharmacyTime)
        {
            // The gather button starts disabled and is enabled only when common materials are
            // short and no gathering is under way.
            m_Gather.isEnabled = false;
            if (isOnhook)
            {
                string time = Game.TransformSecondToStrSimple(pharmacyTime);
                m_TimeLeft.text = "制药剩余：" + time;
                //有材料
                m_GatherState.text = "制药中";
            }
            else
            {
                m_TimeLeft.text = string.Empty;

                //没材料
                m_GatherState.text = "等待队列中";
                if (m_RecipeId != -1)
                {
                    bool isCommonEnough = true;
                    bool isRareEnough = true;
                    int count = 0;
                    m_CurRecipeData.GetMaterialLeftTime(out isCommonEnough, out isRareEnough, out count);
                    if (isCommonEnough == false)
                    {
                        // int.MaxValue from GetMaterialLeftTime is treated as no gathering under
                        // way, so the row asks the player to collect materials. Any other count is
                        // shown as seconds of gathering left, formatted by
                        // TransformSecondToStrSimple.
                        if (count == int.MaxValue)
                        {
                            m_GatherState.text = "收集材料";
                            m_Gather.isEnabled = true;

                            m_TimeLeft.text = string.Empty;
                        }
                        else
                        {
                            m_GatherState.text = "采集中";
                            string time = Game.TransformSecondToStrSimple(count);
                            m_TimeLeft.text = "采集剩余：" + time;
                        }
                    }
                    else if (isRareEnough == false)
                    {
                        // Common materials suffice but rare ones do not, so the remaining time is
                        // shown as unknown.
                        m_GatherState.text = "缺稀有材料";

                        m_TimeLeft.text = "剩余时间未知";
                    }
                    else
                    {
                        //材料的个数可能会超过需求
                    }
                }
            }
        }
    }
}
