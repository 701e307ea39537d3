/*
 * Loads t_equip_prefix rows into EquipPrefixData objects indexed two ways: by prefix id, and as
 * lists per group_id. The load callback fills both maps in one pass and adds each new object to
 * exactly one group list. The getters return that object or list, or an empty string or null when
 * it is absent.
 */
using System.Collections.Generic;
using System;

namespace Game
{
    public class EquipPrefixData
    {
        public int id;
        public string name;
        public int group_id;
        /// <summary>
        /// Eight attribute slots read from columns attr1_id to attr8_id and attr1_value to
        /// attr8_value. The id cells are kept as raw strings, not parsed.
        /// </summary>
        public string[] attrName = new string[8];
        public int[] attrValue = new int[8];
        public EquipPrefixData(Dictionary<string, string> data)
        {
            id = System.Convert.ToInt32(data["id"]);
            name = data["name"];
            group_id = System.Convert.ToInt32(data["group_id"]);
            for (int i = 0; i < 8; ++i)
            {
                // The i + 1 maps array slot 0 to column suffix 1. A row lacking any of the 16
                // columns throws KeyNotFoundException.
                attrName[i] = data["attr" + (i+1).ToString() + "_id"];
                attrValue[i] = System.Convert.ToInt32(data["attr" + (i + 1).ToString() + "_value"]);
            }
        }
    }
    public class EquipPrefixManager : IManager
    {
        Dictionary<int, EquipPrefixData> m_EquipPrefixDic;
        Dictionary<int, List<EquipPrefixData>> m_EquipPrefixGroupDic;
        public EquipPrefixManager()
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
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_equip_prefix",
                            new LoadAssetsSync.LoadCsvCallback(CallbackForLoadCsv_t_equip_prefix));
        }

        public string GetEquipPrefixName(int id)
        {
            if (this.m_EquipPrefixDic.ContainsKey(id))
            {
                return this.m_EquipPrefixDic[id].name;
            }
            else
            {
                return string.Empty;
            }
        }

        public EquipPrefixData GetEquipPrefixData(int id)
        {
            if (this.m_EquipPrefixDic.ContainsKey(id))
            {
                return this.m_EquipPrefixDic[id];
            }
            else
            {
                return null;
            }
        }

        public List<EquipPrefixData> GetEquipPrefixGroup(int group_id)
        {
            if(this.m_EquipPrefixGroupDic.ContainsKey(group_id))
            {
                // Returns the stored list itself, so changes made by a caller affect later calls.
                return this.m_EquipPrefixGroupDic[group_id];
            }
            return null;
        }

        void CallbackForLoadCsv_t_equip_prefix(List<Dictionary<string, string>> EquipPrefixDataDB)
        {
            m_EquipPrefixDic = new Dictionary<int, EquipPrefixData>();
            m_EquipPrefixGroupDic = new Dictionary<int, List<EquipPrefixData>>();
            foreach (Dictionary<string, string> row in EquipPrefixDataDB)
            {
                // Parsing id and group_id here lets duplicates be detected before the object is
                // built. A bad number throws, and nothing in this method catches it.
                int id = System.Convert.ToInt32(row["id"]);
                int group_id = System.Convert.ToInt32(row["group_id"]);
                if (!m_EquipPrefixDic.ContainsKey(id))
                {
                    EquipPrefixData data = new EquipPrefixData(row);
                    m_EquipPrefixDic.Add(id, data);

                    List<EquipPrefixData> preInGroup;
                    // Each group list is created on first use and keeps file order.
                    if (m_EquipPrefixGroupDic.ContainsKey(group_id))  //列表包含前缀组
                    {
                        preInGroup = m_EquipPrefixGroupDic[group_id];    //读取出名额组列表
                    }
                    else
                    {
                        preInGroup = new List<EquipPrefixData>();       //新建名额组
                        m_EquipPrefixGroupDic.Add(group_id, preInGroup);
                    }
                    preInGroup.Add(data);                               //写入名额组

                }
                else
                {
                    // A duplicate id is dropped from both maps, so it never appears in any group
                    // list.
                    Game.GameLogError("load equip prefix " + id + " already exist");
                }
            }
        }

    }
}
