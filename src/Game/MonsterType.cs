/*
 * Turns one row of the monster type table into a MonsterType whose fields hold the parsed values.
 * The row arrives as a map from column name to text. The constructor reads each column by exact
 * key, so a missing column throws KeyNotFoundException, and text that isn't a number throws from
 * Convert. Both exceptions reach the caller. Coded columns become display words, and '|'-joined id
 * columns become integer lists.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace Game
{
    public class MonsterType
    {
        public int m_Id;
        public string m_name;
        public string m_icon;//icon
        public bool is_boss;
        public int pet_drop_rate;
        public string m_ShowId; // 显示id编号，美术那边统一整理的编号
        public string m_Description; // 怪物描述
        public string m_Class; // 类型
        public string m_Pos; // 占位类型
        public List<int> m_SkillList = new List<int>(); // 技能List
        public int m_GatherLevel; // 采集技能
        public int m_SmithLevel; // 铁匠技能
        public int m_PhymacyLevel; // 炼金技能
        public int m_QuestLevel; // 任务技能
        public List<int> m_FirstKillDropItem = new List<int>(); // 初次击杀掉落的道具
        public List<int> m_FirstKillDropSoul = new List<int>(); // 初次击杀掉落的灵魂
        public List<int> m_DropSoul = new List<int>(); // 击杀后掉落的灵魂
        public float m_scale; // 怪物在战场上的缩放比例
        public int m_ChanllengeLv;//需要达到的挑战等级
        public string m_ChallengeBossTips;
        public string m_Born_Effect;//出生特效

        public MonsterType(Dictionary<string, string> data)
        {
            this.m_Id = Convert.ToInt32(data["id"]);
            this.m_name = data["name"];
            this.m_ShowId = data["showid"];
            this.m_icon = data["icon"];
            this.m_Description = data["description"];
            this.m_scale = (float)Convert.ToDouble(data["show_scale"]);

            ///< 类型
            int typeId = Convert.ToInt32(data["kind"]);
            // The kind code picks a display word only for 0, 1 or 2. Any other code is logged with
            // the monster id and leaves m_Class null.
            switch (typeId)
            {
                case 0: m_Class = "恶魔"; break;
                case 1: m_Class = "亡灵"; break;
                case 2: m_Class = "野兽"; break;
                default:
                    Game.GameLogError("MonsterType class is unkown,id is:" + m_Id);
                    break;
            }

            ///< 站位类型
            typeId = Convert.ToInt32(data["posx"]);
            // Placement works the same way with only 0 and 1 known. Anything else is logged and
            // leaves m_Pos null.
            switch (typeId)
            {
                case 0: m_Pos = "前排"; break;
                case 1: m_Pos = "后排"; break;
                default:
                    Game.GameLogError("MonsterType pos is unkown,id is:" + m_Id);
                    break;
            }

            // Any nonzero integer counts as a boss, so "2" sets is_boss just as "1" does. Text
            // that isn't an integer throws.
            is_boss = Convert.ToBoolean(Convert.ToInt32(data["is_boss"]));
            this.pet_drop_rate = Convert.ToInt32(data["pet_drop_rate"]);
            this.m_GatherLevel = Convert.ToInt32(data["gatherskill"]);
            this.m_SmithLevel = Convert.ToInt32(data["smithingskill"]);
            this.m_PhymacyLevel = Convert.ToInt32(data["pharmacyskill"]);
            this.m_QuestLevel = Convert.ToInt32(data["questingskill"]);

            // Each '|'-separated piece must parse as an integer, so "5|7" gives [5, 7]. An empty
            // cell splits into one empty piece, which Convert.ToInt32 rejects.
            string ids = data["first_kill_drop_item"];
            string[] idList = ids.Split('|');
            for (int i = 0; i < idList.Length; i++)
            {
                this.m_FirstKillDropItem.Add(System.Convert.ToInt32(idList[i]));
            }

            ids = data["first_kill_drop_soul"];
            string[] idList1 = ids.Split('|');
            for (int i = 0; i < idList1.Length; i++)
            {
                this.m_FirstKillDropSoul.Add(System.Convert.ToInt32(idList1[i]));
            }

            ids = data["soul_id"];
            // An empty cell gives no soul parts, as the manager's own check expects.
            string[] idList2 = ids.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < idList2.Length; i++)
            {
                this.m_DropSoul.Add(System.Convert.ToInt32(idList2[i]));
            }

            this.m_ChanllengeLv = Convert.ToInt32(data["challenge_lv"]);
            // Exactly ten entries are added, skill0 through skill9 in that order, so a list index
            // always equals the digit of its column whatever value the cell holds.
            this.m_SkillList.Add(System.Convert.ToInt32(data["skill0"]));
            this.m_SkillList.Add(System.Convert.ToInt32(data["skill1"]));
            this.m_SkillList.Add(System.Convert.ToInt32(data["skill2"]));
            this.m_SkillList.Add(System.Convert.ToInt32(data["skill3"]));
            this.m_SkillList.Add(System.Convert.ToInt32(data["skill4"]));
            this.m_SkillList.Add(System.Convert.ToInt32(data["skill5"]));
            this.m_SkillList.Add(System.Convert.ToInt32(data["skill6"]));
            this.m_SkillList.Add(System.Convert.ToInt32(data["skill7"]));
            this.m_SkillList.Add(System.Convert.ToInt32(data["skill8"]));
            this.m_SkillList.Add(System.Convert.ToInt32(data["skill9"]));
            // The text is kept raw. For some bosses, GetChallengeBossTips passes it to
            // string.Format with the actor name as {0} and the skill name as {1}.
            this.m_ChallengeBossTips = data["ChallengeBossTips"];
            this.m_Born_Effect = data["effect"];  
        }
    }
}
