/*
 * Loads monster prefixes into two dictionaries keyed by the same ids, one for names and one for
 * the nameeffect column, and answers lookups on each.
 */
using Game;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
public class MonsterPrefixManager : IManager
{
    private Dictionary<int, string> m_MonsterPrefixDic;
    private Dictionary<int, string> m_MonsterPrefixEffect;

    public MonsterPrefixManager()
    {
    }

	//=============IManager===============
	public void PostInit()
	{

	}
	public void Reset()
	{

	}
	//====================================
    public void Init()
    {
        Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_monster_prefix",
                                                           CallbackForLoadCsv_t_monster_prefix);
    }

    public string GetMonsterPrefixName(int id)
    {
        if (m_MonsterPrefixDic.ContainsKey(id))
        {
            return m_MonsterPrefixDic[id];
        }

        return string.Empty;
    }

    public string GetMonsterPrefixEffect(int id)
    {
        if (m_MonsterPrefixEffect.ContainsKey(id))
        {
            return m_MonsterPrefixEffect[id];
        }

        // Unknown ids give the string "-1" here but string.Empty from GetMonsterPrefixName, so
        // callers must test each method's result against its own sentinel.
        return "-1";
    }

    private void CallbackForLoadCsv_t_monster_prefix(
    List<Dictionary<string, string>> MonsterPrefixDataDB)
    {
        m_MonsterPrefixDic = new Dictionary<int, string>();
        m_MonsterPrefixEffect = new Dictionary<int, string>();

        foreach (Dictionary<string, string> DR in MonsterPrefixDataDB)
        {
            int id = Convert.ToInt32(DR["id"]);
            // Both entries are added together, and only for a new id, so the two dictionaries keep
            // the same keys; a repeated id adds to neither and is logged. Exceptions are not
            // caught here.
            if (m_MonsterPrefixDic.ContainsKey(id) == false)
            {
                m_MonsterPrefixDic.Add(id, DR["name"]);
                m_MonsterPrefixEffect.Add(id, DR["nameeffect"]);
            }
            else
            {
                Game.GameLogError("load equip prefix " + id + " already exist");
            }
        }
    }
}
}
