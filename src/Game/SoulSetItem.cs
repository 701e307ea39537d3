/*
 * One entry of a soul set, identified by m_BuildId, whose buttons send set and glyph requests for
 * the actor held by its parent SoulSetList. Each set owns four glyph slots numbered m_BuildId * 4
 * + slot, so set 2, slot 3 is slot 11 in every message and tips call. The activation buttons send
 * SoulSetOperate. The slot and change buttons go through OnEquipSoul, which resolves the set's
 * skill for that slot, gathers matching glyph configs and hands them to the soul selector panel.
 * The skill buttons open the skill tips panel and look up the skill in their slot.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game {
    public class SoulSetItem : MonoBehaviour {
        public UIWidget m_Active;
        public UIWidget m_Activd;
        public int m_BuildId;
        /// <summary>
        /// Supplies m_CurActor, which the handlers read for the actor's guid and profession.
        /// </summary>
        public SoulSetList m_Parrent;
        void Start() {
        }

        void Update() {
        }

        /// <summary>
        /// Sends this set id and the actor guid with active set to true; OnUnActiveClicked sends
        /// the same fields with false.
        /// </summary>
        public void OnActiveClicked() {
            Beltefen.SoulSetOperate d = new Beltefen.SoulSetOperate();
            d.actor_guid = m_Parrent.m_CurActor.guid;
            d.soul_set_id = m_BuildId;
            d.active = true;
            Game.network.Send(d);            
        }

        public void OnUnActiveClicked() {
            Beltefen.SoulSetOperate d = new Beltefen.SoulSetOperate();
            d.actor_guid = m_Parrent.m_CurActor.guid;
            d.soul_set_id = m_BuildId;
            d.active = false;
            Game.network.Send(d);
        }

        /// <summary>
        /// Without an actor, nothing happens. If the glyph lookup returns nothing, the slot goes
        /// straight to the equip selector; otherwise the tips open for flat slot m_BuildId * 4 + 0.
        /// </summary>
        public void OnSoul1Click() {
            if(m_Parrent.m_CurActor == null)
                return;

            int index = 0;
            Glyph curSoul = Game.glyphs.GetGlyph(index);
        
            if(curSoul == null) {
                OnEquipSoul(0);
            }
            else {
                UiManager uiManager = Global.GetUiManager();
                GlyphTips glyphTips = uiManager.OpenPanel(UI_NAME.GLYPH_TIPS).GetComponent<GlyphTips>(); 
                if(glyphTips != null) {
                    int glyphNth = m_BuildId * 4;
                    glyphTips.ShowTips(curSoul, m_Parrent.m_CurActor.profession, m_Parrent.m_CurActor.guid,
                        glyphNth, true);
                }            
            }        
        }

        /// <summary>
        /// Same pattern as OnSoul1Click for slot 1, giving flat slot m_BuildId * 4 + 1; the next
        /// two handlers cover slots 2 and 3.
        /// </summary>
        public void OnSoul2Click() {
            if(m_Parrent.m_CurActor == null)
                return;
            int index = 0;
            Glyph curSoul = Game.glyphs.GetGlyph(index);
        
            if(curSoul == null) {
                OnEquipSoul(1);
            }
            else {
                UiManager uiManager = Global.GetUiManager();
                GlyphTips glyphTips = uiManager.OpenPanel(UI_NAME.GLYPH_TIPS).GetComponent<GlyphTips>();        
                if(glyphTips != null) {
                    int glyphNth = m_BuildId * 4 + 1;
                    glyphTips.ShowTips(curSoul, m_Parrent.m_CurActor.profession, m_Parrent.m_CurActor.guid,
                        glyphNth, true);
                }            
            }        
        }

        public void OnSoul3Click() {
            if(m_Parrent.m_CurActor == null)
                return;
            int index = 0;
            Glyph curSoul = Game.glyphs.GetGlyph(index);
        
            if(curSoul == null) {
                OnEquipSoul(2);
            }
            else {
                UiManager uiManager = Global.GetUiManager();
                GlyphTips glyphTips = uiManager.OpenPanel(UI_NAME.GLYPH_TIPS).GetComponent<GlyphTips>();        
                if(glyphTips != null) {
                    int glyphNth = m_BuildId * 4 + 2;
                    glyphTips.ShowTips(curSoul, m_Parrent.m_CurActor.profession, m_Parrent.m_CurActor.guid,
                        glyphNth, true);
                }            
            }        
        }

        public void OnSoul4Click() {
            if(m_Parrent.m_CurActor == null)
                return;
            int index = 0;
            Glyph curSoul = Game.glyphs.GetGlyph(index);
        
            if(curSoul == null) {
                OnEquipSoul(3);
            }
            else {
                UiManager uiManager = Global.GetUiManager();
                GlyphTips glyphTips = uiManager.OpenPanel(UI_NAME.GLYPH_TIPS).GetComponent<GlyphTips>();        
                if(glyphTips != null) {
                    int glyphNth = m_BuildId * 4 + 3;
                    glyphTips.ShowTips(curSoul, m_Parrent.m_CurActor.profession, m_Parrent.m_CurActor.guid,
                        glyphNth, true);
                }            
            }        
        }

        /// <summary>
        /// Takes a slot from 0 to 3 within this set. data.skill_group[slot] names the skill, and
        /// only glyph configs for that skill and the set's profession are offered.
        /// </summary>
        public void OnEquipSoul(int slot) {
            if(m_Parrent.m_CurActor == null)
                return;
            MainSceneManager mainscenemgr = Camera.main.GetComponent<MainSceneManager>();
            SoulSet data = Game.SoulSetmgr.GetSoulSet(m_BuildId, m_Parrent.m_CurActor.profession);
            Skill skill = Game.skillmgr.GetSkill(data.skill_group[slot]);
            List<GlyphData> glyphList = Game.soulmgr.GetGlyphListBySkillId(skill.m_Id,
                (Beltefen.Class)data.profession);
            SoulSelectList list = Global.GetUiManager().OpenPanel(UI_NAME.SOUL_SELECTOR).GetComponent<SoulSelectList>();
            if(list != null) {
                // For example, m_BuildId 1 and slot 2 give flat slot 6, which OnShowToEquip stores
                // and later sends in EquipGlyph.
                int nSlot = m_BuildId * 4 + slot;
                list.OnShowToEquip(m_Parrent.m_CurActor.guid, glyphList,
                    m_Parrent.m_CurActor.profession, nSlot);

            }
        }

        /// <summary>
        /// Sends the glyph index and the flat slot to unequip; slot is 0 to 3 within this set.
        /// </summary>
        public void OnUnEquipSoul(int slot, int index) {
            Beltefen.UnEquipGlyph data = new Beltefen.UnEquipGlyph();
            data.index = index;
            data.actor_guid = m_Parrent.m_CurActor.guid;
            data.slot = m_BuildId * 4 + slot;
            Game.network.Send(data);
        }


        /// <summary>
        /// The change buttons skip the glyph lookup and open the selector directly for their slot.
        /// </summary>
        public void OnChange1Click() {
            OnEquipSoul(0);        
        }

        public void OnChange2Click() {
            OnEquipSoul(1);        
        }

        public void OnChange3Click() {
            OnEquipSoul(2);        
        }

        public void OnChange4Click() {
            OnEquipSoul(3);        
        }

        /// <summary>
        /// Opens the skill tips panel, then fetches this set for the actor's profession and
        /// resolves the skill in slot 0. The other three skill handlers do the same for slots 1 to
        /// 3.
        /// </summary>
        public void OnSkill1Click() {
            SkillTips skillTip = Global.GetUiManager().OpenPanel(UI_NAME.SKILL_TIPS).GetComponent<SkillTips>();
            if(skillTip != null) {
                SoulSet data = Game.SoulSetmgr.GetSoulSet(m_BuildId, m_Parrent.m_CurActor.profession);
                if(data != null) {
                    int skillid = data.skill_group[0];
                    Skill curskill = Game.skillmgr.GetSkill(skillid);
                    int index = -1;

                }
            }
        }

        public void OnSkill2Click() {
            SkillTips skillTip = Global.GetUiManager().OpenPanel(UI_NAME.SKILL_TIPS).GetComponent<SkillTips>();
            if(skillTip != null) {
                SoulSet data = Game.SoulSetmgr.GetSoulSet(m_BuildId, m_Parrent.m_CurActor.profession);
                if(data != null) {
                    int skillid = data.skill_group[1];
                    Skill curskill = Game.skillmgr.GetSkill(skillid);
                    int index = -1;

                }
            }
        }

        public void OnSkill3Click() {
            SkillTips skillTip = Global.GetUiManager().OpenPanel(UI_NAME.SKILL_TIPS).GetComponent<SkillTips>();
            if(skillTip != null) {
                SoulSet data = Game.SoulSetmgr.GetSoulSet(m_BuildId, m_Parrent.m_CurActor.profession);
                if(data != null) {
                    int skillid = data.skill_group[2];
                    Skill curskill = Game.skillmgr.GetSkill(skillid);
                    int index = -1;

                }
            }
        }

        public void OnSkill4Click() {
            SkillTips skillTip = Global.GetUiManager().OpenPanel(UI_NAME.SKILL_TIPS).GetComponent<SkillTips>();
            if(skillTip != null) {
                SoulSet data = Game.SoulSetmgr.GetSoulSet(m_BuildId, m_Parrent.m_CurActor.profession);
                if(data != null) {
                    int skillid = data.skill_group[3];
                    Skill curskill = Game.skillmgr.GetSkill(skillid);
                    int index = -1;

                }
            }
        }

    }
}
