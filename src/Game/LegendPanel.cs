/*
 * Handbook panel that lists glyph-gem items in rows of four. Enabling the panel selects the
 * glyph-gem tab and builds the list. The A, D, M and C sort tabs change the filter and set a dirty
 * flag, so Update rebuilds the list on the next frame. ShowGlyphGemHandbook empties the grid,
 * keeps the items whose legend attribute matches the current sort letter, and adds one LegendGroup
 * row per four items, subscribing ClickedGlyph so that a clicked slot opens that item's tips.
 */
namespace Game
{
    using UnityEngine;
    using System.Collections.Generic;

    public class LegendPanel : MonoBehaviour
    {
        public UIGrid m_ListGridRoot;
        public GameObject m_ListItemPrefab;
        public UIToggle m_GlyphGemTab;
        public UIWidget m_SortContent;
        public UIToggle m_SortTab;
        /// <summary>
        /// Set by the tab handlers; Update rebuilds the list once and then clears the flag.
        /// </summary>
        private bool m_isDirty = false;
        private MainSceneManager m_MainSceneManager;
        private UiManager m_UIManager;
        private ActorData m_curActor;
        /// <summary>
        /// The default value 0 is HB_GLYPHGEM, so the glyph-gem handbook shows from the first
        /// enable.
        /// </summary>
        private HANDBOOKTYPE m_curBandbookType;
        /// <summary>
        /// Defaults to TYPE_A (value 0). It is not reset on disable, so the last chosen filter
        /// still applies on the next enable.
        /// </summary>
        private GLYPHGEM_SORT_TYPE m_curGlyphGemType;

        /// <summary>
        /// TYPE_INVALID and TYPE_MAX have no tab handler here and fall back to the A filter in
        /// GetGlyphGemByType.
        /// </summary>
        enum GLYPHGEM_SORT_TYPE
        {
            TYPE_INVALID = -1,
            TYPE_A = 0,
            TYPE_D,
            TYPE_C,
            TYPE_M,
            TYPE_MAX,
        };

        enum HANDBOOKTYPE
        {
            HB_INVALID = -1,
            HB_GLYPHGEM = 0,
            HB_MAX,
        };

        void Awake()
        {
            m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();
            m_UIManager = Global.GetUiManager();
        }

        void OnEnable()
        {
            // The list is built at once in OnEnable instead of waiting for the dirty flag.
            m_GlyphGemTab.value = true;
            OnShow();
        }

        void OnDisable()
        {
            m_curBandbookType = HANDBOOKTYPE.HB_GLYPHGEM;
        }

        void Update()
        {
            if (m_isDirty)
            {
                OnShow();
                m_isDirty = false;
            }
        }

        public void OnCloseClicked()
        {
            m_UIManager.ClosePanel(UI_NAME.HANDBOOK_PANEL);
        }

        public void SetActor(ActorData curActor)
        {
            m_curActor = curActor;
        }

        public void OnShow()
        {
            // Only the glyph-gem type has a view; any other type leaves the grid as it is.
            if(m_curBandbookType == HANDBOOKTYPE.HB_GLYPHGEM)
                ShowGlyphGemHandbook();
        }

        public GameObject GetFirstEnabledGlyph()
        {
            List<Transform> l = m_ListGridRoot.GetChildList();
            foreach (Transform t in l)
            {
                // Each row must carry a SoulGroup component, since the result is used without a
                // null check; the first non-null result is returned.
                SoulGroup s = t.GetComponent<SoulGroup>();
                GameObject g = s.GetFirstEnabledSoul();
                if (g != null)
                {
                    return g;
                }
            }
            return null;
        }

        public void ClickedGlyph(int glyphGemid)
        {
            Game.bag.OnShowItemTips(glyphGemid, false);
        }

        public void OnGlyphGemTabClicked()
        {
            // Acts only when the current handbook type is not glyph gem. It then reselects the tab
            // and marks the list for rebuilding, but leaves the type unchanged.
            if (m_curBandbookType != HANDBOOKTYPE.HB_GLYPHGEM)
            {
                m_GlyphGemTab.value = true;
                m_isDirty = true;
                return;
            }
        }

        void ShowGlyphGemHandbook()
        {
            // Empties the grid by destroying child 0 until none remain, then clears the grid's
            // cached child list.
            while (m_ListGridRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
            }
            m_ListGridRoot.transform.DetachChildren();
            List<Transform> l = m_ListGridRoot.GetChildList();
            l.Clear();
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "Legend Handbook Start!!");
            
            Dictionary<int, ItemData> Type = GetGlyphGemByType(m_curGlyphGemType);
             
            List<ItemData> group = new List<ItemData>();
            int num = 0;
            // A row is cut every four items, and the leftover group is added when num reaches the
            // filtered count. For 10 items the rows hold 4, 4 and 2. For 8 items the second row
            // closes through the first branch and no extra row is added.
            foreach (KeyValuePair<int, ItemData> item in Type)
            {
                ItemData o = item.Value;
                if (o == null)
                    continue;

                group.Add(o);

                num++;
                if (group.Count == 4)
                {
                    GameObject g = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
                    // Each row is named I_ followed by the id of the item that closed it; for
                    // example, a row ending with item 57 is named I_57.
                    g.name = "I_" + o.id;
                    LegendGroup l2 = g.transform.GetComponent<LegendGroup>();
                    if (l2 != null)
                    {
                        l2.SetGlyphGemGroup(group);
                        // Each row is a new object from AddChild, so it gets exactly one
                        // subscription here.
                        l2.OnGlyphIndexClieked += ClickedGlyph;
                    }
                    group.Clear();
                }
                else if (num == Type.Count)
                {
                    GameObject g = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
                    g.name = "I_" + o.id;
                    LegendGroup l2 = g.transform.GetComponent<LegendGroup>();
                    if (l2 != null)
                    {
                        l2.SetGlyphGemGroup(group);
                        l2.OnGlyphIndexClieked += ClickedGlyph;
                    }
                    group.Clear();
                }
            }

            m_ListGridRoot.Reposition();
        }

        public void OnTabAClicked()
        {
            // A sort tab acts only when it changes the filter; clicking the current tab does
            // nothing.
            if (m_curGlyphGemType != GLYPHGEM_SORT_TYPE.TYPE_A)
            {
                m_curGlyphGemType = GLYPHGEM_SORT_TYPE.TYPE_A;
                m_isDirty = true;
                return;
            }
        }

        public void OnTabDClicked()
        {
            if (m_curGlyphGemType != GLYPHGEM_SORT_TYPE.TYPE_D)
            {
                m_curGlyphGemType = GLYPHGEM_SORT_TYPE.TYPE_D;
                m_isDirty = true;
                return;
            }
        }
        public void OnTabMClicked()
        {
            if (m_curGlyphGemType != GLYPHGEM_SORT_TYPE.TYPE_M)
            {
                m_curGlyphGemType = GLYPHGEM_SORT_TYPE.TYPE_M;
                m_isDirty = true;
                return;
            }
        }
        public void OnTabCClicked()
        {
            if (m_curGlyphGemType != GLYPHGEM_SORT_TYPE.TYPE_C)
            {
                m_curGlyphGemType = GLYPHGEM_SORT_TYPE.TYPE_C;
                m_isDirty = true;
                return;
            }
        }

        Dictionary<int, ItemData> GetGlyphGemByType(GLYPHGEM_SORT_TYPE type)
        {
            Dictionary<int, ItemData> items = Game.itemmgr.GetGlyphGemItems();
            Dictionary<int, ItemData> items2 = new Dictionary<int, ItemData>();
            // Types with no case below keep this A fallback.
            string sortType = "A";
            switch(type)
            {
                case GLYPHGEM_SORT_TYPE.TYPE_A:
                    sortType = "A";
                    break;
                case GLYPHGEM_SORT_TYPE.TYPE_D:
                    sortType = "D";
                    break;
                case GLYPHGEM_SORT_TYPE.TYPE_M:
                    sortType = "M";
                    break;
                case GLYPHGEM_SORT_TYPE.TYPE_C:
                    sortType = "C";
                    break;
                default:
                    break;
            }
            foreach (KeyValuePair<int, ItemData> item in items)
            {
                ItemData data = item.Value;               
                int exid = data.extra_data_id;
                // Every glyph-gem item needs legend attribute data for its extra_data_id, as the
                // result is used without a null check.
                LegendAttribute per = Game.equipmentmgr.GetLegendAttrData(exid);
                // An item is kept when its legend attribute's m_common equals the sort letter;
                // kept entries keep the item manager's keys.
                if (sortType == per.m_common)
                {
                    items2.Add(item.Key, item.Value);
                }                  
            }

            return items2;
        }
    }
}
