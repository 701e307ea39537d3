/*
 * Shows player-versus-player battles with scene id 0, a timer and a start time, and applies the
 * arena outcome before showing the result. Plain PvP copies honor and remaining challenge times
 * onto the player when arenabattle is present. Timed PvP passes the victor and payload to the
 * arena, and other types only show the result.
 */
using System.Collections.Generic;
using Beltefen;
using UnityEngine;
using dorvaVik.Network;

namespace  Game
{
	public class PvpFightBattle:BattleLogic
	{
		public PvpFightBattle ( )
		{
		}
		public override void ShowBattleGround ( Battle reply )
		{
			List<string> mashals = new List<string>();	
			m_modetype = reply.modetype;
			pvp_battle pvp_1 = reply.pvp;
			
			m_BattleGround.SetSceneInfo(reply.modetype,0);
			m_BattleGround.m_Victor = pvp_1.victor;
			m_BattleGround.m_BattleState = pvp_1.state;

			ShowBattleGroundEnemies(pvp_1.enemies,m_modetype);
			ShowBattleGroundActors(pvp_1.actors,m_modetype);
			RefreshBattleInfo(reply.endtime/10,reply.starttime/10);
		}
		private void RefreshBattleInfo(	int endtime,int starttime)
		{
			m_BattleGround.m_battleUI.CloseBattleUI();
			m_BattleGround.m_battleUI.OnShowTimer(endtime);	
			m_BattleGround.m_battleUI.SetStartTime(starttime);
		}
		public override void OnBattleResult(Connection conn,Beltefen.BattleResult result_)
		{
			base.OnBattleResult(conn,result_);
			if(result_.battle_type == BattleType.PEOPLE_VS_PEOPLE)
			{
				ArenaBattleResult arenabatlle = result_.arenabattle;
				// A missing arenabattle leaves the player's item list and arena values as they
				// were.
				if(arenabatlle != null)
				{
					Game.player.m_ItemList.Clear();
					Game.player.m_gethonorvalue = arenabatlle.honorvalue;
					Game.player.ArenaChallengeTimes = arenabatlle.playerchallengetimes;
				}
			}else if(result_.battle_type == BattleType.HOURS_PEOPLE_VS_PEOPLE)
			{
				Game.player.m_ItemList.Clear();
				HoursPvpBattleResult hourspvpbattleresult = result_.hourspvp;
				
				Game.arena.HoursPvpBattleresult(result_.victor,hourspvpbattleresult);
			}
			ShowBattleResult();
		}
	}
}
