/*
 * Base class for battle modes. Subclasses override ShowBattleGround to load a server battle reply
 * into m_BattleGround, and OnBattleResult to store rewards. They call the base result handler
 * first, so the victor is recorded and monsters are cleared before they call ShowBattleResult. The
 * two spawn helpers add enemies and home actors by battle index, skip indices already present and
 * start movement when a target position is set. The other virtual hooks do nothing here.
 */
using UnityEngine;
using System.Collections.Generic;
using dorvaVik.Network;
using Beltefen;

namespace Game
{
    public class BattleLogic
    {
        /// <summary>
        /// Must be set before the spawn helpers run: ShowBattleGroundEnemies uses it without a
        /// check, while ShowBattleGroundActors and ShowBattleResult test it for null.
        /// </summary>
        public BattleGround m_BattleGround;
        public BattleType m_modetype;
        /// <summary>
        /// Written by OnBattleResult and read by ShowBattleResult to tell whether the home side
        /// won.
        /// </summary>
        public BattleVictor m_Victor;

        virtual public void ShowBattleGround(Battle reply)
        {

        }
        virtual public void OnBattleTimes(BattleTimes times)
        {

        }
        virtual public void OnNextBattle(NextBattle next)
        {

        }
        virtual public void OnBattleResult(Connection conn, Beltefen.BattleResult result_)
        {
            m_Victor = result_.victor;

            // Only a loss clears the remaining enemies from the battle ground; monster actors are
            // cleared in every case.
            if (result_.victor == BattleVictor.BATTLE_ENEMY)
            {
                m_BattleGround.ClearEnemy();
            }

            Game.monsters.ClearMonsterActors();
        }

        /// <summary>
        /// The scene id comes from the battle ground when one exists and otherwise from the
        /// player's current battle id. The last argument is true only when the home side won.
        /// </summary>
        public void ShowBattleResult()
        {
            int id = -1;
            if (m_BattleGround != null)
            {
                id = m_BattleGround.m_CurrentSceneId;
            }
            else
            {
                id = (int)Game.player.m_cur_battleid;
            }
            Game.player.m_SceneTriggerManager.PushNotifyMessage(UI_NAME.BATTEL_RESULT, id, (ulong)m_modetype, null,m_Victor== BattleVictor.BATTLE_HOME);
        }

        public void ShowBattleGroundEnemies(List<ActorInBattle> enemies, BattleType modetype)
        {
            // bPVP is passed to AddAwayActor; it is false for the three player-versus-player modes
            // and true for all others.
            bool bPVP = true;
            if (modetype == BattleType.PEOPLE_VS_PEOPLE || modetype == BattleType.HOURS_PEOPLE_VS_PEOPLE || modetype == BattleType.PLAYER_SOLO_PLAYER)
            {
                bPVP = false;
            }

            // The boss index is reset before spawning, whether or not any enemy is added.
            m_BattleGround.m_BossIndex = -1;
            foreach (ActorInBattle enemy in enemies)
            {
                // Indices already on the battle ground are skipped, so calling this again with the
                // same list adds nothing twice.
                if (!m_BattleGround.m_BattleIndex2ActorsDict.ContainsKey(enemy.battle_index))
                {
                    ActorInBattleGround actor = m_BattleGround.AddAwayActor(enemy.guid, enemy.battle_index, -1, enemy.position.x, enemy.position.y, enemy.home_position.x, enemy.home_position.y, enemy.skill_slot_id, bPVP, enemy.hp, enemy.max_hp, enemy.speed);
                    if (actor != null)
                    {
                        // A target position of (0, 0) starts no movement; any other value starts a
                        // normal move from the current position.
                        if (enemy.target_position.x != 0 || enemy.target_position.y != 0)
                        {
                            m_BattleGround.MoveActorTo(enemy.battle_index, enemy.targetindex, enemy.position.x, enemy.position.y, enemy.target_position.x, enemy.target_position.y, MoveType.NORMAL);
                        }
                    }
                    else
                    {
                        // A failed add is only logged, and the loop goes on with the next enemy.
                        Game.GameLogError("add away actor error! battle index : " + enemy.battle_index + "battle type : " + modetype);
                    }
                }
            }
        }

        public void ShowBattleGroundActors(List<ActorInBattle> actors, BattleType modetype)
        {
            if (m_BattleGround == null)
            {
                return;
            }
            foreach (ActorInBattle actor in actors)
            {
                if (!m_BattleGround.m_BattleIndex2ActorsDict.ContainsKey(actor.battle_index))
                {
                    ActorInBattleGround am = m_BattleGround.AddHomeActor(actor.guid, actor.battle_index, actor.position.x, actor.position.y, actor.home_position.x, actor.home_position.y, actor.skill_slot_id, actor.hp, actor.max_hp, actor.speed);
                    if (am != null)
                    {
                        if (actor.target_position.x != 0 || actor.target_position.y != 0)
                        {
                            m_BattleGround.MoveActorTo(actor.battle_index, actor.targetindex, actor.position.x, actor.position.y, actor.target_position.x, actor.target_position.y, MoveType.NORMAL);
                        }

                        // Active effects are reapplied with their remaining time and the
                        // configured duration divided by 100, so 250 becomes 2.5. Effect ids
                        // without data are skipped.
                        foreach (Beltefen.ActorImpact buffer in actor.impacts)
                        {
                            ImpactData impact = Game.skillmgr.GetImpact(buffer.impactid);
                            if (impact == null) continue;
                            m_BattleGround.ImpactOnActor(0, actor.battle_index, buffer.impactid, 1, buffer.lefttime, impact.m_Duration / 100.0f);
                        }
                        // Health bars are shown only in the same three player-versus-player modes.
                        if (modetype == BattleType.HOURS_PEOPLE_VS_PEOPLE || modetype == BattleType.PEOPLE_VS_PEOPLE || modetype == BattleType.PLAYER_SOLO_PLAYER)
                        {
                            am.m_Action.ShowHealthBar(true);
                        }
                        else
                        {
                            am.m_Action.ShowHealthBar(false);
                        }
                    }
                    else
                    {
                        Game.GameLogError("add home actor error! battle index : " + actor.battle_index + "battle type : " + modetype);
                    }
                }
            }
        }
    }
}
