/*
 * Loads the quest table into a map of Quest objects keyed by id and serves lookups by id and the
 * total count. The map is created in the constructor, so both methods work before loading, giving
 * null and 0.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    /// <summary>
    /// 管理所有任务的manager
    /// </summary>
    public class QuestManager : IManager
    {
        private Dictionary<int, Quest> m_Quests;

        public QuestManager()
        {
            this.m_Quests = new Dictionary<int, Quest>();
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
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_onhook_questing", this.CallbackForLoadCsv_t_onhook_questing);
        }

        public Quest GetQuest(int sid)
        {
            if (this.m_Quests != null)
            {
                if (this.m_Quests.ContainsKey(sid))
                {
                    return this.m_Quests[sid];
                }
                return null;
            }
            return null;
        }

        public int GetQuestCount()
        {
            return this.m_Quests.Count;
        }

        /// <summary>
        /// The map isn't cleared here, so a second load keeps the earlier quests and logs every
        /// repeated id.
        /// </summary>
        private void CallbackForLoadCsv_t_onhook_questing(List<Dictionary<string, string>> QuestDataDB)
        {
            try
            {
                foreach (Dictionary<string, string> data in QuestDataDB)
                {
                    // Quest's constructor throws on a missing column or bad number. The catch
                    // below then ends the loop with earlier quests kept, and the success line is
                    // logged anyway.
                    Quest tempdata = new Quest(data);

                    if (!this.m_Quests.ContainsKey(tempdata.m_Id))
                    {
                        this.m_Quests.Add(tempdata.m_Id, tempdata);
                    }
                    else
                    {
                        Game.GameLogError("load quest " + tempdata.m_Id + " already exist");
                    }
                }
            }
            catch (Exception e)
            {
                Game.GameLogError("quest data load failed:" + e.ToString());
            }
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load quest ok");
        }
    }
}
