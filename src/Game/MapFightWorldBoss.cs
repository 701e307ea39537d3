/*
 * Shows the world boss map battle. ShowBattleGround reads the mapworldboss payload, derives a
 * start time, fills the altar slots and shows a notice during the preparation state. It then
 * places both sides and shows the timer, the start time and the boss head. OnBattleResult only
 * shows the result after the base handling.
 */
using System.Collections.Generic;
using Beltefen;
using dorvaVik.Network;
using UnityEngine;
namespace Game
{
	public class MapFightWorldBoss:BattleLogic
	{
		public MapFightWorldBoss ()
		{
		}
		public override void ShowBattleGround ( Battle reply )
		{
			int sceneId = -1;

			List<string> mashals = new List<string>();
			
			map_decisiveboss mapworldboss = reply.mapworldboss;
			
			
			m_BattleGround.SetSceneInfo(reply.modetype,mapworldboss.scene_id);
			
			m_BattleGround.m_BattleState = mapworldboss.state;
			m_BattleGround.m_Victor = mapworldboss.victor;
			
			sceneId = mapworldboss.scene_id;
			m_modetype = reply.modetype;
			
			// The reply's starttime is overwritten with 300 minus the elapsed time, clamped at 0.
			// For example, totaltime 500 and lefttime 350 give 150, which is later divided by ten
			// to 15.
			reply.starttime  = (int)(300 - (mapworldboss.totaltime - mapworldboss.lefttime));
			
			if(reply.starttime < 0){
				reply.starttime = 0;
			}
			
			// Only as many altars as there are UI slots get set; any surplus on either side is
			// ignored.
			for(int i = 0;i < mapworldboss.altars.Count && i < m_BattleGround.m_battleUI.m_AltarSlots.Length; i++)
			{
				m_BattleGround.m_battleUI.m_AltarSlots[i].SetAltar(mapworldboss.altars[i]);
			}
			
			if(m_BattleGround.m_BattleState == BattleGroundState.MAP_DECISIVE_BOSS_PREPARE)
			{
				m_BattleGround.m_battleUI.m_Notify.text = "挑战boss处于准备阶段...";
				m_BattleGround.m_battleUI.m_Notify.gameObject.SetActive(true);
			}
			else
			{
				m_BattleGround.m_battleUI.m_Notify.text = string.Empty;
				m_BattleGround.m_battleUI.m_Notify.gameObject.SetActive(false);
			}
			
			ShowBattleGroundEnemies(mapworldboss.enemies,m_modetype);
			ShowBattleGroundActors(mapworldboss.actors,m_modetype);
			RefreshBattleInfo(reply.endtime/10,reply.starttime/10);
		}
		private void RefreshBattleInfo(	int endtime,int starttime)
		{
			m_BattleGround.m_battleUI.CloseBattleUI();
			m_BattleGround.m_battleUI.OnShowTimer(endtime);	
			m_BattleGround.m_battleUI.SetStartTime(starttime);
			m_BattleGround.m_battleUI.m_BossHead.gameObject.SetActive(true);
		}
		public override void OnBattleResult(Connection conn,Beltefen.BattleResult result_)
		{
			base.OnBattleResult(conn,result_);
			ShowBattleResult();
			
		}
	}
}
