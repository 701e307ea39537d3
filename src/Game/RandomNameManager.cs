/*
 * Loads four independent word lists from one table: prefixes, suffixes, boy names and girl names.
 * Each getter returns a uniformly chosen entry from its list. Each row may add one word to each
 * list, and a cell of "-1" adds nothing to that list. The lists are null until the load callback
 * has run.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    public class RandomNameManager : IManager
    {
        List<string> m_PrefixList;
        List<string> m_SuffixList;
        List<string> m_BoyNameList;
        List<string> m_GirlNameList;

        public RandomNameManager()
        {
        }
        /// <summary>
        /// 不会被回收的Manager，不用实现此接口
        /// </summary>
        public void PostInit()
        {
        }
        /// <summary>
        /// 不会被回收的Manager，不用实现此接口
        /// </summary>
        public void Reset()
        {

        }

        public void Init()
        {
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_random_name", this.CallbackForLoadCsv_t_random_name);
        }

        public string GetRandomPrefix()
        {
            // Random.Range with int bounds excludes the maximum, so the index lies in 0 to
            // Count-1. With an empty list the index is 0 and the indexer throws
            // ArgumentOutOfRangeException.
            int index = UnityEngine.Random.Range(0, this.m_PrefixList.Count);
            return this.m_PrefixList[index];
        }

        public string GetRandomSuffix()
        {
            int index = UnityEngine.Random.Range(0, this.m_SuffixList.Count);
            return this.m_SuffixList[index];
        }

        public string GetRandomBoyName()
        {
            int index = UnityEngine.Random.Range(0, this.m_BoyNameList.Count);
            return this.m_BoyNameList[index];
        }

        public string GetRandomGirlName()
        {
            int index = UnityEngine.Random.Range(0, this.m_GirlNameList.Count);
            return this.m_GirlNameList[index];
        }

        private void CallbackForLoadCsv_t_random_name(List<Dictionary<string, string>> DictionaryDataDB)
        {
            // New lists are built on each load, so reloading replaces earlier words instead of
            // adding to them.
            this.m_PrefixList = new List<string>();
            this.m_SuffixList = new List<string>();
            this.m_BoyNameList = new List<string>();
            this.m_GirlNameList = new List<string>();

            // There is no try/catch here, so a missing column throws KeyNotFoundException out of
            // the callback and leaves the lists partly filled.
            foreach(Dictionary<string, string> data in DictionaryDataDB)
            {
                string prefix = data["prefix"];
                string suffix = data["suffix"];
                string boy_name = data["boy_name"];
                string girl_name = data["girl_name"];

                // Each list keeps one copy of every word. A repeat is logged and dropped, so
                // prefix cells "A", "-1", "A" add only "A" and log once.
                if (prefix != "-1" && !this.m_PrefixList.Contains(prefix))
                {
                    this.m_PrefixList.Add(prefix);
                }
                else if (prefix != "-1")
                {
                    Game.GameLogError("load t_random_name " + prefix + " already exist");
                }

                if (suffix != "-1" && !this.m_SuffixList.Contains(suffix))
                {
                    this.m_SuffixList.Add(suffix);
                }
                else if (suffix != "-1")
                {
                    Game.GameLogError("load t_random_name " + suffix + " already exist");
                }

                if (boy_name != "-1" && !this.m_BoyNameList.Contains(boy_name))
                {
                    this.m_BoyNameList.Add(boy_name);
                }
                else if (boy_name != "-1")
                {
                    Game.GameLogError("load t_random_name " + boy_name + " already exist");
                }

                if (girl_name != "-1" && !this.m_GirlNameList.Contains(girl_name))
                {
                    this.m_GirlNameList.Add(girl_name);
                }
                else if (girl_name != "-1")
                {
                    Game.GameLogError("load t_random_name " + girl_name + " already exist");
                }
            }
        }
    }
}
