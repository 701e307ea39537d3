/*
 * Parses one row of the building level-up table: the level, the required player level, the coin
 * cost and exactly two material id/count pairs. The pairs come from columns "material0"/"count0"
 * and "material1"/"count1".
 */
using System;
using System.Collections.Generic;

namespace Game
{
    public class BuildInfo
    {
        public struct BuildMaterial
        {
            public int m_Id;
            public int m_Count;
        }

        public const int MAX_MATERIAL = 2;

        public int m_Level;
        public string m_Discription;
        public int m_PlayerLevel;
        public int m_Coins;
        public BuildMaterial[] m_Materials = new BuildMaterial[MAX_MATERIAL];

        public BuildInfo(Dictionary<string, string> data)
        {
            m_Level = Convert.ToInt32(data["level"]);
            m_Discription = data["discription"];
            m_PlayerLevel = Convert.ToInt32(data["playerlevel"]);
            m_Coins = Convert.ToInt32(data["coin"]);

            string str = string.Empty;
            // Every one of the MAX_MATERIAL slots is filled straight from its columns with no
            // filtering, so callers decide which slots to treat as real materials.
            for (int i = 0; i < MAX_MATERIAL; ++i)
            {
                str = "material" + i;
                m_Materials[i].m_Id = Convert.ToInt32(data[str]);

                str = "count" + i;
                m_Materials[i].m_Count = Convert.ToInt32(data[str]);
            }
        }
    }
}
