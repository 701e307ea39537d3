/*
 * Drives the cow farm activity battle screen. ShowBattleGround reads the cow payload of a full
 * battle reply, sets scene, state and victor, places both sides and refreshes the wave display.
 * OnNextBattle refreshes the same display for the following wave and starts it, and OnBattleResult
 * copies the activity rewards onto the player and shows the result. m_BattleGround.m_TimerShow is
 * shared across these calls, so the activity limit timer is shown once per battle and is re-armed
 * after the result.
 */
using System.Collections.Generic;
using Beltefen;
using UnityEngine;
using dorvaVik.Network;

namespace Game
{
	public class CowFarmBattle:BattleLogic
	{
		public CowFarmBattle ( )
		{
		}
		public override void ShowBattleGround ( Battle reply )
		{
			int actId = -1;
			int battleTimes = 0;

			List<string> mashals = new List<string>();

			cow_farm cow_farm = reply.cow;
			
			m_BattleGround.SetSceneInfo(reply.modetype,cow_farm.activity_id);
			
			m_BattleGround.m_BattleState = cow_farm.state;
			m_BattleGround.m_Victor = cow_farm.victor;
			
			actId = cow_farm.activity_id;
			// One is added to the server's battle_times, here and in OnNextBattle, before it
			// drives the wave display; for example, battle_times 4 becomes 5.
			battleTimes = cow_farm.battle_times + 1;
			
			m_modetype = reply.modetype;
			
			ActivityData ActData = ActivityDatamgr.GetActivityData(actId);
			if(ActData != null && false == m_BattleGround.m_TimerShow)
			{
				m_BattleGround.m_TimerShow = true;
				m_BattleGround.m_battleUI.OnShowTimer(ActData.m_LimitTime);
			}
			m_BattleGround.m_battleUI.animatorObject.gameObject.SetActive(false);
			ShowBattleGroundEnemies(cow_farm.enemies,m_modetype);
			ShowBattleGroundActors(cow_farm.actors,m_modetype);
			// Times from the reply are divided by ten using integer division, so an endtime of
			// 1234 gives 123.
			RefreshBattleInfo(actId,battleTimes,m_BattleGround.m_BossIndex != -1,reply.endtime/10,reply.starttime/10);
		}
		
		public override void OnNextBattle(NextBattle next)
		{
			cow_farm cow_farm = next.cow;
			// Passing -1 for both times makes RefreshBattleInfo leave the timer and the start time
			// as they are.
			RefreshBattleInfo(
				cow_farm.activity_id,
				cow_farm.battle_times + 1,
				m_BattleGround.m_BossIndex != -1,
				-1,
				-1);
				
			m_BattleGround.OnThisBattleStart();
		}

		private void RefreshBattleInfo(	int battleId,
										int battleTimes,
										bool fightBoss,
										int endtime = -1,
										int starttime = -1)
		{
			m_BattleGround.m_battleUI.CloseBattleUI();

			if(endtime >= 0)
			{
				m_BattleGround.m_battleUI.OnShowTimer(endtime);
			}
			
			if(starttime >= 0)
			{
				m_BattleGround.m_battleUI.SetStartTime(starttime);	
			}
		
			ActivityData ad = ActivityDatamgr.GetActivityData(battleId);
			if(battleTimes > 0)
			{
				// Waves cycle with a period of m_BossWave + 1, and a remainder of 0 marks the boss
				// wave. With m_BossWave 4 the period is 5, so battleTimes 5 or 10 is a boss wave
				// and battleTimes 3 shows step 3 of 5.
				int CurrentBattleTimes = battleTimes%(ad.m_BossWave + 1);
				if(CurrentBattleTimes == 0)
				{
					// m_BossComingShowFlag limits the boss-coming banner to one showing per boss
					// wave, and the non-boss branch below clears it again.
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
			if(result_.battle_type == BattleType.COW_FARM)
			{
				// int_value4 is stored as the cow count or the rainbow count, depending on the
				// battle type.
				Game.player.m_cow_count = activityend.int_value4;

			}else if(result_.battle_type == BattleType.RAIN_BOW_FARM)
			{
				Game.player.m_rainbow_count = activityend.int_value4;
			}
			foreach(ulong ser_id in activityend.equips)
			{
				Game.player.m_ItemList.Add(ser_id);
			}
			ShowBattleResult();
		}
		public override void OnBattleResult(Connection conn,Beltefen.BattleResult result_)
		{
			base.OnBattleResult(conn,result_);
			OnBattleResultSelf(result_);
			// Cleared after the result so that the next ShowBattleGround shows the activity limit
			// timer again.
			m_BattleGround.m_TimerShow = false;
			
		}
	}
}
