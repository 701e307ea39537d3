/*
 * Builds and finishes a tower-floor battle. ShowBattleGround copies the floor, state and victor
 * from the server reply onto the shared battle ground, spawns enemies before home actors, and then
 * sets up the timer UI. OnBattleResult first lets the base class record the victor and clear
 * actors. It then stores the token reward and, on a home win, the new floor and weekly challenge
 * count, and finally raises the result screen.
 */
using dorvaVik.Network;
using System.Collections.Generic;
using Beltefen;
using UnityEngine;

namespace Game
{
    public class BabelFightBattle : BattleLogic
    {
        public override void ShowBattleGround(Battle reply)
        {
            int sceneId = -1;
            List<string> list = new List<string>();

            babelbattle babel=reply.babel;
            // The floor number doubles as the scene id handed to the battle ground.
            m_BattleGround.SetSceneInfo(reply.modetype, babel.babel_floor);
            m_BattleGround.m_Victor = babel.victor;
            m_BattleGround.m_BattleState = babel.state;
            sceneId = babel.babel_floor;

            m_modetype = reply.modetype;
            ShowBattleGroundEnemies(babel.enemies, m_modetype);
            ShowBattleGroundActors(babel.actors, m_modetype);
            // Both reply times are divided by ten with integer division before reaching the timer
            // UI, so 1234 becomes 123.
            RefreshBattleInfo(babel.state, reply.endtime/10, reply.starttime/10);
        }

        private void RefreshBattleInfo(BattleGroundState state, int endtime, int starttime)
        {
            m_BattleGround.m_battleUI.CloseBattleUI();
            //副本时间信息
            m_BattleGround.m_battleUI.OnShowTimer(endtime);
            m_BattleGround.m_battleUI.SetStartTime(starttime);

            // Unless the tower battle is over, the altar slots and boss head are shown again after
            // CloseBattleUI hid the battle UI.
            if (state == BattleGroundState.BABEL_OVER)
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
            Game.player.m_ItemList.Clear();

            BabelResult babel = result_.babel;
            // Tokens are stored whatever the outcome, while floor progress and challenge count
            // change only when the home side wins.
            Game.player.m_getbabeltokens = babel.babel_tokens;
            if (result_.victor == BattleVictor.BATTLE_HOME)
            {
                Game.player.BabelFloor = babel.babel_floor;
                Game.player.BabelChallengeTimes = babel.week_challenge_times;
            }

            ShowBattleResult();
            
        }
    }
}
