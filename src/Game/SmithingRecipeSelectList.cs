/*
 * Fills the smithing recipe picker, with one container per equipment type, under one of four
 * filters chosen by buttons. ShowContent empties the containers. It then runs every recipe id from
 * 1 to the manager's count, and every queued smithing recipe, through CheckReciepeCondition, and
 * creates a row for each accepted id. In HIGHEST mode the check accepts nothing; instead it keeps
 * the best recipe per type and profession in m_HighestReciepe, and those entries are added after
 * the scan. AddItemToList stacks rows downward and grows each container, and the titles then show
 * each container's row count.
 */
using UnityEngine;

namespace Game
{
    public class SmithingRecipeSelectList : MonoBehaviour
    {
        public enum SelectType
        {
            SHOW_ALL, //显示全部
            CAN_MAKE, //能制造的
            CAN_EQUIP, //玩家能穿戴的
            HIGHEST,  //当前最高可制造
        }

        public GameObject m_ListItemPrefab;
        public UILabel m_Info;
        /// <summary>
        /// Indexed by the int value of the equipment type, as is m_ContainerTitle; the loops cover
        /// values below 9.
        /// </summary>
        public GameObject[] m_Containers;
        public UILabel[] m_ContainerTitle;
        public UITable m_Tabel;

        /// <summary>
        /// Defaults to SHOW_ALL, the first member, until a filter button is pressed.
        /// </summary>
        private SelectType m_SelectType;
        /// <summary>
        /// Set by OnShow and handed to every row's SetItem.
        /// </summary>
        private int m_Index;

        /// <summary>
        /// Rows are equipment types and columns are professions, with InvalidProfession mapped to
        /// 0. A value of 0 marks an empty slot, so kept recipe ids must be positive. Type values
        /// must stay below 9 and profession values below 4.
        /// </summary>
        private int[,] m_HighestReciepe = new int[9, 4];

        public void OnShowAllCliecked()
        {
            this.m_SelectType = SelectType.SHOW_ALL;
            ShowContent();
        }

        public void OnCanMakeCliecked()
        {
            this.m_SelectType = SelectType.CAN_MAKE;
            ShowContent();
        }

        public void OnCanEquipCliecked()
        {
            this.m_SelectType = SelectType.CAN_EQUIP;
            ShowContent();
        }

        public void OnHighestCliecked()
        {
            this.m_SelectType = SelectType.HIGHEST;
            ShowContent();
        }

        // Use this for initialization
        void Awake()
        {

        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        void OnDestroy()
        {

        }

        void OnEnable()
        {
            return;
        }

        void OnDisable()
        {
            return;
        }

        public void OnShow(int index)
        {
            // Setting the index also rebuilds the list with the current filter, so every row
            // receives the new index.
            m_Index = index;

            ShowContent();
        }

        private void ClearHighestArray()
        {
            for (int m = 0; m < 9; ++m)
            {
                for (int n = 0; n < 4; ++n)
                {
                    this.m_HighestReciepe[m, n] = 0;
                }
            }
        }

        private bool CheckReciepeCondition(int recipeid)
        {
            Recipe recipeData = Game.smithingRecipemgr.GetRecipe(recipeid);
            if (recipeData == null)
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "no smithing recipe for " + recipeid);
                return false;
            }

            // Recipes above the level in entry 0 of the building-level array are never listed,
            // whatever the filter.
            if (recipeData.m_LimitLevel > Game.onhook.m_playerbuildslevel[0])
            {
                return false;
            }

            EquipmentData equipData = Game.equipmentmgr.GetEquipmentData(recipeData.m_Product);
            if (null == equipData)
            {
                Game.GameLogError("ForgeSummary::OnEnable no EquipData for " + recipeData.m_Product);
                return false;
            }

            if (this.m_SelectType == SelectType.SHOW_ALL)
            {
                return true;
            }
            else if (this.m_SelectType == SelectType.CAN_MAKE)
            {
                for (int m = 0; m < 3; ++m)
                {
                    int materialId = recipeData.m_Materials[m].m_Id;
                    int materialCount = recipeData.m_Materials[m].m_Count;
                    // A slot with id -1 needs nothing. Every other slot must be covered by the
                    // bag; for example, a slot needing 5 with 4 in the bag rejects the recipe.
                    if (materialId == -1)
                    {
                        continue;
                    }

                    int itemCountInBag = Game.bag.GetItemCountByID(materialId);
                    if (itemCountInBag < materialCount)
                    {
                        return false;
                    }
                }

                return true;
            }
            else if (this.m_SelectType == SelectType.CAN_EQUIP)
            {
                // Equipment up to five levels above the player passes: at player level 20, level
                // 25 is listed and level 26 is not.
                if (equipData.level > (Game.player.Level + 5))
                {
                    return false;
                }

                return true;
            }
            else if (this.m_SelectType == SelectType.HIGHEST)
            {
                // Every HIGHEST check returns false. The kept recipes are added from the array
                // after the scan, one per filled slot.
                int profsessionIndex = (equipData.profession == Beltefen.Class.InvalidProfession) ? 0 : (int)equipData.profession;
                int recipeIdInArray = this.m_HighestReciepe[(int)equipData.equipmentType, profsessionIndex];
                if (recipeIdInArray == 0)
                {
                    //This is 1st recipe
                    this.m_HighestReciepe[(int)equipData.equipmentType, profsessionIndex] = recipeid;
                }
                else
                {
                    // The stored id passed the same checks when it was kept, so its recipe and
                    // equipment lookups succeeded then.
                    Recipe recipeInArray = Game.smithingRecipemgr.GetRecipe(recipeIdInArray);
                    EquipmentData equipInArray = Game.equipmentmgr.GetEquipmentData(recipeInArray.m_Product);

                    // A higher step always wins; at an equal step, only a strictly higher quality
                    // wins. For example, when holding step 3 quality 2, a step 3 quality 4 recipe
                    // replaces it, while step 2 quality 5 or step 3 quality 2 does not.
                    if (equipInArray.step < equipData.step)
                    {
                        //cur step is higher -> select this
                    }
                    else if(equipInArray.step == equipData.step)
                    {
                        //same step
                        if (equipInArray.quality < equipData.quality)
                        {
                            //select this
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        //cur step is lower
                        return false;
                    }

                    //NOTE: step的比较要放在quality的比较前面，因为同级高阶的不同品质没有任何意义，添加之后也屏蔽掉这些无意义的
                    this.m_HighestReciepe[(int)equipData.equipmentType, profsessionIndex] = recipeid;
                }

                return false;
            }

            return false;
        }

        private void ShowContent()
        {
            //clear all the list
            for (Beltefen.EquipmentType type = Beltefen.EquipmentType.EQUIPMENT_TYPE_HEAD;
                (int)type < 9; ++type)
            {
                // Children leave the container as NGUITools.Destroy runs, so the loop ends and
                // AddItemToList later counts rows from zero.
                while (this.m_Containers[(int)type].transform.childCount > 0)
                    NGUITools.Destroy(this.m_Containers[(int)type].transform.GetChild(0).gameObject);

                this.m_Containers[(int)type].transform.DetachChildren();
            }            

            //refresh list
            System.Collections.Generic.List<int> recipeIdToBeFilled = new System.Collections.Generic.List<int>();

            // Must be cleared before the scan; otherwise HIGHEST would compare candidates against
            // a previous run's winners.
            this.ClearHighestArray();

            int recipeCount = Game.smithingRecipemgr.GetRecipeCount();
            for (int i = 1; i <= recipeCount; ++i)
            {
                if(this.CheckReciepeCondition(i))
                {
                    recipeIdToBeFilled.Add(i);
                }
            }
            // Each id in the onhook smithing list goes through the same check and is appended when
            // it passes; in HIGHEST mode these ids also compete for the array.
            foreach (int onhookRecipe in Game.onhook.m_SmithingRecipes)
            {
                if (this.CheckReciepeCondition(onhookRecipe))
                {
                    recipeIdToBeFilled.Add(onhookRecipe);
                }
            }
            // Only HIGHEST writes to the array, so for the other filters this loop adds nothing.
            for (int m = 0; m < 9; ++m)
            {
                for (int n = 0; n < 4; ++n)
                {
                    if (this.m_HighestReciepe[m, n] != 0)
                    {
                        recipeIdToBeFilled.Add(this.m_HighestReciepe[m, n]);
                    }
                }
            }

            //reset the container heights
            for (Beltefen.EquipmentType type = Beltefen.EquipmentType.EQUIPMENT_TYPE_HEAD;
                (int)type < 9; ++type)
            {
                UIWidget containerWidget = this.m_Containers[(int)type].GetComponent<UIWidget>();
                // Heights go to 0 before filling, because AddItemToList sets each container's
                // height from its row count.
                containerWidget.height = 0;
            }

            foreach(int toFill in recipeIdToBeFilled)
            {
                this.SetSmithingRecipeItem(toFill);
            }

            for (Beltefen.EquipmentType type = Beltefen.EquipmentType.EQUIPMENT_TYPE_HEAD;
                (int)type < 9; ++type)
            {
                this.m_Containers[(int)type].GetComponent<UIWidget>().ResizeCollider(true);
                // The title shows the row count in brackets, for example (3).
                this.m_ContainerTitle[(int)type].text = "(" + m_Containers[(int)type].transform.childCount.ToString() + ")";
            }

            this.m_Tabel.Reposition();
        }

        private void SetSmithingRecipeItem(int recipeid)
        {
            Recipe recipeData = Game.smithingRecipemgr.GetRecipe(recipeid);
            // No null checks are made here: every id reaching this point passed
            // CheckReciepeCondition, which rejects missing recipes and equipment.
            EquipmentData equipData = Game.equipmentmgr.GetEquipmentData(recipeData.m_Product);

            AddItemToList(equipData, recipeData);
        }

        private void AddItemToList(EquipmentData EquipData, Recipe recipeData)
        {
            int type = (int)EquipData.equipmentType;
            // The rows already in the container decide the slot. With a row height of 100, the
            // first row sits at y -50 and the second at -150, and the container grows to 200. An
            // odd height loses half a unit to integer division.
            int num = m_Containers[type].transform.childCount;

            GameObject listItem = NGUITools.AddChild(m_Containers[type].gameObject, m_ListItemPrefab);
            int height = listItem.transform.GetComponent<UIWidget>().height;
            Vector3 localPos = Vector3.zero;
            localPos.x = 0;
            localPos.y = (height / 2 + num * height) * -1;
            listItem.transform.localPosition = localPos;

            UIWidget widget = m_Containers[type].GetComponent<UIWidget>();
            widget.height = (num + 1) * height;

            SmithingRecipeInSelectList itemData = listItem.transform.GetComponent<SmithingRecipeInSelectList>();
            itemData.SetItem(EquipData, recipeData, this.m_Index);
        }

        public void OnCancelClicked()
        {
            UiManager uiMgr = Global.GetUiManager();
            uiMgr.ClosePanel(UI_NAME.SMITHINGRECIPE_SELECTOR);
        }
    }
}
