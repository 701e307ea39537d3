/*
 * Fills the leader rows and the player's own prestige label. On enable it subscribes to both
 * rank-manager events and calls both handlers once itself, so the panel is drawn from current data
 * before any update arrives. On disable it unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 领袖中心
    /// </summary>
    public class PalaceLeader : MonoBehaviour
    {
        public Leader[] m_Leaders;
        public UILabel m_MyPrestage;
        void Start()
        {

        }

        void Update()
        {

        }

        void OnEnable()
        {
            Game.dmranks.onLeadersUpdate += dmranks_onLeadersUpdate;
            Game.dmranks.onMRankDataUpdate += dmranks_onMRankDataUpdate;

            dmranks_onLeadersUpdate();
            dmranks_onMRankDataUpdate(DynamicMilitaryRankManager.UpdateType.PRESTIGE, 0);
        }

        void dmranks_onLeadersUpdate()
        {
            // 领袖更新了
            List<Beltefen.Leader> leaders = Game.dmranks.GetLeaders();
            for (int l = 0; l < m_Leaders.Length; l++)
            {
                // Every row is blanked first, so nothing from an earlier update is left showing.
                // This covers rows beyond the current list, or all rows when the list is null.
                m_Leaders[l].SetIt(string.Empty, 0, 0, ulong.MaxValue);
            }

            if (leaders == null)
            {
                return;
            }

            // Only as many rows are filled as both sides have, with rank i + 1. For example, 5
            // rows and 3 leaders fill rows 0–2 as ranks 1–3 and leave rows 3–4 blank.
            for (int i = 0, count = Math.Min(m_Leaders.Length, leaders.Count); i < count; i++)
            {
                m_Leaders[i].SetIt(leaders[i].player_name, i + 1, leaders[i].player_prestige, leaders[i].player_guid);
            }
        }

        void dmranks_onMRankDataUpdate(DynamicMilitaryRankManager.UpdateType type, int diff)
        {
            // Other update types are ignored. Raw prestige is shown divided by 100 with integer
            // division.
            if (type == DynamicMilitaryRankManager.UpdateType.PRESTIGE)
            {
                m_MyPrestage.text = (Game.player.m_Prestige/100).ToString();
            }
        }

        void OnDisable()
        {
            Game.dmranks.onLeadersUpdate -= dmranks_onLeadersUpdate;
            Game.dmranks.onMRankDataUpdate -= dmranks_onMRankDataUpdate;
        }

        public void OnBecomeLeaderClicked()
        {
            // Below rank 6 only a notice is shown, and no message is sent to the server.
            if (Game.player.m_MilitaryRank < 6)
            {
                Global.GetMainUi().SendNotifyMessage("晋升领袖需要达到[ffff00]骑士[-]的军阶");
                return;
            }

            // 升级为领袖
            Beltefen.LeaderLevelup msg = new Beltefen.LeaderLevelup();
            Game.network.Send(msg);
        }
    }
}
