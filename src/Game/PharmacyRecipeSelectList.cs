/*
 * Rebuilds the pharmacy recipe picker each time it is enabled. Old rows are destroyed, and one row
 * is created for each unlocked recipe. A row's make confirmation is forwarded to
 * OnSelectItemClieked, and then the picker closes itself. Because OnEnable clears
 * OnSelectItemClieked after building, the opener must subscribe after enabling the panel.
 */
using UnityEngine;

namespace Game
{
    public class PharmacyRecipeSelectList : MonoBehaviour
    {
        public delegate void ItemClickedHandler(int id, int num);

        public event ItemClickedHandler OnSelectItemClieked;

        public UIGrid m_ListGridRoot;
        public GameObject m_ListItemPrefab;
        public MonoBehaviour m_UiMamager;
        string m_Action;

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
            // The loop ends only because NGUITools.Destroy takes each child out of the grid at
            // once; otherwise childCount would not drop within this call.
            while (m_ListGridRoot.transform.childCount > 0)
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);

            m_ListGridRoot.transform.DetachChildren();
            System.Collections.Generic.List<Transform> children = m_ListGridRoot.GetChildList();
            children.Clear();

            this.InitList();

            this.OnSelectItemClieked = null;
        }

        private void OnPlayerInfoUpdate()
        {

        }

        private void InitList()
        {
            int changliCount = Game.pharmacyRecipemgr.GetRecipeCount();
            //NOTE::各种数据程序读取的时候都按照策划的习惯从1索引了
            for (int i = 1; i <= changliCount; ++i)
            {
                Recipe recipeData = Game.pharmacyRecipemgr.GetRecipe(i);
                if (recipeData == null)
                {
                    Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "no pharmacy recipe for " + i);
                    continue;
                }

                // Recipes whose level limit is above entry 1 of the building-level array are
                // skipped; the smithing picker uses entry 0 instead.
                if (recipeData.m_LimitLevel > Game.onhook.m_playerbuildslevel[1])
                {
                    continue;
                }

                // Each row is created, then filled, then subscribed. Subscribing after AddChild
                // matters, because the row's OnEnable clears its event.
                GameObject listItem = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
                PharmacyRecipeInSelectList listItemScript = listItem.transform.GetComponent(typeof(PharmacyRecipeInSelectList)) as PharmacyRecipeInSelectList;
                if (listItemScript != null)
                {
                    listItemScript.SetRecipe(recipeData, 1, true/*because selector will create this*/);
                    listItemScript.OnPharmacyRecipeClick += new PharmacyRecipeInSelectList.OnPharmacyRecipeClickHandler(OnListItemClicked);                 
                }
            }

            // Reposition runs whenever the manager reports any recipe, even if every one was
            // filtered out.
            if (changliCount > 0)
            {
                //重新排序  
                m_ListGridRoot.Reposition();
            }
        }

        public void OnOkClicked()
        {

        }

        public void OnCancelClicked()
        {
            UiManager uiMgr = Global.GetUiManager();
            uiMgr.ClosePanel(UI_NAME.PHARMACYRECIPE_SELECTOR);
        }

        public void SetFilter()
        {

        }

        public void OnListItemClicked(int id, int num)
        {
            // A negative id is ignored and the picker stays open. Otherwise the listener hears
            // first, and the panel closes afterwards.
            if (id < 0)
            {
                return;
            }

            if (this.OnSelectItemClieked != null)
            {
                this.OnSelectItemClieked(id, num);
            }

            this.OnCancelClicked();
        }

    }
}
