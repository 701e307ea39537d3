/*
 * Parses one scene table row into display, level range, monster and music fields, a de-duplicated
 * list of boss ids and up to seven tip strings. The boss ids come from a "|"-separated column, and
 * the tips come from columns "tips_0" to "tips_6".
 */
using System;
using System.Collections.Generic;

public class Scene
{
    public struct SceneMonster
    {
        public int m_Id;
        public float m_Rate;
    }

    public int m_Id;
    public int m_GroupId;
    public string m_AreaName;
    public string m_SceneName;
    public int m_LevelMin;
    public int m_LevelMax;
    public string m_Description;
    public string m_Icon;
    public string m_Sprite;
    /// <summary>
    /// Holds only the tips that passed the filter, so a tip's list position need not equal its
    /// column number.
    /// </summary>
    public List<string> m_Tips = new List<string>();
    public int m_PositionX;
    public int m_PositionY;
    public int m_MonsterGroupID;
    public int m_DropGold;
    public int m_ChallengeLv;
    public int m_BossInterval;
    public int m_MaxExplored;
    public string m_BGM;
    public string m_Weather;
    public int m_Chapter;
    public List<int> m_BossIdPool;

    public int m_AttackFV;
    public int m_DefenceFV;
    public int m_ChallengeAttackFV;
    public int m_ChallengeDefenceFV;

    public Scene(Dictionary<string, string> data)
    {
        m_AreaName = data["area_name"];
        m_SceneName = data["name"];
        m_Id = Convert.ToInt32(data["id"]);
        m_GroupId = Convert.ToInt32(data["group"]);
        m_Description = data["description"];
        m_LevelMin = Convert.ToInt32(data["level_min"]);
        m_LevelMax = Convert.ToInt32(data["level_max"]);
        m_Icon = data["icon"];
        m_Sprite = data["sprite"];
        m_PositionX = Convert.ToInt32(data["positionx"]);
        m_PositionY = Convert.ToInt32(data["positiony"]);
        m_MonsterGroupID = Convert.ToInt32(data["monster_group"]);
        m_ChallengeLv = Convert.ToInt32(data["challenge_lv"]);
        m_DropGold = Convert.ToInt32(data["monster_gold"]);
        m_MaxExplored = Convert.ToInt32(data["scene_explored"]);
        m_BGM = data["BGM"];
        m_Weather = data["weather"];
        m_Chapter = Convert.ToInt32(data["chapter"]);
        m_BossInterval = Convert.ToInt32(data["boss_interval"]);

        m_BossIdPool = new List<int>();
        string id_str = data["boss_id"];
        // For example, "12|7|12|-1" yields [12, 7]: the repeated 12 and the negative id are
        // dropped, and the order of first appearance is kept. A non-numeric part throws from
        // Convert.ToInt32.
        string[] id_list = id_str.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
        foreach (var id in id_list)
        {
            int intId = Convert.ToInt32(id);
            if (intId < 0)
            {
                continue;
            }
            if (m_BossIdPool.Contains(intId))
            {
                continue;
            }

            m_BossIdPool.Add(intId);
        }

        m_AttackFV = Convert.ToInt32(data["AttackFV"]);
        m_ChallengeAttackFV = Convert.ToInt32(data["ChallengeAttackFV"]);


        // A tip is skipped when it is empty, the literal text "null" or "-1". Columns tips_0
        // through tips_6 must all be present, or the indexer throws.
        for (int i = 0; i < 7; ++i)
        {
            string tips = data["tips_"+ i];
            if(tips != string.Empty && tips != "null" && tips != "-1")
            {
                m_Tips.Add(tips);
            }
        }
    }
}
