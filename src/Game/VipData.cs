/*
 * Row types for the VIP tables. VipData holds one VIP level's title, its required charge total
 * (the charge_count column, stored as m_Exp) and its daily reward. VipAbility holds one ability's
 * format text, its on/off switch and its value at each of VIP levels 1 to 15.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Beltefen;

namespace Game
{
	public class VipData
	{
		public int m_Id;
		public string m_Title;
		public int m_Exp;
		public int m_Day_Reward;

        public VipData(Dictionary<string, string> data)
        {
            m_Id = System.Convert.ToInt32(data["id"]);
            m_Title = data["title"];
            m_Exp = System.Convert.ToInt32(data["charge_count"]);
            m_Day_Reward = System.Convert.ToInt32(data["day_reward"]);
        }
	}

	public class VipAbility
	{
		public int m_Id;
		public string m_String;
        public int m_Switch;

		public int[] m_Value = new int[15]; //最高15级VIP

        public VipAbility(Dictionary<string, string> data)
        {
            m_Id = System.Convert.ToInt32(data["id"]);
            m_String = data["content"];
            // Column v1 goes to index 0, so VIP level L reads m_Value[L - 1]. All fifteen columns
            // must be present, or the constructor throws.
            for (int i = 0; i < 15; i++)
            {
                string tempKey = ("v" + (i + 1).ToString());
                m_Value[i] = System.Convert.ToInt32(data[tempKey]);
            }
            m_Switch = System.Convert.ToInt32(data["switch"]);
        }
	}
}
