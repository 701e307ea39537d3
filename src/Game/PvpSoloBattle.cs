/*
 * Shows a solo battle from the reply's solo payload with scene id 0, placing both sides and
 * showing the timer and start time divided by ten; on the result it runs the base handling and
 * then shows the result screen.
 */
using System.Collections.Generic;
using Beltefen;
using UnityEngine;
using dorvaVik.Network;

namespace  Game
{
	public class PvpSoloBattle:BattleLogic
	{
		public PvpSoloBattle ( )
		{
		}
		public override void ShowBattleGround ( Battle reply )
		{
			List<string> mashals = new List<string>();	
			m_modetype = reply.modetype;
			solo_battle pvp_1 = reply.solo;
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
			ShowBattleResult();
		}

	}
}
