/*
 * Drives one bank slot widget. ResetItemInBank puts it in an empty state, and SetItemInBank,
 * SetEquipmentInBank, SetSoulInBank or SetSoulPartInBank fill it from one kind of bag entry.
 * m_Guid links the slot to its bag entry; UInt64.MaxValue marks a slot with nothing clickable,
 * which both OnClick and BankFilterPanel skip. Clicks go to a registered callback when one is set,
 * otherwise to item tips whose arguments depend on the UI recorded by the last Set call.
 */
using UnityEngine;
using System;
using Beltefen;

namespace Game
{
    public class ItemInBank : MonoBehaviour
    {
        public delegate void ClickCallBack(GameObject dialog);

        ClickCallBack m_OnClicked;
        public UInt64 m_Guid;

        public UISprite m_LevelBackground;
        public UISprite m_Frame;
        public UILabel m_Level;
        public UISprite m_CountBackground;
        public UILabel m_Count;
        public UISprite m_Icon;
        public UISprite m_Background;
        public UISprite[] m_Gems;
        public UISprite[] m_Runes;
        public UISprite m_New;
        public UILabel m_Step;
        public GameObject m_LGEffect;

        [HideInInspector]
        public Quality m_Quality;
        /// <summary>
        /// Data id of what the slot shows. ResetItemInBank does not touch it.
        /// </summary>
        public int m_Index;

        UI_NAME m_SourcrUI;
        // Use this for initialization
        void Start()
        {
            
        }
        
        // Update is called once per frame
        void Update()
        {
            
        }

        /// <summary>
        /// Hides every overlay and sets m_Guid to UInt64.MaxValue, so the slot counts as empty for
        /// clicks and for the filter panel.
        /// </summary>
        public void ResetItemInBank()
        {
            m_Level.gameObject.SetActive(false);
            m_Count.gameObject.SetActive(false);
            m_New.gameObject.SetActive(false);
            m_Icon.spriteName = null;
            m_Background.spriteName = "item_back";
            m_Guid = System.UInt64.MaxValue;
            
            for(int i=0; i<m_Gems.Length; i++)
            {
                m_Gems[i].gameObject.SetActive(false);
            }
            for(int i=0; i<m_Runes.Length; i++)
            {
                m_Runes[i].gameObject.SetActive(false);
            }
            m_Step.gameObject.SetActive(false);
            m_Frame.spriteName = "item_frame_white";
            m_LGEffect.SetActive(false);
        }
        
        public void RegistClickCallBack(ClickCallBack call)
        {
            m_OnClicked = call;
        }
        
        public void UnRegistClickCallBack()
        {
            m_OnClicked = null;
        }
        
        public void SetItemInBank(ItemData i, UInt64 guid, int stacks, int level = 1, UIAtlas ItemAtlas = null, UI_NAME sourcrUI = UI_NAME.BANK)
        {
            m_SourcrUI = sourcrUI;
            m_Level.gameObject.SetActive(false);
            // m_Level doubles as the stack label. A glyph gem of level 3 shows "Lv3", other items
            // with 12 stacks show "12", and 0 stacks hide the label.
            if (i.type == "glyph_gem")
            {
                m_Level.gameObject.SetActive(true);
                m_Level.text = "Lv" + level.ToString();
            }
            else if (stacks > 0)
            {
                m_Level.gameObject.SetActive(true);
                m_Level.text = stacks.ToString();
            }
            if (i.type == "soul")
            {
                // Souls get a fixed white frame and a colorless background; every other item takes
                // its frame and background from its quality.
                m_Icon.atlas = ItemAtlas;
                m_Icon.spriteName = i.icon;
                m_Icon.width = 80;
                m_Icon.height = 80;
                m_Frame.spriteName = "item_frame_white";
                m_Background.spriteName = "item_back_nocolor";
            }
            else
            {
                m_Icon.atlas = ItemAtlas;
                m_Icon.spriteName = i.icon;
                m_Icon.width = 80;
                m_Icon.height = 80;
                m_Frame.spriteName = Game.equipmentmgr.GetFrameByQuality((Quality)i.quality);
                m_Background.spriteName = Game.equipmentmgr.GetBackgroundByQuality((Quality)i.quality);
                // A box with attriId[0] of 0 shows step 1, since the shown step is attriId[0] + 1;
                // a negative value shows no step.
                if (i.type == "box" && i.attriId[0] >= 0)
                {
                    m_Step.text = (i.attriId[0] + 1).ToString() + "阶";
                    m_Step.gameObject.SetActive (true);
                }
            }
            m_Guid = guid;
            m_Index = i.id;
        }
        
        public void SetEquipmentInBank(Equipment e, UIAtlas ItemAtlas = null, UI_NAME sourcrUI = UI_NAME.BANK)
        {
            m_SourcrUI = sourcrUI;
            m_Count.gameObject.SetActive(false);
            m_Level.gameObject.SetActive(true);
            // For equipment, m_Level shows the data step followed by a suffix.
            m_Level.text = e.m_EquipmentData.step.ToString() + "阶";
            m_Icon.atlas = ItemAtlas;
            // Unidentified equipment, where identified is 0, shows the "thumb" sprite, and its gem
            // slots are not drawn below.
            if (e.identified == 0)
            {
                m_Icon.spriteName = "thumb";
            }
            else
            {
                m_Icon.spriteName = e.m_EquipmentData.icon;
            }
            m_Background.spriteName = Game.equipmentmgr.GetBackgroundByQuality(e.m_EquipmentData.quality);
            m_Frame.spriteName = Game.equipmentmgr.GetFrameByQuality(e.m_EquipmentData.quality);
            m_Quality = e.m_EquipmentData.quality;
            m_Guid = e.guid;
            m_Index = e.m_EquipmentData.id;
            if(e.m_IsNew)
            {
                m_New.gameObject.SetActive(true);
            }
            else
            {
                m_New.gameObject.SetActive(false);
            }
            if(e.m_EnhanceLevel > 0)
            {
                m_Step.gameObject.SetActive(true);
                // Wrapped in NGUI bold tags; an enhance level of 5 reads as a bold "+5".
                m_Step.text = "[b]+" + e.m_EnhanceLevel.ToString() + "[/b]";
            }
            else
            {
                m_Step.gameObject.SetActive(false);
            }
            int slotSiz = e.slots.Count;
            if(slotSiz > 0)
            {
                if(e.identified != 0)
                {
                    // Only the first min(slots, m_Gems.Length) gem sprites are set; the others
                    // keep their previous state. Bank.SetData resets the slot just before this
                    // call, so those sprites are hidden there.
                    for(int j = 0; j < System.Math.Min(slotSiz, m_Gems.Length); j++)
                    {
                        if(m_Gems[j] != null)
                        {
                            if(e.slots[j].state == (int)Equipment.SlotState.E_SLOT_STATE_EMBED)
                            {
                                m_Gems[j].gameObject.SetActive(true);
                                ItemData itemData = Game.itemmgr.GetItemData(e.slots[j].cfgindex);
                                if( itemData != null)
                                {
                                    m_Gems[j].spriteName = EquipmentManager.GetCommonGem(itemData.attriId[0]);
                                }
                                m_Gems[j].color = Color.white;
                            }
                            else if (e.slots[j].state == (int)Equipment.SlotState.E_SLOT_STATE_EMPTY)
                            {
                                // An empty socket uses the sprite for id -1, tinted almost black
                                // to set it apart from an embedded gem.
                                m_Gems[j].spriteName = EquipmentManager.GetCommonGem (-1);
                                m_Gems[j].gameObject.SetActive(true);
                                m_Gems[j].color = new Color(0.01f,0.01f,0.01f,1);
                            }
                            else
                            {
                                m_Gems[j].gameObject.SetActive(false);
                            }
                        }
                    }
                }
            }
            if(m_LGEffect != null)
            {
                if(e.m_GlyphGemId != -1)
                {
                    m_LGEffect.SetActive(true);
                }
                else
                {
                    m_LGEffect.SetActive(false);
                }
            }
        }

        public void SetSoulInBank(Soul s)
        {
            m_Level.gameObject.SetActive(false);
            m_Count.gameObject.SetActive(false);
            m_Icon.spriteName = s.data.icon;
            m_Background.spriteName = "item_back_nocolor";
            m_Guid = s.guid;
        }

        public void SetSoulPartInBank(SoulBank.SoulPart sp)
        {
            m_Level.gameObject.SetActive(false);
            m_Count.gameObject.SetActive(false);
            m_Icon.spriteName = sp.data.icon;
            m_Background.spriteName = "item_back_nocolor";
            if (sp.partCount > 0)
            {
                m_Count.gameObject.SetActive(true);
                m_Count.text = sp.partCount.ToString();
            }
            m_Index = sp.data.id;
            // Soul parts carry no guid, so OnClick returns early for them.
            m_Guid = System.UInt64.MaxValue;
        }
        
        public void OnClick()
        {
            // Empty or guid-less slots ignore clicks and keep their new marker.
            if(m_Guid == UInt64.MaxValue)
            {
                return;
            }
            m_New.gameObject.SetActive(false);
            if(m_OnClicked != null)
            {
                m_OnClicked(this.gameObject);
            }
            else
            {
                OnItemInBankClicked(m_Guid);
            }
        }

        public void OnItemInBankClicked(UInt64 guid)
        {
            // Bank slots open tips with true and UI_NAME_MAX; slots from any other UI pass false
            // and that UI.
            if (m_SourcrUI == UI_NAME.BANK)
            {
                Game.bag.OnShowItemTips(guid, true, -1, UI_NAME.UI_NAME_MAX);
            }
            else
            {
                Game.bag.OnShowItemTips(guid, false, -1, m_SourcrUI);
            }
        }

    }
}
