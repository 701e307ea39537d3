/*
 * Builds and drives a scrollable NGUI grid listing the gem entries of one gem type.
 * SetClassContent clears the grid, walks every item definition from the item manager, fills a
 * GemData for each matching gem and spawns one prefab child per entry through
 * AddGemItemDataToList, which hands the data to that child's GemItem. When a level is requested,
 * it also records which entry to focus, hides the grid and arms m_Timer. Update later scrolls that
 * entry to the grid's start and shows the grid again. Children report compose clicks through
 * OnItemInListClicked, which forwards them to OnGemCompose subscribers.
 */
using UnityEngine;
using System.Collections.Generic;
using Beltefen;
using Game;

namespace Game
{
    public class GemContent : MonoBehaviour
    {
        public UILabel m_GemName;
        public GameObject m_GemItemPrefab;
        public UIGrid m_ListGridRoot;
        public UIScrollView m_View;

        public delegate void ItemClickedHandler(GemData gData);
        public event ItemClickedHandler OnGemCompose;

        /// <summary>
        /// Time at which the pending scroll to the focused entry fires; zero means no scroll is
        /// pending.
        /// </summary>
        private float m_Timer = 0.0f;
        /// <summary>
        /// Index, in add order, of the entry to scroll to, or -1 when no entry matched the
        /// requested level.
        /// </summary>
        private int m_CurFocusCount = -1;
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            // Fires on the first frame past the deadline set by SetClassContent; the grid stays
            // hidden until then.
            if (m_Timer != 0 && m_Timer < Time.time)
            {
                Transform fListStart = null;
                Transform fListCur = null;
                // No entry matched the requested level, so the first entry is used and the offset
                // below comes out zero.
                if (m_CurFocusCount == -1)
                {
                    m_CurFocusCount = 0;
                }
                fListStart = m_ListGridRoot.GetChild(0);
                fListCur = m_ListGridRoot.GetChild(m_CurFocusCount);
                if (fListStart != null  && fListCur != null)
                {
                    m_ListGridRoot.gameObject.SetActive(true);
                    // This is the offset from the focused entry to the first one. After
                    // ResetPosition, moving the view by it brings the focused entry to where the
                    // first entry sits. If either child is missing, the timer stays armed and this
                    // retries every frame.
                    Vector3 offset = fListStart.position - fListCur.position;
                    m_View.ResetPosition();
                    m_View.MoveOffset(offset);
                    m_Timer = 0.0f;
                    m_CurFocusCount = -1;
                }
            }
        }

        /// <summary>
        /// Raises the enable event.
        /// </summary>
        void OnEnable()
        {

        }

        /// <summary>
        /// Refreshs the content.
        /// </summary>
        public void RefreshContent(int max, int now)
        {

        }

        /// <summary>
        /// Counts the bag gems of this type whose quality is one below level, then halves them with
        /// integer division. With 7 such gems and level 3, the result is 3 and the odd one is
        /// dropped.
        /// </summary>
        public int CaclBagGemCount(CommonDefine.GemType type, int level)
        {
            int fCount = 0;
            List<Item> items = Game.bag.GetAllGem();
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].data.attriId[0] == (int)type && items[i].data.quality == (level - 1))
                {
                    fCount += items[i].count;
                }
            }

            return fCount / 2;
        }

        public void AddGemItemDataToList(GemData gData)
        {
            if (gData == null)
            {
                return;
            }
            // Each entry gets its own prefab instance, named from its GemData id. A prefab without
            // GemItem still joins the grid but shows no data.
            GameObject item = NGUITools.AddChild(m_ListGridRoot.gameObject, m_GemItemPrefab);
            item.name = "I_" + gData.id;
            GemItem is_item = item.transform.GetComponent<GemItem>();
            if (is_item != null)
            {
                is_item.OnShow(this, gData);
            }
        }

        public void OnItemInListClicked(GemData gData)
        {
            if (OnGemCompose != null)
            {
                OnGemCompose(gData);
            }
        }

        /// <summary>
        /// level defaults to -1, which lists the type without scrolling. A value of n focuses the
        /// entry whose quality is n + 1.
        /// </summary>
        public void SetClassContent(CommonDefine.GemType type, int level = -1)
        {
            // The loop ends only because each destroyed child leaves the grid's transform at once.
            while (m_ListGridRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
            }
            m_ListGridRoot.transform.DetachChildren();
            List<Transform> tList = m_ListGridRoot.GetChildList(false);
            tList.Clear();
            Dictionary<int, ItemData> allItems = Game.itemmgr.GetItems();
            int count = 0;
            foreach (KeyValuePair<int, ItemData> items in allItems)
            {
                
                // Only gem definitions whose first attribute id equals the type are listed.
                // Entries lacking GemData, or with quality 0, are skipped and not counted.
                if (items.Value.type == "gem" && items.Value.attriId[0] == (int)type)
                {
                    GemData g_data = Game.itemmgr.GetGemData(items.Value.extra_data_id);
                    if (g_data == null)
                    {
                        continue;
                    }
                    if (items.Value.quality == 0)
                    {
                        continue;
                    }
                    if (level >= 0 && items.Value.quality == level + 1)
                    {
                        // count only advances for added entries, so it holds the entry's position
                        // in add order. For level 2, the quality-3 entry is focused; if several
                        // entries match, the last one wins.
                        m_CurFocusCount = count;
                    }
                    count++;
                    g_data.m_level = items.Value.quality;
                    g_data.m_type = (int)type;
                    g_data.m_icon = items.Value.icon;
                    g_data.m_item_id = items.Key;
                    // m_level holds the quality itself, so the compose count comes from bag gems
                    // of quality m_level - 1.
                    g_data.m_can_compose = CaclBagGemCount(type, g_data.m_level);
                    AddGemItemDataToList(g_data);
                }

            }
            // Sets the title to a fixed name for each type; any other value leaves the previous
            // title in place.
            switch (type)
            {
                case CommonDefine.GemType.eGTBlue:
                    m_GemName.text = "蓝宝石";
                    break;
                case CommonDefine.GemType.eGTRed:
                    m_GemName.text = "红宝石";
                    break;
                case CommonDefine.GemType.eGTPurpel:
                    m_GemName.text = "紫宝石";
                    break;
                case CommonDefine.GemType.eGTGreen:
                    m_GemName.text = "绿宝石";
                    break;
                case CommonDefine.GemType.eGTYellow:
                    m_GemName.text = "黄宝石";
                    break;
                case CommonDefine.GemType.eGTOther:
                    m_GemName.text = "其他宝石";
                    break;
            }
            m_ListGridRoot.Reposition();
            // Hides the grid and arms the timer half a second ahead; Update restores visibility
            // after it scrolls.
            if (level >= 0)
            {
                m_ListGridRoot.gameObject.SetActive(false);
                m_Timer = Time.time + 0.5f;
            }
            
        }

    }
}
