/*
 * Keeps a list of selected equipment guids for bulk selling or smelting from the bank. The quality
 * toggles add or remove every bag equipment of one quality, while OnEquipmentToggled flips a
 * single slot. Each add checks Contains first, so the list never holds a guid twice. Per-quality
 * counts live in m_ColorCountInt and are shown in m_ColorCount; RefreshFilter rebuilds them and
 * single toggles adjust them by one. Every enable starts from an empty selection, and SellFiltered
 * or SmeltFiltered send the selection over Game.network and then close the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Beltefen;


namespace Game
{
    public class BankFilterPanel : MonoBehaviour
    {

        public Bank m_Bank;
        
        /// <summary>
        /// Both arrays are indexed by the integer value of Quality and must hold at least 5
        /// entries, since OnEnable and RefreshFilter loop over 0 to 4.
        /// </summary>
        public UIToggle[] m_ColorToggles;
        public UILabel[] m_ColorCount;

        /// <summary>
        /// Indexed by (int)Quality, so any quality used here must map to 0 to 4 or indexing throws.
        /// </summary>
        private int[] m_ColorCountInt = new int[5];
        private bool[] m_FilterColor = new bool[5];
        private Bank.BankOperation m_Operation = Bank.BankOperation.Max;

        /// <summary>
        /// Bag equipment guids in the order they were selected; List.Contains makes each add or
        /// remove a linear scan.
        /// </summary>
        List<UInt64> m_FilterResult = new List<UInt64>();
		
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
            // Resets every toggle, label and flag so each opening of the panel starts with nothing
            // selected.
            for(int i=0; i<5; i++)
            {
                m_ColorToggles[i].value = false;
                m_ColorCount[i].text = "0";
                m_ColorCountInt[i] = 0;
                m_FilterColor[i] = false;
                
            }
            m_FilterResult.Clear();
            RefreshFilter();
        }

        List<UInt64> GetFilterResult()
        {
            return m_FilterResult;
        }
        /// <summary>
        /// Adds every bag equipment of this quality that is not already selected, including any the
        /// player picked one by one.
        /// </summary>
        void AddColorToResult(Quality color)
        {
            List<Equipment> elist = Game.bag.GetAllEquipmentInBag();
            foreach (Equipment e in elist)
            {
                if (e.m_EquipmentData.quality != color)
                {
                    continue;
                }
                if (m_FilterResult.Contains(e.guid))
                {
                    continue;
                }
                m_FilterResult.Add(e.guid);
            }
        }

        /// <summary>
        /// Removes every selected equipment of this quality, including any that were picked one by
        /// one rather than through the toggle.
        /// </summary>
        void SubColorFromResult(Quality color)
        {
            List<Equipment> elist = Game.bag.GetAllEquipmentInBag();
            foreach (Equipment e in elist)
            {
                if (e.m_EquipmentData.quality != color)
                {
                    continue;
                }
                if (!m_FilterResult.Contains(e.guid))
                {
                    continue;
                }
                m_FilterResult.Remove(e.guid);   
            }
        }
        
        void AddOneToResult(UInt64 guid)
        {
            if(m_FilterResult.Contains(guid))
            {
                return;
            }
            m_FilterResult.Add(guid);
        }
        
        void SubOneFromResult(UInt64 guid)
        {
            if(!m_FilterResult.Contains(guid))
            {
                return;
            }
            m_FilterResult.Remove(guid);
        }
        
        public void OnFilterOptionColorToggleWhite()
        {
            // Flips the flag first, and its new value decides whether the quality is added or
            // removed. For example, with 3 blue items in the bag, turning blue on shows 3 and
            // turning it off shows 0.
            m_FilterColor[(int)Quality.QUALITY_NORMAL] = !m_FilterColor[(int)Quality.QUALITY_NORMAL];
            if(m_FilterColor[(int)Quality.QUALITY_NORMAL])
            {
                AddColorToResult(Quality.QUALITY_NORMAL);
            }
            else
            {
                SubColorFromResult(Quality.QUALITY_NORMAL);
            }
            RefreshFilter();
        }
        
        public void OnFilterOptionColorToggleBlue()
        {
            m_FilterColor[(int)Quality.QUALITY_MAGICAL] = !m_FilterColor[(int)Quality.QUALITY_MAGICAL];
            if(m_FilterColor[(int)Quality.QUALITY_MAGICAL])
            {
                AddColorToResult(Quality.QUALITY_MAGICAL);
            }
            else
            {
                SubColorFromResult(Quality.QUALITY_MAGICAL);
            }
            RefreshFilter();
        }
        
        public void OnFilterOptionColorToggleYellow()
        {
            m_FilterColor[(int)Quality.QUALITY_RARE] = !m_FilterColor[(int)Quality.QUALITY_RARE];
            if(m_FilterColor[(int)Quality.QUALITY_RARE])
            {
                AddColorToResult(Quality.QUALITY_RARE);
            }
            else
            {
                SubColorFromResult(Quality.QUALITY_RARE);
            }
            RefreshFilter();
        }
        
        public void OnFilterOptionColorToggleOrange()
        {
            m_FilterColor[(int)Quality.QUALITY_UNIQUE] = !m_FilterColor[(int)Quality.QUALITY_UNIQUE];
            if(m_FilterColor[(int)Quality.QUALITY_UNIQUE])
            {
                AddColorToResult(Quality.QUALITY_UNIQUE);
            }
            else
            {
                SubColorFromResult(Quality.QUALITY_UNIQUE);
            }
            RefreshFilter();
        }
        
        public void OnFilterOptionColorToggleGreen()
        {
            m_FilterColor[(int)Quality.QUALITY_SET] = !m_FilterColor[(int)Quality.QUALITY_SET];
            if(m_FilterColor[(int)Quality.QUALITY_SET])
            {
                AddColorToResult(Quality.QUALITY_SET);
            }
            else
            {
                SubColorFromResult(Quality.QUALITY_SET);
            }
            RefreshFilter();
        }
        
        public void OnFilterOptionColorToggleWhiteDragOver()
        {
            // Applies the same flip as a click and also flips the UIToggle value, so the widget
            // stays in step with m_FilterColor.
            OnFilterOptionColorToggleWhite();
            m_ColorToggles[(int)Quality.QUALITY_NORMAL].value = !m_ColorToggles[(int)Quality.QUALITY_NORMAL].value;
        }
        
        public void OnFilterOptionColorToggleBlueDragOver()
        {
            OnFilterOptionColorToggleBlue();
            m_ColorToggles[(int)Quality.QUALITY_MAGICAL].value = !m_ColorToggles[(int)Quality.QUALITY_MAGICAL].value;
        }
        
        public void OnFilterOptionColorToggleYellowDragOver()
        {
            OnFilterOptionColorToggleYellow();
            m_ColorToggles[(int)Quality.QUALITY_RARE].value = !m_ColorToggles[(int)Quality.QUALITY_RARE].value;
        }
        
        public void OnFilterOptionColorToggleOrangeDragOver()
        {
            OnFilterOptionColorToggleOrange();
            m_ColorToggles[(int)Quality.QUALITY_UNIQUE].value = !m_ColorToggles[(int)Quality.QUALITY_UNIQUE].value;
        }
        
        public void OnFilterOptionColorToggleGreenDragOver()
        {
            OnFilterOptionColorToggleGreen();
            m_ColorToggles[(int)Quality.QUALITY_SET].value = !m_ColorToggles[(int)Quality.QUALITY_SET].value;
        }
        
        public void RefreshCurrentWindow()
        {
            foreach(ItemInBank iib in m_Bank.m_ItemArray)
            {
                if(iib.m_Guid == UInt64.MaxValue)
                {
                    continue;
                }
                if(m_FilterResult.Contains(iib.m_Guid))
                {
                    continue;
                }
            }
        }
        
        /// <summary>
        /// Recounts all qualities from the selection. Every guid must still resolve through
        /// GetEquipmentInBagByGuid, because the result is dereferenced without a null check.
        /// </summary>
        void RefreshFilter()
        {
            for(int i=0; i<5; i++)
            {
                m_ColorCountInt[i] = 0;
            }
            foreach(UInt64 guid in m_FilterResult)
            {
                Equipment e = Game.bag.GetEquipmentInBagByGuid(guid);
                m_ColorCountInt[(int)e.m_EquipmentData.quality]++;
            }
            for(int i=0; i<5; i++)
            {
                m_ColorCount[i].text = m_ColorCountInt[i].ToString();
            }
            RefreshCurrentWindow();
        }

        public void OnFilterCancle()
        {
            // Deactivating the panel means the next OnEnable clears the selection and counts.
            gameObject.SetActive(false);
            foreach(ItemInBank iib in m_Bank.m_ItemArray)
            {
            }
            m_Operation = Bank.BankOperation.Max;
        }

        /// <summary>
        /// Empty slots, whose m_Guid is UInt64.MaxValue, are ignored. Otherwise only the slot's own
        /// quality count changes by one, using the m_Quality that SetEquipmentInBank stored,
        /// instead of a full recount.
        /// </summary>
        public void OnEquipmentToggled(ItemInBank iib)
        {
            if(iib.m_Guid == UInt64.MaxValue)
            {
                return;
            }
            if(m_FilterResult.Contains(iib.m_Guid))
            {
                SubOneFromResult(iib.m_Guid);
                m_ColorCountInt[(int)iib.m_Quality]--;
            }
            else
            {
                AddOneToResult(iib.m_Guid);
                m_ColorCountInt[(int)iib.m_Quality]++;
            }
            RefreshCurrentWindow();
            m_ColorCount[(int)iib.m_Quality].text = m_ColorCountInt[(int)iib.m_Quality].ToString();
        }

        public void SellFiltered()
        {
            // Equipment with m_BuildId or m_GlyphGemId other than -1 is left out of the request.
            // The request is sent even if nothing remains, and then the panel closes.
            List<UInt64> filtedEquipment = GetFilterResult();
            SellRequest msg = new SellRequest();
            foreach(UInt64 guid in filtedEquipment)
            {
                Equipment e = Game.bag.GetEquipmentAllByGuid(guid);
                if(e.m_BuildId != -1 || e.m_GlyphGemId != -1)
                {
                    continue;
                }
                msg.guid.Add(guid);
            }
            Game.network.Send(msg);
            OnFilterCancle();
        }
        
        public void SmeltFiltered()
        {
            // Uses the same exclusion rule as SellFiltered, but builds a SmeltRequest.
            List<UInt64> filtedEquipment = GetFilterResult();
            SmeltRequest msg = new SmeltRequest();
            foreach(UInt64 guid in filtedEquipment)
            {
                Equipment e = Game.bag.GetEquipmentAllByGuid(guid);
                if(e.m_BuildId != -1 || e.m_GlyphGemId != -1)
                {
                    continue;
                }
                msg.guid.Add(guid);
            }
            Game.network.Send(msg);
            OnFilterCancle();
        }
        
        void LockFiltered()
        {
        }
    }
}
