/*
 * Tracks which game features are unlocked for the player and tells registered listeners when one
 * opens. PostInit builds one entry per module from the notice manager's limit data and does a
 * silent first check. After that, each call to Update rechecks every module that is still closed
 * and may push an opening notification. Once CheckIt marks a module opened it never closes it
 * again. PostInit must run before any other method, because the entries it creates are read
 * without a null check past the range test.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class ModuleOpener
    {
        /// <summary>
        /// Each value is an index into m_Modules, and MODULE_MAX sets the size of that array. Every
        /// method that takes a module rejects BASE and MODULE_MAX.
        /// </summary>
        public enum ModuleNameOfGame
        {
            BASE,

            HP_MEDIC,                   // graveyard 1
            GAMBLE,                     // gem room 2
            CASTEL,                     // tower of sanctity 3
            COLOSSEUM,                  // struggle room 4
            HELL_GATE,                  // hell gate 5
            COW_FARM,                   // encounter room 6
            BLACK_SHOP,                 // dark tower 7
            BATTLE_MEDIC,               // apse 8
            ENHANCE,                    // Enhance 9
            HORADRIC,                   // scroll 10
            SMITHING,                   // mould, 11
            MONSTER_PET,                // 12
            GATHERING,
            MONSTER_QUEST,
            RAINBOW,                    // 15

            STRATIGY_MEDIC,
            GEM,
            PHARMCY,
            MAKE_HOLE,                  // 19
            RUNE_WORD,
            ONE_KEY_EQUIP,              // 21

            FORMATION,                  // 22
            EXPLORED,                   // 23
            LEGENDARY_GEM,
            SHOP,
            SKILL,
            RMB,
            SMELT,						//28
            ARENA,						//29
            THE2ND_HERO,
            THE3RD_HERO,
            THE4TH_HERO,

            MODULE_MAX
        }

		/// <summary>
		/// Unlock rules and state for one module. A limit of -1, or a guide step of GUIDE_MAX,
		/// means that rule is not applied.
		/// </summary>
		class ModuleOfGame
		{
			public ModuleNameOfGame m_Module;
			public string m_Name;
			public int m_LevelLimit = -1;
			public int m_SceneLimit = -1;
			public Beltefen.NewbieGuideContent m_NewbieContentLimit = Beltefen.NewbieGuideContent.GUIDE_MAX;
			/// <summary>
			/// Picks which newbie-guide check CheckCondition uses: true accepts a step that is at
			/// least running, false uses the plain content check.
			/// </summary>
			public bool m_EqualOpen;
			public bool m_Opened = false;				            // 这个模块是否已经开启了
			public List<EnableIt> e;                                // 将推送到这个模块的监听Class已经Function
			public string m_Info;
            public string m_Condition;

            public bool m_CanShow;                                  // 是否显示模块开启提示
		}
		
		/// <summary>
		/// Slot 0 (BASE) is never filled; PostInit creates entries from HP_MEDIC up.
		/// </summary>
		private ModuleOfGame[] m_Modules = new ModuleOfGame[(int)ModuleNameOfGame.MODULE_MAX];

        public delegate void EnableIt(bool e);

        
		/// <summary>
		/// Adds the listener, then calls every listener of the module, not only the new one, with
		/// the current condition. It stores that result as m_Opened, which here can also set it
		/// back to false.
		/// </summary>
		public void RegisterCallBackOfModule(ModuleNameOfGame m, EnableIt e)
		{
            if (m <= ModuleNameOfGame.BASE || m >= ModuleNameOfGame.MODULE_MAX)
            {
                Game.GameLogError("got you!!! " + e + " target:" + e.Target + " module:" + m);
                return;
            }
			m_Modules[(int)m].e.Add(e);

			bool enable = CheckCondition(m);
			foreach (EnableIt c in m_Modules[(int)m].e)
			{
				c(enable);
			}
			m_Modules[(int)m].m_Opened = enable;
		}
		
		/// <summary>
		/// Clears all listeners of the module; goName only appears in the error log.
		/// </summary>
		public void UnRegisterCallBackOfModule(ModuleNameOfGame m, string goName)
        {
            if (m <= ModuleNameOfGame.BASE || m >= ModuleNameOfGame.MODULE_MAX)
            {
                Game.GameLogError("got you!!! " + goName + " " + m);
                return;
            }
			m_Modules[(int)m].e.Clear();
		}
		
		public void PostInit()
		{
            for (ModuleNameOfGame m = ModuleNameOfGame.HP_MEDIC; m < ModuleNameOfGame.MODULE_MAX; m++)
            {
                m_Modules[(int)m] = new ModuleOfGame();
                m_Modules[(int)m].e = new List<EnableIt>();
                var limit = Game.NoticeMgr.GetModuleLimitData(m);
                // With no limit data the entry keeps its defaults, so CheckCondition passes and
                // the module opens in the second loop.
                if (limit != null)
                {
                    m_Modules[(int)m].m_Module = m;
                    m_Modules[(int)m].m_Name = limit.show_name;
                    m_Modules[(int)m].m_NewbieContentLimit = limit.newbie_step_limit;
                    m_Modules[(int)m].m_SceneLimit = limit.scene_limit;
                    m_Modules[(int)m].m_LevelLimit = limit.leveilimit;
                    m_Modules[(int)m].m_EqualOpen = limit.equal_open;
                    m_Modules[(int)m].m_Info = limit.info;
                    m_Modules[(int)m].m_Condition = Game.NoticeMgr.GetConditionString(limit);
                    m_Modules[(int)m].m_CanShow = limit.can_show;
                }
            }


            // Second pass with show false, so modules already open at start send no notification.
            for (ModuleNameOfGame m = ModuleNameOfGame.HP_MEDIC; m < ModuleNameOfGame.MODULE_MAX; m++)
            {
                CheckIt(m, false);
            }
			

		}
		
		public void Init()
		{
		}
		
		/// <summary>
		/// Returns false at the first unmet rule: defeated boss level, then player level, then
		/// guide step. Example: a scene limit of 10 with HasDefeatedBossLevel 8 fails even if the
		/// level limit is met.
		/// </summary>
		public bool CheckCondition(ModuleNameOfGame m)
		{
            if (m <= ModuleNameOfGame.BASE || m >= ModuleNameOfGame.MODULE_MAX)
            {
                Game.GameLogError("got you!!! " + m);
                return false;
            }

			if (m_Modules[(int)m].m_SceneLimit != -1 && Game.player.HasDefeatedBossLevel < m_Modules[(int)m].m_SceneLimit)
				return false;
			if (m_Modules[(int)m].m_LevelLimit != -1 && Game.player.Level < m_Modules[(int)m].m_LevelLimit)
				return false;
			if (m_Modules[(int)m].m_NewbieContentLimit != Beltefen.NewbieGuideContent.GUIDE_MAX)
			{
				if (m_Modules[(int)m].m_EqualOpen)
				{
					if (!Game.player.CheckNewbieContentAtLeastRunning((int)m_Modules[(int)m].m_NewbieContentLimit))
						return false;
				}
				else
				{
					if (!Game.player.CheckNewbieContent((int)m_Modules[(int)m].m_NewbieContentLimit))
						return false;
				}
			}

			return true;
		}
		
        public void CheckIt(ModuleNameOfGame m, bool show)
		{
			if (m <= ModuleNameOfGame.BASE || m >= ModuleNameOfGame.MODULE_MAX)
            {
                Game.GameLogError("got you!!! " + m);
                return;
            }
			// Opened modules are skipped, so listeners hear about an opening only once through
			// this path.
			if (m_Modules[(int)m].m_Opened)
				return;

			bool condition = CheckCondition(m);
			if (condition)
			{
				m_Modules[(int)m].m_Opened = true;
				foreach (EnableIt c in m_Modules[(int)m].e)
				{
					if (c != null && c.Target != null)
						c(condition);	// 开启
				}

                {
                    // The notification is pushed only when the caller asks for it and the module's
                    // data allows it; Update passes true.
                    if (show == true && m_Modules[(int)m].m_CanShow == true)
                    {
                        Game.player.m_SceneTriggerManager.PushNotifyMessage(UI_NAME.NOTIFY_PANEL_MODULE, (int)m, UInt64.MaxValue, null, false);
                    }
                }
			}
		}
		
		public bool GetIsOk(ModuleNameOfGame m)
		{
			if (m <= ModuleNameOfGame.BASE || m >= ModuleNameOfGame.MODULE_MAX)
            {
                Game.GameLogError("got you!!! " + m);
                return false;
            }
			return m_Modules[(int)m].m_Opened;
		}
        
        /// <summary>
        /// Forces the module open regardless of its conditions and calls its listeners with true.
        /// </summary>
        public void ManulSetIsOk(ModuleNameOfGame m)
        {
            if (m <= ModuleNameOfGame.BASE || m >= ModuleNameOfGame.MODULE_MAX)
            {
                Game.GameLogError("got you!!! " + m);
                return;
            }


            m_Modules[(int)m].m_Opened = true;
            foreach (EnableIt c in m_Modules[(int)m].e)
            {
                if (c != null && c.Target != null)
                    c(true);	// 开启
            }
        }


		public string GetInfo(ModuleNameOfGame m)
		{
			if (m <= ModuleNameOfGame.BASE || m >= ModuleNameOfGame.MODULE_MAX)
            {
                Game.GameLogError("got you!!! " + m);
                return string.Empty;
            }
			return m_Modules[(int)m].m_Info;
		}

        public string GetCondition(ModuleNameOfGame m)
        {
            if (m <= ModuleNameOfGame.BASE || m >= ModuleNameOfGame.MODULE_MAX)
            {
                Game.GameLogError("got you!!! " + m);
                return string.Empty;
            }

            return m_Modules[(int)m].m_Condition;
        }
		
		/// <summary>
		/// ModuleOpener is not a MonoBehaviour, so this runs only when other code calls it; each
		/// call rechecks all modules with notifications enabled.
		/// </summary>
		public void Update()
        {
            for (ModuleNameOfGame m = ModuleNameOfGame.HP_MEDIC; m < ModuleNameOfGame.MODULE_MAX; m++)
			{
                CheckIt(m, true);
			}
		}
	}
}
