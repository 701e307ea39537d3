/*
 * Defines module unlock rules loaded from t_module_limit and answers whether a module is open.
 * ModuleLimitData parses one row, turning enum names into ModuleNameOfGame and NewbieGuideContent
 * values and 1/0 columns into flags. SystemNoticeManager keeps the rows by id; lookups by module
 * enum scan all rows in turn. Unlock checks compare the player's level and defeated boss level
 * against a row's limits, and GetConditionString builds the hint text for a locked module.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Beltefen;

namespace Game
{
	public class SystemNoticeData
	{
		public int id = -1;
		public string title = string.Empty;
		public string sub_title = string.Empty;
		public string icon = string.Empty;
		public string date = string.Empty;
		public string content1 = string.Empty;
		public string content2 = string.Empty;
		public int open_flag = 0;

		public SystemNoticeData()
		{

		}

	}

	public class ModuleLimitData
	{
		/// <summary>
		/// Defaults mark an unset row: -1 for the id and limits, and MODULE_MAX and GUIDE_MAX as
		/// enum placeholders.
		/// </summary>
		public int id = -1;
		public ModuleOpener.ModuleNameOfGame module_enum = ModuleOpener.ModuleNameOfGame.MODULE_MAX;
		public string show_name = string.Empty;
		public NewbieGuideContent newbie_step_limit = NewbieGuideContent.GUIDE_MAX;
		public int scene_limit = -1;
        public bool equal_open = false;
		public bool can_show = false;
		public int leveilimit = -1;
        public string module_name = string.Empty;
		public string info = string.Empty;
		public string condition = string.Empty;

        public ModuleLimitData(Dictionary<string, string> data)
        {
            id = System.Convert.ToInt32(data["id"]);
            // Enum.Parse throws on a name that is not a ModuleNameOfGame member, and the loader's
            // catch then stops reading the remaining rows.
            module_enum = (ModuleOpener.ModuleNameOfGame)System.Enum.Parse(typeof(ModuleOpener.ModuleNameOfGame), data["enum"]);
            show_name = data["name"];
            module_name = data["module_name"];
            // The literal text null means no guide step requirement and maps to GUIDE_MAX, which
            // GetConditionString treats as unset.
            if (data["newbie_step_limit"] == "null")
            {
                newbie_step_limit = NewbieGuideContent.GUIDE_MAX;
            }
            else
            {
                newbie_step_limit = (NewbieGuideContent)System.Enum.Parse(typeof(NewbieGuideContent), data["newbie_step_limit"]);
            }
            scene_limit = System.Convert.ToInt32(data["scene_limit"]);
			leveilimit = System.Convert.ToInt32(data["leveilimit"]);
			// Only the value 1 counts as true; any other number gives false.
			equal_open = System.Convert.ToInt32(data["equal_open"]) == 1;
			can_show = System.Convert.ToInt32(data["can_show"]) == 1;
			info = data["info"];
			condition = data["condition"];
        }

		/// <summary>
		/// Sets the same defaults as the field initializers.
		/// </summary>
		public ModuleLimitData()
		{
			id = -1;
			module_enum = ModuleOpener.ModuleNameOfGame.MODULE_MAX;
			show_name = string.Empty;
			module_name = string.Empty;
			newbie_step_limit = NewbieGuideContent.GUIDE_MAX;
			scene_limit = -1;
			leveilimit = -1;
            equal_open = false;
			can_show = false;
			info = string.Empty;
			condition = string.Empty;
		}
	}
    public class SystemNoticeManager : IManager
    {

		private Dictionary<int, SystemNoticeData> m_Notices = null;
        private Dictionary<int, ModuleLimitData> m_Modules = null;

        public SystemNoticeManager()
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
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_module_limit", CallbackForLoadCsv_module_limit);
		}

        public ModuleLimitData GetModuleLimitData(int id)
		{
			if(!m_Modules.ContainsKey(id))
				return null;
			else
				return m_Modules[id];
		}

		public ModuleLimitData GetModuleLimitData(ModuleOpener.ModuleNameOfGame m)
        {
            // Linear scan; if several rows share a module enum, the first one met in dictionary
            // enumeration wins.
            foreach (KeyValuePair<int, ModuleLimitData> data in m_Modules)
            {
                if (data.Value.module_enum == m)
                {
                    return data.Value;
                }
            }

            return null;
        }

		/// <summary>
		/// 检查模块是否解锁
		/// </summary>
		/// <param name="module">模块名字</param>
		/// <param name="tips">解开方式</param>
		/// <returns>是否已经解开</returns>
        public bool CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame module, out string tips)
        {
            foreach (KeyValuePair<int, ModuleLimitData> data in m_Modules)
            {
                if (data.Value.module_enum == module)
                {
					// tips is filled before the limit check, so callers get the condition text
					// whether or not the module is open. A limit of -1 is met by any value of -1
					// or more; for example, leveilimit 10 and scene_limit -1 with player level 12
					// returns true. newbie_step_limit and equal_open are not checked here.
					tips = Game.NoticeMgr.GetConditionString(data.Value);
                    if (Game.player.Level >= data.Value.leveilimit && Game.player.HasDefeatedBossLevel >= data.Value.scene_limit)
                    {
                        return true;
                    }
                    return false;
                }
            }
			
			// With no row for the module, the result is false with a placeholder tip.
			tips = "尽请期待！";
            return false;
        }

		public bool CheckPowerUp(int playerLevel, int sceneId)
		{
			// An empty table returns false.
			foreach (KeyValuePair<int, ModuleLimitData> data in m_Modules)
			{
				// True as soon as any module's limits are met.
				if (playerLevel >= data.Value.leveilimit && sceneId >= data.Value.scene_limit)
				{
					return true;
				}
			}
			
			return false;
		}

        public string GetConditionString(ModuleLimitData md)
        {
            // A custom condition wins unless it is empty or the literal null. Otherwise the first
            // limit that is set, in the order scene, level, guide, picks the message; for example,
            // scene_limit -1 with leveilimit 20 gives the level-20 message.
            if (string.IsNullOrEmpty(md.condition) || md.condition == "null")
            {
                if (md.scene_limit != -1)
                {
                    return "通关" + Game.scenemgr.GetShorIdBySceneId(md.scene_limit) + "之后开启";
                }
                else if (md.leveilimit != -1)
				{
					return "主英雄升级到" + md.leveilimit + "之后开启";
				}
                else if (md.newbie_step_limit != NewbieGuideContent.GUIDE_MAX)
                {
                    return "新手引导" + md.newbie_step_limit + "完成之后开启";
                }
                else
                {
                    return "不知道什么时候开启";
                }
            }
            return md.condition;
        }

        /// <summary>
        /// 加载模块开启限制回调
        /// </summary>
        /// <param name="ModuleDataDB"></param>
        private void CallbackForLoadCsv_module_limit(List<Dictionary<string, string>> ModuleDataDB)
        {
            // Rebuilt on each call. Duplicate ids keep the first row, and a parse exception ends
            // the load with the rows added so far.
            m_Modules = new Dictionary<int, ModuleLimitData>();
            try
            {
                foreach (Dictionary<string, string> data in ModuleDataDB)
                {
                    if (data.Count == 0)
                        continue;
                    ModuleLimitData dataItem = new ModuleLimitData(data);
                    if (!m_Modules.ContainsKey(dataItem.id))
                    {
                        m_Modules.Add(dataItem.id, dataItem);
                    }
                    else
                    {
                        Game.GameLogError("load modules data " + dataItem.id + " already exist");
                    }
                }
            }
            catch (System.Exception e)
            {
                Game.GameLogError("modules data load failed:" + e.ToString());
            }

            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load modules ok");
        }
    }
}
