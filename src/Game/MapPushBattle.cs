/*
 * Runs the map push battle screen for the map fight and map invade modes. ShowBattleGround reads
 * the mappush payload, sets state, altars and both sides, and refreshes the progress display.
 * OnBattleTimes refreshes that display for the next battle count and starts the battle.
 * OnBattleResult shows ratings and, on a non-enemy victory, has one random home actor pop a win
 * bubble. RefreshBattleInfo picks widgets by battle type and tracks boss progress through
 * m_BossComingShowFlag.
 */
using System;
using System.Collections.Generic;
using Beltefen;
using UnityEngine;
using dorvaVik.Network;
namespace Game
{
	public class MapPushBattle:BattleLogic
	{
		public MapPushBattle ( )
		{
		}
		public override void ShowBattleGround ( Battle reply )
		{
			int sceneId = -1;
			int battleTimes = 0;

			map_push map_ = reply.mappush;
			m_BattleGround.SetSceneInfo(reply.modetype,map_.scene_id);
			m_BattleGround.m_Victor = map_.victor;
			m_BattleGround.m_BattleState = map_.state;	

			// In the reset state only the notice text is set here; its visibility is left
			// unchanged.
			if(m_BattleGround.m_BattleState == BattleGroundState.MAP_PUSH_RESET)
			{
				m_BattleGround.m_battleUI.m_Notify.text = "生命回复中...";
			}

			sceneId = map_.scene_id;
			battleTimes = map_.battle_times;
			m_modetype = reply.modetype;
			
			// A negative altar_id adds no altar, but it is still stored in m_AltarId below.
			if(map_.altar_id >= 0){
				m_BattleGround.AddAltar(map_.altar_id);
			}

			m_BattleGround.m_AltarId = map_.altar_id;
			for(int i = 0;i < map_.altars.Count && i < m_BattleGround.m_battleUI.m_AltarSlots.Length; i++)
			{
				m_BattleGround.m_battleUI.m_AltarSlots[i].SetAltar(map_.altars[i]);
			}
			
			ShowBattleGroundEnemies(map_.enemies,m_modetype);
			ShowBattleGroundActors(map_.actors,m_modetype);
			m_BattleGround.m_battleUI.animatorObject.gameObject.SetActive(false);
			RefreshBattleInfo(reply.modetype,sceneId,battleTimes,map_.map_boss_interval,m_BattleGround.m_BossIndex != -1,map_.mashals,reply.starttime/10);
			
			Scene ms_scene = scenemgr.GetScene(sceneId);
			Global.GetMainUi().SendNotifyMessage("在" + ms_scene.m_SceneName + "挂机");
		}
		public override void OnBattleTimes ( BattleTimes times )
		{
			// No start time is passed, so the default of -1 leaves the displayed start time
			// untouched.
			RefreshBattleInfo(m_modetype,times.battle_sceneid,times.battle_times,times.map_boss_interval,m_BattleGround.m_BossIndex != -1,times.mashals);
			m_BattleGround.OnThisBattleStart();
		}
		private void RefreshBattleInfo(	BattleType type,int battleId,int battleTimes,int map_boss_interval,bool fightBoss,List<string> mashals,int starttime = -1)
		{
			m_BattleGround.m_battleUI.CloseBattleUI();
			
			// Unlike the farm battles, a start time of zero is also skipped here.
			if(starttime > 0)
			{
				m_BattleGround.m_battleUI.SetStartTime(starttime);	
			}
			if(type == BattleType.MAP_INVADE)
			{
				m_BattleGround.m_battleUI.m_AltarSlotsWidget.gameObject.SetActive(true);
				m_BattleGround.m_battleUI.m_SceneInvadeInfo.gameObject.SetActive(true);
				m_BattleGround.m_battleUI.OnShowSceneInvadeInfo();
			}else if(type == BattleType.MAP_FIGHT)
			{
				Scene s = scenemgr.GetScene(battleId);
				if(s != null)
				{
					m_BattleGround.m_battleUI.m_GainNotify.gameObject.SetActive(true);
					m_BattleGround.m_battleUI.m_AltarSlotsWidget.gameObject.SetActive(true);
					m_BattleGround.m_battleUI.m_SceneExplored.gameObject.SetActive(true);
					m_BattleGround.m_battleUI.m_SceneExplored.GetComponent<Explored>().SetSceneBattleTimes(battleId,battleTimes);
					
					// Scenes with an m_BossInterval of 0 show no boss progress at all.
					if(s.m_BossInterval != 0)
					{
						if(fightBoss)
						{
							m_BattleGround.m_battleUI.m_BossHead.gameObject.SetActive(true);
						}else 
						{
							if(battleTimes > 0)
							{
								// The boss wave period is the scene interval plus twice
								// map_boss_interval, capped at 40. An interval of 10 with
								// map_boss_interval 3 gives 16, so battleTimes 32 is a boss wave
								// and 33 shows step 1 of 16. An interval of 30 with
								// map_boss_interval 8 gives 46, which is cut to 40.
								int BossWave = s.m_BossInterval + map_boss_interval*2;
								
								if(BossWave > 40)
								{
									BossWave = 40;
								}
								
								int CurrentBattleTimes = battleTimes%(BossWave);
								
								if(CurrentBattleTimes == 0)
								{
									if(m_BattleGround.m_battleUI.m_BossComingShowFlag == false)
									{
										m_BattleGround.m_battleUI.OnShowBossComming(true);
										m_BattleGround.m_battleUI.m_BossComingShowFlag = true;
										m_BattleGround.m_battleUI.m_BossStep.gameObject.SetActive(false);
									}
									else
									{
										// Once the banner has been shown for this boss wave, later
										// refreshes show the step widget again.
										m_BattleGround.m_battleUI.m_BossStep.gameObject.SetActive(true);
									}

								}else
								{
									m_BattleGround.m_battleUI.m_BossStep.gameObject.SetActive(true);
									m_BattleGround.m_battleUI.SetStep(CurrentBattleTimes,BossWave);
									
									if(m_BattleGround.m_battleUI.m_BossComingShowFlag)
									{
										m_BattleGround.m_battleUI.m_BossComingShowFlag = false;
									}
								}
							}
						}
					}
				}
			}
			m_BattleGround.m_battleUI.m_MashalsSprite.gameObject.SetActive(false);
			m_BattleGround.m_battleUI.m_Mashals = mashals;
			// The null check comes first, so a null list (which is still assigned to m_Mashals)
			// leaves the sprite hidden.
			if(mashals != null && m_BattleGround.m_battleUI.m_Mashals.Count != 0)
			{
				m_BattleGround.m_battleUI.m_MashalsSprite.gameObject.SetActive(true);
			}
		}
		public override void OnBattleResult(Connection conn,Beltefen.BattleResult result_)
		{
			base.OnBattleResult(conn,result_);
			
			MapPushResult map_result = result_.mappush;
			m_BattleGround.m_battleUI.ShowBattleRating(map_result.ratings,map_result.ratings_rewardgold);
			
			if(result_.victor != BattleVictor.BATTLE_ENEMY)
			{
				m_BattleGround.m_battleUI.m_Notify.text = "生命回复中...";
				// Integer Random.Range excludes the upper bound. With no home actors it returns 0,
				// the lookup throws, the error is logged and no bubble is popped.
				int index = UnityEngine.Random.Range(0, m_BattleGround.m_HomeActors.Count);
				ActorInBattleGround pAction = null;
				try
				{
					pAction = m_BattleGround.m_HomeActors[index];
				}
				catch(Exception e)
				{
					Game.GameLogError(e + " got ya: " + index);
				}
				if(pAction != null)
				{
					pAction.m_Bubble.TryPopBubble("battle_win", string.Empty);
				}
			}
		}
	}
}
