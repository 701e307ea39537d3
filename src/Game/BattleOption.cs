/*
 * Loads and saves the player's in-battle settings. These are an HP revert percentage on a slider
 * and, for each of five quality levels, whether items are sold or smelted automatically. OnEnable
 * copies the player's current values into the controls. The two change handlers stop a quality
 * from being marked for both selling and smelting. OnOkClicked writes everything back to the
 * player and then calls SaveAuto.
 */
using Beltefen;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class BattleOption: MonoBehaviour
    {
        /// <summary>
        /// Indexed by quality cast to int, 0 through 4, so both toggle arrays need at least five
        /// entries.
        /// </summary>
        public UIToggle[] m_SellToggles;

        public UIToggle[] m_SmeltToggles;

        public UISlider m_Progress;

        public GameObject m_Sell;	// 自动出售说明
        public GameObject m_Smelt;	// 自动摧毁说明

        void Start()
        {
        }

        void Update()
        {
        }

        void OnEnable()
        {
            // The player stores a whole percent, so for example 35 becomes 0.35 on the slider.
            float p = (float)Game.player.GetHpRevertInBattle() / 100f;
            m_Progress.value = p;
            for (int i = 0; i < 5; ++i)
            {
                if (Game.player.GetSellAuto((Quality)i))
                {
                    m_SellToggles[i].value = true;
                }
                else
                {
                    m_SellToggles[i].value = false;
                }

                if (Game.player.GetSmeltAuto((Quality)i))
                {
                    m_SmeltToggles[i].value = true;
                }
                else
                {
                    m_SmeltToggles[i].value = false;
                }
            }
        }

        /// <summary>
        /// 确认基础设置
        /// </summary>
        public void OnOkClicked()
        {
            List<int> sell = new List<int>();
            List<int> smelt = new List<int>();
            for (int i = 0; i < 5; ++i)
            {
                if (m_SellToggles[i].value)
                {
                    sell.Add(i);
                }

                if (m_SmeltToggles[i].value)
                {
                    smelt.Add(i);
                }
            }
            // The slider value is scaled back to a percent and truncated, so 0.357 is saved as 35.
            int percent = (int)(m_Progress.value * 100);
            Game.player.SetHpRevertInBattle(percent);
            // Each list holds the quality indices whose toggle is ticked, for example [0, 2].
            Game.player.SetSellAuto(sell);
            Game.player.SetSmeltAuto(smelt);

            Game.player.SaveAuto();
        }

        public void OnAutoSmeltChanged()
        {
            // Unticks sell for each quality whose smelt toggle is on.
            for (int i = 0; i < 5; ++i)
            {
                if (m_SmeltToggles[i].value)
                {
                    m_SellToggles[i].value = false;
                }
            }
        }

        public void OnAutoSellChanged()
        {
            // Unticks smelt for each quality whose sell toggle is on.
            for (int i = 0; i < 5; ++i)
            {
                if (m_SellToggles[i].value)
                {
                    m_SmeltToggles[i].value = false;
                }
            }
        }
    }
}
