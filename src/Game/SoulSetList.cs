/*
 * Shows one soul set of the current actor as four SkillSelectItem rows, one per set slot, and
 * routes their clicks to glyph tips, unlock notices or equip requests. SetCurrentActor takes the
 * actor from either the hyper store or the regular actor store, stores the set id and builds the
 * rows through OnShow. While enabled, the panel listens to glyph and actor events. A soul set
 * update rebuilds at once. Soul changes and soul list index changes only mark the panel dirty, so
 * Update rebuilds once on the next frame.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game {
    public class SoulSetList : MonoBehaviour {
        public UIGrid m_ListGridRoot;
        public GameObject m_ListItemPrefab;

        /// <summary>
        /// Null until SetCurrentActor finds an actor; OnShow, ClickedGlyph and ActiveGlyph each
        /// stop when it is null.
        /// </summary>
        public ActorData m_CurActor;

        private SoulSet m_curActivedItem = null;
        private SoulSelectList m_SoulSelector = null;
        private bool m_isDirty = false;
        /// <summary>
        /// Set id used both to fetch the SoulSet and as the base of flat slots (m_curGlyphSet * 4 +
        /// index).
        /// </summary>
        public int m_curGlyphSet;
        public UILabel m_curSetName;
    

        private MainSceneManager m_MainSceneManager = null;
        private UiManager m_UIManager = null;

        private int[] m_Glyphid = new int[4];
    
        void Awake() {
            m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();
            m_UIManager = Global.GetUiManager();
        }
    
        void Start() {        
        
        }

        void OnDestroy() {

        }
        void InitData() {
        
        
        }

        void OnEnable() {
            // Handlers added here are removed in OnDisable, so re-enabling does not stack
            // duplicates and a hidden panel receives no events.
            Game.glyphs.onSoulSetUpdate += OnSoulSetUpdate;        
            Game.glyphs.onSoulUpdate += OnSoulUpdate;        
            Game.actors.OnActorDataChange += OnActorDataChange;
            // Opening the panel clears the glyph manager's new-soul marks.
            Game.glyphs.ClearNewSouls();
        }

        void OnDisable() {
            Game.glyphs.onSoulSetUpdate -= OnSoulSetUpdate;    
            Game.glyphs.onSoulUpdate -= OnSoulUpdate;            
            Game.actors.OnActorDataChange -= OnActorDataChange;            

        }

        void OnSoulSetUpdate() {
            OnShow();
        }

        public void OnSoulUpdate(bool isAdd, Glyph glyph) {
            m_isDirty = true;
        }
        /// <summary>
        /// Only soul list index changes count. The guid is not compared, so such a change on any
        /// actor marks the panel dirty.
        /// </summary>
        void OnActorDataChange(ulong guid, ActorManager.ACTOR_DATA_CHANGE_TYPE type, int value, int oldValue) {
            if(type == ActorManager.ACTOR_DATA_CHANGE_TYPE.SOUL_LIST_INDEX) {
                m_isDirty = true;
            }
        }

        void Update() {
            if(m_isDirty) {
                OnShow();
                m_isDirty = false;
            }
        }
    
        public void OnCloseClicked() {
            gameObject.SetActive(false);
        }

        void OnShow() {
            if(m_CurActor == null) {
                return;
            }
            gameObject.SetActive(true);
            // Rows are rebuilt from scratch each time, so the click handlers attached below belong
            // to fresh rows.
            while(m_ListGridRoot.transform.childCount > 0) {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);            
            }
            m_ListGridRoot.transform.DetachChildren();     
            List<Transform> itemlist = m_ListGridRoot.GetChildList();
            itemlist.Clear();       
        
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "Soul Start!!");        
        
            // m_CurActor is set here; OnShow returns early if it is null.
            SoulSet data = Game.SoulSetmgr.GetSoulSet(m_curGlyphSet, m_CurActor.profession);
            // The SoulSet for this set id and profession supplies the title and, for each slot i,
            // skill_group[i] and icon[i].
            m_curSetName.text = data.name;
            for(int i = 0; i < 4; ++i) {
                GameObject item = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
                item.name = "I_" + i.ToString();
                SkillSelectItem skillItem = item.transform.GetComponent<SkillSelectItem>();
                if(skillItem != null) {
                    skillItem.SetFiter(data.skill_group[i], data.icon[i], -1,
                        SkillSelectItem.FILTER_PER.PER_CUSTOME, m_CurActor);
                    skillItem.OnGlyphIndexClieked += ClickedGlyph;
                    skillItem.OnActiveGlyphClieked += ActiveGlyph;
                }
            }
            m_ListGridRoot.Reposition();
        }
    
        public void ClickedGlyph(int skillid, int index, int glypgid) {
        
            if(m_CurActor == null) {
                Game.GameLogError("no select actor");
                return;
            }

            Glyph curSoul = Game.glyphs.GetGlyph(glypgid);

            // For an unowned glyph, shows where it is unlocked instead of the tips, found through
            // its config's item and that item's extra_data_id.
            if(curSoul == null) {
                GlyphData curSoulData = Game.soulmgr.GetGlyphData(glypgid);
                if(curSoulData == null) {
                    return;
                }
                ItemData item = Game.itemmgr.GetItemData(curSoulData.item_index);
                GlyphData soulData = Game.soulmgr.GetGlyphData(item.extra_data_id);
                string noticeStr = "首次击杀[ffff00]" + soulData.source + "[-]就可解锁！";
                Global.GetMainUi().SendNotifyMessage(noticeStr, Color.white, 2f, 0f);
                return;
            }

            GlyphTips glyphTips = m_UIManager.OpenPanel(UI_NAME.GLYPH_TIPS).GetComponent<GlyphTips>();
        
            if(glyphTips != null) {
                // For example, set 1 with slot index 2 gives flat slot 6.
                glyphTips.ShowTips(curSoul, m_CurActor.profession, m_CurActor.guid, m_curGlyphSet * 4 + index, true);
            }
        }

        public void ActiveGlyph(int skill_id, int index, int glypgid) {
            if(m_CurActor == null) {
                Game.GameLogError("no select actor");
                return;
            }
            
            // Same flat slot rule as the tips; the glyph id itself goes into the message's index
            // field.
            int nSlot = m_curGlyphSet * 4 + index;
        
            // 再装上这个魂魄
            Beltefen.EquipGlyph data = new Beltefen.EquipGlyph();
            data.index = glypgid;
            data.actor_guid = m_CurActor.guid;
            data.slot = nSlot;
            Game.network.Send(data);       
        }

        /// <summary>
        /// If the lookup fails, the panel stays active with m_CurActor null and the set id
        /// unchanged, so no rows are built.
        /// </summary>
        public void SetCurrentActor(int glyphSetId, ulong guid, bool isHyper) {
            gameObject.SetActive(true);
            if(isHyper) {
                m_CurActor = Game.hyper.GetActor(guid);
                if(m_CurActor == null) {
                    return;
                }
            }
            else { 
                m_CurActor = Game.actors.FindActor(guid);
                if(m_CurActor == null) {
                    return;
                }
            }
            // The set id must be stored before OnShow, which reads it to fetch the set.
            m_curGlyphSet = glyphSetId;
            OnShow();
        }
    }
}
