/*
 * Loads t_dictionary into a map from the id column to the content column and returns text by key,
 * giving an empty string for a missing key. The load callback builds the map, and GetDictionaryStr
 * needs it to have run.
 */
using System.Collections.Generic;

namespace Game
{
    public class DictionaryManager : IManager
    {
        Dictionary<string, string> m_DictionaryDic;

        public DictionaryManager()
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
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_dictionary",
                            new LoadAssetsSync.LoadCsvCallback(CallbackForLoadCsv_t_dictionary));
        }

        public string GetDictionaryStr(string key_)
        {
            if (this.m_DictionaryDic.ContainsKey(key_))
            {
                return this.m_DictionaryDic[key_];
            }
            else
            {
                return string.Empty;
            }
        }

        void CallbackForLoadCsv_t_dictionary(List<Dictionary<string, string>> DictionaryDataDB)
        {
            m_DictionaryDic = new Dictionary<string, string>();
            foreach (Dictionary<string, string> row in DictionaryDataDB)
            {
                string id = row["id"];
                // The first row for an id wins; duplicates only log, and their content is dropped.
                if (!m_DictionaryDic.ContainsKey(id))
                {
                    m_DictionaryDic.Add(id, row["content"]);
                }
                else
                {
                    Game.GameLogError("load t_dictionary " + id + " already exist");
                }
            }
        }
    }
}
