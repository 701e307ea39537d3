/*
 * Holds one crafting recipe parsed from a CSV row: the product and its count, point cost, class,
 * level limit, scene id and three material id/count pairs. GetMaterial builds colour-tagged text
 * that lists each material as held/needed, using the item table and the bag. GetMaterialLeftTime
 * splits materials into gathered ones (present in the gathering table) and others. It reports
 * whether each group is satisfied and the longest collection time among the gathered ones. Both
 * methods read live bag counts, so their results change as the inventory does.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    public class Recipe
    {
        public struct RecipeMaterial
        {
            public int m_Id;
            public int m_Count;
        }

        public const int MAX_RECIPE_MATERIAL = 3;
        public int m_Id;
        public string m_Description;
        public int m_Product;
        public string m_ProductType;
        public int m_ProductCount;
        public int m_NeedPoint;
        public int m_Class;
        public int m_LimitLevel;
        public int m_SceneId;
        public RecipeMaterial[] m_Materials = new RecipeMaterial[MAX_RECIPE_MATERIAL];

        public Recipe(Dictionary<string, string> data)
        {
            m_Description = data["description"];
            m_Id = Convert.ToInt32(data["id"]);
            m_Product = Convert.ToInt32(data["product"]);
            m_ProductCount = Convert.ToInt32(data["count"]);
            m_NeedPoint = Convert.ToInt32(data["needpiont"]);
            m_Class = Convert.ToInt32(data["class"]);
            m_LimitLevel = Convert.ToInt32(data["limitlevel"]);
            m_SceneId = Convert.ToInt32(data["sceneId"]);

            string str = string.Empty;
            for (int i = 0; i < MAX_RECIPE_MATERIAL; ++i)
            {
                str = "material" + i;
                m_Materials[i].m_Id = Convert.ToInt32(data[str]);

                str = "count" + i;
                m_Materials[i].m_Count = Convert.ToInt32(data[str]);
            }
        }

        /// <summary>
        /// Example: material 101 needing 3 with 5 in the bag gives "[ffffff]Name[5/3][-] , ", and
        /// with 1 in the bag the text starts "[aaaaaa]" instead. Every listed material ends with "
        /// , ", including the last. Slots with an id or count of zero or below are left out, as are
        /// ids missing from the item table.
        /// </summary>
        public string GetMaterial()
        {
            string str = string.Empty;
            foreach (RecipeMaterial mat in m_Materials)
            {
                if (mat.m_Id > 0 && mat.m_Count > 0)
                {
                    var pData = Game.itemmgr.GetItemData(mat.m_Id);
                    if (pData == null)
                    {
                        Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "no item for " + mat.m_Id);
                        continue;
                    }

                    string color = "[aaaaaa]";
                    int NowCount = Game.bag.GetItemCountByID(mat.m_Id);
                    if(NowCount >= mat.m_Count)
                        color = "[ffffff]";

                    str += color
                        + pData.name
                        + "["+ NowCount + "/" + mat.m_Count +"]"
                        + "[-]"
                        + " , ";
                }
            }
            return str;
        }

        /// <summary>
        /// Both flags start true and LongestTime starts at 0, so a recipe with no checked materials
        /// reports both groups as satisfied and a time of 0. For non-gathered materials only the
        /// held count is compared with the need.
        /// </summary>
        public void GetMaterialLeftTime(out bool gatheringMaterialOk, out bool noGatheringMaterialOk, out int LongestTime)
        {
            noGatheringMaterialOk = true;
            gatheringMaterialOk = true;
            LongestTime = 0;

            for (int i = 0; i < MAX_RECIPE_MATERIAL; ++i)
            {
                int mid = m_Materials[i].m_Id;
                int mneedcount = m_Materials[i].m_Count;
                // Slots with id -1 are ignored entirely.
                if (mid == -1)
                    continue;

                int havecount = Game.bag.GetItemCountByID(mid);
                ItemData pData = Game.itemmgr.GetItemData(mid);
                GatheringMaterial gatheringmaterial = Game.GatheringMaterialmgr.GetGatheringMaterial(mid);
                if (gatheringmaterial == null)
                {
                    // not gathering material
                    if (havecount < mneedcount)
                    {
                        noGatheringMaterialOk = false;
                    }
                    continue;
                }

                if(havecount < mneedcount)
                {
                    gatheringMaterialOk = false;
                }

                // The time is asked for the whole needed count, and it is counted even when the
                // bag already holds enough. LongestTime keeps the maximum, so two gathered
                // materials needing 120 and 300 seconds give 300.
                int time = Game.onhook.GetMaterialCollectTimeInSecond(mid, mneedcount);
                if (time > LongestTime)
                    LongestTime = time;
            }
        }
    }
}
