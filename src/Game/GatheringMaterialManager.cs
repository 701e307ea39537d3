/*
 * Loads the "t_gathering" table and keys each row by its item id, so recipe code can ask whether a
 * material item is gathered. GetGatheringMaterial returns null for unknown ids.
 * GetAllGatheringMaterial hands out the live dictionary itself, so changes a caller makes affect
 * every later lookup.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    public class GatheringMaterialManager : IManager
    {
        private Dictionary<int, GatheringMaterial> m_GatheringMaterials;

        public GatheringMaterialManager()
        {
            m_GatheringMaterials = new Dictionary<int, GatheringMaterial>();
        }

        public void PostInit() { }

        public void Reset() { }

        public void Init()
        {
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_gathering", CallbackForLoadCsv_t_gathering);
        }

        /// <summary>
        /// Returns null both for an id missing from the table and when the map field is null.
        /// </summary>
        public GatheringMaterial GetGatheringMaterial(int sid)
        {
            if (m_GatheringMaterials != null)
            {
                if (m_GatheringMaterials.ContainsKey(sid))
                    return m_GatheringMaterials[sid];
                else
                    return null;
            }
            else
                return null;
        }

        public Dictionary<int, GatheringMaterial> GetAllGatheringMaterial()
        {
            return m_GatheringMaterials;
        }

        private void CallbackForLoadCsv_t_gathering(System.Collections.Generic.List<Dictionary<string, string>> GatheringMaterialDB)
        {
            try
            {
                foreach (var v in GatheringMaterialDB)
                {
                    GatheringMaterial data = new GatheringMaterial(v);
                    // A duplicate item id keeps the first row and logs an error.
                    if (!m_GatheringMaterials.ContainsKey(data.itemid))
                    {
                        m_GatheringMaterials.Add(data.itemid, data);
                    }
                    else
                    {
                        Game.GameLogError("GatheringMaterial id " + data.itemid + " already exist");
                        continue;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // A parse failure stops loading at that row and leaves earlier rows in place.
                Game.GameLogError("GatheringMaterial data load failed:" + ex.ToString());
            }
        }
    }
}
