/*
 * Runs the rainbow farm activity battle screen from the rain_bow payload. ShowBattleGround sets
 * scene, state and victor, places both sides and refreshes the boss wave display, OnNextBattle
 * refreshes it for the next wave, and OnBattleResult copies the activity rewards onto the player.
 * Unlike the cow farm, no limit timer is shown at start, OnNextBattle does not call
 * OnThisBattleStart, and m_TimerShow is cleared before the result is shown.
 */
using System.Collections.Generic;
using Beltefen;
using UnityEngine;
using dorvaVik.Network;

namespace Game
{
	public class RainBowFarmBattle:BattleLogic
	{
		public RainBowFarmBattle ( )
		{
		}
		public override void ShowBattleGround ( Battle reply )
		{
			m_modetype = reply.modetype;
			int actId = -1;
			int battleTimes = 0;
			
			List<string> mashals = new List<string>();
			
			rain_bow_farm rain = reply.rain_bow;
			
			m_BattleGround.SetSceneInfo(reply.modetype,rain.activity_id);
			
			m_BattleGround.m_BattleState = rain.state;
			m_BattleGround.m_Victor = rain.victor;
			
			actId = rain.activity_id;
			// One is added to battle_times, so with m_BossWave 4 a server count of 4 becomes 5 and
			// lands on the boss wave.
			battleTimes = rain.battle_times + 1;
			
			ShowBattleGroundEnemies(rain.enemies,m_modetype);
			ShowBattleGroundActors(rain.actors,m_modetype);
			
			RefreshBattleInfo(actId,battleTimes,m_BattleGround.m_BossIndex != -1, reply.endtime / 10, reply.starttime / 10);
		}
		
		public override void OnNextBattle(NextBattle next)
		{
			rain_bow_farm rain_bow_farm = next.rain_bow;
			
			// Only three arguments are passed, so endtime and starttime default to -1 and the
			// timer and start time are not refreshed.
			RefreshBattleInfo(
				rain_bow_farm.activity_id,
				rain_bow_farm.battle_times + 1,
				m_BattleGround.m_BossIndex != -1);
		}
		
		private void RefreshBattleInfo(	int battleId,
		                               int battleTimes,
		                               bool fightBoss,
		                               int endtime = -1,
		                               int starttime = -1)
		{
			m_BattleGround.m_battleUI.CloseBattleUI();
			
			if(endtime >= 0){
				m_BattleGround.m_battleUI.OnShowTimer(endtime);
			}
			
			if(starttime >= 0){
				m_BattleGround.m_battleUI.SetStartTime(starttime);
			}
			
			m_BattleGround.m_battleUI.animatorObject.gameObject.SetActive(false);
			ActivityData ad = ActivityDatamgr.GetActivityData(battleId);
			if(battleTimes > 0)
			{
				// A remainder of 0 marks the boss wave; otherwise the step shown is the remainder
				// out of m_BossWave + 1. For example, battleTimes 7 with m_BossWave 4 shows step 2
				// of 5.
				int CurrentBattleTimes = battleTimes%(ad.m_BossWave + 1);
				if(CurrentBattleTimes == 0)
				{
					if(fightBoss)
					{
						if(m_BattleGround.m_battleUI.m_BossComingShowFlag == false)
						{
							m_BattleGround.m_battleUI.OnShowBossComming(true);
							m_BattleGround.m_battleUI.m_BossComingShowFlag = true;
							m_BattleGround.m_battleUI.m_BossStep.gameObject.SetActive(false);
						}
					}
					else
					{
						// Outside a boss fight the head is hidden, and the step is shown only if
						// the boss-coming banner has not yet been shown.
						m_BattleGround.m_battleUI.m_BossHead.gameObject.SetActive(false);
						if(m_BattleGround.m_battleUI.m_BossComingShowFlag)
						{
							m_BattleGround.m_battleUI.m_BossStep.gameObject.SetActive(false);
						}
						else
						{
							m_BattleGround.m_battleUI.m_BossStep.gameObject.SetActive(true);
						}
					}
				}
				else
				{
					m_BattleGround.m_battleUI.m_BossHead.gameObject.SetActive(false);
					m_BattleGround.m_battleUI.m_BossStep.gameObject.SetActive(true);
					m_BattleGround.m_battleUI.SetStep(CurrentBattleTimes, ad.m_BossWave + 1);
					if(m_BattleGround.m_battleUI.m_BossComingShowFlag)
					{
						m_BattleGround.m_battleUI.m_BossComingShowFlag = false;
					}
				}
			}
		}
		public void OnBattleResultSelf(Beltefen.BattleResult result_)
		{
			Game.player.m_ItemList.Clear();
			ActivityBattleEnd activityend = result_.activityend;
			Game.player.m_killCount = activityend.int_value1;
			Game.player.m_getExp = activityend.int_value2;
			Game.player.m_getCoin = activityend.int_value3;
			// int_value4 is stored as the cow count or the rainbow count, depending on the battle
			// type.
			if(result_.battle_type == BattleType.COW_FARM)
			{
				Game.player.m_cow_count = activityend.int_value4;
				
			}else if(result_.battle_type == BattleType.RAIN_BOW_FARM)
			{
				Game.player.m_rainbow_count = activityend.int_value4;
			}
			foreach(ulong ser_id in activityend.equips)
			{
				Game.player.m_ItemList.Add(ser_id);
			}
			
			m_BattleGround.m_TimerShow = false;
			ShowBattleResult();
			
		}
		public override void OnBattleResult(Connection conn,Beltefen.BattleResult result_)
		{
			base.OnBattleResult(conn,result_);
			OnBattleResultSelf(result_);
		}
	}
}
