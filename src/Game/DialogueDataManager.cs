/*
 * Loads t_dialogue rows into a lookup by dialogue id and a grouping of dialogue ids by group id.
 * The load callback builds both maps in one pass and skips empty rows. GetDialogData reads the id
 * map, and GetDialogGroup returns the ordered id list for a group, whose ids can then be resolved
 * through GetDialogData.
 */
using System.Collections.Generic;
using System;

namespace Game
{
    public class DialogueData
    {
        public int m_Id;
        public int m_GroupId;
        public string m_UIModule;
        public string m_UIHead;
        public string m_UIName;
        public string m_UIContent;
        /// <summary>
        /// Parsed from the ui_choose column as an integer; a non-numeric cell throws in the
        /// constructor.
        /// </summary>
        public int m_IsChoose;

        public DialogueData(Dictionary<string, string> data)
        {
            m_Id = System.Convert.ToInt32(data["id"]);
            m_GroupId = System.Convert.ToInt32(data["groupid"]);
            m_UIModule = data["ui_module"];
            m_UIHead = data["ui_head"];
            m_UIName = data["ui_name"];
            m_UIContent = data["ui_content"];
            m_IsChoose = System.Convert.ToInt32(data["ui_choose"]);
        }
    }
    public class DialogueDataManager : IManager
    {
        Dictionary<int, DialogueData> m_Dialogues;
        Dictionary<int, List<int>> m_Groups;

        public DialogueDataManager()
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
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_dialogue",
                            new LoadAssetsSync.LoadCsvCallback(CallbackForLoadCsv_t_dialogue));
        }

        public DialogueData GetDialogData(int id)
        {
            // This does not test for a null map, unlike GetDialogGroup, so it needs the load
            // callback to have run.
            if (!m_Dialogues.ContainsKey(id))
                return null;
            return m_Dialogues[id];
        }

        public List<int> GetDialogGroup(int id)
        {
            // Returns null both before loading and for an unknown group.
            if (null == m_Groups) return null;
            if (!m_Groups.ContainsKey(id))
                return null;
            return m_Groups[id];
        }

        void CallbackForLoadCsv_t_dialogue(List<Dictionary<string, string>> DialogueDataDB)
        {
            m_Dialogues = new Dictionary<int, DialogueData>();
            m_Groups = new Dictionary<int, List<int>>();

            try
            {
                foreach (Dictionary<string, string> row in DialogueDataDB)
                {
                    // Empty row dictionaries are skipped before any column is read.
                    if(0 == row.Count) continue;
                    
                    DialogueData dialogueData = new DialogueData(row);

                    if (!m_Dialogues.ContainsKey(dialogueData.m_Id))
                        m_Dialogues.Add(dialogueData.m_Id, dialogueData);
                    else
                    {
                        Game.GameLogError("load dialog " + dialogueData.m_Id.ToString() + " already exist");
                    }

                    // Group lists keep file order. A dialogue id already stored from another group
                    // is still added to this group's list, while m_Dialogues keeps the first row
                    // for that id.
                    if (!m_Groups.ContainsKey(dialogueData.m_GroupId))
                    {
                        List<int> list = new List<int>();
                        list.Add(dialogueData.m_Id);

                        m_Groups.Add(dialogueData.m_GroupId, list);
                    }
                    else if (!m_Groups[dialogueData.m_GroupId].Contains(dialogueData.m_Id))
                    {
                        m_Groups[dialogueData.m_GroupId].Add(dialogueData.m_Id);
                    }
                    else
                    {
                        Game.GameLogError("load dialog group data" + dialogueData.m_Id + " already exist group" + dialogueData.m_GroupId);
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception, rows read before it are kept, and the ok message below is
                // still logged.
                Game.GameLogError("dialog data load failed:" + ex.ToString());
            }

            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load dialog ok");
        }
    }
}
