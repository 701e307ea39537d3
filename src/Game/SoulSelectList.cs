/*
 * Lists glyphs in a selectable grid and acts on the player's choice, either by sending a request
 * at once or by counting check marks until OK is pressed. Each OnShowTo* entry point records the
 * mode, target actor and slot, clears the grid and fills it through AddSoulDataToList. That method
 * stamps each row's SoulInSelectedList with the current mode and this list as parent. Row clicks
 * come back through OnSoulInSelectListClicked: equip mode sends an EquipGlyph message and closes
 * the panel. Selection modes go through OnItemSelected, which counts checked rows against
 * m_MaxCount and locks the rest. OnOkClicked turns the checked rows into step-up or level-up
 * requests.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game {
    public class SoulSelectList : MonoBehaviour {
        /// <summary>
        /// Stored in m_curType and copied onto each row. The three e_to_* modes hide OK and show
        /// Cancel; the other modes show OK.
        /// </summary>
        public enum SelectType {
            e_invalid = -1,
            e_step_up,
            e_to_equip,
            e_to_compose,
            e_to_step_up,
            e_level_up,
        }
        public UIGrid m_ListGridRoot;
        public GameObject m_ListItemPrefab;
        public UIWidget m_BtnOk;
        public UIWidget m_BtnCancle;

        /// <summary>
        /// Selection limit and current checked count used by OnItemSelected; each entry point that
        /// fills the grid sets the limit to one.
        /// </summary>
        private int m_MaxCount;
        private int m_CurrentCount;
    
        private SelectType m_curType = SelectType.e_invalid;
        /// <summary>
        /// ulong.MaxValue means no actor; OnDisable restores it.
        /// </summary>
        private ulong m_curActor = ulong.MaxValue;
        /// <summary>
        /// Flat slot number (set * 4 + slot) sent in EquipGlyph; -1 outside equip mode.
        /// </summary>
        private int m_CurEquipToSlot = -1;
        private Soul m_curSoul = null;
    
        private bool m_isDirty = false;


        /// <summary>
        /// Only ever grows, so row names get a suffix that stays distinct across rebuilds.
        /// </summary>
        private int m_count;

        void Start() {
        }

        void Update() {
        }
        void OnDestroy() {
        }
        void OnEnable() {
        }

        void OnDisable() {
            m_curActor = ulong.MaxValue;
        }

        public void OnSoulInSelectListClicked(SoulInSelectedList item) {
        
            if(item.m_curType == SelectType.e_to_equip) {
                // Equip

                Dictionary<int, Glyph> glyphs = Game.glyphs.GetGlyphList();
                ActorData actor = Game.actors.FindActor(m_curActor);
                if(actor != null) {
                    // The glyph key packs the actor's profession into the upper 16 bits and the
                    // row's config id into the lower bits. For example, profession 2 and config id
                    // 105 give 131072 | 105 = 131177.
                    int index = ((int)actor.profession << 16 | item.m_cfgId);
                    // Only a key present in the owned glyph list is sent for equipping; in both
                    // branches the panel is closed afterwards.
                    if(glyphs.ContainsKey(index)) {
                        Beltefen.EquipGlyph data = new Beltefen.EquipGlyph();
                        data.index = index;
                        data.actor_guid = m_curActor;
                        data.slot = m_CurEquipToSlot;                    
                        Game.network.Send(data);       

                        OnCancelClicked();
                        return;
                    }
                    else {
                        OnCancelClicked();
                        Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "invalid glyph uindex!");
                        return;
                    }
                }
            } else if(item.m_curType == SelectType.e_to_compose || item.m_curType == SelectType.e_to_step_up) {
                // Compose   
            } else {
                // Selection modes only count the check here; nothing is sent until OK.
                OnItemSelected(item.m_CheckMark.value, item.m_Guid);
            }

        
        }
        public void OnShowToEquip(ulong actorGuid, List<GlyphData> soulList,
            Beltefen.Class profession, int nSlot) {

            // The panel is shown even for an empty list, but then the mode, actor and slot from
            // the previous call stay in place.
            gameObject.SetActive(true);
            if(soulList.Count <= 0)
                return;

            m_curActor = actorGuid;
            // The mode must be set before rows are added, because AddSoulDataToList copies it onto
            // each row and chooses the buttons from it.
            m_curType = SelectType.e_to_equip;
            m_CurEquipToSlot = nSlot;

            while(m_ListGridRoot.transform.childCount > 0) {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);            
            }
            m_ListGridRoot.transform.DetachChildren();
            List<Transform> itemlist = m_ListGridRoot.GetChildList();
            itemlist.Clear();       
        
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "Soul Start!!");        
        
            foreach(GlyphData data in soulList) {
                // Owned glyphs show their own level in full colour; the rest show level 1, greyed
                // out.
                Glyph glyph = Game.glyphs.GetGlyph(data.id);
                if(glyph != null) {
                    AddSoulDataToList(data, glyph.level, true, profession);
                }
                else {
                    AddSoulDataToList(data, 1, false, profession);
                }
            }
            m_MaxCount = 1;
            m_CurrentCount = 0;
            m_ListGridRoot.Reposition();
        }

        public void OnShowToCompose(List<Item> partList) {
            gameObject.SetActive(true);
            if(partList.Count <= 0)
                return;

            m_curActor = ulong.MaxValue;
            m_curType = SelectType.e_to_compose;
            m_CurEquipToSlot = -1;

            while(m_ListGridRoot.transform.childCount > 0) {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);            
            }
            m_ListGridRoot.transform.DetachChildren();
            List<Transform> itemlist = m_ListGridRoot.GetChildList();
            itemlist.Clear();       
        
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "Soul Start!!");        
        
            for(int i = 0; i < partList.Count; ++i) {
                // Each part item points at its glyph config through extra_data_id. The rows use
                // the default arguments, so they show level 0, greyed, with the fixed profession
                // and skill text.
                GlyphData data = Game.soulmgr.GetGlyphData(partList[i].data.extra_data_id);
                AddSoulDataToList(data);
            }
            m_MaxCount = 1;
            m_CurrentCount = 0;
            m_ListGridRoot.Reposition();
        }

        public void OnShowToStepUp(List<Item> souls) {

            // An empty list leaves the previous mode and rows untouched.
            if(souls.Count <= 0)
                return;
        
            m_CurrentCount = 0;
            m_curType = SelectType.e_to_step_up;

            while(m_ListGridRoot.transform.childCount > 0) {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);            
            }
            m_ListGridRoot.transform.DetachChildren();
            List<Transform> itemlist = m_ListGridRoot.GetChildList();
            itemlist.Clear();
        
            m_MaxCount = 1;
            m_CurrentCount = 0;
            m_ListGridRoot.Reposition();
        }

        public void OnShowSoulMaterail(Soul srcSoul, Dictionary<int, Glyph> souls, SelectType type) {
        }

        private void AddSoulDataToList(GlyphData data,
            int level = 0, bool unlocked = false, Beltefen.Class profession = Beltefen.Class.InvalidProfession) {
            // Null config data adds no row and does not advance m_count.
            if(data == null) {
                return;
            }
        
            m_count = m_count + 1;
            GameObject item = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
            // For example, config id 105 added as the third row ever gets the name I_105_3.
            item.name = "I_" + data.id.ToString() + "_" + m_count.ToString();
            item.transform.FindChild("Frame").GetComponent<UISprite>().spriteName = Game.soulmgr.GetFrameName(
                data.id);
            UISprite icon = item.transform.FindChild("Icon").GetComponent<UISprite>();
            icon.spriteName = data.icon;
            if(!unlocked) {
                item.transform.FindChild("Icon").GetComponent<UISprite>().SetGray();
            }
            else {
                icon.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }
            item.transform.FindChild("Name").GetComponent<UILabel>().text = data.name;
            item.transform.FindChild("Lv").GetComponent<UILabel>().text = level.ToString();
            // The profession also serves as the index into data.skill, so the skill shown depends
            // on the class. If the skill id resolves to nothing, the Skill label keeps whatever
            // text the prefab had.
            if(profession != Beltefen.Class.InvalidProfession) {
                item.transform.FindChild("Profession").GetComponent<UILabel>().text =
                    Game.staticactormgr.GetNameByProfession(profession);
                int skillId = data.skill[(int)profession];
                Skill skill = Game.skillmgr.GetSkill(skillId);
                if(skill != null) {
                    item.transform.FindChild("Skill").GetComponent<UILabel>().text = skill.m_Name;
                }
            }
            else {
                item.transform.FindChild("Profession").GetComponent<UILabel>().text = "未知";
                item.transform.FindChild("Skill").GetComponent<UILabel>().text = "未知";
            }
            SoulInSelectedList soulInSelected = item.transform.GetComponent<SoulInSelectedList>();
            soulInSelected.m_cfgId = data.id;
            soulInSelected.m_Parent = this;
            soulInSelected.m_CheckMark.value = false;
            soulInSelected.m_unlocked = unlocked;
            // In the three e_to_* modes a row click acts at once, so OK is hidden and only Cancel
            // is offered. The other modes need OK to submit the checked rows.
            if(m_curType == SelectType.e_to_compose || m_curType == SelectType.e_to_equip ||
                m_curType == SelectType.e_to_step_up) {
                soulInSelected.m_curType = m_curType;
                m_BtnOk.gameObject.SetActive(false);
                m_BtnCancle .gameObject.SetActive(true);
            }
            else {
                soulInSelected.m_curType = m_curType;
                m_BtnOk.gameObject.SetActive(true);
                m_BtnCancle.gameObject.SetActive(false);
            }
        }

        public string GetProfessionString(int profession) {
            // Maps the four listed classes to a usage suffix; any other value yields an empty
            // string.
            switch((Beltefen.Class)profession) {
            case Beltefen.Class.Barbarian:
                return "(野蛮人使用)";        
            case Beltefen.Class.Sorceress:
                return "(秘法师使用)";                
            case Beltefen.Class.Monk:
                return "(武僧使用)";                
            case Beltefen.Class.Hunter:
                return "(猎魔人使用)";                
            default:
                return string.Empty;
            }        
        }

        public void OnOkClicked() {
            if(m_curType == SelectType.e_step_up) {
                // Step-up collects the guids of the checked rows as material for the current soul.
                List<ulong> soulGuidList = new List<ulong>();
                List<Transform> itemlist = m_ListGridRoot.GetChildList();
                foreach(Transform child in itemlist) {
                    SoulInSelectedList selected = child.GetComponent<SoulInSelectedList>();
                    if(selected.m_CheckMark.value) {
                        soulGuidList.Add(selected.m_Guid);                        
                    }
                }

                // Fewer checked rows than the limit aborts with a notice; with the limit of one,
                // this means nothing was checked.
                if(soulGuidList.Count < m_MaxCount) {
                    string noticeStr = "魂魄数量不足,融合失败！";
                    Global.GetMainUi().SendNotifyMessage(noticeStr);
                    return;
                }
                else if(m_curSoul != null) {
                    Beltefen.SoulStepUp data = new Beltefen.SoulStepUp();
                    data.soul_guid = m_curSoul.guid;
                    foreach(ulong soulguid in soulGuidList) {
                        data.guid.Add(soulguid);                        
                    }
                    // An owner guid of ulong.MaxValue is treated as not worn, the same value
                    // m_curActor uses for no actor.
                    if(m_curSoul.owner_guid != ulong.MaxValue) {
                        data.is_equiped = true;
                    }
                    else {
                        data.is_equiped = false;                        
                    }
                    Game.network.Send(data);       
                    OnCancelClicked();
                    return;
                }
                // Reached only when enough rows are checked but no current soul is set.
                if(soulGuidList.Count <= 0) {
                    string noticeStr = "请选择一个魂魄！";
                    Global.GetMainUi().SendNotifyMessage(noticeStr);
                }
            }
            else if(m_curType == SelectType.e_level_up) {
                // For level-up, the checked rows' guids become the material list of a GlyphLevelUp
                // keyed by the current soul's config index.
                List<ulong> partGuidList = new List<ulong>();
                List<Transform> itemlist = m_ListGridRoot.GetChildList();
                foreach(Transform child in itemlist) {
                    SoulInSelectedList selected = child.GetComponent<SoulInSelectedList>();
                    if(selected.m_CheckMark.value) {
                        partGuidList.Add(selected.m_Guid);
                    }
                }
                if(partGuidList.Count <= 0) {
                    string noticeStr = "请选择一个魂魄！";
                    Global.GetMainUi().SendNotifyMessage(noticeStr);
                }
                if(m_curSoul != null) {
                    Beltefen.GlyphLevelUp data = new Beltefen.GlyphLevelUp();
                    data.index = m_curSoul.config_index;
                    foreach(ulong partGuid in partGuidList) {
                        data.guid.Add(partGuid);                        
                    }
                    Game.network.Send(data);
                    OnCancelClicked();
                    return;
                }   
            }  
        }
    
        public void OnCancelClicked() {
            Global.GetUiManager().ClosePanel(UI_NAME.SOUL_SELECTOR);
        }
    
        void EnableAll(bool enable) {
            List<Transform> itemlist = m_ListGridRoot.GetChildList();
            foreach(Transform child in itemlist) {
                SoulInSelectedList selected = child.GetComponent<SoulInSelectedList>();
              
                // Locking hides only unchecked marks, so checked rows stay visible and can still
                // be unchecked; unlocking shows every mark again.
                if(!enable) {
                    if(!selected.m_CheckMark.value) {
                        selected.m_CheckMark.enabled = false;
                        selected.m_CheckMark.gameObject.SetActive(false);                        
                    }
                } else {
                    selected.m_CheckMark.enabled = true;
                    selected.m_CheckMark.gameObject.SetActive(true);
                }
            }
        }
    
        /// <summary>
        /// With m_MaxCount at 1, checking a row raises the count to 1 and locks the others.
        /// Unchecking it finds the count equal to the limit, unlocks all rows, then drops the count
        /// to 0. The equality test must run before the decrement, otherwise the rows would not be
        /// unlocked.
        /// </summary>
        public void OnItemSelected(bool selected, ulong guid) {
            if(selected) {
                ++m_CurrentCount;
                if(m_CurrentCount >= m_MaxCount) {
                    EnableAll(false);
                }
            } else {
                if(m_CurrentCount == m_MaxCount) {
                    EnableAll(true);
                }
                --m_CurrentCount; 
            }
        }
    }
}
