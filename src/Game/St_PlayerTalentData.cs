/*
 * Holds one talent table row, parsed by exact column key. A missing key or a non-numeric cell
 * throws from the constructor. PlayerTalentManager groups talents by m_GroupID and walks chains
 * through m_NextTalentId.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    public class St_PlayerTalentData
    {
        public int m_ID;
        public int m_GroupID;
        public int m_MutexNum;
        public string m_TalentName;
        public string m_discription;
        public string m_Icon;
        public int m_LimitLevel;
        public int m_NextTalentId;
        public int m_NeedPoints;
        public St_PlayerTalentData(Dictionary<string, string> data)
        {
            this.m_ID = Convert.ToInt32(data["id"]);
            this.m_GroupID = Convert.ToInt32(data["groupid"]);
            this.m_MutexNum = Convert.ToInt32(data["mutexnum"]);
            this.m_TalentName = data["name"];
            this.m_discription = data["discription"];
            this.m_Icon = data["Icon"];
            this.m_LimitLevel = Convert.ToInt32(data["level_limit"]);
            // GetTalentParentId searches this value to find a talent's predecessor.
            this.m_NextTalentId = Convert.ToInt32(data["nextid"]);
            this.m_NeedPoints = Convert.ToInt32(data["need_points"]);
        }
    }
}
