/*
 * Shows a glyph's level, experience, upgrade material and skill effect, and sends level-up and
 * unequip requests. ShowTips stores the glyph, profession, actor and slot and redraws at once.
 * While the panel is enabled, each soul update from the glyph manager replaces the glyph and marks
 * it dirty, and Update redraws on the next frame. OnUpdate reads the glyph's config data every
 * time, so a glyph must be set before it runs.
 */
namespace Game
{
using UnityEngine;

public class GlyphTips : MonoBehaviour
{
    public UILabel      m_SoulName;

    public UISprite     m_Frame;
    public UISprite     m_Icon;
    public UILabel      m_Level;
    public UILabel      m_Exp;
    public UISlider     m_ExpBar;
    public UISprite     m_MatFrame;
    public UISprite     m_MatIcon;
    public UILabel      m_MatCount;

    public UILabel      m_Skill;
    public UILabel      m_EffectTitle;
    public UILabel      m_SkillDesc;

    public UILabel      m_CurLevel;
    public UILabel      m_NextLevel;
    public UILabel      m_NextTitle;
    public UILabel      m_NextEffectTitle;
    public UILabel      m_NextSkillDesc;

    public UILabel      m_Description;

    private Glyph       m_CurGlyph = null;
    /// <summary>
    /// -1 means the glyph was not opened from an actor's slot, which turns unequipping off.
    /// </summary>
    private int         m_nSlot = -1;
    private int         m_Index = -1;

    private Beltefen.Class m_prof = Beltefen.Class.InvalidProfession;
    private ulong       m_CurActor = ulong.MaxValue;
    private UiManager   m_UiManger = null;
    private bool m_isDirty = false;
    void Start()
    {
        m_UiManger = Global.GetUiManager();
    }

    void OnEnable()
    {
        // Subscribing on enable and unsubscribing on disable keeps a hidden panel from reacting to
        // soul updates.
        Game.glyphs.onSoulUpdate += OnSoulUpdate;

    }

    void OnDisable()
    {
        Game.glyphs.onSoulUpdate -= OnSoulUpdate;
    }

    // Update is called once per frame
    void Update()
    {
        if (m_isDirty)
        {
            OnUpdate();
            m_isDirty = false;
        }
    }

    public void OnSoulUpdate(bool isAdd, Glyph glyph)
    {
        // Takes whichever glyph the event carries, whatever isAdd says, and defers the redraw to
        // Update.
        m_CurGlyph = glyph;
        m_isDirty = true;
    }

    private void OnUpdate()
    {
        GlyphData data = Game.soulmgr.GetGlyphData(m_CurGlyph.config_index);
        if (data == null)
        {
            // Without config data the panel keeps what it showed before.
            return;
        }

        m_SoulName.text = data.name;
        m_Description.text = data.description;
        m_Frame.spriteName = Game.soulmgr.GetFrameName(data.id);
        m_Icon.spriteName = data.icon;
        m_MatFrame.spriteName = Game.soulmgr.GetFrameName(data.id);
        m_MatIcon.spriteName = data.icon;

        int itemCount = Game.bag.GetItemCount(data.item_index);
        // Below level 70 the experience bar and material need are shown; level 70 and above is
        // drawn as the cap.
        if (m_CurGlyph.level < 70)
        {
            m_Level.text = m_CurGlyph.level.ToString();
            m_Exp.gameObject.SetActive(true);
            m_Exp.text = m_CurGlyph.exp.ToString() + "/" + m_CurGlyph.next_exp.ToString();

            m_ExpBar.value = (float)m_CurGlyph.exp / (float)m_CurGlyph.next_exp;
            // Material items needed for the next level, rounded up. For example, exp 30, next_exp
            // 100 and m_exp_value 20 give ceil(70 / 20) = 4, so holding 3 shows "3/4" in red.
            int count = (int)System.Math.Ceiling((double)(m_CurGlyph.next_exp - m_CurGlyph.exp) / (double)data.m_exp_value);
            m_MatCount.text = itemCount.ToString() + "/" + count.ToString();

            if (count > itemCount)
            {
                m_MatCount.color = Color.red;
            }
            else
            {
                m_MatCount.color = Color.green;
            }


            // Skill texts need a profession, because the skill id is picked from data.skill by the
            // profession's enum value.
            if (m_prof != Beltefen.Class.InvalidProfession)
            {
                m_CurLevel.text = m_CurGlyph.level.ToString();
                Skill skill = Game.skillmgr.GetSkill(data.skill[(int)m_prof]);
                m_Skill.text = skill.m_Name;
                string skillDec = skill.m_GlyphEffectDes;
                skillDec += Game.skillmgr.GetGlyphDescription(skill.m_Id, m_CurGlyph.skill_value);
                m_SkillDesc.text = skillDec;

                m_NextLevel.text = (m_CurGlyph.level + 1).ToString();
                m_NextLevel.gameObject.SetActive(true);
                m_NextTitle.gameObject.SetActive(true);
                m_NextEffectTitle.gameObject.SetActive(true);
                m_NextSkillDesc.gameObject.SetActive(true);

                skillDec = skill.m_GlyphEffectDes;
                skillDec += Game.skillmgr.GetGlyphDescription(skill.m_Id, m_CurGlyph.next_skill_value);
                m_NextSkillDesc.text = skillDec;
            }
        }
        else 
        {
            // At the cap the bar is full, the next-level rows are hidden, and the material line
            // shows only the count held, in green.
            m_ExpBar.value = 1.0f;
            m_Exp.gameObject.SetActive(false);
            m_Level.text = "Lv 70";
            if (m_prof != Beltefen.Class.InvalidProfession)
            {
                m_CurLevel.text = m_CurGlyph.level.ToString();
                Skill skill = Game.skillmgr.GetSkill(data.skill[(int)m_prof]);
                m_Skill.text = skill.m_Name;
                string skillDec = skill.m_GlyphEffectDes;
                skillDec += Game.skillmgr.GetGlyphDescription(skill.m_Id, m_CurGlyph.skill_value);
                m_SkillDesc.text = skillDec;
            }

            m_NextLevel.gameObject.SetActive(false);
            m_NextTitle.gameObject.SetActive(false);
            m_NextEffectTitle.gameObject.SetActive(false);
            m_NextSkillDesc.gameObject.SetActive(false);
            m_MatCount.color = Color.green;
            m_MatCount.text = "x" + itemCount.ToString();
        }
    }

    public void ShowTips(Glyph glyph, Beltefen.Class prof, ulong actor_guid = ulong.MaxValue, int nSlot = -1,bool showOpPanel = true)
    {
        m_CurGlyph = glyph;
        m_nSlot = nSlot;
        m_prof = prof;
        m_CurActor = actor_guid;
        OnUpdate();
        
    }

    public void OnCloseClicked()
    {
        m_UiManger.ClosePanel(UI_NAME.GLYPH_TIPS);
        m_CurGlyph = null;
        m_nSlot = -1;
    }

    public void OnLevelUp()
    {
        if (m_CurGlyph == null)
        {
            return;
        }

        // Only sends the request; the panel changes when onSoulUpdate next fires.
        Beltefen.GlyphLevelUp alu = new Beltefen.GlyphLevelUp();
        alu.index = m_CurGlyph.config_index;
        Game.network.Send(alu);
    }

    public void OnEquipClicked()
    {
    }

    public void OnUnEquipClicked()
    {
        // Without a slot from ShowTips there is nothing to unequip.
        if (m_nSlot < 0)
        {
            return;
        }
        Beltefen.UnEquipGlyph ug = new Beltefen.UnEquipGlyph();
        ug.index = m_CurGlyph.config_index;
        ug.actor_guid = m_CurActor;
        ug.slot = m_nSlot;

        Game.network.Send(ug);

        OnCloseClicked();
    }

    public void OnMatItemClicked()
    {
        // Opens item tips for the glyph's upgrade material.
        GlyphData data = Game.soulmgr.GetGlyphData(m_CurGlyph.config_index);
        if (data == null)
        {
            return;
        }
        Game.bag.OnShowItemTips(data.item_index, false, -1);
    }
}
}
