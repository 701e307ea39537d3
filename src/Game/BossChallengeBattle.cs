/*
 * Loads a boss challenge battle from the server reply and handles its result. The scene id, state
 * and victor go onto the shared battle ground, altars fill the UI slots, enemies and home actors
 * are spawned, and a notice names the scene's boss. The result handler runs the base handler first
 * and reports a team boss kill unless the enemy won. It then stores the boss level, explored
 * scenes, gold, experience and dropped item ids before showing the result.
 */
using dorvaVik.Network;
using System.Collections.Generic;
using Beltefen;
using UnityEngine;
namespace Game
{
    public class BossChallengeBattle : BattleLogic
    {

        public override void ShowBattleGround(Battle reply)
        {
            int sceneId = -1;
            List<string> list = new List<string>();

            challenge_boss boss=reply.boss;
            m_BattleGround.SetSceneInfo(reply.modetype, boss.scene_id);
            m_BattleGround.m_BattleState = boss.state;
            m_BattleGround.m_Victor = boss.victor;
            sceneId = boss.scene_id;
            m_modetype = reply.modetype;

            // Altars are copied up to the smaller of the two counts, so five altars with three
            // slots fill three.
            for (int i = 0; i < boss.altars.Count && i < m_BattleGround.m_battleUI.m_AltarSlots.Length; i++)
            {
                m_BattleGround.m_battleUI.m_AltarSlots[i].SetAltar(boss.altars[i]);
            }

            ShowBattleGroundEnemies(boss.enemies, m_modetype);
            ShowBattleGroundActors(boss.actors, m_modetype);

            Scene scene = Game.scenemgr.GetScene(sceneId);
            // Reply times are divided by ten with integer division before reaching the timer UI.
            RefreshBattleInfo(boss.state, reply.endtime / 10, reply.starttime / 10);
            Global.GetMainUi().SendNotifyMessage("挑战" + scene.m_SceneName + "的Boss");
        }

        private void RefreshBattleInfo(BattleGroundState state, int endtime, int starttime)
        {
            //副本信息
            m_BattleGround.m_battleUI.CloseBattleUI();

            //副本时间信息
            m_BattleGround.m_battleUI.OnShowTimer(endtime);
            m_BattleGround.m_battleUI.SetStartTime(starttime);

            // Unless the challenge is over, the altar slots and boss head are shown again after
            // CloseBattleUI.
            if (state == BattleGroundState.CHALLENGE_BOSS_OVER)
            {
            }
            else
            {
                m_BattleGround.m_battleUI.m_AltarSlotsWidget.gameObject.SetActive(true);
                m_BattleGround.m_battleUI.m_BossHead.gameObject.SetActive(true);
            }
          
        }

        public override void OnBattleResult(Connection conn, Beltefen.BattleResult result_)
        {
            base.OnBattleResult(conn, result_);

            // Any outcome other than an enemy win counts as a boss kill for the team.
            if (result_.victor != BattleVictor.BATTLE_ENEMY)
            {
                Game.team.OnTeamBossKill();
            }
      
            ChallengeBossResult boss=result_.challengeboss;
            Game.player.HasDefeatedBossLevel = boss.challenge_boss_level;
            Game.player.m_Scene_Explored = boss.scene_explored;
            // The item list is cleared before this battle's drop ids are added, so only they
            // remain; the kill count is reset to 0.
            Game.player.m_ItemList.Clear();
            Game.player.m_getCoin = boss.drop_gold;
            Game.player.m_getExp = boss.drop_exp;
            Game.player.m_killCount = 0;
            foreach (ulong id in boss.items_guid)
            {
                Game.player.m_ItemList.Add(id);

            }
            ShowBattleResult();
        }
    }
}
