/*
 * Lists equipment from the bag, plus worn gear except in e_Equip mode, as NGUI rows for one slot
 * category at a time, and reports a picked item's guid with a slot index. SetFilter stores the
 * caller's criteria in fields. UpdatePanel counts passing items per category to fill the
 * FunctionList tabs and choose the current one, and ShowContent rebuilds the rows for that
 * category through AddEquipmentToList. CheckEquip holds the pass/fail rules used by both the count
 * and the listing. Tab clicks and bag update events re-run parts of this path, and rows are
 * ordered by a stat-change score via CompareEquipmentScore.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Beltefen;

namespace Game
{
    /// <summary>
    /// Criteria read by CheckEquip; each field's default value switches its test off, so a new
    /// FilterHelper filters nothing.
    /// </summary>
    public class FilterHelper
    {
        public Beltefen.Class m_class = Class.InvalidProfession;
        public Quality m_quality = Beltefen.Quality.QUALITY_INVALID;
        public EquipmentType m_type = EquipmentType.EQUIPMENT_TYPE_INVALID;
        public int m_step = -1;
        /// <summary>
        /// Guids to leave out; entries equal to ulong.MaxValue are skipped.
        /// </summary>
        public List<ulong> m_FilterList = new List<ulong>();
    }

    public class EquipmentSelectList : MonoBehaviour
    {
        public UIGrid m_ListGridRoot = null;
        public GameObject m_ListItemPrefab = null;
        public UISprite m_ButtonOk = null;
        public UISprite m_ButtonCancel = null;
        public UILabel m_Info = null;
        public FunctionList m_FunList;

        /// <summary>
        /// Only the exact string "single" shows a per-row OK button; any other value shows
        /// checkboxes instead.
        /// </summary>
        private string m_Mode; //  single or multi
        /// <summary>
        /// Receives the picked guid and the slot index given to SetFilter as curSlotIndex.
        /// </summary>
        public delegate void EquipmentClickedHandler(ulong guid, int slotUd);
        public event EquipmentClickedHandler OnSelectItemClieked;
        public event EquipmentClickedHandler OnIconClieked;
        /// <summary>
        /// Selects extra rules. e_Equip lists only bag items not tied to a build and shows stat
        /// changes for the actor, while e_Embed, e_EquipExchange and e_glyph_embed add tests in
        /// CheckEquip. The other values add no rule in this class.
        /// </summary>
        public enum SourceType
        {
            e_Invalid = 0,
            e_Enhance,
            e_SlotOpen,
            e_Embed,
            e_Equip,
            e_LegendAttrEnhance,
            e_EquipExchange,
            e_glyph_embed,
            e_glyph_enhance,
        };
        /// <summary>
        /// Equipment type of the current tab, set by UpdatePanel and read by ShowContent.
        /// </summary>
        private EquipmentType m_EquipmentType;
        private Beltefen.EquipmentSlot m_EquipmentSlot;
        private FilterHelper m_Helper;
        private UInt64 m_ActorGuid;
        /// <summary>
        /// Build id passed to the actor's stat-change calculation in e_Equip mode.
        /// </summary>
        private int m_BuildId = -1;
        /// <summary>
        /// False until the first UpdatePanel, which then rebuilds the tabs even when asked not to.
        /// </summary>
        public bool m_IsInited = false;
        UiManager m_UiManger;
        MainSceneManager m_MainSceneManager;
        /// <summary>
        /// Tab entries keyed by category; UpdatePanel overwrites each m_switch with the number of
        /// items that pass the filters.
        /// </summary>
        Dictionary<CommonDefine.eFunctionType, FunctionList.FuncInfo> m_List = new Dictionary<CommonDefine.eFunctionType, FunctionList.FuncInfo>();
        /// <summary>
        /// Maps each tab to its equipment type; UpdatePanel walks it to count items and to pick the
        /// first non-empty tab.
        /// </summary>
        Dictionary<CommonDefine.eFunctionType, EquipmentType> m_typeMap = new Dictionary<CommonDefine.eFunctionType, EquipmentType>();
        CommonDefine.eFunctionType m_Curtype;
        SourceType m_SourceType;
        /// <summary>
        /// Guid of the item the selection is made for, with ulong.MaxValue meaning none;
        /// e_glyph_embed looks it up as a bag item.
        /// </summary>
        UInt64 m_SrcGuid = ulong.MaxValue;

        public delegate void CloseHandler();
        public event CloseHandler OnCloseClicked;

        /// <summary>
        /// Slot index handed to OnSelectItemClieked; -1 unless SetFilter gives one.
        /// </summary>
        int m_CurSlot = -1;

        /// <summary>
        /// Both maps get the same nine categories, so every tab has an equipment type.
        /// Dictionary.Add throws on a repeated key, so this fill can run only once per instance;
        /// Unity calls Awake once.
        /// </summary>
        void Awake()
        {
            FunctionList.FuncInfo info;
            info = new FunctionList.FuncInfo();
            info.m_switch = 1;
            info.m_name = "头盔";
            m_List.Add(CommonDefine.eFunctionType.eHead, info);

            info = new FunctionList.FuncInfo();
            info.m_switch = 1;
            info.m_name = "项链";
            m_List.Add(CommonDefine.eFunctionType.eAmulet, info);

            info = new FunctionList.FuncInfo();
            info.m_switch = 1;
            info.m_name = "胸甲";
            m_List.Add(CommonDefine.eFunctionType.eBody, info);

            info = new FunctionList.FuncInfo();
            info.m_switch = 1;
            info.m_name = "手套";
            m_List.Add(CommonDefine.eFunctionType.eArm, info);

            info = new FunctionList.FuncInfo();
            info.m_switch = 1;
            info.m_name = "戒指";
            m_List.Add(CommonDefine.eFunctionType.eRing, info);

            info = new FunctionList.FuncInfo();
            info.m_switch = 1;
            info.m_name = "主武器";
            m_List.Add(CommonDefine.eFunctionType.eMainWeapon, info);

            info = new FunctionList.FuncInfo();
            info.m_switch = 1;
            info.m_name = "副武器";
            m_List.Add(CommonDefine.eFunctionType.eAssitWeapon, info);

            info = new FunctionList.FuncInfo();
            info.m_switch = 1;
            info.m_name = "腰带";
            m_List.Add(CommonDefine.eFunctionType.eBelt, info);

            info = new FunctionList.FuncInfo();
            info.m_switch = 1;
            info.m_name = "鞋子";
            m_List.Add(CommonDefine.eFunctionType.eLeg, info);

            m_typeMap.Add(CommonDefine.eFunctionType.eHead, EquipmentType.EQUIPMENT_TYPE_HEAD);
            m_typeMap.Add(CommonDefine.eFunctionType.eAmulet, EquipmentType.EQUIPMENT_TYPE_AMULET);
            m_typeMap.Add(CommonDefine.eFunctionType.eBody, EquipmentType.EQUIPMENT_TYPE_BODY);
            m_typeMap.Add(CommonDefine.eFunctionType.eArm, EquipmentType.EQUIPMENT_TYPE_ARM);
            m_typeMap.Add(CommonDefine.eFunctionType.eRing, EquipmentType.EQUIPMENT_TYPE_RING);
            m_typeMap.Add(CommonDefine.eFunctionType.eMainWeapon, EquipmentType.EQUIPMENT_TYPE_MAIN_WEAPON);
            m_typeMap.Add(CommonDefine.eFunctionType.eAssitWeapon, EquipmentType.EQUIPMENT_TYPE_ASSIST_WEAPON);
            m_typeMap.Add(CommonDefine.eFunctionType.eBelt, EquipmentType.EQUIPMENT_TYPE_BELT);
            m_typeMap.Add(CommonDefine.eFunctionType.eLeg, EquipmentType.EQUIPMENT_TYPE_LEG);

			// The main camera's MainSceneManager and the global UI manager are cached once here.
			m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();
            m_UiManger = Global.GetUiManager();
        }

        void Start()
        {
            // Start makes the head tab current; a later UpdatePanel that rebuilds the tabs may
            // replace it with the first non-empty one.
            m_Curtype = CommonDefine.eFunctionType.eHead;
        }
        void Update()
        {
        }
        void OnEnable()
        {
            // The handlers added here are removed in OnDisable; removal works with a new delegate
            // object because delegates compare by target and method.
            m_FunList.onClickEvent += new FunctionList.OnClickEvent(OnFunctionClick);
            Game.bag.onBagEquipmentUpdate += OnDataUpdate;
        }
        void OnDisable()
        {
            m_FunList.onClickEvent -= new FunctionList.OnClickEvent(OnFunctionClick);
            Game.bag.onBagEquipmentUpdate -= OnDataUpdate;
        }
        void OnDataUpdate(Equipment e, BagManager.BAG_CHANGE_TYPE type, ItemAddType addType, ItemOpType optType, int p)
        {
            // Only BCT_UPDATE changes rebuild the rows; the tab counts are not recomputed here.
            if (type == BagManager.BAG_CHANGE_TYPE.BCT_UPDATE)
            {
                ShowContent();
            }
        }
        /// <summary>
        /// Order matters. Fields are set before UpdatePanel because CheckEquip reads m_Helper,
        /// m_SourceType and m_SrcGuid, and UpdatePanel runs before ShowContent because it sets
        /// m_EquipmentType. With isUpdateFuncList false, the old tab counts stay, except on the
        /// first call. The select event is cleared here, so callers subscribe after this call.
        /// </summary>
        public void SetFilter(FilterHelper helper, SourceType type, string info, string mode, EquipmentSlot slot,
            UInt64 actor_guid, int buildId, UInt64 SrcGuid = ulong.MaxValue, bool isUpdateFuncList = true, int curSlotIndex = -1)
        {
            m_Mode = mode;
            m_SourceType = type;
            m_Info.text = info;
            m_EquipmentSlot = slot;
            m_Helper = helper;
            m_ActorGuid = actor_guid;
            m_BuildId = buildId;
            m_SrcGuid = SrcGuid;
            OnSelectItemClieked = null;
            m_CurSlot = curSlotIndex;
            UpdatePanel(isUpdateFuncList);
            ShowContent();
        }
        /// <summary>
        /// Rules run in order and the first failing one rejects the item; a null item is rejected.
        /// </summary>
        public bool CheckEquip(Equipment e, EquipmentType SourceEquipType)
        {
            if (e == null)
            {
                return false;
            }
            if (m_Helper != null)
            {
				// A step of -1 accepts any step; otherwise it must match exactly.
				if (m_Helper.m_step != -1 && e.m_EquipmentData.step != m_Helper.m_step)
				{
					return false;
				}
                // Items with no profession pass a class filter. Example: with class set to some
                // class C, an item for C passes, an item with InvalidProfession passes, and an
                // item for any other class is rejected.
                if (m_Helper.m_class != Class.InvalidProfession)
                {
                    if (e.m_EquipmentData.profession != m_Helper.m_class && e.m_EquipmentData.profession != Class.InvalidProfession)
                    {
                        return false;
                    }
                }
                if (m_Helper.m_quality != Quality.QUALITY_INVALID)
                {
                    if (e.m_EquipmentData.quality != m_Helper.m_quality)
                    {
                        return false;
                    }
                }
                if (m_Helper.m_type != EquipmentType.EQUIPMENT_TYPE_INVALID)
                {
                    if (e.m_EquipmentData.equipmentType != m_Helper.m_type)
                    {
                        return false;
                    }
                }
                for (int i = 0; i < m_Helper.m_FilterList.Count; ++i)
                {
                    // Example: a list holding guid 42 and ulong.MaxValue rejects only item 42,
                    // since the MaxValue entry is skipped.
                    if (m_Helper.m_FilterList[i] != ulong.MaxValue && e.guid == m_Helper.m_FilterList[i])
                    {
                        return false;
                    }
                }
            }
            // Unidentified items never pass, whatever the source type.
            if (e.identified == 0)
            {
                return false;
            }
            if (m_SourceType == SourceType.e_Embed)
            {
                // Embedding needs at least one slot, and the first slot must be in the activated
                // state; later slots are not checked.
                if (e.slots.Count == 0)
                {
                    return false;
                }
                if (e.slots[0].state != (int)Equipment.SLOT_STATE.SS_ACTIVIED)
                {
                    return false;
                }
            }
            if (m_SourceType == SourceType.e_EquipExchange)
            {
                // Exchange leaves out items currently worn by an actor.
                if (e.IsEquipedToActor())
                {
                    return false;
                }
            }
            if (m_SourceType == SourceType.e_glyph_embed)
            {
                //已经镶过宝石就不显示了
                if (e.m_GlyphGemId >= 0 && e.m_GlyphGemLv >= 0)
                {
                    return false;
                }
                bool matched = false;

                // With a gem item found, the equipment passes only if one of its glyph slot types
                // equals the gem's legend attribute type, e.g. slots [1, 4] with a gem of type 4.
                // If the attribute data is missing, this test is skipped and the item passes.
                Item GemItem = Game.bag.GetItemByGuid(m_SrcGuid);
                if (GemItem != null)
                {
                    //论古特征是否与待选装备匹配
                    LegendAttribute gemAttr = Game.equipmentmgr.GetLegendAttrData(GemItem.data.extra_data_id);
                    if (gemAttr != null)
                    {
                        for (int i = 0; i < e.m_EquipmentData.glyph_gem_slot.Count; ++i)
                        {
                            //已经镶过就不再镶了
                            if (e.m_GlyphGemId == GemItem.data.id)
                            {
                                continue;
                            }
                            if (e.m_EquipmentData.glyph_gem_slot[i] == gemAttr.m_type)
                            {
                                matched = true;
                            }
                        }
                        if (!matched)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    //如果不针对某个特定论古，那就要求这个装备有空槽或者已镶宝石
                    for (int i = 0; i < e.m_EquipmentData.glyph_gem_slot.Count; ++i)
                    {
                        //是空槽
                        if (e.m_EquipmentData.glyph_gem_slot[i] >= 0)
                        {
                            matched = true;
                        }
                    }
                    // Without a gem item, at least one glyph_gem_slot entry must be zero or above;
                    // an empty slot list leaves matched false and fails.
                    if (!matched)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// When tabs are rebuilt, each category's count covers bag and worn items. Example: if no
        /// heads pass, two amulets pass and three body pieces pass, the tabs show 0, 2 and 3 in
        /// that order, and the amulet tab becomes current. When no category has items, m_Curtype
        /// keeps its old value.
        /// </summary>
        void UpdatePanel(bool updateFuncList)
        {
            if (!m_IsInited) { updateFuncList = true; m_IsInited = true; }
            if (updateFuncList)
            {
                List<Equipment> list = Game.bag.GetAllEquipmentInBagAndOnBody();
                bool b = false;

                Equipment SrcEquip = Game.bag.GetEquipmentAllByGuid(m_SrcGuid);
                EquipmentType SrcType = EquipmentType.EQUIPMENT_TYPE_INVALID;
                if (SrcEquip != null)
                {
                    SrcType = SrcEquip.m_EquipmentData.equipmentType;
                }
                foreach (var v in m_typeMap)
                {
                    int number = 0;
                    foreach (var e in list)
                    {
                        if (!CheckEquip(e, SrcType))
                        {
                            continue;
                        }
                        if (e.m_EquipmentData.equipmentType == v.Value)
                        {
                            // This profession test matches CheckEquip's. Items with no
                            // profession are counted when a class is set, as they are shown.
                            if (m_Helper == null || e.m_EquipmentData.profession == m_Helper.m_class || m_Helper.m_class == Class.InvalidProfession || e.m_EquipmentData.profession == Class.InvalidProfession)
                            {
                                number++;
                            }
                        }
                    }
                    // Reading, changing and storing the entry back keeps the map current whether
                    // FuncInfo is a value or a reference type.
                    FunctionList.FuncInfo temp = m_List[v.Key];
                    temp.m_switch = number;
                    m_List[v.Key] = temp;
                    if (number > 0 && !b)
                    {
                        m_Curtype = v.Key;
                        b = true;
                    }
                }
                m_FunList.OnShow(m_List, m_Curtype);
            }
            // If the current tab has no mapped type, the method returns before m_EquipmentType and
            // the buttons are touched.
            if (!m_typeMap.ContainsKey(m_Curtype))
            {
                return;
            }
            m_EquipmentType = m_typeMap[m_Curtype];
            m_FunList.gameObject.SetActive(true);
            // The panel-level OK and Cancel sprites are hidden whenever a tab type is set.
            m_ButtonCancel.gameObject.SetActive(false);
            m_ButtonOk.gameObject.SetActive(false);
        }
        void ShowContent()
        {
            // The loop ends only because each destroyed row leaves the grid's children at once.
            while (m_ListGridRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
            }
            m_ListGridRoot.transform.DetachChildren();
            List<Transform> childlist = m_ListGridRoot.GetChildList();
            childlist.Clear();

            List<Equipment> list;
            // e_Equip takes bag items only; every other mode also includes worn items.
            if (m_SourceType == SourceType.e_Equip)
            {
                list = Game.bag.GetAllEquipmentInBag();
            }
            else
            {
                list = Game.bag.GetAllEquipmentInBagAndOnBody();
            }

            Equipment SrcEquip = Game.bag.GetEquipmentAllByGuid(m_SrcGuid);
            EquipmentType SrcType = EquipmentType.EQUIPMENT_TYPE_INVALID;
            if(SrcEquip !=null)
            {
                SrcType = SrcEquip.m_EquipmentData.equipmentType;
            }
            foreach (var e in list)
            {
                // In e_Equip, items with a build id other than -1 are left out.
                if (m_SourceType == SourceType.e_Equip && e.m_BuildId != -1)
                {
                    continue;
                }
                if (m_EquipmentType == EquipmentType.EQUIPMENT_TYPE_INVALID)//auto mode
                {
                    // When m_EquipmentType is EQUIPMENT_TYPE_INVALID and no class filter is set,
                    // every identified item is listed without CheckEquip.
                    if (m_Helper == null || m_Helper.m_class == Class.InvalidProfession)
                    {
                        if (e.identified == 0)
                        {
                            continue;
                        }
                        AddEquipmentToList(e);
                        continue;
                    }
                }

                if (e.m_EquipmentData.equipmentType == m_EquipmentType)
                {
                    // This is the same profession test as in CheckEquip, followed by the full
                    // CheckEquip rules.
                    if (m_Helper == null || m_Helper.m_class == Class.InvalidProfession || m_Helper.m_class == e.m_EquipmentData.profession || e.m_EquipmentData.profession == Class.InvalidProfession)
                    {
                        if (!CheckEquip(e, SrcType))
                        {
                            continue;
                        }
                        AddEquipmentToList(e);
                    }
                }
            }
            // The sort delegate must be set before Reposition so the grid orders rows by score.
            m_ListGridRoot.onCustomSort = (EquipmentSelectList.CompareEquipmentScore);
            // The test uses the source list, so Reposition also runs when every item was filtered
            // out.
            if (list.Count > 0)
            {
                m_ListGridRoot.Reposition();
            }
        }
        /// <summary>
        /// The row prefab needs children named Name, RuneWord, ChangedTitle, AttackChanged,
        /// DefenceChanged, CureChanged, AdditionalProperty, Checkbox and OK, plus an
        /// EquipmentInSelectList component.
        /// </summary>
        void AddEquipmentToList(Equipment e)
        {
            GameObject item = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
            item.name = "E_" + e.guid.ToString();

            UILabel label = item.transform.FindChild("Name").GetComponent<UILabel>();
            label.text = e.m_EquipmentData.name;
            label.color = Game.equipmentmgr.GetColorForQuality(e.m_EquipmentData.quality);

            label = item.transform.FindChild("RuneWord").GetComponent<UILabel>();
            label.text = string.Empty;
            // These stay at -1 unless the e_Equip branch below computes them.
            int AttackChanged = -1;
            int DefenceChanged = -1;
            int CureChanged = -1;

            // An actor guid of ulong.MaxValue means no actor and takes the worn-by branch instead.
            if (m_SourceType == SourceType.e_Equip && m_ActorGuid != UInt64.MaxValue)
            {
                ActorData actor = Game.actors.FindActor(m_ActorGuid);
                // Items more than five levels above the actor show a red warning and no stat
                // lines. Example: for an actor of level 20, an item of level 25 is compared and
                // one of level 26 is not.
                if (e.m_EquipmentData.level > actor.level + 5)
                {
                    item.transform.FindChild("ChangedTitle").gameObject.SetActive(true);
                    item.transform.FindChild("ChangedTitle").GetComponent<UILabel>().text = "等级不足";
                    item.transform.FindChild("ChangedTitle").GetComponent<UILabel>().color = Color.red;
                    item.transform.FindChild("AttackChanged").gameObject.SetActive(false);
                    item.transform.FindChild("DefenceChanged").gameObject.SetActive(false);
                    item.transform.FindChild("CureChanged").gameObject.SetActive(false);
                }
                else
                {
                    // Fills the three out values from the actor for this slot, item and build;
                    // they feed both the labels and the sort score.
                    actor.FightValueChangedAfterEquipThisEquipment(m_EquipmentSlot, e,out AttackChanged, out DefenceChanged, out CureChanged,m_BuildId);
                    item.transform.FindChild("ChangedTitle").gameObject.SetActive(true);
                    item.transform.FindChild("AttackChanged").gameObject.SetActive(true);
                    item.transform.FindChild("DefenceChanged").gameObject.SetActive(true);
                    item.transform.FindChild("CureChanged").gameObject.SetActive(true);
                    String attackRe = AttackChanged.ToString();
                    Color attckReColor;
                    String defenceRe = DefenceChanged.ToString();
                    Color defenceReColor;
                    String cureRe = CureChanged.ToString();
                    Color cureReColor;
                    // Zero and positive values get a plus sign and green, while a negative value
                    // already carries its minus sign from ToString and turns red. Example: 12
                    // shows as +12 in green, -7 as -7 in red, and 0 as +0 in green.
                    if (AttackChanged > 0)
                    {
                        attackRe = "攻击+" + attackRe;
                        attckReColor = Color.green;
                    }
                    else if (AttackChanged == 0)
                    {
                        attackRe = "攻击+" + attackRe;
                        attckReColor = Color.green;
                    }
                    else
                    {
                        attackRe = "攻击" + attackRe;
                        attckReColor = Color.red;
                    }
                    if (DefenceChanged > 0)
                    {
                        defenceRe = "坚韧+" + defenceRe;
                        defenceReColor = Color.green;
                    }
                    else if (DefenceChanged == 0)
                    {
                        defenceRe = "坚韧+" + defenceRe;
                        defenceReColor = Color.green;
                    }
                    else
                    {
                        defenceRe = "坚韧" + defenceRe;
                        defenceReColor = Color.red;
                    }
                    if (CureChanged > 0)
                    {
                        cureRe = "治疗+" + cureRe;
                        cureReColor = Color.green;
                    }
                    else if (CureChanged == 0)
                    {
                        cureRe = "治疗+" + cureRe;
                        cureReColor = Color.green;
                    }
                    else
                    {
                        cureRe = "治疗" + cureRe;
                        cureReColor = Color.red;
                    }
                    item.transform.FindChild("ChangedTitle").GetComponent<UILabel>().text = "装备后:";
                    item.transform.FindChild("ChangedTitle").GetComponent<UILabel>().color = Color.white;
                    item.transform.FindChild("AttackChanged").GetComponent<UILabel>().text = attackRe;
                    item.transform.FindChild("AttackChanged").GetComponent<UILabel>().color = attckReColor;
                    item.transform.FindChild("DefenceChanged").GetComponent<UILabel>().text = defenceRe;
                    item.transform.FindChild("DefenceChanged").GetComponent<UILabel>().color = defenceReColor;
                    item.transform.FindChild("CureChanged").GetComponent<UILabel>().text = cureRe;
                    item.transform.FindChild("CureChanged").GetComponent<UILabel>().color = cureReColor;
                }
            }
            else
            {
                item.transform.FindChild("AttackChanged").gameObject.SetActive(false);
                item.transform.FindChild("DefenceChanged").gameObject.SetActive(false);
                item.transform.FindChild("CureChanged").gameObject.SetActive(false);
                // Outside e_Equip the title names the actor wearing the item, coloured by
                // profession; if that actor is not found, the title stays visible in white with
                // the prefab's text.
                if (e.IsEquipedToActor())
                {
                    item.transform.FindChild("ChangedTitle").gameObject.SetActive(true);
                    item.transform.FindChild("ChangedTitle").GetComponent<UILabel>().color = Color.white;
                    ActorData actor = Game.actors.FindActor(e.m_EquipedToActor);
                    if (actor != null)
                    {
                        item.transform.FindChild("ChangedTitle").GetComponent<UILabel>().text = "装备于" + actor.name;
                        item.transform.FindChild("ChangedTitle").GetComponent<UILabel>().color = Game.equipmentmgr.GetColorForProfession(actor.profession);
                    }
                }
                else
                {
                    item.transform.FindChild("ChangedTitle").gameObject.SetActive(false);
                }
            }

            // Counts random and attached properties whose type is not INVALID; e.g. two valid
            // random entries and one valid attached entry show 3.
            int AdditionalProperty = 0;
            foreach (var rp in e.random)
            {
                if (rp.type != Beltefen.PropertyType.INVALID)
                {
                    AdditionalProperty++;
                }
            }
            foreach (var ap in e.attach)
            {
                if (ap.type != Beltefen.PropertyType.INVALID)
                {
                    AdditionalProperty++;
                }
            }
            item.transform.FindChild("AdditionalProperty").GetComponent<UILabel>().text = AdditionalProperty.ToString();

            GameObject checkmark = item.transform.FindChild("Checkbox").gameObject;
            GameObject OkButton = item.transform.FindChild("OK").gameObject;
            if (m_Mode == "single")
            {
                OkButton.SetActive(true);
                checkmark.SetActive(false);
            }
            else
            {
                OkButton.SetActive(false);
                checkmark.SetActive(true);
            }

            EquipmentInSelectList temp = item.GetComponent<EquipmentInSelectList>();
            temp.m_Guid = e.guid;
            temp.m_Mode = m_Mode;
            temp.m_Parent = this;
            // Example: changes of +10, -4 and 0 give a score of 6. Outside the compared e_Equip
            // path all three stay -1, so every row scores -3 and CompareEquipmentScore treats all
            // rows as equal.
            temp.m_Score = AttackChanged + DefenceChanged + CureChanged;

            temp.OnSetEquip(e);
        }

        /// <summary>
        /// Only logs; this class sends no multi-pick result.
        /// </summary>
        public void OnOkClicked()
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "OnOkClicked, not supported!!!");
            return;
        }

        public void OnCancelClicked()
        {
            // Subscribers hear about the close before the panel is closed.
            if (OnCloseClicked != null)
            {
                OnCloseClicked();
            }
            UiManager uimanager = Global.GetUiManager();
            uimanager.ClosePanel(UI_NAME.EQUIPMENT_SELECTOR);
        }
        /// <summary>
        /// Forwards the guid with m_CurSlot; the panel stays open and the handler stays subscribed.
        /// </summary>
        public void OnEquipmentInSelectListClicked(ulong guid)
        {

            if (OnSelectItemClieked != null)
            {
                OnSelectItemClieked(guid, m_CurSlot);
            }
        }

        public void OnEquipmentCompareClicked(ulong guid)
        {
            // Compares the item against the actor and slot stored by SetFilter.
            Equipment equipTemp = Game.bag.GetEquipmentAllByGuid(guid);
            EquipmentCompare comp = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_COMPARE, false).GetComponent<EquipmentCompare>();
            comp.SetUpCompareOnly(equipTemp, m_ActorGuid, m_EquipmentSlot);
        }

        public void OnFunctionClick(CommonDefine.eFunctionType type)
        {
            // Clicking the current tab does nothing. Another tab rebuilds only the rows, since
            // UpdatePanel(false) keeps the tab counts.
            if (type != m_Curtype)
            {
                m_Curtype = type;
                UpdatePanel(false);
                ShowContent();
            }
        }
        /// <summary>
        /// Higher scores come first: returning -1 when i1 scores higher puts it ahead, e.g. 6
        /// before -3, and equal scores return 0.
        /// </summary>
        public static int CompareEquipmentScore(Transform i1, Transform i2)
        {
            EquipmentInSelectList st1 = i1.GetComponent<EquipmentInSelectList>();
            EquipmentInSelectList st2 = i2.GetComponent<EquipmentInSelectList>();
            if (st1.m_Score == st2.m_Score)
            {
                return 0;
            }
            else if (st1.m_Score > st2.m_Score)
            {
                return -1;
            }
            return 1;
        }
    }
}
