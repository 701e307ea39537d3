/*
 * Builds monster groups from the monster group table. Each MonsterGroup holds its monster ids,
 * boss drop ids and boss drop boxes, all split from '|'-separated cells, and the manager keys
 * groups by id. Rows are not checked for emptiness here, so a row lacking a column throws and ends
 * the load with only the groups read so far.
 */
using Game;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
public class MonsterGroup
{
    public int m_Id;
    public List<int> m_BossDrop = new List<int>();
    public List<int> m_DropBox = new List<int>();
    public List<int> m_MonstersIdList;
    public MonsterGroup(Dictionary<string, string> data)
    {
        m_Id = Convert.ToInt32(data["id"]);
        m_MonstersIdList = new List<int>();
        // The four cells are joined with '|' so that one split covers them all; empty cells become
        // empty pieces, which the split drops.
        string data_raw = data["monster_front_0"] + "|" + data["monster_back_0"] + "|" +
                            data["monster_front_1"] + "|" + data["monster_back_1"];

        string[] monsterList = data_raw.Split( new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries );

        foreach (string monsterId in monsterList)
        {
            int temp = Convert.ToInt32(monsterId);
            // Negative ids and repeats are dropped, keeping first-seen order. For example, the
            // cells "3|5", "", "5" and "-1" yield [3, 5].
            if (temp < 0 || m_MonstersIdList.Contains(temp))
            {
                continue;
            }
            m_MonstersIdList.Add(temp);
        }

        string bossDrop = data[ "boss_drop_id" ];
        // Empty pieces are skipped, so an empty boss_drop_id cell gives a group without
        // boss drops.
        string[] bossDropId = bossDrop.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < bossDropId.Length; i++ )
        {
            // Boss drop ids keep the order of the cell; a non-numeric piece throws
            // FormatException.
            m_BossDrop.Add( Convert.ToInt32( bossDropId[ i ] ) );
        }

        // 这里一定要倒着加在list里面
        // 因为服务器只传一个奖励编号过来，会从m_DropBox.count开始取数据来开奖励
        // 如果是正序的话，一个箱子都没有，但是只有一个奖励编号开出来的奖励会是编号最大的箱子
        bossDrop = data[ "boss_drop_box" ];
        string[] bossBoxDrops = bossDrop.Split( new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries );
        // Adding from the end reverses the cell, so "10|20|30" gives m_DropBox [30, 20, 10].
        for( int i = bossBoxDrops.Length - 1; i >= 0; --i )
        {
            m_DropBox.Add( Convert.ToInt32( bossBoxDrops[ i ] ) );
        }
    }
}

public class MonsterGroupManager : IManager
{
    private Dictionary<int, MonsterGroup> m_MonsterGroups;
    public MonsterGroupManager()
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
        // load monster groups
        Global.GetLoadAssetsSync().LoadCsvFromAssetBundle( "t_monster_group",
                                                            CallbackForLoadCsv_t_monster_group );
    }

    public MonsterGroup GetMonsterGroup(int id)
    {
        // Returns null for an unknown id; m_MonsterGroups exists only after the load callback has
        // run.
        if (m_MonsterGroups.ContainsKey(id) == false)
        {
            return null;
        }

        return m_MonsterGroups[id];
    }

    private void CallbackForLoadCsv_t_monster_group(
    List<Dictionary<string, string>> MonsterGroupDataDB)
    {
        m_MonsterGroups = new Dictionary<int, MonsterGroup>();
        try
        {
            foreach (Dictionary<string, string> rows in MonsterGroupDataDB)
            {
                MonsterGroup tempMonsterGroup = new MonsterGroup(rows);

                // The first group with an id wins; later rows with the same id are only logged.
                if (m_MonsterGroups.ContainsKey(tempMonsterGroup.m_Id) == false)
                {
                    m_MonsterGroups.Add(tempMonsterGroup.m_Id, tempMonsterGroup);
                }
                else
                {
                    Game.GameLogError("load MonsterGroup " + tempMonsterGroup.m_Id + " already exist");
                }
            }
        }
        catch (System.Exception e)
        {
            Game.GameLogError("MonsterGroup data load failed:" + e.ToString());
        }

        Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load MonsterGroup ok");
    }
}
}
