/*
 * Reads t_babel into a map from floor number to BabelData and answers per-floor queries about the
 * floor's monsters and their related assets. Each BabelData parses one CSV row, merging the three
 * monster columns into one id list in front, mid, back order. The load callback builds the map.
 * GetSceneRelatedMonster and GetSceneRelatedParticle then resolve those ids through the monster
 * type manager and the scene manager, skipping ids with no known type.
 */
using System.Collections.Generic;
using System;

namespace Game
{
    /// <summary>
    /// Holds one floor's row; a missing column or unparsable number in any column throws out of the
    /// constructor.
    /// </summary>
    public class BabelData
    {
        public int m_Floor;
        public int m_unlock_level;
        /// <summary>
        /// Monster ids from the front, mid and back columns in that order, with negative ids left
        /// out.
        /// </summary>
        public List<int> m_MonsterIdList = new List<int>();
        public List<string> m_RewardItemType = new List<string>();
        public List<int> m_RewardItemId = new List<int>();
        public int m_frist_floor_token;
        public int m_frist_level_token;


        public BabelData(Dictionary<string, string> data)
        {
            m_Floor = System.Convert.ToInt32(data["floor"]);
            m_unlock_level = System.Convert.ToInt32(data["unlock"]);
            string all_monster_id = data["monster_front"];
            // Cells are "|"-separated, so "101|-1|102" adds 101 and 102. An empty cell splits into
            // one empty string, which Convert.ToInt32 rejects with FormatException.
            string[] monster_id_array = all_monster_id.Split('|');
            for (int i = 0; i < monster_id_array.Length; ++i)
            {
                int monster_id = System.Convert.ToInt32(monster_id_array[i]);
                // A negative id marks a slot with no monster and is skipped.
                if (monster_id < 0)
                    continue;
                m_MonsterIdList.Add(monster_id);
            }

            all_monster_id = data["monster_mid"];
            monster_id_array = all_monster_id.Split('|');
            for (int i = 0; i < monster_id_array.Length; ++i)
            {
                int monster_id = System.Convert.ToInt32(monster_id_array[i]);
                if (monster_id < 0)
                    continue;
                m_MonsterIdList.Add(monster_id);
            }
  
            all_monster_id = data["monster_back"];
            monster_id_array = all_monster_id.Split('|');
            for (int i = 0; i < monster_id_array.Length; ++i)
            {
                int monster_id = System.Convert.ToInt32(monster_id_array[i]);
                if (monster_id < 0)
                    continue;
                m_MonsterIdList.Add(monster_id);
            }

            m_frist_floor_token = System.Convert.ToInt32(data["frist_floor_token"]);
            m_frist_level_token = System.Convert.ToInt32(data["frist_level_token"]);
        }
    }
    public class BabelDataManager : IManager
    {
        Dictionary<int, BabelData> m_BabelDatas;
        public BabelDataManager()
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
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_babel",
                            new LoadAssetsSync.LoadCsvCallback(CallbackForLoadCsv_t_babel));
        }


        /// <summary>
        /// Returns null for an unknown floor. The map must already have been built by the load
        /// callback.
        /// </summary>
        public BabelData GetBabelData(int Floor)
        {
            if (!m_BabelDatas.ContainsKey(Floor))
                return null;
            return m_BabelDatas[Floor];
        }
        /// <summary>
        /// Returns null, not an empty list, when no floors are loaded, so callers must check for
        /// null.
        /// </summary>
        public List<int> GetFloorList()
        {
            List<int> floorList = null;
            if (m_BabelDatas.Count > 0)
            {
                floorList = new List<int>();
                foreach (KeyValuePair<int, BabelData> bableData in m_BabelDatas)
                {
                    floorList.Add(bableData.Key);
                }
            }
            return floorList;
        }

        public List<string> GetSceneRelatedMonster(int Floor)
        {
            BabelData babelData = GetBabelData(Floor);
            // Holds one m_ShowId per known monster id, in list order and with duplicates included;
            // an unknown floor gives an empty list.
            List<string> ReletedMonsterList = new List<string>();
            if (babelData != null)
            {
                foreach (int monsterTypeId in babelData.m_MonsterIdList)
                {
                    MonsterType Type = Game.MonsterTypemgr.GetMonsterType(monsterTypeId);
                    if (Type != null)
                    {
                        ReletedMonsterList.Add(Type.m_ShowId);
                    }
                }
            }
            return ReletedMonsterList;
        }

        public List<string> GetSceneRelatedParticle(int Floor)
        {
            BabelData babelData = GetBabelData(Floor);
            List<string> particleList = new List<string>();
            if (babelData != null)
            {
                foreach (int monsterTypeId in babelData.m_MonsterIdList)
                {
                    MonsterType Type = Game.MonsterTypemgr.GetMonsterType(monsterTypeId);
                    if (Type != null)
                    {
                        // Particles are looked up by monster type id, and only for ids whose type
                        // exists. Lists from several monsters are concatenated without removing
                        // duplicates.
                        List<string> list = Game.scenemgr.GetMonsterTypeRelatedParticle(monsterTypeId);
                        foreach (string str in list)
                        {
                            particleList.Add(str);
                        }
                    }
                }
            }
            return particleList;
        }

        void CallbackForLoadCsv_t_babel(List<Dictionary<string, string>> BabelDataDB)
        {
            // The map is created before the try, so it exists even if a row fails.
            m_BabelDatas = new Dictionary<int, BabelData>();
            // A bad row ends the loop. Rows read before it stay in the map, the rest are lost, and
            // the exception text is logged.
            try
            {
                foreach (Dictionary<string, string> row in BabelDataDB)
                {
                    BabelData BabelDataIns = new BabelData(row);

                    // The first row for a floor wins; later duplicates only log.
                    if (!m_BabelDatas.ContainsKey(BabelDataIns.m_Floor))
                        m_BabelDatas.Add(BabelDataIns.m_Floor, BabelDataIns);
                    else
                    {
                        Game.GameLogError("load BabelData " + BabelDataIns.m_Floor.ToString() + " already exist");
                    }

                }
            }
            catch (System.Exception ex)
            {
                Game.GameLogError("BabelData load failed:" + ex.ToString());
            }
        }

    }
}
