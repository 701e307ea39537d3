/*
 * Shows the glyph collection as a grid of rows and turns a click on a glyph into either an unlock
 * notice or the glyph tips panel. Each row is a SoulGroup fed five glyph config entries from
 * Game.soulmgr. OnShow rebuilds the grid from scratch. It runs when the panel is enabled, when the
 * soul set update handler fires, and on the next Update after OnSoulUpdate marks the panel dirty.
 * SetActor stores the actor that ClickedGlyph later passes to the tips panel; with no actor set,
 * the tips open without a profession or owner.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game {
    public class SoulPanel : MonoBehaviour {

        
        public UIGrid m_ListGridRoot;
        public GameObject m_ListItemPrefab;
        /// <summary>
        /// Set by OnSoulUpdate and cleared in Update, so several soul changes within one frame cost
        /// a single rebuild.
        /// </summary>
        private bool m_isDirty = false;

        private MainSceneManager m_MainSceneManager = null;
        private UiManager m_UIManager = null;
        /// <summary>
        /// Optional; when null, ClickedGlyph opens the tips for no particular actor.
        /// </summary>
        private ActorData m_curActor = null;
   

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
            OnShow();       
        }

        void OnDisable() {
        
        }



        void OnSoulSetUpdate() {
            OnShow();
        }

        public void OnSoulUpdate(bool isAdd, Glyph glyph) {
            m_isDirty = true;
        }

        void Update() {
            if(m_isDirty) {
                OnShow();
                m_isDirty = false;
            }
        }

        public void OnCloseClicked() {
            m_UIManager.ClosePanel(UI_NAME.SOUL_PANEL);
        }

        public void SetActor(ActorData curActor) {
            m_curActor = curActor;
        }

        public void OnShow() {
        
            // Each pass removes child 0 from the grid, and the loop ends only because childCount
            // drops every time.
            while (m_ListGridRoot.transform.childCount > 0) {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);            
            }
            m_ListGridRoot.transform.DetachChildren();     
            List<Transform> itemlist = m_ListGridRoot.GetChildList();
            itemlist.Clear();       
        
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "Soul Start!!");        
        
            Dictionary<int, GlyphData> dataList = Game.soulmgr.GetGlyphsData();

            List<GlyphData> data = new List<GlyphData>();
            foreach(var kv in dataList) {
                if(kv.Value == null)
                    continue;
                data.Add(kv.Value);            
                // Entries are batched in fives. With keys 1 to 5 all non-null, the fifth iteration
                // creates row I_5 holding those five entries, then empties the buffer for the next
                // batch.
                if(data.Count == 5) {
                    GameObject item = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
                    item.name = "I_" + kv.Key.ToString();
                    SoulGroup soulGroup = item.transform.GetComponent<SoulGroup>();
                    if(soulGroup != null) {
                        soulGroup.SetSoulGroup(data);
                        // Rows are recreated on every rebuild, so each new row gets its own
                        // subscription.
                        soulGroup.OnGlyphIndexClieked += ClickedGlyph;
                    }
                    data.Clear();
                }
            }
            m_ListGridRoot.Reposition();
        }

        public GameObject GetFirstEnabledGlyph() {
            List<Transform> itemlist = m_ListGridRoot.GetChildList();
            foreach(Transform child in itemlist) {
                SoulGroup soulGroup = child.GetComponent<SoulGroup>();
                GameObject soul = soulGroup.GetFirstEnabledSoul();
                if(soul != null)
                    return soul;
            }
            return null;
        }

        public void ClickedGlyph(int glypgid) {
            Glyph curSoul = Game.glyphs.GetGlyph(glypgid);
            // The player owns no glyph with this id. The code looks up its config, follows that
            // config's item to the extra_data_id glyph data, and shows a notice built around that
            // data's source instead of the tips.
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
        
            UiManager uiManager = Global.GetUiManager();
            GlyphTips glyphTips = uiManager.OpenPanel(UI_NAME.GLYPH_TIPS).GetComponent<GlyphTips>();        
            if(glyphTips != null) {
                // Without an actor, the tips get an invalid profession, ulong.MaxValue as the
                // owner guid, and false for the last flag.
                if(m_curActor == null) {
                    glyphTips.ShowTips(curSoul, Beltefen.Class.InvalidProfession, ulong.MaxValue, -1, false);
                }
                else {
                    glyphTips.ShowTips(curSoul, m_curActor.profession, m_curActor.guid, -1, true);
                }
            }
        }
    }
}
