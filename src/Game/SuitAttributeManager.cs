/*
 * Loads equipment suit bonuses from t_equip_suit_attribute into a map keyed by suit id. Each suit
 * carries five attribute name and value pairs. GetSuitAttribute returns null for unknown ids and
 * needs the load callback to have created the map first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Beltefen;

namespace Game
{
	public class suitAttribute
	{
		public int m_id;
		public string m_name;
		public string[] m_AttriName = new string[5];//总共可以激活五个属性
		public int[] m_AttriValue = new int[5];

		public suitAttribute()
		{
			
		}
	}

	public class SuitAttributeManager :IManager
	{
		private Dictionary<int, suitAttribute> m_SuitMap = null;
		
		
		public SuitAttributeManager()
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
			Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_equip_suit_attribute", CallbackForLoadCsv_equip_suit_attribute);
		}

		public suitAttribute GetSuitAttribute(int suitId)
		{
			if(!m_SuitMap.ContainsKey(suitId))
				return null;
			else
				return m_SuitMap[suitId];
		}
		
		/// <summary>
		/// 加载套装加成
		/// </summary>
		/// <param name="SuitDataDB"></param>
		private void CallbackForLoadCsv_equip_suit_attribute(List<Dictionary<string, string>> SuitDataDB)
		{
			m_SuitMap = new Dictionary<int, suitAttribute>();
			try
			{
				foreach (Dictionary<string, string> data in SuitDataDB)
				{
					// Empty rows are not skipped here: a row missing the id column throws, and the
					// catch ends the load, keeping the rows already added.
					suitAttribute dataItem = new suitAttribute();
					dataItem.m_id = System.Convert.ToInt32(data["id"]);
					dataItem.m_name = data["suit_name"];
					string attriName = string.Empty;
					for(int i=0 ; i<5 ; i++)
					{
						// Index i reads the columns numbered i + 2, so i = 0 reads part_2_attr and
						// part_2_value, and i = 4 reads part_6_attr and part_6_value.
						attriName = "part_" + (i+2) + "_attr";
						dataItem.m_AttriName[i] = data[attriName];
						attriName = "part_" + (i+2) + "_value";
						dataItem.m_AttriValue[i] = System.Convert.ToInt32(data[attriName]);
					}

					
					if (!m_SuitMap.ContainsKey(dataItem.m_id))
					{
						m_SuitMap.Add(dataItem.m_id, dataItem);
					}
					else
					{
						Game.GameLogError("load t_equip_suit_attribute " + dataItem.m_id + " already exist");
					}
				}
			}
			catch (System.Exception e)
			{
				Game.GameLogError("t_equip_suit_attribute data load failed:" + e.ToString());
			}

			Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load t_equip_suit_attribute ok");
		}
	}
}
