/*
 * Fills an equipment tooltip from an Equipment object and lets the player embed or remove gems and
 * the legendary gem from it. ShowTips is the entry point: it hides every optional row, then the
 * header, gem slots, base, random, attached, suit and legendary-gem sections each fill pooled
 * labels and return how many rows they used, and the total sets the background height. The grid is
 * hidden and rebuilt about 0.1 s later in Update. Slot clicks either send a network message at
 * once or open a selector or slot panel, hiding this tooltip until a callback shows it again.
 * While enabled, bag updates for the shown item re-render it.
 */
using UnityEngine;
using System.Collections.Generic;
using Beltefen;

namespace Game
{
    /// <summary>
    /// Holds the widgets of one tooltip plus the state of the item currently shown, which the click
    /// handlers and the bag-update callback read back later.
    /// </summary>
    public class EquipmentTips : MonoBehaviour
    {

        public UIWidget m_Background;
        public GameObject m_Particle;
        public GameObject m_GlyphSlot;
        public UISprite m_Frame;
        public UILabel m_EquipmentName;
        public UISprite m_Icon;
        public UISprite m_NewTip;
        public UISprite m_ProfessionIcon;
        public UISprite m_Quality;
        public UILabel m_EquipedTo;           //只显示当前装备上该装备的人或所属职业？
        public UILabel m_EnhanceLevel;
        public UILabel m_EquipmentSlot;
        public UILabel m_RequireLevel;
        public UILabel m_Step;

        public EquipmentChange m_EquipChange;

        /// <summary>
        /// Gem socket sprites, filled in order from the item's slots; the array length caps how
        /// many sockets can be shown.
        /// </summary>
        public UISprite[] m_Slots;

        public UILabel m_TopBlank;

        /// <summary>
        /// Label pools for each section. Each section writes into its pool from index 0 and stops
        /// once the pool is full, so pool sizes cap the rows shown.
        /// </summary>
        public UILabel[] m_Base;

        public UILabel[] m_Extend;

        public UILabel[] m_Gem;

        public UILabel[] m_Rune;

        public UILabel m_RuneWord;

        public UILabel m_SuitTitle;
        public UILabel[] m_SuitPart;
        public GameObject[] m_SuitPartBlock;
        public UILabel[] m_Suit;

        public UILabel[] m_Skill;

        public UILabel m_SkillBlank;

        public UILabel m_Description;

        public UIScrollView m_Scroll;
        public UIGrid m_Grid;

        /// <summary>
        /// Selector opened by a slot click; kept so its two events can be unsubscribed when it
        /// reports a pick or closes.
        /// </summary>
        ItemSelectList m_ItemSelector = null;

        public EquipmentTipsOperation m_OperationBar;

        /// <summary>
        /// Time at which Update repositions the grid. -1 means nothing has been scheduled yet, and
        /// Update sets it to 0 after running.
        /// </summary>
        private float m_DelayResetTime = -1f;
        /// <summary>
        /// False between ShowTips and the delayed grid reposition in Update; true once the layout
        /// has been rebuilt.
        /// </summary>
        private bool m_Reset = true;

        /// <summary>
        /// Set by ShowOperation and cleared by ShowTips. OnSlotReply refreshes the tooltip only
        /// while it is true.
        /// </summary>
        private bool m_ShowOperation = false;
        /// <summary>
        /// Build id and slot from the last ShowOperation call, kept so OnSlotReply can restore the
        /// operation bar with the same arguments.
        /// </summary>
        private int m_CurrentBuild = -1;
        Equipment m_CurrentEquipment = null;

        /// <summary>
        /// UI_NAME_MAX means no source panel was given; any other value makes the gem and glyph
        /// click handlers refuse with a notice instead of acting.
        /// </summary>
        private UI_NAME m_sourceUI = UI_NAME.UI_NAME_MAX;

        private EquipmentSlot m_CurSlot = EquipmentSlot.EQUIPMENT_INVALID;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            // Runs once per ShowTips call, after the 0.1 s delay it set. Until then the grid stays
            // inactive, so it is repositioned and the scroll view reset only after the new row
            // visibility is final.
            if (!m_Reset && m_DelayResetTime > 0 && m_DelayResetTime < Time.time)
            {
                m_DelayResetTime = 0;
                m_Grid.gameObject.SetActive(true);
                m_Grid.Reposition();
                m_Scroll.ResetPosition();
                m_Reset = true;
            }
        }

        void OnEnable()
        {
            // Subscribes only while enabled. Opening a selector disables this object, so bag
            // updates arriving during that time are not delivered here.
            Game.bag.onBagEquipmentUpdate += OnSlotReply;
        }

        void OnDisable()
        {
            Game.bag.onBagEquipmentUpdate -= OnSlotReply;
        }

        /// <summary>
        /// Reacts only to changes of the equipment currently shown, and only when the operation bar
        /// was up. It re-renders first, because ShowTips clears m_ShowOperation and hides the bar,
        /// and then restores the bar with the slot and build saved by the last ShowOperation call.
        /// </summary>
        void OnSlotReply(Equipment e, BagManager.BAG_CHANGE_TYPE type, ItemAddType addType, ItemOpType optType, int p)
        {
            if (e.guid != m_CurrentEquipment.guid)
            {
                return;
            }
            if (m_ShowOperation)
            {
                ShowTips(e, true, false, false, false, UI_NAME.UI_NAME_MAX);
                ShowOperation(e, e.m_EquipedToActor, m_CurSlot, m_CurrentBuild);
            }
        }

        /// <summary>
        /// Writes the name line, icon, quality art, type line, profession icon, owner line, enhance
        /// text, required level and step. showNew toggles the "new" marker.
        /// </summary>
        void ShowHeader(Equipment e, bool showNew, ActorData actor)
        {
            m_NewTip.gameObject.SetActive(showNew);

            m_EquipmentName.text = string.Empty;
            // Only these three qualities get affix words in front of the name; other qualities
            // show the plain name.
            if (e.m_EquipmentData.quality == Quality.QUALITY_NORMAL
                || e.m_EquipmentData.quality == Quality.QUALITY_MAGICAL
                || e.m_EquipmentData.quality == Quality.QUALITY_RARE)
            {
                short[] prefix = new short[4];
                string s = string.Empty;
                int nameCount = 0;
                for (int i = 0; i < 4; i++)
                {
                    // Takes the i-th 16-bit field of e.prefix, lowest first. For example, field 1
                    // is bits 16 to 31. Fields whose lookup returns an empty name add nothing, and
                    // at most two names are prepended, each followed by a middle dot.
                    prefix[i] = (short)(e.prefix >> (i * 16));
                    s = Game.equipprefixmng.GetEquipPrefixName(prefix[i]);
                    if (s != string.Empty)
                    {
                        m_EquipmentName.text += s + "·";
                        nameCount++;
                        if (nameCount >= 2)//最多显示两条名字
                        {
                            break;
                        }
                    }
                }
            }
            string pex = string.Empty;
            // For example, enhance level 7 gives pex "+7", which is appended to the name and also
            // shown on its own in m_EnhanceLevel. Level 0 or below gives an empty string.
            if (e.m_EnhanceLevel > 0)
            {
                pex = "+" + e.m_EnhanceLevel;
            }
            m_EquipmentName.text += e.m_EquipmentData.name + pex;
            m_EquipmentName.color = Game.equipmentmgr.GetColorForQuality(e.m_EquipmentData.quality);
   
            m_Icon.spriteName = e.m_EquipmentData.icon;
            m_Quality.spriteName = Game.equipmentmgr.GetBackgroundByQuality(e.m_EquipmentData.quality);
            m_Frame.spriteName = Game.equipmentmgr.GetFrameByQuality(e.m_EquipmentData.quality);
            m_EquipmentSlot.text = Game.equipmentmgr.GetQualityName(e.m_EquipmentData.quality) + Game.equipmentmgr.GetEquipmentTypeName(e.m_EquipmentData.equipmentType);
            m_EquipmentSlot.color = Game.equipmentmgr.GetColorForQuality(e.m_EquipmentData.quality);

            // The profession icon is optional in the prefab. An item with the invalid profession
            // hides it instead of showing an icon.
            if (m_ProfessionIcon != null)
            {
                if (e.m_EquipmentData.profession == Class.InvalidProfession)
                {
                    m_ProfessionIcon.gameObject.SetActive(false);
                }
                else
                {
                    m_ProfessionIcon.gameObject.SetActive(true);
                    m_ProfessionIcon.spriteName = EquipmentManager.GetProIconName(e.m_EquipmentData.profession);
                }
            }

            // A build id of -1 means the item is not assigned to a build, so the line shows which
            // professions may use it. Otherwise it names the owning actor, and adds the build id
            // in parentheses when the item is not currently on that actor's body. It falls back to
            // the profession text when no actor is found.
            if (e.m_BuildId == -1)
            {

                m_EquipedTo.text = GetProfessionString(e.m_EquipmentData.profession);

            }
            else
            {
                if (actor != null)
                {
                    m_EquipedTo.text = "装备于" + actor.name;
                    if(! e.IsEquipedToActor() )
                    {
                        m_EquipedTo.text += "(" + e.m_BuildId.ToString() + ")";
                    }
                }
                else
                {
                    m_EquipedTo.text = GetProfessionString(e.m_EquipmentData.profession);
                }
            }
          
            m_EnhanceLevel.text = pex.ToString();
            // Required level is the item level minus 5, floored at 1. Level 30 shows 25, while
            // level 5 gives 0 and level 3 gives -2, both shown as 1.
            int requireLevel = e.m_EquipmentData.level - 5;
            requireLevel = requireLevel <= 0 ? 1 : requireLevel;
            m_RequireLevel.text = requireLevel.ToString();
            m_Step.text = e.m_EquipmentData.step.ToString() + "阶";
        }

        /// <summary>
        /// Hides every socket sprite first, so an item with fewer sockets, or none, leaves no
        /// sockets from the previous item visible.
        /// </summary>
        void ShowSlot(Equipment e)
        {
            for (int i = 0; i < m_Slots.Length; i++)
            {
                m_Slots[i].gameObject.SetActive(false);
            }
            if (e.m_EquipmentData.gem_slot_count <= 0)
            {
                return;
            }
            int slotIndex = 0;
            foreach (EquipItem.EquipSlot slot in e.slots)
            {
                // An empty socket shows the "plus" child over a "null" frame sprite. An embedded
                // socket hides the plus and shows the gem item's icon, keeping the old sprite if
                // the item data is missing. Any other state shows the "sloticon" child sprite.
                if (slot.state == (int)Equipment.SlotState.E_SLOT_STATE_EMPTY)
                {
                    m_Slots[slotIndex].transform.FindChild("Plus").gameObject.SetActive(true);
                    UISprite plusIconSlot0 = m_Slots[slotIndex].transform.FindChild("Plus").gameObject.GetComponent<UISprite>();
                    if (plusIconSlot0 != null)
                    {
                        plusIconSlot0.spriteName = "plus";
                    }
                    m_Slots[slotIndex].spriteName = "null";
                    m_Slots[slotIndex].gameObject.SetActive(true);
                }
                else if (slot.state == (int)Equipment.SlotState.E_SLOT_STATE_EMBED)
                {
                    m_Slots[slotIndex].transform.FindChild("Plus").gameObject.SetActive(false);
                    ItemData idata = Game.itemmgr.GetItemData(slot.cfgindex);
                    if (idata != null)
                    {
                        m_Slots[slotIndex].spriteName = idata.icon;
                    }
                    m_Slots[slotIndex].gameObject.SetActive(true);
                }
                else
                {
                    m_Slots[slotIndex].transform.FindChild("Plus").gameObject.SetActive(true);

                    UISprite plusIconSlot1 = m_Slots[slotIndex].transform.FindChild("Plus").gameObject.GetComponent<UISprite>();
                    if (plusIconSlot1 != null)
                    {
                        plusIconSlot1.spriteName = "sloticon";
                    }
                    m_Slots[slotIndex].gameObject.SetActive(true);
                }
                slotIndex++;   
                // The loop stops once every slot sprite has been filled.
                if (slotIndex >= m_Slots.Length)
                {
                    break;
                }
            }

        }

        //base
        int ShowBase(Equipment e)
        {
            //装备强化值
            EnhanceData enhanceData = null;
            // Enhancement bonuses are looked up only for levels 1 to 15. Outside that range
            // enhanceData stays null, so the values are shown unmodified and with no "[+n]"
            // suffix.
            if (e.m_EnhanceLevel > 0 && e.m_EnhanceLevel <= 15)
            {
                enhanceData = Game.equipmentmgr.GetEnhanceData(e.m_EnhanceLevel);
            }

            int index = 0;

            //装备强化值
            int extraAttribute = 0;
            //装备step
            int step = e.m_EquipmentData.step - 1;
            //装备类型
            EquipmentType eqType = e.m_EquipmentData.equipmentType;

            foreach (EquipmentData.EquipmentBaseAttribute attr in e.m_EquipmentData.m_BaseAttribute)
            {
                // Attribute entries with an empty name or "-1" are unused and produce no row.
                if (attr.m_AttrName != string.Empty && attr.m_AttrName != "-1")
                {
                    Game.GameLog(DEBUG_LOG_MODULE.UNKNOWN, "base " + attr.m_AttrName);
                    string extraString = string.Empty;
                    float f = attr.m_Value;

                    if (enhanceData != null)
                    {
                        if (e.m_EnhanceLevel > 0)
                        {
                            extraAttribute = 0;
                            if (attr.m_AttrName == "Defence")
                            {
                                extraAttribute = enhanceData.m_defence[step]; //装备防御强化值
                            }
                            else if (attr.m_AttrName == "PhysicalDamage" && eqType == EquipmentType.EQUIPMENT_TYPE_MAIN_WEAPON)
                            {
                                extraAttribute = enhanceData.m_rweapon[step];//主武器强化值
                            }
                            else if (attr.m_AttrName == "PhysicalDamage" && eqType == EquipmentType.EQUIPMENT_TYPE_ASSIST_WEAPON)
                            {
                                extraAttribute = enhanceData.m_lweapon[step];//副武器强化值
                            }
                            else if (attr.m_AttrName == "Resist")
                            {
                                extraAttribute = enhanceData.m_resist[step];//抗性强化值
                            }
                            // An attribute that matches none of the branches above shows and adds
                            // no bonus.
                            if (extraAttribute != 0)
                            {
                                extraString = "[+" + extraAttribute + "]";
                            }
                        }
                        // For example, Defence 100 with a bonus of 8 becomes 108 in the
                        // description, followed by a green "[+8]". Without a matching bonus,
                        // extraAttribute is 0 and the value is unchanged.
                        f = (float)(attr.m_Value + extraAttribute);
                    }

                    m_Base[index].text = Game.attributemng.GetTipsAttributeDescription(attr.m_AttrName, (int)f) + "[00ff00]" + extraString + "[-]";//"[ff00ff]防御+20[-] [00ff00]+2[-]"
                    m_Base[index].gameObject.SetActive(true);
                    index++;
                    if (index >= m_Base.Length)
                    {
                        break;
                    }
                }
            }
            return index;
        }

        //extend 
        int ShowExtend(Equipment e)
        {
            int index = 0;
            foreach (EquipItem.EquipProp prop in e.random)
            {
                if (prop.type != PropertyType.INVALID)
                {
                    if (index >= m_Extend.Length)
                    {
                        break;
                    }
                    m_Extend[index].text = Game.attributemng.GetTipsAttributeDescription((int)prop.type, prop.value);
                    m_Extend[index].color = Game.equipmentmgr.GetColorForQuality(Quality.QUALITY_MAGICAL);
                    m_Extend[index].gameObject.SetActive(true);

                    index++;
                }
            }
            return index;
        }

        //gem 
        int ShowGemAndRune(Equipment e)
        {
            int gemIndex = 0;
            int runeIndex = 0;
            foreach (EquipItem.EquipProp prop in e.attach)
            {
                if (prop.type != PropertyType.INVALID)
                {
                    if (gemIndex < m_Gem.Length)
                    {
                        m_Gem[gemIndex].text = Game.attributemng.GetTipsAttributeDescription((int)prop.type, prop.value);
                        m_Gem[gemIndex].color = Game.equipmentmgr.GetColorForQuality(Quality.QUALITY_RARE);
                        m_Gem[gemIndex].gameObject.SetActive(true);
                        gemIndex++;
                    }
                    else
                    {
                        m_Rune[runeIndex].text = Game.attributemng.GetTipsAttributeDescription((int)prop.type, prop.value);
                        m_Rune[runeIndex].color = Game.equipmentmgr.GetColorForQuality(Quality.QUALITY_RARE);
                        m_Rune[runeIndex].gameObject.SetActive(true);
                        runeIndex++;
                    }
                }
            }
            return gemIndex + runeIndex;
        }


        //suit
        int ShowSuit(Equipment e, bool shortSuit)
        {
            int index = 0;
            int setCountOnActor = 0;
            // Set pieces are counted only on the actor this item is equipped to. For an unequipped
            // item the count stays 0, and every bonus is greyed.
            ActorData actor = Game.actors.FindActor(e.m_EquipedToActor);
            if (actor != null)
            {
                setCountOnActor = Game.equipmentmgr.GetSuitEquipCount(e.m_EquipmentData.suit_id, actor.m_EquipedEquipment);
            }
            for (int i = 0; i < m_SuitPart.Length; i++)
            {
                m_SuitPart[i].gameObject.SetActive(false);
            }
            // A negative suit id means the item belongs to no suit, and the section adds no rows.
            if (e.m_EquipmentData.suit_id >= 0)
            {
                suitAttribute suitData = Game.SuitAttrmgr.GetSuitAttribute(e.m_EquipmentData.suit_id);
                if (suitData != null)
                {
                    m_SuitTitle.text = suitData.m_name;
                    m_SuitTitle.gameObject.SetActive(true);
                    index += 4;
                    if (shortSuit)
                    {
                        m_SuitTitle.text += setCountOnActor + "/" + Game.equipmentmgr.GetEquipmentCountInSuit(e.m_EquipmentData.suit_id);
                    }
                    else
                    {
                        List<int> setIDs = Game.equipmentmgr.GetSuitSet(e.m_EquipmentData.suit_id);
                        if (setIDs != null)
                        {
                            int i = 0;
                            foreach (int equipID in setIDs)
                            {
                                EquipmentData ed = Game.equipmentmgr.GetEquipmentData(equipID);
                                if (ed != null)
                                {
                                    // Parts are grey unless the owning actor has that part on, in
                                    // which case they take the set colour. Two parts share a
                                    // block, so parts 0 and 1 enable block 0 and part 5 enables
                                    // block 2.
                                    m_SuitPart[i].text = ed.name;
                                    m_SuitPart[i].color = Color.gray;

                                    //需要判断套装部件位置
                                    if (e.m_EquipedToActor != ulong.MaxValue)
                                    {
                                        ActorData owner = Game.actors.FindActor(e.m_EquipedToActor);
                                        if (owner != null && owner.CheckEquipOnBody(equipID))
                                        {
                                            m_SuitPart[i].color = Game.equipmentmgr.GetColorForQuality(Quality.QUALITY_SET);
                                        }
                                    }

                                    m_SuitPart[i].gameObject.SetActive(true);
                                    m_SuitPartBlock[i / 2].SetActive(true);
                                    i++;
                                    if (i >= 6)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    int skilli = 0;
                    // Bonus i is labelled "[i+2]" and lights up when at least i+2 pieces are worn
                    // (setCountOnActor - 2 >= i). With 3 pieces, bonuses 0 and 1 use the set
                    // colour and the rest are grey.
                    for (int i = 0; i < 5; i++)
                    {
                        if (suitData.m_AttriName[i] == "AttrSkill")
                        {
                            // Skill bonuses show the skill's description split into 16-character
                            // chunks, one label each. A 40-character text gives CeilToInt(2.5) = 3
                            // chunks: characters 0 to 15, 16 to 31 and 32 to 39.
                            string setData = "[" + (i + 2).ToString() + "]" + Game.skillmgr.GetSkill(suitData.m_AttriValue[i]).m_Description;
                            int midIndex = Mathf.CeilToInt(setData.Length / 16.0f);
                            for (int j = 0; j < midIndex; j++)
                            {
                                if (j == midIndex - 1)
                                {
                                    m_Suit[skilli].text = setData.Substring(j * 16);
                                }
                                else
                                {
                                    m_Suit[skilli].text = setData.Substring(j * 16, 16);
                                }
                                if (setCountOnActor - 2 >= i)
                                {
                                    m_Suit[skilli].color = Game.equipmentmgr.GetColorForQuality(Quality.QUALITY_SET);
                                }
                                else
                                {
                                    m_Suit[skilli].color = Color.gray;
                                }
                                m_Suit[skilli].gameObject.SetActive(true);
                                skilli++;
                                index++;
                                // This break only leaves the chunk loop; the check after it then
                                // stops the outer loop over the five bonuses.
                                if (skilli >= m_Suit.Length)
                                {
                                    break;
                                }
                            }
                            if (skilli >= m_Suit.Length)
                            {
                                break;
                            }
                        }
                        else
                        {
                            // Non-skill bonuses with no name, a "-1" name or a value of 0 are
                            // skipped without using a label.
                            if (suitData.m_AttriName[i] == "-1" || suitData.m_AttriName[i] == string.Empty || suitData.m_AttriValue[i] == 0)
                            {
                                continue;
                            }
                            m_Suit[skilli].text = "[" + (i + 2).ToString() + "]" + Game.attributemng.GetTipsAttributeDescription(suitData.m_AttriName[i], suitData.m_AttriValue[i]);
                            if (setCountOnActor - 2 >= i)
                            {
                                m_Suit[skilli].color = Game.equipmentmgr.GetColorForQuality(Quality.QUALITY_SET);
                            }
                            else
                            {
                                m_Suit[skilli].color = Color.gray;
                            }
                            m_Suit[skilli].gameObject.SetActive(true);
                            skilli++;
                            index++;
                            if (skilli >= m_Suit.Length)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return index;
        }

        //设置小符文图标坐标
        void SetIconPosition(UILabel skill)
        { 
            //计算label占用的横向像素
            int Len = skill.text.Length;
            Vector3 pos = Vector3.zero;
            pos.x = -1 * (Len * 14) / 2 - 15;
            UISprite iconSprite = m_Skill[0].transform.Find("Icon").GetComponent<UISprite>();
            if (iconSprite != null)
            {
                iconSprite.gameObject.transform.localPosition = pos;
            }

            UISprite frameSprite = m_Skill[0].transform.Find("Frame").GetComponent<UISprite>();
            if (frameSprite != null)
            {
                frameSprite.gameObject.transform.localPosition = pos;
            }
        }

        /// <summary>
        /// With a legendary gem present, this sends a detach request at once. Otherwise it opens
        /// the selector for a glyph embed and hides the tooltip until the selector reports a pick
        /// or closes. Both paths use slot index 9999.
        /// </summary>
        public void OnGlyphSlotClicked()
        {

            if (m_sourceUI != UI_NAME.UI_NAME_MAX)
            {
                Global.GetMainUi().SendNotifyMessage("请在装备栏和仓库进行该操作");
                return;
            }

            if (m_CurrentEquipment != null)
            {
                if (m_CurrentEquipment.m_GlyphGemId >= 0)
                {
                    EquipSlotEmpty esDetach = new EquipSlotEmpty();
                    esDetach.guid = m_CurrentEquipment.guid;
                    esDetach.index = 9999;
                    // The request carries whether the item is on an actor's body, alongside its
                    // guid.
                    esDetach.is_equiped = m_CurrentEquipment.IsEquipedToActor();
                    Game.network.Send(esDetach);
                }
                else    // embed gem
                {
                    UiManager uiMan = Global.GetUiManager();
                    m_ItemSelector = uiMan.OpenPanel(UI_NAME.ITEM_SELECTOR, false).GetComponent<ItemSelectList>();
                    m_ItemSelector.OnSelectItemClieked += onItemInListClicked;
                    m_ItemSelector.OnCloseClicked += onListClosed;
                    m_ItemSelector.OnShow(ItemSelectList.ItemOpType.e_Glyph_Embed, m_CurrentEquipment.guid, 9999, "选择要镶嵌的传奇宝石", -1);
                    gameObject.SetActive(false);   
                }

            }
        }

        public void OnGemSlot0Clicked()
        {
            OnGemSlotClicked(0);
        }
        public void OnGemSlot1Clicked()
        {
            OnGemSlotClicked(1);
        }
        public void OnGemSlot2Clicked()
        {
            OnGemSlotClicked(2);
        }
        public void OnGemSlot3Clicked()
        {
            OnGemSlotClicked(3);
        }

        /// <summary>
        /// Indexes m_CurrentEquipment.slots directly with 0 to 3 from the four button handlers. The
        /// slot state decides between opening the gem selector, sending a detach request, or
        /// opening the slot-expansion panel.
        /// </summary>
        private void OnGemSlotClicked(int index)
        {

            if (m_sourceUI != UI_NAME.UI_NAME_MAX)
            {
                Global.GetMainUi().SendNotifyMessage("请在装备栏和仓库进行该操作");
                return;
            }

            if (m_CurrentEquipment != null)
            {
                if (m_CurrentEquipment.slots[index].state == (int)Equipment.SlotState.E_SLOT_STATE_EMPTY)
                {
                    UiManager uiMan = Global.GetUiManager();
                    m_ItemSelector = uiMan.OpenPanel(UI_NAME.ITEM_SELECTOR, false).GetComponent<ItemSelectList>();
                    m_ItemSelector.OnSelectItemClieked += onItemInListClicked;
                    m_ItemSelector.OnCloseClicked += onListClosed;
                    m_ItemSelector.OnShow(ItemSelectList.ItemOpType.e_Embed_Gem, m_CurrentEquipment.guid, index, "选择要镶嵌的宝石", -1);
                    gameObject.SetActive(false);   
                }
                else if (m_CurrentEquipment.slots[index].state == (int)Equipment.SlotState.E_SLOT_STATE_EMBED)
                {
                    EquipSlotEmpty esDetach = new EquipSlotEmpty();
                    esDetach.guid = m_CurrentEquipment.guid;
                    esDetach.index = index;
                    esDetach.is_equiped = m_CurrentEquipment.IsEquipedToActor();
                    Game.network.Send(esDetach);
                }
                else if (m_CurrentEquipment.slots[index].state == (int)Equipment.SlotState.E_SLOT_STATE_EXPANDABLE)
                {
                    UiManager uiMan = Global.GetUiManager();
                    SlotTips exTips = uiMan.OpenPanel(UI_NAME.SLOT_TIPS, false).GetComponent<SlotTips>();
                    exTips.ShowTips(m_CurrentEquipment, index);
                    gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Shows the tooltip again and drops both handlers so a later selector session does not
        /// call this instance twice.
        /// </summary>
        private void onListClosed()
        {
            gameObject.SetActive(true);
            if (null != m_ItemSelector)
            {
                m_ItemSelector.OnSelectItemClieked -= onItemInListClicked;
                m_ItemSelector.OnCloseClicked -= onListClosed;
            }
        }

        /// <summary>
        /// For glyph embed or change picks, this validates the guids and slot index, looks up the
        /// target equipment, and sends an embed request with its current equipped flag. Other pick
        /// types send nothing here. Both early returns skip the panel close and handler removal
        /// below.
        /// </summary>
        private void onItemInListClicked(ItemSelectList.ItemOpType itemType, ulong desGguid, ulong srcGuid, int slotIndex, int cfgIndex)
        {
            gameObject.SetActive(true);
            if (itemType == ItemSelectList.ItemOpType.e_Glyph_Embed || itemType == ItemSelectList.ItemOpType.e_Glyph_Change)
            {
                if (desGguid == ulong.MaxValue || srcGuid == ulong.MaxValue || slotIndex < 0)
                {
                    Game.GameLogError("Invalid embed data!!");
                    return;
                }

                Equipment eqi = Game.bag.GetEquipmentAllByGuid(desGguid);
                if (eqi == null)
                {
                    return;
                }
                else
                {
                    EquipSlotEmbed esEmbed = new EquipSlotEmbed();
                    esEmbed.guid = desGguid;
                    esEmbed.embed_guid = srcGuid;
                    esEmbed.index = slotIndex;
                    esEmbed.is_equiped = eqi.IsEquipedToActor();
                    Game.network.Send(esEmbed);
                }
            }

            UiManager uiMan = Global.GetUiManager();
            uiMan.ClosePanel(UI_NAME.ITEM_SELECTOR);
            if (null != m_ItemSelector)
            {
                m_ItemSelector.OnSelectItemClieked -= onItemInListClicked;
                m_ItemSelector.OnCloseClicked -= onListClosed;
            }
        }

        /// <summary>
        /// With a legendary gem, this shows its name and level plus its attribute text on up to
        /// three lines, returning lines + 1. Without one, it lists up to four gem-type hints and
        /// returns 1 if any hint applies, otherwise 0.
        /// </summary>
        int ShowSkill(Equipment e)
        {
            int index = 0;

            if (e.m_GlyphGemId != -1)
            {
                m_Particle.gameObject.SetActive(true);
                ItemData idata = Game.itemmgr.GetItemData(e.m_GlyphGemId);
                if (idata != null)
                {
                    LegendAttribute legend = Game.equipmentmgr.GetLegendAttrData(idata.extra_data_id);
                    if ( legend != null )
                    {
                        if (m_GlyphSlot != null)
                        {
                                Vector3 glyphSlotPos1 = m_GlyphSlot.transform.localPosition;
                                // The glyph slot sits at y = 9 when a gem is embedded and at y =
                                // -9 when empty.
                                glyphSlotPos1.y = 9.0f;
                                m_GlyphSlot.transform.localPosition = glyphSlotPos1;
    
                                UISprite icon = m_GlyphSlot.transform.FindChild("Icon").GetComponent<UISprite>();
                                if (icon != null)
                                {
                                    icon.spriteName = idata.icon;
                                }
                                UISprite plus = m_GlyphSlot.transform.FindChild("Plus").GetComponent<UISprite>();
                                if (plus != null)
                                {
                                    plus.spriteName = string.Empty;
                                }
                        }

                        string content = "[b]" + legend.m_name + "[/b] [等级" + e.m_GlyphGemLv.ToString() + "]";
                        m_Skill[0].text = content;
                        m_Skill[0].gameObject.SetActive(true);

                        string attrs = Game.equipmentmgr.GetLegendAttributeDescription(idata.extra_data_id, e.m_GlyphGemLv, true);
                        float aLen = 16;
                        // Text of up to 48 characters is cut into 16-character lines, so 40
                        // characters give 3 lines. Longer text is cut into thirds instead: 60
                        // characters give 0 to 19, 20 to 39 and 40 to 59. Integer division puts
                        // any remainder in the last line.
                        int midIndex = Mathf.CeilToInt(attrs.Length / aLen);
                        
                        if (midIndex > 3)
                        { 
                            // 最大显示为三行
                            midIndex = 3;
                            m_Skill[1].gameObject.SetActive(true);
                            m_Skill[2].gameObject.SetActive(true);
                            m_Skill[3].gameObject.SetActive(true);

                            m_Skill[1].text = attrs.Substring(0, attrs.Length / 3);
                            m_Skill[2].text = attrs.Substring(attrs.Length / 3, attrs.Length / 3);
                            m_Skill[3].text = attrs.Substring(attrs.Length / 3 * 2);
                            
                        }
                        else
                        {
                            for (int j = 0; j < midIndex; j++)
                            {
                                m_Skill[j + 1].gameObject.SetActive(true);
                                if (j == midIndex - 1)
                                {
                                    m_Skill[j + 1].text = attrs.Substring(j * (int)aLen);
                                }
                                else
                                {
                                    m_Skill[j + 1].text = attrs.Substring(j * (int)aLen, (int)aLen);
                                }

                            }
                        
                        }

                        index = midIndex + 1;
                    }//end LegendAttribute
                }//end ItemData

            }
            else
            {
                m_Particle.gameObject.SetActive(false);
                for (int i = 0; i < e.m_EquipmentData.glyph_gem_slot.Count; i++)
                {
                    if (i > 3)
                    {
                        break;
                    }
                    // Codes 0 to 4 each pick a hint text. -1 leaves the label empty and hidden,
                    // and any other code activates a label with no text.
                    switch (e.m_EquipmentData.glyph_gem_slot[i])
                    {
                        case 0:
                            m_Skill[i].text = "可镶入防御型传奇宝石";
                            break;
                        case 1:
                            m_Skill[i].text = "可镶入攻击型传奇宝石";
                            break;
                        case 2:
                            m_Skill[i].text = "可镶入效率型传奇宝石";
                            break;
                        case 3:
                            m_Skill[i].text = "可镶入策略型传奇宝石";
                            break;
                        case 4:
                            m_Skill[i].text = "可镶入技能型传奇宝石";
                            break;
                        default:
                            break;
                    }
                    if (e.m_EquipmentData.glyph_gem_slot[i] != -1)
                    {
                        index = 1;
                        m_Skill[i].gameObject.SetActive(true);
                    }

                    if (m_GlyphSlot != null)
                    {
                            Vector3 glyphSlotPos2 = m_GlyphSlot.transform.localPosition;
                            glyphSlotPos2.y = -9.0f;
                            m_GlyphSlot.transform.localPosition = glyphSlotPos2;

                            UISprite icon = m_GlyphSlot.transform.FindChild("Icon").GetComponent<UISprite>();
                            if (icon != null)
                            {
                                icon.spriteName = string.Empty;
                            }
                            UISprite plus = m_GlyphSlot.transform.FindChild("Plus").GetComponent<UISprite>();
                            if (plus != null)
                            {
                                plus.spriteName = "plus";
                            }                            
                    }

                }
                
            }
            return index;
        }

        /// <summary>
        /// Passes m_CurrentEquipment's guid rather than e's to the bar, so ShowTips must have been
        /// called for the same item first. Saves slot and build for OnSlotReply.
        /// </summary>
        public void ShowOperation(Equipment e, ulong actor_guid = ulong.MaxValue, EquipmentSlot slot = EquipmentSlot.EQUIPMENT_INVALID, int buildId = -1)
        {
            m_ShowOperation = true;
            ActorData actor = Game.actors.FindActor(e.m_EquipedToActor);
            if (m_OperationBar != null)
            {
                m_CurrentBuild = buildId;
                m_CurSlot = slot;
                
                m_OperationBar.SetUp(m_CurrentEquipment.guid, actor_guid, slot, buildId, e, actor);

                m_OperationBar.gameObject.SetActive(true);
            }
            
        }

        public void ShowCompareOnly(Equipment e)
        {
            if (m_OperationBar != null)
            {
                m_OperationBar.SetUpCompareOnly(e);
                m_OperationBar.gameObject.SetActive(true);
            }
           
        }

        /// <summary>
        /// Enforces a minimum background height of 520, leaving taller values alone.
        /// </summary>
        public void SetTipsShortest()
        { 
            if(m_Background.height < 520)
            {
                m_Background.height = 520; 
            }
        }

        public void ShowTips(Equipment e, 
            bool showGlyphSlot = false, 
            bool showEquipChange = false, 
            bool showNew = false, 
            bool showShortSuit = false, 
            UI_NAME sourceUI = UI_NAME.UI_NAME_MAX)
        {
            // Must run first: each section only activates the rows it uses, and relies on every
            // row starting hidden.
            HideAllProperty();
            m_sourceUI = sourceUI;
            // Set before ShowEquipChange, which reads it.
            m_CurrentEquipment = e;
            ActorData actor = Game.actors.FindActor(e.m_EquipedToActor);
            m_ShowOperation = false;
            if (m_OperationBar != null)
            {
                m_OperationBar.gameObject.SetActive(false);
            }
            
            int count = 0;

            
            ShowEquipChange(showEquipChange);

            ShowHeader(e, showNew, actor);

            ShowSlot(e);

            count += ShowBase(e);
            count += ShowExtend(e);
            count += ShowGemAndRune(e);
            count += ShowSuit(e, showShortSuit);
            int skillCount = ShowSkill(e);
            // The blank rows before the skill block and at the top are added only while fewer than
            // 32 rows are counted.
            if (skillCount != 0 && count < 32)
            {
                m_SkillBlank.gameObject.SetActive(true);
                count++;
            }
            count += skillCount;
            if (count < 32)
            {
                m_TopBlank.gameObject.SetActive(true);
                count++;
            }

            if (m_Description != null)
            {
                m_Description.text = e.m_EquipmentData.description;
                m_Description.color = Game.equipmentmgr.GetColorForQuality(e.m_EquipmentData.quality);
            }
            // Height is 18 px per row plus a fixed 217. 10 rows give 397, which SetTipsShortest
            // raises to 520, while 20 rows give 577.
            m_Background.height = (count * 18) + (162) + 45 + 10;
            SetTipsShortest();
            // The grid stays hidden until Update repositions it after the 0.1 s delay.
            m_Grid.gameObject.SetActive(false);
            m_Reset = false;
            m_DelayResetTime = Time.time + 0.1f;

            // Cleared after ShowHeader has already read the showNew argument, so the item is
            // treated as seen once it has been shown.
            e.m_IsNew = false;
            if (m_GlyphSlot != null)
            {
                if (showGlyphSlot)
                {
                    m_GlyphSlot.SetActive(true);
                }
                else
                {
                    m_GlyphSlot.SetActive(false);
                }
            }
        }

        public void OnCloseClicked()
        {
            UiManager uiMan = Global.GetUiManager();
            uiMan.ClosePanel(UI_NAME.EQUIPMENT_TIPS);
        }

        private void HideAllProperty()
        {
            m_TopBlank.gameObject.SetActive(false);
            for (int i = 0; i < m_Base.Length; i++)
            {
                m_Base[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < m_Extend.Length; i++)
            {
                m_Extend[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < m_Gem.Length; i++)
            {
                m_Gem[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < m_Rune.Length; i++)
            {
                m_Rune[i].gameObject.SetActive(false);
            }
            m_RuneWord.gameObject.SetActive(false);
            m_SuitTitle.gameObject.SetActive(false);
            for (int i = 0; i < m_SuitPartBlock.Length; i++)
            {
                m_SuitPartBlock[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < m_Suit.Length; i++)
            {
                m_Suit[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < m_Skill.Length; i++)
            {
                m_Skill[i].text = string.Empty;
                m_Skill[i].gameObject.SetActive(false);
            }
            m_SkillBlank.gameObject.SetActive(false);
        }

        /// <summary>
        /// Maps the four listed classes to their own exclusive-use text. Any other value, including
        /// the invalid profession, gets the all-professions text.
        /// </summary>
        public string GetProfessionString(Class profession)
        {
            switch (profession)
            {
                case Class.Barbarian:
                    return "野蛮人专用";
                case Class.Sorceress:
                    return "秘法师专用";
                case Class.Monk:
                    return "武僧专用";
                case Class.Hunter:
                    return "猎魔人专用";
                default:
                    return "所有职业";
            }
        }


        /// <summary>
        /// The comparison widget is optional. When shown, it compares against m_CurrentEquipment.
        /// When not, it is deactivated.
        /// </summary>
        private void ShowEquipChange(bool show)
        {

            if(m_EquipChange == null)
            {
                return;
            }
            if (show == true)
            {
                m_EquipChange.ShowChanges(m_CurrentEquipment);
            }
            else
            {
                m_EquipChange.gameObject.SetActive(false);
            }
            
        }
    }
}
