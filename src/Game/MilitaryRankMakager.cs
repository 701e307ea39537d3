/*
 * Loads the military rank table into a dictionary keyed by rank id and returns ranks by id, or
 * null when the id is absent. The dictionary exists only after the load callback has run, so
 * GetMilitaryRank must not be called earlier.
 */
using Game;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
public class MilitaryRankMakager : IManager
{
    private Dictionary<int, MilitaryRank> m_Ranks;
    public MilitaryRankMakager()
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
        // load military ranks
        Global.GetLoadAssetsSync().LoadCsvFromAssetBundle( "t_military_rank",
                                                            CallbackForLoadCsv_t_military_rank );
    }

    public MilitaryRank GetMilitaryRank(int id)
    {
        if (m_Ranks.ContainsKey(id) == false)
        {
            return null;
        }

        return m_Ranks[id];
    }

    private void CallbackForLoadCsv_t_military_rank(List<Dictionary<string, string>> RankDataDB)
    {
        // Replaces the dictionary, skips empty rows and keeps the first rank for a repeated id. On
        // any exception, such as an out-of-range colour part, it stops with the ranks added so
        // far. The ok message is logged either way.
        m_Ranks = new Dictionary<int, MilitaryRank>();
        try
        {
            foreach (Dictionary<string, string> rows in RankDataDB)
            {
                if (rows.Count == 0)
                {
                    continue;
                }

                MilitaryRank tempRankData = new MilitaryRank(rows);
                if (m_Ranks.ContainsKey(tempRankData.id) == false)
                {
                    m_Ranks.Add(tempRankData.id, tempRankData);
                }
                else
                {
                    Game.GameLogError("load rank " + tempRankData.id + " already exist");
                }
            }
        }
        catch (System.Exception e)
        {
            Game.GameLogError("rank data load failed:" + e.ToString());
        }

        Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load rank ok");
    }
}
}
