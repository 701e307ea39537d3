/*
 * Fetches the player's data from the server one category at a time and then moves on to the Main
 * scene. StartLoad subscribes OnPlayerLoaded to Game.player.OnDataLoaded and resets both stage
 * counters. Update sends one DataLoadRequest whenever the last reply has caught up with the last
 * request, so requests go out in enum order and each one waits for the previous answer. Once a
 * reply lifts m_LastGotStage to MAX, the handler is removed. Half a second after that reply, the
 * network is disabled and Main loads asynchronously. ResetIt stops the sequence and closes the
 * loading screen.
 */
using System;
using UnityEngine;

namespace Game
{
    public class DataLoader : MonoBehaviour
    {
        /// <summary>
        /// Next stage to request; it moves one enum value forward after each request is sent.
        /// </summary>
        Beltefen.DataLoadEnum m_SendStage;
        /// <summary>
        /// One past the last stage the server answered; it equals m_SendStage when no request is
        /// waiting for a reply.
        /// </summary>
        Beltefen.DataLoadEnum m_LastGotStage;
        /// <summary>
        /// Time of the most recent reply. It sets both the short gap before the next request and
        /// the half-second delay before the scene changes.
        /// </summary>
        float m_Time;
        bool m_DataLoadEnd = false;
        /// <summary>
        /// Starts as true so that Update does nothing until StartLoad runs.
        /// </summary>
        bool m_Finished = true;
        void Start()
        {

        }
        /// <summary>
        /// Maps a stage to the caption shown on the loading screen; stages not listed here, such as
        /// MAX, give an empty string.
        /// </summary>
        string GetString(Beltefen.DataLoadEnum what)
        {
            switch (what)
            {
                case Beltefen.DataLoadEnum.BAG:
                     return "获取仓库信息";
                case Beltefen.DataLoadEnum.ACTOR:
                     return "获取英雄信息";
                case Beltefen.DataLoadEnum.FORMATION:
                     return "获取阵容信息";
                case Beltefen.DataLoadEnum.MAIL:
                     return "获取邮件信息";
                case Beltefen.DataLoadEnum.MONSTERPET:
                     return "获取萌宠信息";
                case Beltefen.DataLoadEnum.PLAYER:
                     return "获取玩家信息";
                case Beltefen.DataLoadEnum.SCENE:
                     return "获取场景信息";
                case Beltefen.DataLoadEnum.SERVERTIME:
                     return "获取服务器时间";
                case Beltefen.DataLoadEnum.OFFLINEHOOKDATA:
                     return "获取挂机数据";
                default: break;
            }
            return String.Empty;
        }
        void Update()
        {
            if (m_Finished)
                return;
            if (!m_DataLoadEnd)
            {
                if (m_LastGotStage == Beltefen.DataLoadEnum.MAX)
                {
                    Game.GameLog(DEBUG_LOG_MODULE.UNKNOWN, "Beltefen.DataLoadEnum.MAX + m_Finished = true");
                    Game.player.OnDataLoaded -= new PlayerManager.DataLoadedHandler(OnPlayerLoaded);
                    Global.SetLoadingProgress("游戏数据获取成功", 0.3f);
                    m_DataLoadEnd = true;
                }
                else if (m_LastGotStage == m_SendStage)
                {
                    // Each request waits at least 0.01 seconds after the previous reply.
                    if (Time.time - m_Time > 0.01f)
                    {
                        Beltefen.DataLoadRequest dlr = new Beltefen.DataLoadRequest();
                        dlr.data_to_load = m_SendStage;

                        Game.GameLog(DEBUG_LOG_MODULE.ALWAYS_SHOW, "send load data request: " + m_SendStage);
                        Game.network.Send(dlr);
                        // Progress runs from 0 to 0.3 over eight steps and is taken from the stage
                        // before it is advanced, so a stage whose value is 4 gives 4 / 8 * 0.3 =
                        // 0.15. The caption shown is for the stage after it.
                        float percent = (int)m_SendStage / 8f * 0.3f;
                        m_SendStage = (Beltefen.DataLoadEnum)((int)m_SendStage + 1);
                        Global.SetLoadingProgress(GetString(m_SendStage), percent);
                    }
                }
            }
            
            // This check keeps running on later frames until half a second has passed since the
            // last reply. Setting m_Finished stops Update before LoadLevelAsync can be reached a
            // second time.
            if (m_DataLoadEnd && Time.time > m_Time + 0.5f)
            {
                Game.network.SetEnable(false);
                m_Finished = true;
                
                Application.LoadLevelAsync("Main");
             
            }
        }
        void OnEnable()
        {
            Game.GameLog(DEBUG_LOG_MODULE.UNKNOWN, "Dataloader OnEnable ");
        }
        void OnDisable()
        {
            Game.GameLog(DEBUG_LOG_MODULE.UNKNOWN, "Dataloader OnDisable");
        }
        public void ResetIt()
        {
            Game.GameLog(DEBUG_LOG_MODULE.ALWAYS_SHOW, "ResetIt + m_Finished = true");
            m_Finished = true;
            // Unsubscribing here as well as in Update detaches OnPlayerLoaded when a reset happens
            // mid-load; removing a handler that is not attached has no effect.
            Game.player.OnDataLoaded -= new PlayerManager.DataLoadedHandler(OnPlayerLoaded);
            Global.ResetLoading();
            Global.CloseLoading();
            m_SendStage = Beltefen.DataLoadEnum.BAG;
            m_LastGotStage = Beltefen.DataLoadEnum.BAG;
        }

        public void StartLoad()
        {
            Game.GameLog(DEBUG_LOG_MODULE.ALWAYS_SHOW, "StartLoad");
            Game.player.OnDataLoaded += new PlayerManager.DataLoadedHandler(OnPlayerLoaded);
            m_Finished = false;
            m_DataLoadEnd = false;
            m_SendStage = Beltefen.DataLoadEnum.BAG;
            m_LastGotStage = Beltefen.DataLoadEnum.BAG;
            Global.SetLoadingProgress(String.Empty, 0f);
            Game.GameLog(DEBUG_LOG_MODULE.ALWAYS_SHOW, "StartLoad + m_Finished = false");
        }
        public void OnPlayerLoaded(Beltefen.DataLoadEnum dataenum)
        {
            // A reply for a stage sets the stage expected next; for example, a reply for BAG moves
            // m_LastGotStage to the value after BAG, which lets Update send the next request.
            m_LastGotStage = (Beltefen.DataLoadEnum)((int)dataenum + 1);
            m_Time = Time.time;
            Game.GameLog(DEBUG_LOG_MODULE.ALWAYS_SHOW, "got data: " + dataenum + " go to " + m_LastGotStage);
        }

    }
}
