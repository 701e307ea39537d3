/*
 * Holds glyph records loaded from the t_glyph table, keyed by id, and answers lookups by id, by
 * profession skill id and by skill group. The map is created only inside the load callback, so
 * every method here needs that callback to have run first. Matching by skill uses the glyph's
 * four-entry skill array, indexed by the profession enum value.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

using Beltefen;

namespace Game
{
public class SoulManager : IManager
{
    public SoulManager()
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
        Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_glyph", new LoadAssetsSync.LoadCsvCallback(CallbackForLoadCsv_t_glyph));
        
    }

    private Dictionary<int, GlyphData> m_Souls;
    
    public GlyphData GetGlyphData(int id)
    {
        if (!m_Souls.ContainsKey(id))
        {
            return null;
        }
        return m_Souls[id];
    }
    public Dictionary<int,GlyphData> GetGlyphsData()
    {
        return m_Souls;
    }
	
    /// <summary>
    /// Returns the first glyph, in dictionary iteration order, whose skill for this profession
    /// equals id, or null if there is none.
    /// </summary>
    public GlyphData GetSoulDataBySkillId(int id,Class prof)
    {
        foreach (KeyValuePair<int, GlyphData> kvp in m_Souls)
        {
            if (kvp.Value.skill[(int)prof] == id)
            {
                return kvp.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Every known glyph gets the same frame name; an unknown id gives null.
    /// </summary>
    public string GetFrameName(int id)
    {
        if (!m_Souls.ContainsKey(id))
        {
            return null;
        }
        return "soul_frame-1";
    }

    /// <summary>
    /// Returns the glyphs whose skill for this profession is in the same skill group as skillid,
    /// across all of that group's levels. Returns null when skillid is unknown and an empty list
    /// when nothing matches; glyphs whose skill doesn't resolve are skipped.
    /// </summary>
    public List<GlyphData> GetGlyphListBySkillId(int skillid,Class prof)
    {
        Skill skillOrigin = Game.skillmgr.GetSkill(skillid);
        if(skillOrigin == null)
        {
            return null;
        }

        List<GlyphData> list = new List<GlyphData>();
        foreach (KeyValuePair<int, GlyphData> kvp in m_Souls)
        {
            Skill skill =  Game.skillmgr.GetSkill(kvp.Value.skill[(int)prof]);
            if(skill == null)
            {
                continue;
            }
            if (skill.m_GroupId == skillOrigin.m_GroupId)
            {
                list.Add(kvp.Value);
            }
        }
        return list;
    }
   
    /// <summary>
    /// Replaces the whole map on each load. Empty rows are skipped, a repeated id is logged and the
    /// first row is kept, and an exception stops the load at that row while keeping the rows
    /// already added.
    /// </summary>
    private void CallbackForLoadCsv_t_glyph(List<Dictionary<string, string>> SoulDataDB)
    {
        m_Souls = new Dictionary<int, GlyphData>();

        try
        {
            foreach (Dictionary<string, string> data in SoulDataDB)
            {
                if (data.Count == 0)
                {
                    continue;
                }

                GlyphData soul = new GlyphData(data);
                if (!m_Souls.ContainsKey(soul.id))
                {
                    m_Souls.Add(soul.id, soul);
                }
                else
                {
                    Game.GameLogError("load soul " + soul.id + " already exist");
                }
            }
        }
        catch (System.Exception e)
        {
            Game.GameLogError("soul data load failed:" + e.ToString());
        }
        Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load soul ok");
    }
}
}
