/*
 * Shows the player's bag one category at a time as a 25-slot page laid out in a 5 by 5 grid. It
 * also handles paging, shows a used/capacity label and opens BankFilterPanel for bulk sell or
 * smelt. Bag events, tab switches and OnShow only set m_Dirty, and Update then rebuilds the page
 * once through SetData, so several events in one frame cost a single rebuild. The paging buttons
 * and every Focus method call SetData directly, so the slots are current before they act or
 * search. The Focus methods look only at the 25 slots of the current page and return null when the
 * target is on another page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Beltefen;

namespace Game
{
    public class Bank : MonoBehaviour
    {
        /// <summary>
        /// Up and Down pick the ascending or descending comparer for a sort key; Max means SetData
        /// skips that key.
        /// </summary>
        public enum BankSortType
        {
            Up,
            Down,
            Max
        }
        
        /// <summary>
        /// Max stands for no operation chosen; BankFilterPanel.OnFilterCancle sets its field back
        /// to it.
        /// </summary>
        public enum BankOperation
        {
            Sell,
            Smelt,
            Max
        }
        
        public UIAtlas          m_HeadAtlas;
        public UIAtlas          m_ItemAtlas;
        public UILabel          m_Page;
        public UILabel          m_Count;
        public BankFilterPanel  m_FilterPanel;
        public GameObject       m_ItemPrefab;
        public GameObject       m_Container;
        /// <summary>
        /// One page of slots, filled by Awake. SetData pages by Length, while the page count and
        /// the grid loop use the literals 25 and 5, so all of these must agree if the page size
        /// changes.
        /// </summary>
        [HideInInspector]
        public ItemInBank[]     m_ItemArray = new ItemInBank[25];

        MainSceneManager        m_MainSceneManager;
        UiManager               m_UIManager;
        /// <summary>
        /// Category key that SetData switches on; the tab handlers set it to "equipment", "item" or
        /// "glyph_gem". Any value without a case leaves the grid empty with a count of 0.
        /// </summary>
        string                  m_CurrentType = "equipment";
        /// <summary>
        /// With these starting values, level is Max and is skipped, so equipment is sorted by the
        /// quality-descending comparer only.
        /// </summary>
        BankSortType            m_QualitySortingType = BankSortType.Down;
        BankSortType            m_LevelSortingType = BankSortType.Max;
        int                     m_CurrentCount;
        bool                    m_Initialized;
        int                     m_CurrentPage;
        int                     m_CurMaxPage;
        /// <summary>
        /// Set by events and tab changes and cleared by Update after one SetData, which batches any
        /// number of changes within a frame.
        /// </summary>
        bool                    m_Dirty = false;
        /// <summary>
        /// Local position of the top-left slot; Awake steps 82 units right per column and 84 units
        /// down per row from here.
        /// </summary>
        int startx = -164;
        int starty = 168;

        // Use this for initialization
        void Awake()
        {

            m_MainSceneManager = Camera.main.GetComponent<MainSceneManager> ();
            
            m_UIManager = Global.GetUiManager ();
            
            // Row i and column j go to slot 5*i + j. For example, slot 7 is i=1, j=2, placed at x
            // = -164 + 164 = 0 and y = 168 - 84 = 84; slot 24 lands at (164, -168).
            for(int i=0; i<5; i++)
            {
                for(int j=0; j<5; j++)
                {
                    GameObject child = NGUITools.AddChild(m_Container, m_ItemPrefab);
                    m_ItemArray[5*i + j] = child.GetComponent<ItemInBank>();
                    Vector3 pos = new Vector3((float)(startx + (float)(j * 82)), (float)(starty - (float)(i * 84)), 0.0f);
                    child.transform.localPosition = pos;
                }
            }
        }

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
            if (m_Dirty)
            {
                SetData();
                m_Dirty = false;
            }
        }

        void OnEnable()
        {
            // Subscribed here and removed in OnDisable, so a hidden bank gets no bag callbacks and
            // one handler is attached per enable.
            Game.bag.onBagEquipmentUpdate   += OnBagEquipmentInfoChanged;
            Game.bag.onBagItemUpdate        += OnBagItemUpdate;
            Game.bag.onBagDataUpdate        += OnBagDataUpdate;
            
            // Relies on Awake having filled m_ItemArray; Unity runs Awake before the first
            // OnEnable of the same object.
            for(int i=0; i<m_ItemArray.Length; i++)
            {
                m_ItemArray[i].ResetItemInBank();
            }
        }

        void OnDisable()
        {
            Game.bag.onBagEquipmentUpdate   -= OnBagEquipmentInfoChanged;
            Game.bag.onBagItemUpdate        -= OnBagItemUpdate;
            Game.bag.onBagDataUpdate        -= OnBagDataUpdate;
        }

        /// <summary>
        /// Defers the rebuild to the next Update instead of running SetData now.
        /// </summary>
        public void OnShow()
        {
            m_Dirty = true;
        }
        
        void OnBagItemUpdate(Item item, ItemAddType type)
        {
            m_Dirty = true;
        }
        
        void OnBagDataUpdate()
        {
            m_Dirty = true;
        }
        
        /// <summary>
        /// The arguments are ignored; any equipment change just triggers a full rebuild.
        /// </summary>
        void OnBagEquipmentInfoChanged(Equipment e, BagManager.BAG_CHANGE_TYPE type, ItemAddType addType, ItemOpType optType, int p)
        {
            m_Dirty = true;
        }
        
        /// <summary>
        /// Rebuilds the current page: it clears all slots, fetches and sorts the list for
        /// m_CurrentType, pulls m_CurrentPage back into range, fills at most 25 slots, and then
        /// writes the count and page labels. m_CurMaxPage, which the paging buttons read, is only
        /// updated here.
        /// </summary>
        void SetData()
        {
            // Clearing first leaves every slot past the last entry of the page empty, with m_Guid
            // at UInt64.MaxValue.
            for(int i=0; i<m_ItemArray.Length; i++)
            {
                m_ItemArray[i].ResetItemInBank();
            }
            List<Equipment> elist = null;
            List<Item> ilist = null;
            switch(m_CurrentType)
            {
            case "equipment":
                elist = Game.bag.GetAllEquipmentInBag();
                // The new-first comparer is used only when both keys are Max.
                if (m_LevelSortingType == BankSortType.Max && m_QualitySortingType == BankSortType.Max)
                {
                    elist.Sort(Equipment.CompareByIsNew);
                }
                else
                {
                    if (m_LevelSortingType == BankSortType.Up)
                    {
                        elist.Sort(Equipment.CompareByLevelUp);
                    }
                    else if (m_LevelSortingType == BankSortType.Down)
                    {
                        elist.Sort(Equipment.CompareByLevelDown);
                    }

                    // The quality sort runs after the level sort and re-sorts the whole list, so
                    // the quality comparer decides the final order.
                    if (m_QualitySortingType == BankSortType.Up)
                    {
                        elist.Sort(Equipment.CompareByQualityUp);
                    }
                    else if (m_QualitySortingType == BankSortType.Down)
                    {
                        elist.Sort(Equipment.CompareByQualityDown);
                    }
                }
                break;
            case "potion":
                ilist = Game.bag.GetAllPotion();
                ilist.Sort(Item.CompareByType);
                break;
            case "gem":
                ilist = Game.bag.GetAllGem();
                ilist.Sort(Item.CompareByType);
                break;
            case "material":
                ilist = Game.bag.GetAllMaterial();
                ilist.Sort(Item.CompareByType);
                break;
            case "soul":
                ilist = Game.bag.GetAllSoul();
                ilist.Sort(Item.CompareByType);
                break;
            case "glyph_gem":
                ilist = Game.bag.GetAllGlyphGem();
                ilist.Sort(Item.CompareByType);
                break;
            case "item":
                ilist = Game.bag.GetAllItem();
                ilist.Sort(Item.CompareByType);
                break;
			default:
                break;
            }
            
            // Both lists stay null on the default case, so the count is 0 and the grid stays
            // empty.
            m_CurrentCount = 0;
            if(null != ilist)
            {
                m_CurrentCount = ilist.Count;
                
                // Pulls the page back when items were removed. With 30 items and page 2 (start
                // 50), the page becomes (30-1)/25 = 1. An exact multiple such as 50 items gives
                // page 1, the last full page.
                if(ilist.Count <= m_CurrentPage * m_ItemArray.Length)
                {
                    // With an empty list, (0 - 1) / 25 truncates toward zero to 0, and Math.Max
                    // keeps the result at 0.
                    m_CurrentPage = Math.Max(0, (ilist.Count - 1) / m_ItemArray.Length);
                }
                
                // For example, 30 items on page 1 give index 25 and count min(5, 25) = 5, so slots
                // 0 to 4 are filled.
                int index = m_CurrentPage * m_ItemArray.Length;
                if(index < m_CurrentCount)
                {
                    int count = Math.Min(m_CurrentCount - index, m_ItemArray.Length);
                    for(int i=0; i<count; i++)
                    {
                        // Soul icons come from the head atlas and all other items from the item
                        // atlas.
                        if (ilist[index + i].data.type == "soul")
                        {
                            m_ItemArray[i].SetItemInBank(ilist[index + i].data, ilist[index + i].guid, ilist[index + i].count, ilist[index + i].level, m_HeadAtlas, UI_NAME.BANK);
                        }
                        else
                        {
                            m_ItemArray[i].SetItemInBank(ilist[index + i].data, ilist[index + i].guid, ilist[index + i].count, ilist[index + i].level, m_ItemAtlas, UI_NAME.BANK);
                        }
                    }
                }
            }
            else if(null != elist)
            {
                m_CurrentCount = elist.Count;
                
                // Same page pull-back as in the item branch.
                if(elist.Count <= m_CurrentPage * m_ItemArray.Length)
                {
                    m_CurrentPage = Math.Max(0, (elist.Count - 1) / m_ItemArray.Length);
                }
                
                int index = m_CurrentPage * m_ItemArray.Length;
                if(index < m_CurrentCount)
                {
                    int count = Math.Min(m_CurrentCount - index, m_ItemArray.Length);
                    for(int i=0; i<count; i++)
                    {
                        m_ItemArray[i].SetEquipmentInBank(elist[index + i], m_ItemAtlas, UI_NAME.BANK);
                    }
                }
            }
            // Capacity depends on the tab: equipment and glyph gems have their own limits, and
            // every other category uses the item limit.
            if (m_CurrentType == "equipment")
            {
                m_Count.text = m_CurrentCount.ToString() + "/" + Game.bag.m_CurMaxEquipCount.ToString();
                // Rounds up: 30 entries give 1 + 1 = 2 pages, 50 give exactly 2, and 0 entries
                // give 0 pages.
                m_CurMaxPage = m_CurrentCount / 25;
                if (m_CurrentCount % 25 != 0)
                {
                    m_CurMaxPage++;
                }
            }
            else if (m_CurrentType == "glyph_gem")
            {
                m_Count.text = m_CurrentCount.ToString() + "/" + Game.bag.m_CurMaxGlyphCount.ToString();
                m_CurMaxPage = m_CurrentCount / 25;
                if (m_CurrentCount % 25 != 0)
                {
                    m_CurMaxPage++;
                }
            }
            else
            {
                m_Count.text = m_CurrentCount.ToString() + "/" + Game.bag.m_CurMaxItemCount.ToString();
                m_CurMaxPage = m_CurrentCount / 25;
                if (m_CurrentCount % 25 != 0)
                {
                    m_CurMaxPage++;
                }
            }
            // Shown 1-based, so page index 0 reads as "1/...".
            m_Page.text = (m_CurrentPage + 1).ToString() + "/" + m_CurMaxPage.ToString();
        }
        
        public void OnCloseClicked()
        {
            Global.GetUiManager().ClosePanel(UI_NAME.BANK);
            // Also hides the filter panel and resets its operation, so a reopened bank starts
            // without the filter open.
            m_FilterPanel.OnFilterCancle();
        }
        
        public GameObject FocusOnEquipmentForConfigId(int configId)
        {
            // Runs synchronously rather than waiting for Update, so the slots searched below match
            // the current bag and page.
            SetData();
            for(int i=0; i<m_ItemArray.Length; i++)
            {
                // m_Index holds the item or equipment data id that the Set methods copied into the
                // slot.
                if(m_ItemArray[i].m_Index == configId)
                {
                    return m_ItemArray[i].gameObject;
                }
            }
            return null;
        }
        
        public GameObject FocusOnItemByIndex(int id)
        {
            SetData();
            // id is a slot index on the current page and must be 0 to 24; any other value throws
            // IndexOutOfRangeException.
            return m_ItemArray[id].gameObject;
        }
        
        public GameObject FocusOnEquipmentForQuality(Quality q)
        {
            SetData();
            for(int i=0; i<m_ItemArray.Length; i++)
            {
                if(m_ItemArray[i].m_Quality == q)
                {
                    return m_ItemArray[i].gameObject;
                }
            }
            return null;
        }
        
        public GameObject FocusOnBox()
        {
            SetData();
            for(int i=0; i<m_ItemArray.Length; i++)
            {
                // Looks up each slot's data id and returns the first slot whose item type is
                // "box".
                ItemData itemdata = Game.itemmgr.GetItemData(m_ItemArray[i].m_Index);
                if (null != itemdata && itemdata.type == "box")
                {
                    return m_ItemArray[i].gameObject;
                }
            }
            return null;
        }

        public GameObject FocusOnEquipmentForProfession(Class profession, Quality q = Quality.QUALITY_INVALID)
        {
            List<Equipment> elist = null;
            elist = Game.bag.GetAllEquipmentInBag();
            // Stays UInt64.MaxValue when no equipment in the bag passes the checks below.
            UInt64 guid = UInt64.MaxValue;
            foreach(Equipment e in elist)
            {
                // InvalidProfession counts as a match for any profession. The first match in the
                // order GetAllEquipmentInBag returns wins, checked against q only when q is not
                // QUALITY_INVALID.
                if(e.m_EquipmentData.profession == profession 
                   || e.m_EquipmentData.profession == Class.InvalidProfession)
                {
                    if(q == Quality.QUALITY_INVALID)
                    {
                        guid = e.guid;
                        break;
                    }
                    else if(e.m_EquipmentData.quality == q)
                    {
                        guid = e.guid;
                        break;
                    }
                }
            }
            SetData();
            for(int i=0; i<m_ItemArray.Length; i++)
            {
                if(m_ItemArray[i].m_Guid == guid)
                {
                    return m_ItemArray[i].gameObject;
                }
            }
            return null;
        }

        public GameObject FocusOnEquipmentForGuid(UInt64 guid)
        {
            SetData();
            for(int i=0; i<m_ItemArray.Length; i++)
            {
                if(m_ItemArray[i].m_Guid == guid)
                {
                    return m_ItemArray[i].gameObject;
                }
            }
            return null;
        }
        
        public void OnSellSmeltClicked()
        {
            m_FilterPanel.gameObject.SetActive(true);
        }
        
        public void OnEquipmentTabClicked()
        {
            // Clicking the tab that is already active keeps the current page; switching resets to
            // page 0 and defers the redraw.
            if(m_CurrentType == "equipment")
            {
                return;
            }
            m_CurrentType = "equipment";
            m_CurrentPage = 0;
            m_Dirty = true;
        }
        
        public void OnItemTabClicked()
        {
            if(m_CurrentType == "item")
            {
                return;
            }
            m_CurrentType = "item";
            m_CurrentPage = 0;
            m_Dirty = true;
        }
        
        public void OnGlyhTabClicked()
        {
            if(m_CurrentType == "glyph_gem")
            {
                return;
            }
            m_CurrentType = "glyph_gem";
            m_CurrentPage = 0;
            m_Dirty = true;
        }

        public void OnBagExtendClicked()
        {
            // The check compares the current tab's capacity with its extension limit; at or above
            // the limit it shows a notice and no tips panel opens.
            if (m_CurrentType == "equipment")
            {
                if (Game.bag.m_CurMaxEquipCount >= Game.bag.m_MaxEquipExtendCount)
                {
                    Global.GetMainUi().SendNotifyMessage ("扩容已到上限，亲！" );
                    return;
                }
            }
            else if (m_CurrentType == "glyph_gem")
            {
                if (Game.bag.m_CurMaxGlyphCount >= Game.bag.m_MaxGlyphExtendCount)
                {
                    Global.GetMainUi().SendNotifyMessage ("扩容已到上限，亲！" );
                    return;
                }
            }
            else
            {
                if (Game.bag.m_CurMaxItemCount >= Game.bag.m_MaxItemExtendCount)
                {
                    Global.GetMainUi().SendNotifyMessage ("扩容已到上限，亲！" );
                    return;
                }
            }
            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.EXTEND_BAG_TIPS, false);
            ExtendBagTips et = go.GetComponent<ExtendBagTips>();
            // m_CurrentCount is the value from the last SetData, so it matches what the count
            // label shows.
            et.ShowTips(m_CurrentType, m_CurrentCount);
        }
        
        public void OnLeftClicked()
        {
            // Wraps around: stepping left from page 0 with 3 pages goes to page 2.
            m_CurrentPage--;
            if(m_CurrentPage < 0)
            {
                m_CurrentPage = m_CurMaxPage - 1;
            }
            // When m_CurMaxPage is 0 the wrap above gives -1, and this clamps it back to 0.
            if (m_CurrentPage < 0)
            {
                m_CurrentPage = 0;
            }
            SetData();
            
            if(m_FilterPanel.gameObject.activeInHierarchy)
            {
                m_FilterPanel.RefreshCurrentWindow();
            }
        }
        
        public void OnRightClicked()
        {
            // Wraps around: stepping right from the last page, or with 0 pages, goes back to page
            // 0.
            m_CurrentPage++;
            if(m_CurrentPage >= m_CurMaxPage)
            {
                m_CurrentPage = 0;
            }
            SetData();
            
            // Lets the open filter panel re-check the slots that now show another page.
            if(m_FilterPanel.gameObject.activeInHierarchy)
            {
                m_FilterPanel.RefreshCurrentWindow();
            }
        }
    
    }
}
