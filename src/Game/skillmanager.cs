/*
 * Loads five tables at Init (skill release rules, skills, skill level experience, altars and
 * impacts) into maps keyed by id or level, and serves lookups from them to the scene, soul and
 * soul set code. Each map is created in its own load callback. GetSkill, GetAltar and GetImpact
 * return null while their map is still missing, but the other lookups use their maps directly. The
 * class also turns a damage flag word into a short bracketed label.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Beltefen;

namespace Game
{
//技能组释放情况
public class SkillGroupRelease
{
    public int id;
    public Class profession = Class.CLASS_MAX;
    public int groupId = -1;
    public int levelId = -1;
    public int sceneId = -1;
    /// <summary>
    /// One row linking a profession and a skill group to a level and a scene; the constructor
    /// overwrites the CLASS_MAX and -1 defaults on every row.
    /// </summary>
    public SkillGroupRelease(Dictionary<string, string> data)
    {
        id = Convert.ToInt32(data["id"]);
        profession = (Class)(Convert.ToInt32(data["profession"]));
        groupId = Convert.ToInt32(data["skillgroupid"]);
        levelId = Convert.ToInt32(data["level"]);
        sceneId = Convert.ToInt32(data["scene"]);

    }

}

/// <summary>
/// One skill row. Preload names and impact ids are turned into lists here, so consumers don't have
/// to parse the raw cells.
/// </summary>
public class Skill
{
    public Skill(Dictionary<string, string> data)
    {
        m_Id = Convert.ToInt32(data["id"]);
        m_GroupId = Convert.ToInt32(data["skill_group_id"]);
        m_SubGroupId = Convert.ToInt32(data["sub_group_id"]);
        m_ClientLogic = data["client_logic"];
        m_Icon = data["icon"];
        m_SkillClass = Convert.ToInt32(data["class"]);
        m_Level = Convert.ToInt32(data["level"]);
        m_Name = data["name"];
        m_Description = data["description"];
        m_GlyphBaseDes = data["glyph_base_des"];
        m_GlyphEffectDes = data["glyph_effect_des"];
        m_TypeDes = data["type_des"];
        m_actionID = Convert.ToInt32(data["attack_action_id"]);
        m_buttleID=data["buttle_id"];
        m_buttle_blast_effect = data["buttle_blast_effect"];
        m_BubbleText = data["bubbletext"];
        m_BubbleRage = Convert.ToSingle(data["bubblerage"]);
        m_SkillKick = Convert.ToInt32(data["special_efficiency"]);

        m_BulletSpeed = Convert.ToInt32(data["buttle_speed"]);
        // The cell holds either a '|'-separated list or the literal "Null"; "a|b|a" gives [a, b],
        // because empty pieces are dropped and repeats are skipped.
        string skill_list = (string)data["client_resources_preload"];
         if (skill_list != "Null")
         {
             string[] skills = skill_list.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
             foreach (string skill in skills)
             {
                 if (m_client_resources_preloads.Contains(skill))
                     continue;
                 m_client_resources_preloads.Add(skill);
             }
         }
         // Reads impact_id_1 to impact_id_6 and keeps only positive ids, in column order; 0 and
         // negative values mean no impact.
         for (int i = 1; i <= 6; ++i)
         {
             string definationName = "impact_id_" + i.ToString();
             int id = Convert.ToInt32(data[definationName]);
             if (id > 0)
             {
                 m_impactids.Add(id);
             }
         }
    }

    public int m_Id;
    public int m_GroupId;
    public int m_SubGroupId;
    public string m_ClientLogic;
    public string m_Icon;
    public int m_SkillClass;
    public int m_Level;
    public string m_Name;
    public string m_Description;
    public string m_GlyphBaseDes;	//雕文描述基础模板
    public string m_GlyphEffectDes;	//雕文效果
    public string m_TypeDes;
    public int m_actionID;
    public ulong m_ActorGuid = 0xFFFFFFFFFFFFFFFF;
    public string m_buttleID;
    public string m_buttle_blast_effect;
    public List<string> m_client_resources_preloads = new List<string>();
    public List<int> m_impactids = new List<int>();
    public string m_BubbleText;
    public float m_BubbleRage;
    public float m_BulletSpeed;
    public int m_SkillKick;
}



public class SkillManager : IManager
{
    public SkillManager()
    {

    }

    public void PostInit()
    {
    }

    public void Reset()
    {
    }

    public void Init()
    {
        Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_actor_skill_release", new LoadAssetsSync.LoadCsvCallback(CallbackForLoadCsv_t_actor_skill_release));
        Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_skill", new LoadAssetsSync.LoadCsvCallback(CallbackForLoadCsv_t_skill));
        Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_skill_level", new LoadAssetsSync.LoadCsvCallback(CallbackForLoadCsv_t_skill_level));
        Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_altar", new LoadAssetsSync.LoadCsvCallback(CallbackForLoadCsv_t_altar));
        Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_impact", new LoadAssetsSync.LoadCsvCallback(CallbackForLoadCsv_t_impact));
    }

   

    /// <summary>
    /// Appends one label per set bit in a fixed order (bit 1, then 64, 128, 256, then 2), strips
    /// the leading separator and wraps the rest in brackets. flag 3 gives "(闪避|暴击)", and flag 0
    /// gives an empty string with no brackets. Other bits are ignored.
    /// </summary>
    public string GetDamageDescription(int flag)
    {
        string description = string.Empty;
        

        if ((flag & 1) != 0)
        {
            description += "|闪避";
        }


        if ((flag & 64) != 0)
        {
            description += "|连击";
        }

        if ((flag & 128) != 0)
        {
            description += "|反伤";
        }

        if ((flag & 256) != 0)
        {
            description += "|护盾";
        }

        if ((flag & 2) != 0)
        {
            description += "|暴击";
        }

        if (description == string.Empty)
        {
            return description;
        }

        description = description.TrimStart(new char[]{'|'});

        description = "(" + description  + ")";

        return description;
        
    }

    /// <summary>
    /// Uses Add without a duplicate check, so a repeated id throws; the exception is caught and
    /// logged, and the load ends with the earlier rows kept.
    /// </summary>
    private void CallbackForLoadCsv_t_actor_skill_release(List<Dictionary<string, string>> SkillGroupReleaseDataDB)
    {
        m_ActorsSkillGroupReleaseList = new Dictionary<int, SkillGroupRelease>();

        try
        {
            foreach (Dictionary<string, string> data in SkillGroupReleaseDataDB)
            {
                SkillGroupRelease skillGroupRelease = new SkillGroupRelease(data);

                m_ActorsSkillGroupReleaseList.Add(skillGroupRelease.id, skillGroupRelease);
            }
        }
        catch (System.Exception e)
        {
            Game.GameLogError("skill data load failed:" + e.ToString());
        }
    }

    /// <summary>
    /// A repeated skill id keeps the first row and is logged; an exception from a row, such as a
    /// missing column, ends the load there.
    /// </summary>
    private void CallbackForLoadCsv_t_skill(List<Dictionary<string, string>> SkillDataDB)
    {
        m_Skills = new Dictionary<int, Skill>();

        try
        {
            foreach (Dictionary<string, string> data in SkillDataDB)
            {
                Skill skill = new Skill(data);
                if (!m_Skills.ContainsKey(skill.m_Id))
                {
                    m_Skills.Add(skill.m_Id, skill);
                }
                else
                {
                    Game.GameLogError("load skill " + skill.m_Id + " already exist");
                }
            }
        }
        catch (System.Exception e)
        {
            Game.GameLogError("skill data load failed:" + e.ToString());
        }
        Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load skill ok");
    }

    /// <summary>
    /// Maps each level to its experience value, keeping the first row for each level.
    /// </summary>
    private void CallbackForLoadCsv_t_skill_level(List<Dictionary<string, string>> SkillExpDB)
    {
        m_SkillsExp = new Dictionary<int, int>();

        try
        {
            foreach (Dictionary<string, string> data in SkillExpDB)
            {
                int level = Convert.ToInt32(data["level"]);
                int exp = Convert.ToInt32(data["levelexp"]);
                if (!m_SkillsExp.ContainsKey(level))
                {
                    m_SkillsExp.Add(level, exp);
                }
                else
                {
                    Game.GameLogError("load skill exp" + level + " already exist");
                }
            }
        }
        catch (System.Exception e)
        {
            Game.GameLogError("skill exp load failed:" + e.ToString());
        }
    }

    /// <summary>
    /// Same pattern as the skill load: a repeated id keeps the first row, and an exception ends the
    /// load at that row.
    /// </summary>
    private void CallbackForLoadCsv_t_altar(List<Dictionary<string, string>> AltarDataDB)
    {
        m_Altars = new Dictionary<int, AltarData>();

        try
        {
            foreach (Dictionary<string, string> data in AltarDataDB)
            {
                AltarData altar = new AltarData(data);
                if (!m_Altars.ContainsKey(altar.m_Id))
                {
                    m_Altars.Add(altar.m_Id, altar);
                }
                else
                {
                    Game.GameLogError("load altar " + altar.m_Id + " already exist");
                }
            }
        }
        catch (System.Exception e)
        {
            Game.GameLogError("altar data load failed:" + e.ToString());
        }
    }

    /// <summary>
    /// Same pattern as the altar load, keyed by impact id.
    /// </summary>
    private void CallbackForLoadCsv_t_impact(List<Dictionary<string, string>> ImpactDataDB)
    {
        m_Impacts = new Dictionary<int, ImpactData>();

        try
        {
            foreach (Dictionary<string, string> data in ImpactDataDB)
            {
                ImpactData impact = new ImpactData(data);
                if (!m_Impacts.ContainsKey(impact.m_Id))
                {
                    m_Impacts.Add(impact.m_Id, impact);
                }
                else
                {
                    Game.GameLogError("load impact " + impact.m_Id + " already exist");
                }
            }
        }
        catch (System.Exception e)
        {
            Game.GameLogError("impact data load failed:" + e.ToString());
        }
    }

    public Skill GetSkill(int sid)
    {
        if (null != m_Skills)
        {
            if (m_Skills.ContainsKey(sid))
                return m_Skills[sid];
        }
        return null;
    }


    /// <summary>
    /// Returns the first skill in iteration order with this group and level, or null; the level
    /// defaults to 1.
    /// </summary>
    public Skill GetSkillByInfo(int group_id, int level = 1)
    {
        foreach (KeyValuePair<int, Skill> entry in m_Skills)
        {
            if (entry.Value.m_GroupId == group_id && entry.Value.m_Level == level)
            {
                return entry.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Skill class 2 and unknown skills are white; every other class is yellow.
    /// </summary>
    public Color GetSkillColor(int sid)
    {
        Skill skill = GetSkill(sid);
        if (skill == null)
        {
            return Color.white;
        }

        switch (skill.m_SkillClass)
        {
            case 2:
                return Color.white;
        }
        return Color.yellow;
    }
	
    public AltarData GetAltar(int aid)
    {
        if (null != m_Altars)
        {
            if (m_Altars.ContainsKey(aid))
                return m_Altars[aid];
        }
        return null;
    }
    public ImpactData GetImpact(int mid)
    {
        if (null != m_Impacts)
        {
            if (m_Impacts.ContainsKey(mid))
                return m_Impacts[mid];
        }
        return null;
    }
    /// <summary>
    /// Uses the skill's glyph template as a format string with value as {0}, so template "+{0}%"
    /// and value 5 give "+5%". An unknown skill gives an empty string.
    /// </summary>
    public string GetGlyphDescription(int skillid, int value)
    {
        if (m_Skills.ContainsKey(skillid))
        {
            return string.Format(m_Skills[skillid].m_GlyphBaseDes,value);
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns -1 when the level has no row.
    /// </summary>
    public int GetSkillLevelExp(int level)
    {
        if(m_SkillsExp.ContainsKey(level))
        {
            return m_SkillsExp[level];
        }

        return -1;
    }

    //获取技能释放信息
    public List<SkillGroupRelease> GetSkillReleaseInfo(Class profession) {
        // Collects every release row for the profession in dictionary iteration order; the list is
        // empty when none match.
        List<SkillGroupRelease> skillList = new List<SkillGroupRelease>();
        foreach (KeyValuePair<int, SkillGroupRelease> kvp in m_ActorsSkillGroupReleaseList) {
            if (kvp.Value.profession == profession) {
                skillList.Add(kvp.Value);
            }
        }
        return skillList;
    }

    /// <summary>
    /// Level to experience value, filled from t_skill_level.
    /// </summary>
    private Dictionary<int,int> m_SkillsExp;
    private Dictionary<int,Skill> m_Skills;
    private Dictionary<int, AltarData> m_Altars;
    private Dictionary<int, ImpactData> m_Impacts;
    private Dictionary<int, SkillGroupRelease> m_ActorsSkillGroupReleaseList;
}
}
