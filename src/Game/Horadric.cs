/*
 * Runs a tabbed panel for equipment enhancement, gem embedding, gem composition, glyph gem
 * enhancement and embedding, and three-into-one equipment exchange. OnShow chooses the active
 * function type, shows the matching panel and calls UpdatePanel. UpdatePanel clears the view with
 * EmptyPanel and then fills the source, content and consume areas from the bag and config
 * managers. Source, slot and exchange clicks open selector panels; their callbacks store the
 * picked guid or config id and re-enter OnShow or UpdatePanel. OK and slot clicks send network
 * requests and set m_IsActive, and OK clicks are ignored until a failed reply, the end of the
 * effect in Update, or closing clears that flag. Bag events and operation replies are received
 * only while the component is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using Beltefen;

namespace Game
{
    /// <summary>
    /// Unity component whose public fields are wired in the inspector; most Show* methods use these
    /// references without null checks, so every widget used by a tab must be assigned.
    /// </summary>
    public class Horadric : MonoBehaviour
    {
        /// <summary>
        /// Consume areas indexed by the integer value of the current function type; EmptyPanel
        /// touches them only for values 0 to 3, while the Show*Consume methods index directly with
        /// m_Curtype.
        /// </summary>
        public GameObject[]     m_Consume;
        public UIAtlas          m_ItemAtlas;
        /// <summary>
        /// One root object per function type, indexed by the type's integer value; OnShow hides
        /// entries 0 to 3 and shows only the current one, so the array needs at least four entries.
        /// </summary>
        public GameObject[]     m_Panel;
        /// <summary>
        /// Shared confirm button; EmptyPanel and the Show* methods switch it on or off per tab and
        /// per state.
        /// </summary>
        public UIButton         m_OK;
        /// <summary>
        /// Caption of the OK button; EmptyPanel sets it per tab, and ShowGemEmbedConsume overrides
        /// it for an unopened slot.
        /// </summary>
        public UILabel          m_ButtonName;
        public UILabel          m_EmbedTips;
        /// <summary>
        /// Shown by PlayEffect while the effect runs and hidden again by Update and OnShow.
        /// </summary>
        public UISprite         m_FunctionMask;
        // equipment enhance 
        public UIPanel          m_EnhanceSource;
        public UIButton         m_EnhanceChange;
        public UILabel          m_EnhanceName;
        //gem embed
        public UIPanel          m_EmbedSource;
        public UIButton         m_EmbedChange;
        public UILabel          m_EmbedName;
        //glyph gem enhance
        public UIPanel          m_GlyphGemSource;
        public UIButton         m_GlyphGemChange;
        public UILabel          m_GlyphGemName;
        //glyph gem embed
        public UIPanel          m_GlyphGemEmbedSource;
        public UIButton         m_GlyphGemEmbedChange;
        public UILabel          m_GlyphEmbedName;
        public UIWidget         m_GlyphEmbedContent;
        public UILabel          m_EmbedLegendAttrName;
        public UILabel          m_EmbedLegendAttrDesc;
        public UISprite         m_GlyphIcon;
        public UISprite         m_GlyphSlot;
        //glyph gem enahce
        public UIWidget         m_legendContent;
        //enhance Content (attribute, percent, newed attribute)
        public UILabel[]        m_Attribute;
        public UILabel[]        m_OperateRate;
        /// <summary>
        /// Parallel to m_Attribute: entry i holds the next-level value or Max for row i, so it must
        /// be at least as long as m_Attribute.
        /// </summary>
        public UILabel[]        m_AttributeResult;
        public UILabel[]        m_To;
        //gem embed content (slot, gem attribute type value)
        public UISprite         m_SlotLock;
        /// <summary>
        /// Loop bound for ShowGemEmbedContent, EmptyContent and OnRefreshEffect; m_EmbedItem is
        /// read with the same index and must be at least as long.
        /// </summary>
        public UISprite[]       m_SlotIcon;
        public GameObject[]     m_EmbedItem;
        /// <summary>
        /// Lines of gem attribute text; ShowGemEmbedContent writes at most seven of them.
        /// </summary>
        public UILabel[]        m_AttrResult;
        //Glyph enhance (Consume List)
        public UILabel          m_Level;
        public UILabel          m_NextLevel;
        public UILabel          m_Aptitude;
        public UILabel          m_AttrInfo;
        public UILabel          m_NextAttrTitle;
        public UILabel          m_NextAttrInfo;
        // embed effect
        public GameObject       m_Particle;
        /// <summary>
        /// Holds the ParticleSystem that PlayEffect moves per tab and plays; Update turns it off
        /// when the effect ends.
        /// </summary>
        public GameObject       m_EmbedParticle;
        //GameObject For Instance
        public GameObject       m_ItemInbankPrefeb;
        //equip exchange
        public UIPanel[]        m_ExchangeItem;
        public UIPanel          m_DestItem;
        public UISprite[]       m_ProMark;
        /// <summary>
        /// Profession sent with the exchange request; it starts at the enum's default value and
        /// changes only through the On*Mark handlers.
        /// </summary>
        private Beltefen.Class     m_Profession;
        /// <summary>
        /// Preview of the exchange result; ShowExchangeItemContent finds its Icon, Frame, Back and
        /// Level children by name.
        /// </summary>
        public GameObject       m_DesItem;
        //current cfg index
        public int              m_CurSourceCfgId;    //for gem compose
        /// <summary>
        /// Reset to -1 at the start of every UpdatePanel and set again only by
        /// ShowEquipEnahceConsume and ShowGlyphGemEnhanceConsume, so it always belongs to the view
        /// that was drawn last.
        /// </summary>
        public int              m_CurConsumeCfgId;   //current consume item id for (enhance, gem compose)
        private UiManager       m_UiManger;
        private MainSceneManager m_MainSceneManager;
        /// <summary>
        /// Selector opened most recently; onSelectedEquipClicked unsubscribes through this field,
        /// so it must still point at the selector that raised the event.
        /// </summary>
        private EquipmentSelectList m_EquipmentSelector;
        /// <summary>
        /// Item selector opened most recently; onItemInListClicked unsubscribes through this field.
        /// </summary>
        private ItemSelectList    m_ItemSelector;
        /// <summary>
        /// Tab list whose onClickEvent is bound to OnFunctionClick only while this component is
        /// enabled.
        /// </summary>
        public FunctionList     m_FunList;
        /// <summary>
        /// Guid of the reference equipment for exchange; OnExchangeEquipAdd limits later picks to
        /// its quality, type and step. ulong.MaxValue means no reference.
        /// </summary>
        ulong                   m_CurFocusExchange = ulong.MaxValue;
        /// <summary>
        /// The three exchange slots; ulong.MaxValue marks an empty slot, and OnOkClicked sends
        /// nothing until all three hold a guid.
        /// </summary>
        private ulong[]         m_CurExchangeEquip = new ulong[3];
        //current guid info
        public ulong            m_CurSourceGuid = ulong.MaxValue;  // gem embed or equipment enhance source(equipment guid)
        public ulong            m_CurDestGuid   = ulong.MaxValue;  // gem embed dest(embed item guid)
        /// <summary>
        /// Drives every switch in the class; it starts invalid, so EmptyPanel and UpdatePanel draw
        /// nothing until OnShow sets a type.
        /// </summary>
        private CommonDefine.eFunctionType m_Curtype = CommonDefine.eFunctionType.eInvalidType;
        /// <summary>
        /// Tab entries handed to m_FunList; UpdateFunctionList rebuilds it in Awake and on every
        /// OnShow.
        /// </summary>
        private Dictionary<CommonDefine.eFunctionType, FunctionList.FuncInfo> m_List = new Dictionary<CommonDefine.eFunctionType, FunctionList.FuncInfo>();
        private int             m_CurFocusSlot = -1;        // current opening slot
        /// <summary>
        /// -1 until the first PlayEffect; Update acts once Time.time passes it and then stores 0,
        /// so the greater-than-zero test keeps it from acting again.
        /// </summary>
        private float           m_EffectDelayTime = -1.0f;  // play effect duration

        /// <summary>
        /// Pending-request flag: OnOkClicked returns at once while it is set, and PlayEffect only
        /// runs while it is set.
        /// </summary>
        private bool            m_IsActive;
        private bool            m_Dirty;
        private bool            m_isDesSelect; // fo target of equip exchange

        private int                 m_gem_slot_index;        // slot of gem embed

        private void Awake()
        {
            // Building the list here means m_List has content before the first OnShow, which
            // rebuilds it anyway.
            UpdateFunctionList();
            // Requires the main camera to carry a MainSceneManager component, otherwise the field
            // is null.
            m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();
            m_UiManger = Global.GetUiManager();
        }

        void Start()
        {
        }

        void Update()
        {
            // Example: PlayEffect at Time.time 10.0 stores 10.5; the first frame after 10.5 ends
            // the effect, and later frames skip because the value is then 0.
            if (m_EffectDelayTime > 0 && m_EffectDelayTime < Time.time)
            {
                m_EffectDelayTime = 0.0f;
                // Clearing the flag here is what lets OK be used again after an operation whose
                // effect has just ended.
                m_IsActive = false;
                m_FunList.gameObject.SetActive(true);
                m_FunctionMask.gameObject.SetActive(false);
                // The deferred redraw: bag events that started the effect did not redraw, so the
                // new bag state is shown only now.
                UpdatePanel();

                ParticleSystem ps = m_EmbedParticle.GetComponent<ParticleSystem>();
                m_EmbedParticle.gameObject.SetActive(false);
            }
        }

        void OnEnable()
        {
            // Each enable starts with three empty exchange slots.
            for (int i = 0; i < m_CurExchangeEquip.Length; ++i)
            {
                m_CurExchangeEquip[i] = ulong.MaxValue;
            }
            // These four subscriptions are removed in OnDisable in the same set, so a disabled
            // panel does not react to bag, reply or tab events.
            Game.bag.onBagEquipmentUpdate += OnEquipUpdate;
            Game.bag.onBagItemUpdate += OnItemUpdate;
            Game.player.OnOperationResult += OnOperationReply;
            m_FunList.onClickEvent += OnFunctionClick;
        }

        void OnDisable()
        {
            Game.bag.onBagEquipmentUpdate -= OnEquipUpdate;
            Game.bag.onBagItemUpdate -= OnItemUpdate;
            Game.player.OnOperationResult -= OnOperationReply;
            m_FunList.onClickEvent -= OnFunctionClick;
        }

        /// <summary>
        /// Only acts while a request from this panel is pending, so bag changes not caused here
        /// play nothing and do not schedule a redraw.
        /// </summary>
        public void PlayEffect()
        {
            if (!m_IsActive)
            {
                return;
            }
            // The effect, and the redraw in Update that follows it, happen half a second from now.
            m_EffectDelayTime = Time.time + 0.5f;
            ParticleSystem ps = m_EmbedParticle.GetComponent<ParticleSystem>();
            // The particle is moved to the area that changed on the current tab; other tabs keep
            // wherever it was last placed.
            if (m_Curtype == CommonDefine.eFunctionType.eEquipEnhance)
            {
                Vector3 localPos = new Vector3(0.0f, 100.0f, 0.0f);
                ps.transform.localPosition = localPos;
            }
            else if (m_Curtype == CommonDefine.eFunctionType.eGlyphGemEmbed)
            {
                Vector3 localPos = new Vector3(-145.0f, -30.0f, 0.0f);
                ps.transform.localPosition = localPos;
            }
            else if (m_Curtype == CommonDefine.eFunctionType.eGemEmbed)
            {
                Vector3 localPos = new Vector3(0.0f, -45.0f, 0.0f);
                ps.transform.localPosition = localPos;
            }
            m_EmbedParticle.gameObject.SetActive(true);
            // Plays the system with its child systems.
            ps.Play(true);

            // The mask stays up until Update hides it when the delay expires.
            m_FunctionMask.gameObject.SetActive(true);
        }

        //call by close tips button in itemtips ulongs
        public void OnCloseTips()
        {
            // Clears the current tab's view first, then forgets source, dest, config and consume
            // ids, so the next UpdatePanel finds nothing selected.
            EmptyPanel();
            m_CurSourceGuid              = ulong.MaxValue;
            m_CurDestGuid                = ulong.MaxValue;
            m_CurSourceCfgId             = -1;
            m_CurConsumeCfgId            = -1;
        }

        /// <summary>
        /// Rebuilds the tab dictionary from scratch: each module check that passes adds two
        /// entries, so all three modules give six entries and none gives an empty list. Clearing
        /// first keeps Dictionary.Add from throwing on keys left by an earlier call.
        /// </summary>
        private void UpdateFunctionList()
        {
            m_List.Clear();

            if (Game.player.m_ModuleOpener.CheckCondition(ModuleOpener.ModuleNameOfGame.ENHANCE))
            {
                FunctionList.FuncInfo enhance = new FunctionList.FuncInfo();
                enhance.m_switch = 1;
                enhance.m_name = "装备强化";
                m_List.Add(CommonDefine.eFunctionType.eEquipEnhance, enhance);

                FunctionList.FuncInfo exchange = new FunctionList.FuncInfo();
                exchange.m_switch = 1;
                exchange.m_name = "装备转换";
                m_List.Add(CommonDefine.eFunctionType.eEquipExchange, exchange);
            }

            if (Game.player.m_ModuleOpener.CheckCondition(ModuleOpener.ModuleNameOfGame.LEGENDARY_GEM))
            {
                FunctionList.FuncInfo leg_enhance = new FunctionList.FuncInfo();
                leg_enhance.m_switch = 1;
                leg_enhance.m_name = "传奇养成";
                m_List.Add(CommonDefine.eFunctionType.eGlyphGemEnhance, leg_enhance);

                FunctionList.FuncInfo leg_embed = new FunctionList.FuncInfo();
                leg_embed.m_switch = 0;
                leg_embed.m_name = "传奇镶嵌";
                m_List.Add(CommonDefine.eFunctionType.eGlyphGemEmbed, leg_embed);
            }

            if (Game.player.m_ModuleOpener.CheckCondition(ModuleOpener.ModuleNameOfGame.GEM))
            {
                FunctionList.FuncInfo embed = new FunctionList.FuncInfo();
                embed.m_switch = 0;
                embed.m_name = "宝石镶嵌";
                m_List.Add(CommonDefine.eFunctionType.eGemEmbed, embed);

                FunctionList.FuncInfo compose = new FunctionList.FuncInfo();
                compose.m_switch = 1;
                compose.m_name = "宝石合成";
                m_List.Add(CommonDefine.eFunctionType.eGemCompose, compose);
            }
        }

        /// <summary>
        /// Switches to a tab: stores the type and source, shows that tab's panel and redraws it.
        /// Internal re-entries pass updateFunList false so the tab list is not handed the list
        /// again; shotIn lets a compose selection preselect the gem in the compose table.
        /// </summary>
        public void OnShow(ulong SourceGuid, int SourceCfgId, CommonDefine.eFunctionType type, bool updateFunList = true, bool shotIn = false)
        {
            // Module checks are re-run on every show, so tabs appear as soon as a module opens.
            UpdateFunctionList();

            m_Curtype         = type;
            m_CurSourceGuid   = SourceGuid;
            m_CurSourceCfgId  = SourceCfgId;
            // m_isDesSelect is reset on every show.
            m_isDesSelect     = false;

            // Hides the four per-type panels before showing one; entries past index 3 are left as
            // they are.
            for (int i = 0; i < 4; ++i)
            {
                if (m_Panel[i] != null)
                {
                    m_Panel[i].SetActive(false);
                }
            }

            // Types whose integer value is outside 0 to 3 show no panel and skip UpdatePanel, but
            // the function list is still shown below.
            if ((int)m_Curtype > -1 && (int)m_Curtype < 4)
            {
                m_Panel[(int)m_Curtype].SetActive(true);
                UpdatePanel();

                if (updateFunList)
                {
                    m_FunList.OnShow(m_List, m_Curtype);
                }

                if (shotIn)
                {
                    if (type == CommonDefine.eFunctionType.eGemCompose)
                    {
                        // Uses the config's first attribute id as the gem type and its quality, so
                        // a compose config needs at least one attribute id.
                        GemTableUi gem = m_Panel[(int)m_Curtype].GetComponent<GemTableUi>();
                        ItemData data  = Game.itemmgr.GetItemData(SourceCfgId);
                        if (gem != null && data != null)
                        {
                            gem.OnGemClicked((CommonDefine.GemType)data.attriId[0], data.quality);
                        }            
                    }
                }
            }
            // Every show ends with the tab list visible and the effect mask hidden.
            m_FunList.gameObject.SetActive(true);
            m_FunctionMask.gameObject.SetActive(false);
        }

        /// <summary>
        /// Any non-success reply clears the pending flag so OK works again; the other branches only
        /// redraw.
        /// </summary>
        public void OnOperationReply(Result r, Beltefen.LogicOpType lt, Beltefen.ItemOpType iot)
        {
            if (r != Result.Success)
            {
                m_IsActive = false;
            }

            // A failed enhance redraws the enhance tab so costs and counts match the bag after the
            // attempt.
            if (r == Result.E_EQUIP_ENHANCE_FAILED)
            {
                if (m_Curtype == CommonDefine.eFunctionType.eEquipEnhance)
                {
                    UpdatePanel();
                }
            }

            // A successful exchange empties the three slots and the reference, so the redraw shows
            // an empty exchange tab.
            if (iot == Beltefen.ItemOpType.Exchange && r == Result.Success)
            {
                if (m_Curtype == CommonDefine.eFunctionType.eEquipExchange)
                {
                    for (int i = 0; i < m_CurExchangeEquip.Length; ++i)
                    {
                        m_CurExchangeEquip[i] = ulong.MaxValue;
                    }

                    m_CurFocusExchange = ulong.MaxValue;
                    UpdatePanel();
                }
            } 
        }

        /// <summary>
        /// Only EQUIP_UPDATE changes are handled. An enhance result on the enhance or glyph-enhance
        /// tab returns after PlayEffect, leaving the redraw to Update when the effect ends; if no
        /// request is pending, PlayEffect does nothing and this event causes no redraw. Any other
        /// equipment update redraws at once.
        /// </summary>
        private void OnEquipUpdate(Equipment e, BagManager.BAG_CHANGE_TYPE type, ItemAddType addType, ItemOpType optType, int p)
        {
            if (type == BagManager.BAG_CHANGE_TYPE.EQUIP_UPDATE)
            {
                if (m_Curtype == CommonDefine.eFunctionType.eEquipEnhance || m_Curtype == CommonDefine.eFunctionType.eGlyphGemEnhance)
                {
                    if (optType == Beltefen.ItemOpType.Enhance)
                    {
                        m_Dirty = true;
                        PlayEffect();
                        return;
                    }
                }
                UpdatePanel();
            }
        }

        /// <summary>
        /// Item changes on the four gem tabs start the effect instead of redrawing; the redraw
        /// comes from Update afterwards, and only if a request was pending. Other tabs ignore item
        /// changes.
        /// </summary>
        private void OnItemUpdate(Item item,  ItemAddType type)
        {
            if (m_Curtype == CommonDefine.eFunctionType.eGemCompose || m_Curtype == CommonDefine.eFunctionType.eGlyphGemEnhance 
                || m_Curtype == CommonDefine.eFunctionType.eGemEmbed || m_Curtype == CommonDefine.eFunctionType.eGlyphGemEmbed)
            {
                m_Dirty = true;
                PlayEffect();
            }
        }

        /// <summary>
        /// Clicking the current tab does nothing. Switching clears the selection the new tab will
        /// not use; both branches end with no source guid and config -1, because OnShow stores
        /// whatever it is passed. The tab list itself is not reloaded.
        /// </summary>
        public void OnFunctionClick(CommonDefine.eFunctionType type)
        {
            if (type != m_Curtype)
            {
                if (type == CommonDefine.eFunctionType.eEquipEnhance ||type == CommonDefine.eFunctionType.eGemEmbed || type == CommonDefine.eFunctionType.eGlyphGemEnhance)
                {
                    m_CurSourceGuid          = ulong.MaxValue;
                    m_CurSourceCfgId         = -1;
                    OnShow(m_CurSourceGuid, m_CurSourceCfgId, type, false, false);
                }
                else
                {
                    m_CurDestGuid            = ulong.MaxValue;
                    m_CurSourceCfgId         = -1;
                    // Leaving for exchange or compose also empties the exchange slots and the
                    // reference.
                    for (int i = 0; i < m_CurExchangeEquip.Length; ++i)
                    {
                        m_CurExchangeEquip[i] = ulong.MaxValue;
                    }
                    m_CurFocusExchange       = ulong.MaxValue;
                    OnShow(ulong.MaxValue, -1, type, false, false);
                }
            }
        }

        /// <summary>
        /// Redraws the view for m_Curtype. Each case empties the panel first, so when the source
        /// cannot be found the tab stays in its empty state with the selection prompt. The consume
        /// id is reset up front so a value from an earlier tab cannot reach OnConsumeSlotClick or
        /// OnOkClicked.
        /// </summary>
        private void UpdatePanel()
        {
            m_CurConsumeCfgId = -1;

            switch (m_Curtype)
            {
                //current source is equipment guid
                case CommonDefine.eFunctionType.eEquipEnhance:
                {
                    EmptyPanel();
                    Equipment equip = Game.bag.GetEquipmentAllByGuid(m_CurSourceGuid);
                    if (equip == null)
                    {
                        return;
                    }
                    ShowEquipSource(m_EnhanceSource, m_EnhanceChange, m_EnhanceName,  equip);
                    ShowEquipEnahceContent(equip);
                    ShowEquipEnahceConsume(equip);
                }
                    break;
                case CommonDefine.eFunctionType.eGemEmbed:
                {
                    EmptyPanel();
                    Equipment equip = Game.bag.GetEquipmentAllByGuid(m_CurSourceGuid);
                    if (equip == null)
                    {
                        return;
                    }
                    ShowEquipSource(m_EmbedSource, m_EmbedChange, m_EmbedName,  equip);
                    ShowGemEmbedContent(equip);
                    ShowGemEmbedConsume(equip);
                }
                    break;
                    //current source is item data config index
                case CommonDefine.eFunctionType.eGemCompose:
                {
                    EmptyPanel();
                    // Compose works from a config id, not a guid; -1 finds no data and leaves the
                    // empty view.
                    ItemData itemData = Game.itemmgr.GetItemData(m_CurSourceCfgId);
                    if (itemData == null)
                    {
                        return;
                    }
                    ShowGemSource(itemData);
                }
                    break;
                case CommonDefine.eFunctionType.eGlyphGemEmbed:
                {
                    EmptyPanel();
                    Equipment equip = Game.bag.GetEquipmentAllByGuid(m_CurSourceGuid);
                    if (equip == null)
                    {
                        return;
                    }
                    ShowEquipSource(m_GlyphGemEmbedSource, m_GlyphGemEmbedChange, m_GlyphEmbedName, equip);
                    ShowGlyphGemEmbedContent(equip);
                    // The glyph embed tab has no OK action; embedding and removal go through
                    // OnGlyphSlotClicked.
                    m_OK.gameObject.SetActive(false);
                }
                    break;
                case CommonDefine.eFunctionType.eGlyphGemEnhance:
                {
                    EmptyPanel();
                    // The guid can name a loose glyph in the bag or, failing that, equipment whose
                    // embedded glyph is read; OnOkClicked and OnSourceSlotClick use the same
                    // two-step lookup.
                    Item item = Game.bag.GetItemByGuid(m_CurSourceGuid);
                    if (item == null)
                    {
                        item = Game.bag.GetGlyphOnEquiped(m_CurSourceGuid);
                        if (item == null)
                        {
                            return;
                        }
                    }
                    ShowGemSource(item.data, item.level);
                    ShowGlyphGemEnhanceContent(item);

                    LegendAttribute laData = Game.equipmentmgr.GetLegendAttrData(item.data.extra_data_id);
                    if (laData != null)
                    {
                        LegendAttributeLv lvData = Game.equipmentmgr.GetLegendAttrLvData(item.level, laData.m_group);
                        // At max level no consume area is drawn, and the content already shows the
                        // level as Max.
                        if (item.level < laData.m_max_level)
                        {
                            ShowGlyphGemEnhanceConsume(laData, lvData);
                        }                    
                    }
                }
                    break;
                case CommonDefine.eFunctionType.eEquipExchange:
                {
                    EmptyPanel();
                    // Exchange ignores the source guid and draws from the three exchange slots.
                    ShowExchangeItemContent();
                }
                    break;
            }
        }

        /// <summary>
        /// Shows one chosen equipment in a source slot: builds a bold name coloured by quality and
        /// puts an ItemInBank icon under sourceObj. It also shows OK and the change button;
        /// changeBtn and nameLb are used without null checks.
        /// </summary>
        private void ShowEquipSource(UIPanel sourceObj, UIButton changeBtn, UILabel nameLb, Equipment equip)
        {
            if (sourceObj == null || equip == null) return;
            sourceObj.gameObject.SetActive(true);
            changeBtn.gameObject.SetActive(true);
            m_OK.gameObject.SetActive(true);
            string prefixStr = string.Empty;
            // Only normal, magical and rare items get prefix names; other qualities show just the
            // config name.
            if (equip.m_EquipmentData.quality == Quality.QUALITY_NORMAL ||
                equip.m_EquipmentData.quality == Quality.QUALITY_MAGICAL ||
                equip.m_EquipmentData.quality == Quality.QUALITY_RARE)
            {
                short[] prefixIds = new short[4];
                string prefixName = string.Empty;
                int nameCount = 0;
                for (int j = 0; j < 4; ++j)
                {
                    // Multiplication binds tighter than the shift, so j = 1 shifts right by 16 and
                    // the cast to short keeps the next 16 bits as the prefix id.
                    prefixIds[j] = (short)(equip.prefix >> 16 * j);
                    prefixName = Game.equipprefixmng.GetEquipPrefixName(prefixIds[j]);
                    // Ids whose lookup returns an empty name are skipped; at most two names are
                    // kept, each followed by the separator, giving e.g. A·B·Name.
                    if (prefixName != string.Empty)
                    {
                        prefixStr = prefixStr + prefixName + "·";
                        ++nameCount;
                    }

                    if (nameCount >= 2)
                    {
                        break;
                    }
                }
            }
            prefixStr += equip.m_EquipmentData.name;
            // Example: name X at enhance level 3 becomes [b]X+3[/b]; level 0 has no suffix. [b] is
            // NGUI bold markup.
            if (equip.m_EnhanceLevel > 0)
            {
                nameLb.text = "[b]" + prefixStr + "+" + equip.m_EnhanceLevel + "[/b]";
            }
            else
            {
                nameLb.text = "[b]" + prefixStr + "[/b]";
            }
            nameLb.color = Game.equipmentmgr.GetColorForQuality(equip.m_EquipmentData.quality);
            
            if (sourceObj != null)
            {
                // The icon is created once from the prefab and reused afterwards; child 0 must be
                // that icon.
                if (sourceObj.transform.childCount > 0)
                {
                    sourceObj.gameObject.SetActive(true);
                }
                else
                {
                    NGUITools.AddChild(sourceObj.gameObject, m_ItemInbankPrefeb);
                }

                ItemInBank ii = sourceObj.transform.GetChild(0).gameObject.GetComponent<ItemInBank>();
                if (ii != null)
                {
                    ii.ResetItemInBank();
                    ii.SetEquipmentInBank(equip, m_ItemAtlas, UI_NAME.HORADRIC_PANEL);
                }
            }
        }

        /// <summary>
        /// Picks the source area by the config's type string: glyph_gem uses the glyph panel with
        /// the current source guid and the given level, gem uses the embed panel with no guid and
        /// level 1, and any other type shows nothing. The compose path calls it without a level, so
        /// it gets 1.
        /// </summary>
        private void ShowGemSource(ItemData itemData, int level = 1)
        {
            if (itemData == null)
            {
                return;
            }
            // The glyph, gem and source widgets are switched on before the null check on
            // m_GlyphGemSource, so that check guards only the icon.
            if (itemData.type == "glyph_gem")
            {
                m_GlyphGemSource.gameObject.SetActive(true);
                m_GlyphGemChange.gameObject.SetActive(true);
                m_OK.gameObject.SetActive(true);
                m_GlyphGemName.text = "[b]" + itemData.name + "[/b]";
                if (m_GlyphGemSource != null)
                {
                    if (m_GlyphGemSource.transform.childCount > 0)
                    {
                        m_GlyphGemSource.gameObject.SetActive(true);
                    }
                    else
                    {
                        NGUITools.AddChild(m_GlyphGemSource.gameObject, m_ItemInbankPrefeb);
                    }

                    ItemInBank ii = m_GlyphGemSource.transform.GetChild(0).gameObject.GetComponent<ItemInBank>();
                    if (ii != null)
                    {
                        ii.ResetItemInBank();
                        ii.SetItemInBank(itemData, m_CurSourceGuid, -1, level, m_ItemAtlas, UI_NAME.HORADRIC_PANEL);
                    }
                }           
            }
            else if (itemData.type == "gem")
            {
                m_EmbedSource.gameObject.SetActive(true);
                m_EmbedChange.gameObject.SetActive(true);
                m_OK.gameObject.SetActive(true);
                m_EmbedName.text = "[b]" + itemData.name + "[/b]";
                if (m_EmbedSource != null)
                {
                    if (m_EmbedSource.transform.childCount > 0)
                    {
                        m_EmbedSource.gameObject.SetActive(true);
                    }
                    else
                    {
                        NGUITools.AddChild(m_EmbedSource.gameObject, m_ItemInbankPrefeb);
                    }

                    ItemInBank ii = m_EmbedSource.transform.GetChild(0).gameObject.GetComponent<ItemInBank>();
                    if (ii != null)
                    {
                        ii.ResetItemInBank();
                        // A gem source is shown from its config alone, so no guid is passed.
                        ii.SetItemInBank(itemData, ulong.MaxValue, -1, 1, m_ItemAtlas, UI_NAME.HORADRIC_PANEL);
                    }
                }
            }
        }

        /// <summary>
        /// Lists each named base attribute with its value at the current enhance level and at the
        /// next. The bonus comes from the enhance tables indexed by equipment step minus one, so a
        /// step of 1 reads index 0 and the step must lie within the table arrays.
        /// </summary>
        private void ShowEquipEnahceContent(Equipment equip)
        {
            if (equip == null)
            {
                return;
            }

            if (equip.m_EquipmentData == null)
            {
                return;
            }

            EmptyContent();

            EnhanceData currLevelData = Game.equipmentmgr.GetEnhanceData(equip.m_EnhanceLevel);
            EnhanceData nextLevelData = Game.equipmentmgr.GetEnhanceData(equip.m_EnhanceLevel+1);

            // index counts filled rows; attributes that are skipped do not use a row.
            int index = 0;
            int enhanceValue = 0;
            int stepIndex = equip.m_EquipmentData.step - 1;
            Beltefen.EquipmentType equipType = equip.m_EquipmentData.equipmentType;

            // Example: Defence 100 on a step-2 item reads m_defence[1]; if the current level table
            // gives 20 and the next gives 30, the rows show 120 and 130.
            foreach (EquipmentData.EquipmentBaseAttribute attr in equip.m_EquipmentData.m_BaseAttribute)
            {
                // An empty name or -1 marks an unused attribute entry.
                if (attr.m_AttrName != string.Empty && attr.m_AttrName != "-1")
                {
                    float attrValue = attr.m_Value;
                    // Reset per attribute, so an attribute the switch does not match gets no bonus
                    // from the row before it.
                    enhanceValue = 0;
                    if (currLevelData != null)
                    {
                        switch (attr.m_AttrName)
                        {
                            case "Defence":
                            {
                                enhanceValue = currLevelData.m_defence[stepIndex];
                            }
                                break;
                            case "PhysicalDamage":
                            {
                                // PhysicalDamage gets a bonus only on main and assist weapons;
                                // other equipment types add nothing for it.
                                if (equipType == EquipmentType.EQUIPMENT_TYPE_MAIN_WEAPON)
                                {
                                    enhanceValue = currLevelData.m_rweapon[stepIndex];
                                }
                                else if (equipType == EquipmentType.EQUIPMENT_TYPE_ASSIST_WEAPON)
                                {
                                    enhanceValue = currLevelData.m_lweapon[stepIndex];
                                }
                            }
                                break;
                            case "Resist":
                            {
                                enhanceValue = currLevelData.m_resist[stepIndex];
                            }
                                break;
                        }
                        attrValue = attrValue + enhanceValue;
                    }
                    // Values are truncated to int for display.
                    m_Attribute[index].text = Game.attributemng.GetTipsAttributeDescription(attr.m_AttrName, (int)attrValue);
                    m_Attribute[index].gameObject.SetActive(true);

                    float attrValue2 = attr.m_Value;
                    // With no table for the next level the row shows Max, which is how the top
                    // enhance level appears.
                    if (nextLevelData != null)
                    {
                        switch (attr.m_AttrName)
                        {
                            case "Defence":
                            {
                                enhanceValue = nextLevelData.m_defence[stepIndex];
                            }
                                break;
                            case "PhysicalDamage":
                            {
                                if (equipType == EquipmentType.EQUIPMENT_TYPE_MAIN_WEAPON)
                                {
                                    enhanceValue = nextLevelData.m_rweapon[stepIndex];
                                }
                                else if (equipType == EquipmentType.EQUIPMENT_TYPE_ASSIST_WEAPON)
                                {
                                    enhanceValue = nextLevelData.m_lweapon[stepIndex];
                                }
                            }
                                break;
                            case "Resist":
                            {
                                enhanceValue = nextLevelData.m_resist[stepIndex];
                            }
                                break;
                        }
                        attrValue2 = attrValue2 + enhanceValue;

                        m_AttributeResult[index].text = Game.attributemng.GetTipsAttributeDescription(attr.m_AttrName, (int)attrValue2);
                    }
                    else
                    {
                        m_AttributeResult[index].text = "Max";
                    }

                    m_AttributeResult[index].gameObject.SetActive(true);

                    // Rows stop once the label array is full; further attributes are not shown.
                    ++index;
                    if (index >= m_Attribute.Length)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the glyph's current and next level and the legend description for each. At max
        /// level the level label reads N(Max), the next-level label is hidden, and the
        /// next-attribute rows stay hidden as EmptyContent left them.
        /// </summary>
        private void ShowGlyphGemEnhanceContent(Item item)
        {
            if (item == null)
            {
                return;
            }

            if (item.data == null)
            {
                return;
            }

            EmptyContent();
            // Glyphs whose config has no legend attribute data show no content at all.
            LegendAttribute laData = Game.equipmentmgr.GetLegendAttrData(item.data.extra_data_id);
            if (laData != null)
            {
                m_legendContent.gameObject.SetActive(true);
                m_Level.gameObject.SetActive(true);
                m_NextLevel.gameObject.SetActive(true);
                m_AttrInfo.gameObject.SetActive(true);
                if (item.level < laData.m_max_level)
                {
                    m_NextAttrTitle.gameObject.SetActive(true);
                    m_NextAttrInfo.gameObject.SetActive(true);
                    m_Level.text = item.level.ToString();
                    m_NextLevel.text = (item.level + 1).ToString();
                    m_NextAttrInfo.text = Game.equipmentmgr.GetLegendAttributeDescription(item.data.extra_data_id, item.level + 1, false);                        
                }
                else
                {
                    m_Level.text = laData.m_max_level + "(Max)";
                    m_NextLevel.gameObject.SetActive(false);
                }
                m_AttrInfo.text = Game.equipmentmgr.GetLegendAttributeDescription(item.data.extra_data_id, item.level, false);
            }
        }

        /// <summary>
        /// Draws the gem slots and the attribute lines the embedded gems give. The loop walks up to
        /// m_SlotIcon.Length slots, but only slot 0 is ever shown or has its gem attributes
        /// collected (slotIndex &lt; 1).
        /// </summary>
        private void ShowGemEmbedContent(Equipment equip)
        {
            if (equip == null)
            {
                return;
            }

            if (equip.m_EquipmentData == null)
            {
                return;
            }

            EmptyContent();

            int slotIndex = 0;
            int resultIndex = 0;

            List<string>  equip_attrs = new List<string>();
            foreach(EquipItem.EquipSlot slot in equip.slots)
            {
                // State 1 is the slot OnSlotClicked fills from the gem selector; the slot icon
                // shows and the lock hides.
                if (slot.state == 1)
                {
                    if (slotIndex < 1)
                    {
                        m_SlotIcon[slotIndex].gameObject.SetActive(true);
                        m_SlotLock.gameObject.SetActive(false);
                        ++resultIndex;
                    }
                    
                }
                else if (slot.state == 2)
                {
                    // State 2 holds a gem: its config gives the icon and its GemData the attribute
                    // lines.
                    ItemData itemData = Game.itemmgr.GetItemData(slot.cfgindex);
                    if (itemData != null)
                    {
                        if (slotIndex < 1)
                        {
                            m_SlotIcon[slotIndex].gameObject.SetActive(true);
                            m_EmbedItem[slotIndex].gameObject.SetActive(true);
                            // The embed item must have a child named Icon with a UISprite.
                            UISprite icon = m_EmbedItem[slotIndex].gameObject.transform.Find("Icon").GetComponent<UISprite>();
                            icon.spriteName = itemData.icon;

                            GemData gemData = Game.itemmgr.GetGemData(itemData.extra_data_id);
                            if (gemData != null)
                            {
                                string  gemAttrName = string.Empty;
                                // The base attribute applies to any equipment; -1 or a
                                // non-positive value means none.
                                if (gemData.base_attri_type_0 != "-1" && gemData.base_attri_value_0 > 0)
                                {
                                    gemAttrName = Game.attributemng.GetTipsAttributeDescription(gemData.base_attri_type_0, gemData.base_attri_value_0);
                                    equip_attrs.Add(gemAttrName);
                                }

                                // The per-part attribute is indexed by the equipment type's
                                // integer value, so the gem's arrays must cover every equipment
                                // type.
                                if (gemData.part_attri_type[(int)equip.m_EquipmentData.equipmentType] != "-1" && gemData.part_attri_value[(int)equip.m_EquipmentData.equipmentType] > 0)
                                {
                                    gemAttrName = Game.attributemng.GetTipsAttributeDescription(gemData.part_attri_type[(int)equip.m_EquipmentData.equipmentType], gemData.part_attri_value[(int)equip.m_EquipmentData.equipmentType]);
                                    equip_attrs.Add(gemAttrName);
                                }
                            }

                            ++resultIndex;
                        }
                    }
                }
                else
                {
                    // Slots in any other state hide their icon.
                    m_SlotIcon[slotIndex].gameObject.SetActive(false);
                }

                ++slotIndex;

                if (slotIndex >= m_SlotIcon.Length)
                {
                    break;
                }
            }

            // Writes at most seven lines, since the loop breaks after index 6; m_AttrResult needs
            // that many labels when seven lines exist.
            for (int i = 0; i < equip_attrs.Count; ++i)
            {
                m_AttrResult[i].text = equip_attrs[i];
                m_AttrResult[i].gameObject.SetActive(true);

                if (i >= 6)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Shows the glyph embedded in the equipment: its legend name with level and its
        /// description at that level. The content root is shown before the lookup, so an id without
        /// a config leaves only the empty root visible.
        /// </summary>
        private void ShowGlyphGemEmbedContent(Equipment equip)
        {
            if (equip == null)
            {
                return;
            }

            if (equip.m_EquipmentData == null)
            {
                return;
            }

            EmptyContent();

            m_GlyphEmbedContent.gameObject.SetActive(true);
            // Equipment without a glyph is expected to have an id that finds no config, which ends
            // the method here.
            ItemData itemData = Game.itemmgr.GetItemData(equip.m_GlyphGemId);
            if (itemData == null)
            {
                return;
            }
            LegendAttribute laData = Game.equipmentmgr.GetLegendAttrData(itemData.extra_data_id);
            if (laData != null)
            {
                m_EmbedLegendAttrName.gameObject.SetActive(true);
                m_EmbedLegendAttrDesc.gameObject.SetActive(true);
                m_GlyphIcon.gameObject.SetActive(true);
                m_GlyphSlot.gameObject.SetActive(true);
                string lvstring = string.Empty;
                // Levels at or above the maximum print the maximum with (Max), e.g. level 10 with
                // max 10 prints 10(Max).
                if (equip.m_GlyphGemLv >= laData.m_max_level)
                {
                    lvstring = laData.m_max_level + "(Max)";
                }
                else
                {
                    lvstring = equip.m_GlyphGemLv.ToString();
                }
                m_EmbedLegendAttrName.text = laData.m_name + "[Lv" + lvstring + "]";
                m_EmbedLegendAttrDesc.text = Game.equipmentmgr.GetLegendAttributeDescription(itemData.extra_data_id, equip.m_GlyphGemLv, false);
                m_GlyphIcon.spriteName = itemData.icon;
            }
        }

        /// <summary>
        /// Fills the cost area for the next enhance level: coin, success rate and the required
        /// material with an owned/needed count. The defaults Max and 0 stay when the level is
        /// outside 0 to 14 or when there is no table for the next level.
        /// </summary>
        private void ShowEquipEnahceConsume(Equipment equip)
        {
            if (equip == null)
            {
                return;
            }

            if (equip.m_EquipmentData == null)
            {
                return;
            }

            m_Consume[(int)m_Curtype].SetActive(true);
            // The consume area must have children named Coin, Rate, Item (with Icon) and
            // ItemCount.
            UILabel coinLabel = m_Consume[(int)m_Curtype].transform.Find("Coin").GetComponent<UILabel>();
            coinLabel.text = "Max";
            UILabel rateLabel = m_Consume[(int)m_Curtype].transform.Find("Rate").GetComponent<UILabel>();
            rateLabel.text = "0";
            Transform itemContainer = m_Consume[(int)m_Curtype].transform.Find("Item");
            UISprite itemIcon = itemContainer.Find("Icon").GetComponent<UISprite>();
            itemIcon.spriteName = string.Empty;
            UILabel itemCount = m_Consume[(int)m_Curtype].transform.Find("ItemCount").GetComponent<UILabel>();
            itemCount.text = string.Empty;

            EnhanceData enhanceData = null;
            // Level 14 reads the table for 15; level 15 or higher returns with the defaults.
            if (equip.m_EnhanceLevel >= 0 && equip.m_EnhanceLevel < 15)
            {
                enhanceData = Game.equipmentmgr.GetEnhanceData(equip.m_EnhanceLevel + 1);
            } 
            else
            {
                return;
            }

            if (enhanceData != null)
            {
                coinLabel.text = enhanceData.m_coin.ToString();
                rateLabel.text = enhanceData.m_rate.ToString() + "%";
                int currCount = 0;
                int needCount = enhanceData.m_count;
                // A needed count of 0 or material -1 means this level needs no material.
                if (needCount == 0 || enhanceData.m_item == -1)
                {
                    itemIcon.spriteName = string.Empty;
                    itemCount.text = "0";
                } 
                else
                {
                    // Stored so OnConsumeSlotClick can show tips for the material.
                    m_CurConsumeCfgId = enhanceData.m_item;
                    // The material's config must exist; the result is used without a null check.
                    string icon = Game.itemmgr.GetItemData(enhanceData.m_item).icon;
                    List<Item> items = Game.bag.GetAllMaterial();
                    // Adds up every stack of the material; e.g. stacks of 3 and 4 against a need
                    // of 5 show 7/5 in green.
                    for (int i = 0; i < items.Count; ++i)
                    {
                        if (items[i].config_index == enhanceData.m_item)
                        {
                            currCount += items[i].count;
                        }
                    }
                    itemIcon.spriteName = icon;
                    itemCount.text = currCount.ToString() + "/" + needCount.ToString();
                    if (currCount >= needCount)
                    {
                        itemCount.color = Color.green;
                    }
                    else
                    {
                        itemCount.color = Color.red;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the cost of one glyph level: a material whose owned count is compared with
        /// m_need_exp and, on the enhance tab only, level-1 glyph gems of the same config. On the
        /// embed tab the coin text and needCount are not set, so needCount stays 0 and the material
        /// line is always green.
        /// </summary>
        private void ShowGlyphGemEnhanceConsume(LegendAttribute laData, LegendAttributeLv lvData)
        {
            if (laData == null || lvData == null)
            {
                return;
            }

            m_Consume[(int)m_Curtype].SetActive(true);

            int needCount = 0;

            UILabel coinLabel = m_Consume[(int)m_Curtype].transform.Find("Coin").GetComponent<UILabel>();
            if (m_Curtype != CommonDefine.eFunctionType.eGlyphGemEmbed)
            {
                coinLabel.text = lvData.m_cost_gold.ToString();
                needCount = lvData.m_need_exp;
            }
            // ItemCount is hidden here and shown again below once the count is known.
            m_Consume[(int)m_Curtype].transform.Find("ItemCount").gameObject.SetActive(false);
            Transform itemContainer = m_Consume[(int)m_Curtype].transform.Find("Item");

            UISprite itemIcon       = (UISprite)itemContainer.Find("Icon").GetComponent("UISprite");
            itemIcon.spriteName     = string.Empty;
            ItemData itemData       = Game.itemmgr.GetItemData(lvData.m_item_id);
            if (itemData != null)
            {
                itemIcon.spriteName = itemData.icon;
            }
            UILabel itemCount       = m_Consume[(int)m_Curtype].transform.Find("ItemCount").GetComponent<UILabel>();
            itemCount.gameObject.SetActive(true);
            int currentCount        = 0;
            // Stored as the consume id even when the material has no config.
            m_CurConsumeCfgId       = lvData.m_item_id;
            List<Item> bagItems     = Game.bag.GetAllMaterial();
            for (int i = 0; i < bagItems.Count; ++i)
            {
                if (bagItems[i].config_index == m_CurConsumeCfgId)
                {
                    currentCount    += bagItems[i].count;
                }
            }
            itemCount.text          = currentCount.ToString() + "/" + needCount.ToString();
            if (currentCount >= needCount)
            {
                itemCount.color     = Color.green;
            }
            else
            {
                itemCount.color     = Color.red;
            }

            if (m_Curtype == CommonDefine.eFunctionType.eGlyphGemEnhance)
            {
                m_Consume[(int)m_Curtype].transform.Find("Item2Count").gameObject.SetActive(false);
                itemContainer   = m_Consume[(int)m_Curtype].transform.Find("Item2");
                itemIcon        = (UISprite)itemContainer.Find("Icon").GetComponent("UISprite");
                itemIcon.spriteName = string.Empty;
                itemData        = Game.itemmgr.GetItemData(laData.m_item_id);
                if (itemData != null)
                {
                    itemIcon.spriteName = itemData.icon;
                }
                itemCount       = m_Consume[(int)m_Curtype].transform.Find("Item2Count").GetComponent<UILabel>();
                itemCount.gameObject.SetActive(true);
                currentCount    = 0;
                needCount       = lvData.m_consume_gem_count;
                // Only level-1 gems of the glyph's config count; stacks at higher levels are
                // ignored, and counts of all level-1 stacks are added.
                bagItems        = Game.bag.GetAllGlyphGem();
                for (int i = 0; i < bagItems.Count; ++i)
                {
                    if (bagItems[i].config_index == laData.m_item_id && bagItems[i].level == 1)
                    {
                        currentCount += bagItems[i].count;
                    }
                }
                itemCount.text = currentCount.ToString() + "/" + needCount.ToString();
                if (currentCount >= needCount)
                {
                    itemCount.color = Color.green;
                }
                else
                {
                    itemCount.color = Color.red;
                }
            }
        }

        //refresh two panel
        private void ShowExchangeItemContent()
        {
            // Fills each non-empty exchange slot with its equipment icon, then draws the result
            // preview from the equipment read in the last filled slot; with all slots empty the
            // preview shows a placeholder with an unknown step.
            Equipment equip = null;
            for (int i = 0; i < m_CurExchangeEquip.Length; ++i)
            {
                if (m_CurExchangeEquip[i]!= ulong.MaxValue)
                {
                    // Each slot's icon is created once from the prefab and reused; child 0 must be
                    // that icon.
                    if (m_ExchangeItem[i].transform.childCount > 0)
                    {
                        m_ExchangeItem[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        NGUITools.AddChild(m_ExchangeItem[i].gameObject, m_ItemInbankPrefeb);
                    }

                    ItemInBank ii = m_ExchangeItem[i].transform.GetChild(0).gameObject.GetComponent<ItemInBank>();
                    equip         = Game.bag.GetEquipmentAllByGuid(m_CurExchangeEquip[i]);
                    if (equip != null)
                    {
                        ii.ResetItemInBank();
                        ii.SetEquipmentInBank(equip, m_ItemAtlas, UI_NAME.HORADRIC_PANEL);
                    }
                }
            }
            
            // The preview is shown whether or not any slot is filled.
            m_DesItem.SetActive(true);
            UISprite bg     = m_DesItem.transform.FindChild("Icon").gameObject.GetComponent<UISprite>();
            UISprite frame  = m_DesItem.transform.FindChild("Frame").gameObject.GetComponent<UISprite>();
            UISprite back   = m_DesItem.transform.FindChild("Back").gameObject.GetComponent<UISprite>();
            UILabel level   = m_DesItem.transform.FindChild("Level").gameObject.GetComponent<UILabel>();
            if (equip != null)
            {
                // Preview shows the common icon for the equipment type, frame and background by
                // quality, and the step followed by a suffix.
                bg.spriteName   = Game.equipmentmgr.GetEquipmentCommonIconByType(equip.m_EquipmentData.equipmentType);
                frame.spriteName = Game.equipmentmgr.GetFrameByQuality(equip.m_EquipmentData.quality);
                back.spriteName = Game.equipmentmgr.GetBackgroundByQuality(equip.m_EquipmentData.quality);
                level.text       = equip.m_EquipmentData.step.ToString() + "阶";
            }
            else
            {
                // Placeholder sprite and normal-quality frame when no equipment was found.
                bg.spriteName   = "thumb";
                frame.spriteName = Game.equipmentmgr.GetFrameByQuality(Quality.QUALITY_NORMAL);
                back.spriteName = Game.equipmentmgr.GetBackgroundByQuality(Quality.QUALITY_NORMAL);
                level.text       = "???阶";
            }
        }

        /// <summary>
        /// Picks one of three states from slot 0 only. Equipment without slots hides cost and
        /// effect, hides OK and shows a tip. A first slot in neither state 1 nor 2 shows a free
        /// cost (coin 0, rate 100%) and a relabelled OK, so OnOkClicked sends the open-slot
        /// request. Otherwise the effect area shows and OK hides, since embedding goes through the
        /// slot buttons.
        /// </summary>
        private void ShowGemEmbedConsume(Equipment equip)
        {
            if (equip == null)
            {
                return;
            }

            if (equip.m_EquipmentData == null)
            {
                return;
            }

            m_Consume[(int)m_Curtype].SetActive(true);

            if (equip.slots.Count == 0)
            {
                // Container and Effect must exist as children of the consume area; GetComponent is
                // called on the Find result directly.
                UIWidget container = m_Consume[(int)m_Curtype].transform.Find("Container").GetComponent<UIWidget>();
                if (container != null)
                {
                    container.gameObject.SetActive(false);
                }
                container          = m_Consume[(int)m_Curtype].transform.Find("Effect").GetComponent<UIWidget>();
                if (container != null)
                {
                    container.gameObject.SetActive(false);
                }
                m_EmbedTips.text   = "当前装备没有孔，且无法打孔！";
                m_EmbedTips.gameObject.SetActive(true);
                m_OK.gameObject.SetActive(false);
                return;
            }
            EquipItem.EquipSlot slot = equip.slots[0];
            if (slot.state != 1 && slot.state != 2)
            {
                UIWidget container = m_Consume[(int)m_Curtype].transform.Find("Container").GetComponent<UIWidget>();
                if (container != null)
                {
                    container.gameObject.SetActive(true);
                    UILabel coinLabel                   = container.transform.Find("Coin").GetComponent<UILabel>();
                    coinLabel.text                      = "0";
                    UILabel rateLabel                   = container.transform.Find("Rate").GetComponent<UILabel>();
                    rateLabel.text                      = "100%";
                    UILabel itemCount                   = container.transform.Find("ItemCount").GetComponent<UILabel>();
                    itemCount.gameObject.SetActive(false);
                    Transform itemContainer             = container.transform.Find("Item");
                    itemContainer.gameObject.SetActive(false);
                }
                container          = m_Consume[(int)m_Curtype].transform.Find("Effect").GetComponent<UIWidget>();
                if (container != null)
                {
                    container.gameObject.SetActive(false);
                }
                m_OK.gameObject.SetActive(true);
                m_ButtonName.text  = "[b]确定[/b]";
                m_EmbedTips.text   = "装备还没有孔，点击【确定】进行打孔操作";
                m_EmbedTips.gameObject.SetActive(true);
            }
            else
            {
                UIWidget container = m_Consume[(int)m_Curtype].transform.Find("Container").GetComponent<UIWidget>();
                if (container != null)
                {
                    container.gameObject.SetActive(false);
                }
                container          = m_Consume[(int)m_Curtype].transform.Find("Effect").GetComponent<UIWidget>();
                if (container != null)
                {
                    container.gameObject.SetActive(true);
                }
                m_OK.gameObject.SetActive(false);   
                m_EmbedTips.text   = "点击孔槽进行宝石镶嵌操作";
                m_EmbedTips.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// With a glyph embedded (id of 0 or more) shows that glyph's level cost through
        /// ShowGlyphGemEnhanceConsume and a removal tip; with none it hides the cost area and shows
        /// an embed tip. OK is hidden in both cases because removal and embedding go through
        /// OnGlyphSlotClicked.
        /// </summary>
        private void ShowGlyphGemEmbedConsume(Equipment equip)
        {
            if (equip == null)
            {
                return;
            }

            if (equip.m_EquipmentData == null)
            {
                return;
            }

            if (equip.m_GlyphGemId >= 0)
            {
                m_Consume[(int)m_Curtype].SetActive(true);

                ItemData itemData = Game.itemmgr.GetItemData(equip.m_GlyphGemId);
                if (itemData == null)
                {
                    return;
                }
                LegendAttribute laData = Game.equipmentmgr.GetLegendAttrData(itemData.extra_data_id);
                if (laData != null)
                {
                    LegendAttributeLv lvData = Game.equipmentmgr.GetLegendAttrLvData(equip.m_GlyphGemLv, laData.m_group);
                    ShowGlyphGemEnhanceConsume(laData, lvData);
                }

                m_OK.gameObject.SetActive(false);
                m_GlyphEmbedName.text           = "点击宝石进行移除操作";
                m_GlyphEmbedName.color          = Color.green;
                m_GlyphEmbedName.gameObject.SetActive(true);
            }
            else
            {
                m_Consume[(int)m_Curtype].SetActive(false);
                m_OK.gameObject.SetActive(false);
                m_GlyphEmbedName.text         = "点击孔槽进行宝石镶嵌操作";
                m_GlyphEmbedName.color          = Color.green;
                m_GlyphEmbedName.gameObject.SetActive(true);
            }         
        }

        /// <summary>
        /// Puts the current tab into its empty state: per type it sets the prompt in the name label
        /// and the OK caption, then hides the source panel and change button, the content widgets,
        /// the consume area for types 0 to 3 and the embed tips. The exchange tab hides its slot
        /// and preview objects and refreshes the profession marks.
        /// </summary>
        private void EmptyPanel()
        {
            UIPanel changeObj = null;
            UIButton changeBtn = null;
            ItemInBank itemBtn = null;
            UIButton okBtn = null;
            switch (m_Curtype)
            {
                case CommonDefine.eFunctionType.eEquipEnhance:
                    {
                        m_EnhanceSource.gameObject.SetActive(true);
                        changeObj       = m_EnhanceSource;
                        changeBtn       = m_EnhanceChange;
                        m_EnhanceName.text = "点击槽选择要强化的装备";
                        m_EnhanceName.color = Color.green;
                        m_ButtonName.text = "[b]强化[/b]";
                    }
                    break;
                case CommonDefine.eFunctionType.eGemEmbed:
                    {
                        m_EmbedSource.gameObject.SetActive(true);
                        changeObj       = m_EmbedSource;
                        changeBtn       = m_EmbedChange;
                        m_EmbedName.text = "点击槽选择要镶嵌的装备";
                        m_EmbedName.color = Color.green;
                        m_ButtonName.text = "[b]镶嵌[/b]";
                    }
                    break;
                case CommonDefine.eFunctionType.eGlyphGemEnhance:
                    {
                        m_GlyphGemSource.gameObject.SetActive(true);
                        changeObj       = m_GlyphGemSource;
                        changeBtn       = m_GlyphGemChange;
                        m_GlyphGemName.text = "点击槽选择要进行升级的传奇宝石";
                        m_GlyphGemName.color = Color.green;
                        m_ButtonName.text = "[b]强化[/b]";
                    }
                    break;
                case CommonDefine.eFunctionType.eGlyphGemEmbed:
                    {
                        m_GlyphGemEmbedSource.gameObject.SetActive(true);
                        changeObj       = m_GlyphGemEmbedSource;
                        changeBtn       = m_GlyphGemEmbedChange;
                        m_GlyphEmbedName.text = "点击槽选择要镶嵌宝石的装备";
                        m_GlyphEmbedName.color = Color.green;
                        m_ButtonName.text = "[b]镶嵌[/b]";
                    }
                    break;
                case CommonDefine.eFunctionType.eEquipExchange:
                    {
                        for (int i = 0; i < m_ExchangeItem.Length; ++i)
                        {
                            // Only slot panels that already hold an icon are hidden;
                            // ShowExchangeItemContent turns them back on when filled.
                            if (m_ExchangeItem[i].transform.childCount > 0)
                            {
                                m_ExchangeItem[i].gameObject.SetActive(false);
                            }
                        }

                        if (m_DestItem.transform.childCount > 0)
                        {
                            m_DestItem.gameObject.SetActive(false);
                        }

                        m_DesItem.SetActive(false);
                        RefreshProMark();
                        m_ButtonName.text = "[b]转化[/b]";
                    }
                    break;
                default:
                    break;
            }

            if (changeObj != null)
            {
                changeObj.gameObject.SetActive(false);   
            }

            if (changeBtn != null)
            {
                changeBtn.gameObject.SetActive(false);
            }

            if (itemBtn != null)
            {
                itemBtn.gameObject.SetActive(false);
            }

            if (okBtn != null)
            {
                okBtn.gameObject.SetActive(false);
            }

            EmptyContent();
            // m_Consume is indexed here only for types 0 to 3.
            if ((int)m_Curtype > -1 && (int)m_Curtype < 4)
            {
                m_Consume[(int)m_Curtype].SetActive(false);
            }
            m_EmbedTips.gameObject.SetActive(false);
        }

        /// <summary>
        /// Hides the per-type content widgets so the Show*Content methods can switch on just the
        /// rows they fill; compose and exchange have nothing to hide.
        /// </summary>
        private void EmptyContent()
        {
            switch (m_Curtype)
            {
                case CommonDefine.eFunctionType.eEquipEnhance:
                    for (int i = 0; i < m_Attribute.Length; ++i )
                    {
                        m_Attribute[i].gameObject.SetActive(false);
                        m_OperateRate[i].gameObject.SetActive(false);
                        m_AttributeResult[i].gameObject.SetActive(false);
                    }
                    break;
                case CommonDefine.eFunctionType.eGemEmbed:
                    for (int i = 0; i < m_SlotIcon.Length; ++i)
                    {
                        m_SlotIcon[i].gameObject.SetActive(false);
                        m_EmbedItem[i].gameObject.SetActive(false);
                    }

                    for (int i = 0; i < m_AttrResult.Length; ++i)
                    {
                        m_AttrResult[i].gameObject.SetActive(false);
                    }
                    break;
                case CommonDefine.eFunctionType.eGemCompose:
                    break;
                case CommonDefine.eFunctionType.eGlyphGemEmbed:
                    m_EmbedLegendAttrName.gameObject.SetActive(false);
                    m_GlyphIcon.gameObject.SetActive(false);
                    m_GlyphSlot.gameObject.SetActive(false);
                    m_GlyphEmbedContent.gameObject.SetActive(false);
                    m_EmbedLegendAttrDesc.gameObject.SetActive(false);
                    break;
                case CommonDefine.eFunctionType.eGlyphGemEnhance:
                    m_Level.gameObject.SetActive(false);
                    m_Aptitude.gameObject.SetActive(false);
                    m_AttrInfo.gameObject.SetActive(false);
                    m_NextAttrTitle.gameObject.SetActive(false);
                    m_NextAttrInfo.gameObject.SetActive(false);
                    m_legendContent.gameObject.SetActive(false);
                    break;
                case CommonDefine.eFunctionType.eEquipExchange:
                    break;
                default:
                    break;
            }
        }

        public void OnSourceItemClick(GameObject obj)
        {
        }

        /// <summary>
        /// Clicking the source slot shows item tips when something is chosen and opens the selector
        /// in add mode when nothing is. Compose checks the config id instead of a guid.
        /// </summary>
        public void OnSourceSlotClick()
        {
            switch (m_Curtype)
            {
                case CommonDefine.eFunctionType.eEquipEnhance:
                {
                    if (m_CurSourceGuid != ulong.MaxValue)
                    {
                        Game.bag.OnShowItemTips(m_CurSourceGuid, false);
                    }
                    else
                    {
                        OnSourceChangeClick(true);
                    }
                }
                    break;
                case CommonDefine.eFunctionType.eGemEmbed:
                {
                    if (m_CurSourceGuid != ulong.MaxValue)
                    {
                        Game.bag.OnShowItemTips(m_CurSourceGuid, false);
                    }
                    else
                    {
                        OnSourceChangeClick(true);                        
                    }
                }
                    break;
                case CommonDefine.eFunctionType.eGemCompose:
                {
                    if (m_CurSourceCfgId >= 0)
                    {
                        Game.bag.OnShowItemTips(m_CurSourceCfgId, false);
                    }
                    else
                    {
                        OnSourceChangeClick(true);
                    }
                }
                    break;
                case CommonDefine.eFunctionType.eGlyphGemEnhance:
                {
                    if (m_CurSourceGuid != ulong.MaxValue)
                    {
                        // A glyph found on equipment is shown from its data and level with no
                        // guid; otherwise the bag shows tips for the guid.
                        Item item = Game.bag.GetGlyphOnEquiped(m_CurSourceGuid);
                        if (item != null)
                        {
                            ItemTips curItemTips = Global.GetUiManager().OpenPanel(UI_NAME.ITEM_TIPS).GetComponent<ItemTips>();
                            curItemTips.ShowTips(item.data, ulong.MaxValue, item.level, false);
                        }
                        else
                        {
                            Game.bag.OnShowItemTips(m_CurSourceGuid, false);
                        }
                    }
                    else
                    {
                        OnSourceChangeClick(true);
                    }
                }
                    break;
                case CommonDefine.eFunctionType.eGlyphGemEmbed:
                {
                    if (m_CurSourceGuid != ulong.MaxValue)
                    {
                        Game.bag.OnShowItemTips(m_CurSourceGuid, false);
                    }
                    else
                    {
                        OnSourceChangeClick(true);
                    }
                }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the selector matching the tab and subscribes a callback. The callbacks unsubscribe
        /// themselves and close the selector, so each open adds one subscription that one completed
        /// selection removes. isAdd is passed into the equipment filter. Exchange has no case here;
        /// its slots use OnExchangeEquipAdd.
        /// </summary>
        public void OnSourceChangeClick(bool isAdd)
        {
            switch (m_Curtype)
            {
                case CommonDefine.eFunctionType.eEquipEnhance:
                {
                    m_EquipmentSelector = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_SELECTOR, false).GetComponent<EquipmentSelectList>();
                    m_EquipmentSelector.SetFilter(new FilterHelper(), EquipmentSelectList.SourceType.e_Enhance, "选择要强化的装备", "single", EquipmentSlot.EQUIPMENT_INVALID, ulong.MaxValue, -1, ulong.MaxValue, isAdd); 
                    m_EquipmentSelector.OnSelectItemClieked += onSelectedEquipClicked;
                }
                    break;
                case CommonDefine.eFunctionType.eGemEmbed:
                {
                    m_EquipmentSelector = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_SELECTOR, false).GetComponent<EquipmentSelectList>();
                    m_EquipmentSelector.SetFilter(new FilterHelper(), EquipmentSelectList.SourceType.e_Embed, "选择要镶嵌的装备", "single", EquipmentSlot.EQUIPMENT_INVALID, ulong.MaxValue, -1, ulong.MaxValue, isAdd); 
                    m_EquipmentSelector.OnSelectItemClieked += onSelectedEquipClicked;
                }
                    break;
                case CommonDefine.eFunctionType.eGemCompose:
                {
                    m_ItemSelector = Global.GetUiManager().OpenPanel(UI_NAME.ITEM_SELECTOR, false).GetComponent<ItemSelectList>();
                    m_ItemSelector.OnSelectItemClieked += onItemInListClicked;
                }
                    break;
                case CommonDefine.eFunctionType.eGlyphGemEmbed:
                {
                    m_EquipmentSelector = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_SELECTOR, false).GetComponent<EquipmentSelectList>();
                    m_EquipmentSelector.SetFilter(new FilterHelper(), EquipmentSelectList.SourceType.e_glyph_embed, "选择要镶嵌的装备！", "single", EquipmentSlot.EQUIPMENT_INVALID, ulong.MaxValue, -1, ulong.MaxValue, isAdd); 
                    m_EquipmentSelector.OnSelectItemClieked += onSelectedEquipClicked;
                }
                    break;
                case CommonDefine.eFunctionType.eGlyphGemEnhance:
                {
                    m_ItemSelector = Global.GetUiManager().OpenPanel(UI_NAME.ITEM_SELECTOR, false).GetComponent<ItemSelectList>();
                    m_ItemSelector.OnSelectItemClieked += onItemInListClicked;
                    // The glyph selector receives the current source guid.
                    m_ItemSelector.OnShow(ItemSelectList.ItemOpType.e_Glyph_Enhance, m_CurSourceGuid, -1, "选择要强化的宝石", -1);
                }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Enhance and compose share one case: it shows tips for the current consume config id,
        /// which is -1 when no consume was drawn.
        /// </summary>
        public void OnConsumeSlotClick()
        {
            switch (m_Curtype)
            {
                case CommonDefine.eFunctionType.eEquipEnhance:
                case CommonDefine.eFunctionType.eGemCompose:
                    {
                        Game.bag.OnShowItemTips(m_CurConsumeCfgId, false);
                    }
                break;
            }
        }

        /// <summary>
        /// The four slot buttons act only on the gem embed tab and pass their index to
        /// OnSlotClicked, which reads equip.slots at that index.
        /// </summary>
        public void OnSlot0Click()
        {
            if (m_Curtype == CommonDefine.eFunctionType.eGemEmbed)
            {
                OnSlotClicked(0);
            }           
        }

        public void OnSlot1Click()
        {
            if (m_Curtype == CommonDefine.eFunctionType.eGemEmbed)
            {
                OnSlotClicked(1);
            }
        }

        public void OnSlot2Click()
        {
            if (m_Curtype == CommonDefine.eFunctionType.eGemEmbed)
            {
                OnSlotClicked(2);
            }
        }

        public void OnSlot3Click()
        {
            if (m_Curtype == CommonDefine.eFunctionType.eGemEmbed)
            {
                OnSlotClicked(3);
            }
        }

        /// <summary>
        /// Hides all gem slot icons and embedded items, then per type hides the enhance source or
        /// shows slot 0 and hides the lock; gem embed and compose do nothing further.
        /// </summary>
        public void OnRefreshEffect()
        {
            for (int i = 0; i < m_SlotIcon.Length; ++i)
            {
                m_SlotIcon[i].gameObject.SetActive(false);
                m_EmbedItem[i].gameObject.SetActive(false);
            }

            switch (m_Curtype)
            {
                case CommonDefine.eFunctionType.eEquipEnhance:
                    {
                        m_EnhanceSource.gameObject.SetActive(false); 
                    }
                    break;
                case CommonDefine.eFunctionType.eEquipSlot:
                    {
                        m_SlotIcon[0].gameObject.SetActive(true);
                        m_SlotLock.gameObject.SetActive(false);
                    }
                    break;
                case CommonDefine.eFunctionType.eGemEmbed:
                    break;
                case CommonDefine.eFunctionType.eGemCompose:
                    break;
            } 
        }

        /// <summary>
        /// Sends the request for the current tab. Ignored while m_IsActive is set; the enhance,
        /// open-slot, compose and glyph-enhance paths set it after sending. Equipment requests
        /// carry whether the item is worn, read from IsEquipedToActor.
        /// </summary>
        public void OnOkClicked()
        {
            if (m_IsActive)
            {
                return;
            }
            switch (m_Curtype)
            {
                case CommonDefine.eFunctionType.eEquipEnhance:
                {
                    // The equipment is looked up again so a source no longer in the bag gives a
                    // notice instead of a request.
                    Equipment equip = Game.bag.GetEquipmentAllByGuid(m_CurSourceGuid);
                    if (equip == null)
                    {                        
                        Global.GetMainUi().SendNotifyMessage("请选择要强化的装备，亲！");
                        return;
                    }
                    EquipEnhance message = new EquipEnhance();
                    message.guid = m_CurSourceGuid;
                    message.is_equiped = equip.IsEquipedToActor();
                    Game.network.Send(message);
                    m_IsActive = true;
                }
                    break;
                case CommonDefine.eFunctionType.eGemEmbed:
                {
                    Equipment equip = Game.bag.GetEquipmentAllByGuid(m_CurSourceGuid);
                    if (equip == null)
                    {
                        Global.GetMainUi().SendNotifyMessage("请选择要打孔的装备，亲！");
                        return;
                    }
               
                    // Reached through OK when ShowGemEmbedConsume has offered to open the first
                    // slot.
                    EquipOpenSlot message = new EquipOpenSlot();
                    message.guid = m_CurSourceGuid;
                    message.index = m_CurFocusSlot;
                    message.is_equiped = equip.IsEquipedToActor();
                    Game.network.Send(message);
                    m_IsActive = true;
                }
                    break;
                case CommonDefine.eFunctionType.eGemCompose:
                {
                    // Compose requires a consume id of 0 or more; the request itself carries only
                    // the source config id.
                    if (m_CurConsumeCfgId < 0)
                    {
                        Global.GetMainUi().SendNotifyMessage("请选择要合成的宝石，亲！");
                        return;
                    }
                    GemCompose message = new GemCompose();
                    message.index = m_CurSourceCfgId;
                    Game.network.Send(message);
                    m_IsActive = true;
                }
                    break;
                case CommonDefine.eFunctionType.eGlyphGemEmbed:
                {
                    if (m_CurConsumeCfgId < 0)
                    {
                        Global.GetMainUi().SendNotifyMessage("请选择要镶嵌的传奇宝石，亲！");
                        return;
                    }
                    m_IsActive = true;
                }
                    break;
                case CommonDefine.eFunctionType.eGlyphGemEnhance:
                {
                        // The guid may be a loose glyph, sent with is_equiped false, or equipment
                        // holding a glyph; in the latter case the equipment must also be found
                        // under the same guid or nothing is sent.
                        Item item = Game.bag.GetItemByGuid(m_CurSourceGuid);
                        if (item == null)
                        {
                            item = Game.bag.GetGlyphOnEquiped(m_CurSourceGuid);
                            if (item == null)
                            {
                                Global.GetMainUi().SendNotifyMessage("请选择要升级的传奇宝石，亲！");
                                return;
                            }

                            Equipment equip = Game.bag.GetEquipmentAllByGuid(m_CurSourceGuid);
                            if (equip == null)
                            {
                                return;
                            }

                            Request_EnhanceLegendAttribute message = new Request_EnhanceLegendAttribute();
                            message.equip_guid = m_CurSourceGuid;
                            message.is_equiped = equip.IsEquipedToActor();
                            Game.network.Send(message);
                            m_IsActive = true;
                        }
                        else
                        {
                            Request_EnhanceLegendAttribute message = new Request_EnhanceLegendAttribute();
                            message.equip_guid = m_CurSourceGuid;
                            message.is_equiped = false;
                            Game.network.Send(message);
                            m_IsActive = true;
                        }
                }
                    break;
                case CommonDefine.eFunctionType.eEquipExchange:
                    {
                        // All three slots must hold a guid; they are then sent in slot order
                        // together with the chosen profession.
                        for (int i = 0; i < m_CurExchangeEquip.Length; ++i)
                        {
                            if (m_CurExchangeEquip[i] == ulong.MaxValue)
                            {
                                Global.GetMainUi().SendNotifyMessage("需要选择3件同部位同品质同阶数的装备才能就行转化！");
                                return;
                            }
                        }

                        Request_EquipExchange message = new Request_EquipExchange();
                        for (int i = 0; i < m_CurExchangeEquip.Length; ++i)
                        {
                            message.src_guids.Add(m_CurExchangeEquip[i]);
                        }

                        message.type = 0;
                        message.profession = m_Profession;
                        Game.network.Send(message);
                    }
                    break;
                default:
                    break;
            }
        }

        public void OnCloseClicked()
        {
            // Clears the pending flag and selection so a reopened panel starts with nothing
            // chosen.
            m_IsActive                   = false;
            m_CurSourceCfgId             = -1;
            m_CurSourceGuid              = ulong.MaxValue;
            m_CurDestGuid                = ulong.MaxValue;
            m_CurConsumeCfgId            = -1;

            m_FunList.gameObject.SetActive(false);
            UiManager ui = Global.GetUiManager();

            // The panel is closed through the UI manager.
            ui.ClosePanel(UI_NAME.HORADRIC_PANEL);
        }

        /// <summary>
        /// Acts on a gem slot by its state: state 1 opens the gem selector for that slot, state 2
        /// sends a request to empty it, and any other state shows a notice and returns. index must
        /// be within equip.slots. The index is stored only on the first two paths.
        /// </summary>
        public void OnSlotClicked(int index)
        {
            Equipment equip = Game.bag.GetEquipmentAllByGuid(m_CurSourceGuid);
            if (equip != null)
            {
                if (equip.slots[index].state == 1)
                {
                    UiManager ui = Global.GetUiManager();
                    m_ItemSelector = ui.OpenPanel(UI_NAME.ITEM_SELECTOR, false).GetComponent<ItemSelectList>();
                    m_ItemSelector.OnSelectItemClieked += onItemInListClicked;
                    // The selector receives the equipment guid and slot index, which come back to
                    // onItemInListClicked for the embed request.
                    m_ItemSelector.OnShow(ItemSelectList.ItemOpType.e_Embed_Gem, m_CurSourceGuid, index, "选择要镶嵌的宝石", -1);
                }
                else if (equip.slots[index].state == 2)
                {
                    EquipSlotEmpty message = new EquipSlotEmpty();
                    message.guid = m_CurSourceGuid;
                    message.index = index;
                    message.is_equiped = equip.IsEquipedToActor();
                    Game.network.Send(message);
                    m_IsActive = true;
                }
                else
                {
                    string prompt = "需要先开孔！";
                    Global.GetMainUi().SendNotifyMessage(prompt);
                    return;
                }

                m_gem_slot_index = index;
            }
        }

        /// <summary>
        /// Only on the glyph embed tab: a glyph id of 0 or more means a glyph is embedded and the
        /// click sends a removal, otherwise it opens the glyph selector. Both paths use index 9999,
        /// which the selector hands back to onItemInListClicked for the embed request.
        /// </summary>
        public void OnGlyphSlotClicked()
        {
            if (m_Curtype != CommonDefine.eFunctionType.eGlyphGemEmbed)
            {
                return;
            }
            Equipment equip = Game.bag.GetEquipmentAllByGuid(m_CurSourceGuid);
            if (equip != null)
            {
                if (equip.m_GlyphGemId >= 0)
                {
                    EquipSlotEmpty message = new EquipSlotEmpty();
                    message.guid = m_CurSourceGuid;
                    message.index = 9999;
                    message.is_equiped = equip.IsEquipedToActor();
                    Game.network.Send(message);
                    m_IsActive = true;
                }
                else
                {
                    UiManager ui = Global.GetUiManager();
                    m_ItemSelector = ui.OpenPanel(UI_NAME.ITEM_SELECTOR, false).GetComponent<ItemSelectList>();
                    m_ItemSelector.OnSelectItemClieked += onItemInListClicked;
                    m_ItemSelector.OnShow(ItemSelectList.ItemOpType.e_Glyph_Embed, m_CurSourceGuid, 9999, "选择要镶嵌的传奇宝石", -1);
                }
            }
        }

        /// <summary>
        /// Handles a pick from the item selector. Embed picks need a target equipment, a picked
        /// item and a slot index of 0 or more, and send an embed request; compose and glyph-enhance
        /// picks re-enter OnShow with the picked config or guid. The two early returns leave the
        /// selector open and the handler subscribed.
        /// </summary>
        private void onItemInListClicked(ItemSelectList.ItemOpType itemType, ulong desGguid, ulong srcGuid, int slotIndex, int cfgIndex)
        {
            if (itemType == ItemSelectList.ItemOpType.e_Embed_Gem || itemType == ItemSelectList.ItemOpType.e_Embed_Rune || itemType == ItemSelectList.ItemOpType.e_Glyph_Embed)
            {
                if (desGguid == ulong.MaxValue || srcGuid == ulong.MaxValue || slotIndex < 0)
                {
                    Game.GameLogError("Invalid embed data!!");
                    return;
                }

                Equipment equip = Game.bag.GetEquipmentAllByGuid(desGguid);
                if (equip == null)
                {
                    return;
                }
                EquipSlotEmbed message = new EquipSlotEmbed();
                message.guid = desGguid;
                message.embed_guid = srcGuid;
                message.index = slotIndex;
                message.is_equiped = equip.IsEquipedToActor();
                Game.network.Send(message);
                m_IsActive = true;
            }         
            else if (itemType == ItemSelectList.ItemOpType.e_Compose_Gem)
            {
                // Compose is driven by the picked config id; no guid is kept.
                OnShow(ulong.MaxValue, cfgIndex, CommonDefine.eFunctionType.eGemCompose, false);
            }
            else if (itemType == ItemSelectList.ItemOpType.e_Glyph_Enhance)
            {
                OnShow(srcGuid, cfgIndex, CommonDefine.eFunctionType.eGlyphGemEnhance, false);
            }

            // Closing and unsubscribing here balance the subscription made when the selector was
            // opened.
            UiManager ui = Global.GetUiManager();
            ui.ClosePanel(UI_NAME.ITEM_SELECTOR);
            m_ItemSelector.OnSelectItemClieked -= onItemInListClicked;
        }

        /// <summary>
        /// On ordinary tabs the pick becomes the source and OnShow runs again with the tab list
        /// refreshed; on the exchange tab slotUd is used as the exchange slot to fill. Either way
        /// the handler unsubscribes and the selector closes.
        /// </summary>
        private void onSelectedEquipClicked(ulong guid, int slotUd)
        {
            if (m_Curtype != CommonDefine.eFunctionType.eEquipExchange)
            {
                m_CurSourceGuid = guid;
                OnShow(m_CurSourceGuid, m_CurSourceCfgId, m_Curtype);                       
            }
            else // for equip exchange
            {
                CheckExchangeList(guid, slotUd);
                UpdatePanel();
            }

            m_EquipmentSelector.OnSelectItemClieked -= onSelectedEquipClicked;
            Global.GetUiManager().ClosePanel(UI_NAME.EQUIPMENT_SELECTOR);
        }

        /// <summary>
        /// Puts guid into an exchange slot after dropping earlier picks that differ from it in
        /// step, quality or equipment type, and makes it the reference for later filters. Example:
        /// slot 0 holds a step-3 item and a step-4 item goes into slot 1, so slot 0 is emptied. An
        /// out-of-range slot or unknown guid changes nothing.
        /// </summary>
        public void CheckExchangeList(ulong guid, int slot)
        {
            if (slot < 0 || slot >= m_CurExchangeEquip.Length)
            {
                return;
            }

            Equipment equip = Game.bag.GetEquipmentAllByGuid(guid);
            if (equip == null)
            {
                return;
            }
            
            m_CurFocusExchange = guid;
            for (int i = 0; i < m_CurExchangeEquip.Length; ++ i)
            {
                if (m_CurExchangeEquip[i] != ulong.MaxValue)
                {
                    // Picks whose equipment can no longer be found are left in place.
                    Equipment cur = Game.bag.GetEquipmentAllByGuid(m_CurExchangeEquip[i]);
                    if (cur != null)
                    {
                        if (equip.m_EquipmentData.step != cur.m_EquipmentData.step ||
                            equip.m_EquipmentData.quality != cur.m_EquipmentData.quality ||
                            equip.m_EquipmentData.equipmentType != cur.m_EquipmentData.equipmentType)
                        {
                            m_CurExchangeEquip[i] = ulong.MaxValue;
                        }
                    }
                }
            }

            // Written after the loop, so it replaces whatever the slot held, including a pick just
            // cleared.
            m_CurExchangeEquip[slot] = guid;
        }

        /// <summary>
        /// A filled slot shows its tips and an empty one opens the selector in add mode; OnAddSrc1
        /// and OnAddSrc2 do the same for their slots.
        /// </summary>
        public void OnAddSrc0()
        {
            if (m_CurExchangeEquip[0] != ulong.MaxValue)
            {
                Game.bag.OnShowItemTips(m_CurExchangeEquip[0], false);
            }
            else
            {
                OnExchangeEquipAdd(0, false);
            }
        }

        public void OnAddSrc1()
        {
            if (m_CurExchangeEquip[1] != ulong.MaxValue)
            {
                Game.bag.OnShowItemTips(m_CurExchangeEquip[1], false);
            }
            else
            {
                OnExchangeEquipAdd(1, false);
            }
        }

        public void OnAddSrc2()
        {
            if (m_CurExchangeEquip[2] != ulong.MaxValue)
            {
                Game.bag.OnShowItemTips(m_CurExchangeEquip[2], false);
            }
            else
            {
                OnExchangeEquipAdd(2, false);
            }
        }

        /// <summary>
        /// Change buttons open the selector in change mode for their slot, whether or not it is
        /// filled.
        /// </summary>
        public void OnChangeSrc0()
        {
            OnExchangeEquipAdd(0, true);
        }

        public void OnChangeSrc1()
        {
            OnExchangeEquipAdd(1, true);
        }

        public void OnChangeSrc2()
        {
            OnExchangeEquipAdd(2, true);
        }

        /// <summary>
        /// Opens the equipment selector for one exchange slot. In both modes the picks already made
        /// go into m_FilterList. In add mode with a reference item the filter is also limited to
        /// its quality, type and step; change mode has no such limit, and CheckExchangeList clears
        /// mismatching picks afterwards.
        /// </summary>
        private void OnExchangeEquipAdd(int slot, bool isChange = false)
        {
            if (slot < 0 || slot >= m_CurExchangeEquip.Length)
            {
                return;
            }
            FilterHelper filterHelper = new FilterHelper();
            ulong focus = m_CurExchangeEquip[slot];
            focus = m_CurExchangeEquip[slot];

            if (isChange)
            {
                filterHelper.m_FilterList.Clear();
                for (int i = 0; i < m_CurExchangeEquip.Length; ++i)
                {
                    if (m_CurExchangeEquip[i] != ulong.MaxValue)
                    {
                        filterHelper.m_FilterList.Add(m_CurExchangeEquip[i]);
                    }
                }
            }
            else
            {                
                filterHelper.m_FilterList.Clear();
                // Add mode is reached only from an empty slot, so focus is ulong.MaxValue here and
                // the reference stays unset.
                if (m_CurFocusExchange == ulong.MaxValue)
                {
                    m_CurFocusExchange = focus;
                }
                else
                {
                    Equipment equip = Game.bag.GetEquipmentAllByGuid(m_CurFocusExchange);
                    if (equip != null)
                    {
                        filterHelper.m_quality = equip.m_EquipmentData.quality;
                        filterHelper.m_type = equip.m_EquipmentData.equipmentType;
                        filterHelper.m_step = equip.m_EquipmentData.step;
                    }
                }

                for (int i = 0; i < m_CurExchangeEquip.Length; ++i)
                {
                    if (m_CurExchangeEquip[i] != ulong.MaxValue)
                    {
                        filterHelper.m_FilterList.Add(m_CurExchangeEquip[i]);
                    }
                }
            }

            m_EquipmentSelector = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_SELECTOR, false).GetComponent<EquipmentSelectList>();
            // Passes focus, the slot's current guid, and the slot index along with the filter.
            m_EquipmentSelector.SetFilter(filterHelper, EquipmentSelectList.SourceType.e_EquipExchange, "选择要用来转换的装备", "single", EquipmentSlot.EQUIPMENT_INVALID, ulong.MaxValue, -1, focus, true, slot);
            m_EquipmentSelector.OnSelectItemClieked += onSelectedEquipClicked;
        }

        /// <summary>
        /// Profession buttons for the exchange request: each ignores a click on the profession
        /// already chosen and otherwise stores it and moves the mark.
        /// </summary>
        public void OnBarMark()
        {
            if (m_Profession == Class.Barbarian)
            {
                return;
            }
            m_Profession = Beltefen.Class.Barbarian;
            RefreshProMark();
        }

        public void OnSorMark()
        {
            if (m_Profession == Class.Sorceress)
            {
                return;
            }
            m_Profession = Beltefen.Class.Sorceress;
            RefreshProMark();
        }

        public void OnMonMark()
        {
            if (m_Profession == Class.Monk)
            {
                return;
            }
            m_Profession = Beltefen.Class.Monk;
            RefreshProMark();
        }

        public void OnHunMark()
        {
            if (m_Profession == Class.Hunter)
            {
                return;
            }
            m_Profession = Beltefen.Class.Hunter;
            RefreshProMark();
        }

        /// <summary>
        /// Shows only the mark at the profession's integer value and hides the rest; a value past
        /// the end of the array shows none.
        /// </summary>
        private void RefreshProMark()
        {
            for (int i = 0; i < m_ProMark.Length; ++i)
            {
                // m_ProMark is indexed by the integer value of the class enum. Its order must
                // follow Beltefen.Class.
                if (i == (int)m_Profession)
                {
                    m_ProMark[i].gameObject.SetActive(true);
                }
                else
                {
                    m_ProMark[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
