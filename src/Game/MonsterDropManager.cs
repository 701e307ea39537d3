/*
 * Turns each monster drop row into a monster_drop holding its quality weights and five
 * part/step/weight slots. It also builds a drop_info that records the best quality reached and,
 * per equipment type, the highest step at that quality. This summary is built once at load time by
 * looking up equipment through Game.equipmentmgr, so that data must already be loaded when this
 * callback runs. GetDropInfo hands back the stored drop_info for a drop id, or null.
 */
using Beltefen;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
/// <summary>
/// Summary of one drop row: a quality, starting at QUALITY_INVALID, and a map from equipment type
/// to step, both filled by the loader.
/// </summary>
public class drop_info
{
    public Quality m_quality;
    public Dictionary<EquipmentType, int> m_parts = new Dictionary<EquipmentType,int>();
    public drop_info()
    {
        m_quality = Quality.QUALITY_INVALID;
    }
}

public class monster_drop
{
    public int m_id = 0;
    /// <summary>
    /// m_quality_weight is indexed by the Quality value cast to int. The part, step and weight
    /// arrays hold slots 0 to 4 from the drop_part_i, drop_step_i and drop_weight_i columns.
    /// </summary>
    public int[] m_quality_weight = new int[5];
    public int m_all_quality_weight = 0;
    public int[] m_drop_part = new int[5];
    public int[] m_drop_step = new int[5];
    public int[] m_drop_weight = new int[5];
    public int m_all_weight = 0;
    public int[] m_item_index = new int[5];
    public List<int> m_dropItem;
    public int[] m_rate = new int[5];
    public drop_info m_dropInfo = null;
}

public class MonsterDropManager : IManager
{
    private Dictionary<int, monster_drop> m_MonsterDropMap;
    public MonsterDropManager()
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
        //load all drop data
        Global.GetLoadAssetsSync().LoadCsvFromAssetBundle( "t_monster_drop",
                                                    CallbackForLoadCsv_t_monster_drop );
    }

    public drop_info GetDropInfo(int dropId)
    {
        if (m_MonsterDropMap.ContainsKey(dropId) == false)
            return null;

        // Returns the stored object itself, so all callers share the same instance.
        return m_MonsterDropMap[dropId].m_dropInfo;
    }

    private void CallbackForLoadCsv_t_monster_drop(
    List<Dictionary<string, string>> MonsterDropDataDB)
    {
        m_MonsterDropMap = new Dictionary<int, monster_drop>();
        try
        {
            foreach (Dictionary<string, string> row in MonsterDropDataDB)
            {
                int id = Convert.ToInt32(row["id"]);
                if (!m_MonsterDropMap.ContainsKey(id))
                {
                    monster_drop new_drop = new monster_drop();
                    new_drop.m_id = id;
                    //根据权重计算出最高品质
                    drop_info dropinfo = new drop_info();
                    dropinfo.m_quality = Quality.QUALITY_INVALID;
                    new_drop.m_quality_weight[(int)Quality.QUALITY_NORMAL] = Convert.ToInt32(row["white_weight"]);
                    // The checks run from white to orange and each one only raises the value, so
                    // m_quality ends at the highest tier with a positive weight. For example,
                    // white 50, blue 0, yellow 10, green 0 and orange 0 give QUALITY_RARE.
                    if (new_drop.m_quality_weight[(int)Quality.QUALITY_NORMAL] > 0 && dropinfo.m_quality < Quality.QUALITY_NORMAL)
                        dropinfo.m_quality = Quality.QUALITY_NORMAL;

                    new_drop.m_quality_weight[(int)Quality.QUALITY_MAGICAL] = Convert.ToInt32(row["blue_weight"]);
                    if (new_drop.m_quality_weight[(int)Quality.QUALITY_MAGICAL] > 0 && dropinfo.m_quality < Quality.QUALITY_MAGICAL)
                        dropinfo.m_quality = Quality.QUALITY_MAGICAL;

                    new_drop.m_quality_weight[2] = Convert.ToInt32(row["yellow_weight"]);
                    if (new_drop.m_quality_weight[(int)Quality.QUALITY_RARE] > 0 && dropinfo.m_quality < Quality.QUALITY_RARE)
                        dropinfo.m_quality = Quality.QUALITY_RARE;

                    new_drop.m_quality_weight[(int)Quality.QUALITY_SET] = Convert.ToInt32(row["green_weight"]);
                    if (new_drop.m_quality_weight[(int)Quality.QUALITY_SET] > 0 && dropinfo.m_quality < Quality.QUALITY_SET)
                        dropinfo.m_quality = Quality.QUALITY_SET;

                    new_drop.m_quality_weight[(int)Quality.QUALITY_UNIQUE] = Convert.ToInt32(row["orange_weight"]);
                    if (new_drop.m_quality_weight[(int)Quality.QUALITY_UNIQUE] > 0 && dropinfo.m_quality < Quality.QUALITY_UNIQUE)
                        dropinfo.m_quality = Quality.QUALITY_UNIQUE;


                    for (int i = 0; i < 5; i++)
                    {
                        string drop_part_name = "drop_part_" + i;
                        string drop_step_name = "drop_step_" + i;
                        string drop_weight_name = "drop_weight_" + i;
                        new_drop.m_drop_part[i] = Convert.ToInt32(row[drop_part_name]);
                        new_drop.m_drop_step[i] = Convert.ToInt32(row[drop_step_name]);
                        new_drop.m_drop_weight[i] = Convert.ToInt32(row[drop_weight_name]);
                        // Slots with zero or negative weight are ignored entirely, even if their
                        // part and step are set.
                        if (new_drop.m_drop_weight[i] > 0)
                        {
                            //get info last dropInfo in this series
                            //有可能一个装备系列在低品质会掉同部位的装备，而在高品质则不掉，很蛋疼，所以需要把前面的掉落信息给刷掉
                            EquipmentData equip = Game.equipmentmgr.GetEquipmentDataByInfo(dropinfo.m_quality, (EquipmentType)new_drop.m_drop_part[i], new_drop.m_drop_step[i]);
                            if (equip != null)
                            {
                                if (dropinfo.m_parts.ContainsKey(equip.equipmentType) == false)
                                {
                                    dropinfo.m_parts.Add(equip.equipmentType, equip.step);
                                }
                                else
                                {
                                    // For a part already recorded, a lower-quality item is
                                    // skipped. An equal one keeps the larger step, so step 2 then
                                    // 4 leaves 4. A higher one replaces the whole map with just
                                    // this part and moves m_quality up.
                                    if (dropinfo.m_quality > equip.quality)
                                        continue;
                                    if (dropinfo.m_quality == equip.quality)
                                    {
                                        if (dropinfo.m_parts[equip.equipmentType] < equip.step)
                                        {
                                            dropinfo.m_parts[equip.equipmentType] = equip.step;
                                        }
                                    }
                                    else
                                    {
                                        dropinfo.m_quality = equip.quality;
                                        dropinfo.m_parts.Clear();
                                        dropinfo.m_parts.Add(equip.equipmentType, equip.step);
                                    }
                                }
                            }
                        }
                    }

                    new_drop.m_dropInfo = dropinfo;
                    // A repeated id is logged and its later rows are ignored. An exception, such
                    // as a non-numeric cell, ends the load with only the drops added so far.
                    m_MonsterDropMap.Add(id, new_drop);
                }
                else
                {
                    Game.GameLogError("load MonsterDrop " + id + " already exist");
                }
            }
        }
        catch (System.Exception e)
        {
            Game.GameLogError("MonsterDrop data load failed:" + e.ToString());
        }

        Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load MonsterDrop ok");
    }
}
}
