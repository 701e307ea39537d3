/*
 * Three row types parsed from string-keyed table rows: per-level actor stats, a static actor
 * template with ten default equipment slots, and a pair of defence and resist corrections. Each
 * constructor reads its numeric columns with Convert.ToInt32, so a missing column throws
 * KeyNotFoundException and a non-numeric cell throws FormatException, and the caller has to handle
 * either.
 */
using System;
using System.Collections.Generic;
using Beltefen;

namespace Game
{
    public class ActorLevelData
    {
        public int level;
        public int skill_groupid;
        public int skill_level;
        public int m_exp;
        public int m_Strength;
        public int m_Agility;
        public int m_Intelligence;
        public int m_Spirit;
        public int m_HPBase;
        public ActorLevelData(Dictionary<string, string> data)
        {
            level = Convert.ToInt32(data["level"]);
            m_exp = Convert.ToInt32(data["exp"]);
            skill_groupid = Convert.ToInt32(data["skillgroupid"]);
            skill_level = Convert.ToInt32(data["skilllevel"]);
            m_Strength = Convert.ToInt32(data["Strength"]);
            m_Agility = Convert.ToInt32(data["Agility"]);
            m_Intelligence = Convert.ToInt32(data["Intelligence"]);
            m_Spirit = Convert.ToInt32(data["Spirit"]);
            m_HPBase = Convert.ToInt32(data["HPBase"]);
        }
    }

    public class StaticActorData
    {
        public StaticActorData(Dictionary<string, string> data)
        {
            id = Convert.ToInt32(data["id"]);
            description = data["discription"];
            // The column's integer is cast straight to the profession enum with no range check.
            profession = (Beltefen.Class)Convert.ToInt32(data["professor"]);
            name = data["name"];
            // Reads columns equip_0 through equip_9 into the matching array index, one per slot.
            for (int index = 0; index < 10; index++)
            {
                string defnation = "equip_" + index;
                equipments[index] = Convert.ToInt32(data[defnation]);
            }
        }

        /// <summary>
        /// Overwrites the default config id for one slot; the slot's enum value is used as the
        /// array index, so it has to be below 10.
        /// </summary>
        public void ChangeDefaultEquipment(Beltefen.EquipmentSlot slot,int configId)
        {

            equipments[(int)slot] = configId;
        }


        public int id;
        public string description;
        public Beltefen.Class profession;
        public string name;
        public int[] equipments = new int[10];

    }

    public class Defence_level_fix
    {
        public Defence_level_fix(Dictionary<string, string> data)
        {
            defence_fix = Convert.ToInt32(data["defence_fix"]);
            resist_fix = Convert.ToInt32(data["resist_fix"]);
        }
        public int defence_fix;
        public int resist_fix;

    }
}
